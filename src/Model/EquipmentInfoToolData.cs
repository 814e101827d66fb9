/*
 * XML-serializable record of the equipment's install-completed and activation dates, both kept as
 * strings, its configuration activation key, and a list of alternative keys.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    [XmlRoot(ElementName = "EquipmentInfoToolData")]
    public class EquipmentInfoToolData
    {
        private string _configurationActivationKey;
        private string _activationDate;
        private string _installCompletedDate;
        private List<string> _altConfigurationActivationKeyList = new List<string>();

        public string InstallCompletedDate { get { return _installCompletedDate; } set { _installCompletedDate = value; } }

        public string ActivationDate { get { return _activationDate; } set { _activationDate = value; } }

        public string ConfigurationActivationKey { get { return _configurationActivationKey; } set { _configurationActivationKey = value; } }

        /// <summary>
        /// With XmlElement on a list, each key is written as its own AltConfigurationActivationKeys
        /// element with no wrapping element. The list starts empty.
        /// </summary>
        [XmlElement(Type = typeof(List<string>), ElementName = "AltConfigurationActivationKeys")]
        public List<string> AltConfigurationActivationKeyList { get { return _altConfigurationActivationKeyList; } set { _altConfigurationActivationKeyList = value; } }
    }
}
