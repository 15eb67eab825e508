
/*
 * Declares two public value types: flags for linking external executables, and settings for
 * automatic calibration refinement. Both are plain field holders whose constructors copy each
 * argument into the matching field.
 */
namespace WAngler
{
    #region WAnglerアプリケーション定義のプロパティ：

    #region 他の実行ファイルをリンケージするためのアプリケーション
    public struct stLinkageExternalExe
    {
        // リンクフラグ
        public bool bLinkageGnuplot;
        public bool bLinkageAtsas;
        public bool bLinkageAutorgKek;

        /// <summary>
        /// Every flag defaults to false, so only the links to enable need to be passed.
        /// </summary>
        public stLinkageExternalExe(bool bGnuplot = false, bool bAtsas = false, bool bAutorgKek = false)
        {
            this.bLinkageGnuplot = bGnuplot;
            this.bLinkageAtsas = bAtsas;
            this.bLinkageAutorgKek = bAutorgKek;
        }
    }
    #endregion

    #region キャリブレーションの自動リファインメント用の情報

    //! 自動リファインメント用の情報を格納する構造体
    public struct stRefineCalibrantInfo
    {
        // 自動リファインメントを実施するかどうか
        public bool bEnable;

        public int n;

        public double d;

        public int iWidth;

        public double dRate;

        /// <summary>
        /// Requires all five values; the constructor does no range checking.
        /// </summary>
        public stRefineCalibrantInfo(bool enabled, int n, double d, int width, double rate)
        {
            this.bEnable = enabled;
            this.n = n;
            this.d = d;
            this.iWidth = width;
            this.dRate = rate;
        }
    }

    #endregion

    #endregion

}
