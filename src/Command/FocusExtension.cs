 using System.Windows;
 using System.Windows.Controls;
 using System.Windows.Media;

 namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command
 {
     /// <summary>
     /// this class is used for Focus Extension
     /// </summary>
     public static class FocusExtension
     {
         /// <summary>
         /// Dependency Property
         /// </summary>
         public static readonly DependencyProperty IsFocusedProperty =
             DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

         /// <summary>
         /// this method is used for Getting Focus flag
         /// </summary>
         /// <param name="obj">DependencyObject</param>
         /// <returns>flag</returns>
         public static bool GetIsFocused(DependencyObject obj)
         {
             return (bool)obj.GetValue(IsFocusedProperty);
         }
         /// <summary>
         /// this method is used for Setting Focus flag
         /// </summary>
         /// <param name="obj">DependencyObject</param>
         /// <param name="value">Focus Flag</param>
         public static void SetIsFocused(DependencyObject obj, bool value)
         {
             obj.SetValue(IsFocusedProperty, value);
         }

         /// <summary>
         /// this method is used for Getting Focus when 
         /// it is changed
         /// </summary>
         /// <param name="d">DependencyObject</param>
         /// <param name="e">DependencyPropertyChangedEventArgs</param>
         private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
         {
             // The cast throws if the property is attached to a non-UIElement; the exact type test
             // means subclasses of TextBox are ignored.
             UIElement ctrl = (UIElement)d;
             if (ctrl.GetType() == typeof(TextBox))
             {
                 // Only a change to true moves focus, so setting false or re-setting true does
                 // nothing.
                 if ((bool)e.NewValue && e.OldValue != e.NewValue)
                 {
                     ctrl.Focus();

                     // get ListViewItem, and set its DataContext to ListView's SelectedItem
                     DependencyObject parent = VisualTreeHelper.GetParent(d);
                     // This placeholder lets the loop assign SelectedItem even when no
                     // ListViewItem sits between the text box and the list; the selection then
                     // becomes the placeholder item's DataContext, which is null.
                     ListViewItem item = new ListViewItem();
                     while (parent != null)
                     {
                         // Walking upward, the nearest ListViewItem is kept and the first ListView
                         // found ends the walk, so nested lists select in the innermost one.
                         if (parent.GetType() == typeof(ListViewItem))
                         {
                             item = parent as ListViewItem;
                         }
                         else if (parent.GetType() == typeof(ListView))
                         {
                             ListView targetList = parent as ListView;
                             targetList.SelectedItem = item.DataContext;
                             break;
                         }
                         parent = VisualTreeHelper.GetParent(parent);
                     }
                 }
             } 
         }       
     }
 }
