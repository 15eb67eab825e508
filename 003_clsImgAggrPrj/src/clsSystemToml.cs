/*
 * Defines three settings containers, for calibration, system and linkage values, whose public
 * members are mapped to element names by XmlSerializer attributes. Each constructor sets defaults.
 * XmlSerializer creates the object with that constructor before filling in the elements it finds,
 * so values absent from the input keep those defaults. Each class offers a typed Clone plus an
 * explicit ICloneable.Clone that returns the same copy as object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace clsImgAggrPrj
{
    /// <summary>
    /// calibration.toml用クラス
    /// </summary>
    [XmlRoot("calibration")]
    public class clsCalibration : ICloneable
    {
        /// <summary>
        /// Center is a public field, not a property; XmlSerializer still writes it as a "center"
        /// element holding X and Y.
        /// </summary>
        [XmlElement("center")]
        public PointF Center;

        [XmlElement("wave_length")]
        public double WaveLength { get; set; }

        [XmlElement("distance")]
        public double Distance { get; set; }

        [XmlElement("calibrant")]
        public string Calibrant { get; set; }

        /// <summary>
        /// d is left out of serialization, so it stays 0 after loading, while Clone still copies
        /// it.
        /// </summary>
        [XmlIgnore]
        public double d { get; set; }

        [XmlElement("tilts_horizontal")]
        public double SlopeH { get; set; }

        [XmlElement("tilts_vertical")]
        public double SlopeV { get; set; }

        [XmlElement("file_type")]
        public string FileType { get; set; }

        [XmlElement("pix_width")]
        public double PixWidth { get; set; }

        [XmlElement("pix_height")]
        public double PixHeight { get; set; }

        [XmlElement("detector_type")]
        public string DetectorType { get; set; }

        [XmlElement("img_extension")]
        public string ImgExtension { get; set; }

        [XmlElement("img_width")]
        public long ImgWidth { get; set; }

        [XmlElement("img_height")]
        public long ImgHeight { get; set; }

        [XmlElement("sector")]
        public int Sector { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCalibration()
        {
            // PointF() is (0, 0), and the strings start empty rather than null.
            Center = new PointF();
            WaveLength = 0;
            Distance = 0;
            Calibrant = "";
            d = 0;
            SlopeH = 0;
            SlopeV = 0;
            FileType = "";
            PixWidth = 0;
            PixHeight = 0;
            DetectorType = "";
            ImgExtension = "";
            ImgWidth = 0;
            ImgHeight = 0;
            Sector = 0;
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsCalibration Clone()
        {
            // A new PointF is built from X and Y; every other member is a number or a string, so
            // the copy shares nothing changeable with the source.
            return new clsCalibration
            {
                Center = new PointF(this.Center.X, this.Center.Y),
                WaveLength = this.WaveLength,
                Distance = this.Distance,
                Calibrant = this.Calibrant,
                d = this.d,
                SlopeH = this.SlopeH,
                SlopeV = this.SlopeV,
                FileType = this.FileType,
                PixWidth = this.PixWidth,
                PixHeight = this.PixHeight,
                DetectorType = this.DetectorType,
                ImgExtension = this.ImgExtension,
                ImgWidth = this.ImgWidth,
                ImgHeight = this.ImgHeight,
                Sector = this.Sector,
            };
        }

        /// <summary>
        /// Explicit implementation, so callers holding the class type get the typed Clone and
        /// ICloneable users get the same copy as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }


    /// <summary>
    /// system.toml用クラス
    /// </summary>
    [XmlRoot("system")]
    public class clsSystemConfig : ICloneable
    {
        [XmlElement("previous_setting")]
        public int PreviousSetting { get; set; }

        [XmlElement("previous_setting_type")]
        public int PreviousSettingType { get; set; }

        [XmlElement("syslog_path")]
        public string SysLogPath { get; set; }

        [XmlElement("syslog_del_flg")]
        public int SysLogDelFlg { get; set; }

        [XmlElement("syslog_del_days")]
        public int SysLogDelDays { get; set; }

        [XmlElement("auto_cycle")]
        public int AutoCycle { get; set; }

        [XmlElement("autorg_exe")]
        public string AutorgExe { get; set; }

        [XmlElement("analysis_max_plot")]
        public int AnalysisMaxPlot { get; set; }

        [XmlElement("guinier_min_pt")]
        public int GuinierMinPt { get; set; }

        [XmlElement("guinier_view_min")]
        public double GuinierViewMin { get; set; }

        [XmlElement("guinier_view_max")]
        public double GuinierViewMax { get; set; }

        [XmlElement("pix_pitch")]
        public string PixPitch { get; set; }

        [XmlElement("img_margin_width")]
        public int ImgMarginWidth { get; set; }

        [XmlElement("img_margin_height")]
        public int ImgMarginHeight { get; set; }

        [XmlElement("linkage_file_split")]
        public int LinkageFileSplit { get; set; }

        [XmlElement("linkage_ave_interval")]
        public int LinkageAveInterval { get; set; }

        [XmlElement("linkage_chart_width")]
        public int LinkageChartWidth { get; set; }

        [XmlElement("linkage_chart_height")]
        public int LinkageChartHeight { get; set; }

        [XmlElement("linkage_timeout")]
        public int LinkageTimeout { get; set; }

        [XmlElement("linkage_absorb_range")]
        public string LinkageAbsorbRange { get; set; }

        [XmlElement("linkage_autorg")]
        public int LinkageAutorg { get; set; }

        /// <summary>
        /// With XmlElement on a list, each entry is written as its own repeated custom_func
        /// element, with no wrapper element around them.
        /// </summary>
        [XmlElement("custom_func")]
        public List<clsCustomFuncItem> CustomFunc { get; set; }

        [XmlElement("adoption_threshold")]
        public double AdoptionThreshold { get; set; }

        [XmlElement("adoption_Detail_output")]
        public int AdoptionDetailOutput { get; set; }

        [XmlElement("debug")]
        public string Debug { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsSystemConfig()
        {
            // LinkageFileSplit, LinkageChartWidth, LinkageChartHeight and AdoptionDetailOutput are
            // not set here, so they start at 0. PreviousSettingType starts at 0xFF, which is 255.
            PreviousSetting = 1;
            PreviousSettingType = 0xFF;
            SysLogPath = "";
            SysLogDelFlg = 1;
            SysLogDelDays = 30;
            AutoCycle = 15000;
            AutorgExe = "";
            AnalysisMaxPlot = 300;
            GuinierMinPt = 10;
            GuinierViewMin = 0;
            GuinierViewMax = 0.005;
            // PixPitch and LinkageAbsorbRange are stored as comma-separated text, not as numbers.
            PixPitch = "5, -3";
            ImgMarginWidth = 500;
            ImgMarginHeight = 500;
            LinkageAveInterval = 5000;
            LinkageTimeout = 90000;
            LinkageAbsorbRange = "199.0,1000.0";
            LinkageAutorg = 0;
            // A fresh empty list, so CustomFunc is not null after construction.
            CustomFunc = new List<clsCustomFuncItem>();
            AdoptionThreshold = 0;
            Debug = "";
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsSystemConfig Clone()
        {
            // Copies every property, including the four that have no constructor default.
            // CustomFunc gets a new list holding the same entries, so adding or removing entries
            // on the clone leaves the source list unchanged.
            return new clsSystemConfig
            {
                PreviousSetting = this.PreviousSetting,
                PreviousSettingType = this.PreviousSettingType,
                SysLogPath = this.SysLogPath,
                SysLogDelFlg = this.SysLogDelFlg,
                SysLogDelDays = this.SysLogDelDays,
                AutoCycle = this.AutoCycle,
                AutorgExe = this.AutorgExe,
                AnalysisMaxPlot = this.AnalysisMaxPlot,
                GuinierMinPt = this.GuinierMinPt,
                GuinierViewMin = this.GuinierViewMin,
                GuinierViewMax = this.GuinierViewMax,
                PixPitch = this.PixPitch,
                ImgMarginWidth = this.ImgMarginWidth,
                ImgMarginHeight = this.ImgMarginHeight,
                LinkageFileSplit = this.LinkageFileSplit,
                LinkageAveInterval = this.LinkageAveInterval,
                LinkageChartWidth = this.LinkageChartWidth,
                LinkageChartHeight = this.LinkageChartHeight,
                LinkageTimeout = this.LinkageTimeout,
                LinkageAbsorbRange = this.LinkageAbsorbRange,
                LinkageAutorg = this.LinkageAutorg,
                CustomFunc = new List<clsCustomFuncItem>(this.CustomFunc),
                AdoptionThreshold = this.AdoptionThreshold,
                AdoptionDetailOutput = this.AdoptionDetailOutput,
                Debug = this.Debug,
            };
        }

        /// <summary>
        /// Same explicit pattern as in clsCalibration: ICloneable users receive the typed copy as
        /// object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// linkage.toml用クラス
    /// </summary>
    [XmlRoot("linkage")]
    public class clsLinkageConfig : ICloneable
    {
        /// <summary>
        /// The only setting is the background file name, which starts as an empty string.
        /// </summary>
        [XmlElement("background_file")]
        public string BackgroundFile { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsLinkageConfig()
        {
            BackgroundFile = "";
        }

        /// <summary>
        /// cloneメソッド
        /// </summary>
        /// <returns></returns>
        public clsLinkageConfig Clone()
        {
            // The copy carries over the single string.
            return new clsLinkageConfig
            {
                BackgroundFile = this.BackgroundFile,
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

    }


}
