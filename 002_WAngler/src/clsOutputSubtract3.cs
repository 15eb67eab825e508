/*
 * Writes a tab-separated subtraction result file with a header that records its inputs. Callers
 * set the output path with setOutputFile, the per-category file names and factors with
 * setCategoryCondition, the conversion factor through its properties and the result rows with
 * setData, then call outputData. outputData builds every line in the inherited m_arrLines list and
 * hands it to writeLines. The header also reads the dark, air, cell, background and sample
 * averages and the transmittances kept by clsOutputCategory. The Alpha, Beta and SE lines are
 * formula text only; the rows are written exactly as passed in and nothing is computed from them
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// Subtraction inherite
    /// </summary>
    public class clsOutputSubtract3 : clsOutputCategory
    {
        /// <summary>
        /// FILE_EXTENSION is handed to the base setOutputFile overload, and SUBTRACT_CLASS is
        /// printed on the "# Class:" header line.
        /// </summary>
        private const string FILE_EXTENSION = "_sub.dat";
        private const string SUBTRACT_CLASS = "Subtact_3";

        // parameters required for substraction
        private double m_dCellMulti;
        /// <summary>
        /// These multipliers and the concentration start at 0 and are set only through
        /// setCategoryCondition. outputData prints them in the header and formula text but never
        /// applies them to the rows.
        /// </summary>
        private double m_dBackgroundMulti;
        private double m_dSampleConc;
        private double m_dSampleMulti;
        /// <summary>
        /// The conversion factor and its type appear only on the "# CF" header lines, so set them
        /// before outputData.
        /// </summary>
        private double m_dConversionFactor;
        private emAbsBaseType m_emConversionFactorType;
        public double ConversionFactor 
        { 
            get{ return m_dConversionFactor;}
            set { m_dConversionFactor = value; }
        }
        public emAbsBaseType ConversionFactorType 
        { 
            get{ return m_emConversionFactorType;}
            set { m_emConversionFactorType = value; }
        }

        // file name
        private string m_sCellFile = "";
        /// <summary>
        /// An empty cell file name is what makes outputData leave out every cell line and the cell
        /// terms of the formulas.
        /// </summary>
        private string m_sBackgroundFile = "";
        private string m_sSampleFile = "";

        /// <summary>
        /// Holds the result rows that outputData writes, one tab-separated line per element.
        /// </summary>
        private List<clsDatDataParam> m_arrData = new List<clsDatDataParam>();

        /// <summary>
        /// Records Air as the category the base class uses as its transmittance standard; T_air is
        /// printed in the header.
        /// </summary>
        public clsOutputSubtract3(string sApplication, string sVersion)
            : base(emOutputDataType.Subtract, sApplication, sVersion)
        {
            m_emTransmittanceStandardCategory = emFileCategory.Air;
        }
        ~clsOutputSubtract3()
        {
        }
        /// <summary>
        /// Joins the given directory and file name with the fixed "_sub.dat" extension through the
        /// base overload, which sets m_sOutputFile for outputData.
        /// </summary>
        public void setOutputFile(string sDir, string sFile)
        {
            setOutputFile(sDir, sFile, FILE_EXTENSION);
        }

        public void setData(clsDatDataParam[] arrData)
        {
            // The list copies the array's element references, so later changes to the array itself
            // don't reach it. A null array throws ArgumentNullException from the List constructor.
            m_arrData = new List<clsDatDataParam>( arrData);
        }

        public void setCategoryCondition(emFileCategory emCat, string sFile
                                    , double dMulti, double dConc)
        {
            // Categories other than Cell, Background and Sample are ignored. Calling again for the
            // same category overwrites its earlier values, and dConc is kept only for Sample.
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
            // Returns the result of writeLines. Every header line is built first, so the file is
            // written only at the end.
            bool bRet = false;

            // Clearing first keeps a second call from appending a second copy of the header and
            // rows.
            m_arrLines.Clear();
            string sOt = "";
            string[] arrOt = null;

            sOt = "#";
            m_arrLines.Add(sOt);
            // [add 2014.09.15]
            sOt = "# Sample: c= " + m_dSampleConc.ToString(clsCommonUtil.getFormatToString(3));
            // The same sample concentration is printed again on the "# Sample Conc" line further
            // down.
            m_arrLines.Add(sOt);

            // The timestamp is also kept in the inherited m_sDate, so it changes on each call.
            m_sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
            sOt = "# Date: " + m_sDate;
            m_arrLines.Add(sOt);
            sOt = "# " + m_sApplication + " Version: " + m_sVersion;
            m_arrLines.Add(sOt);
            sOt = "# Type: " + m_emType.ToString();
            m_arrLines.Add(sOt);
            sOt = "# Class: " + SUBTRACT_CLASS;
            m_arrLines.Add(sOt);
            sOt = "# X axis OutputType: " + getOutputString();
            m_arrLines.Add(sOt);
            sOt = "# Phi(Factor): None" ;
            m_arrLines.Add(sOt);
            sOt = "# PSV: None";
            m_arrLines.Add(sOt);
            sOt = "# CF: " + m_dConversionFactor.ToString(clsCommonUtil.getFormatToString(7));
            m_arrLines.Add(sOt);
            sOt = "# CF Type: " + m_emConversionFactorType.ToString();
            m_arrLines.Add(sOt);
            bool bCell = false;
            // Cell data counts as present only when its file name is non-empty. A cell multiplier
            // set with an empty file name is never printed.
            if (m_sCellFile.Length > 0)
            {
                bCell = true;
            }
            if( bCell )
            {
                sOt = "# CellFile: " + m_sCellFile;
                m_arrLines.Add(sOt);
                sOt = "# Cell Multi: " + m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3));
                m_arrLines.Add(sOt);
            }
            sOt = "# BackgroundFile: " + m_sBackgroundFile;
            m_arrLines.Add(sOt);
            sOt = "# Background Multi: " + m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3)); 
            m_arrLines.Add(sOt);
            sOt = "# SampleFile: " + m_sSampleFile;
            m_arrLines.Add(sOt);
            // [sept 1,2014] concentration unit change
            sOt = "# Sample Conc: " + m_dSampleConc.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sOt);
            sOt = "# Sample Multi: " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sOt);
            m_arrLines.Add("##");
            // The same cell term is appended to both Alpha and Beta, so with a cell it is
            // subtracted from each of them.
            string sCell = "";
            if(bCell)
            {
                sCell = @" - [( I(Cell) * " + m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Cell]";                
            }
            sOt = @"# Alpha = [( I(Sample) * " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Sample]" + sCell;
            m_arrLines.Add(sOt);
            sOt = @"# Beta = [( I(Background) * " + m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Background]" + sCell;
            m_arrLines.Add(sOt);

            sOt = @"# I(Output) = (1/CF) * [{Alpha} - {Beta}]";
            m_arrLines.Add(sOt);
            // With a cell, dSE(Alpha) is the root sum of squares of the two scaled errors; scaled
            // errors of 3 and 4 give 5. Without a cell it is the scaled sample error alone.
            if (bCell)
            {
                sOt = @"# dSE(Alpha) = [{( SE(Sample) * " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) ";
                sOt += @"/ T_Sample }^2 + {( SE(Cell) * " + m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Cell }^2 ]^(1/2)";
            }
            else
            {
                sOt = @"# dSE(Alpha) = ( SE(Sample) * " + m_dSampleMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Sample";
            }
            m_arrLines.Add(sOt);
            if (bCell)
            {
                sOt = @"# dSE(Beta) = [{( SE(Background) * " + m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) ";
                sOt += @"/ T_Background }^2 + {( SE(Cell) * " + m_dCellMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Cell }^2 ]^(1/2)";
            }
            else
            {
                sOt = @"# dSE(Beta) = ( SE(Background) * " + m_dBackgroundMulti.ToString(clsCommonUtil.getFormatToString(3)) + " ) / T_Background";
            }
            m_arrLines.Add(sOt);
            // The two partial errors combine the same way and are then divided by CF. For example,
            // 5 and 12 give 13, and with CF = 2 that becomes 6.5.
            sOt = @"# SE(Output) = (1/CF) * [ dSE(Alpha)^2 + dSE(Beta)^2 ]^(1/2)";
            m_arrLines.Add(sOt);
            sOt = @"# SE = Standard error.";
            m_arrLines.Add(sOt);

            m_arrLines.Add("##");
            // The "#0" format prints the dark averages as whole numbers; 1234.6 prints as "1235".
            sOt = "# Dark I0: " + _stDark.dI0Average.ToString("#0") + ", I1: " + _stDark.dI1Average.ToString("#0");
            m_arrLines.Add(sOt);
            sOt = "# Air I1/I0: " + _stAir.dAverage.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sOt);
            sOt = "# T_air: " + TransmittanceAir.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sOt);
            if(bCell)
            {
                sOt = "# Cell I1/I0: " + _stCell.dAverage.ToString(clsCommonUtil.getFormatToString(3));
                m_arrLines.Add(sOt);
                sOt = "# T_cell: " + TransmittanceCell.ToString(clsCommonUtil.getFormatToString(5));
                m_arrLines.Add(sOt);
            }
            
            sOt = "# Background I1/I0: " + _stBack.dAverage.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sOt);
            sOt = "# T_background: " + TransmittanceBackground.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sOt);
            sOt = "# Sample I1/I0: " + _stSample.dAverage.ToString(clsCommonUtil.getFormatToString(3));
            m_arrLines.Add(sOt);
            sOt = "# T_sample: " + TransmittanceSample.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sOt);

            m_arrLines.Add("##");
            sOt = "# Facility: " + m_sFacility;
            m_arrLines.Add(sOt);
            sOt = "# I0 cnt: " + m_sCol0 + ", I1 cnt: " + m_sCol1;
            m_arrLines.Add(sOt);

            m_arrLines.Add("##");
            // Counter file details are appended in a fixed order: dark, air, cell (only when
            // present), background and then sample.
            arrOt = getOutputCounterFileInfo(emFileCategory.Dark, 0);
            m_arrLines.AddRange(arrOt);
            arrOt = getOutputCounterFileInfo(emFileCategory.Air, 0);
            m_arrLines.AddRange(arrOt);
            if (bCell)
            {
                arrOt = getOutputCounterFileInfo(emFileCategory.Cell, 0);
                m_arrLines.AddRange(arrOt);
            }
            arrOt = getOutputCounterFileInfo(emFileCategory.Background, 0);
            m_arrLines.AddRange(arrOt);
            arrOt = getOutputCounterFileInfo(emFileCategory.Sample, 0);
            m_arrLines.AddRange(arrOt);

            // The row count comes just before the rows. Each value uses its default ToString, so
            // the number format follows the current culture.
            sOt = "# Number of DATA: " + m_arrData.Count.ToString();
            m_arrLines.Add( sOt);
            for (int i = 0; i < m_arrData.Count; i++ )
            {
                sOt = m_arrData[i].Col1.ToString() + "\t";
                sOt += m_arrData[i].Col2.ToString() + "\t";
                sOt += m_arrData[i].Col3.ToString();
                m_arrLines.Add(sOt);
            }

            // The method's boolean result is whatever writeLines returns for this path and these
            // lines.
            bRet = writeLines( m_sOutputFile, m_arrLines.ToArray() );

            return bRet;
        }

    }
}
