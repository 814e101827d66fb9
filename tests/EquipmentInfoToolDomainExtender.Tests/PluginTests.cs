/*
 * Tests the plug-in end to end against the host stubs. Each test's constructor writes fresh input
 * files into its own temporary folder, points FilePaths.xml beside the plug-in at them, and
 * initializes the plug-in with the host's accessors as Program does. Helpers then build and attach
 * the extender, pick its first tile and make the page model and its view model, calling
 * PreparePage last. Assertions read both what the view model lists and what the plug-in wrote
 * back, using the same XmlSerializer forms. The copies beside the plug-in's folder are shared
 * state, and every constructor rewrites them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using AeroDRAccessLibraryCs;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel;
using Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Platform.CommonResources.Interfaces;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Host;
using Xunit;
using LayoutType = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType;
using SettingMode = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode;

/// <summary>
/// The plug-in as the console joins it: created, initialized, its extender attached, and a tile's
/// page made as GetItemView makes it, on input in a temporary folder. Every test stops before a
/// WPF call. The tests share the plug-in's folder and its static Platform, so they run one by one.
/// </summary>
[Collection("Plug-in")]
public class PluginTests : IDisposable
{
    /// <summary>
    /// The plug-in assembly's folder: the constructor copies shipped XML files from here, and the
    /// lookups test reads two of them directly.
    /// </summary>
    private static readonly string PluginFolder = Path.GetDirectoryName(typeof(EquipmentInfoToolDomainExtender).Assembly.Location);
    /// <summary>
    /// Today's date in the yyyy/MM/dd form the tests expect in saved StartingDate and
    /// InstallCompletedDate values, like the 2020/01/02 in the seed data.
    /// </summary>
    private static readonly string Today = DateTime.Now.ToString("yyyy/MM/dd");

    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own empty folder, and
    /// Dispose removes it.
    /// </summary>
    private readonly string _data = Directory.CreateTempSubdirectory("equipment-info-").FullName;
    private readonly EquipmentInfoToolDomainExtender _plugin = new EquipmentInfoToolDomainExtender();
    /// <summary>
    /// Its LayoutManager records every SettingCompleted call, which the close-page test reads back.
    /// </summary>
    private readonly MaintenanceDomainModel _domainModel = new MaintenanceDomainModel();

    public PluginTests()
    {
        // The plug-in reads its folder + "\" + name: on Linux, a file of that name beside the folder.
        foreach (string name in new[] { "ItemInfoList.xml", "MaintenanceInfos.xml", "ProductMatrix.xml" })
            File.Copy(Path.Combine(PluginFolder, name), PluginFolder + "\\" + name, true);
        // FilePaths.xml is written, not copied: each key maps to a path of the same name inside
        // the test folder, e.g. DeviceSettingsFilePath to <temp>/DeviceSettingsFilePath; the two
        // licence keys become folders below, the rest files.
        Save(PluginFolder + "\\FilePaths.xml", new FilePaths
        {
            FilePathCollection = new[] { "ConfigurationActivationFilePath", "LicenseFilePath", "LicenseConfigurationFilePath", "FpdMasterSettingsFilePath", "DeviceSettingsFilePath", "EquipmentInfoToolData", "MaintenanceInfoFilePath" }
                .Select(key => new FilePath { Key = key, Value = Path.Combine(_data, key) }).ToList()
        });
        // Two rows already registered; the device-list test expects them right after the console
        // row, in this order.
        var activation = new ActivationDataItem();
        activation.ConnectionDataList.Add(new ConnectionData { SerialNo = "AG10-11111", StartingDate = "2020/01/02" });
        activation.ConnectionDataList.Add(new ConnectionData { SerialNo = "RD20-77777", StartingDate = "2020/05/06" });
        Save(DataPath("ConfigurationActivationFilePath"), activation);
        // Only RD20-22222 is expected in the list, with its SettingDate as start date; the
        // disabled panel and the id bad are left out.
        SaveSettings(DataPath("FpdMasterSettingsFilePath"), "FpdMasterSettings", new[]
        {
            new CFpdData { FpdId = "RD20-22222", Enabled = true, SettingDate = "2021/03/04" },
            new CFpdData { FpdId = "RD20-33333", Enabled = false },
            new CFpdData { FpdId = "bad", Enabled = true }
        });
        // Only AG10-44444 is expected in the list: AG10-55555 is disabled, and A33G-99999 does not
        // appear either.
        SaveSettings(DataPath("DeviceSettingsFilePath"), "DeviceSettings", new[]
        {
            new CDeviceData { DeviceId = "AG10-44444", Enabled = true },
            new CDeviceData { DeviceId = "A33G-99999", Enabled = true },
            new CDeviceData { DeviceId = "AG10-55555", Enabled = false }
        });
        // Empty tool data, so no install date, activation date or key is set at the start.
        Save(DataPath("EquipmentInfoToolData"), new EquipmentInfoToolData());
        // A licence file is present, yet the licence stub refuses every call, so the plug-in still
        // reports no licence.
        Directory.CreateDirectory(DataPath("LicenseFilePath"));
        File.WriteAllText(Path.Combine(DataPath("LicenseFilePath"), "licence.xml"), "<License />");
        Directory.CreateDirectory(DataPath("LicenseConfigurationFilePath"));
        File.WriteAllText(Path.Combine(DataPath("LicenseConfigurationFilePath"), "20240131093000.txt"), "");

        // The same order as Program: accessors first, then Initialize and InitializeEnd.
        // A33G-00001 and CONSOLE-0001 are what the first row of the device list is expected to
        // show.
        _plugin.platform = new PlatformAccessor();
        _plugin.LoggerAccessor = new StandardLog(TextWriter.Null);
        var systemInfo = new SystemInfoAccessor("CONSOLE-0001");
        systemInfo.SetEnvironmentParameter("EquipmentInfo", "PharmaceuticalSerialNumber", "A33G-00001");
        _plugin.SystemInfoAccessor = systemInfo;
        _plugin.Initialize();
        _plugin.InitializeEnd();
    }

    public void Dispose()
    {
        // Removes the folder and all the plug-in wrote into it; the copies beside the plug-in
        // folder stay until the next constructor overwrites them.
        Directory.Delete(_data, true);
    }

    private string DataPath(string key)
    {
        return Path.Combine(_data, key);
    }

    /// <summary>
    /// Uses the type's default root, the form that Load below reads back.
    /// </summary>
    private static void Save<T>(string path, T value)
    {
        using (var writer = new StreamWriter(path))
            new XmlSerializer(typeof(T)).Serialize(writer, value);
    }

    private static T Load<T>(string path)
    {
        using (var reader = new StreamReader(path))
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
    }

    /// <summary>
    /// Writes an array under a named root, like the serializer SettingFile builds, so CFpdSetting
    /// and CDeviceSetting read these entries back on Load.
    /// </summary>
    private static void SaveSettings<T>(string path, string root, T[] entries)
    {
        using (var writer = new StreamWriter(path))
            new XmlSerializer(typeof(T[]), new XmlRootAttribute(root)).Serialize(writer, entries);
    }

    /// <summary>
    /// Builds and attaches the extender as Program does, cast to the model type so tests can reach
    /// GetItemInfo and SettingCompleted.
    /// </summary>
    private EquipmentInfoToolDomainExtenderModel Extender()
    {
        var instance = _plugin.GetDomainExtenderInstanceInfo(_domainModel, DomainExtenderOption.None)[0];
        var extender = (EquipmentInfoToolDomainExtenderModel)_plugin.QueryInterface<IDomainExtenderCreator>().GetDomainExtender(instance, _domainModel);
        extender.AttachDomainModel(_domainModel);
        return extender;
    }

    private static SmallLevel Tile(EquipmentInfoToolDomainExtenderModel extender)
    {
        // The first tile of the maintenance tile layout; every page test needs the shipped
        // ItemInfoList.xml to have at least one.
        return extender.GetItemInfo(SettingMode.Maintenance, LayoutType.TILE)[0].Type.ListLargeLevel[0].MidLevelList[0].SmallLevelList[0];
    }

    /// <summary>The page model and its view's model, as GetItemView joins them, after PreparePage.</summary>
    private (EquipmentInfoToolDomainExtenderItemViewModel Page, EquipmentInfoCollectDomainExtenderItemViewViewModel View) Page(EquipmentInfoToolDomainExtenderModel extender = null)
    {
        // A test that needs the same extender for both the tile and the page passes it in;
        // otherwise a fresh one is built and attached.
        extender = extender ?? Extender();
        var page = new EquipmentInfoToolDomainExtenderItemViewModel(Tile(extender), extender);
        var view = new EquipmentInfoCollectDomainExtenderItemViewViewModel(page);
        // PreparePage comes last; the device list and the activation file's new rows, which the
        // tests check, are there only after it.
        page.PreparePage();
        return (page, view);
    }

    private List<ConnectionData> SavedDevices()
    {
        // Reads what the plug-in saved, rather than what the view shows.
        return Load<ActivationDataItem>(DataPath("ConfigurationActivationFilePath")).ConnectionDataList.ToList();
    }

    [Fact]
    public void Registration_ReportsNamesInterfacesAndMaintenanceFeature()
    {
        Assert.Equal("EquipmentInfoToolDomainExtender", _plugin.GetOfficialName());
        Assert.Equal("DRADEVIO", _plugin.GetAutherName());
        Assert.False(string.IsNullOrEmpty(_plugin.GetVersion()));
        Assert.Same(_plugin, _plugin.QueryInterface<IPluginCreator>());
        Assert.Same(_plugin, _plugin.QueryInterface<IDomainExtenderCreator>());
        // QueryInterface returns the plug-in itself for both creator interfaces but null for
        // IQuery.
        Assert.Null(_plugin.QueryInterface<IQuery>());

        var feature = Assert.Single(_plugin.GetDomainExtenderFeatureInfo());
        Assert.Equal("EquipmentInfoToolDomainExtender", feature.DomainExtenderInstanceInfo.Name);
        Assert.Equal("MaintenanceDomain", feature.DomainExtenderSupportedInfo.DomainName);
        Assert.Equal(new[] { typeof(IMaintenanceDomainMessageManageInterface) }, feature.DomainExtenderSupportedInfo.SupportedInterfaces);
        Assert.Equal(typeof(IMaintenanceItem), feature.DomainExtenderSupportedInfo.ItemType);
    }

    [Fact]
    public void ExtenderAndTiles_SetTheAlternateRequestFromTheHexIds()
    {
        var extender = Extender();
        Assert.False(extender.HasPluginBaseView());
        Assert.Equal(new[] { typeof(IMaintenanceDomainMessageManageInterface) }, extender.GetRequireCategoryInterface());

        SmallLevel tile = Tile(extender);
        Assert.Equal(SendAlternativeRequest.Yes, tile.SendAlternateRequest);
        var request = tile.AlternateRequestData;
        Assert.Equal(Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SettingMode.Maintenance, request.SettingMode);
        Assert.Equal(SelectLevel.SENDLEVEL, request.SelectLevel);
        // Level ids are hex strings in ItemInfoList.xml: 0x0A is read as small level 10, and
        // swapping it for 0xZZ gives the FormatException tested at the end.
        Assert.Equal((5u, 1u, 10u), (request.SelectLevelID.LargeLevel, request.SelectLevelID.MiddleLevel, request.SelectLevelID.SmallLevel));
        // The Operation mode has no tiles, so its list is empty rather than null.
        Assert.Empty(extender.GetItemInfo(SettingMode.Operation, LayoutType.TILE));
    }

    [Fact]
    public void ItemPage_JoinsTheTileAndTakesItsCaptionsFromTheStringsFile()
    {
        var extender = Extender();
        var (page, view) = Page(extender);

        // The page model is stored on the tile it was made for.
        Assert.Same(page, Tile(extender).RelativeItemViewModel);
        Assert.True(page.ValidatePage());
        Assert.True(page.ReflectPage());
        // Captions come from the Strings.xml beside the plug-in assembly.
        Assert.Equal("Equipment information", view.TitleInformation.Value);
        Assert.Equal("Serial number", view.HeaderSerialNumber.Value);
    }

    [Fact]
    public void DeviceList_JoinsFileRowsPanelsDevicesAndConsole_AndSavesThem()
    {
        var (_, view) = Page();

        // Expected order: the console serial from the environment parameter, the activation file's
        // rows in file order, enabled panels, enabled devices, then a null row for typing a new
        // serial.
        Assert.Equal(new[] { "A33G-00001", "AG10-11111", "RD20-77777", "RD20-22222", "AG10-44444", null }, view.DeviceInfoList.Select(d => d.SerialNumber));
        DeviceInfo console = view.DeviceInfoList[0];
        // The console row takes CONSOLE-0001, the configuration serial, as its sub-serial.
        Assert.Equal(("Console", "CONSOLE-0001", true), (console.ProductName, console.SubSerialNumber, console.IsDeletable));
        DeviceInfo saved = view.DeviceInfoList[1];
        // Product name and maintenance type are looked up from the first four characters, AG10,
        // and the start date is the row's StartingDate.
        Assert.Equal(("Gateway Box", "ExposureCount", "2020/01/02"), (saved.ProductName, saved.MaintenanceType, saved.StartUseDate));
        Assert.Equal("2021/03/04", view.DeviceInfoList[3].StartUseDate);
        // The trailing blank row cannot be deleted.
        Assert.False(view.DeviceInfoList.Last().IsDeletable);

        var file = Load<ActivationDataItem>(DataPath("ConfigurationActivationFilePath"));
        // The file keeps its own rows first, then the console, panel and device rows PreparePage
        // added; the blank row is not saved.
        Assert.Equal(new[] { "AG10-11111", "RD20-77777", "A33G-00001", "RD20-22222", "AG10-44444" }, file.ConnectionDataList.Select(c => c.SerialNo));
        Assert.Equal("CONSOLE-0001", file.ConnectionDataList[2].SubSerialNo);
        // The console data is gathered from this machine through the System.Management stub.
        Assert.Equal(Environment.MachineName, file.ConsoleData.SystemData.MachineName);
        Assert.NotEmpty(file.ConsoleData.HardwareData.NetworkDeviceDataList);
    }

    [Fact]
    public void DeviceList_KeepsOneConsoleRowForASerialWithoutTheConsolePrefix()
    {
        ((SystemInfoAccessor)_plugin.SystemInfoAccessor).SetEnvironmentParameter("EquipmentInfo", "PharmaceuticalSerialNumber", "CN10-00001");
        Page();
        var (_, view) = Page();

        Assert.Single(view.DeviceInfoList, d => d.SerialNumber == "CN10-00001");
        Assert.Single(SavedDevices(), c => c.SerialNo == "CN10-00001");
    }

    [Fact]
    public void DeviceList_LeavesAnUnreadableActivationFileAsItWas()
    {
        // XmlSerializer cannot read this, and opening the page must not overwrite it.
        File.WriteAllText(DataPath("ConfigurationActivationFilePath"), "not xml");

        Page();

        Assert.Equal("not xml", File.ReadAllText(DataPath("ConfigurationActivationFilePath")));
    }

    [Fact]
    public void RegisterDevice_SavesTheSerialWithTodaysDate_AndRebuildsTheList()
    {
        var (_, view) = Page();

        // Setting the serial on the blank row is what registers it: the setter saves it and
        // rebuilds the list.
        view.DeviceInfoList.Last().SerialNumber = "RD20-12345";

        // ModelName is the serial's first four characters, RD20.
        Assert.Contains(SavedDevices(), c => c.SerialNo == "RD20-12345" && c.StartingDate == Today && c.ModelName == "RD20");
        DeviceInfo registered = view.DeviceInfoList.Single(d => d.SerialNumber == "RD20-12345");
        Assert.Equal(("Image Reader", "ReadingCount", Today), (registered.ProductName, registered.MaintenanceType, registered.StartUseDate));
        // The rebuilt list ends in a new blank row.
        Assert.Null(view.DeviceInfoList.Last().SerialNumber);
    }

    [Fact]
    public void RegisterDevice_RefusesADuplicateOrAnIgnoredSerial()
    {
        var (_, view) = Page();
        int before = SavedDevices().Count;

        // AG10-11111 is already saved, and the setter turns ag10-12345 into null, as the serial
        // theory shows, so neither adds a row.
        view.DeviceInfoList.Last().SerialNumber = "AG10-11111";
        view.DeviceInfoList.Last().SerialNumber = "ag10-12345";

        Assert.Equal(before, SavedDevices().Count);
        Assert.Single(view.DeviceInfoList, d => d.SerialNumber == "AG10-11111");
    }

    [Fact]
    public void DeleteDevice_RemovesTheRowFromListAndFile_ButNotTheBlankRow()
    {
        var (_, view) = Page();

        view.OnDeleteRegisteredInfo.Execute(view.DeviceInfoList.Single(d => d.SerialNumber == "AG10-11111"));
        int count = view.DeviceInfoList.Count;
        // Deleting the blank row must change nothing, so the count stays.
        view.OnDeleteRegisteredInfo.Execute(view.DeviceInfoList.Last());

        Assert.DoesNotContain(view.DeviceInfoList, d => d.SerialNumber == "AG10-11111");
        Assert.DoesNotContain(SavedDevices(), c => c.SerialNo == "AG10-11111");
        Assert.Equal(count, view.DeviceInfoList.Count);
    }

    [Fact]
    public void InstallCompleted_SavesTodaysDateInTheToolData()
    {
        var (_, view) = Page();
        var changed = new List<string>();
        // Records property names in the order they are raised.
        view.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

        view.OnInstallCompleted.Execute(null);

        Assert.Equal(Today, Load<EquipmentInfoToolData>(DataPath("EquipmentInfoToolData")).InstallCompletedDate);
        // Three notifications in this order, after the date is saved.
        Assert.Equal(new[] { "InstallCompletedDate", "IsInstallCompletionNeeded", "CanActivate" }, changed);
    }

    [Fact]
    public void Activation_IsRefusedByTheLicenceLibrary_AndLeavesTheToolDataAsItWas()
    {
        var (page, _) = Page();
        var offline = new OfflineActivationModel(page);
        string folder = _data;

        // The ActivationModule stub returns ERROR from every call, so online activation,
        // encryption and key submission all fail and write nothing.
        Assert.False(page.Activate());
        Assert.False(offline.Encrypt(ref folder));
        Assert.False(offline.SubmitCnfActivationKey("KEY"));

        var toolData = Load<EquipmentInfoToolData>(DataPath("EquipmentInfoToolData"));
        Assert.Null(toolData.ActivationDate);
        Assert.Null(toolData.ConfigurationActivationKey);
        Assert.Equal("Offline activation", new OfflineActivationViewModel(offline).Title);
    }

    [Fact]
    public void ResetMaintenanceInfo_OffersChannelsOrReset_AndAChannelResetDeletesItsCsv()
    {
        var (page, view) = Page();
        DeviceInfo exposure = view.DeviceInfoList.Single(d => d.SerialNumber == "AG10-11111");
        DeviceInfo reading = view.DeviceInfoList.Single(d => d.SerialNumber == "RD20-77777");

        // AG10 maps to ExposureCount and is offered one reset per channel, 1 to 3, plus Cancel;
        // RD20 maps to ReadingCount and gets a single Reset.
        var channels = new ResetMaintenanceInfoViewModel(new ResetMaintenanceInfoModel(page, exposure));
        Assert.Equal(new[] { "1", "2", "3", "Cancel" }, channels.CommandList.Select(c => c.Parameter));
        Assert.Equal("Reset channel 2", channels.CommandList[1].Caption);
        var reset = new ResetMaintenanceInfoViewModel(new ResetMaintenanceInfoModel(page, reading));
        Assert.Equal(new[] { "Reset", "Cancel" }, reset.CommandList.Select(c => c.Parameter));
        Assert.Equal("Reset the reading count?", reset.Caption.Value);

        // The name is the maintenance path, a backslash, AGI_, the serial, a dash and the channel;
        // on Linux the whole string is one file name in the test folder.
        string csv = DataPath("MaintenanceInfoFilePath") + "\\AGI_AG10-11111-";
        File.WriteAllText(csv + "1.csv", "");
        File.WriteAllText(csv + "2.csv", "");
        // Resetting channel 2 deletes only that channel's file.
        page.ResetAGIBoxMaintenanceInfo(exposure, "2");
        Assert.True(File.Exists(csv + "1.csv"));
        Assert.False(File.Exists(csv + "2.csv"));
    }

    [Fact]
    public void ClosePage_TellsTheLayoutManagerThatSettingIsCompleted()
    {
        // DeletePage clears its view fields, a WPF type, then hands on to SettingCompleted.
        var extender = Extender();
        Page(extender);

        extender.SettingCompleted();

        // Exactly one call reaches the layout manager, with ST_NONE and id 0.
        Assert.Equal(Tuple.Create(STLevel.ST_NONE, 0), Assert.Single(_domainModel.LayoutManager.CompletedSettings));
    }

    [Fact]
    public void Licence_PresentIsStillRefused_SoNoDatesAreShown()
    {
        // A saved install date that the view must still hide, since the licence stub makes
        // LicenseExists false.
        Save(DataPath("EquipmentInfoToolData"), new EquipmentInfoToolData { InstallCompletedDate = "2024/02/01" });
        var (page, view) = Page();

        Assert.False(page.LicenseExists);
        // With no licence the date shows as an empty string, not null.
        Assert.Equal(string.Empty, view.InstallCompletedDate);
        Assert.False(view.CanActivate);
    }

    /// <summary>
    /// Input with a 16-character prefix is cut to the serial after it; in the last such case the
    /// serial keeps ten characters and the trailing 10LOT is dropped. A five-character model part
    /// or lowercase letters give null.
    /// </summary>
    [Theory]
    [InlineData("AB12-12345", "AB12-12345")]
    [InlineData("AB12-1234", "AB12-1234")]
    [InlineData("0104987654321012AB12-12345", "AB12-12345")]
    [InlineData("0104987654321012AB12-1234", "AB12-1234")]
    [InlineData("0104987654321012AB12-1234510LOT", "AB12-12345")]
    [InlineData("AB123-12345", null)]
    [InlineData("ab12-12345", null)]
    public void SerialNumber_KeepsNineOrTenCharacters_CutsScannedCodes_AndIgnoresOthers(string typed, string kept)
    {
        var device = new DeviceInfo();

        device.SerialNumber = typed;

        Assert.Equal(kept, device.SerialNumber);
    }

    [Fact]
    public void Lookups_UseTheFirstFourCharacters()
    {
        var products = Load<ProductMatrix>(Path.Combine(PluginFolder, "ProductMatrix.xml"));
        var maintenance = Load<MaintenanceInfos>(Path.Combine(PluginFolder, "MaintenanceInfos.xml"));

        // ProductMatrix matches case-insensitively (rd20 finds Image Reader), MaintenanceInfos
        // does not (ag10 gives empty); null gives empty.
        Assert.Equal("Image Reader", products.GetProductName("rd20-00000"));
        Assert.Equal(string.Empty, products.GetProductName(null));
        Assert.Equal("ExposureCount", maintenance.GetMaintenanceType("AG10-00000"));
        Assert.Equal(string.Empty, maintenance.GetMaintenanceType("ag10-00000"));
    }

    [Fact]
    public void Extender_FailsOnALevelIdThatIsNotHex()
    {
        // Changes only the copy the plug-in reads; the next constructor copies the shipped file
        // over it again.
        File.WriteAllText(PluginFolder + "\\ItemInfoList.xml", File.ReadAllText(Path.Combine(PluginFolder, "ItemInfoList.xml")).Replace("0x0A", "0xZZ"));

        Assert.Throws<FormatException>(() => Extender());
    }

    [Fact]
    public void SettingCompleted_AfterDetachThrows()
    {
        var extender = Extender();

        extender.DetachDomainModel(_domainModel);

        // Pins the exception type when SettingCompleted follows DetachDomainModel.
        Assert.Throws<NullReferenceException>(() => extender.SettingCompleted());
    }
}
