// Stand-in for the licence library that the plug-in calls, written from its calls. It is a
// licence check and it stays in force: every call refuses with RETURN_TYPE.ERROR and leaves the
// lists empty, whatever file or key it is given. It holds no key and checks none.
using System.Collections.Generic;

namespace ActivationModule
{
    public enum RETURN_TYPE
    {
        NO_ERROR,
        ERROR
    }

    public class LicenseHeaderList
    {
        public List<string> MacAdd { get; } = new List<string>();
    }

    public class LicenseInfoList
    {
        public List<string> LicCd { get; } = new List<string>();
        public List<string> SerialNo { get; } = new List<string>();

        public int Count
        {
            get { return LicCd.Count; }
        }
    }

    public class ConfigurationActivationInfoList
    {
        public List<string> SerialNo { get; } = new List<string>();
        public List<int> KeyVaildSts { get; } = new List<int>();
    }

    public class LicenseActvation
    {
        public LicenseActvation(string key1, string key2, string key3)
        {
        }

        public RETURN_TYPE Initialize(string licenseFile)
        {
            return RETURN_TYPE.ERROR;
        }

        public RETURN_TYPE GetHeaderInfo(ref LicenseHeaderList headerList)
        {
            return RETURN_TYPE.ERROR;
        }

        public RETURN_TYPE GetInfo(ref LicenseInfoList infoList)
        {
            return RETURN_TYPE.ERROR;
        }
    }

    public class ConfigurationActivation
    {
        public ConfigurationActivation(string key1, string key2, string key3)
        {
        }

        public RETURN_TYPE Execute(string licenseFile, string activationFile, ref string configurationActivationKey)
        {
            return RETURN_TYPE.ERROR;
        }
    }

    public class ConfigurationControl
    {
        public ConfigurationControl(string key1, string key2, string key3)
        {
        }

        public RETURN_TYPE Encrypt(string licenseFile, string activationFile, string outputFolder, ref string configurationKey)
        {
            return RETURN_TYPE.ERROR;
        }

        public RETURN_TYPE RegKey(string configurationActivationKey)
        {
            return RETURN_TYPE.ERROR;
        }

        public RETURN_TYPE GetInfo(ref ConfigurationActivationInfoList infoList)
        {
            return RETURN_TYPE.ERROR;
        }
    }
}
