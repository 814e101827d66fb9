 /*
  * A plain object tree for equipment and console information that XmlSerializer can read and
  * write, with ActivationDataItem as the Activation root. The root holds a list of ConnectionData
  * entries and one ConsoleData, which in turn holds a SystemData and a HardWareData; SystemData
  * carries three lists of hot fix, antivirus and option software records. Every string field
  * starts empty and every child object and list starts as a new instance, so a new tree can be
  * walked and bound without null checks. Setters store whatever they are given, null included, and
  * no class here raises property-change notifications.
  */
 using System;
 using System.Collections.ObjectModel;
 using System.Xml.Serialization;

 namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
 {
     #region Data Classes

     /// <summary>
     /// Only the root carries XmlRoot, so the document element is named Activation; nested objects
     /// are named after the properties that hold them or their XmlElement names.
     /// </summary>
     [XmlRoot("Activation")]
     public class ActivationDataItem
     {
         /// <summary>
         /// ObservableCollection raises change notifications when entries are added or removed, so
         /// a bound list updates; edits to an entry's own properties do not notify.
         /// </summary>
         private ObservableCollection<ConnectionData> _connectionDataList = new ObservableCollection<ConnectionData>();
         /// <summary>
         /// Property for Connection DataListCollection
         /// </summary>
         [XmlElement(Type = typeof(ObservableCollection<ConnectionData>), ElementName = "ArrayOfConnectionData")]
         public ObservableCollection<ConnectionData> ConnectionDataList
         {
             get { return _connectionDataList; }
             set
             {
                 // Replacing the list raises no notification, so a binding that already read the
                 // old collection keeps showing it.
                 _connectionDataList = value;
             }
         }
         /// <summary>
         /// Starts non-null so ConsoleData.SystemData and ConsoleData.HardwareData can be reached
         /// directly on a new root; a document without a ConsoleData element leaves this default in
         /// place.
         /// </summary>
         private ConsoleData _consoleData = new ConsoleData();
         /// <summary>
         /// Property for ConsoleData
         /// </summary>
         [XmlElement(ElementName = "ConsoleData")]
         public ConsoleData ConsoleData
         {
             get { return _consoleData; }
             set
             {
                 // Accepts null; a later serialization then writes no ConsoleData element.
                 _consoleData = value;
             }
         }
     }

     /// <summary>
     /// One connected device, with each descriptive field kept as text exactly as supplied; nothing
     /// here parses or validates numbers, versions or dates.
     /// </summary>
     public class ConnectionData
     {
         #region Private Variables
         /// <summary>
         /// Empty-string defaults mean unset fields serialize as empty elements and read back as
         /// empty strings rather than null.
         /// </summary>
         private string _connectionName = string.Empty;
         /// <summary>
         /// Stored as a string, so a value such as "01" keeps its leading zero.
         /// </summary>
         private string _channelNo = string.Empty;
         private string _vendorName = string.Empty;
         private string _modelName = string.Empty;
         private string _serialNo = string.Empty;
         private string _subSerialNo = string.Empty;
         /// <summary>
         /// The three version slots are independent strings with no format or ordering tied between
         /// them.
         /// </summary>
         private string _version1 = string.Empty;
         private string _version2 = string.Empty;
         private string _version3 = string.Empty;
         /// <summary>
         /// Backs StartingDate; the field and property names differ, and the XML element takes the
         /// property name.
         /// </summary>
         private string _startUseDate = string.Empty;
         #endregion
         #region Properties
         /// <summary>
         /// Property for connection name
         /// </summary>
         public string ConnectionName
         {
             get { return _connectionName; }
             set
             {
                 _connectionName = value;
             }
         }
         /// <summary>
         /// Property for ChannelNo
         /// </summary>
         public string ChannelNo
         {
             get { return _channelNo; }
             set
             {
                 _channelNo = value;
             }
         }
         /// <summary>
         /// Property for VendorName
         /// </summary>
         public string VendorName
         {
             get { return _vendorName; }
             set
             {
                 _vendorName = value;
             }
         }
         /// <summary>
         /// Property for Model Name
         /// </summary>
         public string ModelName
         {
             get { return _modelName; }
             set
             {
                 _modelName = value;
             }
         }
         /// <summary>
         /// Property for SerialNo
         /// </summary>
         public string SerialNo
         {
             get { return _serialNo; }
             set
             {
                 _serialNo = value;
             }
         }
         /// <summary>
         /// Property for subSerialNo
         /// </summary>
         public string SubSerialNo
         {
             get { return _subSerialNo; }
             set
             {
                 _subSerialNo = value;
             }
         }
         /// <summary>
         /// Property for Version1
         /// </summary>
         public string Version1
         {
             get { return _version1; }
             set
             {
                 _version1 = value;
             }
         }
         /// <summary>
         /// Property for Version2
         /// </summary>
         public string Version2
         {
             get { return _version2; }
             set
             {
                 _version2 = value;
             }
         }
         /// <summary>
         /// Property for Version3
         /// </summary>
         public string Version3
         {
             get { return _version3; }
             set
             {
                 _version3 = value;
             }
         }
         /// <summary>
         /// Property for StartUseDate
         /// </summary>
         public string StartingDate
         {
             // Renaming StartingDate would change the element name written and expected in XML, so
             // documents saved earlier would no longer fill this value.
             get
             {
                 return _startUseDate;
             }
             set
             {
                 _startUseDate = value;
             }
         }
         #endregion
     }

     /// <summary>
     /// Groups one SystemData and one HardWareData under a single element.
     /// </summary>
     public class ConsoleData
     {
         /// <summary>
         /// Both children start as new instances so callers can set their fields at once.
         /// </summary>
         private SystemData _systemData = new SystemData();
         /// <summary>
         /// Has no access modifier, so this field is private like the others.
         /// </summary>
         HardWareData _hardwareData = new HardWareData();

         /// <summary>
         /// Property for System Data
         /// </summary>
         public SystemData SystemData
         {
             get { return _systemData; }
             set
             {
                 // Null is accepted here; code that walks ConsoleData.SystemData must then check
                 // for it.
                 _systemData = value;
             }
         }

         /// <summary>
         /// Property for Hardware Data
         /// </summary>
         public HardWareData HardwareData
         {
             get { return _hardwareData; }
             set
             {
                 _hardwareData = value;
             }
         }
     }
     /// <summary>
     /// Operating-system and environment details as strings, plus three lists; the implicit public
     /// parameterless constructor is what lets XmlSerializer create it.
     /// </summary>
     public class SystemData
     {
         #region Private Variables
         /// <summary>
         /// Kept as text, so no date format is imposed or checked.
         /// </summary>
         private string _installationDate = string.Empty;
         private string _machineName = string.Empty;
         private string _workgroupName = string.Empty;
         private string _loginUserName = string.Empty;
         /// <summary>
         /// OS name, service pack, version, build and product ID are stored separately, and nothing
         /// keeps them consistent with each other.
         /// </summary>
         private string _osName = string.Empty;
         private string _osServicePack = string.Empty;
         private string _osVersion = string.Empty;
         private string _osBuildNo = string.Empty;
         private string _osProductID = string.Empty;
         private string _locationLanguage = string.Empty;
         /// <summary>
         /// Stored as a free-form string rather than a time zone object, so it serializes as plain
         /// text.
         /// </summary>
         private string _timezone = string.Empty;
         private string _ieVersion = string.Empty;
         private string _netFrameworkVersion = string.Empty;
         /// <summary>
         /// The three lists start empty rather than null, so bound views have a collection to
         /// observe from the start.
         /// </summary>
         private ObservableCollection<HotFixData> _hotFixDataList = new ObservableCollection<HotFixData>();
         private ObservableCollection<AntivirusSoftwareData> _antivirusSoftwareDataList = new ObservableCollection<AntivirusSoftwareData>();
         private ObservableCollection<OptionSoftwareData> _optionSoftwareData = new ObservableCollection<OptionSoftwareData>();
         #endregion
         #region Properties
         /// <summary>
         /// Property for InstallationDate
         /// </summary>
         public string InstallationDate
         {
             get
             {
                 return _installationDate;
             }
             set
             {
                 _installationDate = value;
             }
         }
         /// <summary>
         /// Property for MachineName
         /// </summary>
         public string MachineName
         {
             get
             {
                 return _machineName;
             }
             set
             {
                 _machineName = value;
             }
         }
         /// <summary>
         /// Property for WorkGroupName
         /// </summary>
         public string WorkgroupName
         {
             get
             {
                 return _workgroupName;
             }
             set
             {
                 _workgroupName = value;
             }
         }
         /// <summary>
         /// Property for Login UserName
         /// </summary>
         public string LoginUserName
         {
             get
             {
                 return _loginUserName;
             }
             set
             {
                 _loginUserName = value;
             }
         }
         /// <summary>
         /// Property for OSName
         /// </summary>
         public string OSName
         {
             get
             {
                 return _osName;
             }
             set
             {
                 _osName = value;
             }
         }
         /// <summary>
         /// Property for OSServicePack
         /// </summary>
         public string OSServicePack
         {
             get
             {
                 return _osServicePack;
             }
             set
             {
                 _osServicePack = value;
             }
         }
         /// <summary>
         /// Property for OSVersion
         /// </summary>
         public string OSVersion
         {
             get
             {
                 return _osVersion;
             }
             set
             {
                 _osVersion = value;
             }
         }
         /// <summary>
         /// Property for OSBuildNo
         /// </summary>
         public string OSBuildNo
         {
             get
             {
                 return _osBuildNo;
             }
             set
             {
                 _osBuildNo = value;
             }
         }
         /// <summary>
         /// Property for OSProductID
         /// </summary>
         public string OSProductID
         {
             get
             {
                 return _osProductID;
             }
             set
             {
                 _osProductID = value;
             }
         }
         /// <summary>
         /// Property for Location Language
         /// </summary>
         public string LocationLanguage
         {
             get
             {
                 return _locationLanguage;
             }
             set
             {
                 _locationLanguage = value;
             }
         }
         /// <summary>
         /// Property for TimeZone
         /// </summary>
         public string Timezone
         {
             get
             {
                 return _timezone;
             }
             set
             {
                 _timezone = value;
             }
         }
         /// <summary>
         /// Property for IE Version
         /// </summary>
         public string IEVersion
         {
             get
             {
                 return _ieVersion;
             }
             set
             {
                 _ieVersion = value;
             }
         }
         /// <summary>
         /// Property for NetFramework Version
         /// </summary>
         public string NetFrameworkVersion
         {
             get
             {
                 return _netFrameworkVersion;
             }
             set
             {
                 _netFrameworkVersion = value;
             }
         }
         /// <summary>
         /// Property for HotFixDataList
         /// </summary>
         [XmlElement(Type = typeof(ObservableCollection<HotFixData>), ElementName = "ArrayOfHotFixData")]
         public ObservableCollection<HotFixData> HotFixDataList
         {
             get
             {
                 // Returns the live collection, so changes made through it are seen by anything
                 // bound to the same instance.
                 return _hotFixDataList;
             }
             set
             {
                 // Swapping in a new collection is silent; bindings to the old instance are not
                 // told.
                 _hotFixDataList = value;
             }
         }
         /// <summary>
         /// Property for AntivirusSoftware Data List
         /// </summary>
         [XmlElement(Type = typeof(ObservableCollection<AntivirusSoftwareData>), ElementName = "ArrayOfAntivirusSoftwareData")]
         public ObservableCollection<AntivirusSoftwareData> AntivirusSoftwareDataList
         {
             get
             {
                 return _antivirusSoftwareDataList;
             }
             set
             {
                 // A null list is stored as given, and XmlSerializer then writes no elements for
                 // it.
                 _antivirusSoftwareDataList = value;
             }
         }
         /// <summary>
         /// Property for OptionSoftware Data List
         /// </summary>
         [XmlElement(Type = typeof(ObservableCollection<OptionSoftwareData>), ElementName = "ArrayOfOptionSoftwareData")]
         public ObservableCollection<OptionSoftwareData> OptionSoftwareData
         {
             get
             {
                 // The property shares its name with the OptionSoftwareData item type; its XML
                 // naming comes from the attribute above it.
                 return _optionSoftwareData;
             }
             set
             {
                 _optionSoftwareData = value;
             }
         }
         #endregion
     }
     /// <summary>
     /// One hot fix entry held as three strings, serialized under the property names Name, KBNo and
     /// Date.
     /// </summary>
     public class HotFixData
     {
         #region Private Variables
         private string _name = string.Empty;
         private string _kbNo = string.Empty;
         /// <summary>
         /// Dates are not parsed, so ordering by this field orders text: "10/1" sorts before "9/1".
         /// </summary>
         private string _date = string.Empty;
         #endregion
         #region Properties
         /// <summary>
         /// Property for Name
         /// </summary>
         public string Name
         {
             get { return _name; }
             set
             {
                 _name = value;
             }
         }
         /// <summary>
         /// Property for KBNo
         /// </summary>
         public string KBNo
         {
             get { return _kbNo; }
             set
             {
                 _kbNo = value;
             }
         }
         /// <summary>
         /// Property for Date
         /// </summary>
         public string Date
         {
             get { return _date; }
             set
             {
                 _date = value;
             }
         }
         #endregion
     }
     /// <summary>
     /// One antivirus product, with its product, search engine and pattern file versions kept as
     /// separate strings.
     /// </summary>
     public class AntivirusSoftwareData
     {
         #region Private Variables
         private string _name = string.Empty;
         private string _productVersion = string.Empty;
         private string _searchEngineVersion = string.Empty;
         /// <summary>
         /// Defaults to empty, so an entry added without this value still serializes with an empty
         /// element.
         /// </summary>
         private string _patternFileVersion = string.Empty;
         #endregion
         #region Properties
         /// <summary>
         /// Property for Name
         /// </summary>
         public string Name
         {
             get { return _name; }
             set
             {
                 _name = value;
             }
         }
         /// <summary>
         /// Property for ProductVersion
         /// </summary>
         public string ProductVersion
         {
             get { return _productVersion; }
             set
             {
                 _productVersion = value;
             }
         }
         /// <summary>
         /// Property for SearchEngineVersion
         /// </summary>
         public string SearchEngineVersion
         {
             get { return _searchEngineVersion; }
             set
             {
                 _searchEngineVersion = value;
             }
         }
         /// <summary>
         /// Property for PatternFileVersion
         /// </summary>
         public string PatternFileVersion
         {
             get { return _patternFileVersion; }
             set
             {
                 _patternFileVersion = value;
             }
         }
         #endregion
     }
     /// <summary>
     /// One optional software product; SerialNo and ProductSerialNo are separate fields with no
     /// link kept between them.
     /// </summary>
     public class OptionSoftwareData
     {
         #region Private Variables
         private string _serialNo = string.Empty;
         private string _manufacturer = string.Empty;
         private string _productName = string.Empty;
         private string _productVersion = string.Empty;
         /// <summary>
         /// Like every field here, this starts empty and accepts any text, null included.
         /// </summary>
         private string _productSerialNo = string.Empty;
         #endregion
         #region Properties
         /// <summary>
         /// Property for SerialNo
         /// </summary>
         public string SerialNo
         {
             get { return _serialNo; }
             set
             {
                 _serialNo = value;
             }
         }
         /// <summary>
         /// Property for Manufacturer
         /// </summary>
         public string Manufacturer
         {
             get { return _manufacturer; }
             set
             {
                 _manufacturer = value;
             }
         }
         /// <summary>
         /// Property for ProductName
         /// </summary>
         public string ProductName
         {
             get { return _productName; }
             set
             {
                 _productName = value;
             }
         }
         /// <summary>
         /// Property for ProductVersion
         /// </summary>
         public string ProductVersion
         {
             get { return _productVersion; }
             set
             {
                 _productVersion = value;
             }
         }
         /// <summary>
         /// Property for ProductSerialNo
         /// </summary>
         public string ProductSerialNo
         {
             get { return _productSerialNo; }
             set
             {
                 _productSerialNo = value;
             }
         }
         #endregion
     }
    #endregion
 }
