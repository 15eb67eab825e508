/*
 * Shared state and file loading for the subtraction calculations. It keeps the background, cell
 * and sample data files with their multipliers, the conversion factor, the last computed data and
 * the last error. Each set method loads one file into a clsSubtractFileInfo. A file with no data
 * points counts as a failure: the file object's message is copied into ErrMsg and the field is
 * left null. Derived classes call setSampleInfo from their own subtract method and replace the
 * data list only when the whole calculation succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{


    #region "クラス"| "引算ベースCLS"
    /// <summary>
    /// 引算処理ベースクラス
    /// </summary>
    public class clsSubtractBaseFunc
    {
        /// <summary>引算タイプ</summary>
        protected emSubtractType m_emType;
        /// <summary>入力ファイル情報</summary>
        protected emAbsBaseType m_emCfType;
        /// <summary>出力ファイルタイプ</summary>
        protected emOutputType m_emOutput;

        /// <summary>自由に倍率を掛ける処理 バッファ</summary>
        protected double m_dConversionFactor = 1.0;
        /// <summary>引算データリスト</summary>
        protected List<clsDatDataParam> m_arrDataParam = new List<clsDatDataParam>();
        /// <summary>エラーメッセージ</summary>
        protected List<string> m_arrErrFile = new List<string>();
        /// <summary>エラー</summary>
        protected string m_sErrMsg = "";


        /// <summary>ベースファイル情報</summary>
        protected clsSubtractFileInfo m_cBackground = null;
        /// <summary>ベースファイル情報 ゲッター、セッター</summary>
        public clsSubtractFileInfo Background
        {
            get { return m_cBackground; }
            // Assigning here skips the empty-data check that setBackgroundInfo performs.
            set { m_cBackground = value; }
        }
        /// <summary>セルファイル情報</summary>
        protected clsSubtractFileInfo m_cCell = null;
        /// <summary>セルファイル情報 ゲッター、セッター</summary>
        public clsSubtractFileInfo Cell
        {
            // Only read by the derived subtract methods when their UseCell flag is set.
            get { return m_cCell; }
            set { m_cCell = value; }
        }
        /// <summary>試料ファイル情報</summary>
        protected clsSubtractFileInfo m_cSample = null;
        /// <summary>試料ファイル情報 ゲッター、セッター</summary>
        public clsSubtractFileInfo Sample
        {
            get { return m_cSample; }
            set { m_cSample = value; }
        }

        /// <summary>自由に倍率を掛ける処理 ゲッター、セッター</summary>
        public double ConversionFactor
        {
            // Derived constructors overwrite the 1.0 default, and their subtract methods divide
            // both output columns by this value.
            get { return m_dConversionFactor; }
            set { m_dConversionFactor = value; }
        }
        /// <summary>引算データリスト ゲッター</summary>
        public clsDatDataParam[] Data
        {
            // Each read copies the list into a new array, so callers cannot change the stored list
            // through it, though the point objects are shared.
            get { return m_arrDataParam.ToArray(); }
        }
        /// <summary>エラーメッセージ ゲッター</summary>
        public string[] ErrFile
        {
            get { return m_arrErrFile.ToArray(); }
        }
        /// <summary>エラー ゲッター</summary>
        public string ErrMsg
        {
            get { return m_sErrMsg; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="emType">引算タイプ</param>
        /// <param name="emCfType">入力ファイル情報</param>
        /// <param name="emOutput">出力ファイルタイプ</param>
        public clsSubtractBaseFunc(emSubtractType emType, emAbsBaseType emCfType, emOutputType emOutput)
        {
            m_emType = emType;
            m_emCfType = emCfType;
            m_emOutput = emOutput;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~clsSubtractBaseFunc()
        {
            m_cBackground = null;
            m_cCell = null;
            m_cSample = null;
            m_arrDataParam = null;
            GC.Collect();
        }

        /// <summary>
        /// Baseセット
        /// </summary>
        /// <param name="sFile">ファイル名</param>
        /// <param name="dMulti">掛け算倍率</param>
        /// <returns>成否</returns>
        public bool setBackgroundInfo(string sFile, double dMulti)
        { 
            bool bRet = true;
            // The background and the cell are loaded with -1 as the concentration. Only the sample
            // gets a real concentration.
            m_cBackground = new clsSubtractFileInfo(sFile, -1, dMulti);
            // A failed load replaces any earlier background with null, so the previous file is not
            // kept.
            if (m_cBackground.Data.Count() == 0)
            {
                m_sErrMsg = m_cBackground.ErrMsg;
                bRet = false;
                m_cBackground = null;
            }
            return bRet;
        }
       
        /// <summary>
        /// Cellセット
        /// </summary>
        /// <param name="sFile">ファイル名</param>
        /// <param name="dMulti">掛け算倍率</param>
        /// <returns>成否</returns>
        public bool setCellInfo(string sFile, double dMulti)
        {
            bool bRet = true;
            m_cCell = new clsSubtractFileInfo(sFile, -1, dMulti);
            // As with the background, an empty result clears the earlier cell.
            if (m_cCell.Data.Count() == 0)
            {
                m_sErrMsg = m_cCell.ErrMsg;
                bRet = false;
                m_cCell = null;
            }
            return bRet;
        }

        /// <summary>
        /// Sampleセット
        /// </summary>
        /// <param name="sFile">ファイル名</param>
        /// <param name="dConc">試料濃度</param>
        /// <param name="dMulti">掛け算倍率</param>
        /// <returns>成否</returns>
        public bool setSampleInfo(string sFile, double dConc, double dMulti)
        {
            bool bRet = true;
            // Called by the derived subtractSample methods. On failure, Sample becomes null and
            // ErrMsg takes the file object's message.
            m_cSample = new clsSubtractFileInfo(sFile, dConc, dMulti);
            if (m_cSample.Data.Count() == 0)
            {
                m_sErrMsg = m_cSample.ErrMsg;
                bRet = false;
                m_cSample = null;
            }
            return bRet;
        }
    }
    #endregion
}
