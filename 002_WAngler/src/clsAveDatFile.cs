/*
 * Holds one output name with two lists, file name strings and clsDatDataParamEx items, and can
 * copy or empty them. Clone builds new lists from the source lists, so adding or removing entries
 * in the copy leaves the original's lists as they were.
 */
using System;
using System.Collections.Generic;

namespace WAngler
{
    public class clsAveDatFile : ICloneable
    {
        public string sOutputName = "";
        public List<string> arrDatFile = new List<string>();
        public List < clsDatDataParamEx > arrData = new List<clsDatDataParamEx>();
        public clsAveDatFile()
        {
        }

        public clsAveDatFile Clone()
        {
            clsAveDatFile cRet = new clsAveDatFile();
            cRet.sOutputName = this.sOutputName;
            cRet.arrDatFile = new List<string>(this.arrDatFile);
            cRet.arrData = new List<clsDatDataParamEx>(this.arrData);
            return cRet;
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Empties the existing list objects in place, so any other holder of these same lists sees
        /// them emptied too.
        /// </summary>
        public void Clear()
        {
            this.sOutputName = "";
            this.arrDatFile.Clear();
            this.arrData.Clear();
        }
    }
}
