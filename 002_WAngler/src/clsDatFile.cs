/*
 * Reads a data file of "# Key: value" header lines and tab-separated numeric rows, and keeps its
 * metadata and rows in clsDatFile. loadDatFile reads the lines through
 * clsCommonUtil.getFileContents and routes each line by its prefix. Rows beginning with a digit go
 * through getLineDataValue into clsDatDataParam objects, which are then sorted by their first
 * column. When the file has no usable Unit header, the processing unit is inferred from how many
 * Image lines were seen. clsDatDataParamEx pairs one row with a count and holds its own copy of
 * that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{
    public class clsDatFile : ICloneable
    {
        private string m_sErrMsg = "";
        private List<clsDatDataParam> m_arrData = new List<clsDatDataParam>();
        private List<string> _ImageFiles = new List<string>();
        emDatType _emType;
        clsCounterCh _cCh;
        clsCounterCh _cChSubDark;
        clsCounterCh _cDarkCh;
        emProcessUnit _emUnit;

        public string ErrMsg { get { return this.m_sErrMsg; } }
        public string FileName { get; set; }
        public clsImgAggrPrj.emOutputType OutputType { get; set; }
        public string CounterFile { get; set; }
        /// <summary>
        /// The getter returns a new array, but its elements are the same row objects as the
        /// internal list. The setter appends to the existing rows rather than replacing them, and a
        /// null value empties the list instead.
        /// </summary>
        public clsDatDataParam[] Data
        {
            get { return this.m_arrData.ToArray(); }
            set
            {
                if (value == null)
                {
                    this.m_arrData.Clear();
                    return;
                }
                this.m_arrData.AddRange(value);
            }
        }

        public clsCounterCh Ch
        {
            get { return this._cCh; }
        }

        public clsCounterCh ChSubDark
        {
            get { return this._cChSubDark; }
        }

        public clsCounterCh DarkCh
        {
            get { return this._cDarkCh; }
        }

        public string[] ImageFiles
        {
            get { return this._ImageFiles.ToArray(); }
        }

        public emProcessUnit Unit
        {
            get { return this._emUnit; }
        }

        public emDatType Type
        {
            get { return this._emType; }
        }

        public clsDatFile()
        {
            this.Clear();
        }

        /// <summary>
        /// Returns true only when at least one data row parsed; FileName is set only in that case.
        /// On failure ErrMsg holds the read or exception message. Type, CounterFile and the three
        /// channel values are not reset here, so a file lacking those headers keeps the values from
        /// an earlier load.
        /// </summary>
        public bool loadDatFile(string sFile)
        {
            bool bRet = false;
            string[] arrLines = null;
            string sErr = "";


            string sLine = "";
            // Resetting to None lets the check after the loop tell whether a Unit header matched.
            this._emUnit = emProcessUnit.None;

            try
            {
                if (clsImgAggrPrj.clsCommonUtil.getFileContents(sFile, ref arrLines, ref sErr))
                {
                    // Rows from any earlier load are discarded before parsing.
                    this.m_arrData = new List<clsDatDataParam>();
                    this._ImageFiles.Clear();

                    foreach (string sTarget in arrLines)
                    {
                        // Either header spelling sets OutputType. If both appear, the later line
                        // wins.
                        if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# 1st. Column: ") ||
                             System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# X axis OutputType: "))
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# 1st. Column: "))
                            {
                                sLine = sTarget.Replace("# 1st. Column: ", "").Trim();
                            }
                            else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# X axis OutputType: "))
                            {
                                sLine = sTarget.Replace("# X axis OutputType: ", "").Trim();
                            }
                            clsImgAggrPrj.clsConfigProcess cConfig = new clsImgAggrPrj.clsConfigProcess();
                            this.OutputType = cConfig.getOutputTypeToString(sLine);
                            cConfig = null;
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# Type: "))
                        {
                            sLine = sTarget.Replace("# Type: ", "").Trim();
                            this._emType = clsDatUtil.getDatTypeToTypeName(sLine);

                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# Unit: "))
                        {
                            sLine = sTarget.Replace("# Unit: ", "").Trim();
                            // Matches the header text exactly and case-sensitively against the
                            // names of enum values 0 to 2. Text that matches none of them leaves
                            // the unit at None.
                            for (int i = 0; i < 3; i++)
                            {
                                if (sLine.Equals(((emProcessUnit)i).ToString()))
                                {
                                    this._emUnit = (emProcessUnit)i;
                                    break;
                                }
                            }

                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# Image: "))
                        {
                            sLine = sTarget.Replace("# Image: ", "").Trim();
                            this._ImageFiles.Add(sLine);

                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# Counter file: "))
                        {
                            sLine = sTarget.Replace("# Counter file: ", "").Trim();
                            this.CounterFile = sLine;
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# Ch: "))
                        {
                            sLine = sTarget.Replace("# Ch: ", "").Trim();
                            this._cCh = clsDatUtil.getChCount(sLine);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# Ch\\(SubtractDark\\): "))
                        {
                            sLine = sTarget.Replace("# Ch(SubtractDark): ", "").Trim();
                            this._cChSubDark = clsDatUtil.getChCount(sLine);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^# DarkCh: "))
                        {
                            sLine = sTarget.Replace("# DarkCh: ", "").Trim();
                            this._cDarkCh = clsDatUtil.getChCount(sLine);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(sTarget, "^\\d"))
                        {
                            clsDatDataParam Data = new clsDatDataParam();
                            if (this.getLineDataValue(sTarget, "\t", ref Data))
                            {
                                this.m_arrData.Add(Data);
                            }
                        }
                    }
                    if (this.m_arrData.Count > 0)
                    {
                        // Rows are ordered by ascending Col1. List.Sort is not stable, so rows
                        // with equal Col1 may change their relative order.
                        this.m_arrData.Sort(clsDatDataParam.CompareCol1Data);
                        this.FileName = sFile;
                        bRet = true;
                    }
                    // The fallback applies only without a matching Unit header. For example, one
                    // Image line gives Individual, three give AllAverage, and zero leave the unit
                    // at None.
                    if (this._emUnit.Equals(emProcessUnit.None))
                    {
                        if (this._ImageFiles.Count == 1)
                        {
                            this._emUnit = emProcessUnit.Individual;
                        }
                        else if (this._ImageFiles.Count > 1)
                        {
                            this._emUnit = emProcessUnit.AllAverage;
                        }
                    }
                }
                else
                {
                    bRet = false;
                    this.m_sErrMsg = sErr;
                }
            }
            catch(Exception exc)
            {
                this.m_sErrMsg = exc.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// The row list is a new list holding the same row objects, so editing a row through one
        /// instance affects the other. Channel objects are rebuilt through their copy constructor
        /// when present. ErrMsg is not carried over.
        /// </summary>
        public clsDatFile Clone()
        {
            clsDatFile cClone = new clsDatFile();
            cClone.FileName = this.FileName;
            cClone.OutputType = this.OutputType;
            cClone.m_arrData = new List<clsDatDataParam>(this.m_arrData);
            if (this._cCh != null)
            {
                cClone._cCh = new clsCounterCh(this._cCh);
            }
            if (this._cChSubDark != null)
            {
                cClone._cChSubDark = new clsCounterCh(this._cChSubDark);
            }
            if (this._cDarkCh != null)
            {
                cClone._cDarkCh = new clsCounterCh(this._cDarkCh);
            }
            cClone.CounterFile = this.CounterFile;
            cClone._ImageFiles = new List<string>(this._ImageFiles);
            cClone._emType = this._emType;
            cClone._emUnit = this._emUnit;
            return cClone;
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Splits on every character of split, not on the string as a whole. At least two fields
        /// are required, and Col1 and Col2 must both parse as double using the current culture.
        /// Col3 is optional and stays 0 when missing or unparsable. For example, "1.5\t2\tx"
        /// returns true with Col1 1.5, Col2 2 and Col3 0. retData is replaced by a new object even
        /// when false is returned.
        /// </summary>
        public bool getLineDataValue(string line, string split, ref clsDatDataParam retData)
        {
            bool bRet = true;
            char[] arrCh = split.ToCharArray();
            string[] arrLine = line.Split(arrCh);
            retData = new clsDatDataParam();
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            if (arrLine.Length < 2)
            {
                bRet = false;
            }
            else
            {
                if (double.TryParse(arrLine[0], out v1))
                {
                    retData.Col1 = v1;
                }
                else
                {
                    bRet = false;
                }
                if (double.TryParse(arrLine[1], out v2))
                {
                    retData.Col2 = v2;
                }
                else
                {
                    bRet = false;
                }
                if (arrLine.Length > 2 && double.TryParse(arrLine[2], out v3))
                {
                    retData.Col3 = v3;
                }

            }

            return bRet;
        }
        /// <summary>
        /// Resets only the file name, output type, rows and image list. Type, unit, channels,
        /// counter file and error message keep their values.
        /// </summary>
        public void Clear()
        {
            this.FileName = "";
            this.OutputType = clsImgAggrPrj.emOutputType.none;
            this.m_arrData.Clear();
            this._ImageFiles.Clear();
        }


    }
    public class clsDatDataParam : ICloneable
    {
        public double Col1 { get; set; }
        public double Col2 { get; set; }
        public double Col3 { get; set; }
        public clsDatDataParam()
        {
            this.Col1 = 0;
            this.Col2 = 0;
            this.Col3 = 0;
        }

        public clsDatDataParam Clone()
        {
            return new clsDatDataParam()
            {
                Col1 = this.Col1,
                Col2 = this.Col2,
                Col3 = this.Col3,
            };
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// double.CompareTo places NaN before every other value, so rows with an
        /// unparsable-as-number Col1 cannot occur here, but NaN values would sort first. A null row
        /// would throw.
        /// </summary>
        public static int CompareCol1Data(clsDatDataParam a, clsDatDataParam b)
        {
            // Compares the Col1 values directly, so the sort order stays consistent.
            return a.Col1.CompareTo(b.Col1);
        }

    }
    /// <summary>
    /// Keeps its own copy of a row together with an integer Count that starts at 0.
    /// </summary>
    public class clsDatDataParamEx : ICloneable
    {
        public int Count { get; set; }
        private clsDatDataParam m_cDatData;

        public clsDatDataParam DatData
        {
            get { return m_cDatData; }
            set
            {
                // Stores a copy, so later changes to the assigned object do not reach this
                // instance. Assigning null throws a NullReferenceException from the Clone call.
                m_cDatData = value.Clone();
            }
        }

        public clsDatDataParamEx()
        {
            this.Count = 0;
            this.m_cDatData = new clsDatDataParam();
        }

        /// <summary>
        /// Unlike clsDatFile.Clone, this copies the contained row as well, so the clone shares no
        /// row object with the source.
        /// </summary>
        public clsDatDataParamEx Clone()
        {
            return new clsDatDataParamEx()
            {
                Count = this.Count,
                m_cDatData = this.m_cDatData.Clone(),
            };
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
