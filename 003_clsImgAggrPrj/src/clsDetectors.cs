/*
 * Models detector.xml for XmlSerializer as a three-level tree. clsDetectors holds the file types,
 * each clsFileType holds its image extensions, pixel size and the detector models under it, and
 * each clsDetectorType gives one model's pixel counts. At each level Clone copies the list by
 * cloning every element, so a copied tree shares no list or element with the original. The
 * ICloneable versions return that same copy typed as object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace clsImgAggrPrj
{
    /// <summary>
    /// detector.xml用クラス
    /// </summary>
    [XmlRoot("detectors")]
    public class clsDetectors : ICloneable
    {
        [XmlElement("file_type")]
        public List<clsFileType> FileType { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsDetectors()
        {
            // Starts empty so a detectors root with no file_type elements still yields a non-null
            // list.
            FileType = new List<clsFileType>();
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsDetectors Clone()
        {
            // ConvertAll clones each file type in turn. There is no null check, so a FileType set
            // to null makes this throw NullReferenceException.
            return new clsDetectors
            {
                FileType = this.FileType.ConvertAll(x => x.Clone()),
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// 画像ファイル種別
    /// </summary>
    public class clsFileType : ICloneable
    {
        /// <summary>
        /// 2桁のID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 画像拡張子(カンマ区切り、".osc, .stl"など)
        /// </summary>
        [XmlElement("img_extension")]
        public string ImgExtension { get; set; }

        /// <summary>
        /// 画素サイズ[mm]
        /// </summary>
        [XmlElement("pix_width")]
        public double PixWidth { get; set; }

        [XmlElement("pix_height")]
        public double PixHeight { get; set; }

        [XmlElement("detector_type")]
        public List<clsDetectorType> DetectorType { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsFileType()
        {
            Id = "";
            Name = "";
            ImgExtension = "";
            // A file type loaded without pix_width or pix_height keeps 0 here.
            PixWidth = 0;
            PixHeight = 0;
            DetectorType = new List<clsDetectorType>();
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsFileType Clone()
        {
            // DetectorType is cloned element by element, so editing a model in the copy leaves the
            // source model unchanged. A null DetectorType list makes ConvertAll throw.
            return new clsFileType
            {
                Id = this.Id,
                Name = this.Name,
                ImgExtension = this.ImgExtension,
                PixWidth = this.PixWidth,
                PixHeight = this.PixHeight,
                DetectorType = this.DetectorType.ConvertAll(x => x.Clone()),
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// 検出器型式
    /// </summary>
    public class clsDetectorType : ICloneable
    {
        /// <summary>
        /// 4桁のID(ファイル種別ID + 型式コード、"99"はカスタム)
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 画素数
        /// </summary>
        [XmlElement("width")]
        public long Width { get; set; }

        [XmlElement("height")]
        public long Height { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsDetectorType()
        {
            Id = "";
            Name = "";
            Width = 0;
            Height = 0;
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsDetectorType Clone()
        {
            // Only strings and longs, so MemberwiseClone gives a fully separate copy.
            return (clsDetectorType)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
