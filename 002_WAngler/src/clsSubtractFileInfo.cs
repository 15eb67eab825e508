/*
 * Wraps one loaded measurement file together with a concentration and a multiplier, and exposes
 * the file's name, rows, channels and type as read-only properties. If loading fails, Conc and
 * Multi stay 1.0, Unit keeps its default and no error text is set.
 */
using System;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{
    public class clsSubtractFileInfo : ICloneable
    {
        public string File { get { return m_cFile.FileName; } }
        public double Conc { get { return m_dConc; } }
        public double Multi { get { return m_dMulti; } }
        public emProcessUnit Unit { get { return m_emUnit; } }
        public clsDatDataParam[] Data { get { return m_cFile.Data.ToArray(); } }
        public clsCounterCh Ch { get { return m_cFile.Ch; } }
        public clsCounterCh DarkCh { get { return m_cFile.DarkCh; } }
        public emOutputType OutputType { get { return m_cFile.OutputType; } }
        public string[] ImageFiles { get { return m_cFile.ImageFiles; } }
        public string CounterFile { get { return m_cFile.CounterFile; } }
        public string ErrMsg { get { return m_sErrMsg; } }

        private clsDatFile m_cFile;
        private double m_dMulti = 1.0;
        private double m_dConc = 1.0;
        private emProcessUnit m_emUnit;

        private string m_sErrMsg = "";

        /// <summary>
        /// Leaves m_cFile null, so File, Data and the other properties that read the file throw
        /// until it is set, as Clone does.
        /// </summary>
        public clsSubtractFileInfo()
        {

        }

        public clsSubtractFileInfo(string sFile, double dConc, double dMulti)
        {
            m_cFile = new clsDatFile();

            if (m_cFile.loadDatFile(sFile))
            {
                m_dConc = dConc;
                m_dMulti = dMulti;
                m_emUnit = m_cFile.Unit;
            }
        }

        ~clsSubtractFileInfo()
        {
            m_cFile = null;
        }

        /// <summary>
        /// The file is copied through its own Clone, and the error text is not carried over.
        /// </summary>
        public clsSubtractFileInfo Clone()
        {
            return new clsSubtractFileInfo
            {
                m_cFile = this.m_cFile.Clone(),
                m_dConc = this.m_dConc,
                m_dMulti = this.m_dMulti,
                m_emUnit = this.m_emUnit
            };
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
