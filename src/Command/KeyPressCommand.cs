 /*
  * An ICommand whose execution is passed to KeyPress subscribers as a key or command parameter, a
  * ref handled flag, an extra argument and a selection length. Each instance owns a RoutedCommand.
  * KeyDownCommandBinding wires OnExecute and OnQueryEnabled to that routed command through a
  * CommandBinding, and its key-down handler calls the four-argument Execute directly.
  */
 using System;
 using System.Windows.Input;

 namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command
 {
     /// <summary>  
     /// Implements a wrapping command for a press delegate.  
     /// </summary>  
     public class KeyPressCommand : ICommand
     {
         #region Variables
         /// <summary>
         /// Created once per instance in the constructor and exposed through Command, so each
         /// KeyPressCommand has its own routed identity.
         /// </summary>
         private RoutedCommand _routedCommand; //Routed command

         /// <summary>
         /// Holds the combined subscribers; it starts as the shared no-op delegate so Execute can
         /// invoke it while nothing has subscribed.
         /// </summary>
         internal event KeyPress keyPressHandler;
         //Object for locking.
         private object _objLock;

         /// <summary>
         /// Shared no-op delegate, assigned on the first construction and reused by every later
         /// instance.
         /// </summary>
         private static KeyPress NoAction;
         #endregion

         #region Constructors
         /// <summary>  
         /// Constructor.  
         /// </summary>  
         public KeyPressCommand()
         {
             _objLock = new object();

             if ( NoAction == null ) NoAction = NoActionPress;
             this.keyPressHandler = NoAction;
             _routedCommand = new RoutedCommand();
         }
         #endregion


         #region Event Handlers

         public void OnQueryEnabled( object sender, CanExecuteRoutedEventArgs e )
         {
             // CanExecute returns true, so the bound routed command is enabled; marking the query
             // handled stops it from routing further.
             e.CanExecute = CanExecute( e.Parameter );
             e.Handled = true;
         }

         public void OnExecute( object sender, ExecutedRoutedEventArgs e )
         {
             // The single-argument Execute discards whatever handled flag its subscribers set.
             Execute( e.Parameter );
             // The routed event is always left unhandled.
             e.Handled = false;
         }
         #endregion

         /// <summary>
         /// Returns true whatever the parameter; nothing else here gates execution.
         /// </summary>
         public bool CanExecute( object parameter )
         {
             return true;
         }

         /// <summary>  
         /// CanExecuteChanged event.  
         /// </summary>  
         public event EventHandler CanExecuteChanged
         {
             add
             {
                 // CanExecute never changes, so forwarding to CommandManager only lets WPF requery
                 // it on its usual triggers.
                 CommandManager.RequerySuggested += value;
             }
             remove
             {
                 CommandManager.RequerySuggested -= value;
             }
         }

         /// <summary>  
         /// This event is fired when execute.  
         /// </summary>  
         public event KeyPress KeyPress
         {
             add
             {
                 // The lock stops two concurrent subscriptions from both combining onto the same
                 // old delegate and losing one of them; Execute reads the field without it.
                 lock ( _objLock )
                 {
                     keyPressHandler = (KeyPress)Delegate.Combine( keyPressHandler, value );
                 }
             }
             remove
             {
                 lock ( _objLock )
                 {
                     keyPressHandler = (KeyPress)Delegate.Remove( keyPressHandler, value );
                 }
             }
         }

         /// <summary>  
         /// Command property.  
         /// </summary>  
         public RoutedCommand Command
         {
             get 
             { 
                 return _routedCommand; 
             }
         }

         /// <summary>  
         /// Execute method.  
         /// </summary>  
         /// <param name="parameter">Parameter</param>
         public void Execute( object parameter, ref bool handled, object cmdParm, int selLength )
         {
             // Invokes the subscribers in subscription order. They share the same ref variable, so
             // each one sees the handled flag as the previous one left it.
             keyPressHandler( parameter, ref handled, cmdParm,selLength ); 
         }

         /// <summary>  
         /// Execute method.  
         /// </summary>  
         /// <param name="parameter">Parameter</param>
         public void Execute( object parameter )
         {
             bool br = false;
             // Passes 1 as the extra argument and 0 as the selection length; br is local, so any
             // handled value set by subscribers is lost.
             keyPressHandler( parameter, ref br,1 ,0); 
         }

         /// <summary>  
         /// NoActionPress method.  
         /// </summary>  
         /// <param name="param">Param</param> 
         /// <param name="handled">Handled</param>
         private static void NoActionPress( object param, ref bool handled, object cmdParm, int selLength )
         {

         }

     } 
 }
