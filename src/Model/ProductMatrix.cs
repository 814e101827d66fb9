/*
 * Models an XML ProductMatrix document of key/value ProductInfo pairs for XmlSerializer. It turns
 * a serial number into a product name by building a lookup key from the serial's first four
 * characters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    /// <summary>
    /// プロダクトマトリックスクラス
    /// </summary>
    [XmlRoot(ElementName = "ProductMatrix")]
    public class ProductMatrix
{
        private List<ProductInfo> _productInfoList;

        /// <summary>
        /// プロダクト情報リスト
        /// </summary>
        [XmlElement(Type = typeof(List<ProductInfo>), ElementName = "ProductInfoList")]
        public List<ProductInfo> ProductInfoList
    {
            get
            {
                return this._productInfoList;
            }
            set
            {
                this._productInfoList = value;
            }
        }

        /// <summary>
        /// プロダクト名を取得する。
        /// </summary>
        /// <param name="serialNumber">シリアル番号</param>
        /// <returns>プロダクト名</returns>
        public string GetProductName(string serialNumber)
        {
            ProductInfo productInfo = null;
            // A null or empty serial leaves productInfo null, so the result is an empty string. A
            // non-empty serial shorter than four characters still throws from Substring.
            if (!string.IsNullOrEmpty(serialNumber))
            productInfo = _productInfoList.Where(c => c.Key == "ProductId_" + serialNumber.Substring(0, 4).ToUpper()).SingleOrDefault();
            // Serial "ab12xyz" produces the key "ProductId_AB12". Only the prefix is uppercased,
            // and the comparison with the stored Key is case-sensitive. A missing key gives an
            // empty string, and duplicate keys make SingleOrDefault throw.
            return productInfo != null ? productInfo.Value : string.Empty;
        }
    }

    /// <summary>
    /// プロダクト情報クラス
    /// </summary>
    public class ProductInfo
    {
        private string _key;
        private string _value;

        /// <summary>
        /// キー
        /// </summary>
        public string Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// 値
        /// </summary>
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }
}
