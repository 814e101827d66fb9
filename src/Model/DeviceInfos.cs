/*
 * Wraps a list of DeviceInfo objects that starts empty. The setter replaces the whole list and
 * accepts null.
 */
using System.Collections.Generic;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    public class DeviceInfos
    {
        private List<DeviceInfo> _deviceInfoList = new List<DeviceInfo>();

        public List<DeviceInfo> DeviceInfoList
        {
            get
            {
                return _deviceInfoList;
            }
            set
            {
                _deviceInfoList = value;
            }
        }
    }
}
