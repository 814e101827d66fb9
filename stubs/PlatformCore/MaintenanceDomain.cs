// Stand-in for the maintenance console's SDK: the maintenance domain's interfaces and the tile
// settings that the plug-in reads from its ItemInfoList.xml, written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;
using Dradevio.Platform.Frameworks.Interfaces;
using Dradevio.Platform.Frameworks.Views;

namespace Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain
{
    // Same member names and values as the data side's SettingMode and LayoutType.
    public enum SettingMode
    {
        Operation,
        Maintenance
    }

    public enum LayoutType
    {
        TILE
    }

    public interface IItemInfo
    {
        IItemViewModel RelativeItemViewModel { get; set; }
    }

    public interface IMaintenanceItem
    {
        List<Core.SettingMode> GetItemInfo(SettingMode pSettingMode, LayoutType pLayoutType);
        PluginBaseView GetItemView(IItemInfo iteminfo);
    }
}

namespace Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core
{
    public class ItemInfo
    {
        public List<SettingMode> SettingModeList { get; set; } = new List<SettingMode>();
    }

    public class SettingMode
    {
        public Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SettingMode Mode { get; set; }
        public SettingType Type { get; set; }
    }

    public class SettingType
    {
        public Dradevio.Consoles.Domains.Datas.SystemConfigDomain.LayoutType Type { get; set; }
        public List<LargeLevel> ListLargeLevel { get; set; } = new List<LargeLevel>();
    }
}

namespace Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain
{
    public interface IMaintenanceDomainMessageManageInterface
    {
    }
}

namespace Dradevio.Consoles.Domain.Interfaces.MaintenanceDomain
{
    public interface ITileStyleLayoutManage
    {
        void SettingCompleted(STLevel level, int levelId);
    }
}

namespace Dradevio.Consoles.Domains.Datas.SystemConfigDomain
{
    using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;

    [XmlType("DataSettingMode")]
    public enum SettingMode
    {
        Operation,
        Maintenance
    }

    [XmlType("DataLayoutType")]
    public enum LayoutType
    {
        TILE
    }

    public enum STLevel
    {
        ST_NONE
    }

    public enum SelectLevel
    {
        SENDLEVEL
    }

    public enum SendAlternativeRequest
    {
        No,
        Yes
    }

    public class SelectLevelID
    {
        public uint LargeLevel { get; set; }
        public uint MiddleLevel { get; set; }
        public uint SmallLevel { get; set; }
    }

    public class SettingRequestData
    {
        public SettingMode SettingMode { get; set; }
        public LayoutType LayoutType { get; set; }
        public STLevel TargetLevel { get; set; }
        public SelectLevelID TargetLevelID { get; set; }
        public SelectLevel SelectLevel { get; set; }
        public SelectLevelID SelectLevelID { get; set; }
    }

    public class LargeLevel
    {
        public string LargeLevelID { get; set; }
        public List<MidLevel> MidLevelList { get; set; } = new List<MidLevel>();
    }

    public class MidLevel
    {
        public string MiddleLevelID { get; set; }
        public List<SmallLevel> SmallLevelList { get; set; } = new List<SmallLevel>();
    }

    /// <summary>
    /// A tile: the level that the console opens as a page.
    /// </summary>
    public class SmallLevel : IItemInfo
    {
        public string SmallLevelID { get; set; }
        public SendAlternativeRequest SendAlternateRequest { get; set; }
        public SettingRequestData AlternateRequestData { get; set; }

        [XmlIgnore]
        public IItemViewModel RelativeItemViewModel { get; set; }
    }
}
