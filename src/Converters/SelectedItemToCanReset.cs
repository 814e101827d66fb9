 using System;
 using System.Windows.Data;

 using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model;

 namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Converters
 {
     /// <summary>
     /// Enables a reset action only when the bound value is a DeviceInfo that has maintenance
     /// information; null or other types yield false.
     /// </summary>
     class SelectedItemToCanReset : IValueConverter
     {
         /// <summary>
         /// Converts from Source to Target Data
         /// </summary>
         /// <param name="value">input data</param>
         /// <param name="targetType">target type</param>
         /// <param name="parameter">parameter</param>
         /// <param name="culture">culture</param>
         /// <returns>
         ///             TRUE if the selected DeviceInfo has maintenance info.
         ///             FALSE otherwise.
         /// </returns>
         public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
         {
             DeviceInfo selectedDeviceInfo = value as DeviceInfo;
             if (selectedDeviceInfo != null && selectedDeviceInfo.HasMaintenenceInfo)
             {
                 return true;
             }
             return false;
         }

         /// <summary>
         /// Converts from Target to Source Data
         /// </summary>
         /// <param name="value">input data</param>
         /// <param name="targetType">target type</param>
         /// <param name="parameter">parameter</param>
         /// <param name="culture">culture</param>
         /// <returns>
         ///             New Instance of DeviceInfo
         /// </returns>
         public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
         {
             // Back-conversion ignores the incoming value and always yields a fresh DeviceInfo.
             return new DeviceInfo();
         }
     }
 }
