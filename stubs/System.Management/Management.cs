// Stand-in for WMI (System.Management), which is not on this machine: it answers the plug-in's
// WQL queries ("select <properties|*> from <class> [where P = "v" AND Q = 1]") from this machine,
// through .NET's Environment, RuntimeInformation, TimeZoneInfo, CultureInfo, NetworkInterface and
// DriveInfo, in the property names and value forms that WMI gives. A class that this machine has
// no answer for (hotfixes, installed products) yields no objects.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class PropertyData
    {
        public PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class ManagementObject
    {
        private readonly List<PropertyData> _properties;

        public ManagementObject(IEnumerable<PropertyData> properties)
        {
            _properties = properties.ToList();
        }

        public IEnumerable<PropertyData> Properties
        {
            get { return _properties; }
        }

        public object this[string name]
        {
            get { return GetPropertyValue(name); }
        }

        public object GetPropertyValue(string name)
        {
            // An unknown name throws InvalidOperationException from First here; System.Management
            // throws ManagementException (Not found).
            return _properties.First(p => p.Name == name).Value;
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex Query = new Regex(@"^\s*select\s+(?<props>.+?)\s+from\s+(?<class>\w+)(\s+where\s+(?<where>.+))?$", RegexOptions.IgnoreCase);
        private static readonly Regex Condition = new Regex(@"(?<name>\w+)\s*=\s*(""(?<value>[^""]*)""|(?<value>\S+))");

        private readonly string _query;

        public ManagementObjectSearcher(string query)
        {
            _query = query;
        }

        public IEnumerable<ManagementObject> Get()
        {
            Match query = Query.Match(_query);
            // Get is an iterator here, so a bad query throws only once enumeration starts, and as
            // ArgumentException, where System.Management reports ManagementException.
            if (!query.Success)
                throw new ArgumentException("Invalid query: " + _query);
            string[] selected = query.Groups["props"].Value.Split(',').Select(p => p.Trim()).ToArray();
            // Every name = value pair in the where text must hold, whatever joins them; OR, LIKE
            // and other WQL operators are not understood.
            var conditions = Condition.Matches(query.Groups["where"].Value).Cast<Match>()
                .Select(c => new { Name = c.Groups["name"].Value, Value = c.Groups["value"].Value }).ToList();

            foreach (Dictionary<string, object> instance in Instances(query.Groups["class"].Value))
            {
                if (conditions.All(c => instance.ContainsKey(c.Name) && Text(instance[c.Name]) == c.Value))
                    yield return new ManagementObject(instance
                        .Where(p => selected.Contains("*") || selected.Contains(p.Key, StringComparer.OrdinalIgnoreCase))
                        .Select(p => new PropertyData(p.Key, p.Value)));
            }
        }

        /// <summary>
        /// Does nothing; System.Management's searcher releases its WMI resources here.
        /// </summary>
        public void Dispose()
        {
        }

        private static string Text(object value)
        {
            if (value is bool)
                return (bool)value ? "1" : "0";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static IEnumerable<Dictionary<string, object>> Instances(string wmiClass)
        {
            switch (wmiClass.ToLowerInvariant())
            {
                case "win32_operatingsystem":
                    Version version = Environment.OSVersion.Version;
                    // The third part of Name is empty, and InstallDate lacks the minutes offset
                    // that ends a WMI CIM datetime.
                    yield return new Dictionary<string, object>
                    {
                        { "Name", RuntimeInformation.OSDescription + "|" + Environment.SystemDirectory + "|" },
                        { "Version", version.ToString() },
                        { "BuildNumber", version.Build.ToString(CultureInfo.InvariantCulture) },
                        { "InstallDate", Directory.GetCreationTime(Path.GetPathRoot(AppContext.BaseDirectory)).ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture) },
                        { "Locale", CultureInfo.CurrentCulture.LCID.ToString("X4") }
                    };
                    break;
                case "win32_timezone":
                    yield return new Dictionary<string, object> { { "Description", TimeZoneInfo.Local.DisplayName } };
                    break;
                case "win32_computersystem":
                    yield return new Dictionary<string, object>
                    {
                        { "Name", Environment.MachineName },
                        { "UserName", Environment.UserDomainName + "\\" + Environment.UserName },
                        { "Workgroup", Environment.UserDomainName }
                    };
                    break;
                case "win32_bios":
                    string biosVersion = "/sys/class/dmi/id/bios_version";
                    if (File.Exists(biosVersion))
                        yield return new Dictionary<string, object> { { "Version", File.ReadAllText(biosVersion).Trim() } };
                    break;
                case "win32_networkadapter":
                // Both classes get one property set; in WMI, IPEnabled and IPAddress belong to
                // Win32_NetworkAdapterConfiguration.
                case "win32_networkadapterconfiguration":
                    foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        byte[] mac = adapter.GetPhysicalAddress().GetAddressBytes();
                        yield return new Dictionary<string, object>
                        {
                            { "Name", adapter.Description },
                            { "ProductName", adapter.Description },
                            { "MACAddress", mac.All(b => b == 0) ? null : string.Join(":", mac.Select(b => b.ToString("X2"))) },
                            { "IPEnabled", adapter.OperationalStatus == OperationalStatus.Up },
                            { "IPAddress", adapter.GetIPProperties().UnicastAddresses
                                .OrderBy(a => a.Address.AddressFamily == AddressFamily.InterNetwork ? 0 : 1)
                                .Select(a => a.Address.ToString()).ToArray() }
                        };
                    }
                    break;
                case "win32_diskdrive":
                    // Lists fixed volumes by root path, with Size as a string; WMI lists physical
                    // disks, with Size as a 64-bit integer.
                    foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed && d.IsReady))
                    {
                        yield return new Dictionary<string, object>
                        {
                            { "Name", drive.Name },
                            { "Size", drive.TotalSize.ToString(CultureInfo.InvariantCulture) }
                        };
                    }
                    break;
            }
        }
    }
}
