/*
 * Computes a background-subtracted intensity curve, with an error column, from sample, background
 * and optional cell data files. The base class loads each file into a clsSubtractFileInfo with its
 * multiplier. The background, and the cell when UseCell is set, are loaded before subtractSample,
 * which loads the sample and combines the three point by point. The background term is weighted by
 * phi and the cell term by phi minus one. Every term is divided by its transmittance and the
 * result by the conversion factor, and the errors are combined in quadrature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 引算２項　From SASTool
    /// </summary>
    public class clsSubtract2Func : clsSubtractBaseFunc
    {
        /// <summary>PSVの場合 PSV使用チェックONの場合</summary>
        private bool m_bPsv = false;
        /// <summary>PSVの場合 PSV Value</summary>
        private double m_dPsv = 0.0;
        /// <summary>PSVの場合 PSV Phi</summary>
        private double m_dPhi = 0.0;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="emCfType">入力ファイルタイプ</param>
        /// <param name="emOutput">出力ファイルタイプ</param>
        /// <param name="dConversionFactor">自由に倍率を掛ける</param>
        /// <param name="bPsvFlg">PSV使用チェック</param>
        /// <param name="dPsv">PSV value</param>
        /// <param name="dPhi">PSV phi</param>
        public clsSubtract2Func(emAbsBaseType emCfType, emOutputType emOutput, double dConversionFactor,
                                 bool bPsvFlg, double dPsv, double dPhi)
            : base(emSubtractType.Subtract_2, emCfType, emOutput)
        {
            // subtractSample divides both output columns by this factor, so 2 halves every
            // intensity and error.
            m_dConversionFactor = dConversionFactor;
            m_bPsv = bPsvFlg;
            m_dPsv = dPsv;
            // Phi weights the background term by phi and the cell term by phi - 1 in
            // subtractSample.
            m_dPhi = dPhi;

            // The transmittances start at 0, and each term is divided by its transmittance.
            // TransmittanceBack, and TransmittanceCell when UseCell is set, therefore need real
            // values before subtractSample.
            UseCell = false;
            TransmittanceCell = 0.0;
            TransmittanceBack = 0.0;
            TransmittanceSample = 0.0;
        }

        /// <summary>Cellを使用する　ゲッター、セッター</summary>
        public bool UseCell
        { get; set; }
        /// <summary>Cell Trans ゲッター、セッター</summary>
        public double TransmittanceCell
        { get; set; }
        /// <summary>Back Trans ゲッター、セッター</summary>
        public double TransmittanceBack
        { get; set; }
        /// <summary>Sample Trans ゲッター、セッター</summary>
        public double TransmittanceSample
        { get; set; }

        /// <summary>
        /// 引算処理計算・集計
        /// </summary>
        /// <param name="sSampleFile">試料ファイル名</param>
        /// <param name="dConc">試料濃度</param>
        /// <param name="dMulti">掛け算倍率</param>
        /// <param name="dTransSample">試料のIt/Iで</param>
        /// <returns>成否</returns>
        public bool subtractSample(string sSampleFile,double dConc, double dMulti, double dTransSample)
        {
            bool bRet = false;
            try
            {
                if (this.setSampleInfo(sSampleFile, dConc, dMulti))
                {
                    // Points are paired by index, not by their Col1 coordinate, so only the counts
                    // are checked. The output Col1 comes from the sample.
                    if (m_cBackground.Data.Count() == m_cSample.Data.Count())
                    {
                        // The cell count is checked only when UseCell is set. With UseCell off,
                        // the cell data is never read.
                        if (!this.UseCell || (this.UseCell && (m_cCell.Data.Count() == m_cSample.Data.Count())))
                        {
                            // Stored only after the counts match, so a mismatch keeps the previous
                            // sample transmittance.
                            TransmittanceSample = dTransSample;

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

                            // Example: a conversion factor of 2 gives dConvFac 0.5.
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

                                // 寄与の和
                                T1 = SampI * m_cSample.Multi;
                                T1 = T1 / TransmittanceSample;
                                T2 = m_dPhi * BackI * m_cBackground.Multi;
                                T2 = T2 / TransmittanceBack;

                                double S = 0.0;
                                if (this.UseCell)
                                {
                                    S = (m_dPhi - 1.0) * CellI * m_cCell.Multi;
                                    S = S / TransmittanceCell;
                                }
                                
                                // Example: SampI 10 with multiplier 1 and sample transmittance 0.5
                                // gives 20. Phi 0.9 with BackI 5 and transmittance 0.8 gives
                                // 5.625. Without a cell and with conversion factor 2, the point is
                                // (20 - 5.625) × 0.5 = 7.1875.
                                T1 = T1 - T2 + S;
                                T1 = dConvFac * T1;
                                dat.Col2 = T1;

                                
                                // カラム3：寄与した和の標準偏差　参照Excelより応用
                                // 寄与Sample誤差
                                // 寄与2乗
                                T1 = SampE * m_cSample.Multi;
                                T1 = T1 / TransmittanceSample;
                                T1 = Math.Pow(T1, 2.0);
                                // 寄与2乗
                                T2 = BackE * m_cBackground.Multi;
                                T2 = T2 / TransmittanceBack;
                                T2 = Math.Pow(T2, 2.0);

                                // 寄与Cell
                                // 寄与2乗
                                S = 0.0;
                                if (this.UseCell)
                                {
                                    S = CellE * m_cCell.Multi;
                                    S = S / TransmittanceCell;
                                    S = Math.Pow(S, 2.0);
                                }
                                // 式
                                double a=Math.Pow(m_dPhi, 2.0);
                                // The background error is weighted by phi squared and the cell
                                // error by 1 + phi squared, then the square root is taken.
                                // Example: sample 2, background 1, phi 0.9 and no cell give sqrt(4
                                // + 0.81) ≈ 2.19 before the conversion factor.
                                T1 = T1 + a * T2 + (1.0 + a) * S;
                                T1 = Math.Sqrt(T1);
                                // 倍率
                                T1 = dConvFac * T1;
                                dat.Col3 = T1;

                                arrSubParam.Add(dat);
                            }
                            // Data is swapped in one step after all points are computed, as a new
                            // list.
                            m_arrDataParam = new List<clsDatDataParam>(arrSubParam);
                            bRet = true;
                        }
                        else
                        {
                            // Uses the same message as the background mismatch, so ErrMsg does not
                            // tell which count differed.
                            m_sErrMsg = "The number of data is different.";
                        }
                    }
                    else
                    {
                        // A mismatch keeps the old Data and returns false; ErrMsg gives the reason.
                        m_sErrMsg = "The number of data is different.";
                    }
                }
            }
            catch (Exception e)
            {
                // A background that was never loaded, or a missing cell while UseCell is set, ends
                // up here as an exception message.
                m_sErrMsg = e.Message;
                bRet = false;
            }
            return bRet;
        }
    }
}
