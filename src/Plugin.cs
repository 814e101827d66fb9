/*
 * Holds two static slots, the plugin instance and the system info accessor, that other code in the
 * assembly sets and reads through internal properties.
 */
using System.Windows;
using System.Windows.Controls;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.View;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Interfaces;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender
{
	internal static class Plugin
	{
        #region インスタンス

        /// <summary>
        /// Stays null until some code assigns Instance, because the getter creates nothing itself.
        /// </summary>
        private static IPlugin _plugin;

        internal static IPlugin Instance
        {
            get
            {
                return _plugin;
            }
            set
            {
                _plugin = value;
            }
        }

        /// <summary>
        /// A plain static field with no locking, so whichever assignment runs last wins for every
        /// reader.
        /// </summary>
        private static ISystemInfoAccessor _systemInfoSetting;

        internal static ISystemInfoAccessor SystemInfoSetting
        {
            get
            {
                return _systemInfoSetting;
            }
            set
            {
                _systemInfoSetting = value;
            }
        }

        #endregion
	}
}
