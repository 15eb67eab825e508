/*
 * Computes a subtracted intensity curve, with an error column, from sample, background and
 * optional cell files, using a three-term scheme that removes the cell from both the sample and
 * the background. The base class loads each file with its multiplier. The background, and the cell
 * when UseCell is set, are loaded before subtractSample. subtractSample loads the sample, pairs
 * the points by index and writes one output point per sample point. Each term is divided by its
 * transmittance and the result by the conversion factor, and the errors are combined in
 * quadrature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 引算処理３項　From SASTool.
    /// </summary>
    public class clsSubtract3Func : clsSubtractBaseFunc
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="emCfType">入力ファイルタイプ</param>
        /// <param name="emOutput">出力ファイルタイプ</param>
        /// <param name="dConversionFactor">自由に倍率を掛ける</param>
        public clsSubtract3Func(emAbsBaseType emCfType, emOutputType emOutput, double dConversionFactor)
            : base(emSubtractType.Subtract_3, emCfType, emOutput)
        {
            // subtractSample multiplies by the reciprocal, so a factor of 4 divides every
            // intensity and error by 4.
            m_dConversionFactor = dConversionFactor;

            // All transmittances start at 0, and each term is divided by its transmittance, so
            // they need real values before subtractSample. The cell transmittance matters only
            // when UseCell is set.
            UseCell = false;
            TransmittanceCell = 0.0;
            TransmittanceBack = 0.0;
            TransmittanceSample = 0.0;
        }

        /// <summary>Cellを使用する　ゲッター、セッター</summary>
        public bool UseCell
        { get;set; }
        /// <summary>Cell Trans ゲッター、セッター</summary>
        public double TransmittanceCell
        { get;set; }
        /// <summary>Back Trans ゲッター、セッター</summary>
        public double TransmittanceBack
        { get;set; }
        /// <summary>Sample Trans ゲッター、セッター</summary>
        public double TransmittanceSample
        { get;set;}


        /// <summary>
        /// 引算処理計算・集計
        /// </summary>
        /// <param name="sSampleFile">試料ファイル名</param>
        /// <param name="dConc">試料濃度</param>
        /// <param name="dMulti">掛け算倍率</param>
        /// <param name="dTransSample">試料のIt/Iで</param>
        /// <returns>成否</returns>
        public bool subtractSample(string sSampleFile, double dConc, double dMulti, double dTransSample)
        {
            bool bRet = false;
            try{
                // When loading the sample fails, the method returns false with the old Data still
                // in place. Check ErrMsg.
                if (setSampleInfo(sSampleFile, dConc, dMulti))
                {
                    // Set before the count checks, so it changes even when the call then fails on
                    // a count mismatch.
                    TransmittanceSample = dTransSample;
                    // Points are paired by index, and the output Col1 comes from the sample.
                    if (m_cBackground.Data.Count() == m_cSample.Data.Count())
                    {
                        if (!this.UseCell || (this.UseCell && (m_cCell.Data.Count() == m_cSample.Data.Count())))
                        {
                            List<clsDatDataParam> arrSubParam = new List<clsDatDataParam>();
                            arrSubParam.Clear();
                            double T1 = 0.0;
                            double T2 = 0.0;

                            double SampI = 0.0;
                            double SampE = 0.0;
                            double BackI = 0.0;
                            double BackE = 0.0;
                            double CellI = 0.0;
                            double CellE = 0.0;

                            // The reciprocal of the conversion factor, applied to both output
                            // columns.
                            double dConvFac = 1.0 / m_dConversionFactor;

                            for (int i = 0; i < m_cSample.Data.Count(); i++)
                            {
                                clsDatDataParam dat = new clsDatDataParam();
                                dat.Col1 = m_cSample.Data[i].Col1;
                                SampI = m_cSample.Data[i].Col2;
                                SampE = m_cSample.Data[i].Col3;
                                BackI = m_cBackground.Data[i].Col2;
                                BackE = m_cBackground.Data[i].Col3;

                                if (this.UseCell)
                                {
                                    CellI = m_cCell.Data[i].Col2;
                                    CellE = m_cCell.Data[i].Col3;
                                }

                                // カラム２：寄与した和
                                // 寄与１
                                T1 = SampI * m_cSample.Multi;
                                T1 = T1 / TransmittanceSample;
                                // 寄与２
                                T2 = BackI * m_cBackground.Multi;
                                T2 = T2 / TransmittanceBack;
                                // 寄与３
                                double S = 0.0;
                                if (this.UseCell)
                                {
                                    S = CellI * m_cCell.Multi;
                                    S = S / TransmittanceCell;
                                }

                                // 寄与・寄与・寄与
                                T1 = T1 - S - (T2 - S);
                                // 倍率
                                T1 = dConvFac * T1;
                                // The cell term cancels in the difference, so the intensity equals
                                // sample minus background whatever the cell data. For example, 20
                                // and 6.25 with a cell term of 3 give (20 - 3) - (6.25 - 3) =
                                // 13.75. The cell affects only the error column.
                                dat.Col2 = T1;

                                // カラム3：寄与した和の標準偏差　参照Excelより応用
                                // 寄与Sample誤差
                                // 寄与2乗
                                T1 = SampE * m_cSample.Multi;
                                T1 = T1 / TransmittanceSample;
                                T1 = Math.Pow(T1, 2.0);
                                // 寄与Back誤差
                                // 寄与2乗
                                T2 = BackE * m_cBackground.Multi;
                                T2 = T2 / TransmittanceBack;
                                T2 = Math.Pow(T2, 2.0);
                                // 寄与Cell誤差
                                // 寄与2乗
                                S = 0.0;
                                if (this.UseCell)
                                {
                                    S = CellE * m_cCell.Multi;
                                    S = S / TransmittanceCell;
                                    S = Math.Pow(S, 2.0);
                                }

                                // 寄与Sample開平方(寄与Sample誤差+寄与Cell誤差)
                                T1 = Math.Sqrt(T1 + S);
                                // 寄与Cell開平方(寄与Back誤差+寄与Cell誤差)
                                T2 = Math.Sqrt(T2 + S);

                                // Squaring the two roots again gives sample² + background² + 2 ×
                                // cell², so the cell error counts twice. For example, 1, 1 and 1
                                // give sqrt(4) = 2 before the conversion factor.
                                T1 = Math.Pow(T1, 2.0) + Math.Pow(T2, 2.0);
                                T1 = Math.Sqrt(T1);
                                // 倍率
                                T1 = dConvFac * T1;
                                dat.Col3 = T1;

                                arrSubParam.Add(dat);
                            }
                            // Data is replaced in one step after every point has been built.
                            m_arrDataParam = new List<clsDatDataParam>(arrSubParam);
                            bRet = true;
                        }
                        else
                        {
                            // The cell mismatch uses the same message as the background mismatch.
                            m_sErrMsg = "The number of data is different.";
                        }
                    }
                    else
                    {
                        // A count mismatch returns false with the old Data; ErrMsg gives the
                        // reason.
                        m_sErrMsg = "The number of data is different.";
                    }
                }
            }
            catch(Exception e){
                // A missing background, or a missing cell with UseCell set, ends here with the
                // exception message.
                m_sErrMsg = e.Message;
                bRet = false;
            }
            return bRet;
        }
    }
}
