/*
 * Exposes three fixed configuration key strings as read-only static properties; each getter
 * returns the same literal every time.
 */
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    public static class LicenseConfigurationInfo
    {
        public static string Key3 { get { return "<KEY3_PLACEHOLDER>"; } }

        public static string Key2 { get { return "<KEY2_PLACEHOLDER>"; } }

        public static string Key1 { get { return "<KEY1_PLACEHOLDER>"; } }
    }
}
