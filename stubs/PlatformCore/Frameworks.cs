// Stand-in for the maintenance console's SDK: the framework types that the plug-in calls,
// written from its calls. The console itself is not part of this project.
using System;
using System.Windows.Controls;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;

namespace Dradevio.Platform.Frameworks.Interfaces
{
    public interface IPlugin : Dradevio.Platform.CommonResources.Interfaces.IQuery
    {
        string GetAutherName();
        string GetDescription();
        string GetOfficialName();
        string GetVersion();
    }

    public interface IPlatformAccessor
    {
    }

    public interface IStandardLog
    {
        void Log(LogLevel level, int category, string source, string message, object detail);
        void Log(LogLevel level, string message);
    }

    public interface ILoggerAccessor
    {
        IStandardLog GetStandardLog(IPlugin plugin);
    }

    public interface ISystemInfoAccessor
    {
        ConfigurationInfo GetConfigurationInfo();
        string GetEnvironmentParameter(string group, string name);
    }

    public interface ILocalizeDictionary
    {
        LocalizeInfo GetLocalizeValue(string key);
    }

    public interface IDomainModel
    {
        T QueryInterface<T>();
    }

    public interface IDomainExtender
    {
        bool AttachDomainModel(IDomainModel domainModel);
        bool DetachDomainModel(IDomainModel domainModel);
        Type[] GetRequireCategoryInterface();
        bool HasPluginBaseView();
    }

    public interface IItemViewModel
    {
        Dradevio.Platform.Frameworks.Views.PluginBaseView GetItemView();
        void PreparePage();
        bool ValidatePage();
        bool ReflectPage();
        void DeletePage();
    }
}

namespace Dradevio.Platform.Frameworks.Creators
{
    public enum LogLevel
    {
        Trace,
        Verbose,
        Debug,
        DEV,
        Info,
        INFO,
        WRITE_LOG,
        Error
    }

    public enum PluginInitializeResult
    {
        Success
    }
}

namespace Dradevio.Platform.Frameworks.Infos
{
    public class LocalizeInfo
    {
        public string Value { get; set; }
        public string FontName { get; set; }
        public int FontSize { get; set; }
    }

    public class ConfigurationInfo
    {
        public string SerialNumber { get; set; }
    }

    public enum DomainExtenderOption
    {
        None
    }

    public class DomainExtenderInstanceInfo
    {
        public DomainExtenderInstanceInfo(string name, uint id, bool enabled)
        {
            Name = name;
            Id = id;
            Enabled = enabled;
        }

        public string Name { get; private set; }
        public uint Id { get; private set; }
        public bool Enabled { get; private set; }
    }

    public class DomainExtenderSupportedInfo
    {
        public DomainExtenderSupportedInfo(string domainName, Type[] supportedInterfaces, Type[] requiredInterfaces, Type itemType)
        {
            DomainName = domainName;
            SupportedInterfaces = supportedInterfaces;
            RequiredInterfaces = requiredInterfaces;
            ItemType = itemType;
        }

        public string DomainName { get; private set; }
        public Type[] SupportedInterfaces { get; private set; }
        public Type[] RequiredInterfaces { get; private set; }
        public Type ItemType { get; private set; }
    }

    public class DomainExtenderFeatureInfo
    {
        public DomainExtenderInstanceInfo DomainExtenderInstanceInfo { get; set; }
        public DomainExtenderSupportedInfo DomainExtenderSupportedInfo { get; set; }
    }
}

namespace Dradevio.Platform.Frameworks.Views
{
    public class PluginBaseView : UserControl
    {
    }
}
