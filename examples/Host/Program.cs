// Does the maintenance console's part for the plug-in, and no more: creates it, hands it the
// console's accessors, asks for its extender and lists the tiles that it offers.
using System;
using System.IO;
using System.Linq;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using SettingMode = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode;
using LayoutType = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender;
using Dradevio.Platform.CommonResources.Interfaces;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;
using Dradevio.Platform.Host;

// The plug-in reads its data files at its folder + "\" + name. Where "\" is no separator that is
// a file of its own beside the folder, so each shipped file is put at exactly that path.
string folder = Path.GetDirectoryName(typeof(EquipmentInfoToolDomainExtender).Assembly.Location);
foreach (string name in new[] { "ItemInfoList.xml", "FilePaths.xml", "MaintenanceInfos.xml", "ProductMatrix.xml" })
{
    if (Path.Combine(folder, name) != folder + "\\" + name)
        File.Copy(Path.Combine(folder, name), folder + "\\" + name, true);
}

// 1. Registration
var plugin = new EquipmentInfoToolDomainExtender();
plugin.platform = new PlatformAccessor();
plugin.LoggerAccessor = new StandardLog(Console.Error);
var systemInfo = new SystemInfoAccessor("CONSOLE-0001");
systemInfo.SetEnvironmentParameter("EquipmentInfo", "PharmaceuticalSerialNumber", "A33G-00001");
plugin.SystemInfoAccessor = systemInfo;
IPluginCreator creator = plugin.QueryInterface<IPluginCreator>();
Console.WriteLine("Initialize: " + creator.Initialize() + ", InitializeEnd: " + creator.InitializeEnd());
IPlugin info = creator.GetPlugin();
Console.WriteLine($"Plug-in: {info.GetOfficialName()} ({info.GetDescription()}) by {info.GetAutherName()}, version {info.GetVersion()}");
IDomainExtenderCreator extenderCreator = plugin.QueryInterface<IDomainExtenderCreator>();
foreach (DomainExtenderFeatureInfo feature in extenderCreator.GetDomainExtenderFeatureInfo())
{
    DomainExtenderSupportedInfo supported = feature.DomainExtenderSupportedInfo;
    Console.WriteLine($"Feature: {feature.DomainExtenderInstanceInfo.Name} for {supported.DomainName}, " +
        $"interfaces {string.Join(", ", supported.SupportedInterfaces.Select(t => t.Name))}, items {supported.ItemType.Name}");
}

// 2. The extender and its tiles
var domainModel = new MaintenanceDomainModel();
DomainExtenderInstanceInfo instance = extenderCreator.GetDomainExtenderInstanceInfo(domainModel, DomainExtenderOption.None)[0];
IDomainExtender extender = extenderCreator.GetDomainExtender(instance, domainModel);
Console.WriteLine("Attached: " + extender.AttachDomainModel(domainModel));
foreach (var mode in ((IMaintenanceItem)extender).GetItemInfo(SettingMode.Maintenance, LayoutType.TILE))
    foreach (LargeLevel large in mode.Type.ListLargeLevel)
        foreach (MidLevel mid in large.MidLevelList)
            foreach (SmallLevel small in mid.SmallLevelList)
            {
                SettingRequestData request = small.AlternateRequestData;
                Console.WriteLine($"Tile {large.LargeLevelID}/{mid.MiddleLevelID}/{small.SmallLevelID}: alternate request {small.SendAlternateRequest}, " +
                    $"{request.SettingMode} {request.LayoutType} {request.SelectLevel} {request.SelectLevelID.LargeLevel}/{request.SelectLevelID.MiddleLevel}/{request.SelectLevelID.SmallLevel}");
            }

// 3. A tile's page is a WPF view
Console.WriteLine("Opening a tile's page (GetItemView) needs WPF, which this machine lacks.");
Console.WriteLine("Detached: " + extender.DetachDomainModel(domainModel));
