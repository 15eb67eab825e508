/*
 * Writes a subtraction result file that can include an empty-cell input, transmittance
 * corrections, a Phi factor and a conversion factor besides the sample and background inputs, and
 * lists the counter files of each image category. It inherits the per-category results,
 * transmittances and facility and column text from clsOutputCategory. Before outputData, callers
 * fill those through setOutputCategoryResult, the Transmittance properties, setFacilityInfo and
 * setColInfo, and also call setCategoryCondition, setData, the factor properties and
 * setOutputFile. outputData then rebuilds m_arrLines in a fixed order: run header, formula text,
 * measured ratios and transmittances, facility text, counter file blocks, and data rows.
 */
using System;
using System.Collections.Generic;
using clsImgAggrPrj;

namespace WAngler
{
    public class clsOutputSubtract2 : clsOutputCategory
    {

        private const string FILE_EXTENSION = "_sub.dat";

        private const string SUBTRACT_CLASS = "Subtact_2";

        private double m_dBackgroundMulti;

        private double m_dCellMulti;

        private string m_sBackgroundFile = "";

        private string m_sCellFile = "";

        private List<clsDatDataParam> m_arrData = new List<clsDatDataParam>();

        private double m_dSampleConc;

        private double m_dSampleMulti;

        private string m_sSampleFile = "";

        private double m_dConversionFactor;

        private emAbsBaseType m_emConversionFactorType;

        /// <summary>
        /// Exposes the same m_dConversionFactor that outputData prints as the CF line.
        /// </summary>
        public double CalbrationFactor
        {
            get
            {
                return m_dConversionFactor;
            }
            set
            {
                m_dConversionFactor = value;
            }
        }

        public emAbsBaseType ConversionFactorType
        {
            get
            {
                return m_emConversionFactorType;
            }
            set
            {
                m_emConversionFactorType = value;
            }
        }

        /// <summary>
        /// PSV doubles as a switch: when it is 0, both the PSV header line and the PSV-based Phi
        /// formula are left out.
        /// </summary>
        public double PSV { get; set; }

        /// <summary>
        /// Phi is printed as assigned, and outputData does not compute it from PSV or the
        /// concentration.
        /// </summary>
        public double Phi { get; set; }

        //************************************************************************************

        public clsOutputSubtract2(string sApplication, string sVersion)
                    : base(emOutputDataType.Subtract, sApplication, sVersion)
        {
            // The transmittance standard is set to Air, and PSV and Phi start at 0, so by default
            // the PSV lines are omitted and Phi prints as zero.
            this.m_emTransmittanceStandardCategory = emFileCategory.Air;
            this.PSV = 0;
            this.Phi = 0;
        }

        ~clsOutputSubtract2()
        {
        }

        public void setOutputFile(string sDir, string sFile)
        {
            base.setOutputFile(sDir, sFile, FILE_EXTENSION);
        }

        public void setData(clsDatDataParam[] arrData)
        {
            m_arrData = new List<clsDatDataParam>(arrData);
        }

        /// <summary>
        /// Accepts Cell as well as Background and Sample; dConc is stored only for Sample, and
        /// every other category is ignored.
        /// </summary>
        public void setCategoryCondition(emFileCategory emCat, string sFile, double dMulti, double dConc)
        {
            switch (emCat)
            {
                case emFileCategory.Cell:
                    m_sCellFile = sFile;
                    m_dCellMulti = dMulti;
                    break;
                case emFileCategory.Background:
                    m_sBackgroundFile = sFile;
                    m_dBackgroundMulti = dMulti;
                    break;
                case emFileCategory.Sample:
                    m_sSampleFile = sFile;
                    m_dSampleMulti = dMulti;
                    m_dSampleConc = dConc;
                    break;
                default:
                    break;
            }
        }

        public bool outputData()
        {
            bool bRet = false;
            string sLine = "";
            string[] arrLines = null;

            bool bCell = false;

            // Starting from an empty buffer makes each call produce a complete file on its own.
            m_arrLines.Clear();

            sLine = "#";
            m_arrLines.Add(sLine);
            sLine = "# Sample: c= " + m_dSampleConc.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);

            this.m_sDate = clsCommonUtil.getDate(@"yyyy/MM/dd", @"HH:mm:ss");
            sLine = "# Date: " + this.m_sDate;
            m_arrLines.Add(sLine);

