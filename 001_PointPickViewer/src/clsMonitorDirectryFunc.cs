/*
 * Produces a filtered list of files under one monitored folder. getFileList asks
 * clsCommonUtil.getFileList for the files in MonitorPath with the configured extensions. It
 * narrows them by the configured prefixes when there are any, then drops every path registered as
 * not covered. Extensions, prefixes and the exclusion list persist between calls, so they must be
 * set before getFileList runs; getFlieList sets them and lists in one call.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Text.RegularExpressions;
using clsImgAggrPrj;

namespace PointPickViewer
{
    public class clsMonitorDirectryFunc
    {
        private List<string> m_arrFileList;
        private List<string> m_arrNotCoveredFile;
        private List<string> m_arrFileExtension;
        private List<string> m_arrFilePrefix;
        private string m_sMonitorPath = "";

        /// <summary>
        /// Each array property returns a copy, so changing the returned array does not alter the
        /// stored list.
        /// </summary>
        public string[] FileList
        {
            get
            {
                return (m_arrFileList.ToArray());
            }
        }

        public string[] NotCoveredFile
        {
            get
            {
                return (m_arrNotCoveredFile.ToArray());
            }
        }

        public string[] Extension
        {
            get
            {
                return (m_arrFileExtension.ToArray());
            }
        }

        public string[] Prefix
        {
            get
            {
                return (m_arrFilePrefix.ToArray());
            }
        }

        public string MonitorPath
        {
            get
            {
                return (m_sMonitorPath);
            }
            set
            {
                m_sMonitorPath = value;
            }
        }

        public clsMonitorDirectryFunc()
        {
            m_arrFileList       = new List<string>();
            m_arrNotCoveredFile = new List<string>();
            m_arrFileExtension  = new List<string>();
            m_arrFilePrefix     = new List<string>();
        }

        ~clsMonitorDirectryFunc()
        {
            m_arrFileList       = null;
            m_arrNotCoveredFile = null;
            m_arrFileExtension  = null;
            m_arrFilePrefix     = null;
        }

        public void setFileExtension(string[] arrExtension)
        {
            // The array is copied into a new list; a null argument makes the List constructor
            // throw, and getFlieList skips the call for null instead.
            m_arrFileExtension = new List<string>(arrExtension);
        }

        public void setFilePrefix(string[] arrPrefix)
        {
            m_arrFilePrefix = new List<string>(arrPrefix);
        }

        /// <summary>
        /// set not covered file
        /// </summary>
        /// <param name="sFile">file path</param>
        public void addNotCoveredFile(string sFile)
        {
            m_arrNotCoveredFile.Add(sFile);
        }

        /// <summary>
        /// set not covered files
        /// </summary>
        /// <param name="arrFile">file path array</param>
        public void addNotCoveredFile(string[] arrFile)
        {
            m_arrNotCoveredFile.AddRange(arrFile);
        }

        /// <summary>
        /// clear not covered files
        /// </summary>
        public void clearNotCoveredFile()
        {
            m_arrNotCoveredFile.Clear();
        }

        /// <summary>
        /// check not covered file
        /// </summary>
        /// <param name="sFile">file path</param>
        /// <returns>if file path is matched, then return = true</returns>
        public bool checkNotCoveredFile(string sFile)
        {
            bool blRes = false;

            // Matching uses the exact path string with default case-sensitive equality, so the
            // same file written with different case or separators is not excluded.
            if (System.Array.IndexOf(m_arrNotCoveredFile.ToArray(), sFile) >= 0)
            {
                blRes = true;
            }

            return (blRes);
        }

        /// <summary>
        /// file list
        /// </summary>
        /// <returns>list</returns>
        private string[] getFileListObject()
        {
            List<string> lstRet = new List<string>();
            lstRet.Clear();
            string sErr = "";
            // If the listing fails, its error text is discarded, prefix filtering is skipped, and
            // whatever lstRet holds is returned.
            bool bRes = clsCommonUtil.getFileList(m_sMonitorPath, m_arrFileExtension.ToArray(), true, ref lstRet, ref sErr);

            if (bRes)
            {
                // An empty prefix list means no prefix filter is applied.
                if (m_arrFilePrefix.Count > 0)
                {
                    lstRet = new List<string>(clsCommonUtil.getFileListPrefix(lstRet.ToArray(), m_arrFilePrefix.ToArray()));
                }
            }
            return (lstRet.ToArray());
        }

        /// <summary>
        /// file list
        /// </summary>
        /// <returns>list</returns>
        private string[] getFileListCovered(string[] arrFile)
        {
            List<string> lstRet = new List<string>();
            lstRet.Clear();
            foreach (string sFile in arrFile)
            {
                if (!checkNotCoveredFile(sFile))
                {
                    lstRet.Add(sFile);
                }
            }

            return (lstRet.ToArray());
        }

        public string[] getFileList()
        {
            string[] arrList = getFileListObject();
            return (getFileListCovered(arrList));
        }

        /// <summary>
        /// A null argument keeps the current extensions or prefixes; a non-null one replaces them
        /// for this call and every later call.
        /// </summary>
        public string[] getFlieList(string[] arrExtension, string[] arrPrefix)
        {
            if (arrExtension != null)
            {
                setFileExtension(arrExtension);
            }
            if (arrPrefix != null)
            {
                setFilePrefix(arrPrefix);
            }
            return (getFileList());
        }
    }
}
