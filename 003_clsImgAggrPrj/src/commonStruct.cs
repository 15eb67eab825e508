using System.Drawing;

namespace clsImgAggrPrj
{
    /// <summary>
    /// ガウスフィッティングの初期パラサーバ
    /// </summary>
    public struct stGnuFitDefInfo
    {
        /// <summary>
        /// 推定の有効性
        /// </summary>
        public bool bEnabled;
        /// <summary>
        /// 推定開始位置
        /// </summary>
        public int iMinIdx;
        /// <summary>
        /// 推定終了位置
        /// </summary>
        public int iMaxIdx;
        /// <summary>
        /// カウント数
        /// </summary>
        public double dDefPeak;
        /// <summary>
        /// 位置距離
        /// </summary>
        public double dDefPkIdx;
        /// <summary>
        /// σの初期推定値
        /// </summary>
        public double dDefHalfDist;
    }

    /// <summary>
    /// イメージアドレステーブルの構造体情報
    /// </summary>
    public struct stImageInfo
    {
        /// <summary>
        /// 先頭から数えた通し番号
        /// </summary>
        public int i;
        /// <summary>
        /// 有効黒点
        /// </summary>
        public bool bEnabled;
        /// <summary>
        /// ピクセル位置
        /// </summary>
        public Point pPos;
        /// <summary>
        /// 強度
        /// </summary>
        public double dValue;
    }

    /// <summary>
    /// 点情報の構造体
    /// </summary>
    public struct stPointInfo
    {
        /// <summary>
        /// 位置情報１次
        /// </summary>
        public double dValX;
        /// <summary>
        /// 位置情報２次
        /// </summary>
        public double dValY;
        /// <summary>
        /// 強度
        /// </summary>
        public double dValLogY;

        /// <summary>
        /// Powers of dValX and products with dValLogY, kept as accumulated terms for a
        /// least-squares quadratic fit of log intensity.
        /// </summary>
        public double dValX4;

        public double dValX3;

        public double dValX2;

        public double dValX2LogY;

        public double dValXLogY;

        /// <summary>
        /// The source pixel of this sample.
        /// </summary>
        public Point pPos;

    }

    /// <summary>
    /// リネームの変換テーブルの文字列情報
    /// </summary>
    public struct stSpellFix
    {
        /// <summary>
        /// ファイル名称
        /// </summary>
        public string sFileName;

        /// <summary>
        /// DevideImagesArrange リネーム文字列を利用するか
        /// </summary>
        public bool bTag;

        /// <summary>
        /// 修正後文言
        /// </summary>
        public string sFix;

        /// <summary>
        /// “_ver"の前に書かれた文言、（全ファイル対象のため）
        /// </summary>
        public string sMiss;
    }

    /// <summary>
    /// ピークの構造体
    /// </summary>
    public struct stSurveyPeak
    {
        /// <summary>
        /// スロープのピクセル距離
        /// </summary>
        public double d;
        /// <summary>
        /// スロープの角度
        /// </summary>
        public double dAngle;
        /// <summary>
        /// 有効ピークの有効性
        /// </summary>
        public bool bExist;
        /// <summary>
        /// 有効ピークの情報
        /// </summary>
        public stImageInfo stPeak;
    }
}
