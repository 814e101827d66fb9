/*
 * Models an XML document for XmlSerializer: a MaintenanceInfos root holding repeated
 * MaintenanceInfo elements, each with a maintenance type and a list of Code strings.
 * GetMaintenanceType maps a serial number to a maintenance type by matching the serial's first
 * four characters against those codes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    /// <summary>
    /// メンテナンス情報クラス
    /// </summary>
    [XmlRoot(ElementName = "MaintenanceInfos")]
    public class MaintenanceInfos
    {
        private List<MaintenanceInfo> _maintenanceInfoList;

        /// <summary>
        /// メンテナンス情報リスト
        /// </summary>
        [XmlElement(Type = typeof(MaintenanceInfo), ElementName = "MaintenanceInfo")]
        public List<MaintenanceInfo> MaintenanceInfoList
        {
            get
            {
                return this._maintenanceInfoList;
            }
            set
            {
                this._maintenanceInfoList = value;
            }
        }

        /// <summary>
        /// メンテナンス種別を取得する。
        /// </summary>
        /// <param name="serialNumber">シリアル番号</param>
        /// <returns>メンテナンス種別</returns>
        public string GetMaintenanceType(string serialNumber)
        {
            // Matches an entry whose Code list holds the first four characters as a whole element.
            // For example, serial "AB12XYZ" matches an entry listing "AB12". A serial shorter than
            // four characters makes Substring throw, and two entries listing the same prefix make
            // SingleOrDefault throw.
            var maintenanceInfo = _maintenanceInfoList.Where(c => c.Code.Contains(serialNumber.Substring(0, 4))).SingleOrDefault();
            // When nothing matches, the result is an empty string rather than null.
            return maintenanceInfo != null ? maintenanceInfo.MaintenanceType : string.Empty;
        }
    }

    /// <summary>
    /// メンテナンス情報クラス
    /// </summary>
    public class MaintenanceInfo
    {
        private string _maintenanceType;
        /// <summary>
        /// Filled from Code elements placed directly under each MaintenanceInfo, with no wrapping
        /// list element around them.
        /// </summary>
        private List<string> _code;
        /// <summary>
        /// メンテナンス種別
        /// </summary>
        public string MaintenanceType
        {
            get
            {
                return this._maintenanceType;
            }
            set
            {
                this._maintenanceType = value;
            }
        }

        /// <summary>
        /// 機番リスト
        /// </summary>
        [XmlElement(Type = typeof(string), ElementName = "Code")]
        public List<string> Code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }
    }
}
