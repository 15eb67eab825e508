/*
 * Gathers rows from several measurement files into one list, grouping rows that share a Col1
 * value. averageDatFile loads each file and passes it to setDatDataParamEx. That method merges the
 * rows into m_arrData, re-sorts the list by Col1 and records the file name. Each entry holds a
 * count, a running sum of Col2 and a running sum of squared Col3, not averages. Later calls keep
 * adding to the same lists until they are cleared.
 */
using System;
using System.Collections.Generic;
using clsImgAggrPrj;

namespace WAngler
{
    public class clsDatAverageFunc
    {
        public string OutputName
        {
            get { return m_sOutputName; }
            set { m_sOutputName = value; }
        }

        public clsImgAggrPrj.emOutputType Output
        {
            get { return m_emOutputType; }
            set { m_emOutputType = value; }
        }

        /// <summary>
        /// The setter appends names rather than replacing them, and only null empties the list;
        /// Datas follows the same rule.
        /// </summary>
        public string[] Files
        {
            get { return m_arrFile.ToArray(); }
            set
            {
                if (value == null)
                {
                    m_arrFile.Clear();
                    return;
                }

                m_arrFile.AddRange(value);
            }
        }

        public clsDatDataParamEx[] Datas
        {
            get { return m_arrData.ToArray(); }
            set 
            {
                if (value == null)
                {
                    m_arrData.Clear();
                    return;
                }

                m_arrData.AddRange(value);
            }
        }

        public string ErrMsg
        {
            get { return m_sErrMsg; }
        }

        /// <summary>
        /// Each data entry is copied through its own Clone, so the copy's sums change
        /// independently; the error text starts empty.
        /// </summary>
        public clsDatAverageFunc Clone()
        {
            return new clsDatAverageFunc
            {
                m_sOutputName = this.m_sOutputName,
                m_emOutputType = this.m_emOutputType,
                m_arrFile = new List<string>(this.m_arrFile),
                m_arrData = this.m_arrData.ConvertAll(x => x.Clone()),
            };
        }

        /// <summary>
        /// Returns false at the first file that fails to load, without setting ErrMsg; rows already
        /// merged stay, and the output type is not updated.
        /// </summary>
        public bool averageDatFile(string[] arrFile)
        {
            bool bRes = true;
            emOutputType emOutput = emOutputType.Null;

            try
            {
                for (int lop1 = 0; lop1 < arrFile.Length; lop1++)
                {
                    clsDatFile cFile = new clsDatFile();
                    if (!cFile.loadDatFile(arrFile[lop1]))
                    {
                        return(false);
                    }

                    setDatDataParamEx(cFile);

                    // The first file sets the output type, and any later mismatch turns it into
                    // Null. For example, types A, B, A give Null.
                    if(lop1 == 0)
                    {
                        emOutput = cFile.OutputType;
                    }

                    if (!emOutput.Equals(cFile.OutputType))
                    {
                        emOutput = emOutputType.Null;
                    }
                }

                m_emOutputType = emOutput;
            }
            catch(Exception e)
            {
                m_sErrMsg = e.Message;
                bRes = false;
            }

            return(bRes);
        }

        private string m_sOutputName = "";
        private emOutputType m_emOutputType = emOutputType.Null;
        private List<string> m_arrFile = new List<string>();
        private List<clsDatDataParamEx> m_arrData = new List<clsDatDataParamEx>();
        private string m_sErrMsg = "";

        /// <summary>
        /// A matching entry gets its Count raised by one, Col2 added and Col3 squared and added.
        /// For example, row (500, 0.2, 0.1) from two files gives Count 2, Col2 0.4, Col3 0.02.
        /// </summary>
        public void setDatDataParamEx(clsDatFile cFile)
        {
            for (int i1 = 0; i1 < cFile.Data.Length; i1++)
            {
                clsDatDataParam rData = cFile.Data[i1];
                int val = 0;

                for (int i2 = 0; i2 < m_arrData.Count; i2++)
                {
                    if (rData.Col1 == m_arrData[i2].DatData.Col1)
                    {
                        m_arrData[i2].Count++;

                        m_arrData[i2].DatData.Col2 += rData.Col2;
                        m_arrData[i2].DatData.Col3 += Math.Pow(rData.Col3, 2);
                        break;
                    }

                    val++;
                }

                // val reaches Count only when the search ran without a break, meaning this Col1 is
                // new.
                if (val >= m_arrData.Count)
                {
                    clsDatDataParamEx asd = new clsDatDataParamEx();
                    asd.Count = 1;
                    asd.DatData.Col1 = rData.Col1;
                    asd.DatData.Col2 = rData.Col2;
                    asd.DatData.Col3 = Math.Pow(rData.Col3, 2);

                    m_arrData.Add(asd);
                }
            }

            sortCol1();
            m_arrFile.Add(cFile.FileName);
        }

        public void sortCol1()
        {
            m_arrData.Sort(Col1ByID);
        }

        /// <summary>
        /// Col1 is scaled by 10^7 and truncated to long, so 500.00000001 and 500.00000004 both
        /// become 5000000000 and compare equal.
        /// </summary>
        private static int Col1ByID(clsDatDataParamEx a, clsDatDataParamEx b)
        {
            long ret = (long)(a.DatData.Col1 * (Math.Pow(10, 7)));
            long sec = (long)(b.DatData.Col1 * (Math.Pow(10, 7)));

            return ret.CompareTo(sec);
        }
    }
}
