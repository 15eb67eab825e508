/*
 * Writes a subtraction result file: a '#' header that describes the sample and background inputs
 * and the formula, followed by one tab-separated row per data point. Callers set the path with
 * setOutputFile, the rows with setData, the Background and Sample file names and multipliers with
 * setCategoryCondition, and ConversionFactor, and then call outputData. outputData rebuilds the
 * inherited m_arrLines buffer from scratch and passes it to writeLines. The formula lines are text
 * only, and the rows are written as given rather than computed here.
 */
namespace WAngler
{
    using System.Collections.Generic;
    using clsImgAggrPrj;

    public class clsOutputSubtract : clsOutputBase
    {

        /// <summary>
        /// Suffix passed with the directory and file name to the base setOutputFile to form the
        /// path that outputData later writes to.
        /// </summary>
        private const string FILE_EXTENSION = "_sub.dat";

        private const string SUBTRACT_CLASS = "Subtact_1";

        private double m_dBackgroundMulti;

        private string m_sBackgroundFile = "";

        private List<clsDatDataParam> m_arrData = new List<clsDatDataParam>();

        private double m_dSampleConc;

        private double m_dSampleMulti;

        private string m_sSampleFile = "";

        private emAbsBaseType m_emConversionFactorType;

        public double ConversionFactor { get; set; }

        //************************************************************************************

        public clsOutputSubtract(string sApplication, string sVersion)
                    : base(emOutputDataType.Subtract, sApplication, sVersion)
        {
            // ConversionFactor starts at 0 and is printed only as the CF header line; no value is
            // divided by it here.
            this.ConversionFactor = 0;
        }

        ~clsOutputSubtract() { }


        public void setOutputFile(string sDir, string sFile)
        {
            base.setOutputFile(sDir, sFile, FILE_EXTENSION);
        }

        public void setData(clsDatDataParam[] arrData)
        {
            // Copies the given items into a new list, so later changes to the caller's array do
            // not alter the rows; a null array makes the List constructor throw
            // ArgumentNullException.
            m_arrData = new List<clsDatDataParam>(arrData);
        }


        /// <summary>
        /// Only Background and Sample are kept, and dConc is stored only for Sample; any other
        /// category is ignored, so a concentration that is never set stays 0 and prints as 0.
        /// </summary>
        public void setCategoryCondition(emFileCategory emCat, string sFile, double dMulti, double dConc = 0)
        {
            switch (emCat)
            {
                case emFileCategory.Background:
                    {
                        m_sBackgroundFile = sFile;
                        m_dBackgroundMulti = dMulti;
                    }
                    break;
                case emFileCategory.Sample:
                    {
                        m_sSampleFile = sFile;
                        m_dSampleMulti = dMulti;
                        m_dSampleConc = dConc;
                    }
                    break;
                default:
                    break;
            }
        }

        public bool outputData()
        {
            bool bRet = false;
            string sLine = "";

            // Clearing first means repeated calls write a fresh file instead of appending to lines
            // left over from an earlier call.
            m_arrLines.Clear();

            sLine = "#";
            m_arrLines.Add(sLine);
            sLine = "# Sample: c= " + m_dSampleConc.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);

            // The date is taken at output time and also kept in m_sDate.
            m_sDate = clsCommonUtil.getDate(@"yyyy/MM/dd", @"HH:mm:ss");
            sLine = "# Date: " + m_sDate;
            m_arrLines.Add(sLine);

            sLine = "# " + m_sApplication + " Version: " + m_sVersion;
            m_arrLines.Add(sLine);
            sLine = "# Type: " + m_emType.ToString();
            m_arrLines.Add(sLine);
            sLine = "# Class: " + SUBTRACT_CLASS;
            m_arrLines.Add(sLine);
            sLine = "# X axis OutputType: " + getOutputString();
            m_arrLines.Add(sLine);
            sLine = "# Phi(Factor): None";
            m_arrLines.Add(sLine);
            sLine = "# PSV: None";
            m_arrLines.Add(sLine);
            sLine = "# CF: " + this.ConversionFactor.ToString(clsCommonUtil.getFormatToString(7));
            m_arrLines.Add(sLine);
            sLine = "# CF Type: None";
            m_arrLines.Add(sLine);

            sLine = "# BackgroundFile: " + m_sBackgroundFile;
            m_arrLines.Add(sLine);
            sLine = "# Background Multi: " + m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);

            sLine = "# SampleFile: " + m_sSampleFile;
            m_arrLines.Add(sLine);
            sLine = "# Sample Conc: " + m_dSampleConc.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);
            sLine = "# Sample Multi: " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);

            m_arrLines.Add("##");

            // The multipliers in the formula text are the ones from setCategoryCondition; for
            // example, Sample 1 and Background 0.5 give I(Sample) * 1 minus I(Background) * 0.5,
            // shown in the format built by getFormatToString(3).
            sLine = "# I(Output) = [{ I(Sample) * " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3)) + " }";
            sLine += " - { I(Background) * " + m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3)) + " }]";
            m_arrLines.Add(sLine);

            sLine = "# dSE(Sample) = [ SE(Sample) * " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ]^2";
            m_arrLines.Add(sLine);

            sLine = "# dSE(Background) = [ SE(Background) * ";
            sLine += m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ]^2";
            m_arrLines.Add(sLine);

            sLine = "# SE(Output) = [{ dSE(Sample) + dSE(Background) }^(1/2) ]";
            m_arrLines.Add(sLine);

            sLine = "# SE = Standard error.";
            m_arrLines.Add(sLine);

            m_arrLines.Add("##");

            sLine = "# Number of DATA: " + m_arrData.Count.ToString();
            m_arrLines.Add(sLine);

            // Each row writes Col1, Col2 and Col3 with the default double ToString, which follows
            // the current culture, unlike the header numbers, which use an explicit format.
            for (int ii = 0; ii < m_arrData.Count; ii++)
            {
                double dLower = m_arrData[ii].Col1;
                sLine = dLower.ToString() + "\t";
                sLine += m_arrData[ii].Col2.ToString() + "\t";
                sLine += m_arrData[ii].Col3.ToString();
                m_arrLines.Add(sLine);
            }

            // Returns what writeLines reports, and the lines stay in m_arrLines after writing.
            bRet = this.writeLines(m_sOutputFile, m_arrLines.ToArray());

            return bRet;
        }

    }
}