            sLine = "# " + this.m_sApplication + " Version: " + this.m_sVersion;
            m_arrLines.Add(sLine);

            sLine = "# Type: " + this.m_emType.ToString();
            m_arrLines.Add(sLine);
            sLine = "# Class: " + SUBTRACT_CLASS;
            m_arrLines.Add(sLine);
            sLine = "# X axis OutputType: " + getOutputString();
            m_arrLines.Add(sLine);

            sLine = "# Phi(Factor): " + this.Phi.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sLine);

            if (this.PSV != 0)
            {
                sLine = "# PSV: " + this.PSV.ToString(clsCommonUtil.getFormatToString(3));
                m_arrLines.Add(sLine);
            }
            sLine = "# CF: " + this.m_dConversionFactor.ToString(clsCommonUtil.getFormatToString(7));
            m_arrLines.Add(sLine);
            sLine = "# CF Type: " + this.m_emConversionFactorType.ToString();
            m_arrLines.Add(sLine);
            // Whether a Cell file was named decides every Cell-dependent part below: its header
            // lines, the Cell term in Alpha and Beta, the Cell error terms, the Cell ratio and
            // transmittance, and the Cell counter block.
            if (this.m_sCellFile.Length > 0)
            {
                bCell = true;
            }
            else
            {
                bCell = false;
            }

