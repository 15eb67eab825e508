using System;
using clsImgAggrPrj;

namespace WAngler{
    /// <summary>
    /// 演算結果
    /// </summary>
    public struct stCategoryOutputResult{
        /// <summary>
        /// カテゴリ情報
        /// </summary>
        public emFileCategory emCat;

        /// <summary>
        /// Counterファイル情報
        /// </summary>
        public string sCounterFile;

        /// <summary>
        /// Count Averegeの対象ファイル
        /// </summary>
        public string[] arrFiles;

        /// <summary>
        /// AVerageの結果
        /// </summary>
        public double dAverage;

        /// <summary>
        /// I0Averageの結果
        /// </summary>
        public double dI0Average;

        /// <summary>
        /// I1Averageの結果
        /// </summary>
        public double dI1Average;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="emEntCat">カテゴリ情報</param>
        /// <param name="sEntCounterFile">Counterファイル情報</param>
        /// <param name="arrEntFiles">Count Averegeの対象ファイル</param>
        /// <param name="dEntAve">AVerageの結果</param>
        /// <param name="dEntI0">I0Averageの結果</param>
        /// <param name="dEntI1">I1Averageの結果</param>
        public stCategoryOutputResult(emFileCategory emEntCat=emFileCategory.None, string sEntCounterFile="", string[] arrEntFiles =null, double dEntAve=0, double dEntI0=0, double dEntI1=0) {
            emCat = emEntCat;
            sCounterFile = sEntCounterFile;
            // The given files are copied into a new array, so later changes to the caller's array
            // are not seen.
            arrFiles = null;
            if (arrEntFiles != null) {
                arrFiles = new string[arrEntFiles.Length];
                Array.Copy(arrEntFiles, arrFiles, arrEntFiles.Length);
            }
            dAverage = dEntAve;
            dI0Average = dEntI0;
            dI1Average = dEntI1;
        }
    }
}
