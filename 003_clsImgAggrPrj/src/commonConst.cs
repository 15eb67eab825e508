using System;

namespace clsImgAggrPrj
{
    /// <summary>
    /// 積算機能の列挙型
    /// </summary>
    public enum emOutputType
    {
        /// <summary>指定なし</summary>
        None = -1,
        /// <summary>4pisinθ/λ[A-1]</summary>
        Q_A_1 = 0,
        /// <summary>4pisinθ/λ</summary>
        Q_nm_1 = 1,
        /// <summary>2sinθ/λ</summary>
        S_A_1 = 2,
        /// <summary>2sinθ/λ[nm-1]</summary>
        S_nm_1 = 3,
        /// <summary>λ/2sinθ [A]</summary>
        d_A = 4,
        /// <summary>λ/2sinθ [nm]</summary>
        d_nm = 5,
        /// <summary>2θ</summary>
        TwoTheta = 6,
        /// <summary>ピクセル相当距離</summary>
        r = 7,
        /// <summary>ピクセルカウント</summary>
        Count = 8,
        NONE = None, NAN = None, UNKNOWN = None, Null = None, none = None, Error = None,
    }

    /// <summary>
    /// Selects whether the counter file is found from its Id or from its file name.
    /// </summary>
    public enum emCounterFileSearch
    {
        None,
        /// <summary>
        /// カウンタIdから決める
        /// </summary>
        Id,
        /// <summary>
        /// ファイル名から決める
        /// </summary>
        Name,
        ID = Id, id = Id, CounterNo = Id, Disturbed = Id, No = Id, Number = Id,
        FileName = Name, File = Name, FilePath = Name, FileNameToCounterData = Name,
    }

    public enum emFileTypeSearch
    {
        None,
        /// <summary>
        /// 名前から決める
        /// </summary>
        Name,
        /// <summary>
        /// Idから決める
        /// </summary>
        Id,
        byTypeId = Id,
    }

    public enum emFacilitySearch
    {
        None,
        /// <summary>
        /// 名前から決める
        /// </summary>
        Name,
        /// <summary>
        /// Idから決める
        /// </summary>
        Id,
        /// <summary>
        /// 拡張子から決める
        /// </summary>
        Extension,
        ID = Id, id = Id, NAME = Name, bySelectName = Name,
    }

    /// <summary>
    /// 各制御タイプ
    /// </summary>
    public enum emSettingType
    {
        /// <summary>
        /// Flag values that can be combined with bitwise OR; All sets all eight bits 0x1 to 0x80.
        /// </summary>
        None = 0,
        /// <summary>
        /// 共通
        /// </summary>
        Common = 0x1,
        /// <summary>
        /// 規格化
        /// </summary>
        Averaging = 0x2,
        /// <summary>
        /// バックグラウンド減算1
        /// </summary>
        Subtract1 = 0x4,
        /// <summary>
        /// バックグラウンド減算2
        /// </summary>
        Subtract2 = 0x8,
        /// <summary>
        /// バックグラウンド減算3
        /// </summary>
        Subtract3 = 0x10,
        /// <summary>
        /// 吸収補正(水)
        /// </summary>
        AbsW = 0x20,
        /// <summary>
        /// 吸収補正(GC)
        /// </summary>
        AbsGc = 0x40,
        /// <summary>
        /// 最大ピーク散乱角制御
        /// </summary>
        Autorun = 0x80,
        /// <summary>
        /// 全て
        /// </summary>
        All = 0xFF,
        STTYPE_BASIC = Common, STTYPE_AVERAGINGS = Averaging, STTYPE_SUBTRACT1 = Subtract1, STTYPE_SUBTRACT2 = Subtract2,
        STTYPE_SUBTRACT3 = Subtract3, STTYPE_ABS_W = AbsW, STTYPE_ABS_GC = AbsGc, STTYPE_AUTORUN = Autorun,
        FileType = Common, Mask = Averaging, Sequential = Subtract2, Sub3 = Subtract3, AbsGC = AbsGc,
    }

    /// <summary>
    /// 規格化の吸収補正タイプ列挙型
    /// </summary>
    public enum emAbsBaseType
    {
        /// <summary>
        /// Must stay in line with AbsW and AbsGc in emSettingType, which are the matching
        /// absorption corrections.
        /// </summary>
        None = 0,
        Water,
        GlassyCarbon,
        NON = None, Absolute = None,
    }
}
