 /*
  * Attached properties that let XAML hook a KeyPressCommand to any UIElement. Setting Command
  * subscribes the element to preview key-down and left-button-up events, and each key press is
  * then passed to the command's subscribers with the pressed key and either the text box's text or
  * the attached Parameter. Setting Parameter to a KeyPressCommand installs a CommandBinding for
  * that command's routed command. Releasing the left button on a text box selects the enclosing
  * ListView row. Key has no change callback and is only stored; nothing in this class reads it.
  */
 using System.Windows;
 using System.Windows.Input;
 using System.Windows.Controls;
 using System.Windows.Media;

 namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command
 {
     /// <summary>  
     /// this class is used for key down events binding
     /// </summary>  
     public static class KeyDownCommandBinding
     {
         /// <summary>  
         /// CommandProperty dependency property.  
         /// </summary>  
         public static readonly DependencyProperty CommandProperty =
                                 DependencyProperty.RegisterAttached( "Command", typeof( KeyPressCommand ), typeof( KeyDownCommandBinding ),
                                             new PropertyMetadata( OnCommandInvalidated ) );

         /// <summary>  
         /// Parameter dependency property.  
         /// </summary>  
         public static readonly DependencyProperty ParameterProperty =
                                               DependencyProperty.RegisterAttached( "Parameter", typeof( object ), typeof( KeyDownCommandBinding ),
                                               new PropertyMetadata( OnParameterInvalidated ) );

         /// <summary>  
         /// Key dependency property.  
         /// </summary>  
         public static readonly DependencyProperty KeyProperty =
                                               DependencyProperty.RegisterAttached( "Key", typeof( Key ), typeof( KeyDownCommandBinding ) );

         /// <summary>  
         /// Get CommandProperty value.
         /// </summary>  
         /// <param name="sender">Sender.</param>  
         /// <returns>KeyPressCommand</returns>  
         public static KeyPressCommand GetCommand( DependencyObject sender )
         {
             // Returns null when no command has been attached, because the property is registered
             // without a default value.
             return (KeyPressCommand)sender.GetValue( CommandProperty );
         }

         /// <summary>  
         /// Set CommandProperty value.
         /// </summary>  
         /// <param name="sender">Sender.</param>
         /// <param name="command">KeyPressCommand</param>  
         public static void SetCommand( DependencyObject sender, KeyPressCommand command )
         {
             // Going through SetValue is what makes OnCommandInvalidated run and wire or unwire
             // the element's event handlers.
             sender.SetValue( CommandProperty, command );
         }

         /// <summary>  
         /// Get ParameterProperty value.
         /// </summary>  
         /// <param name="sender">Sender.</param>  
         /// <returns>object</returns>  
         public static object GetParameter( DependencyObject sender )
         {
             // Returns null until a parameter is set; the key-down handler passes this value on
             // only when the element is not a TextBox.
             return sender.GetValue( ParameterProperty );
         }

         /// <summary>  
         /// Set ParameterProperty value.
         /// </summary>  
         /// <param name="sender">Sender.</param>
         /// <param name="parameter">object</param>  
         public static void SetParameter( DependencyObject sender, object parameter )
         {
             // Triggers OnParameterInvalidated, which rebuilds the element's CommandBindings from
             // the new value.
             sender.SetValue( ParameterProperty, parameter );
         }

         /// <summary>  
         /// Get KeyProperty value.
         /// </summary>  
         /// <param name="sender">Sender.</param>  
         /// <returns>Key</returns>  
         public static Key GetKey( DependencyObject sender )
         {
             // Key is registered without metadata, so an element with no key set yields Key.None.
             return (Key)sender.GetValue( KeyProperty );
         }

         /// <summary>  
         /// Set KeyProperty value.
         /// </summary>  
         /// <param name="sender">Sender.</param>
         /// <param name="key">Key</param>  
         public static void SetKey( DependencyObject sender, Key key )
         {
             // Only stores the key; setting it adds no handlers and does not filter which key
             // presses reach the command.
             sender.SetValue( KeyProperty, key );
         }

         /// <summary>  
         /// Called when CommandProperty changed.  
         /// </summary>  
         /// <param name="dependencyObject">DependencyObject.</param>
         /// <param name="e">DependencyPropertyChangedEventArgs.</param>  
         private static void OnCommandInvalidated( DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e )
         {
             // The hard cast means Command can only be attached to UIElements; any other
             // DependencyObject throws here.
             UIElement element = (UIElement)dependencyObject;

             // Handlers are added only when the value goes from null to a command, so replacing
             // one command with another keeps the existing subscriptions and never adds them
             // twice; the handlers look up the current command each time an event fires. The last
             // argument makes WPF call the handler even for key presses already marked handled.
             if ( e.OldValue == null && e.NewValue != null )
             {
                 element.AddHandler( UIElement.PreviewKeyDownEvent, new KeyEventHandler( OnPreviewKeyDownEvent ), true );
             }
             // Clearing the command removes the handler; a new delegate over the same static
             // method compares equal, so RemoveHandler finds the one added earlier.
             if ( e.OldValue != null && e.NewValue == null )
             {
                 element.RemoveHandler( UIElement.PreviewKeyDownEvent, new KeyEventHandler( OnPreviewKeyDownEvent ) );
             }
             // The mouse subscription follows the same null-to-command rule as the keyboard one.
             if ( e.OldValue == null && e.NewValue != null )
             {
                 element.AddHandler( UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler( OnPreviewMouseLeftButtonUpEvent ), true );
             }
             // Unhooked together with the keyboard handler when the command is cleared.
             if ( e.OldValue != null && e.NewValue == null )
             {
                 element.RemoveHandler( UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler( OnPreviewMouseLeftButtonUpEvent ) );
             }
         }

         /// <summary>  
         /// Called when ParameterProperty changed.  
         /// </summary>  
         /// <param name="dependencyObject">DependencyObject.</param>
         /// <param name="e">DependencyPropertyChangedEventArgs.</param>  
         private static void OnParameterInvalidated( DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e )
         {
             // Like Command, Parameter can only be attached to UIElements.
             UIElement element = (UIElement)dependencyObject;
             // Clearing first makes each change replace the element's bindings rather than add to
             // them; it also drops every CommandBinding the element already held.
             element.CommandBindings.Clear();
             // Only a KeyPressCommand value yields a binding; any other parameter, including a
             // string or null, leaves the element with no command bindings.
             var command = e.NewValue as KeyPressCommand;
             if ( command != null )
             {
                 // Routes the command's RoutedCommand to its OnExecute and OnQueryEnabled, so
                 // invoking that routed command on this element reaches the KeyPress subscribers.
                 element.CommandBindings.Add( new CommandBinding( command.Command, command.OnExecute, command.OnQueryEnabled ) );
             }
         }

         /// <summary>  
         /// Called when KeyboardKeyDown Event fires.  
         /// </summary>  
         /// <param name="sender">Sender.</param> 
         /// <param name="e">KeyEventArgs.</param>
         private static void OnPreviewKeyDownEvent( object sender, KeyEventArgs e )
         {
             // This handler is only attached by OnCommandInvalidated, so sender is the UIElement
             // that carries Command.
             var element = sender as UIElement;
             // Non-null only for a TextBox, which changes what the command receives below.
             var textbox = sender as TextBox;
             // Starts false; subscribers can set it through the ref argument.
             bool handled = false;
             // Read when the event fires, so a command swapped in after subscription is the one
             // invoked.
             var command = (KeyPressCommand)element.GetValue( CommandProperty );
             object cmdParm = element.GetValue( ParameterProperty );
             // KeyPressCommand.CanExecute returns true for every parameter, so this check does not
             // skip the call.
             if ( command.CanExecute( cmdParm ) )
             {
                 // For a TextBox the current text is passed instead of the Parameter property, and
                 // it is the text before this key takes effect, since this is a preview event:
                 // typing into a box holding "abc" delivers the key and "abc". The trailing zero
                 // fills the selection-length slot in both branches.
                 if ( textbox != null )
                     command.Execute( e.Key, ref handled, textbox.Text, 0);
                 else
                     command.Execute( e.Key, ref handled, cmdParm, 0 );
             }
                 // A subscriber that sets the ref flag stops the key press routing; one already
                 // handled elsewhere stays handled.
                 e.Handled |= handled;
         }

         /// <summary>  
         /// Called when PreviewMouseLeftButtonUp Event fires.  
         /// </summary>  
         /// <param name="sender">Sender.</param> 
         /// <param name="e">MouseButtonEventArgs.</param>
         private static void OnPreviewMouseLeftButtonUpEvent( object sender, MouseButtonEventArgs e )
         {
             // Only text boxes react to a left-button release; other elements carrying Command
             // ignore it.
             if ( sender is TextBox )
             {
                 var tb = sender as TextBox;
                 // Walks up the visual tree from the text box until it meets the first ListView.
                 DependencyObject parent = VisualTreeHelper.GetParent( tb );
                 // When no ListViewItem encloses the text box, the selection receives this new
                 // item's DataContext, which is null.
                 ListViewItem item = new ListViewItem();
                 while ( parent != null )
                 {
                     // Types are compared exactly, so subclasses of ListViewItem or ListView are
                     // passed over. Each ListViewItem met overwrites the previous one, so the item
                     // kept is the last one before the ListView.
                     if ( parent.GetType() == typeof( ListViewItem ) )
                     {
                         item = parent as ListViewItem;
                     }
                     else if ( parent.GetType() == typeof( ListView ) )
                     {
                         ListView targetList = parent as ListView;
                         // Selects the row's data object; with nested lists the loop stops at the
                         // innermost ListView.
                         targetList.SelectedItem = item.DataContext;
                         break;
                     }
                     // Get the parent of the current element
                     parent = VisualTreeHelper.GetParent( parent );
                 }
             }
         }
     }
 }
