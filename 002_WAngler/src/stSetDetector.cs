/*
 * Holds one detector's settings: id, model, pixel counts across and down, pixel width and height,
 * and image file extension.
 */
namespace WAngler
{
    #region 構造体：検出器情報設定

    /// <summary>
    /// 検出器情報設定の情報を設定する
    /// </summary>
    public struct stSetDetector
    {
        //! 検出器識別コード
        public string sId;

        //! 検出器型式
        public string sModel;

        //! 検出器（イメージング）の画素数（横方向）
        public long lWidth;

        //! 検出器（イメージング）の画素数（縦方向）
        public long lHeight;

        //! 検出器（イメージング）の画素サイズ（幅）
        public double dPxWidth;

        //! 検出器（イメージング）の画素サイズ（高さ）
        public double dPxHeight;

        //! 画像拡張子
        public string sImgExtension;

        /// <summary>
        /// Because this is a struct, new stSetDetector() with no arguments uses the implicit
        /// zeroing constructor, not this one, so its strings are null rather than the empty-string
        /// defaults; passing at least one argument runs this constructor.
        /// </summary>
        public stSetDetector(
              string sEntId = "", string sEntModel = "", long lEntWidth = 0, long lEntHeight = 0
            , double dEntPxWidth = 0, double dEntPxHeight = 0, string sEntExtension = "")
        {
            this.sId = sEntId;
            this.sModel = sEntModel;
            this.lWidth = lEntWidth;
            this.lHeight = lEntHeight;
            this.dPxWidth = dEntPxWidth;
            this.dPxHeight = dEntPxHeight;
            this.sImgExtension = sEntExtension;
        }
    }

    #endregion

}
