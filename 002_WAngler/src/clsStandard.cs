using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 規格化情報
    /// </summary>
    public class clsStandard
    {
        /// <summary>
        /// 倍率情報
        /// </summary>
        public stStandardFactor[] stFactor;

        /// <summary>
        /// 画像ファイル名
        /// </summary>
        public string sImgName = "";
    }
}
