/*
 * Backs one equipment-information page: it registers itself on the item info it receives, loads a
 * path table from FilePaths.xml next to the assembly, creates a DeviceInfoManager that is handed
 * this instance, and reads its captions from the model's localize dictionary. The host calls
 * GetItemView to build the view, PreparePage to load the saved tool data and the device list, and
 * DeletePage to drop the view and tell the model that setting is completed. Activation runs online
 * when a connection is found: the first license XML and an activation file produce a key, RegKey
 * registers it, the tool data is saved, and FPD activation flags are written back. Without a
 * connection it opens an offline activation dialog instead. Every file lookup goes through
 * _filePaths, and the tool data is read by LoadInstallCompletedInfo and written by
 * UpdateEquipmentInfoToolData.
 */
using ActivationModule;
using AeroDRAccessLibraryCs;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Utility;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.View;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Platform.Frameworks;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;
using Dradevio.Platform.Frameworks.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    public class EquipmentInfoToolDomainExtenderItemViewModel : IItemViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Directory of the executing assembly. LoadFilePaths looks for FilePaths.xml here, so that
        /// file has to sit beside the assembly.
        /// </summary>
        private String _ApplicationRootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Both references are set once in the constructor and are not replaced afterwards.
        /// </summary>
        private IItemInfo _ItemInfo = null;
        private EquipmentInfoToolDomainExtenderModel _domainExtModel = null;
        /// <summary>
        /// Rebuilt on each GetItemView call and cleared in DeletePage.
        /// </summary>
        private PluginBaseView _ItemView = null;
        private EquipmentInfoCollectDomainExtenderItemViewViewModel _ItemViewViewModel = null;

        /// <summary>
        /// Only the dialog objects from the most recent call are kept, because each
        /// InitializeActivationWindow or InitResetMaintenanceInfo call overwrites them.
        /// CloseAllWindows uses these fields to find what to close.
        /// </summary>
        private OfflineActivationView _offlineActivationView;
        private OfflineActivationModel _offlineActivationModel;
        private OfflineActivationViewModel _offlineActivationViewModel;

        private ResetMaintenanceInfoView _resetMaintenanceInfoView;
        private ResetMaintenanceInfoModel _resetMaintenanceInfoModel;
        private ResetMaintenanceInfoViewModel _resetMaintenanceInfoViewModel;

        /// <summary>
        /// Starts as an empty collection. LoadDeviceInfos replaces the reference with the manager's
        /// collection instead of copying items into it, so a binding that captured the old instance
        /// must re-read DeviceInfoList after the change notification.
        /// </summary>
        private ObservableCollection<DeviceInfo> _deviceInfoList = new ObservableCollection<DeviceInfo>();

        private DeviceInfoManager _deviceInfoManager;

        private ILocalizeDictionary _localizedDictionary = null;
        private FilePaths _filePaths = null;

        /// <summary>
        /// Starts as a fresh instance, so SubmitCnfActivationKey can set fields on it even when
        /// LoadInstallCompletedInfo never ran, found no file or failed to deserialize.
        /// </summary>
        private EquipmentInfoToolData _equipmentInfoToolData = new EquipmentInfoToolData();

        /// <summary>
        /// Created in the constructor with the three LicenseConfigurationInfo keys. Encrypt and
        /// SubmitCnfActivationKey recreate it with the same keys if it is null.
        /// </summary>
        private ConfigurationControl _objConfigurationControl;


        public event PropertyChangedEventHandler PropertyChanged;
        public Boolean LicenseExists
        {
            // Reads through to the manager built in the constructor; this instance keeps no
            // licence flag of its own.
            get { return _deviceInfoManager.LicenseExists; }
        }

        public EquipmentInfoToolData EquipmentInfoToolData
        {
            get
            {
                return _equipmentInfoToolData;
            }
            set
            {
                _equipmentInfoToolData = value;
            }
        }

        public ILocalizeDictionary LocalizedDictionary
        {
            get
            {
                return _localizedDictionary;
            }
            set
            {
                _localizedDictionary = value;
            }
        }

        #region ListViewHeaders
        public LocalizeInfo CaptionInstallCompleted { get; set; }
        public LocalizeInfo CaptionActivation { get; set; }
        public LocalizeInfo CaptionReset { get; set; }
        public LocalizeInfo CaptionDelete { get; set; }
        public LocalizeInfo CaptionReturn { get; set; }
        public LocalizeInfo HeaderSerialNumber { get; set; }
        public LocalizeInfo HeaderProductName { get; set; }
        public LocalizeInfo HeaderStartUseDate { get; set; }
        public LocalizeInfo TitleInformation { get; set; }
        #endregion

        /// <summary>
        /// Returns whatever collection LoadDeviceInfos last assigned, or the initial empty one
        /// before that.
        /// </summary>
        internal ObservableCollection<DeviceInfo> DeviceInfoList
        {
            get
            {
                return _deviceInfoList;
            }
        }

        public FilePaths FilePaths
        {
            get
            {
                return _filePaths;
            }
            set
            {
                _filePaths = value;
            }
        }

        /// <summary>
        /// The order of steps matters. _filePaths begins as an empty FilePaths and is replaced only
        /// if LoadFilePaths deserializes the XML. The manager is subscribed to after it is
        /// constructed, so this class handles no events raised while the manager is being built.
        /// _localizedDictionary must be assigned before InitializeLocalization, because that method
        /// calls it for every caption.
        /// </summary>
        public EquipmentInfoToolDomainExtenderItemViewModel(IItemInfo itemInfo, EquipmentInfoToolDomainExtenderModel model)
        {
            // Constructor Process
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Constructor:Start "));

            // Set relative ItemViewModel reference in ItemInfo
            itemInfo.RelativeItemViewModel = this;

            // Store ItemInfo reference
            _ItemInfo = itemInfo;

            // Store DomainExtModel
            _domainExtModel = model;

            // Initialize filepaths
            _filePaths = new FilePaths();

            // Load file paths
            LoadFilePaths();

            // Initialize DeviceInfoManager
            _deviceInfoManager = new DeviceInfoManager(this);

            // Add DeviceInfoManager PropertyChanged event listener
            _deviceInfoManager.PropertyChanged += new PropertyChangedEventHandler(deviceInfoManager_PropertyChanged);

            // Get Localize Dictionary instance
            _localizedDictionary = model.LocalizedDictionary;

            // Load labels from dictionary
            InitializeLocalization();

            //Initialise Configuration Control
            _objConfigurationControl = new ConfigurationControl(LicenseConfigurationInfo.Key1, LicenseConfigurationInfo.Key2, LicenseConfigurationInfo.Key3);

            // End Constructor
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Constructor:End "));
        }

        // DeviceInfoManager PropertyChanged Handler
        private void deviceInfoManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:deviceInfoManager_PropertyChanged:Start "));

            // Only a change named "DeviceInfoList" triggers a reload; all other property names
            // from the manager are ignored.
            if (e.PropertyName == "DeviceInfoList")
                LoadDeviceInfos();

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:deviceInfoManager_PropertyChanged:End "));

        }

        private void InitializeLocalization()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InitializeLocalization:Start "));

            // Each caption is fetched once by a fixed key, so a language change made later is not
            // picked up unless this method runs again. Note that CaptionReset comes from the
            // "ResetMaintenanceInfo" key.
            CaptionInstallCompleted = _localizedDictionary.GetLocalizeValue("InstallCompleted");
            CaptionActivation = _localizedDictionary.GetLocalizeValue("Activation");
            CaptionDelete = _localizedDictionary.GetLocalizeValue("Delete");
            CaptionReset = _localizedDictionary.GetLocalizeValue("ResetMaintenanceInfo");
            CaptionReturn = _localizedDictionary.GetLocalizeValue("Return");
            HeaderSerialNumber = _localizedDictionary.GetLocalizeValue("SerialNu");
            HeaderProductName = _localizedDictionary.GetLocalizeValue("ProductName");
            HeaderStartUseDate = _localizedDictionary.GetLocalizeValue("StartUse");
            TitleInformation = _localizedDictionary.GetLocalizeValue("Information");



            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InitializeLocalization:End "));
        }

        // Load file paths from FilePaths.xml
        private void LoadFilePaths()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadFilePaths:Start "));

            // Built by plain concatenation with a backslash separator, for example "<assembly
            // dir>\FilePaths.xml".
            String xmlFilePath = _ApplicationRootPath + "\\FilePaths.xml";

            // When the file is missing, the error is only logged and _filePaths stays the empty
            // instance the constructor created.
            if (System.IO.File.Exists(xmlFilePath))
            {
                TextReader textReader = null;
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(FilePaths));
                    textReader = new StreamReader(xmlFilePath);
                    // If deserialization throws, the exception message is logged and _filePaths
                    // keeps its previous value. The finally block closes the reader in both cases.
                    _filePaths = (FilePaths)xmlSerializer.Deserialize(textReader);
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevel.Error, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadFilePaths: {0}", ex.Message));
                }
                finally
                {
                    if (textReader != null)
                        textReader.Close();
                }
            }
            else
            {
                Logger.Log(LogLevel.Error, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadFilePaths: {0}", "Filepaths.xml is not available in the system "));
            }

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadFilePaths:End "));
        }

        public PluginBaseView GetItemView()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:GetItemView:Start "));

            // Each call creates a new view and a new view-view-model bound to this instance,
            // replacing the previous references.
            _ItemView = new EquipmentInfoToolDomainExtenderView();
            _ItemViewViewModel = new EquipmentInfoCollectDomainExtenderItemViewViewModel(this);
            _ItemView.DataContext = _ItemViewViewModel;

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:GetItemView:End "));

            return _ItemView;
        }

        internal void UpdateEquipmentInfoToolData()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InstallComplete:Start "));

            // The target comes from the path table entry "EquipmentInfoToolData". The data is
            // written only if that file already exists, so this method never creates it;
            // StreamWriter truncates and overwrites the existing file.
            String xmlFilePath = _filePaths.GetPath("EquipmentInfoToolData");

            if (System.IO.File.Exists(xmlFilePath))
            {
                TextWriter textWriter = null;
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(EquipmentInfoToolData));
                    textWriter = new StreamWriter(xmlFilePath);
                    xmlSerializer.Serialize(textWriter, _equipmentInfoToolData);

                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevel.Error, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InstallComplete:End {0}", ex.Message));
                }
                finally
                {
                    if (textWriter != null)
                        textWriter.Close();
                }
            }
            else
            {
                Logger.Log(LogLevel.Error, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InstallComplete:End Activation data items xml not available in system"));
            }

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InstallComplete:End "));
        }

        internal void DeleteRegisteredInfo(Object param)
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:DeleteRegisteredInfo:Start "));
            // The "as" cast gives null for any other argument type, and the guard then skips the
            // deletion, which also happens for an empty serial number.
            DeviceInfo deviceInfo = param as DeviceInfo;
            if (deviceInfo != null && !string.IsNullOrEmpty(deviceInfo.SerialNumber))
            {
                // Remove the Registered device info
                _deviceInfoManager.DeleteRegisteredInfo(deviceInfo);

                // Save the infos to the Registered device file
                _deviceInfoManager.SaveRegisteredInfo();



                // Runs after the deletion and the save so the page re-reads the manager's list and
                // raises DeviceInfoList.
                LoadDeviceInfos();
            }
            

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:DeleteRegisteredInfo:End "));
        }

        internal void InitResetMaintenanceInfo(Object param)
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:ResetMaintenanceInfo:Start "));
            DeviceInfo deviceInfo = param as DeviceInfo;

            // Create ResetMaintenanceInfo Model Instance
            if (deviceInfo != null && !string.IsNullOrEmpty(deviceInfo.SerialNumber))
            {
                // A new model, view model and view are built on every call. ShowDialog blocks
                // until the dialog closes, and the fields keep their references until
                // CloseAllWindows or the next call.
                _resetMaintenanceInfoModel = new Model.ResetMaintenanceInfoModel(this, deviceInfo);

                // Create ResetMaintenanceInfo View Model Instance
                _resetMaintenanceInfoViewModel = new ViewModel.ResetMaintenanceInfoViewModel(_resetMaintenanceInfoModel);

                // Create ResetMaintenanceInfoView Instance
                _resetMaintenanceInfoView = new View.ResetMaintenanceInfoView();


                // Set DataContext for Reset Maintenance Info View
                _resetMaintenanceInfoView.DataContext = _resetMaintenanceInfoViewModel;

                // Open Reset Maintenance Info Window as Dialog
                _resetMaintenanceInfoView.ShowDialog();
            }
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:ResetMaintenanceInfo:End "));

        }

        internal void InitializeActivationWindow()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InitializeActivationWindow:Start "));

            // With a connection, activation runs here directly and the outcome is shown in a
            // localized message box. Without one, the offline dialog takes over and this method
            // shows no message itself.
            if (CheckConnectivity.IsConnectedToInternet())
            {
                // Activate
                if (Activate())
                {
                    // Show Message Confirmation of activation.
                    MessageBox.Show(_domainExtModel.LocalizedDictionary.GetLocalizeValue("ActivationSucessful").Value, _domainExtModel.LocalizedDictionary.GetLocalizeValue("Message").Value, MessageBoxButton.OK);
                }
                else
                {
                    // Show Error Message with Failed Activation.
                    MessageBox.Show(_domainExtModel.LocalizedDictionary.GetLocalizeValue("ActivationFailed").Value, _domainExtModel.LocalizedDictionary.GetLocalizeValue("ErrorMessage").Value, MessageBoxButton.OK);

                }

            }
            else
            {
                //Create OfflineActivationModelInstance
                _offlineActivationModel = new Model.OfflineActivationModel(this);

                // Create OfflineActivationViewModel instance
                _offlineActivationViewModel = new ViewModel.OfflineActivationViewModel(_offlineActivationModel);

                // Create OfflineActivationView Instance
                _offlineActivationView = new View.OfflineActivationView();

                // Set DataContext for Offline Activation View
                _offlineActivationView.DataContext = _offlineActivationViewModel;

                // Open Offline Activation Window as Dialog
                _offlineActivationView.ShowDialog();
            }


            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:InitializeActivationWindow:End "));
        }

        internal void CloseAllWindows()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:CloseAllWindows:End "));

            // Close Offline Activation Window if it is open
            if (_offlineActivationView != null)
            {
                // Only the model and view-model references are cleared; the view fields stay set
                // after Close.
                _offlineActivationView.Close();
                _offlineActivationViewModel = null;
                _offlineActivationModel = null;
            }

            // Close Reset Maintenance Info window if it is open
            if (_resetMaintenanceInfoView != null)
            {
                // Closes and releases the reset dialog in the same way as the offline activation
                // dialog above.
                _resetMaintenanceInfoView.Close();
                _resetMaintenanceInfoViewModel = null;
                _resetMaintenanceInfoModel = null;
            }
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:CloseAllWindows:End "));

        }

        /// <summary>
        /// Returns true only when every step passes: the license directory exists, it holds at
        /// least one *.xml file, the activation file exists, Execute returns NO_ERROR, and
        /// SubmitCnfActivationKey succeeds. For example, an existing directory holding no XML files
        /// returns false at the length check. The missing-directory and missing-file branches
        /// return false without logging anything.
        /// </summary>
        internal Boolean Activate()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:SettingCompleted:Start "));

            ConfigurationActivation _objConfigurationActivation = new ConfigurationActivation(LicenseConfigurationInfo.Key1, LicenseConfigurationInfo.Key2, LicenseConfigurationInfo.Key3);
            string _sConfigurationActivationKey = string.Empty;
            RETURN_TYPE _intRetString;

            string licensesDir = _filePaths.GetPath("LicenseFilePath");
            string cnfActivationPath = _filePaths.GetPath("ConfigurationActivationFilePath");
            DirectoryInfo d = new DirectoryInfo(licensesDir);

            if (d.Exists)
            {
                // If several XML files are present, only the first entry in the directory listing
                // is used.
                FileInfo[] licenseFiles = d.GetFiles("*.xml");
                if (licenseFiles.Length > 0)
                {
                    if (System.IO.File.Exists(cnfActivationPath))
                    {
                        // Execute hands the generated activation key back through the ref
                        // argument. That key is used only when the return code is NO_ERROR.
                        _intRetString = _objConfigurationActivation.Execute(licenseFiles[0].FullName, cnfActivationPath, ref _sConfigurationActivationKey);
                        if (_intRetString == RETURN_TYPE.NO_ERROR)
                        {
                            if (SubmitCnfActivationKey(_sConfigurationActivationKey))
                            {
                                Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Activate:End "));
                                return true;
                            }
                            else
                            {
                                Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Activate:End "));
                                return false;
                            }
                        }
                        else
                        {
                            Logger.Log(LogLevel.Error, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Activate:End Returned with Error Code {0}", _intRetString));
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// Uses the same license-directory and first-XML-file rule as Activate. The caller's path
        /// is passed to ConfigurationControl.Encrypt as the output location, with
        /// "ConfigurationActivationFilePath" as the source. The config key that Encrypt returns
        /// through ref is not used after the call.
        /// </summary>
        internal Boolean Encrypt(ref string _encryptCnfActivationPath)
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Encrypt:Start "));

            // Covers the case where the control was never created or was set to null, and rebuilds
            // it with the same keys the constructor uses.
            if (_objConfigurationControl == null)
                _objConfigurationControl = new ConfigurationControl(LicenseConfigurationInfo.Key1, LicenseConfigurationInfo.Key2, LicenseConfigurationInfo.Key3);

            RETURN_TYPE _intRetString;
            String _configKey = String.Empty;
            string licensesDir = _filePaths.GetPath("LicenseFilePath");
            DirectoryInfo d = new DirectoryInfo(licensesDir);

            if (d.Exists)
            {
                FileInfo[] licenseFiles = d.GetFiles("*.xml");
                if (licenseFiles.Length > 0)
                {
                    _intRetString = _objConfigurationControl.Encrypt(licenseFiles[0].FullName, _filePaths.GetPath("ConfigurationActivationFilePath"), _encryptCnfActivationPath, ref _configKey);

                    if (_intRetString == RETURN_TYPE.NO_ERROR)
                    {
                        Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Encrypt:End "));
                        return true;
                    }
                    else
                    {
                        Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Encrypt failed with error code {0}:End", _intRetString));
                        return false;
                    }
                }
                else
                {
                    Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Encrypt failed license file not availble:End"));
                    return false;
                }
            }
            else
            {
                Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:Encrypt license file directory does not exist:End"));
                return false;
            }
        }

        /// <summary>
        /// Registers the key first and, only on NO_ERROR, records the date and key, saves the tool
        /// data, and updates per-device activation flags in the FPD master settings. Any exception
        /// is logged and turned into false.
        /// </summary>
        internal Boolean SubmitCnfActivationKey(string configurationActivationKey)
        {
            // SubmitCnfActivationKey
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:SubmitCnfActivationKey:Start "));

            if (_objConfigurationControl == null)
                _objConfigurationControl = new ConfigurationControl(LicenseConfigurationInfo.Key1, LicenseConfigurationInfo.Key2, LicenseConfigurationInfo.Key3);

            RETURN_TYPE _intRetString;
            try
            {
                _intRetString = _objConfigurationControl.RegKey(configurationActivationKey);
                if (_intRetString == RETURN_TYPE.NO_ERROR) // After Submit Cnf key process, open device setting and set activation flag per analysis license.
                {
                    // Update Equipment info and save to datafile
                    _equipmentInfoToolData.ActivationDate = DateTime.Now.ToString("yyyy/MM/dd");
                    // The activation date assigned just above is a "yyyy/MM/dd" string taken from
                    // local time.
                    _equipmentInfoToolData.ConfigurationActivationKey = configurationActivationKey;
                    // Saves only if the tool data file already exists. If a later step throws,
                    // this save has already happened even though the method returns false.
                    UpdateEquipmentInfoToolData();

                    CFpdSetting objFpdSetting = new CFpdSetting(_filePaths.GetPath("FpdMasterSettingsFilePath"));
                    objFpdSetting.Load();
                    objFpdSetting.Open();
                    // Keeps only the enabled FPD entries, so disabled ones never get their
                    // Activation flag changed here.
                    CFpdData[] FpdData = Array.FindAll(objFpdSetting.FpdData, param => param.Enabled);
                    ConfigurationActivationInfoList cnfInfoLst = new ConfigurationActivationInfoList();
                    _objConfigurationControl.GetInfo(ref cnfInfoLst);

                    //Check if configuration is done for this device or not and update the FpdMasterSettings.xml.
                    foreach (CFpdData data in FpdData)
                    {
                        // SerialNo and KeyVaildSts are used as parallel lists. For example, if
                        // FpdId "A" sits at index 2 and KeyVaildSts[2] is 1, its Activation
                        // becomes 1; any other status sets it to 0. An FpdId that is not found
                        // keeps its existing flag.
                        int index = cnfInfoLst.SerialNo.IndexOf(data.FpdId);
                        if (index != -1)
                        {
                            if (cnfInfoLst.KeyVaildSts[index] == 1)
                                data.Activation = 1;
                            else
                                data.Activation = 0;
                        }
                    }
                    // Called once after the loop has set the flags on the enabled entries.
                    objFpdSetting.Save();
                    Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:SubmitCnfActivationKey:End "));
                    return true;
                }
                else
                {
                    Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:SubmitCnfActivationKey:End Returned with Error Code {0}", _intRetString));
                    return false;
                }

            }
            catch (System.AccessViolationException ex)
            {
                // Both catch blocks log at verbose level and return false, so callers cannot tell
                // an access violation from any other failure.
                Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:SubmitCnfActivationKey:End Returned with Exception {0}", ex.Message));
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:SubmitCnfActivationKey:End Returned with Exception {0}", ex.Message));
                return false;
            }

        }


        internal void ResetAGIBoxMaintenanceInfo(DeviceInfo deviceInfo, Object param)
        {

            // The file name is built from the maintenance directory, the device serial number and
            // param. For example, serial "S1" and param "2" give "<dir>\AGI_S1-2.csv". deviceInfo
            // must not be null, because its SerialNumber is read without a check.
            string maintenanceInfoFile = _filePaths.GetPath("MaintenanceInfoFilePath") + "\\AGI_" + deviceInfo.SerialNumber + "-" + param + ".csv";
            // A missing file is not an error; nothing is deleted and nothing is logged.
            if (System.IO.File.Exists(maintenanceInfoFile))
            {
                System.IO.File.Delete(maintenanceInfoFile);
            }
        }

        public void DeletePage()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:DeletePage:Start "));

            // Drops the view references so the next GetItemView builds new ones.
            _ItemView = null;
            _ItemViewViewModel = null;

            // Notify the ItemViewModel.SettingCompleted() to ExtenderInstaller

            _domainExtModel.SettingCompleted();


            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:DeletePage:End "));
        }

        public void PreparePage()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:PreparePage:Start "));

            // The saved tool data is loaded before the device list, and the list reload raises the
            // DeviceInfoList change.
            LoadInstallCompletedInfo();
            LoadDeviceInfos();

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:PreparePage:End "));
        }

        private void LoadInstallCompletedInfo()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadInstallCompletedInfo:Start "));

            // Uses the same "EquipmentInfoToolData" path that UpdateEquipmentInfoToolData writes.
            // When the file is absent, the current in-memory data stays.
            String xmlFilePath = _filePaths.GetPath("EquipmentInfoToolData");
            if (System.IO.File.Exists(xmlFilePath))
            {
                TextReader textReader = null;
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(EquipmentInfoToolData));
                    textReader = new StreamReader(xmlFilePath);
                    // On a deserialization error, the message is logged at verbose level and the
                    // previous _equipmentInfoToolData is kept.
                    _equipmentInfoToolData = (EquipmentInfoToolData)xmlSerializer.Deserialize(textReader);

                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadInstallCompletedInfo:End {0}", ex.Message));
                }
                finally
                {
                    if (textReader != null)
                        textReader.Close();
                }
            }

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadInstallCompletedInfo:End "));
        }

        private void LoadDeviceInfos()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadDeviceInfos:Start "));
            // Takes the manager's collection by reference rather than copying its items.
            _deviceInfoList = _deviceInfoManager.DeviceInfoList;

            // notify the PropertyChanged with the HomePage's configured deviceInfo
            OnPropertyChanged("DeviceInfoList");

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadDeviceInfos:End "));
        }

        /// <summary>
        /// Does no work and always reports success.
        /// </summary>
        public Boolean ReflectPage()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadDeviceInfos:Start "));

            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:LoadDeviceInfos:End "));
            return true;
        }

        private void OnPropertyChanged(string pPropertyName)
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:OnPropertyChanged:Start "));
            // Checks for subscribers before raising, so the method does nothing when no handler is
            // attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:OnPropertyChanged:End "));
        }

        /// <summary>
        /// Performs no checks; the page always reports itself valid.
        /// </summary>
        public bool ValidatePage()
        {
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:ValidatePage:Start "));
            Logger.Log(LogLevel.Verbose, string.Format("EquipmentInfoToolDomainExtenderItemViewModel:ValidatePage:End "));
            return true;
        }

    }
}
