// fmAutorunSetting.RefineMode is an emMonitorRefine; fmMain reads it under the name emRefineMode.
global using emRefineMode = WAngler.emMonitorRefine;

namespace WAngler
{
    /// <summary>
    /// 解析プロットの種類 (名称は画面・出力に表示、値 - 1 がアイコン番号: Log, Kratky, Guinier)
    /// </summary>
    public enum emAnaPltMode
    {
        None,
        Log,
        Kratky,
        Guinier,
        Normal
    }

    /// <summary>
    /// 処理単位 (名称は .dat の「# Unit:」に出力、値 0～2 で照合)
    /// </summary>
    public enum emProcessUnit
    {
        None,
        Individual,
        AllAverage
    }

    /// <summary>
    /// 自動実行モード (値は config.xml の Autorun.Mode)
    /// </summary>
    public enum emAutorunMode
    {
        None,
        Normal,
        BackSubtract1,
        BackSubtract3,
        PointPick
    }

    /// <summary>
    /// 自動実行の参照ファイル指定方法
    /// </summary>
    public enum emMonitorRefine
    {
        None,
        Prefix
    }

    /// <summary>
    /// 解析プロットの規格化状態
    /// </summary>
    public enum emStdState
    {
        None,
        Factor,
        Scale,
        CNorm
    }

    /// <summary>
    /// カテゴリデータの利用処理
    /// </summary>
    public enum emCategoryMode
    {
        None,
        Average,
        Subtract_2,
        Subtract_3
    }

    /// <summary>
    /// マスク編集の描画ツール
    /// </summary>
    public enum emPaintMode
    {
        None,
        Pen,
        Line,
        Square,
        Circle,
        Polygon,
        Bright,
        Reset
    }

    /// <summary>
    /// 解析プロット設定画面のモード
    /// </summary>
    public enum emSettingMode
    {
        Capture,
        OutData,
        OutResult,
        Range,
        Scale
    }

    /// <summary>
    /// インフォメーション表示の種類
    /// </summary>
    public enum emInformationMode
    {
        CounterFile,
        Subtraction,
        Other
    }

    /// <summary>
    /// 矩形の頂点 (fChkReEditRange の戻り値 1～4 をキャスト)
    /// </summary>
    public enum emDirection
    {
        TopLeft = 1,
        TopRight,
        ButtomLeft,
        ButtomRight
    }

    /// <summary>
    /// 出力データの種類 (名称は出力ファイルの「# Type:」)
    /// </summary>
    public enum emOutputDataType
    {
        None,
        ImgAverage,
        DatAverage,
        Subtract
    }

    /// <summary>
    /// 範囲検索で最大・最小を求める値
    /// </summary>
    public enum emMaxMinType
    {
        None,
        /// <summary>I</summary>
        I,
        /// <summary>I*Q^2</summary>
        IQ2
    }

    /// <summary>
    /// dgvPlotFile の列番号
    /// </summary>
    public enum LIST_PLOT_COL
    {
        CHK = 0
    }

    /// <summary>
    /// setMainScaleParam の場面 (2: 2点キャプチャ範囲)
    /// </summary>
    public enum emMAIN_SCAL_PARAM
    {
        CAP = 2
    }

    /// <summary>
    /// cmbSubDark の項目番号 ("None", "I (Dark)")
    /// </summary>
    public enum emSubDarkItem
    {
        dkAveSub1 = 1
    }

    /// <summary>
    /// fmMain.dgvCategory の列番号
    /// </summary>
    public enum emCategoryDataHeader
    {
        COUNTER = 3
    }

    /// <summary>
    /// I0/I1 列の指定フラグ (recieveColToOtherControl)
    /// </summary>
    public enum emSetColI
    {
        I0 = 0,
        I1 = 1
    }

    /// <summary>
    /// uclSub1Control.dgvBackground の列番号
    /// </summary>
    public enum emBackgroundArrayCell
    {
        Id,
        Unit,
        File,
        Conc,
        Multi
    }

    /// <summary>
    /// uclSub1Control.dgvSample の列番号
    /// </summary>
    public enum emSmplListArray
    {
        Id,
        Unit,
        File,
        Conc,
        Multi
    }

    /// <summary>
    /// uclSub1Control.dgvSample 編集時の列番号
    /// </summary>
    public enum emFlEditArrayCell
    {
        File = 2
    }

    /// <summary>
    /// 1行だけのグリッドの行番号
    /// </summary>
    public enum emRowAssignment
    {
        Top = 0
    }
}
