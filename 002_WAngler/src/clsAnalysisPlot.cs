/*
 * Keeps an ordered in-memory list of clsAnaFrmInfo entries, one per Analysis Plot MDI form, and
 * offers add, look-up, update and delete by list position, window handle and name. Entries are
 * found by hwndFrm together with sName, and getListName builds a new sName such as Kra02 that no
 * current entry uses. Output-type labels and data types are checked against two fixed tables. Plot
 * modes and standard states are converted between enum values and strings. Methods that catch an
 * exception return false and leave its text in ErrMsg, and clsAnaFrmInfo carries one form's name,
 * output type, mode, state, handle and file list.
 */
using clsImgAggrPrj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WAngler
{
    public class clsAnalysisPlot
    {
        //[Analysis Plot]->Output Typeメニュー
        private string[] ANAPLT_OUTPUTTYPE = {
                    "Q [A-1]", "Q [nm-1]", "S [A-1]", "S [nm-1]"
                };
        /// <summary>
        /// Only these two data types pass chkDatType; any other emDatType value is rejected.
        /// </summary>
        private clsImgAggrPrj.emDatType[] ANAPLT_DATTYPE = {
                    clsImgAggrPrj.emDatType.Analysis,
                    clsImgAggrPrj.emDatType.Subtract
                };
        /// <summary>
        /// Entries stay in insertion order, and the position in this list is the index that
        /// getAnaFrmInfo, getFrmInfoData and delArrAnaListInfo take; removing an entry shifts every
        /// later one down by one.
        /// </summary>
        private List<clsAnaFrmInfo> m_arrAnaInfo = new List<clsAnaFrmInfo>();

        /// <summary>
        /// Holds the message of the last caught exception and is never reset on success, so it can
        /// be stale after a later call returns true.
        /// </summary>
        private string m_sErrMsg = "";
        public string ErrMsg { get { return (m_sErrMsg); } }

        public clsAnalysisPlot() { }

        ~clsAnalysisPlot() { }

        /// <summary>
        /// Analysis Plotのリスト情報を追加
        /// </summary>
        /// <param name="cAna"></param>
        /// <returns></returns>
        public bool addArrAnaListInfo(clsAnaFrmInfo cAna)
        {
            bool bRetc = false;

            try
            {
                // iId is set to the position the entry takes now; a later removal shifts entries
                // without renumbering their iId, so iId and list position can differ afterwards.
                cAna.iId = m_arrAnaInfo.Count;
                // The object itself is stored, not a copy, so later changes the caller makes to
                // cAna show up in the list.
                m_arrAnaInfo.Add(cAna);
                bRetc = true;
            }
            catch (Exception ex)
            {
                m_sErrMsg = ex.Message;
                bRetc = false;
            }

            return (bRetc);
        }
        /// <summary>
        /// Analysis Plotのリスト情報を取得
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        public clsAnaFrmInfo getAnaFrmInfo(int iIndex)
        {
            // Clone builds a new clsAnaFrmInfo with its own arrFile list, so the caller can change
            // the result without touching the stored entry; an index outside 0..Count-1 throws
            // here, since this method has no catch.
            clsAnaFrmInfo cAna = m_arrAnaInfo[iIndex].Clone();

            return (cAna);
        }
        /// <summary>
        /// Analysis Plotリストのインデックスを取得
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="sName"></param>
        /// <returns></returns>
        public int getIdxAnaListInfo(IntPtr hWnd, string sName)
        {
            int iIdx = -1;
            int i = 0;

            // Returns the first entry whose hwndFrm and sName both equal the arguments, or -1; a
            // handle match with a different name keeps the search going.
            for (i = 0; i < m_arrAnaInfo.Count; i++)
            {
                if (hWnd.Equals(m_arrAnaInfo[i].hwndFrm))
                {
                    if (sName.Equals(m_arrAnaInfo[i].sName))
                    {
                        iIdx = i;
                        break;
                    }
                }
            }

            return (iIdx);
        }
        /// <summary>
        /// Analysis Plotリストクリア
        /// </summary>
        public void clearAllArrAnaListInfo()
        {
            m_arrAnaInfo.Clear();
        }
        /// <summary>
        /// 指定したAnalysis Plotのリスト情報を削除
        /// </summary>
        /// <param name="iIdx"></param>
        /// <returns></returns>
        public bool delArrAnaListInfo(int iIdx)
        {
            bool bRetc = false;

            try
            {
                // With an empty list nothing is removed and the method still returns true; with
                // entries present, an index out of range makes RemoveAt throw, which is caught and
                // reported as false.
                if (m_arrAnaInfo.Count > 0)
                {
                    m_arrAnaInfo.RemoveAt(iIdx);
                }
                bRetc = true;
            }
            catch (Exception ex)
            {
                m_sErrMsg = ex.Message;
                bRetc = false;
            }

            return (bRetc);
        }
        /// <summary>
        /// 指定したAnalysis Plotのリスト情報を更新
        /// </summary>
        /// <param name="cAna"></param>
        /// <returns></returns>
        public bool updateArrAnaListInfo(clsAnaFrmInfo cAna)
        {
            bool bRetc = false;

            try
            {
                for (int i = 0; i < m_arrAnaInfo.Count; i++)
                {
                    // Matching is by window handle only: the first entry with the same hwndFrm is
                    // swapped for cAna at the same position, and the method returns false when no
                    // entry has that handle.
                    if (cAna.hwndFrm.Equals(m_arrAnaInfo[i].hwndFrm))
                    {
                        m_arrAnaInfo.RemoveAt(i);
                        m_arrAnaInfo.Insert(i, cAna);
                        bRetc = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_sErrMsg = ex.Message;
                bRetc = false;
            }

            return (bRetc);
        }
        /// <summary>
        /// Analysis Plotのファイルリスト(info.arrFile)にファイルを追加する
        /// </summary>
        /// <param name="sFile"></param>
        /// <param name="retInfo"></param>
        public void addFileToFrmInfo(string sFile, ref clsAnaFrmInfo retInfo)
        {
            // iCnt counts the entries before the first exact, case-sensitive match, so it reaches
            // arrFile.Count only when sFile is absent. For example, with arrFile [a, b], sFile b
            // stops at iCnt 1 and nothing is added, while sFile c gives iCnt 2 and c is appended.
            int iCnt = 0;
            for (int i = 0; i < retInfo.arrFile.Count; i++)
            {
                if (sFile.Equals(retInfo.arrFile[i]))
                {
                    break;
                }
                iCnt = iCnt + 1;
            }
            // 既存のリストになければ、リストに追加する
            if (iCnt >= retInfo.arrFile.Count)
            {
                // The list belongs to the passed object, so the change is seen by every holder of
                // that clsAnaFrmInfo, including the stored entry when retInfo came from
                // getFrmInfoData.
                retInfo.arrFile.Add(sFile);
            }
        }
        /// <summary>
        /// Analysis Plotのファイルリストからファイルを削除する
        /// </summary>
        /// <param name="sFile"></param>
        /// <param name="retInfo"></param>
        public void delFileToFrmInfo(string sFile, ref clsAnaFrmInfo retInfo)
        {
            // Only the first equal entry is removed; a file not in the list leaves it unchanged
            // and raises no error.
            for (int i = 0; i < retInfo.arrFile.Count; i++)
            {
                if (sFile.Equals(retInfo.arrFile[i]))
                {
                    retInfo.arrFile.RemoveAt(i);
                    break;
                }
            }
        }
        /// <summary>
        /// Analysis Plotの[出力設定]チェック処理
        /// </summary>
        /// <param name="sType">出力単位</param>
        /// <returns></returns>
        public bool chkOutputType(string sType)
        {
            bool bRetc = false;

            // The comparison is exact and case-sensitive against the four labels of
            // ANAPLT_OUTPUTTYPE; a null sType throws because Equals is called on it.
            for (int i = 0; i < ANAPLT_OUTPUTTYPE.Length; i++)
            {
                if (sType.Equals(ANAPLT_OUTPUTTYPE[i]))
                {
                    bRetc = true;
                    break;
                }
            }

            return (bRetc);
        }
        /// <summary>
        /// Analysis Plotの出力単位と出力設定のインデックスを取得
        /// </summary>
        /// <param name="sType"></param>
        /// <returns></returns>
        public int getOutputType(string sType)
        {
            // -9 marks a label not in the table; otherwise the result is the label's position, for
            // example S [A-1] gives 2.
            int iRetc = -9;

            for (int i = 0; i < ANAPLT_OUTPUTTYPE.Length; i++)
            {
                if (sType.Equals(ANAPLT_OUTPUTTYPE[i]))
                {
                    iRetc = i;
                    break;
                }
            }

            return (iRetc);
        }
        /// <summary>
        /// [Analysis Plot]画面で扱うデータの種別が、正しいかチェック
        /// </summary>
        /// <param name="emType"></param>
        /// <returns></returns>
        public bool chkDatType(emDatType emType)
        {
            bool bRetc = false;

            for (int i = 0; i < ANAPLT_DATTYPE.Length; i++)
            {
                if (emType.Equals(ANAPLT_DATTYPE[i]))
                {
                    bRetc = true;
                    break;
                }
            }

            return (bRetc);
        }
        /// <summary>
        /// Analysis Plotの情報を取得
        /// </summary>
        /// <param name="iIdx"></param>
        /// <param name="retInfo"></param>
        /// <returns></returns>
        public bool getFrmInfoData(int iIdx, ref clsAnaFrmInfo retInfo)
        {
            bool bRetc = false;

            try
            {
                // A matching index stores the shared entry itself, not a copy, into retInfo. The
                // method returns true when it succeeds, and a negative index throws
                // and is caught.
                if (m_arrAnaInfo.Count > iIdx)
                {
                    retInfo = m_arrAnaInfo[iIdx];
                    bRetc = true;
                }
            }
            catch (Exception ex)
            {
                bRetc = false;
                m_sErrMsg = ex.Message;
            }

            return (bRetc);
        }
        /// <summary>
        /// Valid indexes for the index-based methods run from 0 to this value minus one.
        /// </summary>
        public int getCountData()
        {
            int iRetc = 0;

            iRetc = m_arrAnaInfo.Count;

            return (iRetc);
        }
        /// <summary>
        /// 画面のクラス名を取得する
        /// </summary>
        /// <param name="emCls"></param>
        /// <param name="bOmission"></param>
        /// <returns></returns>
        public string getClassName(emAnaPltMode emCls, bool bOmission = false)
        {
            string sRetc = "";

            // Log has no short form; with bOmission true Kratky becomes Kra and Guinier becomes
            // Gui, and any other mode, such as None, yields an empty string.
            switch (emCls)
            {
                case emAnaPltMode.Log:
                    sRetc = "Log";
                    break;
                case emAnaPltMode.Kratky:
                    sRetc = "Kratky";
                    if (bOmission)
                    {
                        sRetc = "Kra";
                    }
                    break;
                case emAnaPltMode.Guinier:
                    sRetc = "Guinier";
                    if (bOmission)
                    {
                        sRetc = "Gui";
                    }
                    break;
            }

            return (sRetc);
        }
        /// <summary>
        /// 画面のクラス名文字列から、列挙体に変換する
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        public emAnaPltMode getClassToName(string sName)
        {
            emAnaPltMode emRetc = emAnaPltMode.None;

            // Only the full names Log, Kratky and Guinier map to a mode; the short forms Kra and
            // Gui from getClassName with bOmission, and any other text, give None.
            switch (sName)
            {
                case "Log":
                    emRetc = emAnaPltMode.Log;
                    break;
                case "Kratky":
                    emRetc = emAnaPltMode.Kratky;
                    break;
                case "Guinier":
                    emRetc = emAnaPltMode.Guinier;
                    break;
                default:
                    emRetc = emAnaPltMode.None;
                    break;
            }

            return (emRetc);
        }
        /// <summary>
        /// clsAnaFrmInfo.emStateがStandardのときの処理詳細を、文字列で返却する
        /// </summary>
        /// <param name="emState"></param>
        /// <returns></returns>
        public string getStateNameStandard(emStdState emState)
        {
            string sRetc = "";

            // States other than Scale, CNorm and Factor, such as None, give an empty string.
            switch (emState)
            {
                case emStdState.Scale:
                    sRetc = "Scale";
                    break;
                case emStdState.CNorm:
                    sRetc = "Concentration";
                    break;
                case emStdState.Factor:
                    sRetc = "Factor";
                    break;
            }

            return (sRetc);
        }
        /// <summary>
        /// clsAnaFrmInfo.emStateがStandardのときの処理詳細名から、列挙体に変換する
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        public emStdState getStateStandardToName(string sName)
        {
            emStdState emRetc = emStdState.None;
            // Only Scale, CNorm and Factor are recognized; any other text, including the
            // Concentration label that getStateNameStandard returns for CNorm, gives None.
            switch (sName)
            {
                case "Scale":
                    emRetc = emStdState.Scale;
                    break;
                case "CNorm":
                    emRetc = emStdState.CNorm;
                    break;
                case "Factor":
                    emRetc = emStdState.Factor;
                    break;
                default:
                    emRetc = emStdState.None;
                    break;
            }

            return (emRetc);
        }
        /// <summary>
        /// AnalysisPlotで表示する画面のクラス名と通し番号から、データ名称を作成する
        /// ex. Log01
        /// </summary>
        /// <param name="emCls"></param>
        /// <returns></returns>
        public string getListName(emAnaPltMode emCls)
        {
            string sRetc = "";
            int iCnt = 0;
            int iNo = 1;
            bool bRoop = true;
            // The short class name is used, so generated names look like Kra01 or Gui03; an empty
            // result, as for None, skips the loop and returns an empty string.
            string sClass = getClassName(emCls, true);
            string sData = "";

            if (sClass.Length > 0)
            {
                // Tries numbers from 1 upwards and stops at the first candidate that no entry's
                // sName equals. For example, with entries named Kra01 and Log01, Kratky tries
                // Kra01, finds it taken, then returns Kra02. The loop ends after at most Count + 1
                // tries, since each taken candidate needs a different entry.
                while (bRoop)
                {
                    sData = sClass + clsCommonUtil.getDisitNumPadding(iNo.ToString(), "0", 2);
                    iCnt = 0;
                    for (int i = 0; i < m_arrAnaInfo.Count; i++)
                    {
                        if (sData.Equals(m_arrAnaInfo[i].sName))
                        {
                            break;
                        }
                        iCnt++;
                    }
                    // iCnt equals Count only when the inner loop ran to the end without a match.
                    if (iCnt >= m_arrAnaInfo.Count)
                    {
                        sRetc = sData;
                        bRoop = false;
                    }
                    else
                    {
                        iNo++;
                    }
                }
            }

            return (sRetc);
        }
    }
    /// <summary>
    /// Anaysis Plot MDIフォームの詳細情報を保持するクラス
    /// </summary>
    public class clsAnaFrmInfo : ICloneable
    {
        public int iId = 0;
        public string sName = "";                   //名称
        public string sOutputType = "";             //Output Type名
        public emAnaPltMode emClass = emAnaPltMode.None;                   //類型
        public emStdState emState = emStdState.None;                    //状態
        public int iClsNo = 0;                      //画面識別ID
        public IntPtr hwndFrm = IntPtr.Zero;        //MDIフォーム識別ID
        /// <summary>
        /// addFileToFrmInfo keeps this list free of duplicates, but direct Add calls on it do no
        /// such check.
        /// </summary>
        public List<string> arrFile = new List<string>();

        /// <summary>
        /// Copies every field and gives the copy a new arrFile list holding the same strings, so
        /// adding or removing files on one object does not affect the other.
        /// </summary>
        public clsAnaFrmInfo Clone()
        {
            return (new clsAnaFrmInfo()
            {
                iId = this.iId,
                emClass = this.emClass,
                emState = this.emState,
                iClsNo = this.iClsNo,
                sName = this.sName,
                sOutputType = this.sOutputType,
                hwndFrm = this.hwndFrm,
                arrFile = new List<string>(this.arrFile)
            });
        }

        object ICloneable.Clone()
        {
            return (this.Clone());
        }

        /// <summary>
        /// Resets every field in place; arrFile is emptied rather than replaced, so any other
        /// reference to the same list sees it empty.
        /// </summary>
        public void Clear()
        {
            iId = 0;
            emClass = emAnaPltMode.None;
            emState = emStdState.None;
            iClsNo = 0;
            sName = "";
            sOutputType = "";
            hwndFrm = IntPtr.Zero;
            arrFile.Clear();
        }
    }
}
