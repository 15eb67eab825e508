/*
 * Defines the object model that XmlSerializer maps to and from config.xml. clsConfig is the root
 * and holds detector, calibration, mask, aggregation, normalization, counter, subtraction,
 * absolute-intensity and autorun settings, with small nested classes for the grouped parts.
 * Parameterless constructors fill strings with "" and reference members with new objects, so
 * elements absent from a file leave non-null defaults. Clone runs through the copy constructor. It
 * gives the copy its own nested objects and lists, except the range elements, which stay shared.
 * getCounterFilePath turns a counter number into a path by searching CounterFiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace clsImgAggrPrj
{
    /// <summary>
    /// 処理単位(ビットフラグ、3は両方)
    /// </summary>
    public enum emProcess
    {
        /// <summary>
        /// No bit set: with ProcessAll holding these values as bits, 0 selects neither unit.
        /// </summary>
        None = 0,
        /// <summary>
        /// Bit value 1. It can be combined with Average: ProcessAll = 3 means 1 | 2, so both bits
        /// are set.
        /// </summary>
        Indiv = 1,
        /// <summary>
        /// Bit value 2, which does not overlap Indiv; ProcessAll = 2 tests true for this bit only.
        /// </summary>
        Average = 2,
    }

    /// <summary>
    /// config.xml用クラス
    /// </summary>
    [XmlRoot("config")]
    public class clsConfig : ICloneable
    {
        // 検出器
        [XmlElement("file_type")]
        public string FileType { get; set; }

        [XmlElement("detector_type")]
        public string DetectorType { get; set; }

        [XmlElement("img_extension")]
        public string ImgExtension { get; set; }

        [XmlElement("pix_width")]
        public double PixWidth { get; set; }

        [XmlElement("pix_height")]
        public double PixHeight { get; set; }

        [XmlElement("img_width")]
        public long ImgWidth { get; set; }

        [XmlElement("img_height")]
        public long ImgHeight { get; set; }

        // 較正
        [XmlElement("center")]
        public PointF Center;

        [XmlElement("wave_length")]
        public double WaveLength { get; set; }

        [XmlElement("distance")]
        public double Distance { get; set; }

        [XmlElement("calibrant")]
        public string Calibrant { get; set; }

        /// <summary>
        /// 起動時にキャリブラントから設定(保存しない)
        /// </summary>
        [XmlIgnore]
        public double d { get; set; }

        /// <summary>
        /// The property name and the XML element name differ: this value is written as
        /// tilts_horizontal. Renaming the property keeps saved files readable, but changing the
        /// attribute text does not.
        /// </summary>
        [XmlElement("tilts_horizontal")]
        public double SlopeH { get; set; }

        [XmlElement("tilts_vertical")]
        public double SlopeV { get; set; }

        // マスク
        [XmlElement("mask_flg")]
        public int MaskFlg { get; set; }

        [XmlElement("mask_file")]
        public string MaskFile { get; set; }

        // 積算
        [XmlElement("input_folder")]
        public string InputFolder { get; set; }

        [XmlElement("output_folder")]
        public string OutputFolder { get; set; }

        /// <summary>
        /// emProcessのビット
        /// </summary>
        [XmlElement("process_all")]
        public int ProcessAll { get; set; }

        [XmlElement("process_all_name")]
        public string ProcessAllName { get; set; }

        /// <summary>
        /// emOutputTypeの値
        /// </summary>
        [XmlElement("output_type")]
        public int OutputType { get; set; }

        /// <summary>
        /// XmlElement on a List makes each item its own range element directly under config, with
        /// no wrapping list element. The same holds for the other list members below.
        /// </summary>
        [XmlElement("range")]
        public List<clsRangeSpecification> Range { get; set; }

        // 規格化
        [XmlElement("normalize")]
        public clsNormalizeInfo Normalize { get; set; }

        [XmlElement("norm_col")]
        public string NormCol { get; set; }

        // 施設・カウンタ
        [XmlElement("facility_id")]
        public string FacilityId { get; set; }

        [XmlElement("col0")]
        public string Col0 { get; set; }

        [XmlElement("col1")]
        public string Col1 { get; set; }

        /// <summary>
        /// Each entry pairs a counter number with a file path; getCounterFilePath searches this
        /// list.
        /// </summary>
        [XmlElement("counter_file")]
        public List<clsCounterFileItem> CounterFiles { get; set; }

        [XmlElement("category")]
        public List<clsCategoryItem> Categories { get; set; }

        [XmlElement("cell")]
        public clsSubtractFile Cell { get; set; }

        [XmlElement("background")]
        public clsSubtractFile Background { get; set; }

        // 変換係数
        [XmlElement("conversion_factor")]
        public double ConversionFactor { get; set; }

        /// <summary>
        /// emAbsBaseTypeの値
        /// </summary>
        [XmlElement("conversion_factor_type")]
        public int ConversionFactorType { get; set; }

        // Dat平均・差分1
        [XmlElement("dat_average_input_folder")]
        public string DatAverageInputFolder { get; set; }

        [XmlElement("dat_average_output_folder")]
        public string DatAverageOutputFolder { get; set; }

        [XmlElement("sub1_output_folder")]
        public string Sub1OutputFolder { get; set; }

        [XmlElement("sub1_background")]
        public clsSubtractFile Sub1Background { get; set; }

        [XmlElement("sub1_sample")]
        public List<clsSubtractFile> Sub1Samples { get; set; }

        // 差分2
        [XmlElement("sub2_output_folder")]
        public string Sub2OutputFolder { get; set; }

        [XmlElement("use_psv")]
        public int UsePsv { get; set; }

        [XmlElement("phi")]
        public double Phi { get; set; }

        [XmlElement("psv")]
        public double Psv { get; set; }

        // 差分3
        [XmlElement("sub3_output_folder")]
        public string Sub3OutputFolder { get; set; }

        [XmlElement("sub3_sample_counter_no")]
        public string Sub3SampleCounterNo { get; set; }

        [XmlElement("sub3_sample")]
        public List<clsSubtractFile> Sub3Samples { get; set; }

        // 絶対強度
        [XmlElement("abs_w_cell_file")]
        public string AbsWCellFile { get; set; }

        [XmlElement("abs_w_water_file")]
        public string AbsWWaterFile { get; set; }

        [XmlElement("abs_gc_air_file")]
        public string AbsGcAirFile { get; set; }

        [XmlElement("abs_gc_gc_file")]
        public string AbsGcGcFile { get; set; }

        // オートラン
        [XmlElement("autorun")]
        public clsAutorunInfo Autorun { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsConfig()
        {
            // Strings start as "" and reference members as new objects, so code reading a fresh or
            // partly loaded config need not test for null. Numeric settings and flags stay at 0.
            FileType = "";
            DetectorType = "";
            ImgExtension = "";
            Center = new PointF();
            Calibrant = "";
            MaskFile = "";
            InputFolder = "";
            OutputFolder = "";
            ProcessAllName = "";
            Range = new List<clsRangeSpecification>();
            Normalize = new clsNormalizeInfo();
            NormCol = "";
            FacilityId = "";
            Col0 = "";
            Col1 = "";
            CounterFiles = new List<clsCounterFileItem>();
            Categories = new List<clsCategoryItem>();
            Cell = new clsSubtractFile();
            Background = new clsSubtractFile();
            DatAverageInputFolder = "";
            DatAverageOutputFolder = "";
            Sub1OutputFolder = "";
            Sub1Background = new clsSubtractFile();
            Sub1Samples = new List<clsSubtractFile>();
            Sub2OutputFolder = "";
            Sub3OutputFolder = "";
            Sub3SampleCounterNo = "";
            Sub3Samples = new List<clsSubtractFile>();
            AbsWCellFile = "";
            AbsWWaterFile = "";
            AbsGcAirFile = "";
            AbsGcGcFile = "";
            Autorun = new clsAutorunInfo();
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="src">コピー元</param>
        public clsConfig(clsConfig src)
        {
            // Scalars and strings are assigned directly. Strings are immutable, so the copy's
            // values can still be changed without affecting src.
            FileType = src.FileType;
            DetectorType = src.DetectorType;
            ImgExtension = src.ImgExtension;
            PixWidth = src.PixWidth;
            PixHeight = src.PixHeight;
            ImgWidth = src.ImgWidth;
            ImgHeight = src.ImgHeight;
            // Center is rebuilt from X and Y, so the copy gets its own point value.
            Center = new PointF(src.Center.X, src.Center.Y);
            WaveLength = src.WaveLength;
            Distance = src.Distance;
            Calibrant = src.Calibrant;
            // d is XmlIgnore and is set at startup rather than read from the file. It is copied
            // explicitly here so a clone keeps the computed value without setting it again.
            d = src.d;
            SlopeH = src.SlopeH;
            SlopeV = src.SlopeV;
            MaskFlg = src.MaskFlg;
            MaskFile = src.MaskFile;
            InputFolder = src.InputFolder;
            OutputFolder = src.OutputFolder;
            ProcessAll = src.ProcessAll;
            ProcessAllName = src.ProcessAllName;
            OutputType = src.OutputType;
            // 範囲指定の要素は共有する
            Range = (null == src.Range) ? null : new List<clsRangeSpecification>(src.Range);
            // Nested objects are cloned rather than shared. A null member in src stays null in the
            // copy instead of throwing.
            Normalize = (null == src.Normalize) ? null : src.Normalize.Clone();
            NormCol = src.NormCol;
            FacilityId = src.FacilityId;
            Col0 = src.Col0;
            Col1 = src.Col1;
            // ConvertAll builds a new list with a clone of each item, so adding, removing or
            // editing entries in the copy leaves src unchanged. A null item inside the list makes
            // x.Clone() throw.
            CounterFiles = (null == src.CounterFiles) ? null : src.CounterFiles.ConvertAll(x => x.Clone());
            Categories = (null == src.Categories) ? null : src.Categories.ConvertAll(x => x.Clone());
            // Subtraction files go through copySubtractFile: a null source stays null and a
            // present one becomes a new instance.
            Cell = copySubtractFile(src.Cell);
            Background = copySubtractFile(src.Background);
            ConversionFactor = src.ConversionFactor;
            ConversionFactorType = src.ConversionFactorType;
            DatAverageInputFolder = src.DatAverageInputFolder;
            DatAverageOutputFolder = src.DatAverageOutputFolder;
            Sub1OutputFolder = src.Sub1OutputFolder;
            Sub1Background = copySubtractFile(src.Sub1Background);
            // copySubtractFile is passed as the ConvertAll converter. Null entries in the sample
            // lists therefore come through as null, unlike null entries in CounterFiles or
            // Categories above.
            Sub1Samples = (null == src.Sub1Samples) ? null : src.Sub1Samples.ConvertAll(copySubtractFile);
            Sub2OutputFolder = src.Sub2OutputFolder;
            UsePsv = src.UsePsv;
            Phi = src.Phi;
            Psv = src.Psv;
            Sub3OutputFolder = src.Sub3OutputFolder;
            Sub3SampleCounterNo = src.Sub3SampleCounterNo;
            Sub3Samples = (null == src.Sub3Samples) ? null : src.Sub3Samples.ConvertAll(copySubtractFile);
            AbsWCellFile = src.AbsWCellFile;
            AbsWWaterFile = src.AbsWWaterFile;
            AbsGcAirFile = src.AbsGcAirFile;
            AbsGcGcFile = src.AbsGcGcFile;
            Autorun = (null == src.Autorun) ? null : src.Autorun.Clone();
        }

        /// <summary>
        /// Static so it can serve directly as a ConvertAll converter. It returns null for null
        /// input; otherwise it builds a new object from File, Conc and Multi.
        /// </summary>
        private static clsSubtractFile copySubtractFile(clsSubtractFile src)
        {
            return (null == src) ? null : new clsSubtractFile(src.File, src.Conc, src.Multi);
        }

        /// <summary>
        /// カウンタ番号からカウンタファイルのパスを取得
        /// </summary>
        /// <param name="counterNo">カウンタ番号("01"など)</param>
        /// <returns>パス(無い場合は"")</returns>
        public string getCounterFilePath(string counterNo)
        {
            // Starts as "" so callers get an empty string, never null, when CounterFiles is null
            // or has no matching number.
            string sRet = "";
            if (null != CounterFiles)
            {
                for (int i = 0; i < CounterFiles.Count; i++)
                {
                    // String == is an exact, case-sensitive comparison, so "01" does not match
                    // "1". The loop breaks on the first match, so a later entry with the same
                    // number is never returned.
                    if (CounterFiles[i].No == counterNo)
                    {
                        sRet = CounterFiles[i].File;
                        break;
                    }
                }
            }

            return sRet;
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsConfig Clone()
        {
            // Delegates to the copy constructor, so how deep the copy goes is decided there.
            return new clsConfig(this);
        }

        /// <summary>
        /// The explicit ICloneable version returns the same copy typed as object. Callers holding a
        /// clsConfig reference get the typed Clone instead.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// 規格化設定
    /// </summary>
    public class clsNormalizeInfo
    {
        [XmlElement("norm_flg")]
        public int NormFlg { get; set; }

        [XmlElement("use_factor")]
        public int UseFactor { get; set; }

        [XmlElement("multiplier")]
        public double Multiplier { get; set; }

        [XmlElement("sample_thickness")]
        public double SampleThickness { get; set; }

        [XmlElement("sub_dark")]
        public int SubDark { get; set; }

        [XmlElement("use_dark_count")]
        public int UseDarkCount { get; set; }

        [XmlElement("dark_factor")]
        public double DarkFactor { get; set; }

        [XmlElement("sample_counter_no")]
        public string SampleCounterNo { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsNormalizeInfo()
        {
            // Multiplier starts at 1 and SampleThickness at 0.1 rather than 0. NormFlg, UseFactor,
            // SubDark, UseDarkCount and DarkFactor stay 0.
            Multiplier = 1;
            SampleThickness = 0.1;
            SampleCounterNo = "";
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsNormalizeInfo Clone()
        {
            // Every member is a number or a string, so the shallow MemberwiseClone already gives
            // an independent copy.
            return (clsNormalizeInfo)MemberwiseClone();
        }
    }

    /// <summary>
    /// オートラン設定
    /// </summary>
    public class clsAutorunInfo
    {
        /// <summary>
        /// emAutorunModeの値
        /// </summary>
        [XmlElement("mode")]
        public int Mode { get; set; }

        [XmlElement("point")]
        public double Point { get; set; }

        [XmlElement("refine_prefix")]
        public string RefinePrefix { get; set; }

        [XmlElement("output_folder")]
        public string OutputFolder { get; set; }

        [XmlElement("sample_counter_no")]
        public string SampleCounterNo { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsAutorunInfo()
        {
            RefinePrefix = "";
            OutputFolder = "";
            SampleCounterNo = "";
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsAutorunInfo Clone()
        {
            // Only numbers and strings, so MemberwiseClone fully separates the copy from the
            // source.
            return (clsAutorunInfo)MemberwiseClone();
        }
    }

    /// <summary>
    /// カウンタファイル(番号とパス)
    /// </summary>
    public class clsCounterFileItem
    {
        [XmlElement("no")]
        public string No { get; set; }

        [XmlElement("file")]
        public string File { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCounterFileItem()
        {
            No = "";
            File = "";
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsCounterFileItem Clone()
        {
            // Both members are strings, so MemberwiseClone is enough for an independent copy.
            return (clsCounterFileItem)MemberwiseClone();
        }
    }

    /// <summary>
    /// カテゴリー(Dark、Air、Cell、Background…)のファイル一覧
    /// </summary>
    public class clsCategoryItem
    {
        [XmlElement("type")]
        public string Type { get; set; }

        [XmlElement("counter_no")]
        public string CounterNo { get; set; }

        [XmlElement("file")]
        public List<string> File { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCategoryItem()
        {
            Type = "";
            CounterNo = "";
            File = new List<string>();
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsCategoryItem Clone()
        {
            // File is a list, so it is copied into a new list; MemberwiseClone would leave the
            // original and the copy sharing one list. A null File stays null.
            return new clsCategoryItem
            {
                Type = this.Type,
                CounterNo = this.CounterNo,
                File = (null == this.File) ? null : new List<string>(this.File),
            };
        }
    }

    /// <summary>
    /// system.xmlのcustom_func(ツールメニューから起動するプログラム)
    /// </summary>
    public class clsCustomFuncItem
    {
        [XmlElement("menu")]
        public string Menu { get; set; }

        /// <summary>
        /// プログラムフォルダからの相対パス
        /// </summary>
        [XmlElement("exe")]
        public string Exe { get; set; }

        [XmlElement("args")]
        public string Args { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCustomFuncItem()
        {
            // Strings start as "" so a custom_func entry with missing elements yields empty
            // values, not null.
            Menu = "";
            Exe = "";
            Args = "";
        }
    }
}
