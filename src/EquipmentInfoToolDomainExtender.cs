 /*
  * Plugin entry point that registers a domain extender for the maintenance domain with the host
  * framework. Initialize publishes the platform, plugin, system-info and logger accessors through
  * static holders, and the other overrides log through the same static Platform.Logger.
  * GetDomainExtender builds the EquipmentInfoToolDomainExtenderModel that is returned to the host.
  * GetDomainExtenderInstanceInfo and GetDomainExtenderFeatureInfo describe one instance, named by
  * GetOfficialName, and the maintenance interface types it supports. The IPlugin members return
  * fixed identity strings and this assembly's file version.
  */
 using System;
 using System.Collections.Generic;
 using System.Diagnostics;
 using System.Reflection;

 using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
 using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model;
 using Dradevio.Platform.CommonResources.Interfaces;
 using Dradevio.Platform.CommonResources.PluginBases;
 using Dradevio.Platform.Frameworks.Creators;
 using Dradevio.Platform.Frameworks.Infos;
 using Dradevio.Platform.Frameworks.Interfaces;
 using Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain;

 namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender
 {
     /// <summary>
     /// Also implements IQuery, whose QueryInterface hands back this same instance for the two
     /// creator interfaces it recognizes.
     /// </summary>
     public class EquipmentInfoToolDomainExtender : DomainExtenderBase, IPlugin, IQuery
     {
         #region Private Variables
         //Domain Model for this Domain Extender
         private EquipmentInfoToolDomainExtenderModel _domainModel;
         #endregion

         #region IPlugin Members
         /// <summary>
         /// This method returns the Author Name
         /// </summary>
         /// <returns>Returns the Author Name</returns>
         public string GetAutherName()
         {
             return "DRADEVIO";
         }
         /// <summary>
         /// This method returns the Description
         /// </summary>
         /// <returns>Returns the Description</returns>
         public string GetDescription()
         {
             return "EquipmentInfoToolDomainExtender";
         }
         /// <summary>
         /// This method returns the Official Name
         /// </summary>
         /// <returns>Returns the Official Name</returns>
         public string GetOfficialName()
         {
             // GetOfficialName also names the single instance reported by both info methods, so
             // changing it changes how the host identifies this extender.
             return "EquipmentInfoToolDomainExtender";
         }
         /// <summary>
         /// This method retruns the Version
         /// </summary>
         /// <returns>Returns Version</returns>
         public string GetVersion()
         {
             // Reads the version resource of the file this assembly was loaded from, not the
             // assembly version attribute.
             FileVersionInfo myFvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
             return myFvi.FileVersion;
         }
         /// <summary>
         /// this method is used for querying interface
         /// </summary>
         /// <typeparam name="T"></typeparam>
         /// <returns>instance</returns>
         public T QueryInterface<T>()
         {
             // Types are compared for exact equality, so a derived or related interface type falls
             // through to default.
             if (typeof(T).Equals(typeof(IPluginCreator)))
             {
                 // The cast goes through object because T is an unconstrained type parameter.
                 return (T)(object)this;
             }
             if (typeof(T).Equals(typeof(IDomainExtenderCreator)))
             {
                 return (T)(object)this;
             }
             // Any other requested type yields default(T), which is null for interfaces.
             return default(T);
         }
         #endregion

         #region DomainExtenderBase:Override Methods
         public override IPlugin GetPlugin()
         {
             return this;
         }

         public override PluginInitializeResult Initialize()
         {
             // These static holders are filled before the first log call below, which goes through
             // Platform.Logger.
             Platform.Instance = platform;           
             Plugin.Instance = this;
             Plugin.SystemInfoSetting = SystemInfoAccessor;
             Platform.LoggerAccessor = this.LoggerAccessor;
             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:Initialize:Start ", null);

             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:Initialize:End ", null);
             // The base class result is returned unchanged.
             return base.Initialize();
         }

         public override IDomainExtender GetDomainExtender(DomainExtenderInstanceInfo domainExtenderInfo, IDomainModel domainModel)
         {
             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:GetDomainExtender:Start ", null);
             // Each call builds a new model and overwrites the stored one; the instance info and
             // domain model arguments are not used.
             _domainModel = new EquipmentInfoToolDomainExtenderModel(this);
             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:GetDomainExtender:End ", null);
 
             // The model is handed back as the IDomainExtender the host works with.
             return _domainModel;
         }

         public override PluginInitializeResult InitializeEnd()
         {
             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:InitializeEnd:Start ", null);

             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:InitializeEnd:End ", null);
             return base.InitializeEnd();
         }

         public override DomainExtenderInstanceInfo[] GetDomainExtenderInstanceInfo(IDomainModel domainExtenderModel, DomainExtenderOption option)
         {
             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:GetDomainExtenderInstanceInfo:Start ", null);
             List<DomainExtenderInstanceInfo> infoList = new List<DomainExtenderInstanceInfo>();
             // The same name and values are built again in GetDomainExtenderFeatureInfo, so both
             // methods describe one instance.
             DomainExtenderInstanceInfo instanceInfo = new DomainExtenderInstanceInfo(GetOfficialName(), 0, true);
             infoList.Add(instanceInfo);
             Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:GetDomainExtenderInstanceInfo:End ", null);
             // Always a one-element array; the model and option arguments do not affect it.
             return infoList.ToArray();
         }


        public override DomainExtenderFeatureInfo[] GetDomainExtenderFeatureInfo()
        {
            Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:GetDomainExtenderFeatureInfo:Start ", null);
            List<DomainExtenderFeatureInfo> infoList = new List<DomainExtenderFeatureInfo>();

            DomainExtenderFeatureInfo info = new DomainExtenderFeatureInfo();
            // Built from the same name and values as in GetDomainExtenderInstanceInfo, so the
            // feature refers to that same instance.
            DomainExtenderInstanceInfo instanceInfo = new DomainExtenderInstanceInfo(GetOfficialName(), 0, true);

            info.DomainExtenderInstanceInfo = instanceInfo;

            List<Type> typeList = new List<Type>();
            // The only message-management interface declared as supported.
            typeList.Add(typeof(IMaintenanceDomainMessageManageInterface));
            // Ties the feature to the domain named MaintenanceDomain, with null in the third
            // position and IMaintenanceItem as the final argument.
            DomainExtenderSupportedInfo supportedInfo = new DomainExtenderSupportedInfo("MaintenanceDomain", typeList.ToArray(), null,typeof(IMaintenanceItem));
            info.DomainExtenderSupportedInfo = supportedInfo;
            infoList.Add(info);
            Platform.Logger.Log(LogLevel.Trace, 3, "", "EquipmentInfoToolDomainExtender:GetDomainExtenderFeatureInfo:End ", null);
            // One feature entry for the one instance.
            return infoList.ToArray();
        }

         #endregion
     }
 }
