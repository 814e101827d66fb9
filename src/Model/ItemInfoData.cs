/*
 * Loads the setting mode list from ItemInfoList.xml, in the folder of the executing assembly, when
 * the object is built. Loading happens once, in the constructor; GetItemInfo only returns what was
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core;
using System.IO;
using System.Reflection;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    class ItemInfoData
    {
        private ItemInfo _ItemInfo = new ItemInfo();
        private string _ApplicationRootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public ItemInfoData()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ItemInfoData:Constructor:Start ");
            string _filePath = _ApplicationRootPath + @"\ItemInfoList.xml";
            // If the file is missing or cannot be deserialized, _ItemInfo keeps its freshly
            // created default, and the error is only logged, never thrown. The finally block
            // closes the reader on both paths.
            if (File.Exists(_filePath))
            {
                TextReader reader = null;
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(ItemInfo));
                    reader = new StreamReader(_filePath);
                    _ItemInfo = (ItemInfo)deserializer.Deserialize(reader);
                }
                catch (Exception e)
                {
                    Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Error, string.Format("ItemInfoData:Constructor:End {0}", e.Message));
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }
            }
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.Debug, "ItemInfoData:Constructor:End ");
        }
        public List<SettingMode> GetItemInfo()
        {
            return _ItemInfo.SettingModeList;
        }
    }
}
