/*
 * Keeps a list of .dat file paths for analysis. Files are accepted only if their extension, dat
 * type and output type pass the checks, and all must share the output type of the first accepted
 * file. On Plot, the list and the chosen plot mode are copied into a clsAnaFrmInfo and handed to
 * the main form. init must run first: it stores the collaborators and wires the button and
 * drag-drop handlers. After every change, lstAnaFile_Set redraws the list and labels, and it
 * clears the output type when the list is empty so the next add can set a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// Analysis control: collects .dat files (dat type accepted by clsAnalysisPlot, one output
    /// type), and opens an Analysis Plot (Log / Kratky / Guinier) through fmMain.fAddFrmAnaPlt.
    /// </summary>
    public partial class uclAnaControl : UserControl
    {
        /// <summary>
        /// Placeholder shown in the output type label while no type is set.
        /// </summary>
        private const string DEF_STR = "---";

        /// <summary>
        /// Assigned only in init, which is also where the event handlers are wired, so these are
        /// set before any handler can run.
        /// </summary>
        private fmMain FORM_MAIN;
        private clsAnalysisPlot CLS_ANAPLT;
        private clsSetup CLS_SETUP;
        private clsLog CLS_LOG;
        private stLinkageExternalExe LINKAGE_EXTERNAL_EXE;
        private bool m_bDebug;

        /// <summary>
        /// 登録ファイル (フルパス)
        /// </summary>
        private List<string> m_arrFile = new List<string>();
        /// <summary>
        /// 登録ファイルのOutput Type
        /// </summary>
        private string m_sOutputType = "";

        /// <summary>
        /// Builds the controls only; no handler is attached until init is called.
        /// </summary>
        public uclAnaControl()
        {
            InitializeComponent();
        }

        #region 初期処理

        /// <summary>
        /// 初期化
        /// </summary>
        public void init(fmMain frm, clsAnalysisPlot cPlt, clsSetup cSetup, clsLog cLog, stLinkageExternalExe stLinkage, bool debug)
        {
            this.FORM_MAIN = frm;
            this.CLS_ANAPLT = cPlt;
            this.CLS_SETUP = cSetup;
            this.CLS_LOG = cLog;
            this.LINKAGE_EXTERNAL_EXE = stLinkage;
            this.m_bDebug = debug;

            this.BackColor = frm.COLOR_BACKGROUND;
            this.lblOutputType.ForeColor = frm.COLOR_SETTING_STRING;
            this.setNoticeText(cSetup.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot);
            // Initial redraw with the empty list, which shows the placeholder type and an empty
            // count.
            this.lstAnaFile_Set();

            this.btnAnaFileAdd.Click += new EventHandler(this.btnAnaFileAdd_Click);
            this.btnAnaFileDel.Click += new EventHandler(this.btnAnaFileDel_Click);
            this.btnAnaFileClear.Click += new EventHandler(this.btnAnaFileClear_Click);
            this.btnAnaPlot.Click += new EventHandler(this.btnAnaPlot_Click);
            this.lstAnaFile.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            this.lstAnaFile.DragDrop += new DragEventHandler(this.lstAnaFile_DragDrop);
        }

        /// <summary>
        /// 最大プロット数の注意書き
        /// </summary>
        /// <param name="iMax">1画面の最大ファイル数</param>
        public void setNoticeText(int iMax)
        {
            this.lblNotice.Text = "* Up to " + iMax.ToString() + " files are plotted in one Analysis Plot.";
        }

        #endregion

        #region ファイル登録

        /// <summary>
        /// 解析できるdatファイルかチェックし、Output Typeを返す
        /// </summary>
        private bool fChkAnaFile(string sFile, ref string retType)
        {
            string sType = "";
            string sErr = "";

            // Compared case-insensitively against the first configured extension, so a difference
            // only in letter case is still accepted.
            if (!Path.GetExtension(sFile).Equals(CLS_SETUP.SAVE_FILE_EXTENSION[0], StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            // Reads the dat type from the file and asks the plot class whether its type name is
            // accepted; a read failure also rejects the file, and sErr is not used.
            if (!clsDatUtil.getDatType(sFile, ref sType, ref sErr) || !CLS_ANAPLT.chkDatType(clsDatUtil.getDatTypeToTypeName(sType)))
            {
                return false;
            }
            // retType may be written even when chkOutputType then fails; callers use it only when
            // this returns true.
            if (!clsDatUtil.getOutputType(sFile, ref retType, ref sErr) || !CLS_ANAPLT.chkOutputType(retType))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイルを登録する (同じOutput Typeのみ)
        /// </summary>
        private void fAddFiles(string[] arrFile)
        {
            List<string> arrErr = new List<string>();
            foreach (string sFile in arrFile)
            {
                string sType = "";
                // Duplicates are detected by the exact path string and are skipped silently,
                // without an error entry.
                if (m_arrFile.Contains(sFile))
                {
                    continue;
                }
                if (!fChkAnaFile(sFile, ref sType))
                {
                    arrErr.Add(" - Not an analysis dat file. [" + sFile + "]");
                    continue;
                }
                // The first file accepted into an empty list sets the type. For example, adding A
                // of type X and then B of type Y accepts A and rejects B.
                if (m_arrFile.Count > 0 && !sType.Equals(m_sOutputType))
                {
                    arrErr.Add(" - The output type is different. [" + sFile + "]");
                    continue;
                }
                m_sOutputType = sType;
                m_arrFile.Add(sFile);
            }
            // The list is redrawn even if nothing was added.
            lstAnaFile_Set();

            if (arrErr.Count > 0)
            {
                // Every rejection is written to the log, but the message box lists at most the
                // first 10.
                CLS_LOG.Write(arrErr.ToArray(), true);
                clsCommonUtil.showMsg("These files were not added.\r\n" + string.Join("\r\n", arrErr.Take(10)));
            }
        }

        private void lstAnaFile_Set()
        {
            if (m_arrFile.Count == 0)
            {
                m_sOutputType = "";
            }
            this.lstAnaFile.Items.Clear();
            // Shows only file names, in the same order as m_arrFile, so list box indices match
            // list indices, which the delete handler relies on.
            this.lstAnaFile.Items.AddRange(m_arrFile.Select(x => (object)Path.GetFileName(x)).ToArray());
            clsGuiUtil.lblFileNum_SetText(this.lblAnaFileNum, m_arrFile.Count, m_arrFile.Count == 0);
            this.lblOutputType.Text = (m_sOutputType.Length > 0) ? m_sOutputType : DEF_STR;
        }

        #endregion

        #region イベント

        private void btnAnaFileAdd_Click(object sender, EventArgs e)
        {
            string[] arrFile = null;
            string sErr = "";
            // The file dialog starts in the folder of the most recently added file, or with an
            // empty path when the list is empty.
            string sPath = (m_arrFile.Count > 0) ? Path.GetDirectoryName(m_arrFile[m_arrFile.Count - 1]) : "";
            if (clsGuiUtil.selectFileMulti("dat file (*" + CLS_SETUP.SAVE_FILE_EXTENSION[0] + ")|*" + CLS_SETUP.SAVE_FILE_EXTENSION[0], sPath, ref arrFile, ref sErr))
            {
                fAddFiles(arrFile);
            }
            else if (sErr.Length > 0)
            {
                clsCommonUtil.showMsg(sErr);
            }
        }

        private void lstAnaFile_DragDrop(object sender, DragEventArgs e)
        {
            // Drops that carry no file list give null and are ignored.
            string[] arrFile = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (arrFile != null)
            {
                fAddFiles(arrFile);
            }
        }

        private void btnAnaFileDel_Click(object sender, EventArgs e)
        {
            // The indices are copied, then removed highest first, so each removal leaves the lower
            // indices still valid; for example, with 1 and 3 selected, 3 is removed before 1.
            foreach (int idx in this.lstAnaFile.SelectedIndices.Cast<int>().OrderByDescending(x => x).ToList())
            {
                m_arrFile.RemoveAt(idx);
            }
            lstAnaFile_Set();
        }

        private void btnAnaFileClear_Click(object sender, EventArgs e)
        {
            m_arrFile.Clear();
            lstAnaFile_Set();
        }

        /// <summary>
        /// Analysis Plotを開く
        /// </summary>
        private void btnAnaPlot_Click(object sender, EventArgs e)
        {
            if (m_arrFile.Count == 0)
            {
                clsCommonUtil.showMsg("Please select the dat file.");
                return;
            }

            clsAnaFrmInfo cAna = new clsAnaFrmInfo();
            // Log is the default when neither of the other two buttons is checked.
            cAna.emClass = emAnaPltMode.Log;
            if (this.rdbAnaKratky.Checked)
            {
                cAna.emClass = emAnaPltMode.Kratky;
            }
            else if (this.rdbAnaGuinier.Checked)
            {
                cAna.emClass = emAnaPltMode.Guinier;
            }
            cAna.sName = CLS_ANAPLT.getListName(cAna.emClass);
            cAna.sOutputType = m_sOutputType;
            // The list is copied, so later adds or deletes in this control do not change the
            // plot's file list.
            cAna.arrFile = new List<string>(m_arrFile);

            CLS_LOG.WriteOneLine("Analysis Plot: " + cAna.sName + " (" + m_arrFile.Count.ToString() + " files)", true);
            FORM_MAIN.fAddFrmAnaPlt(cAna);
        }

        #endregion
    }
}
