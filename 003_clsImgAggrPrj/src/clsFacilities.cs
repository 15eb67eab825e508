/*
 * Models facility.xml for XmlSerializer. clsFacilities lists facilities. Each clsFacility
 * describes one facility's counter file format (extension, separator code, image-name column) and
 * its counter columns, and each clsCounterFile maps an ID and a name to a 1-based column number.
 * The two lookup methods on clsFacility search the column list by ID or by name and return a list
 * position, not a column number. Clone at each level copies lists element by element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace clsImgAggrPrj
{
    /// <summary>
    /// facility.xml用クラス
    /// </summary>
    [XmlRoot("facilities")]
    public class clsFacilities : ICloneable
    {
        [XmlElement("facility")]
        public List<clsFacility> Facility { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsFacilities()
        {
            // Starts empty so a root with no facility elements still gives a non-null list.
            Facility = new List<clsFacility>();
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsFacilities Clone()
        {
            // Each facility is cloned, and through it each counter column. There is no null check,
            // so a null Facility list makes this throw.
            return new clsFacilities
            {
                Facility = this.Facility.ConvertAll(x => x.Clone()),
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// 施設(カウンタファイルの書式)
    /// </summary>
    public class clsFacility : ICloneable
    {
        /// <summary>
        /// 2桁のID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// カウンタファイルの拡張子(".csv"など)
        /// </summary>
        [XmlElement("extension")]
        public string Extension { get; set; }

        /// <summary>
        /// 区切り文字(COUNTERFILE_SPLIT_CHARの行:0=TAB、1=カンマ)
        /// </summary>
        [XmlElement("split")]
        public int Split { get; set; }

        /// <summary>
        /// 画像ファイル名の列(1から)
        /// </summary>
        [XmlElement("img_col")]
        public int ImgCol { get; set; }

        [XmlElement("counter_file")]
        public List<clsCounterFile> CounterFile { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsFacility()
        {
            Id = "";
            Name = "";
            Extension = "";
            // Split 0 is the TAB code per the field's comment, and ImgCol 1 is the first column in
            // 1-based counting. A facility without these elements therefore reads image names from
            // the first tab-separated column.
            Split = 0;
            ImgCol = 1;
            CounterFile = new List<clsCounterFile>();
        }

        /// <summary>
        /// IDからカウンタ列のインデックスを取得
        /// </summary>
        /// <param name="sId">カウンタID</param>
        /// <returns>インデックス(無い場合は-1)</returns>
        public int indexOfCounterFileToId(string sId)
        {
            // FindIndex returns the position of the first entry whose Id equals sId exactly, or
            // -1. The result indexes CounterFile and is not the Col value: if the second entry has
            // Id "0102", passing "0102" returns 1. Throws if CounterFile is null.
            return CounterFile.FindIndex(x => x.Id == sId);
        }

        /// <summary>
        /// 名前からカウンタ列のインデックスを取得
        /// </summary>
        /// <param name="sName">カウンタ名</param>
        /// <returns>インデックス(無い場合は-1)</returns>
        public int indexOfCounterFileToName(string sName)
        {
            // Same search by Name. With duplicate names only the first match is found, and the
            // comparison is case-sensitive, so "i0" does not find "I0".
            return CounterFile.FindIndex(x => x.Name == sName);
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsFacility Clone()
        {
            // CounterFile is cloned element by element, so column edits in the copy do not reach
            // the source facility.
            return new clsFacility
            {
                Id = this.Id,
                Name = this.Name,
                Extension = this.Extension,
                Split = this.Split,
                ImgCol = this.ImgCol,
                CounterFile = this.CounterFile.ConvertAll(x => x.Clone()),
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// カウンタファイルの列
    /// </summary>
    public class clsCounterFile : ICloneable
    {
        /// <summary>
        /// 4桁のID(施設ID + 2桁)
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// 列名("I0"など)
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 列(1から)
        /// </summary>
        [XmlElement("col")]
        public int Col { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCounterFile()
        {
            Id = "";
            Name = "";
            // Col starts at 0, below the 1-based range, until a col element is read.
            Col = 0;
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsCounterFile Clone()
        {
            // Strings and an int only, so MemberwiseClone gives a fully separate copy.
            return (clsCounterFile)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
