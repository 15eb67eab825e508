/*
 * Pairs the name and date of the last output file as two plain strings, which the constructor
 * assigns as given.
 */
using System;

namespace PointPickViewer
{
    /// <summary>
    /// 出力ファイル情報 (最後に出力したファイル名と日時)
    /// </summary>
    public struct stFileInfo
    {
        public string sFileName;
        public string sDate;

        public stFileInfo(string sFileName, string sDate)
        {
            this.sFileName = sFileName;
            this.sDate = sDate;
        }
    }
}
