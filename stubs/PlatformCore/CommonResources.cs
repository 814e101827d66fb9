// Stand-in for the maintenance console's SDK: the plug-in base class and the creator interfaces
// through which the console drives a plug-in, written from the plug-in's calls.
using System.IO;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;
using Dradevio.Platform.Host;

namespace Dradevio.Platform.CommonResources.Interfaces
{
    public interface IQuery
    {
        T QueryInterface<T>();
    }

    public interface IPluginCreator
    {
        PluginInitializeResult Initialize();
        PluginInitializeResult InitializeEnd();
        IPlugin GetPlugin();
    }

    public interface IDomainExtenderCreator
    {
        IDomainExtender GetDomainExtender(DomainExtenderInstanceInfo domainExtenderInfo, IDomainModel domainModel);
        DomainExtenderInstanceInfo[] GetDomainExtenderInstanceInfo(IDomainModel domainExtenderModel, DomainExtenderOption option);
        DomainExtenderFeatureInfo[] GetDomainExtenderFeatureInfo();
    }
}

namespace Dradevio.Platform.CommonResources.PluginBases
{
    using Dradevio.Platform.CommonResources.Interfaces;

    public abstract class DomainExtenderBase : IPluginCreator, IDomainExtenderCreator
    {
        // Handed in by the console before Initialize.
        public IPlatformAccessor platform { get; set; }
        public ISystemInfoAccessor SystemInfoAccessor { get; set; }
        public ILoggerAccessor LoggerAccessor { get; set; }

        public virtual PluginInitializeResult Initialize()
        {
            return PluginInitializeResult.Success;
        }

        public virtual PluginInitializeResult InitializeEnd()
        {
            return PluginInitializeResult.Success;
        }

        public abstract IPlugin GetPlugin();
        public abstract IDomainExtender GetDomainExtender(DomainExtenderInstanceInfo domainExtenderInfo, IDomainModel domainModel);
        public abstract DomainExtenderInstanceInfo[] GetDomainExtenderInstanceInfo(IDomainModel domainExtenderModel, DomainExtenderOption option);
        public abstract DomainExtenderFeatureInfo[] GetDomainExtenderFeatureInfo();

        /// <summary>
        /// The plug-in's strings, read from the strings file shipped beside its assembly.
        /// </summary>
        public ILocalizeDictionary GetLocalizeDictionary()
        {
            return new LocalizeDictionary(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), LocalizeDictionary.FileName));
        }
    }
}
