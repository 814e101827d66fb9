/*
 * Backs the dialog for resetting one device's maintenance information. It records the device and
 * its maintenance type when built, and offers channels 1 to 3 when that type is an exposure count.
 * Reset and close actions go to the parent view model, and every action ends by calling the
 * parent's CloseAllWindows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Dradevio.Platform.Frameworks.Interfaces;
using System.Management;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    public class ResetMaintenanceInfoModel
    {
        private EquipmentInfoToolDomainExtenderItemViewModel _parentModel;
        private DeviceInfo _deviceInfo;
        private string _maintenanceType;
        /// <summary>
        /// Empty unless the maintenance type is an exposure count; the setter can replace the list.
        /// </summary>
        private List<string> _channelsAvailable = new List<string>();

        public List<string> ChannelsAvailable
        {
            get
            {
                return _channelsAvailable;
            }
            set
            {
                _channelsAvailable = value;
            }
        }
        /// <summary>
        /// Read-only copy of the type taken at construction; later changes to the device's
        /// MaintenanceType are not seen here.
        /// </summary>
        public string MaintenanceType
        {
            get
            {
                return _maintenanceType;
            }
        }

        /// <summary>
        /// Localization Dictionary
        /// </summary>
        public ILocalizeDictionary LocalizeDictionary
        {
            get { return _parentModel.LocalizedDictionary; }
        }
        
        public ResetMaintenanceInfoModel(EquipmentInfoToolDomainExtenderItemViewModel model, DeviceInfo deviceInfo)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:Constructor:Start ");
            _parentModel = model;
            _deviceInfo = deviceInfo;
            // MaintenanceType must not be null here, since Trim is called on it; a device whose
            // HasMaintenenceInfo is true meets this. The check trims and lowercases, so "
            // ExposureCount " also yields the three channels.
            _maintenanceType = deviceInfo.MaintenanceType;
            if (_maintenanceType.Trim().ToLower() == "exposurecount")
            {
                _channelsAvailable.Add("1");
                _channelsAvailable.Add("2");
                _channelsAvailable.Add("3");
            }
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:Constructor:End ");
        }

        /// <summary>
        /// Method to close the window.
        /// </summary>
        internal void Close()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:Close:Start ");
            _parentModel.CloseAllWindows();
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:Close:End ");
        }
        /// <summary>
        /// Method to reset the Regius maintenance info.
        /// </summary>
        internal void ResetRegius()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:ResetRegius:Start ");
            _parentModel.CloseAllWindows();
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:ResetRegius:End ");
        }
        /// <summary>
        /// Method to reset the AGI Box maintenance info.
        /// </summary>
        /// <param name="param"></param>
        internal void ResetAGIBox(object param)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:ResetAGIBox:Start ");
            // The reset goes to the parent, with the stored device and the caller's parameter,
            // before the windows are closed.
            _parentModel.ResetAGIBoxMaintenanceInfo(_deviceInfo, param);
            _parentModel.CloseAllWindows();
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ResetMaintenanceInfoModel:ResetAGIBox:End ");
        }
    }
}