            if (bCell)
            {
                sLine = "# CellFile: " + this.m_sCellFile;
                m_arrLines.Add(sLine);
                sLine = "# Cell Multi: " + this.m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3));
                m_arrLines.Add(sLine);
            }

            sLine = "# BackgroundFile: " + this.m_sBackgroundFile;
            m_arrLines.Add(sLine);
            sLine = "# Background Multi: " + this.m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);

            sLine = "# SampleFile: " + this.m_sSampleFile;
            m_arrLines.Add(sLine);
            sLine = "# Sample Conc: " + this.m_dSampleConc.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);
            sLine = "# Sample Multi: " + this.m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);

            m_arrLines.Add("##");

            string sCell = "";
            // The same Cell term is appended to both Alpha and Beta; for example, with Cell
            // multiplier 1 both end in " - [( I(Cell) * 1 ) / T_Cell]", with 1 shown in the
            // getFormatToString(3) format.
            if (bCell)
            {
                sCell = " - [( I(Cell) * " + this.m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3));
                sCell += " ) / T_Cell]";
            }

            sLine = "# Alpha = [( I(Sample) * " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Sample]" + sCell;
            m_arrLines.Add(sLine);

            sLine = "# Beta = [( I(Background) * " + m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3));
            sLine += " ) / T_Background]" + sCell;
            m_arrLines.Add(sLine);

            // Worked example of the printed line: Sample Conc 2 and PSV 0.7 give 1 - [(2 * 0.7) /
            // 1000], which would be 0.9986; the value after '=' is the Phi property, not the
            // result of this expression.
            if (this.PSV != 0)
            {
                sLine = "# Phi(Factor) = 1 - [(" + m_dSampleConc.ToString(clsCommonUtil.getFormatToString(3)) + " * " + PSV.ToString(clsCommonUtil.getFormatToString(3)) + ") ";
                sLine += "/ 1000] = " + Phi.ToString(clsCommonUtil.getFormatToString(5));
            }
            else
            {
                sLine = "# Phi(Factor) = " + Phi.ToString(clsCommonUtil.getFormatToString(5));
            }
            m_arrLines.Add(sLine);

            sLine = "# I(Output) = (1/CF) * [{Alpha} - Phi*{Beta}]";
            m_arrLines.Add(sLine);

            // With a Cell file, each error term combines the scaled sample or background error
            // with the scaled Cell error in quadrature; without one, it is the single scaled error
            // divided by its transmittance.
            if (bCell)
            {
                sLine = "# dSE(Alpha) = [{( SE(Sample) * " + this.m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3));
                sLine += " ) / T_Sample }^2 + {( SE(Cell) * " + this.m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3));
                sLine += " ) / T_Cell }^2 ]^(1/2)";
            }
            else
            {
                sLine = "# dSE(Alpha) = ( SE(Sample) * " + this.m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3));
                sLine += " ) / T_Sample";
            }
            m_arrLines.Add(sLine);

            if (bCell)
            {
                sLine = "# dSE(Beta) = [{( SE(Background) * " + this.m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3));
                sLine += " ) / T_Background }^2 + {( SE(Cell) * " + this.m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3));
                sLine += " ) / T_Cell }^2 ]^(1/2)";
            }
            else
            {
                sLine = "# dSE(Beta) = ( SE(Background) * " + this.m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3));
                sLine += " ) / T_Background";
            }
            m_arrLines.Add(sLine);

            sLine = "# SE(Output) = (1/CF) * [ dSE(Alpha)^2 + (Phi * dSE(Beta))^2 ]^(1/2)";
            m_arrLines.Add(sLine);
            sLine = "# SE = Standard error.";
            m_arrLines.Add(sLine);

            m_arrLines.Add("##");

            // Dark counts use the "#0" format, rounded to whole numbers, while the ratios and
            // transmittances use getFormatToString with 3 and 5.
            sLine = "# Dark I0: " + this._stDark.dI0Average.ToString("#0") + ", I1: " + this._stDark.dI1Average.ToString("#0");
            m_arrLines.Add(sLine);
            sLine = "# Air I1/I0: " + this._stAir.dAverage.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);
            sLine = "# T_air: " + this.TransmittanceAir.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sLine);
            if (bCell)
            {
                sLine = "# Cell I1/I0: " + this._stCell.dAverage.ToString(clsCommonUtil.getFormatToString(3));
                m_arrLines.Add(sLine);
                sLine = "# T_cell: " + this.TransmittanceCell.ToString(clsCommonUtil.getFormatToString(5));
                m_arrLines.Add(sLine);
            }
            sLine = "# Background I1/I0: " + this._stBack.dAverage.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sLine);
            sLine = "# T_background: " + this.TransmittanceBackground.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sLine);
            stCategoryOutputResult stSample = new stCategoryOutputResult();
            // Sample is read through getOutputCategoryResult instead of the _stSample field; for
            // Sample that getter returns true, so these two lines are always written.
            if (this.getOutputCategoryResult(emFileCategory.Sample, ref stSample))
            {
                sLine = "# Sample I1/I0: " + stSample.dAverage.ToString(clsCommonUtil.getFormatToString(3));
                m_arrLines.Add(sLine);

                sLine = "# T_sample: " + this.TransmittanceSample.ToString(clsCommonUtil.getFormatToString(5));
                m_arrLines.Add(sLine);
            }

            m_arrLines.Add("##");

            // The facility and counter column text come from setFacilityInfo and setColInfo, and
            // they are empty if those were not called.
            sLine = "# Facility: " + m_sFacility;
            m_arrLines.Add(sLine);
            sLine = "# I0 cnt: " + m_sCol0 + ", I1 cnt: " + m_sCol1;
            m_arrLines.Add(sLine);

            m_arrLines.Add("##");

            // Each block comes from getOutputCounterFileInfo and already ends with "##", so no
            // extra separator is added between blocks or before the data count; the order of these
            // calls fixes the order in the file.
            arrLines = this.getOutputCounterFileInfo(emFileCategory.Dark);
            m_arrLines.AddRange(arrLines);

            arrLines = this.getOutputCounterFileInfo(emFileCategory.Air);
            m_arrLines.AddRange(arrLines);

            if (bCell)
            {
                arrLines = this.getOutputCounterFileInfo(emFileCategory.Cell);
                m_arrLines.AddRange(arrLines);
            }

            arrLines = this.getOutputCounterFileInfo(emFileCategory.Background);
            m_arrLines.AddRange(arrLines);

            arrLines = this.getOutputCounterFileInfo(emFileCategory.Sample);
            m_arrLines.AddRange(arrLines);

            // Rows are written as given by setData, with Col1, Col2 and Col3 tab-separated and in
            // default double formatting.
            sLine = "# Number of DATA: " + m_arrData.Count.ToString();
            m_arrLines.Add(sLine);

            for (int ii = 0; ii < m_arrData.Count; ii++)
            {
                double dLower = this.m_arrData[ii].Col1;
                sLine = dLower.ToString() + "\t";
                sLine += this.m_arrData[ii].Col2.ToString() + "\t";
                sLine += this.m_arrData[ii].Col3.ToString();

                m_arrLines.Add(sLine);
            }

            // Returns what writeLines reports for m_sOutputFile, the path set through
            // setOutputFile.
            bRet = this.writeLines(m_sOutputFile, m_arrLines.ToArray());

            return bRet;
        }

    }
}
