/*
 * Builds and saves the list of registered equipment shown on screen, along with workstation
 * details gathered through WMI queries. At construction it collects operating system, time zone,
 * computer, hotfix, installed software, BIOS, network and disk data, and reads the license,
 * maintenance and product lookup files. It then merges several sources into one observable list:
 * rows from the activation file, enabled entries from the two settings files, a console row and
 * license rows. The activation data object is the state these steps share: adding or deleting rows
 * changes its connection list, and SaveRegisteredInfo writes it back to the existing activation
 * file. A blank row kept at the end of the list lets the user type a new serial number, which
 * triggers validation, a save and a full reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Collections.ObjectModel;

using System.Management;
using Dradevio.Platform.Frameworks.Creators;
using System.Text.RegularExpressions;
using AeroDRAccessLibraryCs;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    /// <summary>
    /// Raises PropertyChanged only for DeviceInfoList, and only after input through the blank edit
    /// row has been handled. Anyone holding the list must rebind on that event, because each reload
    /// replaces the collection instance instead of clearing it.
    /// </summary>
    class DeviceInfoManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Group under which UpdateRegiusConsoleInfo reads the environment parameter holding the
        /// console serial number.
        /// </summary>
        private const String EnvironmentGroupName = "EquipmentInfo"; 

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Replaced by a new instance on every reload, so a view bound to the old instance keeps
        /// showing it until the DeviceInfoList change is raised.
        /// </summary>
        private ObservableCollection<DeviceInfo> _deviceInfoList;
        private String _ApplicationRootPath;
        /// <summary>
        /// The trailing blank row whose PropertyChanged handler adds a device; set to null while a
        /// reload builds its replacement.
        /// </summary>
        private DeviceInfo _deviceInfoEditObject;
        private MaintenanceInfos _maintenanceInfos;
        private ProductMatrix _productMatrix;
        private EquipmentInfoToolDomainExtenderItemViewModel _model;
        /// <summary>
        /// In-memory copy of the activation file; its connection list is the record of registered
        /// devices that duplicate checks, deletes and saves work on. When a load fails the previous
        /// contents stay.
        /// </summary>
        private ActivationDataItem _activationDataItemInfo;
        /// <summary>
        /// Starts empty and is filled only when a license header matches a local MAC address; its
        /// LicCd and SerialNo lists are read together by the same index.
        /// </summary>
        private ActivationModule.LicenseInfoList _licenseInfoList;
        /// <summary>
        /// Year/month/day taken from a fourteen-digit .txt file name; stays null when no such file
        /// is found, and is then used as the start date of every license row.
        /// </summary>
        private String _dtLicenseImportDate;
        /// <summary>
        /// Filled once by the WMI queries in LoadConsoleInfo and attached to each activation object
        /// that loads without error.
        /// </summary>
        private SystemData _SystemData;
        private Boolean _licenseExists;
        private FilePaths _filePaths;
        private HardWareData _HardwareData;
        /// <summary>
        /// True after the activation file failed to deserialize; SaveRegisteredInfo refuses to
        /// write while it is set, so the unreadable file is not replaced by the in-memory object.
        /// </summary>
        private Boolean _activationDataUnreadable;

        /// <summary>
        /// Info whether license exists or not
        /// </summary>
        public Boolean LicenseExists
        {
            get { return _licenseExists; }
        }

        /// <summary>
        /// Getter for onscreen Devicelist
        /// </summary>
        public ObservableCollection<DeviceInfo> DeviceInfoList 
        {
            // Returns the current collection; since every reload replaces it, a reference taken
            // earlier may no longer be the list on screen.
            get { return _deviceInfoList; }
        }

        /// <summary>
        /// Getter for Maintenance Information
        /// </summary>
        public MaintenanceInfos MaintenanceInfos 
        { 
            get { return this._maintenanceInfos; }
            // Replacing the lookup affects only rows built after the next reload; rows already in
            // the list keep the maintenance type they were given.
            set { this._maintenanceInfos = value; }
        }

        /// <summary>
        /// Getter to the Product Matrix Information
        /// </summary>
        public ProductMatrix ProductMatrix 
        {
            get { return _productMatrix; }
            set { _productMatrix = value; }
        }

        /// <summary>
        /// Constructor for DeviceInfoManager This object is used to perform all DeviceInfo related functionality. 
        /// </summary>
        public DeviceInfoManager(EquipmentInfoToolDomainExtenderItemViewModel model)
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:Constructor:Start "), null);
            // The steps run in a fixed order. Initialize creates the empty objects every later
            // step writes into. Console data must exist before the activation file is loaded,
            // because it is copied into that object. The license, maintenance and product lookups
            // must be ready before the device list is built, because every row queries them.
            Initialize(model);
            //Load Essential Environment Details
            LoadConsoleInfo();
            //Loading License info
            LoadLicenseInfo();
            //Loading Device Info 
            LoadMaintenenceInfos();
            //Loading Product Matrix
            InitializeProductMatrix();
            //Load Device List
            InitializeReloadDeviceInfoList(); 
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:Constructor:Start "), null);
        }

        /// <summary>
        /// sets to default values
        /// </summary>
        private void Initialize(EquipmentInfoToolDomainExtenderItemViewModel model)
        {
            _model = model;
            _filePaths = _model.FilePaths;
            // These defaults stay in use when the matching XML file is missing or fails to load,
            // so later lookups still have an object to query.
            _maintenanceInfos = new MaintenanceInfos();
            _productMatrix = new ProductMatrix();
            _activationDataItemInfo = new ActivationDataItem();
            _licenseInfoList = new ActivationModule.LicenseInfoList();
            _SystemData = new SystemData();
            _HardwareData = new HardWareData();
            // Folder of the executing assembly; the maintenance and product matrix files are
            // looked for directly inside it.
            _ApplicationRootPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _licenseExists = false;
        }

        /// <summary>
        /// Runs when the trailing blank row changes, since that row is the only object this handler
        /// is attached to; sender is therefore the same object as _deviceInfoEditObject. Accepted
        /// input is completed with maintenance type, today's date and product name, then saved, and
        /// in both outcomes the whole list is rebuilt.
        /// </summary>
        void deviceInfoEditObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:deviceInfoEditObject_PropertyChanged:Start "), null);

            DeviceInfo objDeviceInfo = sender as DeviceInfo;

            // A serial already in the activation connection list counts as a duplicate. License
            // rows are kept out of that list by SaveRegisteredInfo, so a serial equal to a license
            // row is not caught by this check.
            ConnectionData cd = _activationDataItemInfo.ConnectionDataList.Where(c => c.SerialNo == objDeviceInfo.SerialNumber).FirstOrDefault();

            //checking if already device exists in the list
            //and also checking if empty space is entered
            if (cd != null || string.IsNullOrEmpty(objDeviceInfo.SerialNumber))
            {
                // Rejected input only beeps; the typed value disappears because the reload below
                // rebuilds every row from the activation data and appends a fresh blank row.
                System.Console.Beep();
            }
            
            else
            {
                //Determine Maintenance Type for the device being added
                _deviceInfoEditObject.MaintenanceType = _maintenanceInfos.GetMaintenanceType(objDeviceInfo.SerialNumber);
                //Setting Current date as Starting date
                _deviceInfoEditObject.StartUseDate = DateTime.Now.ToString("yyyy/MM/dd");
                //Determine Product Name for the device being added
                _deviceInfoEditObject.ProductName = _productMatrix.GetProductName(objDeviceInfo.SerialNumber);
                
                //Saving the Connected Device Info 
                this.SaveRegisteredInfo();
            }

            // The old edit row is detached before the reload appends a new one. The reload rereads
            // the activation file, or keeps the in-memory object with the new entry when the file
            // is missing, so an accepted row still appears. Raising DeviceInfoList afterwards is
            // what makes views switch to the newly created collection.
            _deviceInfoEditObject = null;
            
            //Populating the List 
            this.InitializeReloadDeviceInfoList();
            
            //Raise Property Changed
            OnPropertyChanged("DeviceInfoList");

            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:deviceInfoEditObject_PropertyChanged:End "), null);
        }

        /// <summary>
        /// Replaces the activation object only when the file exists and deserializes. Otherwise the
        /// earlier contents remain, which right after construction is the empty object from
        /// Initialize.
        /// </summary>
        private void LoadActivationDataItem()
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:LoadActivationDataItem:Start "), null);

            String filePath = this._model.FilePaths.GetPath("ConfigurationActivationFilePath");
            // Reset on every call, so one failed read blocks saving only until a later read
            // succeeds.
            _activationDataUnreadable = false;
            if (File.Exists(filePath))
            {
                TextReader objFileStream = null;
                try
                {
                    XmlSerializer objXmlSerializer = new XmlSerializer(typeof(ActivationDataItem));
                    objFileStream = new StreamReader(filePath);
                    _activationDataItemInfo = (ActivationDataItem)objXmlSerializer.Deserialize(objFileStream);
                    // System data gathered at construction replaces the stored values, so saved
                    // files always carry the current workstation details. This runs only when
                    // deserialization succeeds. On a missing or unreadable file the previous
                    // object is kept, and an unreadable file is not saved over.
                    _activationDataItemInfo.ConsoleData.SystemData = _SystemData;
                    _activationDataItemInfo.ConsoleData.HardwareData = _HardwareData;
                }
                catch (Exception ex)
                {
                    // No exception leaves this method; the flag is the only signal to callers that
                    // the file content was not used.
                    _activationDataUnreadable = true;
                    Platform.Logger.Log(LogLevel.Info, 3, "", (String.Format("DeviceInfoManager:LoadActivationDataItem:End {0}", ex.Message)), null);
                }
                finally
                {
                    // Closed in finally so the file is released before SaveRegisteredInfo opens it
                    // again for writing.
                    if (objFileStream != null)
                        objFileStream.Close();
                }
            }

            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:LoadActivationDataItem:End "), null);
        }

        /// <summary>
        /// Runs once from the constructor. Each query either refills its list or overwrites single
        /// values in the shared system and hardware data, so calling it again replaces the earlier
        /// results instead of adding to them.
        /// </summary>
        private void LoadConsoleInfo()
        {
            LoadOperatingSystemInfo();
            LoadTimeZoneInfo();
            LoadComputerSystemInfo();
            LoadHotFixInfo();
            LoadSoftwareProductInfo();
            LoadBiosInfo();
            LoadNetworkDeviceInfo();
            LoadDiscDriveInfo();
        }

        /// <summary>
        /// One entry per disk from Win32_DiskDrive, keyed by Name. Entries without a name are
        /// dropped, and a repeated name keeps the first entry found.
        /// </summary>
        private void LoadDiscDriveInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from  Win32_DiskDrive"))
            {
                // Cleared first so a repeated call does not add the same drives again.
                _HardwareData.DiscDriveDataList.Clear();
                foreach (ManagementObject mo in objMOS.Get())
                {
                    DiscDriveData discDriveData = new DiscDriveData();
                    
                    // Switching on each reported property name means a field is filled only when
                    // the WMI instance reports that property; absent properties leave the field at
                    // its default.
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "Name":
                                discDriveData.Name = (mo["Name"] != null) ? mo["Name"].ToString() : string.Empty;
                                break;
                            case "Model":
                                discDriveData.ModelName = (mo["Model"] != null) ? mo["Model"].ToString() : string.Empty;
                                break;
                            case "Size":
                                // Size is kept as the raw byte count string that WMI reports, with
                                // no unit conversion.
                                discDriveData.Capacity = (mo["Size"] != null) ? mo["Size"].ToString() : string.Empty;
                                break;
                            case "InterfaceType":
                                discDriveData.ConnectionIF = (mo["InterfaceType"] != null) ? mo["InterfaceType"].ToString() : string.Empty;
                                break;
                            case "SerialNumber":
                                discDriveData.SerialNo = (mo["SerialNumber"] != null) ? mo["SerialNumber"].ToString() : string.Empty;
                                break;
                            case "Manufacturer":
                                discDriveData.VendorName = (mo["Manufacturer"] != null) ? mo["Manufacturer"].ToString() : string.Empty;
                                break;
                        }
                    }

                    if (!String.IsNullOrEmpty(discDriveData.Name))
                    {
                        DiscDriveData objDiscDriveData = _HardwareData.DiscDriveDataList.Where(c => c.Name == discDriveData.Name).FirstOrDefault();
                        
                        if (objDiscDriveData == null)
                        {
                            _HardwareData.DiscDriveDataList.Add(discDriveData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One entry per network adapter, keyed by Name, with the IP address taken from the
        /// matching adapter configuration. Unnamed adapters are dropped, and duplicate names keep
        /// the first entry.
        /// </summary>
        private void LoadNetworkDeviceInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from  Win32_NetworkAdapter"))
            {
                _HardwareData.NetworkDeviceDataList.Clear();
                foreach (ManagementObject mo in objMOS.Get())
                {
                    NetworkDeviceData networkDeviceData = new NetworkDeviceData();
                    
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "Name":
                                networkDeviceData.Name = (mo["Name"] != null) ? mo["Name"].ToString() : string.Empty;
                                break;
                            case "ProductName":
                                networkDeviceData.ModelName = (mo["ProductName"] != null) ? mo["ProductName"].ToString() : string.Empty;
                                break;
                            case "MACAddress":
                                networkDeviceData.MACAddress = (mo["MACAddress"] != null) ? mo["MACAddress"].ToString() : string.Empty;
                                // For an adapter with a MAC address, the IP-enabled configuration
                                // with the same MAC is queried; an adapter with no such
                                // configuration keeps the default IP address.
                                if (!String.IsNullOrEmpty(networkDeviceData.MACAddress))
                                {
                                    using (ManagementObjectSearcher MOSInner = new ManagementObjectSearcher
                                        (String.Format("Select * From  Win32_NetworkAdapterConfiguration WHERE MACAddress = \"{0}\" AND IPEnabled = 1", networkDeviceData.MACAddress)))
                                    {
                                        // If several configurations match, the last one processed
                                        // sets the IP address.
                                        foreach (ManagementObject m in MOSInner.Get())
                                        {
                                            foreach (PropertyData pInner in m.Properties)
                                            {
                                                switch (pInner.Name)
                                                {
                                                    case "IPAddress":
                                                        string[] ipAddress = (string[])m["IPAddress"];
                                                        // Only the first entry of the IPAddress array is
                                                        // kept; a null or empty array, or a null first
                                                        // entry, gives an empty string.
                                                        networkDeviceData.IPAddress = (ipAddress != null && ipAddress.Length > 0 && ipAddress[0] != null) ? ipAddress[0] : string.Empty;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case "Manufacturer":
                                networkDeviceData.VendorName = (mo["Manufacturer"] != null) ? mo["Manufacturer"].ToString() : string.Empty;
                                break;
                        }
                    }

                    if (!String.IsNullOrEmpty(networkDeviceData.Name))
                    {
                        NetworkDeviceData objNetworkDeviceData = _HardwareData.NetworkDeviceDataList.Where(c => c.Name == networkDeviceData.Name).FirstOrDefault();
                        
                        if( objNetworkDeviceData == null)
                        {
                            _HardwareData.NetworkDeviceDataList.Add(networkDeviceData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each returned BIOS instance writes the same two fields, so with several instances the
        /// last one processed wins.
        /// </summary>
        private void LoadBiosInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from  Win32_BIOS"))
            {
                foreach (ManagementObject mo in objMOS.Get())
                {
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "SerialNumber":
                                _HardwareData.BIOSSerialNo = (mo["SerialNumber"] != null) ? mo["SerialNumber"].ToString() : string.Empty;
                                break;
                            case "Version":
                                _HardwareData.BIOSVersion = (mo["Version"] != null) ? mo["Version"].ToString() : string.Empty;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Installed products from Win32_Product, keyed by product name. Entries without a name are
        /// skipped, and duplicate names keep the first version found.
        /// </summary>
        private void LoadSoftwareProductInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from  Win32_Product"))
            {
                _SystemData.OptionSoftwareData.Clear();
                foreach (ManagementObject mo in objMOS.Get())
                {
                    OptionSoftwareData optionSoftwareData = new OptionSoftwareData();
                    
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "Name":
                                optionSoftwareData.ProductName = (mo["Name"] != null) ? mo["Name"].ToString() : string.Empty;
                                break;
                            case "Vendor":
                                optionSoftwareData.Manufacturer = (mo["Vendor"] != null) ? mo["Vendor"].ToString() : string.Empty;
                                break;
                            case "ProductID":
                                optionSoftwareData.ProductSerialNo = (mo["ProductID"] != null) ? mo["ProductID"].ToString() : string.Empty;
                                break;
                            case "Version":
                                optionSoftwareData.ProductVersion = (mo["Version"] != null) ? mo["Version"].ToString() : string.Empty;
                                break;
                            case "SKUNumber":
                                optionSoftwareData.SerialNo = (mo["SKUNumber"] != null) ? mo["SKUNumber"].ToString() : string.Empty;
                                break;
                        }
                    }

                    if (!String.IsNullOrEmpty(optionSoftwareData.ProductName))
                    {
                        OptionSoftwareData objOptionalSoftwareData = _SystemData.OptionSoftwareData.Where(c => c.ProductName == optionSoftwareData.ProductName).FirstOrDefault();
                        
                        if(objOptionalSoftwareData == null)
                        {
                            _SystemData.OptionSoftwareData.Add(optionSoftwareData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Installed updates keyed by HotFixID. Entries with an empty ID are skipped, and a
        /// repeated ID keeps the first entry.
        /// </summary>
        private void LoadHotFixInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from  Win32_QuickFixEngineering"))
            {
                _SystemData.HotFixDataList.Clear();
                foreach (ManagementObject mo in objMOS.Get())
                {
                    HotFixData hotFixData = new HotFixData();
                
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "HotFixID":
                                hotFixData.KBNo = (mo["HotFixID"] != null) ? mo["HotFixID"].ToString() : string.Empty;
                                break;
                            case "Name":
                                hotFixData.Name = (mo["Name"] != null) ? mo["Name"].ToString() : string.Empty;
                                break;
                            case "InstalledOn":
                                // InstalledOn is stored exactly as WMI returns it, without any
                                // date parsing.
                                hotFixData.Date = (mo["InstalledOn"] != null) ? mo["InstalledOn"].ToString() : string.Empty;
                                break;
                        }
                    }

                    if (!String.IsNullOrEmpty(hotFixData.KBNo))
                    {
                        HotFixData objHotFixData = _SystemData.HotFixDataList.Where(c => c.KBNo == hotFixData.KBNo).FirstOrDefault();
                        
                        if(objHotFixData == null)
                        {
                            _SystemData.HotFixDataList.Add(hotFixData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// User, workgroup and machine name are single values, so with several instances the last
        /// one processed wins.
        /// </summary>
        private void LoadComputerSystemInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from  Win32_ComputerSystem"))
            {
                foreach (ManagementObject mo in objMOS.Get())
                {
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "UserName":
                                _SystemData.LoginUserName = (mo["UserName"] != null) ? mo["UserName"].ToString() : string.Empty;
                                break;
                            case "Workgroup":
                                _SystemData.WorkgroupName = (mo["Workgroup"] != null) ? mo["Workgroup"].ToString() : string.Empty;
                                break;
                            case "Name":
                                _SystemData.MachineName = (mo["Name"] != null) ? mo["Name"].ToString() : string.Empty;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the time zone description is read; with several instances the last one processed
        /// wins.
        /// </summary>
        private void LoadTimeZoneInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from   Win32_TimeZone"))
            {
                foreach (ManagementObject mo in objMOS.Get())
                {
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "Description":
                                _SystemData.Timezone = (mo["Description"] != null) ? mo["Description"].ToString() : string.Empty;
                                break;
                        }
                    }
                }
            }
        }

        private void LoadOperatingSystemInfo()
        {
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
            {
                foreach (ManagementObject mo in objMOS.Get())
                {
                    foreach (PropertyData p in mo.Properties)
                    {
                        switch (p.Name)
                        {
                            case "InstallDate":
                                // InstallDate is a CIM datetime string in the form
                                // yyyymmddHHMMSS.ffffff plus offset, so the first eight characters
                                // keep only the date digits, e.g. YYYYMMDD.
                                _SystemData.InstallationDate = (mo["InstallDate"] != null) ? mo["InstallDate"].ToString().Substring(0, 8) : string.Empty;
                                break;
                            case "Version":
                                _SystemData.OSVersion = (mo["Version"] != null) ? mo["Version"].ToString() : string.Empty;
                                break;
                            case "BuildNumber":
                                _SystemData.OSBuildNo = (mo["BuildNumber"] != null) ? mo["BuildNumber"].ToString() : string.Empty;
                                break;
                            case "Name":
                                if (mo["Name"] != null)
                                {
                                    string osName = mo["Name"].ToString();
                                    // Name holds several parts joined by '|', such as caption,
                                    // system folder and boot partition. Only the text before the
                                    // first '|' is kept, and a name without '|' is kept whole.
                                    int index = mo["Name"].ToString().IndexOf('|');
                                    if (index != -1)
                                    {
                                        osName = osName.Substring(0, index);
                                    }
                                    _SystemData.OSName = osName;
                                }
                                break;
                            case "PlusProductID":
                                _SystemData.OSProductID = (mo["PlusProductID"] != null) ? mo["PlusProductID"].ToString() : string.Empty;
                                break;
                            case "Locale":
                                _SystemData.LocationLanguage = (mo["Locale"] != null) ? mo["Locale"].ToString() : string.Empty;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list in a fixed order: activation file rows, enabled settings-file entries,
        /// the console row, license rows, and finally the blank edit row. A save runs before the
        /// blank row is added, so every non-license row with a serial gets a connection entry.
        /// </summary>
        private void InitializeReloadDeviceInfoList()
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:InitializeReloadDeviceInfoList:Start "), null);
            
            // Must run first, because the list starts from the activation connection list and
            // every later duplicate check compares against the rows taken from it.
            LoadActivationDataItem();
            
            _deviceInfoList = new ObservableCollection<DeviceInfo>();
            
            DeviceInfo objDeviceInfo = null;

            foreach (ConnectionData data in _activationDataItemInfo.ConnectionDataList)
            {                
                objDeviceInfo = new DeviceInfo();
                objDeviceInfo.SerialNumber = data.SerialNo;
                objDeviceInfo.StartUseDate = data.StartingDate;
                // Product name and maintenance type are looked up again on each reload; only
                // serial and start date come from the file.
                objDeviceInfo.ProductName = this.ProductMatrix.GetProductName(data.SerialNo);
                objDeviceInfo.MaintenanceType = this.MaintenanceInfos.GetMaintenanceType(data.SerialNo);
                
                _deviceInfoList.Add(objDeviceInfo);
            }

            // Retreiving Console if it is REGIUS based
            String fpdMasterFilePath = _filePaths.GetPath("FpdMasterSettingsFilePath");
            // An empty path skips this source entirely; otherwise the settings are loaded and
            // opened before their entries are read.
            if (!String.IsNullOrEmpty(fpdMasterFilePath))
            {
                CFpdSetting cFpdSetting = new CFpdSetting(fpdMasterFilePath, false);
                cFpdSetting.Load();
                cFpdSetting.Open(null);

                //Add only the enabled Fpds
                CFpdData[] fpdDatas = Array.FindAll(cFpdSetting.FpdData, param => param.Enabled);

                foreach (CFpdData fpdData in fpdDatas)
                {
                    // An id already in the list is skipped, so a serial saved in the activation
                    // file keeps its stored start date.
                    DeviceInfo deviceinfoObject = _deviceInfoList.Where(c => c.SerialNumber == fpdData.FpdId).FirstOrDefault();

                    // The pattern is not anchored: the id must contain four upper-case letters or
                    // digits, a hyphen and four or five more somewhere in it. For example
                    // AB12-CD345 passes, while ab12-cd34 or AB12CD345 fail and are left out.
                    if (deviceinfoObject == null && Regex.IsMatch(fpdData.FpdId, @"[A-Z0-9]{4}-{1}[A-Z0-9]{4,5}"))
                    {
                        // Rows from this source take their start date from the settings entry and
                        // can be deleted.
                        _deviceInfoList.Add(new DeviceInfo 
                        {
                            SerialNumber = fpdData.FpdId, 
                            ProductName  = this.ProductMatrix.GetProductName(fpdData.FpdId), 
                            StartUseDate = fpdData.SettingDate,
                            MaintenanceType =  null, 
                            IsDeletable = true
                        });
                    }
                }
            }

            // Retreiving Fdr if it is REGIUS Compact based
            String deviceSettingsFilePath = _filePaths.GetPath("DeviceSettingsFilePath");
            if (!String.IsNullOrEmpty(deviceSettingsFilePath))
            {
                CDeviceSetting cDeviceSetting = new CDeviceSetting(deviceSettingsFilePath, false);
                cDeviceSetting.Load();
                cDeviceSetting.Open(null);

                //Add only the enabled devices
                CDeviceData[] deviceDatas = Array.FindAll(cDeviceSetting.DeviceData, param => param.Enabled);

                foreach (CDeviceData deviceData in deviceDatas)
                {
                    DeviceInfo deviceinfoObject = _deviceInfoList.Where(c => c.SerialNumber == deviceData.DeviceId).FirstOrDefault();

                    // Same duplicate and pattern checks as above, but ids starting with A33G are
                    // also excluded here. Such ids reach the list only from the activation file,
                    // where UpdateRegiusConsoleInfo treats them as the console row.
                    if (deviceinfoObject == null && Regex.IsMatch(deviceData.DeviceId, @"[A-Z0-9]{4}-{1}[A-Z0-9]{4,5}") && !deviceData.DeviceId.StartsWith("A33G"))
                    {
                        // This source supplies no date, so new rows start with today's date in
                        // year/month/day form.
                        _deviceInfoList.Add(new DeviceInfo 
                        {
                            SerialNumber = deviceData.DeviceId, 
                            ProductName  = this.ProductMatrix.GetProductName(deviceData.DeviceId), 
                            StartUseDate = DateTime.Now.ToString("yyyy/MM/dd"),
                            MaintenanceType =  null, 
                            IsDeletable = true
                        });
                    }
                }
            }

            //Update Regius Console info
            UpdateRegiusConsoleInfo();


            for (int i = 0; i < _licenseInfoList.Count; i++)
            {
                // One row per license entry, joining code and serial with a hyphen; code ABCD with
                // serial 12345 gives ABCD-12345. These rows cannot be deleted and all share the
                // import date read from the license folder.
                string licSerialNumber = _licenseInfoList.LicCd[i] + "-" + _licenseInfoList.SerialNo[i];
                _deviceInfoList.Add(new DeviceInfo()
                {
                    SerialNumber = licSerialNumber,
                    ProductName = this.ProductMatrix.GetProductName(licSerialNumber),
                    StartUseDate = _dtLicenseImportDate,
                    MaintenanceType = null,
                    IsDeletable = false
                });
            }
            
            // Runs before the blank row is added; that row has no serial and would be skipped
            // anyway. UpdateRegiusConsoleInfo runs again inside, and finds the row the first call
            // placed at index 0 when there is one.
            SaveRegisteredInfo();

            _deviceInfoEditObject = new DeviceInfo();
            _deviceInfoEditObject.IsDeletable = false;
            // Only this object gets the handler, so editing any other row never triggers a save.
            _deviceInfoEditObject.PropertyChanged += new PropertyChangedEventHandler(deviceInfoEditObject_PropertyChanged);
            _deviceInfoList.Add(_deviceInfoEditObject);
            
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:InitializeReloadDeviceInfoList:End "), null);
        }

        /// <summary>
        /// Makes sure the console appears as the first row, either by moving an existing row to the
        /// top or by inserting one from the environment setting. It is called both during a reload
        /// and on every save, so it must tolerate a row it already moved.
        /// </summary>
        private void UpdateRegiusConsoleInfo()
        {
            // The configuration serial number read here becomes the console row's sub-serial.
            var consoleInfo = Plugin.SystemInfoSetting.GetConfigurationInfo();
            String pharmaceuticalSerialNumber = Plugin.SystemInfoSetting.GetEnvironmentParameter(EnvironmentGroupName, "PharmaceuticalSerialNumber");
            
            // At most one console row is expected, the first entry whose trimmed serial starts
            // with "A33G" or is the environment setting. Its serial is replaced by the environment
            // setting when that setting is not empty.
            DeviceInfo deviceInfoObject  = _deviceInfoList.Where(c => c.SerialNumber != null && (c.SerialNumber.Trim().StartsWith("A33G") || c.SerialNumber == pharmaceuticalSerialNumber)).FirstOrDefault();
            
            if( deviceInfoObject != null)
            {
                if (!String.IsNullOrEmpty(pharmaceuticalSerialNumber))
                    deviceInfoObject.SerialNumber = pharmaceuticalSerialNumber;
                
                // The console row gets a fixed connection name and the sub-serial.
                // SaveRegisteredInfo copies both into a connection entry only when it creates a
                // new one, so an existing entry is not updated.
                deviceInfoObject.ProductName = this.ProductMatrix.GetProductName(deviceInfoObject.SerialNumber);
                deviceInfoObject.ConnectionName = "REGIUSConsole";
                deviceInfoObject.SubSerialNumber = consoleInfo.SerialNumber;
                deviceInfoObject.MaintenanceType = null;
                deviceInfoObject.IsDeletable = true; 
                
                 // Removing and inserting at 0 moves the same object to the top, so existing
                 // references to that row stay valid.
                 _deviceInfoList.Remove(deviceInfoObject);
                 _deviceInfoList.Insert(0, deviceInfoObject);

            }
            else if(!String.IsNullOrEmpty(pharmaceuticalSerialNumber))
            {
                // When no row matches and the setting is filled, a new deletable console row dated
                // today is inserted at the top; with neither, no console row is shown.
                _deviceInfoList.Insert(0, new DeviceInfo
                {
                    SerialNumber             = pharmaceuticalSerialNumber,
                    ProductName              = this.ProductMatrix.GetProductName(pharmaceuticalSerialNumber),
                    ConnectionName           = "REGIUSConsole",
                    SubSerialNumber          = consoleInfo.SerialNumber,
                    StartUseDate             = DateTime.Now.ToString("yyyy/MM/dd"),
                    MaintenanceType          = null,
                    IsDeletable              = true
                });
            }
        }

        /// <summary>
        /// Reads MaintenanceInfos.xml next to the assembly. On a missing file or any read or parse
        /// error, the empty instance from Initialize stays in use for all maintenance lookups.
        /// </summary>
        private void LoadMaintenenceInfos()
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:LoadMaintenenceInfos:Start "), null);

            String filePath = _ApplicationRootPath + "\\MaintenanceInfos.xml";
            if (File.Exists(filePath))
            {
                TextReader objFileStream = null;

                try
                {
                    XmlSerializer objXmlSerializer = new XmlSerializer(typeof(MaintenanceInfos));
                    objFileStream = new StreamReader(filePath);
                    _maintenanceInfos = (MaintenanceInfos)objXmlSerializer.Deserialize(objFileStream);
                }
                catch (IOException ex)
                {
                    Platform.Logger.Log(LogLevel.Info, 3, "", (String.Format("DeviceInfoManager:LoadMaintenenceInfos:End {0}", ex.Message)), null);
                }
                catch (Exception ex)
                {
                    Platform.Logger.Log(LogLevel.Info, 3, "", (String.Format("DeviceInfoManager:LoadMaintenenceInfos:End {0}", ex.Message)), null);
                }
                finally
                {
                    if (objFileStream != null)
                        objFileStream.Close();
                }
            }
            else
            {
                Platform.Logger.Log(LogLevel.Info, 3, "", (String.Format("DeviceInfoManager:LoadMaintenenceInfos:End {0}", "MaintenanceInfo.xml not available in the system")), null);
            }

            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:LoadMaintenenceInfos:End "), null);
        }

        /// <summary>
        /// Reads ProductMatrix.xml next to the assembly. On a missing file or any read or parse
        /// error, the empty instance from Initialize stays in use for product name lookups.
        /// </summary>
        private void InitializeProductMatrix()
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:InitializeProductMatrix:Start "), null);

            String filePath = _ApplicationRootPath + "\\ProductMatrix.xml";

            if (File.Exists(filePath))
            {
                TextReader objStreamReader = null;
                try
                {
                    XmlSerializer objXmlSerializer = new XmlSerializer(typeof(ProductMatrix));
                    objStreamReader = new StreamReader(filePath);
                    _productMatrix = (ProductMatrix)objXmlSerializer.Deserialize(objStreamReader);
                }
                catch (Exception ex)
                {
                    Platform.Logger.Log(LogLevel.Info, 3, "", (String.Format("DeviceInfoManager:LoadMaintenenceInfos:End {0}", ex.Message)), null);
                }
                finally
                {
                    if (objStreamReader != null)
                        objStreamReader.Close();
                }
            }
            else 
            {
                Platform.Logger.Log(LogLevel.Info, 3, "", (String.Format("DeviceInfoManager:LoadMaintenenceInfos:End {0}", "ProductMatrix.xml not available in the system")), null);
            }

            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:InitializeProductMatrix:End "), null);
        }

        /// <summary>
        /// Sets LicenseExists and fills the license list only when the first MAC address in the
        /// license header equals a local adapter's MAC with its colons removed. It also reads the
        /// import date used as the start date of license rows.
        /// </summary>
        private void LoadLicenseInfo()
        {
            //Initializing License Actvation module object
            ActivationModule.LicenseActvation licenseActvation = new ActivationModule.LicenseActvation(LicenseConfigurationInfo.Key1, LicenseConfigurationInfo.Key2, LicenseConfigurationInfo.Key3);
            ActivationModule.LicenseHeaderList licenseHeaderList = new ActivationModule.LicenseHeaderList();
            List<String> ldmMacAdd = new List<string>();

            //Fetching MAC Address
            ManagementObjectSearcher objMOS = new ManagementObjectSearcher("select MACAddress from Win32_NetworkAdapter");

            // Adapters are tried in turn, and the loop stops at the first match. An exception for
            // one adapter, such as a missing license folder, is logged and the next adapter is
            // tried.
            foreach (ManagementObject mo in objMOS.Get())
            {
                try
                {
                    if (mo.GetPropertyValue("MACAddress") != null)
                    {
                        // WMI reports the MAC address with colons between the byte pairs; removing
                        // them gives the form compared with the header entry.
                        string macAdd = mo.GetPropertyValue("MACAddress").ToString().Replace(":", "");

                        if (!string.IsNullOrEmpty(macAdd))
                        {
                            string filePath = _model.FilePaths.GetPath("LicenseFilePath");

                            DirectoryInfo info = new DirectoryInfo(filePath);
                            // Only the first XML file returned is read, and the license is
                            // initialized again for each adapter tried.
                            FileInfo[] files = info.GetFiles("*.xml");
                            if (files.Length != 0)
                            {
                                ActivationModule.RETURN_TYPE license = licenseActvation.Initialize(files[0].FullName);
                                license = licenseActvation.GetHeaderInfo(ref licenseHeaderList);
                                // Only the header's first MAC address is compared, so a license
                                // listing several addresses can match only through its first one.
                                if (licenseHeaderList.MacAdd.Count!=0 && macAdd == licenseHeaderList.MacAdd[0])
                                {
                                    //Successfull
                                    license = licenseActvation.GetInfo(ref _licenseInfoList);
                                    _licenseExists = true;
                                    break;
                                }
                                else
                                {
                                    // Because the loop stops on success, the flag ends up true
                                    // only when the last comparison made matched.
                                    _licenseExists = false;
                                }
                            }
                            else
                            {
                                _licenseExists = false;
                            }
                        }
                    }
                }
                catch
                {
                    Platform.Logger.Log(LogLevel.Info, 3, "", ("EquipmentInfoToolDomainExtenderItemViewModel:LoadConsoleInfo:MACAddress Info Not Available"), null);
                }
            }//fetching license info Ends 
           
            //fetch date from filename
            DirectoryInfo dir = new DirectoryInfo(_model.FilePaths.GetPath("LicenseConfigurationFilePath"));
            if (dir.Exists)
            {
                FileInfo[] fileInfo = dir.GetFiles();
                // The name must be exactly fourteen digits before the extension. For
                // 12345678901234.txt the date becomes 1234/56/78. If the folder is missing or no
                // name matches, the import date stays null.
                FileInfo objFileInfo = fileInfo.Where (c => Regex.IsMatch(c.Name, @"^\d{14}.txt$")).FirstOrDefault();
                if (objFileInfo != null)
                {
                    string dtYear = objFileInfo.Name.Substring(0, 4);
                    string dtMonth = objFileInfo.Name.Substring(4, 2);
                    string dtDay = objFileInfo.Name.Substring(6, 2);
                    _dtLicenseImportDate = dtYear + "/" + dtMonth + "/" + dtDay;
                }
            }           
        }

        /// <summary>
        /// Removes the row from the list and its entry from the in-memory connection list, but
        /// writes nothing. The file changes only on the next SaveRegisteredInfo, which does not add
        /// the entry back because the row is gone from the list.
        /// </summary>
        internal void DeleteRegisteredInfo(DeviceInfo deviceInfo)
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:DeleteRegisteredInfo:Start "), null);
            _deviceInfoList.Remove(deviceInfo);
            // Matching is by exact serial; a row with no connection entry, such as a license row,
            // disappears from the screen only.
            ConnectionData cd = _activationDataItemInfo.ConnectionDataList.Where(c => c.SerialNo == deviceInfo.SerialNumber).FirstOrDefault();
            if (cd != null) _activationDataItemInfo.ConnectionDataList.Remove(cd);
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:DeleteRegisteredInfo:End "), null);
        }

        /// <summary>
        /// Adds a connection entry for each listed row that has a serial and no entry yet, then
        /// writes the whole activation object back to its file.
        /// </summary>
        internal void SaveRegisteredInfo()
        {
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:SaveRegisteredInfo:Start "), null);

            //Update Regius Console Info
            this.UpdateRegiusConsoleInfo();
            
            foreach (DeviceInfo deviceInfo in _deviceInfoList)
            {
                // Rows with a null, empty or blank serial are skipped, including the trailing edit
                // row.
                if (deviceInfo.SerialNumber != null && deviceInfo.SerialNumber.Trim() != "")
                {
                    ConnectionData cd = _activationDataItemInfo.ConnectionDataList.Where(c => c.SerialNo == deviceInfo.SerialNumber).FirstOrDefault();

                    // Rows whose first four characters equal a license code are left out, which
                    // keeps license rows out of the file when codes are four characters long.
                    // Existing entries are not changed here, so a different start date in the list
                    // is not written.
                    if (cd == null && !_licenseInfoList.LicCd.Contains(deviceInfo.SerialNumber.Substring(0,4)))
                    {
                        cd = new ConnectionData();
                        cd.StartingDate = deviceInfo.StartUseDate;
                        cd.SerialNo = deviceInfo.SerialNumber;
                        // The model name is the first four characters of the serial, e.g. AB12 for
                        // AB12-CD345.
                        cd.ModelName = deviceInfo.SerialNumber.Substring(0, 4);
                        cd.ConnectionName = deviceInfo.ConnectionName;
                        cd.SubSerialNo = deviceInfo.SubSerialNumber;
                        _activationDataItemInfo.ConnectionDataList.Add(cd);
                    }
                }
            }

            // The file is written only if it already exists and was last read without error, and a
            // missing file is never created.
            // XmlSerializer writes every ConnectionData entry, including any kept from earlier
            // loads.
            string filePath = _model.FilePaths.GetPath("ConfigurationActivationFilePath");
            if (File.Exists(filePath) && !_activationDataUnreadable)
            {
                TextWriter objFileStream = null;

                try
                {
                    XmlSerializer objXmlSerializer = new XmlSerializer(typeof(ActivationDataItem));
                    // StreamWriter without append replaces the existing file contents with the
                    // serialized object.
                    objFileStream = new StreamWriter(filePath);
                    objXmlSerializer.Serialize(objFileStream, _activationDataItemInfo);
                }
                catch (Exception ex)
                {
                    Platform.Logger.Log(LogLevel.Info, 3, "", (String.Format("DeviceInfoManager:SaveRegisteredInfo:Exception {0}", ex.Message)), null);
                }
                finally
                {
                    if (objFileStream != null)
                        objFileStream.Close();
                }
            }
            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:SaveRegisteredInfo:End "), null);
        }

        /// <summary>
        /// Raises the event with the given name when anyone has subscribed; in this class only the
        /// edit-row handler calls it, passing DeviceInfoList.
        /// </summary>
        private void OnPropertyChanged(string pPropertyName)
        {

            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:OnPropertyChanged:Start "), null);

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));

            Platform.Logger.Log(LogLevel.Info, 3, "", ("DeviceInfoManager:OnPropertyChanged:End "), null);
        }
    }
}
