/*
 * Models a hardware inventory as plain data objects that can be written to and read from XML.
 * HardWareData is the root: it holds text fields for vendor, model, BIOS and memory, plus one
 * ObservableCollection for each device kind (disc drives, displays, card readers, barcode readers,
 * network devices, PCI Express boards). Each device class is a set of string properties over
 * private fields that start as string.Empty. The XML attributes rename some elements for
 * XmlSerializer; every other public read/write property maps to an element named after the
 * property. No class declares a constructor, so each has the implicit public parameterless one,
 * and no call order is needed: create an object, then set properties or add items to its lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    /// <summary>
    /// HardWareデータ
    /// </summary>
    public class HardWareData
    {
        /// <summary>
        /// HWベンダ
        /// </summary>
        private string _hwVendorName = string.Empty;

        /// <summary>
        /// HWモデル
        /// </summary>
        private string _hwModelName = string.Empty;

        /// <summary>
        /// BIOSバージョン
        /// </summary>
        private string _biosVersion = string.Empty;

        /// <summary>
        /// BIOSシリアル
        /// </summary>
        private string _biosSerialNo = string.Empty;

        /// <summary>
        /// メモリ空き容量
        /// </summary>
        private string _freeMemory = string.Empty;

        /// <summary>
        /// 仮想メモリ容量
        /// </summary>
        private string _virtualMemory = string.Empty;

        /// <summary>
        /// ディスクドライブデータリスト
        /// </summary>
        private ObservableCollection<DiscDriveData> _discDriveDataList = new ObservableCollection<DiscDriveData>();

        /// <summary>
        /// Displayデータリスト
        /// </summary>
        private ObservableCollection<DisplayDeviceData> _displayDeviceDataList = new ObservableCollection<DisplayDeviceData>();

        /// <summary>
        /// 磁気カードリーダーデータリスト
        /// </summary>
        private ObservableCollection<MagneticCardReaderData> _magneticCardReaderDataList = new ObservableCollection<MagneticCardReaderData>();

        /// <summary>
        /// バーコードリーダーデータリスト
        /// </summary>
        private ObservableCollection<BarcodeReaderData> _barcodeReaderDataList = new ObservableCollection<BarcodeReaderData>();

        /// <summary>
        /// ネットワークデバイスデータリスト
        /// </summary>
        private ObservableCollection<NetworkDeviceData> _networkDeviceDataList = new ObservableCollection<NetworkDeviceData>();

        /// <summary>
        /// PCIExpressBoardデータリスト
        /// </summary>
        private ObservableCollection<PCIExpressBoardData> _pciExpressBoardDataList = new ObservableCollection<PCIExpressBoardData>();

        /// <summary>
        /// PCIExpressBoardデータリスト
        /// </summary>
        [XmlElement(Type=typeof(ObservableCollection<PCIExpressBoardData>),ElementName = "ArrayOfPCIExpressBoardData")]
        
        public ObservableCollection<PCIExpressBoardData> PCIExpressBoardDataList
        {
            // Returns the live collection in _pciExpressBoardDataList, which is created empty
            // along with the object. A new HardWareData therefore yields a list with Count 0
            // rather than null, and items added through this reference change this object's own
            // contents.
            get
            {
                return _pciExpressBoardDataList;
            }
            // Stores the given reference as it is, without copying, so later edits made through
            // the caller's variable also show up here. Null is accepted, and afterwards the getter
            // returns null instead of an empty list.
            set
            {
                _pciExpressBoardDataList = value;
            }
        }
        /// <summary>
        /// ネットワークデバイスデータリスト
        /// </summary>
        [XmlElement(Type = typeof(ObservableCollection<NetworkDeviceData>), ElementName = "ArrayOfNetworkDeviceData")]
        public ObservableCollection<NetworkDeviceData> NetworkDeviceDataList
        {
            // Follows the same pattern as the PCI Express list. The XmlElement attribute above
            // gives this list the XML element name ArrayOfNetworkDeviceData instead of the
            // property name.
            get
            {
                return _networkDeviceDataList;
            }
            // Replacing the list raises no event, because HardWareData implements no
            // change-notification interface. Handlers attached to the old collection's
            // CollectionChanged stay attached to the old instance and will not see items in the
            // new one.
            set
            {
                _networkDeviceDataList = value;
            }

        }

        /// <summary>
        /// バーコードリーダーデータリスト
        /// </summary>
        [XmlElement(Type = typeof(ObservableCollection<BarcodeReaderData>), ElementName = "ArrayOfBarcodeReaderData")]
        
        public ObservableCollection<BarcodeReaderData> BarcodeReaderDataList
        {
            // Each barcode reader entry carries only a serial number. ObservableCollection does
            // not filter duplicates, so the same serial can be added twice and both entries are
            // kept.
            get
            {
                return _barcodeReaderDataList;
            }
            // Assigning a new collection replaces the one created at construction, and the old
            // list's items are no longer reachable through this object.
            set
            {
                _barcodeReaderDataList = value;
            }

        }

        /// <summary>
        /// 磁気カードリーダーデータリスト
        /// </summary>
        [XmlElement(Type = typeof(ObservableCollection<MagneticCardReaderData>), ElementName = "ArrayOfMagneticCardReaderData")]
        public ObservableCollection<MagneticCardReaderData> MagneticCardReaderDataList
        {
            // The magnetic card reader list works like the barcode reader list: it starts empty,
            // holds one serial string per entry, and its XML element name comes from the attribute
            // above.
            get
            {
                return _magneticCardReaderDataList;
            }
            set
            {
                _magneticCardReaderDataList = value;
            }

        }

        /// <summary>
        /// Displayデータリスト
        /// </summary>
        [XmlElement(Type = typeof(ObservableCollection<DisplayDeviceData>), ElementName = "ArrayOfDisplayDeviceData")]
        public ObservableCollection<DisplayDeviceData> DisplayDeviceDataList
        {
            // Returns the display list. Each DisplayDeviceData in it holds its own strings, so
            // changing one entry's properties leaves the other entries unchanged.
            get
            {
                return _displayDeviceDataList;
            }
            set
            {
                _displayDeviceDataList = value;
            }

        }

        /// <summary>
        /// ディスクドライブデータリスト
        /// </summary>
        [XmlElement(Type = typeof(ObservableCollection<DiscDriveData>), ElementName = "ArrayOfDiscDriveData")]
        public ObservableCollection<DiscDriveData> DiscDriveDataList
        {
            // Returns the disc drive list. Each entry reports its own Capacity and FreeMemory,
            // which are separate values from the FreeMemory property on HardWareData.
            get
            {
                return _discDriveDataList;
            }
            // As with the other lists, the setter keeps the caller's instance and does not check
            // for null.
            set
            {
                _discDriveDataList = value;
            }

        }

        /// <summary>
        /// 仮想メモリ容量プロパティ
        /// </summary>
        public string VirtualMemory
        {
            // Returns the stored text exactly as it was given. No number is parsed and no unit is
            // applied, so values such as "8 GB" and "8192" are both kept verbatim, and any
            // comparison between them needs parsing by the caller.
            get
            {
                return _virtualMemory;
            }
            set
            {
                _virtualMemory = value;
            }

        }

        /// <summary>
        /// メモリ空き容量プロパティ
        /// </summary>
        public string FreeMemory
        {
            // Starts as string.Empty, not null, so a caller reading it before anything is set gets
            // a zero-length string.
            get
            {
                return _freeMemory;
            }
            // There is no validation. Setting null here makes the getter return null, unlike the
            // empty default on a fresh object.
            set
            {
                _freeMemory = value;
            }

        }
        /// <summary>
        /// BIOSシリアルプロパティ
        /// </summary>
        public string BIOSSerialNo
        {
            // The field is named _biosSerialNo, but XmlSerializer uses the property name, so this
            // value is written as a BIOSSerialNo element.
            get
            {
                return _biosSerialNo;
            }
            set
            {
                _biosSerialNo = value;
            }

        }

        /// <summary>
        /// BIOSバージョンプロパティ
        /// </summary>
        public string BIOSVersion
        {
            // Holds the BIOS version as free text. The class imposes no format, so ordering
            // versions needs the caller's own parsing.
            get
            {
                return _biosVersion;
            }
            set
            {
                _biosVersion = value;
            }

        }

        /// <summary>
        /// HWモデルプロパティ
        /// </summary>
        public string HWModelName
        {
            // Returns the model name. Together with HWVendorName it is the only machine-level
            // identity text on HardWareData apart from the BIOS fields.
            get
            {
                return _hwModelName;
            }
            set
            {
                _hwModelName = value;
            }

        }

        /// <summary>
        /// HWベンダプロパティ
        /// </summary>
        public string HWVendorName
        {
            // Returns the vendor name stored by the setter below, or string.Empty if the setter
            // was never called.
            get
            {
                return _hwVendorName;
            }
            set
            {
                _hwVendorName = value;
            }

        }
    }

    /// <summary>
    /// ディスクドライブデータ
    /// </summary>
    public class DiscDriveData
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// モデル
        /// </summary>
        private string _modelName = string.Empty;

        /// <summary>
        /// ベンダ
        /// </summary>
        private string _vendorName = string.Empty;

        /// <summary>
        /// シリアル
        /// </summary>
        private string _serialNo = string.Empty;

        /// <summary>
        /// バージョン
        /// </summary>
        private string _version = string.Empty;

        /// <summary>
        /// 接続I/F
        /// </summary>
        private string _connectionIF = string.Empty;


        /// <summary>
        /// カテゴリ
        /// </summary>
        private string _category = string.Empty;

        /// <summary>
        /// 容量
        /// </summary>
        private string _Capacity = string.Empty;

        /// <summary>
        /// 空き容量
        /// </summary>
        private string _freeMemory = string.Empty;


        /// <summary>
        /// 空き容量プロパティ
        /// </summary>
        public string FreeMemory
        {
            // This is the free space of this one drive. It is independent of
            // HardWareData.FreeMemory, and nothing here keeps the two consistent.
            get
            {
                return _freeMemory;
            }
            set
            {
                _freeMemory = value;
            }

        }

        /// <summary>
        /// 容量プロパティ
        /// </summary>
        public string Capacity
        {
            // The backing field uses a capital letter (_Capacity), unlike the other fields. This
            // has no effect on XML, which uses the property name Capacity.
            get
            {
                return _Capacity;
            }
            // Capacity is kept as text, so nothing here checks that it is greater than or equal to
            // FreeMemory.
            set
            {
                _Capacity = value;
            }

        }

        /// <summary>
        /// カテゴリプロパティ
        /// </summary>
        [XmlElement("Class")]
        public string Category
        {
            // Because of the XmlElement("Class") attribute, this value is written under a Class
            // element. For example, Category = "HDD" produces <Class>HDD</Class>, and reading XML
            // fills Category from a Class element, not from a Category element.
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }

        }

        /// <summary>
        /// 接続I/Fプロパティ
        /// </summary>
        public string ConnectionIF
        {
            // Holds the connection interface as free text, and no set of allowed values is
            // enforced.
            get
            {
                return _connectionIF;
            }
            set
            {
                _connectionIF = value;
            }

        }

        /// <summary>
        /// バージョンプロパティ
        /// </summary>
        public string Version
        {
            // Returns the drive's version string. It starts as string.Empty, like every field in
            // this class.
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }

        }

        /// <summary>
        /// シリアルプロパティ
        /// </summary>
        public string SerialNo
        {
            // Drive serial as text. Duplicate serials across entries in DiscDriveDataList are not
            // detected.
            get
            {
                return _serialNo;
            }
            set
            {
                _serialNo = value;
            }

        }

        /// <summary>
        /// ベンダプロパティ
        /// </summary>
        public string VendorName
        {
            get
            {
                return _vendorName;
            }
            set
            {
                _vendorName = value;
            }

        }

        /// <summary>
        /// モデルプロパティ
        /// </summary>
        public string ModelName
        {
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }

        }

        /// <summary>
        /// 名称プロパティ
        /// </summary>
        public string Name
        {
            // Returns the drive's name. Nothing requires it to be unique within the list.
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }

        }
    }

    /// <summary>
    /// Displayデータ
    /// </summary>
    public class DisplayDeviceData
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// モデル
        /// </summary>
        private string _modelName = string.Empty;

        /// <summary>
        /// ベンダ
        /// </summary>
        private string _vendorName = string.Empty;

        /// <summary>
        /// シリアル
        /// </summary>
        private string _serialNo = string.Empty;

        /// <summary>
        /// バージョン
        /// </summary>
        private string _version = string.Empty;

        /// <summary>
        /// 解像度
        /// </summary>
        private string _resolution = string.Empty;

        /// <summary>
        /// 解像度プロパティ
        /// </summary>
        public string Resolution
        {
            // Resolution is one string, so width and height are not split apart. A value like
            // "1920x1080" stays whole, and splitting it is left to the caller.
            get
            {
                return _resolution;
            }
            set
            {
                _resolution = value;
            }

        }

        /// <summary>
        /// バージョンプロパティ
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
            // Stores the version as given, with the same empty-string default and no null check as
            // the other display fields.
            set
            {
                _version = value;
            }

        }

        /// <summary>
        /// シリアルプロパティ
        /// </summary>
        public string SerialNo
        {
            get
            {
                return _serialNo;
            }
            // Display serial as free text. A display with no known serial keeps string.Empty.
            set
            {
                _serialNo = value;
            }

        }

        /// <summary>
        /// ベンダプロパティ
        /// </summary>
        public string VendorName
        {
            get
            {
                return _vendorName;
            }
            set
            {
                _vendorName = value;
            }

        }

        /// <summary>
        /// モデルプロパティ
        /// </summary>
        public string ModelName
        {
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }

        }

        /// <summary>
        /// 名称プロパティ
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            // Name is the last of this class's six string properties, and each one works the same
            // way: a plain read and write of its own field.
            set
            {
                _name = value;
            }

        }
    }

    /// <summary>
    /// 磁気カードリーダーデータ
    /// </summary>
    public class MagneticCardReaderData
    {
        /// <summary>
        /// シリアル
        /// </summary>
        private string _serialNo = string.Empty;

        /// <summary>
        /// シリアルプロパティ
        /// </summary>
        public string SerialNo
        {
            // The serial number is the only data this class holds, so two readers with the same
            // serial cannot be told apart.
            get
            {
                return _serialNo;
            }
            set
            {
                _serialNo = value;
            }

        }

    }

    /// <summary>
    /// バーコードリーダーデータ
    /// </summary>
    public class BarcodeReaderData
    {
        /// <summary>
        /// シリアル
        /// </summary>
        private string _serialNo = string.Empty;

        /// <summary>
        /// シリアルプロパティ
        /// </summary>
        public string SerialNo
        {
            // BarcodeReaderData has the same shape as MagneticCardReaderData, but as a separate
            // type it cannot be put into the other type's list.
            get
            {
                return _serialNo;
            }
            set
            {
                _serialNo = value;
            }

        }

    }

    /// <summary>
    /// ネットワークデバイスデータ
    /// </summary>
    public class NetworkDeviceData
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// モデル
        /// </summary>
        private string _modelName = string.Empty;

        /// <summary>
        /// ベンダ
        /// </summary>
        private string _vendorName = string.Empty;

        /// <summary>
        /// バージョン
        /// </summary>
        private string _version = string.Empty;

        /// <summary>
        /// MACアドレス
        /// </summary>
        private string _macAddress = string.Empty;

        /// <summary>
        /// DHCP
        /// </summary>
        private string _DHCP = string.Empty;

        /// <summary>
        /// IPアドレス
        /// </summary>
        private string _ipAddress = string.Empty;

        /// <summary>
        /// サブネットマスク
        /// </summary>
        private string _subnetMask = string.Empty;

        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        private string _defaultGateway = string.Empty;

        /// <summary>
        /// プライマリDNSサーバー
        /// </summary>
        private string _primaryDNSServer = string.Empty;

        /// <summary>
        /// セカンダリDNSサーバー
        /// </summary>
        private string _secondaryDNSServer = string.Empty;

        /// <summary>
        /// プライマリWINSサーバー
        /// </summary>
        private string _primaryWINSServer = string.Empty;

        /// <summary>
        /// セカンダリWINSサーバー
        /// </summary>
        private string _secondaryWINSServer = string.Empty;

        /// <summary>
        /// セカンダリWINSサーバプロパティ
        /// </summary>
        public string SecondaryWINSServer
        {
            // The four server properties (primary and secondary DNS and WINS) each hold one
            // address as text. A missing server is represented by the string.Empty default.
            get
            {
                return _secondaryWINSServer;
            }
            set
            {
                _secondaryWINSServer = value;
            }

        }

        /// <summary>
        /// プライマリWINSサーバプロパティ
        /// </summary>
        public string PrimaryWINSServer
        {
            get
            {
                return _primaryWINSServer;
            }
            set
            {
                _primaryWINSServer = value;
            }

        }

        /// <summary>
        /// セカンダリ DNS サーバープロパティ
        /// </summary>
        public string SecondaryDNSServer
        {
            get
            {
                return _secondaryDNSServer;
            }
            set
            {
                _secondaryDNSServer = value;
            }

        }

        /// <summary>
        /// プライマリ DNS サーバープロパティ
        /// </summary>
        public string PrimaryDNSServer
        {
            // Primary DNS server as stored text. Its format is not checked, so any string is kept.
            get
            {
                return _primaryDNSServer;
            }
            set
            {
                _primaryDNSServer = value;
            }

        }

        /// <summary>
        /// デフォルトゲートウェイプロパティ
        /// </summary>
        public string DefaultGateway
        {
            get
            {
                return _defaultGateway;
            }
            set
            {
                _defaultGateway = value;
            }

        }

        /// <summary>
        /// サブネットマスクプロパティ
        /// </summary>
        public string SubnetMask
        {
            // The subnet mask is kept as text, so both a dotted form and a prefix length would be
            // stored without conversion.
            get
            {
                return _subnetMask;
            }
            set
            {
                _subnetMask = value;
            }

        }

        /// <summary>
        /// IPアドレスプロパティ
        /// </summary>
        public string IPAddress
        {
            // A single string, so only one address text is held per NetworkDeviceData. Its format
            // is not validated.
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }

        }

        /// <summary>
        /// DHCPプロパティ
        /// </summary>
        public string DHCP
        {
            // DHCP is a string rather than a bool, so any text is kept as given, and the empty
            // default does not mean either on or off.
            get
            {
                return _DHCP;
            }
            set
            {
                _DHCP = value;
            }

        }

        /// <summary>
        /// MACアドレスプロパティ
        /// </summary>
        public string MACAddress
        {
            // The MAC address is stored as given. No separator style or letter case is normalized,
            // so the same address written in two styles compares as unequal.
            get
            {
                return _macAddress;
            }
            set
            {
                _macAddress = value;
            }

        }

        /// <summary>
        /// バージョンプロパティ
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }

        }

        /// <summary>
        /// ベンダプロパティ
        /// </summary>
        public string VendorName
        {
            get
            {
                return _vendorName;
            }
            // Vendor of the network device, independent of HWVendorName on HardWareData.
            set
            {
                _vendorName = value;
            }

        }

        /// <summary>
        /// モデルプロパティ
        /// </summary>
        public string ModelName
        {
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }

        }

        /// <summary>
        /// 名称プロパティ
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }

        }
    }

    /// <summary>
    /// PCIボードデータ
    /// </summary>
    public class PCIBoardData
    {
        /// <summary>
        /// モデル
        /// </summary>
        private string _modelName = string.Empty;

        /// <summary>
        /// ベンダ
        /// </summary>
        private string _vendorName = string.Empty;

        /// <summary>
        /// シリアル
        /// </summary>
        private string _serialNo = string.Empty;

        /// <summary>
        /// バージョン
        /// </summary>
        private string _version = string.Empty;

        /// <summary>
        /// バージョンプロパティ
        /// </summary>
        public string Version
        {
            // PCIBoardData has the same four string fields as PCIExpressBoardData but is a
            // separate type, so one cannot be assigned to the other without copying each field.
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }

        }

        /// <summary>
        /// シリアルプロパティ
        /// </summary>
        public string SerialNo
        {
            get
            {
                return _serialNo;
            }
            set
            {
                _serialNo = value;
            }

        }

        /// <summary>
        /// ベンダプロパティ
        /// </summary>
        public string VendorName
        {
            get
            {
                return _vendorName;
            }
            set
            {
                _vendorName = value;
            }

        }

        /// <summary>
        /// モデルプロパティ
        /// </summary>
        public string ModelName
        {
            // Returns the model name, with string.Empty as the default like the other fields.
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }

        }
    }

    /// <summary>
    /// PCIExpressBoardデータ
    /// </summary>
    public class PCIExpressBoardData
    {
        /// <summary>
        /// モデル
        /// </summary>
        private string _modelName = string.Empty;

        /// <summary>
        /// ベンダ
        /// </summary>
        private string _vendorName = string.Empty;

        /// <summary>
        /// シリアル
        /// </summary>
        private string _serialNo = string.Empty;

        /// <summary>
        /// バージョン
        /// </summary>
        private string _version = string.Empty;

        /// <summary>
        /// バージョンプロパティ
        /// </summary>
        public string Version
        {
            // Version of the PCI Express board, stored as free text. Items of this type are what
            // fill HardWareData.PCIExpressBoardDataList.
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }

        }

        /// <summary>
        /// シリアルプロパティ
        /// </summary>
        public string SerialNo
        {
            // Board serial as text. Duplicate serials within the list are kept.
            get
            {
                return _serialNo;
            }
            set
            {
                _serialNo = value;
            }

        }

        /// <summary>
        /// ベンダプロパティ
        /// </summary>
        public string VendorName
        {
            get
            {
                return _vendorName;
            }
            set
            {
                _vendorName = value;
            }

        }

        /// <summary>
        /// モデルプロパティ
        /// </summary>
        public string ModelName
        {
            // Returns the model name. Every property of this class maps to an XML element of the
            // same name, because none of them carries an attribute.
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }

        }
    }
}
