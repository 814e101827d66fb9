// Stand-in for the maintenance console's own side: the accessors, the maintenance domain model
// and the localize dictionary that the console hands to a plug-in. Each is plain: it keeps or
// reads what it is given, so that the console (the start, a test) can see the plug-in's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dradevio.Consoles.Domain.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;

namespace Dradevio.Platform.Host
{
    public class PlatformAccessor : IPlatformAccessor
    {
    }

    /// <summary>
    /// Writes each entry as one line to the writer given to it.
    /// </summary>
    public class StandardLog : IStandardLog, ILoggerAccessor
    {
        private readonly TextWriter _writer;

        public StandardLog(TextWriter writer)
        {
            _writer = writer;
        }

        public IStandardLog GetStandardLog(IPlugin plugin)
        {
            return this;
        }

        public void Log(LogLevel level, int category, string source, string message, object detail)
        {
            Log(level, message);
        }

        public void Log(LogLevel level, string message)
        {
            _writer.WriteLine(level + "\t" + message);
        }
    }

    public class SystemInfoAccessor : ISystemInfoAccessor
    {
        private readonly ConfigurationInfo _configurationInfo;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        public SystemInfoAccessor(string serialNumber)
        {
            _configurationInfo = new ConfigurationInfo { SerialNumber = serialNumber };
        }

        public void SetEnvironmentParameter(string group, string name, string value)
        {
            _parameters[group + "/" + name] = value;
        }

        public ConfigurationInfo GetConfigurationInfo()
        {
            return _configurationInfo;
        }

        public string GetEnvironmentParameter(string group, string name)
        {
            string value;
            return _parameters.TryGetValue(group + "/" + name, out value) ? value : null;
        }
    }

    /// <summary>
    /// Keeps the SettingCompleted calls that it receives.
    /// </summary>
    public class TileStyleLayoutManager : ITileStyleLayoutManage
    {
        public List<Tuple<STLevel, int>> CompletedSettings { get; } = new List<Tuple<STLevel, int>>();

        public void SettingCompleted(STLevel level, int levelId)
        {
            CompletedSettings.Add(Tuple.Create(level, levelId));
        }
    }

    public class MaintenanceDomainModel : IDomainModel
    {
        public TileStyleLayoutManager LayoutManager { get; } = new TileStyleLayoutManager();

        public T QueryInterface<T>()
        {
            return LayoutManager is T ? (T)(object)LayoutManager : default(T);
        }
    }

    /// <summary>
    /// Reads a strings file: a Strings root with FontName and FontSize, holding String elements
    /// whose Key attribute names the text.
    /// </summary>
    public class LocalizeDictionary : ILocalizeDictionary
    {
        public const string FileName = "Strings.xml";

        private readonly Dictionary<string, LocalizeInfo> _values;

        public LocalizeDictionary(string path)
        {
            XElement root = XDocument.Load(path).Root;
            _values = root.Elements("String").ToDictionary(
                e => (string)e.Attribute("Key"),
                e => new LocalizeInfo { Value = e.Value, FontName = (string)root.Attribute("FontName"), FontSize = (int)root.Attribute("FontSize") });
        }

        public LocalizeInfo GetLocalizeValue(string key)
        {
            LocalizeInfo value;
            return _values.TryGetValue(key, out value) ? value : null;
        }
    }
}
