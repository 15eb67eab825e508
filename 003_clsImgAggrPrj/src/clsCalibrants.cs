/*
 * Describes the calibrant list kept as XML: a root element with one calibrant element per entry,
 * each holding id, name, d and count. Clone on the root clones every entry, so a copy can be
 * edited without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace clsImgAggrPrj
{
    /// <summary>
    /// calibrant.xml用クラス
    /// </summary>
    [XmlRoot("calibrants")]
    public class clsCalibrants : ICloneable
    {
        [XmlElement("calibrant")]
        public List<clsCalibrantItem> Calibrant { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCalibrants()
        {
            // Starts with an empty list so a new object never exposes a null Calibrant.
            Calibrant = new List<clsCalibrantItem>();
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsCalibrants Clone()
        {
            // ConvertAll builds a new list of item copies, so the two objects share no entries.
            return new clsCalibrants
            {
                Calibrant = this.Calibrant.ConvertAll(x => x.Clone()),
            };
        }

        /// <summary>
        /// Code holding only ICloneable gets the same deep copy, typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// キャリブラント
    /// </summary>
    public class clsCalibrantItem
    {
        /// <summary>
        /// 整数のID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 1次の面間隔[A](j次はd/j)
        /// </summary>
        [XmlElement("d")]
        public double d { get; set; }

        /// <summary>
        /// 使用する次数の数
        /// </summary>
        [XmlElement("count")]
        public int Count { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCalibrantItem()
        {
            Id = "";
            Name = "";
            d = 0;
            Count = 0;
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsCalibrantItem Clone()
        {
            // A memberwise copy suffices here because every property is either an immutable string
            // or a value type.
            return (clsCalibrantItem)MemberwiseClone();
        }
    }
}
