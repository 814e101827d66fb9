// Stand-in for the console's detector (FPD) and device settings library, written from the
// plug-in's calls. Each settings file is a plain XML file, read and written through
// XmlSerializer: its root holds one element per detector or device. A missing file holds none.
using System;
using System.IO;
using System.Xml.Serialization;

namespace AeroDRAccessLibraryCs
{
    public class CFpdData
    {
        public string FpdId { get; set; }
        public bool Enabled { get; set; }
        public string SettingDate { get; set; }
        public int Activation { get; set; }
    }

    public class CDeviceData
    {
        public string DeviceId { get; set; }
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// One settings file: Load reads it, Open hands its entries out, Save writes them back.
    /// </summary>
    public class SettingFile<T>
    {
        private readonly string _path;
        private readonly bool _writable;
        private readonly XmlSerializer _serializer;
        private T[] _loaded = new T[0];

        protected SettingFile(string path, bool writable, string rootName)
        {
            _path = path;
            _writable = writable;
            _serializer = new XmlSerializer(typeof(T[]), new XmlRootAttribute(rootName));
        }

        protected T[] Entries { get; private set; } = new T[0];

        public void Load()
        {
            if (File.Exists(_path))
            {
                using (StreamReader reader = new StreamReader(_path))
                {
                    _loaded = (T[])_serializer.Deserialize(reader);
                }
            }
        }

        public void Open(string name = null)
        {
            Entries = _loaded;
        }

        public void Save()
        {
            if (!_writable)
                throw new InvalidOperationException(_path + " was opened read-only.");
            using (StreamWriter writer = new StreamWriter(_path))
            {
                _serializer.Serialize(writer, Entries);
            }
        }
    }

    public class CFpdSetting : SettingFile<CFpdData>
    {
        public CFpdSetting(string path, bool writable = true) : base(path, writable, "FpdMasterSettings")
        {
        }

        public CFpdData[] FpdData
        {
            get { return Entries; }
        }
    }

    public class CDeviceSetting : SettingFile<CDeviceData>
    {
        public CDeviceSetting(string path, bool writable = true) : base(path, writable, "DeviceSettings")
        {
        }

        public CDeviceData[] DeviceData
        {
            get { return Entries; }
        }
    }
}
