 /*
  * Multi-value converter that reports enabled when the text in values[0] is non-empty. As a side
  * effect, while the TextBox in values[1] is empty it focuses that box and selects the ListView
  * row that contains it.
  */
 using System;
 using System.Windows;
 using System.Windows.Controls;
 using System.Windows.Data;
 using System.Windows.Media;

 namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Converters
 {
     class TextContentToIsEnabled : IMultiValueConverter
     {
         /// <summary>
         /// Convert data
         /// </summary>
         /// <param name="values">parameter values</param>
         /// <param name="targetType">output type</param>
         /// <param name="parameter">parameter</param>
         /// <param name="culture">culture info</param>
         /// <returns>result data</returns>
         public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
         {
             // The binding must supply at least two values; a second value that is not a TextBox
             // skips the focus step.
             TextBox tBox = values[1] as TextBox;
             if (tBox != null)
             {
                 if (String.IsNullOrEmpty(tBox.Text))
                 {
                     // Runs on every conversion while the box is empty, so each re-evaluation
                     // pulls focus back to it.
                     tBox.Focus();

                     // get ListViewItem, and set its DataContext to ListView's SelectedItem
                     DependencyObject parent = VisualTreeHelper.GetParent(tBox);
                     // When no ListViewItem lies between the box and its ListView, the selection
                     // is set from this unattached item, whose DataContext is null.
                     ListViewItem item = new ListViewItem();
                     while (parent != null)
                     {
                         // Keeps the last ListViewItem met before the first ListView, matching
                         // exact types only.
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


             // The result depends only on this first value: null, a non-string or an empty string
             // gives false, while "A1" gives true.
             string s = values[0] as string;
             if (!String.IsNullOrEmpty(s))
             {
                 return true;
             }
             return false;
         }

         /// <summary>
         /// convert back data
         /// </summary>
         /// <param name="value">input data</param>
         /// <param name="targetTypes">target type</param>
         /// <param name="parameter">parameter</param>
         /// <param name="culture">culture</param>
         /// <returns>result data</returns>
         public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
         {
             // Does not recover the sources; it returns an empty string and a new TextBox that is
             // not in any visual tree.
             return new object[] { String.Empty, new TextBox() };
         }
     }
 }
