using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace clsImgAggrPrj
{
    /// <summary>
    /// 平均化範囲に属するファイル
    /// </summary>
    public class clsFileItem
    {
        /// <summary>
        /// 3桁の番号("000"から)
        /// </summary>
        [XmlElement("no")]
        public string No { get; set; }

        [XmlElement("file_name")]
        public string FileName { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsFileItem()
        {
            No = "";
            FileName = "";
        }
    }

    /// <summary>
    /// 平均化範囲の指定
    /// </summary>
    public class clsRangeSpecification
    {
        /// <summary>
        /// 3桁のID("000"から)
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 処理単位(emProcessのビット)
        /// </summary>
        [XmlElement("process")]
        public int Process { get; set; }

        [XmlElement("range_item")]
        public List<clsFileItem> RangeItem { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsRangeSpecification()
        {
            Id = "";
            Name = "";
            Process = (int)emProcess.None;
            RangeItem = new List<clsFileItem>();
        }
    }

    /// <summary>
    /// 減算に使うファイル(濃度、倍率付き)
    /// </summary>
    public class clsSubtractFile
    {
        [XmlElement("file")]
        public string File { get; set; }

        /// <summary>
        /// 濃度
        /// </summary>
        [XmlElement("conc")]
        public double Conc { get; set; }

        /// <summary>
        /// 倍率
        /// </summary>
        [XmlElement("multi")]
        public double Multi { get; set; }

        /// <summary>
        /// コンストラクタ(XmlSerializer用)
        /// </summary>
        public clsSubtractFile()
        {
            File = "";
            Conc = 0;
            Multi = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsSubtractFile(string file, double conc, double multi)
        {
            File = file;
            Conc = conc;
            Multi = multi;
        }
    }

    /// <summary>
    /// datファイルの種類 (emPlotTypeと同じ値)
    /// </summary>
    public enum emDatType
    {
        None = 0,
        Average = 1,
        DatAverage = 2,
        Subtract = 3,
        Analysis = 4,
        Abs = 5,
    }

    /// <summary>
    /// プロットの種類 (emDatTypeと同じ値)
    /// </summary>
    public enum emPlotType
    {
        None = 0,
        ImgAverage = 1,
        DatAverage = 2,
        Subtract = 3,
        AnalysisLn = 4,
        AbsSubtract = 5,
    }

    /// <summary>
    /// プロットのモード
    /// </summary>
    public enum emPlotMode
    {
        None,
        Average,
        Subtract,
    }

    /// <summary>
    /// 減算の種類
    /// </summary>
    public enum emSubtractType
    {
        None,
        Subtract_1,
        Subtract_2,
        Subtract_3,
        DatAverage,
    }

    /// <summary>
    /// メイン画面のタブ(tabMain.SelectedIndexと同じ値)
    /// </summary>
    public enum emTabMainIndex
    {
        Detector = 0,
        Mask = 1,
        Calibration = 2,
        Averaging = 3,
        /// <summary>Dat平均・減算1</summary>
        SubAverage = 4,
        /// <summary>減算2</summary>
        PostSub1 = 5,
        /// <summary>減算3</summary>
        PostSub2 = 6,
        Analysis = 7,
        Subtract_2 = PostSub1,
        Subtract_3 = PostSub2,
    }

    /// <summary>
    /// ファイルのカテゴリ。値はIDと英字ID(1から)に、名前はconfig.xmlのtypeに使われる。
    /// Dark, Air, Cell の後に一つ空けて Background (減算3の行の対応)
    /// </summary>
    public enum emFileCategory
    {
        None = -1,
        Dark = 0,
        Air,
        Cell,
        Water,
        Background,
        Sample,
        Gc,
    }
}
