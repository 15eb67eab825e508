/*
 * Subtracts a background data set from a sample data set row by row. Each side is first scaled by
 * its own multiplier, and the difference is divided by the conversion factor. The Col3 errors are
 * combined in quadrature. The base class prepares m_cSample and m_cBackground through
 * setSampleInfo, and subtractSample fills the result list only when both sets have the same row
 * count.
 */
using System;
using System.Collections.Generic;
using clsImgAggrPrj;

namespace WAngler
{
    public class clsSubtract1Func : clsSubtractBaseFunc
    {
        public clsSubtract1Func(clsImgAggrPrj.emAbsBaseType emCfType, clsImgAggrPrj.emOutputType emOutput, double dConversionFactor)
            : base(emSubtractType.Subtract_1, emCfType, emOutput)
        {
            this.m_dConversionFactor = dConversionFactor;
        }

        public bool subtractSample(string sSample, double dConc, double dMulti)
        {
            bool bRes = false;

            try
            {
                if (setSampleInfo(sSample, dConc, dMulti))
                {
                    // Only the counts are compared; rows are paired by position, and Col1 is taken
                    // from the sample.
                    if (m_cBackground.Data.Length == m_cSample.Data.Length)
                    {
                        List<clsDatDataParam> arrData = new List<clsDatDataParam>();
                        arrData.Clear();

                        double dA1 = 0.0;
                        double dA1_ER = 0.0;
                        double dSam = 0.0, dSam_ER = 0.0;
                        double dBlok = 0.0, dBlok_ER = 0.0;
                        // A zero factor gives an infinite reciprocal rather than an exception,
                        // because the arithmetic is done in double.
                        double dCf_Er = 1.0 / (double)this.m_dConversionFactor;

                        for (int lop = 0; lop < m_cSample.Data.Length; lop++)
                        {
                            clsDatDataParam rData = new clsDatDataParam();

                            //wavelength
                            rData.Col1 = m_cSample.Data[lop].Col1;

                            dSam = m_cSample.Data[lop].Col2;
                            dSam_ER = m_cSample.Data[lop].Col3;
                            dBlok = m_cBackground.Data[lop].Col2;
                            dBlok_ER = m_cBackground.Data[lop].Col3;

                            //multiple calibration
                            double dTP1 = 0.0, dTP2 = 0.0, dCf = 0.0;
                            dCf_Er = 1.0 / (double)this.m_dConversionFactor;
                            //*A1' = （サンプルAbs.Signal * multicoefA） －（ブランクAbs.Signal * multicoefB）+ CF
                            dTP1 = dSam * m_cSample.Multi;
                            dTP2 = dBlok * m_cBackground.Multi;
                            dCf = 0.0;
                            // Example: sample 0.5 with multiplier 2, blank 0.3 with multiplier 1
                            // and factor 2 give (1.0 - 0.3) / 2 = 0.35 once the reciprocal is
                            // applied.
                            dA1 = dTP1 - dTP2 + dCf;

                            //再計算
                            dA1 = dCf_Er * dA1;

                            // Example: sample error 0.03 times 2 and blank error 0.04 times 1 give
                            // sqrt(0.0036 + 0.0016) ≈ 0.0721, which factor 2 reduces to about
                            // 0.0361.
                            dTP1 = dSam_ER * m_cSample.Multi;
                            dTP1 = Math.Pow(dTP1, 2);
                            dTP2 = dBlok_ER * m_cBackground.Multi;
                            dTP2 = Math.Pow(dTP2, 2);
                            dCf = 0.0;
                            dA1_ER = dTP1 + dTP2 + dCf;
                            dA1_ER = Math.Sqrt(dA1_ER);
                            dA1_ER = dCf_Er * dA1_ER;

                            rData.Col2 = dA1;
                            rData.Col3 = dA1_ER;

                            arrData.Add(rData);
                        }

                        // The earlier result is replaced only after every row is computed; on an
                        // exception or a count mismatch it is kept.
                        m_arrDataParam = new List<clsDatDataParam>(arrData);
                        bRes = true;
                    }
                    else
                    {
                        //サンプルとバックグランドの数が違います。
                        m_sErrMsg = "The number of data is different.";
                    }
                }
            }
            catch (Exception e)
            {
                m_sErrMsg = e.Message;
                bRes = false;
            }

            return bRes;
        }

    }

}
