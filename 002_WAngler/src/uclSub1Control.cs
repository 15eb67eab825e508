/*
 * Hosts two .dat file workflows: averaging named groups of files into one output each, and
 * subtracting a single background file from a list of sample files that carry their own Conc and
 * Multi values. init must run first to supply the main form, plot control, setup and log; load
 * then fills the condition objects from saved config and the controls from them. The lists behind
 * the grids, m_arrAverageList and m_arrSubSample, are the working state: grid edits flow back into
 * them, and a run copies them into m_cDatAverageCond or m_cSubtractCond just before it starts.
 * Each run validates, confirms, logs, executes on a BackgroundWorker behind a modal progress form,
 * and on success writes config and refreshes the plot list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
	/// <summary>
	/// Subtraction1処理のUserCtrlClass
	/// </summary>
	public partial class uclSub1Control : UserControl
	{
		#region 定数

		/// <summary>
		/// Placeholder written into the background grid's Conc cell, because the background row has
		/// no concentration of its own; the designer uses the same text as that column's NullValue.
		/// </summary>
		private const string DEF_STR = "---";
		private const string EXTENSION_DAT = ".dat";

		#endregion

		#region 列挙
		
		/// <summary>
		/// SubtractionリストのColumn情報
		/// </summary>
		private enum emSubAveListColumn
		{
			/// <summary>
			/// Members are cast to int and used as cell indices in dgvAverageList, so their order
			/// must match the designer's column order colSubAveNo, colSubAveFile, colSubAveName: No
			/// is 0, File is 1, Name is 2.
			/// </summary>
			No,
			File,
			Name
		}
		
		#endregion
		
		#region メンバ

		/// <summary>メインフォーム</summary>
		private fmMain FORM_MAIN = null;
		
		/// <summary>設定</summary>
		private clsSetup CLS_SETUP = null;
		
		/// <summary>ログ出力処理</summary>
		private clsLog CLS_LOG = null;
		
		/// <summary>Plot処理UserControl</summary>
		private uclPlot UCL_PLOT = null;
		
		/// <summary>Subtraction1情報</summary>
		private clsSubtractCondition1Info m_cSubtractCond = new clsSubtractCondition1Info();
		
		/// <summary>DatAverage情報</summary>
		private clsDatAverageConditionInfo m_cDatAverageCond = new clsDatAverageConditionInfo();
		
		/// <summary>編集前のDataGridのデータ</summary>
		private double m_dBeforeEnter;
		
		/// <summary>編集Stringの参照用</summary>
		private string m_sBeforeEnter = "";
		
		/// <summary>Subtractでパラメータが異なり処理が行えなかったSampleのリスト</summary>
		private List<string> m_arrSubtractSampeErr = new List<string>();
		
		/// <summary>デバッグ用</summary>
		private bool m_bDebug;
		
		/// <summary>活性化中のdatagridview Object</summary>
		public DataGridView m_dgvActive;

		/// <summary>Subtractionで選択している行</summary>
		private int m_iSubSampleBefIndex = -1;

		/// <summary>Subtractionサンプルの選択リスト</summary>
		private List<clsSubtractSample> m_arrSubSample = new List<clsSubtractSample>();

		/// <summary>AverageFileリスト</summary>
		private List<clsDatAverageItem> m_arrAverageList = new List<clsDatAverageItem>();
		
		#endregion
		
		#region 初期化 --->>>
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public uclSub1Control()
		{
			// Builds only the designer controls. The control is not usable until init has supplied
			// the main form, plot control, setup and log, because nearly every handler
			// dereferences them.
			InitializeComponent();
		}
		
		
		/// <summary>
		/// デストラクタ
		/// </summary>
		~uclSub1Control()
		{
			FORM_MAIN = null;
			CLS_SETUP = null;
			CLS_LOG = null;
			UCL_PLOT = null;

			dgvAverageList.Dispose();
			dgvAverageList = null;
			dgvBackground.Dispose();
			dgvBackground = null;
			dgvSample.Dispose();
			dgvSample = null;

			if (pbxIndiv.Image != null)
			{
				pbxIndiv.Image.Dispose();
				pbxIndiv.Image = null;
			}

			if (pbxAllAve.Image != null)
			{
				pbxAllAve.Image.Dispose();
				pbxAllAve.Image = null;
			}
		}
		
		
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="frm">メインフォーム</param>
		/// <param name="uclPlt">Plot処理 UserControl</param>
		/// <param name="cSet">設定Class</param>
		/// <param name="cLog">ログ出力Class</param>
		/// <param name="bDebug">デバッグフラグ</param>
		/// <returns>なし</returns>
		public void init(Form frm, uclPlot uclPlt, clsSetup cSet
							, clsLog cLog, bool bDebug)
		{
			// The cast requires frm to be an fmMain; any other Form throws InvalidCastException
			// here, before any other field is set.
			this.FORM_MAIN = (fmMain)frm;
			this.CLS_SETUP = cSet;
			this.CLS_LOG = cLog;
			this.UCL_PLOT = uclPlt;
			this.m_bDebug = bDebug;
			
			// コントロール位置
			this.Width = 575;
			grpSubtraction.Width = 548;
			
			// 初期化
			txtAveInput.Text = "";				// AveInputパス
			txtAveOutput.Text = "";				// AveOutputパス
			txtSubOutput.Text = "";				// SubOutputパス
			
			// Resets the average grid, its file list box and the count label, so a repeated init
			// starts with nothing displayed.
			clsGuiUtil.dgv_Clear(dgvAverageList);
			lstAverageItem.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblAveFileNum, 0, true);

			clsGuiUtil.dgv_Clear(dgvBackground);// Background
			clsGuiUtil.dgv_Clear(dgvSample);// Sample
			this.m_arrSubSample.Clear();

			// A fresh condition object drops any background and samples from an earlier session;
			// load refills it from config afterwards.
			m_cSubtractCond = new clsSubtractCondition1Info();
			
			this.initStringColor();
			
			// ToolTipを設定
			ttpBtn.InitialDelay = 1000;
			ttpBtn.ReshowDelay = 1000;
			ttpBtn.AutoPopDelay = 10000;	// 10秒
			ttpBtn.ShowAlways = true;
			// The three image-only browse buttons, which have no Text in the designer, get a
			// tooltip naming their action.
			ttpBtn.SetToolTip(btnAveInputBrowse,"Browse");
			ttpBtn.SetToolTip(btnAveOutputBrowse,"Browse");
			ttpBtn.SetToolTip(btnSubOutputBrowse,"Browse");

            clsGuiUtil.lblFileNum_SetText(lblSampleNum, 0, true);

			//----------------------------
			// Icon
			//----------------------------

			// 個別データ
			pbxIndiv.Image = new Bitmap(pbxIndiv.Width, pbxIndiv.Height);
			// The bitmap matches the 11 by 11 picture box from the designer, so the 14 by 14 fill
			// starting at (1,1) is clipped at the bitmap edge: pixels 1 through 10 are coloured,
			// leaving a one-pixel clear strip on the top and left only. The using block releases
			// the Graphics, while the bitmap stays with the picture box.
			using (Graphics g = Graphics.FromImage(pbxIndiv.Image))
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.FillRectangle(new SolidBrush(FORM_MAIN.COLOR_INDIV_ICON), 1, 1, 14, 14);
			}

			// 全平均データ
			pbxAllAve.Image = new Bitmap(pbxAllAve.Width, pbxAllAve.Height);
			// Same drawing as the individual icon, in the main form's colour for all-average data.
			using (Graphics g = Graphics.FromImage(pbxAllAve.Image))
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.FillRectangle(new SolidBrush(FORM_MAIN.COLOR_AVEALL_ICON), 1, 1, 14, 14);
			}


			// Z-order and tab order are set here in code, so the TabIndex values from the designer
			// are overwritten by setTabIndex.
			this.setControlZOrder();
			this.setTabIndex();
			
			//---------------------
			// イベント登録
			//---------------------
			this.initEvent();
		}
		
		
		/// <summary>
		/// Text色の初期化
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		private void initStringColor()
		{
			
		}
		
		
		/// <summary>
		/// イベント登録
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		private void initEvent()
		{
			// ファイル・フォルダ
			btnAveInputBrowse.Click += new System.EventHandler(this.btnFolderBrowse_Click);
			// All three folder buttons share one handler, which tells them apart by control Name.
			// Every subscription in this method uses +=, so each call of init attaches another
			// copy and a handler then runs once per call.
			btnAveOutputBrowse.Click += new System.EventHandler(this.btnFolderBrowse_Click);
			btnSubOutputBrowse.Click += new System.EventHandler(this.btnFolderBrowse_Click);

			// Background browsing takes a single file and sample browsing a multi-selection; both
			// feed the same m_cSubtractCond and m_arrSubSample state the grids are drawn from.
			btnBackgroundBrowse.Click += new System.EventHandler(this.btnBackgroundBrowse_Click);
			btnSampleBrowse.Click += new System.EventHandler(this.btnSampleBrowse_Click);
			btnBackgroundClear.Click += new System.EventHandler(this.btnBackgroundClear_Click);
			btnSampleClear.Click += new System.EventHandler(this.btnSampleClear_Click);
			btnSampleDel.Click += new System.EventHandler(this.btnSampleDel_Click);

			btnSubtract.Click += new System.EventHandler(this.btnSubtract_Click);
			btnDatAverage.Click += new System.EventHandler(this.btnDatAverage_Click);

			this.btnAverageDel.Click += new System.EventHandler(this.btnAverageDel_Click);
			this.btnAverageAdd.Click += new System.EventHandler(this.btnAverageAdd_Click);
			this.btnAverageClear.Click += new System.EventHandler(this.btnAverageClear_Click);
	
			// The three path boxes share the generic enter, leave and drag-enter handlers from
			// clsGuiUtil; only the drop is handled locally, so the dropped path lands in whichever
			// box raised the event.
			this.txtSubOutput.Enter += new System.EventHandler(clsGuiUtil.control_Enter);
			this.txtSubOutput.Leave += new System.EventHandler(clsGuiUtil.control_Leave);
			this.txtSubOutput.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
			this.txtSubOutput.DragDrop += new DragEventHandler(this.txtDir_DragDrop);
			this.txtAveInput.Enter += new System.EventHandler(clsGuiUtil.control_Enter);
			this.txtAveInput.Leave += new System.EventHandler(clsGuiUtil.control_Leave);
			this.txtAveInput.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
			this.txtAveInput.DragDrop += new DragEventHandler(this.txtDir_DragDrop);
			this.txtAveOutput.Enter += new System.EventHandler(clsGuiUtil.control_Enter);
			this.txtAveOutput.Leave += new System.EventHandler(clsGuiUtil.control_Leave);
			this.txtAveOutput.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
			this.txtAveOutput.DragDrop += new DragEventHandler(this.txtDir_DragDrop);

			// データグリッド
			this.dgvBackground.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvFile_CellBeginEdit);
			// Both file grids share the begin-edit, end-edit, formatting, parsing and
			// editing-control handlers, which pick Conc and Multi by emBackgroundArrayCell
			// positions. Only the background grid listens to CellValueChanged; sample edits are
			// pulled back through CellEndEdit and Leave instead.
			this.dgvBackground.CellEndEdit += new DataGridViewCellEventHandler(this.dgvFile_CellEndEdit);
			this.dgvBackground.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvEdit_CellFormatting);
			this.dgvBackground.CellParsing += new DataGridViewCellParsingEventHandler(this.dgvEdit_CellParsing);
			this.dgvBackground.CellValueChanged += new DataGridViewCellEventHandler(this.dgvBackground_CellValueChanged);
			this.dgvBackground.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvFile_EditingControlShowing);
			this.dgvBackground.DragDrop += new DragEventHandler(this.dgvBackground_DragDrop);
			this.dgvBackground.DragEnter += new DragEventHandler(clsGuiUtil.dgv_DragEnter);
			// The background grid uses clsGuiUtil's drag-enter and leave handlers, while the
			// sample grid below uses its own DragEnter, which accepts any drag, and its own Leave,
			// which rebuilds m_arrSubSample.
			this.dgvBackground.Leave += new EventHandler(clsGuiUtil.dgv_Leave);
			this.dgvBackground.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgvBackground_PreviewKeyDown);

			this.dgvSample.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvFile_CellBeginEdit);
			this.dgvSample.CellEndEdit += new DataGridViewCellEventHandler(this.dgvFile_CellEndEdit);
			this.dgvSample.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvEdit_CellFormatting);
			this.dgvSample.CellParsing += new DataGridViewCellParsingEventHandler(this.dgvEdit_CellParsing);
			this.dgvSample.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvFile_EditingControlShowing);
			this.dgvSample.DragDrop += new DragEventHandler(this.dgvSample_DragDrop);
			this.dgvSample.DragEnter += new DragEventHandler(this.dgvSample_DragEnter);
			this.dgvSample.Leave += new EventHandler(this.dgvSample_Leave);
			this.dgvSample.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgvSample_PreviewKeyDown);

			// Selection drives the file list box under the grid; double-click and Return reopen
			// the entry editor for the selected row, and Delete removes it.
			this.dgvAverageList.SelectionChanged += new System.EventHandler(this.dgvSubAveList_SelectionChanged);
			this.dgvAverageList.MouseDoubleClick += new MouseEventHandler(this.dgvSubAveList_MouseDoubleClick);
			this.dgvAverageList.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgvSubAveList_PreviewKeyDown);
		}
		
		
		/// <summary>
		/// ControlのZ-Order
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		private void setControlZOrder()
		{
			// Called in this order so grpSubtraction ends up frontmost of the two group boxes.
			this.grpDatAverage.BringToFront();
			this.grpSubtraction.BringToFront();
		}
		
		
		/// <summary>
		/// ControlのTabIndex
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		private void setTabIndex()
		{
			//--------------------------------
			// DatAverage
			//--------------------------------
			int iTabIndex = 0;
			
			// TabIndex ranks a control only among its siblings, so the counter restarts at 0 for
			// each container: the two top-level groups get 0 and 1, and each inner container
			// numbers its own children from 0 again.
			grpDatAverage.TabIndex = iTabIndex++;
			grpSubtraction.TabIndex = iTabIndex++;
			//--------------------------------
			iTabIndex = 0;
			
			pnlAveInput.TabIndex = iTabIndex++;
			pnlAveOutput.TabIndex = iTabIndex++;
			grpSubAveArea.TabIndex = iTabIndex++;
			btnDatAverage.TabIndex = iTabIndex++;
			//==============================
			iTabIndex = 0;
			
			// Inside each path panel the text box comes first and its browse button second.
			txtAveInput.TabIndex = iTabIndex++;						// AveInput
			btnAveInputBrowse.TabIndex = iTabIndex++;
			//--
			iTabIndex = 0;
			
			txtAveOutput.TabIndex = iTabIndex++;						// AveOutput
			btnAveOutputBrowse.TabIndex = iTabIndex++;
			//--
			iTabIndex = 0;
			
			// Average list area order: grid, Clear, Delete, Add, which follows the buttons from
			// top to bottom as placed in the designer.
			dgvAverageList.TabIndex = iTabIndex++;				// AverageFileList
			btnAverageClear.TabIndex = iTabIndex++;
			btnAverageDel.TabIndex = iTabIndex++;
			btnAverageAdd.TabIndex = iTabIndex++;
			//--------------------------------
			iTabIndex = 0;
			
			// Subtraction group order: output panel, background group, sample group, then the
			// Subtract button.
			pnlSubOutput.TabIndex = iTabIndex++;
			grpBackground.TabIndex = iTabIndex++;
			grpSample.TabIndex = iTabIndex++;
			btnSubtract.TabIndex = iTabIndex++;
			//==============================
			iTabIndex = 0;
			
			txtSubOutput.TabIndex = iTabIndex++;							// SubOutput
			btnSubOutputBrowse.TabIndex = iTabIndex++;
			//--
			iTabIndex = 0;
			
			// Inside each file group the grid comes first, then its buttons from top to bottom.
			dgvBackground.TabIndex = iTabIndex++;							// Background
			btnBackgroundBrowse.TabIndex = iTabIndex++;
			btnBackgroundClear.TabIndex = iTabIndex++;
			//--
			iTabIndex = 0;
			
			dgvSample.TabIndex = iTabIndex++;								// Sample
			btnSampleBrowse.TabIndex = iTabIndex++;
			btnSampleClear.TabIndex = iTabIndex++;
			btnSampleDel.TabIndex = iTabIndex++;
		}
		#endregion

		#region プロパティ --->>>
		#endregion

		#region Load処理 --->>>
		
		/// <summary>
		/// Load処理
		/// </summary>
		public void load()
		{
			// Order matters: the condition objects are filled from config first, then the controls
			// are filled from them. Both steps read CLS_SETUP, so load must follow init.
			this.setConditionToConfig();
			this.setControlToCondition();
		}
		#endregion
		
		#region Check処理 --->>>
		
		/// <summary>
		/// Subtraction1:Sub条件　check
		/// </summary>
		/// <param name="retErr">エラー情報</param>
		/// <returns>check結果の真偽</returns>
		private bool checkSubPath(ref string retErr)
		{
			retErr = "";								// OutputErr
			bool bRet = true;
			string sErrTmp = "";

			// SubOutput
			string sOut = this.txtSubOutput.Text.Trim();
			// A blank box is reported as missing; only a non-blank path is normalised by
			// chkPathEnd and passed to checkEntryPath, whose own text in sErrTmp is placed before
			// the fixed message.
			if (sOut.Length == 0)
			{
				retErr += sErrTmp + "- Please entry the [Subtract output path].\r\n";
				bRet = false;
			}
			else
			{
				sOut = clsCommonUtil.chkPathEnd(sOut);
				if (!clsCommonUtil.checkEntryPath(sOut, ref sErrTmp))
				{
					retErr += sErrTmp + "- Invalid path has been entered. [Subtract output path]\r\n";
					bRet = false;
				}
			}
			
			return bRet;
		}


		/// <summary>
		/// Subtraction1:平均化条件　パスcheck
		/// </summary>
		/// <param name="retErr">エラー情報</param>
		/// <returns>check結果の真偽</returns>
		private bool fChkSubAvePath(ref string retErr)
		{
			// Input and output are both checked even after the first failure, so the message lists
			// every problem at once; an empty input plus an invalid output give two lines and a
			// false result.
			retErr = "";								// OutputErr
			bool bRet = true;
			string sErrTmp = "";

			// AveInput
			string sOut = this.txtAveInput.Text.Trim();
			if (sOut.Length == 0)
			{
				retErr += sErrTmp + "- Please entry the [Average input path].\r\n";
				bRet = false;
			}
			else
			{
				sOut = clsCommonUtil.chkPathEnd(sOut);
				if (!clsCommonUtil.checkEntryPath(sOut, ref sErrTmp))
				{
					retErr += sErrTmp + "- Invalid path has been entered. [Average input path]\r\n";
					bRet = false;
				}
			}

			// AveOutput
			sOut = this.txtAveOutput.Text.Trim();
			sOut = clsCommonUtil.chkPathEnd(sOut);
			if (sOut.Length == 0)
			{
				retErr += sErrTmp + "- Please entry the [Average output path].\r\n";
				bRet = false;
			}
			else if (!clsCommonUtil.checkEntryPath(sOut, ref sErrTmp))
			{
				retErr += sErrTmp + "- Invalid path has been entered. [Average output path]\r\n";
				bRet = false;
			}

			return bRet;
		}
		
		
		/// <summary>
		/// 平均化条件　check
		/// </summary>
		/// <param name="retErr">エラー情報</param>
		/// <returns>check結果の真偽</returns>
		private bool checkDatAverageEntry(ref string retErr)
		{
			retErr = "";								// OutputErr
			bool bRet = true;
			
			// fChkSubAvePath starts by assigning retErr afresh, so it has to run before the list
			// check appends; the reverse order would wipe the list message.
			if (!fChkSubAvePath(ref retErr))
			{
				bRet = false;
			}
			// An empty average list fails the check even when both paths are valid.
			if (m_arrAverageList.Count == 0)
			{
				retErr += "- Please set the [Average file list].\r\n";
				bRet = false;
			}
			
			return bRet;
		}
		
		
		/// <summary>
		/// Subtraction条件　check
		/// </summary>
		/// <param name="retErr">エラー情報</param>
		/// <returns>check結果の真偽</returns>
		private bool checkSubtractionEntry(ref string retErr)
		{
			// checkSubPath also assigns retErr afresh, so it is called before the background and
			// sample checks append their lines.
			retErr = "";								// OutputErr
			bool bRet = true;
			
			// Subtraction
			if (!this.checkSubPath(ref retErr))
			{
				bRet = false;
			}
			// The background requirement is judged from the grid rows, not from m_cSubtractCond,
			// so a background counts only once dgvBackground_Set has drawn its row.
			if (this.dgvBackground.Rows.Count == 0)
			{
				retErr += "- Please enter the [Background file].\r\n";
				bRet = false;
			}
			if (this.m_arrSubSample.Count == 0)
			{
				retErr += "- Please set the [Sample file list].\r\n";
				bRet = false;
			}
			
			return bRet;
		}
		
		#region ***** datagridview　選択check *****
		
		/// <summary>
		/// datagridview　Sample選択check
		/// </summary>
		/// <returns>check結果の真偽</returns>
		private bool checkSubSample()
		{
			// 未初期化
			if (this.m_arrSubSample.Count == 0)
			{
				// Returns true only when the sample list has entries and the grid has a selected
				// row with a real index; callers then read SelectedRows[0] without further checks.
				return false;
			}
			
			// 未選択
			if (this.dgvSample.SelectedRows.Count == 0)
			{
				return false;
			}
			
			// check
			int iSelNo = this.dgvSample.SelectedRows[0].Index;
			if (iSelNo == -1)
			{
				return false;
			}
			
			return true;
		}


		/// <summary>
		/// datagridview　Average選択check
		/// </summary>
		private bool checkDatAverage()
		{
			// 未初期化
			if (m_arrAverageList.Count == 0)
			{
				// Same three-stage guard as checkSubSample, for the average list; the delete
				// button, double-click and Return handlers rely on it before reading
				// SelectedRows[0].
				return false;
			}

			// 未選択
			if (dgvAverageList.SelectedRows.Count == 0)
			{
				return false;
			}

			// check
			int iSelNo = -1;
			iSelNo = dgvAverageList.SelectedRows[0].Index;
			if (iSelNo == -1)
			{
				return false;
			}

			return true;
		}
		
		#endregion ***** datagridview　選択check *****
		#endregion
		
		#region 共通処理 --->>>

		/// <summary>
		/// ファイル選択ダイアログBOX
		/// </summary>
		/// <param name="sPath">開くフォルダ</param>
		/// <param name="bMulti">複数選択:true 単独選択:false</param>
		/// <returns></returns>
		private bool getDatFileToDialogBox(string sPath,  bool bMulti
											, ref string[] retFiles, ref string retErr)
		{
			// In multi mode selectFileMulti allocates retFiles; in single mode one slot is
			// allocated and selectFileOne fills element 0, so callers read arrFile[0] either way.
			// The result is whatever the selection helper returns.
			bool bRet = false;
			string Filter = "dat file(*.dat)|*.dat";

			retFiles = null;
			if (bMulti)
			{
				bRet = clsGuiUtil.selectFileMulti(Filter, sPath, ref retFiles, ref retErr);
			}
			else
			{
				retFiles = new string[1];
				bRet = clsGuiUtil.selectFileOne(Filter, sPath, ref retFiles[0], ref retErr);
			}

			return bRet; 
		}

		/// <summary>
		/// Avarage datファイルパス一覧情報取得
		/// </summary>
		private string[] getDatAveFileList(clsAverageSpecification ave)
		{
			List<string> arrTmp = new List<string>();
			arrTmp.Clear();

			// Avarageデータを設定
			for (int iAncd = 0; iAncd < ave.AveItem.Count; iAncd++)
			{
				string eachFile = ave.AveItem[iAncd].FileName;
				arrTmp.Add(eachFile);
			}

			return arrTmp.ToArray();
		}


		/// <summary>
		/// 背景・試料datファイルリストセット
		/// </summary>
		private void entryDatFileSampleList(string[] arrFile)
		{
			// Shared by the sample browse button and by drops onto the sample grid. The paths are
			// sorted first; if sorting fails, its message is shown and nothing is added.
			string retErr = "";

			// ファイルリストをソート
			List<string> arrFileIn = new List<string>();
			if (!clsCommonUtil.sortList(arrFile, ref arrFileIn, ref retErr))
			{
				clsCommonUtil.showMsg(retErr, (int)emMsgButtons.OK);
				return;
			}

			emProcessUnit emUnit = emProcessUnit.None;

			// ファイルリストをセット
			foreach (string sNewFile in arrFileIn.ToArray())
			{
				// ファイル存在check
				if (clsCommonUtil.chkFileExists(sNewFile))
				{
					string sOutPath = clsCommonUtil.chkPathEnd(txtSubOutput.Text.Trim());

					// The output name is the input's base name plus the configured subtraction
					// extension; the folder is joined later in setSubtractionData, so it follows
					// the output box at run time.
					string sOutName = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(sNewFile)) + CLS_SETUP.SubtractFileExtension;

					emUnit = clsDatUtil.getUnitToDatFile(sNewFile);

					clsSubtractSample cSmp = new clsSubtractSample();
					// The Id is the current list length, so an accepted file takes the next
					// position; a duplicate that setSubSampleData drops does not use up a number.
					cSmp.Id = m_arrSubSample.Count;
					cSmp.Unit = emUnit;
					cSmp.File = sNewFile;
					cSmp.Output = sOutName;
					// New samples start with Conc and Multi of 1, which the grid shows as 1.000
					// through the N3 format of those columns.
					cSmp.Conc = 1;
					cSmp.Multi = 1;
					
					// Sample情報セット
					this.setSubSampleData(cSmp);
				}
				else
				{
					// Missing files are not fatal; they are gathered and reported together after
					// the loop, while the existing ones are kept.
					retErr += "- " + sNewFile +"\r\n";
				}
			}
			
			// ファイルエラー
			if (retErr.Length > 0)
			{
				clsCommonUtil.showMsg("Invalid file has been selected.\r\n\r\n" + retErr, (int)emMsgButtons.OK);
			}
			
			// Sampleデータ表示更新
			this.dgvSample_Set();
            // The grid is redrawn and the count updated even when some files were rejected, so
            // both reflect whatever was accepted.
            clsGuiUtil.lblFileNum_SetText(this.lblSampleNum, this.m_arrSubSample.Count, initFlag: false);
		}
		
		
		/// <summary>
		/// 背景・試料datファイルセット
		/// </summary>
		private void setSubSampleData(clsSubtractSample cSmp)
		{
			// Linear search by exact path string: idx stops at the first match, or reaches Count
			// when there is none. With [a, b], adding b stops at 1 and is ignored; adding c runs
			// to 2 and is appended. string.Equals is ordinal and case-sensitive, so paths
			// differing only in letter case count as different files.
			int idx = 0;
			
			// 同一ファイルが存在するか検索
			for (int i = 0; i < this.m_arrSubSample.Count; i++)
			{
				if (cSmp.File.Equals(this.m_arrSubSample[i].File))
				{
					break;
				}
				idx++;
			}
			
			if (idx >= this.m_arrSubSample.Count)
			{
				this.m_arrSubSample.Add(cSmp);
			}
		}


		/// <summary>
		/// Avarage対象ファイル設定
		/// </summary>
		private void setSubAveListEntry(int idx)
		{
			// 追加ボタン押下時、連続押下を止める
			clsGuiUtil.btn_SetActive(btnAverageAdd, true);
			
			// idx equal to the row count means a new entry; a smaller idx edits that existing row.
			// The dialog receives the padded id and current name in arrInfoList, the file list of
			// the entry being edited, and the names of all entries.
			List<string> arrFileList = new List<string>();
			List<string> arrInfoList = new List<string>();
			List<stFileListInfo> arrListItems = new List<stFileListInfo>();
	
			// 呼び出し引数セット
			arrInfoList.Add(clsCommonUtil.getDisitNumPadding(idx.ToString(), "0", 3));
			string sName = "";
			arrListItems.Clear();
			arrFileList.Clear();

			// 新規時
			string sInitPath = this.txtAveInput.Text.Trim();
			// For a new entry the name and file list stay empty, so the dialog opens blank.
			if (idx < this.dgvAverageList.Rows.Count)
			{
				clsDatAverageItem cAve = this.m_arrAverageList[idx];
				sName = cAve.FileName;
				arrFileList = new List<string>(cAve.AveFile);
			}
			arrInfoList.Add(sName);
			
			// Itemリスト(SubAveリストで被表示リスト防止用)
			for (int i = 0; i < this.m_arrAverageList.Count; i++)
			{
				stFileListInfo item = new stFileListInfo();
				item.Id = i;
				item.File = this.m_arrAverageList[i].FileName;
				arrListItems.Add(item);
			}

			// 呼び出し
			fmFileList frmDgs = new fmFileList(this.CLS_LOG, emDatType.DatAverage, FORM_MAIN.COLOR_BACKGROUND,
								sInitPath,
								this.CLS_SETUP.SAVE_FILE_EXTENSION,
								this.m_bDebug,
								BD_SUBAVELIST_FLAG: true);
			frmDgs.Text = "Average dat file select";
			
			// 初期値
			frmDgs.fSetInitDatAverage(arrInfoList, arrFileList, arrListItems);
			
			// 表示
			DialogResult result = frmDgs.ShowDialog(this);
			
			// Only OK writes back; any other result leaves m_arrAverageList and the grid
			// untouched.
			if (result == DialogResult.OK)
			{
				arrFileList = new List<string>(frmDgs.ARR_LIST_ENTRY);
				arrInfoList = new List<string>(frmDgs.ARR_ENTRY_INFO);

				// Average情報を設定する
				this.updateDatAveList(idx, sInitPath ,arrInfoList.ToArray(), arrFileList.ToArray());
			}
			
			// 破棄
			frmDgs.Dispose();

			// 追加ボタン解除
			clsGuiUtil.btn_SetActive(btnAverageAdd, false);

			// 表示処理
			if (result == DialogResult.OK)
			{
				// 選択情報
				int iTopDisp = 0;
				// Scrolls so the edited or added row sits one below the top: idx 5 puts row 4
				// first, while idx 1 or 0 keeps row 0 first. The row exists because
				// updateDatAveList rebuilt the grid before this runs.
				if (idx > 1)
				{
					iTopDisp = idx - 1;
				}
				this.dgvAverageList.FirstDisplayedScrollingRowIndex = iTopDisp;
				this.dgvAverageList.Rows[idx].Selected = true;
			}
		}
		
		
		/// <summary>
		/// 試料情報を再作成
		/// </summary>
		private void setArrSubSampleList()
		{
			// Rebuilds m_arrSubSample entirely from the grid rows, so grid edits of Conc and Multi
			// become the values Subtract uses. Ids are reassigned as row positions and each Unit
			// is read again from its file.
			this.m_arrSubSample.Clear();
			for (int i = 0; i < this.dgvSample.Rows.Count; i++)
			{
				clsSubtractSample sSmp = new clsSubtractSample();
				
				sSmp.Id = i;

				sSmp.File = this.dgvSample[(int)emSmplListArray.File, i].Value.ToString();
				sSmp.Unit = clsDatUtil.getUnitToDatFile(sSmp.File);
				double dConc = 0;
				double dMulti = 0;
				// A cell that does not parse leaves 0 in dConc or dMulti; text such as x becomes a
				// concentration of 0.
				double.TryParse(this.dgvSample[(int)emSmplListArray.Conc, i].Value.ToString(), out dConc);
				double.TryParse(this.dgvSample[(int)emSmplListArray.Multi, i].Value.ToString(), out dMulti);

				string sOutPath = clsCommonUtil.chkPathEnd(this.txtSubOutput.Text.Trim());
				string sOutName = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(sSmp.File)) + CLS_SETUP.SubtractFileExtension;

				sSmp.Conc = dConc;
				sSmp.Multi = dMulti;
				sSmp.Output = sOutName;

				this.m_arrSubSample.Add(sSmp);
			}
		}

		/// <summary>
		/// DatAverageリストの更新
		/// </summary>
		private void updateDatAveList(int idx, string path, string[] arrInfo, string[] arrFile)
		{
			// idx equal to Count appends a new item; any smaller idx edits the stored item and
			// puts it back at the same position. arrInfo[0] is parsed as the id (0 when not
			// numeric) and arrInfo[1] becomes the output name; the id is later overwritten with
			// the position by dgvSubAveList_Set.
			path = clsCommonUtil.chkPathEnd(path);
			clsDatAverageItem cAve = null;

			// Average情報を更新する（情報が追加されたのか、変更されたのか）
			if (idx == this.m_arrAverageList.Count)
			{
				cAve = new clsDatAverageItem();
			}
			else
			{
				cAve = this.m_arrAverageList[idx];
			}

			int iTmp = 0;
			int.TryParse(arrInfo[0], out iTmp);
			cAve.Id = iTmp;
			cAve.FileName = arrInfo[1];
			cAve.setFile(arrFile);

			// 情報追加
			if (idx == this.m_arrAverageList.Count)
			{
				this.m_arrAverageList.Add(cAve);
			}
			// 情報更新
			else
			{
				m_arrAverageList.RemoveAt(idx);
				m_arrAverageList.Insert(idx, cAve);
			}

			// Avareリストデータ設定
			dgvSubAveList_Set();
		}

		/// <summary>
		/// Subtraction対象ファイルIdの更新
		/// </summary>
		private void updateArrSubtractSample()
		{
			// Renumbers Ids to match positions after a removal: removing entry 1 of Ids [0,1,2]
			// leaves [0,2], which become [0,1]. Each item is removed and reinserted at the same
			// index, so the list length never changes during the loop.
			for (int iAncd = 0; iAncd < this.m_arrSubSample.Count; iAncd++)
			{
				clsSubtractSample cSmp = this.m_arrSubSample[iAncd];
				cSmp.Id = iAncd;
				this.m_arrSubSample.RemoveAt(iAncd);
				this.m_arrSubSample.Insert(iAncd, cSmp);
			}
		}
		#endregion

		#region 条件設定Func --->>>
		
		/// <summary>
		/// DatAverage条件セット
		/// </summary>
		private void setDatAverageData()
		{
			// Built fresh from the text boxes and m_arrAverageList just before a run, so the
			// worker reads m_cDatAverageCond rather than the controls; each entry's name and file
			// array go in through setData in list order.
			m_cDatAverageCond = new clsDatAverageConditionInfo();
			
			// Output
			m_cDatAverageCond.OutputDir = clsCommonUtil.chkPathEnd(txtAveOutput.Text.Trim());
			// input
			m_cDatAverageCond.InputDir = clsCommonUtil.chkPathEnd(txtAveInput.Text.Trim());
			
			// Average
			for (int i = 0; i < m_arrAverageList.Count; i++)
			{
		
				// Average追加
				m_cDatAverageCond.setData(m_arrAverageList[i].FileName, m_arrAverageList[i].AveFile);
			}
		}
		
		
		/// <summary>
		/// DatAverage条件をConfigにセット
		/// </summary>
		private void setConfigToDatAverageCondition()
		{
			// Output
			this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DatAverageOutputFolder = this.m_cDatAverageCond.OutputDir;

			//input
			this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DatAverageInputFolder = this.m_cDatAverageCond.InputDir;
		}
		
		
		/// <summary>
		/// Subtraction1:Conv条件セット
		/// </summary>
		private void setSubtractionDataToCtrl()
		{
			// Output
			string sOut = "";
			// Background
			string sBkFile = "";
			// Defaults used when the grid has no background row: multiplier 1, empty file name,
			// and an empty output when the box is blank.
			double dBkConc = 1;		// 1
			double dBkMulti = 1;	// 1
			double dAbsCalFact = 0;
			
			// Output
			if (txtSubOutput.Text.Trim().Length > 0)
			{
				sOut = clsCommonUtil.chkPathEnd(txtSubOutput.Text.Trim());
			}
			
			// Background
			if (dgvBackground.Rows.Count > 0)
			{
				if (dgvBackground.Rows[0].Cells[(int)emBackgroundArrayCell.File].Value != null)
				{
					sBkFile = dgvBackground.Rows[0].Cells[(int)emBackgroundArrayCell.File].Value.ToString().Trim();
				}
				// dAbsCalFact is preset to 1, but TryParse overwrites it with 0 on failure, so
				// only a successful parse reaches dBkMulti: text 2.500 gives 2.5, while unparsable
				// text keeps dBkMulti at 1.
				dAbsCalFact = 1;
				if (dgvBackground.Rows[0].Cells[(int)emBackgroundArrayCell.Multi].Value != null
					&& double.TryParse(dgvBackground.Rows[0].Cells[(int)emBackgroundArrayCell.Multi].Value.ToString(), out dAbsCalFact))
				{
					dBkMulti = dAbsCalFact;
				}
			}

			// The conversion factor is passed as 1 and its type as the enum value 0; the samples
			// come from m_arrSubSample, which grid Leave and end-edit keep in step with the grid.
			setSubtractionData(sOut, sBkFile, dBkMulti, 1, 0, this.m_arrSubSample.ToArray());
		}
		
		
		/// <summary>
		/// Subtraction条件セット
		/// </summary>
		public void setSubtractionData(string sOutputPath, string sBackFile, double dBackMulti
								, double dConvFactor, clsImgAggrPrj.emAbsBaseType emConvType, clsSubtractSample[] arrSample)
		{
			// Output
			m_cSubtractCond.Output = sOutputPath;
			// 
			m_cSubtractCond.ConversionFactor = dConvFactor;
			// Public, so other code can fill the condition directly. Each sample is copied into a
			// new object whose Id is its position and whose Output is sOutputPath joined directly
			// with the base name and SubtractFileExtension; folder D and file S1.dat give D + S1 +
			// extension. sOutputPath therefore needs its trailing separator already, which
			// setSubtractionDataToCtrl supplies through chkPathEnd.
			m_cSubtractCond.ConversionFactorType = emConvType;
			// Background
			m_cSubtractCond.setBackground(sBackFile, dBackMulti);
			// Sample
			m_cSubtractCond.Samples = null;
			// Samples is nulled first and reassigned only at the end, so an exception in between
			// leaves it null rather than half-filled.
			List<clsSubtractSample> arrTmp = new List<clsSubtractSample>();
			arrTmp.Clear();
			
			// Output
			string sOutPath = clsCommonUtil.chkPathEnd(txtSubOutput.Text.Trim());
			
			for (int i = 0; i < arrSample.Length; i++)
			{
				clsSubtractSample sub = new clsSubtractSample();
				sub.Id = i;
				sub.File = arrSample[i].File;
				// 出力ファイル名
				string sExt = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(sub.File)) + CLS_SETUP.SubtractFileExtension;
				sub.Output = sOutputPath + sExt;
				
				sub.Conc = arrSample[i].Conc;
				sub.Multi = arrSample[i].Multi;
				
				arrTmp.Add(sub);
			}
			m_cSubtractCond.Samples = arrTmp.ToArray();
		}


		/// <summary>
		/// Subtraction条件をConfigにセット
		/// </summary>
		private void setConfigToSubtractionCondition()
		{
			// Output
			this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1OutputFolder = this.m_cSubtractCond.Output;

			// Background
			if (this.m_cSubtractCond.Background != null)
			{
				// Background is written as a new clsSubtractFile carrying file, Conc and Multi;
				// when the condition has no Background, config keeps its earlier one.
				this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Background = new clsImgAggrPrj.clsSubtractFile(m_cSubtractCond.Background.File,
																				m_cSubtractCond.Background.Conc, m_cSubtractCond.Background.Multi);
			}

			// Sample
			if (this.m_cSubtractCond.Samples != null)
			{
				// The sample list is rebuilt from m_arrSubSample, not from
				// m_cSubtractCond.Samples; the null test on Samples only decides whether the
				// config list is replaced.
				this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples = new List<clsImgAggrPrj.clsSubtractFile>();
				for (int i = 0; i < m_arrSubSample.Count; i++)
				{
					clsImgAggrPrj.clsSubtractFile cSub = new clsImgAggrPrj.clsSubtractFile(m_arrSubSample[i].File, m_arrSubSample[i].Conc, m_arrSubSample[i].Multi);
					this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples.Add(cSub);
				}
			}
			
			// Setting情報
			this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor = this.m_cSubtractCond.ConversionFactor;
			// The enum is stored as its int value; setConditionToConfig casts it back on load.
			this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType = (int)this.m_cSubtractCond.ConversionFactorType;
		}
		

		
		/// <summary>
		/// Avarage条件LOG作成
		/// </summary>
		private void setDatAverageLog(ref List<string> retArrLog)
		{
			// One header line, then two lines per entry: the output name with the first save
			// extension, and the first source file followed by a file-count suffix, so three
			// entries give seven lines.
			retArrLog.Clear();

			retArrLog.Add("DatAverage Setting.");

			// Averageリスト
			for (int i = 0; i < m_arrAverageList.Count; i++)
			{
				retArrLog.Add(" - Output: " + m_arrAverageList[i].FileName + CLS_SETUP.SAVE_FILE_EXTENSION[0]);

				string sTmp = " -- File: " + m_arrAverageList[i].AveFile[0];
				sTmp += " ..." + clsCommonUtil.getFileNumStr(m_arrAverageList[i].AveFile.Length);
				retArrLog.Add(sTmp);
			}
		}

		/// <summary>
		/// Subtraction条件LOG作成
		/// </summary>
		private void setSubtractionLog(ref List<string> retArrLog)
		{
			// Reads m_cSubtractCond, so it must run after setSubtractionDataToCtrl; numbers use
			// the Format7 pattern. Two samples yield six lines: header, output, background, sample
			// count, and one per sample.
			retArrLog.Clear();
			string sTmp = "";
			
			// Output
			retArrLog.Add("Subtraction Setting.");
			
			// Output
			retArrLog.Add(" - Output: " + m_cSubtractCond.Output);

			// Background
			sTmp = " - Background: " + m_cSubtractCond.Background.File;
			sTmp += " Multi=" + m_cSubtractCond.Background.Multi.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format7));
			retArrLog.Add(sTmp);
			
			// Sample
			retArrLog.Add(" - Sample: " + clsCommonUtil.getFileNumStr(m_cSubtractCond.Samples.Length));
			for (int i = 0; i < m_cSubtractCond.Samples.Length; i++)
			{
				sTmp = " -- " + m_cSubtractCond.Samples[i].File;
				sTmp += " Conc=" + m_cSubtractCond.Samples[i].Conc.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format7));
				sTmp += " Multi=" + m_cSubtractCond.Samples[i].Multi.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format7));
				retArrLog.Add(sTmp);
			}
		}
		

		/// <summary>
		/// ConfigデータからDatAverage条件にセット
		/// </summary>
		private void setConditionToConfig()
		{
			// Output
			m_cDatAverageCond.OutputDir = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DatAverageOutputFolder;
			// input
			m_cDatAverageCond.InputDir = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DatAverageInputFolder;
			
			// Output
			m_cSubtractCond.Output = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1OutputFolder;

			// Background
			if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Background != null)
			{
				// Background is taken from config only when one was stored; otherwise the
				// condition keeps the background it already had.
				m_cSubtractCond.Background = new clsSubtractFileInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Background.File, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Background.Conc, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Background.Multi);
			}
			
			// Sample
			if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples != null)
			{
				List<clsSubtractSample> arrTmp = new List<clsSubtractSample>();
				// Entries with an empty File are skipped, but Id still takes the config index, so
				// a blank middle entry among three yields Ids 0 and 2. Each accepted entry goes
				// into the condition's Samples and, through setSubSampleData, into m_arrSubSample,
				// where a duplicate path is dropped.
				if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples.Count > 0)
				{
					for (int i = 0; i < this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples.Count; i++)
					{
						if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples[i].File.Length > 0)
						{
							clsSubtractSample sub = new clsSubtractSample();
							sub.Id = i;
							sub.File = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples[i].File;
							//単位 存在しないファイルだと cls_Datに渡される emFileTypeが Noneになる
							emProcessUnit emUnit = clsDatUtil.getUnitToDatFile(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples[i].File);
							sub.Unit = emUnit;

							sub.Conc = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples[i].Conc;
							sub.Multi = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples[i].Multi;
							// Output is the configured output folder, base name and extension, the
							// same shape setSubtractionData produces.
							sub.Output = clsCommonUtil.chkPathEnd(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1OutputFolder)
										+ clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples[i].File))
										+ CLS_SETUP.SubtractFileExtension;
							
							arrTmp.Add(sub);
							
							// 入力ファイルリスト
							this.setSubSampleData(sub);
						}
					}
					
					m_cSubtractCond.Samples = arrTmp.ToArray();
				}
			}
			
			// Setting情報
			m_cSubtractCond.ConversionFactor = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor;
			m_cSubtractCond.ConversionFactorType = (clsImgAggrPrj.emAbsBaseType)this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType;
		}
		
		
		/// <summary>
		/// 条件情報からContorolへ
		/// </summary>
		private void setControlToCondition()
		{
			// AveInput
			txtAveInput.Text = m_cDatAverageCond.InputDir;

			// AveOutput
			txtAveOutput.Text = m_cDatAverageCond.OutputDir;

			// SubOutput
			txtSubOutput.Text = m_cSubtractCond.Output;

			// Background
			if (m_cSubtractCond.Background.File.Length > 0)
			{
				// A background row is drawn only when the stored file name is non-empty, so the
				// background grid stays empty when config had none.
				this.dgvBackground_Set();
			}
			
			// Sample
			if (m_cSubtractCond.Samples != null && m_cSubtractCond.Samples.Length > 0)
			{
				// dgvSample_Set draws from m_arrSubSample, which setConditionToConfig filled,
				// while the test here looks at the condition's Samples.
				this.dgvSample_Set();
			}
		}
		#endregion

		#region プロセス処理 --->>>

		#region ***** Avarage *****

		/// <summary>
		/// DatAverage処理
		/// </summary>
		private bool prcDatAverage()
		{
			// Runs bwDatAverage_DoWork inside a modal fmProgress and maps its DialogResult: Cancel
			// means interrupted, Abort carries fmProgress.ErrMsg, and any other result counts as
			// success. The start and end log lines are written in every case.
			bool bRet = true;
			string retErr = "";
	
			// 処理開始
			CLS_LOG.WriteOneLine("-->> DatAveraging Start.", true);

			// ProgressBar作成
			fmProgress frm = new fmProgress("", this.bwDatAverage_DoWork);
			frm.Text = "DatAveraging";

			// ProgressBar正常起動
			DialogResult result = frm.ShowDialog(this);
			
			// 処理中断
			if (result == DialogResult.Cancel)
			{
				// エラー
				retErr = "dat Data Averaging was interrupted.";
				bRet = false;
			}
			// 処理失敗
			else if (result == DialogResult.Abort)
			{
				retErr = frm.ErrMsg;// ProgressBar内でgrpBoxの表示を遷移させるとエラーが出るので、エラー文字列を渡してgrpBoxの表示はここで遷移させる。
				bRet = false;
			}
			frm.Dispose();

			// 動作が失敗
			if (!bRet)
			{
				clsCommonUtil.showMsg(retErr, (int)emMsgButtons.OK);
				CLS_LOG.WriteOneLine("Err fDatAveragePrc.", true);
			}

			// 処理終了
			CLS_LOG.WriteOneLine("<<-- DatAveraging End.", true);

			return bRet;
		}
		
		/// <summary>
		/// DatAverageBW
		/// </summary>
		private bool funcDatAverage(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread. A write failure is reported to the caller by setting
			// e.Cancel; progress strings combine tagged fields separated by tabs for fmProgress.
			bool bRet = false;
			
			// Component
			BackgroundWorker bwOut = (BackgroundWorker)sender;
			
			// Progress
			string sProg = "";		// ProgressMax
			string sOut = "";
			List<string> arrRetLog = new List<string>();
			List<clsPlotParam> arrPlot = new List<clsPlotParam>();
			
			// 実行途中ログ
			arrRetLog.Clear();

			// 起動
			sOut = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> DatAverage Start";
			Console.WriteLine(sOut); //Debug
			
			// 実行Cancelチェック
			if (!clsGuiUtil.checkRunProcCancel(bwOut, e))
			{
				// When checkRunProcCancel returns false the worker stops before any file is
				// written.
				return bRet;
			}

			// ProgressBar
			sProg = "<max>" + this.m_cDatAverageCond.DatAveData.Length.ToString();	//カウントMAX
			sProg += "\t<cap>DatFile Averaging...\t<vis>";	//キャプション
			bwOut.ReportProgress(0, sProg);

			string sDir = clsCommonUtil.chkPathEnd(this.m_cDatAverageCond.OutputDir);
			bool bOutput = false;
			
			for (int i = 0; i < m_cDatAverageCond.DatAveData.Length; i++)
			{
				// OutputFile名
				string sOutFile = m_cDatAverageCond.DatAveData[i].FileName + CLS_SETUP.SAVE_FILE_EXTENSION[0];

				// 平均化
				clsDatAverageFunc clsAve = new clsDatAverageFunc();
				clsAve.OutputName = sDir + sOutFile; 

				// Averaging and writing must both succeed; either failure sets e.Cancel and ends
				// the run, and files written for earlier entries stay on disk.
				if (clsAve.averageDatFile(m_cDatAverageCond.DatAveData[i].AveFile))
				{
					clsOutputDatAverage clsOut = new clsOutputDatAverage(FORM_MAIN.AppName, FORM_MAIN.Version);
					clsOut.setOutputFile(sDir, sOutFile, CLS_SETUP.SAVE_FILE_EXTENSION[0]);
					clsOut.setData(clsAve);
					bOutput = clsOut.outputData();
					clsOut = null;
				}
				else
				{
					bOutput = false;
				}

				if (!bOutput)
				{
					e.Cancel = true;
					return bRet;
				}

				// Plot情報セット
				string retFileName = "";
				string retErr = "";
				// The written file is registered with the plot control; a load error resets its
				// plot data, and any parameters found are passed on. arrPlot is passed by ref and
				// reused across iterations.
				UCL_PLOT.setPlotFile(clsAve.OutputName, ref arrPlot, ref retFileName, ref retErr);
				if (retErr.Length > 0) { UCL_PLOT.initPlotData(); }
				if (arrPlot.Count > 0) { UCL_PLOT.setPlotDataParam(arrPlot.ToArray()); }

				// An excerpt parameter set is applied only when the plot control reports the
				// DatAverage value type.
				if (UCL_PLOT.checkExcerptValueType(emPlotType.DatAverage))
				{
					UCL_PLOT.setExcerptPlotParam();
				}

				// 実行Cancelチェック
				if (!clsGuiUtil.checkRunProcCancel(bwOut, e))
				{
					return bRet;
				}

				// ProgressBar
				sProg = "<cap>DatFile Averaging...\t<vis>";	//キャプション
				bwOut.ReportProgress(i, sProg);
			}
			
			// ProgressBar
			sProg = "<cap>All Complete!";			//カウント	//キャプション
			// Sends the final count and caption, then waits 250 ms so the progress form can show
			// the completion caption before the worker returns.
			bwOut.ReportProgress(m_arrAverageList.Count, sProg);
			System.Threading.Thread.Sleep(250);

			bRet = true;
			return bRet;
		}
		#endregion

		#region ***** Subtraction *****
		
		/// <summary>
		/// Subtraction処理
		/// </summary>
		private bool prcSubtract()
		{
			bool bRet = true;
			string retErr = "";
	
			// 処理開始
			CLS_LOG.WriteOneLine("-->> Subtraction Start.", true);

			// ProgressBar作成
			fmProgress frm = new fmProgress("", this.bwSubtraction_DoWork);
			frm.Text = "Subtraction";

			// ProgressBar正常起動
			DialogResult result = frm.ShowDialog(this);
			
			// 処理中断
			if (result == DialogResult.Cancel)
			{
				// エラー
				retErr = "Subtracting was interrupted.";
				bRet = false;
			}
			// 処理失敗
			else if (result == DialogResult.Abort)
			{
				retErr = frm.ErrMsg;// ProgressBar内でgrpBoxの表示を遷移させるとエラーが出るので、エラー文字列を渡してgrpBoxの表示はここで遷移させる。
				bRet = false;
			}
			frm.Dispose();

			// 動作が失敗
			if (!bRet)
			{
				clsCommonUtil.showMsg(retErr, (int)emMsgButtons.OK);
				CLS_LOG.WriteOneLine("Err fSubtractionPrc.", true);
			}

			// 処理終了
			CLS_LOG.WriteOneLine("<<-- Subtraction End.", true);

			return bRet;
		}
		
		
		/// <summary>
		/// SubtractionBW
		/// </summary>
		private bool funcSubtract(object sender, DoWorkEventArgs e)
		{
			// Same shape as funcDatAverage, run on the worker thread: load the background once,
			// then subtract, write and plot each sample, setting e.Cancel on a load or write
			// failure.
			bool bRet = false;
			
			// Component
			BackgroundWorker bwOut = (BackgroundWorker)sender;
			
			// Progress
			string sProg = "";		// ProgressMax
			string sOut = "";
			List<string> arrRetLog = new List<string>();
			List<clsPlotParam> arrPlot = new List<clsPlotParam>();
			
			// 実行途中ログ
			arrRetLog.Clear();

			// 起動
			sOut = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Subtraction Start";
			Console.WriteLine(sOut); //Debug
			
			// Background
			sProg = "<cap>BackgroundFile Loading...";		//キャプション
			bwOut.ReportProgress(0, sProg);

			// Backgroundのためだけのもの
			clsSubtractCondition1Info subBk = new clsSubtractCondition1Info();
			clsSubtractFileInfo retBG = null;
			subBk.setBackground(this.m_cSubtractCond.Background.File, this.m_cSubtractCond.Background.Multi);
			if (subBk.Background.Data.Length == 0)
			{
				subBk = null;
				e.Cancel = true;
				return bRet;
			}
			retBG = subBk.Background.Clone();
			subBk = null;

			// 実行Cancelチェック
			if (!clsGuiUtil.checkRunProcCancel(bwOut, e))
			{
				return bRet;
			}

			// ProgressBar
			sProg = "<max>" + this.m_cSubtractCond.Samples.Length.ToString();	//カウントMAX
			sProg += "\t<cap>Subtracting...\t<vis>";	//キャプション
			bwOut.ReportProgress(0, sProg);

			// Reset per run, so the list shown afterwards holds only this run's mismatched files.
			m_arrSubtractSampeErr.Clear();
			
			// データ数の違うファイルをSubtract
			for (int i = 0; i < m_cSubtractCond.Samples.Length; i++)
			{
				string sStTmSmp = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
				// Subtraction
				clsSubtract1Func clsSub = new clsSubtract1Func(m_cSubtractCond.ConversionFactorType
																, retBG.OutputType
																, m_cSubtractCond.ConversionFactor);// abs基準値は同じだが、組み合わせパターンが増大する可能性を想定
				// Each sample gets its own clsSubtract1Func, built from the condition's conversion
				// type and factor and the background's output type, and starts from a fresh clone
				// of retBG.
				clsSub.Background = retBG.Clone();

				// Files whose point count differs from the background are recorded in
				// m_arrSubtractSampeErr whether subtractSample returned true or false; only other
				// successful results are written. The test relies on the exact ErrMsg text.
				if (clsSub.subtractSample(m_cSubtractCond.Samples[i].File
											, m_cSubtractCond.Samples[i].Conc, m_cSubtractCond.Samples[i].Multi))
				{
					// ポイント数の違うファイルはリストに保存
					if (clsSub.ErrMsg.Equals("The number of data is different."))
					{
						// 同じファイルのアドレスを執拗に追加することもある仕様
						m_arrSubtractSampeErr.Add(m_cSubtractCond.Samples[i].File);
					}
					else
					{
						// The output records both the background and sample conditions; the
						// background passes -1 in the slot where samples pass Conc, and the file
						// goes to the condition's Output folder.
						clsOutputSubtract clsOut = new clsOutputSubtract(FORM_MAIN.AppName, FORM_MAIN.Version);
						clsOut.setCategoryCondition(emFileCategory.Background, m_cSubtractCond.Background.File, m_cSubtractCond.Background.Multi, -1);
						clsOut.setCategoryCondition(emFileCategory.Sample, m_cSubtractCond.Samples[i].File, m_cSubtractCond.Samples[i].Multi, m_cSubtractCond.Samples[i].Conc);
						clsOut.setOutputFile(m_cSubtractCond.Output, m_cSubtractCond.Samples[i].File);
						clsOut.ConversionFactor = m_cSubtractCond.ConversionFactor;
						clsOut.OutputType = clsSub.Sample.OutputType;
						clsOut.setData(clsSub.Data);
						bool bOutput = clsOut.outputData();
						clsOut = null;
						
						if(!bOutput)
						{
							e.Cancel = true;
							return bRet;
						}
						
						// Plot情報セット
						string retFileName = "";
						string retErr = "";
						// The plot reads Samples[i].Output, composed in setSubtractionData as
						// output folder, base name and SubtractFileExtension.
						UCL_PLOT.setPlotFile(m_cSubtractCond.Samples[i].Output, ref arrPlot, ref retFileName, ref retErr);
						if (retErr.Length > 0) { UCL_PLOT.initPlotData(); }
						if (arrPlot.Count > 0) { UCL_PLOT.setPlotDataParam(arrPlot.ToArray()); }

						if (UCL_PLOT.checkExcerptValueType(emPlotType.Subtract))
						{
							UCL_PLOT.setExcerptPlotParam();
						}
					}
				}
				else if (clsSub.ErrMsg.Equals("The number of data is different."))
				{
					m_arrSubtractSampeErr.Add(m_cSubtractCond.Samples[i].File);
				}

				// 実行Cancelチェック
				if (!clsGuiUtil.checkRunProcCancel(bwOut, e))
				{
					return bRet;
				}

				// ProgressBar
				sProg = "<cap>Subtracting...\t<vis>";	//キャプション
				bwOut.ReportProgress(i, sProg);
				clsSub = null;
			}
			
			// ProgressBar
			sProg = "<cap>All Complete!";								// カウント	//キャプション
			// With four samples the bar gets maximum 4, reports 0 to 3 inside the loop and 4 here.
			bwOut.ReportProgress(m_cSubtractCond.Samples.Length, sProg);
			System.Threading.Thread.Sleep(250);
			retBG = null;

			bRet = true;
			return bRet;
		}

		#endregion ***** Subtraction *****
		
		/// <summary>
		/// BGW
		/// </summary>
		private void bwSubtraction_DoWork(object sender, DoWorkEventArgs e)
		{
			// DoWork entry passed to fmProgress; the outcome reaches prcSubtract through e.Cancel
			// and the progress form's DialogResult.
			BackgroundWorker worker = (BackgroundWorker)sender;

			// 処理
			funcSubtract(sender, e);
		}
		
		
		/// <summary>
		/// BGW
		/// </summary>
		private void bwDatAverage_DoWork(object sender, DoWorkEventArgs e)
		{
			// DoWork entry passed to fmProgress; the outcome reaches prcDatAverage through
			// e.Cancel and the progress form's DialogResult.
			BackgroundWorker worker = (BackgroundWorker)sender;
			
			// 処理
			funcDatAverage(sender, e);
		}

		#endregion

		#region イベント処理 --->>>
		
		#region ***** Control event *****

		#region ***** NumericTextBox event *****
		
		/// <summary>
		/// NumericTextBox Enter EventHandler
		/// </summary>
		private void ntbCalFactor_Enter(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// NumericTextBox Leave EventHandler
		/// </summary>
		private void ntbCalFactor_Leave(object sender, System.EventArgs e)
		{
		}
		
		
		/// <summary>
		/// NumericTextBox ValueChanged
		/// </summary>
		private void ntbCalFactor_ValueChanged(object sender, System.EventArgs e)
		{
			
	
		}
		#endregion ***** NumericTextBox event *****

		#region ***** folder browser ボタン *****
		
		/// <summary>
		/// folder browser ボタン click
		/// </summary>
		private void btnFolderBrowse_Click(object sender, System.EventArgs e)
		{
			// Picks the target box by the sender's Name; a button not in the switch leaves t null
			// and nothing happens. The dialog opens at the directory part of the current text,
			// whatever selectFolder returns in sOut replaces the text, and focus goes back to the
			// box.
			string sOut = "";
			string sResult = "";

			// 押下ボタン別処理
			Button btn = (Button)sender;
			TextBox t = null;
			switch (btn.Name)
			{
				// --------------------!
				// Subtraction
				// --------------------!
				// AveInput
				case	"btnAveInputBrowse":
					t = txtAveInput;
					break;
				// AveOutput
				case	"btnAveOutputBrowse":
					t = txtAveOutput;
					break;
				// SubOutput
				case	"btnSubOutputBrowse":
					t = txtSubOutput;
					break;
			}
			
			// 実行
			if (t != null)
			{
				sOut = "";
				sResult = t.Text.Trim();
				if (sResult.Length > 0)
				{
					sResult = clsCommonUtil.getDirectoryName(sResult);
				}

				clsGuiUtil.selectFolder(sResult, ref sOut);
				t.Text = sOut;
				t.Focus();
			}
		}
		
		#endregion ***** folder browser ボタン *****

		#region ***** file browser ボタン *****
		
		/// <summary>
		/// background datFile browse　ボタン Click EventHandler
		/// </summary>
		private void btnBackgroundBrowse_Click(object sender, EventArgs e)
		{
			// Single-selection dialog; on success the chosen file becomes the background with
			// multiplier 1 and the grid row is redrawn.
			string retErr = "";
			string[] arrFile = null;

			// 空
			string sLastPath = "";

			if (getDatFileToDialogBox(sLastPath, false, ref arrFile, ref retErr))
			{
				// チェック
				string sTmpIn = clsCommonUtil.chkPathEnd(sLastPath);
				if (!arrFile[0].StartsWith(sTmpIn))
				{
					clsCommonUtil.showMsg(
						"Please specify the file in the [Input data path].",
						(int) emMsgButtons.OK);
					return;
				}

				this.m_cSubtractCond.setBackground(arrFile[0], 1);
				this.dgvBackground_Set();
				this.dgvBackground.Focus();
			}
		}
		
		
		/// <summary>
		/// sample datFile browse　ボタン Click EventHandler
		/// </summary>
		private void btnSampleBrowse_Click(object sender, EventArgs e)
		{
			// Multi-selection dialog; the files go through entryDatFileSampleList, which sorts
			// them, skips missing and duplicate paths, and redraws the grid.
			string[] arrFile = null;
			string retErr = "";
			
			// 空
			string sLastPath = "";

			if (getDatFileToDialogBox(sLastPath, true, ref arrFile, ref retErr))
			{
				// ファイル追加
				entryDatFileSampleList(arrFile);
				this.dgvSample.Focus();
			}
		}
		#endregion ***** file browser ボタン *****

		#region ***** datAverage file list control *****

		/// <summary>
		/// Average対象ファイル全件クリア
		/// </summary>
		private void btnAverageClear_Click(object sender, System.EventArgs e)
		{
			// Nothing to confirm when the list is empty. On Yes the list, its grid, the file list
			// box and the count label are reset together, so none of them shows stale entries.
			if (m_arrAverageList.Count == 0)
			{
				return;
			}

			if (clsCommonUtil.showMsg("DatFile average list clear?", (int)emMsgButtons.YesNo) == DialogResult.Yes)
			{
				m_arrAverageList.Clear();

				// Datadgv
				clsGuiUtil.dgv_Clear(dgvAverageList);
				// sub
				lstAverageItem.Items.Clear();
				clsGuiUtil.lblFileNum_SetText(lblAveFileNum, 0, initFlag: true);
			}
		}
		
		
		/// <summary>
		/// Average対象ファイル削除
		/// </summary>
		private void btnAverageDel_Click(object sender, System.EventArgs e)
		{
			// checkDatAverage guarantees a selected row. dgvSubAveList_Delete returns false when
			// the user declines, and the selection and focus are then put back on the same row.
			if (!checkDatAverage())
			{
				return;
			}

			int iSelNo = -1;
			iSelNo = dgvAverageList.SelectedRows[0].Index;

			if (!this.dgvSubAveList_Delete(iSelNo))
			{
				this.dgvAverageList.Rows[iSelNo].Selected = true;
				this.dgvAverageList.Focus();
			}
		}
		
		
		/// <summary>
		/// Average対象ファイル追加
		/// </summary>
		private void btnAverageAdd_Click(object sender, System.EventArgs e)
		{
			// ファイル選択設定
			int idx = 0;
			
			// 新規
			idx = this.dgvAverageList.Rows.Count;
			// Passing the current row count makes setSubAveListEntry treat the call as a new entry
			// appended at the end.
			this.setSubAveListEntry(idx);
		}
		#endregion datagridview event

		#region ***** datagridview btn event *****
		
		/// <summary>
		/// dgvBackground全件クリア ボタン処理
		/// </summary>
		private void btnBackgroundClear_Click(object sender, System.EventArgs e)
		{
			// 0件なら表示しない
			if (this.m_cSubtractCond.Background.File.Length == 0)
			{
				return;
			}
			
			if (clsCommonUtil.showMsg("Background file clear?", (int)emMsgButtons.YesNo)
				== DialogResult.Yes)
			{
				// Resetting the condition with an empty file and multiplier 0 and clearing the
				// grid keeps both in step; checkSubtractionEntry then reports a missing
				// background.
				this.m_cSubtractCond.setBackground("", 0);
				clsGuiUtil.dgv_Clear(dgvBackground);	// Backgroundはbind解除しない場合クリアしない為bind解除必須
			}
		}
		
		
		/// <summary>
		/// dgvSample全件クリア ボタン処理
		/// </summary>
		private void btnSampleClear_Click(object sender, System.EventArgs e)
		{
			// 0件なら表示しない
			if (this.m_arrSubSample.Count == 0)
			{
				return;
			}
			
			if (clsCommonUtil.showMsg("Sample file list clear?", (int)emMsgButtons.YesNo)
				== DialogResult.Yes)
			{
				// Clears the list, the condition's Samples and the grid together; the remembered
				// selection goes back to -1 since no row remains.
				this.m_iSubSampleBefIndex = -1;
				this.m_arrSubSample.Clear();
				this.m_cSubtractCond.Samples = null;
				clsGuiUtil.dgv_Clear(dgvSample);
			}
		}
		
		/// <summary>
		/// dgvSample 削除ボタン処理
		/// </summary>
		private void btnSampleDel_Click(object sender, System.EventArgs e)
		{
			// 値check
			if (!this.checkSubSample())
			{
				return;
			}
			
			// 選択行を取得
			int iSelNo = this.dgvSample.SelectedRows[0].Index;

			// 行削除
			this.dgvSample_Delete(iSelNo);
			// The selection move below runs whether or not the deletion was confirmed.
			this.dgvSample.Focus();
			
			// 削除後のcurrentCell移動
			if (this.dgvSample.Rows.Count > 0)
			{
				// A selection past the end goes to row 0: deleting row 2 of 3 leaves 2 rows, and 2
				// <= 2 moves the cursor to row 0; deleting row 0 of 3 keeps index 0, now the
				// former row 1.
				if (this.dgvSample.Rows.Count <= iSelNo)
				{
					iSelNo = 0;
				}
				this.dgvSample.CurrentCell = this.dgvSample[(int)emFlEditArrayCell.File, iSelNo];
				this.dgvSample.Rows[iSelNo].Selected = true;
				this.m_iSubSampleBefIndex = iSelNo;
			}
		}
		#endregion datagridview btn event

		#region ***** Active button event *****
		
		/// <summary>
		/// Subtraction1:Execute ボタン処理
		/// </summary>
		private void btnSubtract_Click(object sender, System.EventArgs e)
		{
			// check
			string retErr = "";
			// Validation lists every missing or invalid entry in one message before anything runs.
			if (!checkSubtractionEntry(ref retErr))
			{
				clsCommonUtil.showMsg(retErr, (int)emMsgButtons.OK);
				return;
			}
			
			// 処理実行確認
			string sMsg = "Do you want to start the Subtraction process?";
			// Only a No answer stops here; the condition is then rebuilt from the controls, so the
			// run uses what is on screen now.
			if (clsCommonUtil.showMsg(sMsg, (int)emMsgButtons.YesNo) == DialogResult.No)
			{
				return;
			}
			
			// 現在の情報から条件情報を再作成
			this.setSubtractionDataToCtrl();

			// StatusLabel更新
			FORM_MAIN.fSetStatuslbl("Subtraction...");
			
			// 条件ログ
			List<string> arrRetLog = new List<string>();
			// The settings are logged before the run starts, so the log holds them even when the
			// run fails.
			arrRetLog.Clear();
			this.setSubtractionLog(ref arrRetLog);
			CLS_LOG.Write(arrRetLog.ToArray(), true);

			// Form動作設定
			FORM_MAIN.fLockBtn(false, false);
			// 処理
			if (prcSubtract())
			{
				// Config更新
				this.setConfigToSubtractionCondition();

				// Plotリスト更新
				UCL_PLOT.setPlotColor();
				// Config is updated and the plot list redrawn for the selected plot tab only after
				// a successful run; the mismatched sample files are then handed to the main form's
				// information display.
				UCL_PLOT.drawPlotFileList(UCL_PLOT.PlotTabSelectIndex, false);

				// 処理結果のエラー表示等
				FORM_MAIN.fSetInformation(emInformationMode.Subtraction, "",
										m_arrSubtractSampeErr.ToArray());
			}
			// Form動作設定
			FORM_MAIN.fLockBtn(true, false);
			// The buttons are unlocked and the status set to done on every path after
			// confirmation, successful or not.
			FORM_MAIN.fSetStatusDone();
		}
		
		
		/// <summary>
		/// Average ボタン処理
		/// </summary>
		private void btnDatAverage_Click(object sender, System.EventArgs e)
		{
			// check
			string retErr = "";
			// Same flow as the Subtract button: validate, confirm, rebuild the condition, log,
			// lock, run, then unlock.
			if (!checkDatAverageEntry(ref retErr))
			{
				clsCommonUtil.showMsg(retErr, (int)emMsgButtons.OK);
				return;
			}

			// 処理実行確認
			string sMsg = "Do you want to start the DatFile Average process?";
			if (clsCommonUtil.showMsg(sMsg, (int)emMsgButtons.YesNo) == DialogResult.No)
			{
				return;
			}

			// 現在の情報から条件情報を再作成
			this.setDatAverageData();

			// StatusLabel更新
			FORM_MAIN.fSetStatuslbl("DatAveraging...");

			// 条件ログ
			List<string> arrRetLog = new List<string>();
			arrRetLog.Clear();
			// setDatAverageLog reads m_arrAverageList directly for its lines.
			this.setDatAverageLog(ref arrRetLog);
			CLS_LOG.Write(arrRetLog.ToArray(), true);

			// Form動作設定
			FORM_MAIN.fLockBtn(false, false);
			
			// 処理
			if (prcDatAverage())
			{
				// Config更新
				this.setConfigToDatAverageCondition();

				// Plotリスト更新
				UCL_PLOT.setPlotColor();
				// Unlike Subtract, no mismatch list is passed on afterwards; only config and the
				// plot list are refreshed.
				UCL_PLOT.drawPlotFileList(UCL_PLOT.PlotTabSelectIndex, false);
			}

			// Form動作設定
			FORM_MAIN.fLockBtn(true, false);
			// The buttons are unlocked and the status set to done whether or not averaging
			// succeeded.
			FORM_MAIN.fSetStatusDone();
		}
		#endregion Button event

		#region ***** DataDrop イベント *****
		
		/// <summary>
		/// Background不一致file除くファイルDrop操作
		/// </summary>
		private void dgvBackground_DragDrop(object sender, DragEventArgs e)
		{
			// Drops are ignored while AUTORUN_ON is set.
			if (CLS_SETUP.AUTORUN_ON)
			{
				return;
			}

			// ファイルリスト
			List<string> sNewFiles = new List<string>();
			sNewFiles.Clear();

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] arrTmp;
				string retErr = "";
				arrTmp = (string[])e.Data.GetData(DataFormats.FileDrop, false);
				// The background holds one file, so a drop of two or more is rejected as a whole.
				if (arrTmp.Length > 1)
				{
					clsCommonUtil.showMsg("Multiple file has been specified.", (int)emMsgButtons.OK);
					return;
				}

				// ファイルリストをセット
				foreach (string sNewFile in arrTmp)
				{
					// ファイル存在check
					if (clsCommonUtil.chkFileExists(sNewFile))
					{
						// dgvにセット必須 checkはしない
						this.m_cSubtractCond.setBackground(sNewFile, 1);
					}
					else
					{
						// With only one file allowed, a missing file ends the handler before the
						// redraw, so the earlier background stays displayed.
						retErr += "- " + sNewFile + "\r\n";
					}
				}
				
				// ファイルエラー
				if (retErr.Length > 0)
				{
					clsCommonUtil.showMsg("Invalid file has been selected.\r\n\r\n" + retErr, (int)emMsgButtons.OK);
					return;
				}
				
				// 表示更新
				this.dgvBackground_Set();
				dgvBackground.Focus();
			}
		}
		
		
		/// <summary>
		/// Backgroundデータ表示
		/// </summary>
		public void dgvBackground_Set()
		{
			// Rebuilds a single row from m_cSubtractCond.Background: Id 000, unit icon, file, the
			// --- placeholder in Conc, and Multi as Format3 text.
			clsGuiUtil.dgv_Clear(this.dgvBackground);

			// The unit icon is a 13 by 13 bitmap that the main form fills for the background's
			// Unit.
			Bitmap bmp = new Bitmap(13, 13);
			bmp = this.FORM_MAIN.fGetUnitIcon(bmp, this.m_cSubtractCond.Background.Unit);
			
			dgvBackground.Rows.Add();
			dgvBackground.Rows[0].Cells[(int)emBackgroundArrayCell.Id].Value = "000";
			dgvBackground.Rows[(int)emRowAssignment.Top].Cells[(int)emBackgroundArrayCell.Unit].Value = bmp;
			dgvBackground.Rows[(int)emRowAssignment.Top].Cells[(int)emBackgroundArrayCell.File].Value = m_cSubtractCond.Background.File;
			dgvBackground.Rows[(int)emRowAssignment.Top].Cells[(int)emBackgroundArrayCell.Conc].Value = DEF_STR;
			dgvBackground.Rows[(int)emRowAssignment.Top].Cells[(int)emBackgroundArrayCell.Multi].Value = m_cSubtractCond.Background.Multi.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format3));
		}


		/// <summary>
		/// dgvBackground CellParsing
		/// </summary>
		private void dgvBackground_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;
			if (dgv.Columns[e.ColumnIndex].Name.Equals("clBkMulti"))
			{
				double dTmp = 0;
				double.TryParse(e.Value.ToString(), out dTmp);
				dTmp = System.Math.Round(dTmp * 1000) / 1000;
				string sTmp = dTmp.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format3));
				e.Value = sTmp;
				e.ParsingApplied = true;
			}
		}


		/// <summary>
		/// Background Edit EventHandler
		/// </summary>
		private void dgvBackground_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewTextBoxEditingControl)
			{
				DataGridView dgv = (DataGridView)sender;
				DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
				
				// Eventイベントを追加/解除する場合
				tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);
				
				// 指定の Column
				if (dgv.CurrentCell.OwningColumn.Name.Equals("clBkMulti"))
				{
					// Eventイベントを追加
					tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
				}
			}
		}
		

		/// <summary>
		/// Background KeyDown
		/// </summary>
		private void dgvBackground_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Delete anywhere in the grid asks to clear the whole background, as the Clear button
			// does.
			if (e.KeyCode == Keys.Delete)
			{
				this.btnBackgroundClear_Click(sender, e);
			}
		}


		/// <summary>
		/// 編集時の値をクラスに保存
		/// </summary>
		private void dgvBackground_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Writes an edited Multi back into the condition. Events with no current cell or for
			// other columns are ignored, and the value is stored only when the grid's file still
			// matches the condition's file and the number actually changed; editing 1.000 to 2.5
			// calls setBackground with 2.5.
			if (this.dgvBackground.CurrentCell == null)
			{
				return;
			}
			if (this.dgvBackground.CurrentCell.ColumnIndex != (int)emBackgroundArrayCell.Multi)// 他のカラムを変更した時は何もしない
			{
				return;
			}
			
			double absBkFact = 0;
			// Text that does not parse gives a multiplier of 0.
			double.TryParse(this.dgvBackground.CurrentCell.Value.ToString(), out absBkFact);
			
			// 背景情報を再度更新
			string sBkFileDgv = this.dgvBackground_getData(0, (int)emBackgroundArrayCell.File);
			if (m_cSubtractCond.Background.File.Equals(sBkFileDgv))
			{
				// Multiが違うなら
				if (m_cSubtractCond.Background.Multi != absBkFact)
				{
					System.Console.WriteLine("Bk Bef:[Multi]=" + m_cSubtractCond.Background.Multi.ToString() + "->" + absBkFact.ToString());
					m_cSubtractCond.setBackground(m_cSubtractCond.Background.File, absBkFact);
				}
			}
		}


		/// <summary>
		/// Backgroundのセル値を取得
		/// </summary>
		private string dgvBackground_getData(int row, int col)
		{
			// Returns the cell text, or an empty string when the row or column is outside the
			// grid.
			string retCol = "";
			
			// 未初期化
			if (dgvBackground.Rows.Count <= row)
			{
				return retCol;
			}
			if (dgvBackground.Columns.Count <= col)
			{
				return retCol;
			}

			retCol = dgvBackground.Rows[row].Cells[col].Value.ToString();

			return retCol;
		}


		/// <summary>
		/// Sample不一致file除くファイルDrop操作
		/// </summary>
		private void dgvSample_DragDrop(object sender, DragEventArgs e)
		{
			// Same autorun guard as the background drop; any number of files is accepted and
			// passed to entryDatFileSampleList.
			if (CLS_SETUP.AUTORUN_ON)
			{
				return;
			}


			// ファイルリスト
			List<string> sNewFiles = new List<string>();
			sNewFiles.Clear();

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] arrTmp = (string[])e.Data.GetData(DataFormats.FileDrop, false);

				// ファイル追加
				entryDatFileSampleList(arrTmp);
			}
		}


		/// <summary>
		/// Sample DragEnter
		/// </summary>
		private void dgvSample_DragEnter(object sender, DragEventArgs e)
		{
			// Accepts every effect, so non-file drags are admitted too; dgvSample_DragDrop acts
			// only on FileDrop data.
			e.Effect = DragDropEffects.All;
		}
		#endregion ***** DataDrop イベント *****

		#region ***** dgvSample *****

		/// <summary>
		/// dgvSample Control + V 時の処理
		/// </summary>
		private void dgvSample_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Delete removes the selected row through the Delete button's path, including its
			// confirmation.
			if (e.KeyCode == Keys.Delete)
			{
				this.btnSampleDel_Click(sender, e);
			}

			// Ctrl+V in the Conc or Multi column pastes clipboard values downward from the current
			// row, one per row, stopping at the last row. Current row 2 of 4 with values 1.5, x, 2
			// sets row 2 to 1.5 and row 3 to 0, since x does not parse, and drops the 2.
			if (e.Control && e.KeyCode == Keys.V && dgvSample.CurrentCell != null)
			{
				// Conc・Multi列
				if (dgvSample.CurrentCell.ColumnIndex == (int)emSmplListArray.Conc
					|| dgvSample.CurrentCell.ColumnIndex == (int)emSmplListArray.Multi)
				{
					int iColNo = dgvSample.CurrentCell.ColumnIndex;
					if (dgvSample.Rows.Count > 0)
					{
						int iRowNo = dgvSample.CurrentCell.RowIndex;

						// クリップボードを文字列配列に取得
						var arrTmpValue = clsGuiUtil.getClipboardTextSingle();

						if (arrTmpValue.Length > 0)
						{
							//--------------------------
							clsGuiUtil.BeginUpdate(dgvSample);
							//--------------------------
							
							for (int i = 0; i < arrTmpValue.Length; i++)
							{
								if ((iRowNo + i) >= dgvSample.Rows.Count)
								{
									break;
								}
								
								double dTmp = 0;
								double.TryParse(arrTmpValue[i], out dTmp);

								// Value変更
								dgvSample.Rows[iRowNo + i].Cells[iColNo].Value = dTmp.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format3));
							}
							//--------------------------
							clsGuiUtil.EndUpdate(dgvSample);
							//--------------------------
						}
					}
				}
			}
		}


		/// <summary>
		/// dgvSample CellParsing
		/// </summary>
		private void dgvSample_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;

			if (e.ColumnIndex == (int)emSmplListArray.Conc
				|| e.ColumnIndex == (int)emSmplListArray.Multi)
			{
				double dTmp = 0;
				double.TryParse(e.Value.ToString(), out dTmp);
				dTmp = System.Math.Round(dTmp * 1000) / 1000;
				string sTmp = dTmp.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format3));
				e.Value = sTmp;
				
				// 値の形式を整形したので、データソースに入力値通りに保存する必要はありません（データソースは書式設定されていない形式で保存されます）
				e.ParsingApplied = true;
			}
		}

		/// <summary>
		/// Sample Edit EventHandler
		/// </summary>
		private void dgvSample_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewTextBoxEditingControl)
			{
				DataGridView dgv = (DataGridView)sender;
				DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

				// Eventイベントを追加/解除する場合
				tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);

				// 指定の Column
				if (dgv.CurrentCell.OwningColumn.Index == (int)emSmplListArray.Conc
					|| dgv.CurrentCell.OwningColumn.Index == (int)emSmplListArray.Multi)
				{
					// Eventイベントを追加
					tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
				}
			}
		}

		
		/// <summary>
		/// Sample Leave
		/// </summary>
		private void dgvSample_Leave(object sender, EventArgs e)
		{
			// Every focus loss rebuilds m_arrSubSample from the grid rows, so pasted or edited
			// values reach the list Subtract reads.
			Console.WriteLine("dgSmplFile_Leave");	//Debug
			setArrSubSampleList();
		}
		
		
		/// <summary>
		/// 選択タブのData表示
		/// </summary>
		private void dgvSample_Set()
		{
			// クリア
			clsGuiUtil.dgv_Clear(dgvSample);
			
			// Draws the grid from m_arrSubSample in list order; Conc and Multi go in as numbers
			// and show through the designer's N3 format, so 1 appears as 1.000.
			for (int i = 0; i < m_arrSubSample.Count; i++)
			{
				clsSubtractSample curSmp = m_arrSubSample[i];

				// 単位Icon
				Bitmap bmp = new Bitmap(13, 13);
				bmp = this.FORM_MAIN.fGetUnitIcon(bmp, curSmp.Unit);

				dgvSample.Rows.Add();
				// Id is zero-padded to three digits through getDisitNumPadding.
				dgvSample.Rows[i].Cells[(int)emSmplListArray.Id].Value = clsCommonUtil.getDisitNumPadding(curSmp.Id.ToString(), "0", 3);
				dgvSample.Rows[i].Cells[(int)emSmplListArray.Unit].Value = bmp;
				dgvSample.Rows[i].Cells[(int)emSmplListArray.File].Value = curSmp.File;
				dgvSample.Rows[i].Cells[(int)emSmplListArray.Conc].Value = curSmp.Conc;
				dgvSample.Rows[i].Cells[(int)emSmplListArray.Multi].Value = curSmp.Multi;
			}
		}


		/// <summary>
		/// dgvSample 行削除
		/// </summary>
		private bool dgvSample_Delete(int idx)
		{
			// Asks with the file path; on Yes removes the entry, renumbers Ids, redraws and
			// updates the count. Returns whether anything was removed.
			bool bRet = false;

			clsSubtractSample selCond = this.m_arrSubSample[idx];
			string sMsg = "Are you sure you want to delete?\r\n[" + selCond.File + "]";
			if (clsCommonUtil.showMsg(sMsg, (int)emMsgButtons.YesNo) == DialogResult.Yes)
			{
				this.m_iSubSampleBefIndex = -1;		// 選択消えた
				this.m_arrSubSample.RemoveAt(idx);	// リストから削除
				this.updateArrSubtractSample();
				this.dgvSample_Set();
				clsGuiUtil.lblFileNum_SetText(this.lblSampleNum, this.m_arrSubSample.Count, false);
				bRet = true;
			}

			return bRet;
		}
		#endregion ***** dgvSample *****

		#region ***** Avarage *****

		/// <summary>
		/// datagridview データ変更処理
		/// </summary>
		private void dgvSubAveList_MouseDoubleClick(System.Object sender, MouseEventArgs e)
		{
			// Only a left double-click with a valid selection reopens the editor, passing the row
			// index so setSubAveListEntry edits instead of adding.
			if (e.Button == MouseButtons.Left && checkDatAverage())
			{
				int iSelNo = -1;
				iSelNo = dgvAverageList.SelectedRows[0].Index;

				// ファイル追加再
				this.setSubAveListEntry(iSelNo);
			}
		}


		/// <summary>
		/// dgvSubAveList　Key押下時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvSubAveList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// ファイル更新追加
			if (e.KeyCode == Keys.Return)
			{
				// Return behaves like a double-click on the selected row.
				if (checkDatAverage())
				{
					int iSelNo = -1;
					iSelNo = dgvAverageList.SelectedRows[0].Index;

					// ファイル追加再
					this.setSubAveListEntry(iSelNo);
				}
			}
			// ファイル削除
			else if (e.KeyCode == Keys.Delete)
			{
				this.btnAverageDel_Click(sender, e);
			}
		}
		
		
		/// <summary>
		/// Avarage対象ファイルList表示
		/// </summary>
		private void dgvSubAveList_Set()
		{
			// Rebuilds the whole grid and renumbers each item's Id to its position: after deleting
			// item 1 of three the remaining Ids become 0 and 1, shown as 000 and 001. The file
			// list box and count label are reset here and refilled by the SelectionChanged handler
			// when a row is selected.
			clsGuiUtil.dgv_Clear(dgvAverageList);
			lstAverageItem.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblAveFileNum, 0, true);

			clsGuiUtil.BeginUpdate(dgvAverageList);
			for (int i = 0; i < m_arrAverageList.Count; i++)
			{
				clsDatAverageItem cAve = m_arrAverageList[i];
				
				// ID更新
				cAve.Id = i;
				m_arrAverageList.RemoveAt(i);
				m_arrAverageList.Insert(i, cAve);
				
				// 表示
				dgvAverageList.Rows.Add();
				dgvAverageList.Rows[i].Cells[(int)emSubAveListColumn.No].Value = cAve.Id.ToString("000");
				// The File column shows how many source files the entry averages, not a file name.
				dgvAverageList.Rows[i].Cells[(int)emSubAveListColumn.File].Value = cAve.AveFile.Length.ToString();
				dgvAverageList.Rows[i].Cells[(int)emSubAveListColumn.Name].Value = cAve.FileName;
			}
			clsGuiUtil.EndUpdate(dgvAverageList);
		}
		
		
		/// <summary>
		/// Avarage対象File削除
		/// </summary>
		private bool dgvSubAveList_Delete(int idx)
		{
			// The confirmation shows the entry name and its first source file, with the count text
			// from getFileNumStr appended when there is more than one; an entry with no files
			// shows None.
			clsDatAverageItem selCond = this.m_arrAverageList[idx];

			string sMsg = "Are you sure you want to delete?\r\n\r\n";
			
			// Average name
			sMsg += "- Name: " + selCond.FileName + "\r\n";
			sMsg += "- File: ";
			string sTmp = "";
			if (selCond.AveFile.Length > 0)
			{
				sTmp = clsCommonUtil.getFileName(selCond.AveFile[0]);
				if (selCond.AveFile.Length > 1)
				{
					sTmp += " ... " + clsCommonUtil.getFileNumStr(selCond.AveFile.Length);
				}
			}
			else
			{
				sTmp = "None.";
			}
			sMsg += sTmp;
			

			if (clsCommonUtil.showMsg(sMsg, (int)emMsgButtons.YesNo) == DialogResult.No)
			{
				return false;
			}

			//-----------------------------------
			
			// Average削除
			m_arrAverageList.RemoveAt(idx);

			// Averageリスト更新
			dgvSubAveList_Set();
			
			return true;
		}
		
		
		/// <summary>
		/// Average対象ファイル選択時ファイル一覧表示
		/// </summary>
		private void dgvSubAveList_SelectionChanged(object sender, System.EventArgs e)
		{
			// 初期化
			lstAverageItem.Items.Clear();
            // Cleared first, so with no selection the box stays empty and the label at zero.
            clsGuiUtil.lblFileNum_SetText(lblAveFileNum, 0, true);

			int iSelNo = -1;
			
			if (dgvAverageList.SelectedRows.Count > 0)
			{
				iSelNo = dgvAverageList.SelectedRows[0].Index;
			}
			
			if (iSelNo != -1)
			{
				// The selected row index indexes m_arrAverageList directly, which relies on the
				// grid rows being in list order as dgvSubAveList_Set draws them.
				clsDatAverageItem curAve = m_arrAverageList[iSelNo];

				// ファイル数
                clsGuiUtil.lblFileNum_SetText(lblAveFileNum, curAve.AveFile.Length, false);
				
				// ファイル一覧
				clsGuiUtil.BeginUpdate(lstAverageItem);
				for (int i = 0; i < curAve.AveFile.Length; i++)
				{
					lstAverageItem.Items.Add(curAve.AveFile[i]);
				}
				clsGuiUtil.EndUpdate(lstAverageItem);
			}
		}
		#endregion datadgvを使った処理

		#region ***** datagridview *****

		/// <summary>
		/// datagridview CellParsing
		/// </summary>
		private void dgvEdit_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			// Applied to both file grids. Conc and Multi positions come from
			// emBackgroundArrayCell; the switch sets Conc to -1 only for grids with the listed
			// names, so for dgvBackground and dgvSample both positions stay active.
			DataGridView dgv = (DataGridView)sender;
			int iConcY = (int)emBackgroundArrayCell.Conc;
			int iMultiY = (int)emBackgroundArrayCell.Multi;

			// Conv.用のM-factorは別指定
			switch (dgv.Name)
			{
				case "dgSubBkFile":
				{
					iConcY = -1;
					break;
				}
				
				case "dgvSub2CellFile":
				case "dgvSub2BkFile":
				{
					iConcY = -1;
					break;
				}
			}

			if (dgv.Columns[e.ColumnIndex].Index == iConcY
				|| dgv.Columns[e.ColumnIndex].Index == iMultiY)
			{
				double dTmp = 0;
				double.TryParse(e.Value.ToString(), out dTmp);
				// Rounds to three decimals and stores the formatted text: 1.23456 becomes 1234.56,
				// rounds to 1235, then 1.235. Text that does not parse is stored as a formatted 0.
				dTmp = System.Math.Round(dTmp * 1000) / 1000;
				string sTmp = dTmp.ToString(clsCommonUtil.getFormatToString((int)emFormatToString.Format3));
				e.Value = sTmp;
				
				// 値の形式を整形したので、データソースに入力値通りに保存する必要はありません（データソースは書式設定されていない形式で保存されます）
				e.ParsingApplied = true;
			}
		}


		/// <summary>
		/// datagridview Edit EventHandler
		/// </summary>
		private void dgvEdit_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewTextBoxEditingControl)
			{
				DataGridView dgv = (DataGridView)sender;
				int iConcY = (int)emBackgroundArrayCell.Conc;
				int iMultiY = (int)emBackgroundArrayCell.Multi;

				// Conv.用のM-factorは別指定
				switch (dgv.Name)
				{
					case "dgSubBkFile":
					{
						iConcY = -1;
						break;
					}
					
					case "dgvSub2CellFile":
					case "dgvSub2BkFile":
					{
						iConcY = -1;
						break;
					}
				}

				DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

				// Eventイベントを追加/解除する場合
				tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);

				// 指定の Column
				if (dgv.CurrentCell.OwningColumn.Index == iConcY
					|| dgv.CurrentCell.OwningColumn.Index == iMultiY)
				{
					// Eventイベントを追加
					tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
				}
			}
		}


		/// <summary>
		/// Format変更
		/// </summary>
		private void dgvEdit_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Only the current cell in a Conc or Multi column is restyled, with a light yellow
			// selection background and black text; other cells keep their column styles.
			DataGridView dgv = (DataGridView)sender;
			int iConcY = (int)emBackgroundArrayCell.Conc;
			int iMultiY = (int)emBackgroundArrayCell.Multi;

			// Conv.用のM-factorは別指定
			switch (dgv.Name)
			{
				case "dgSubBkFile":
				{
					iConcY = -1;
					break;
				}
				
				case "dgvSub2CellFile":
				case "dgvSub2BkFile":
				{
					iConcY = -1;
					break;
				}
			}

			if (dgv[e.ColumnIndex, e.RowIndex].Equals(dgv.CurrentCell))
			{
				if (dgv.CurrentCell.ColumnIndex == iConcY
					|| dgv.CurrentCell.ColumnIndex == iMultiY)
				{
					e.CellStyle.SelectionBackColor = Color.LemonChiffon;
					e.CellStyle.SelectionForeColor = Color.Black;
				}
			}
		}


		/// <summary>
		/// dgvFile Edit EventHandler
		/// </summary>
		private void dgvFile_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewTextBoxEditingControl)
			{
				// Records which grid is being edited in m_dgvActive.
				DataGridView dgv = (DataGridView)sender;
				m_dgvActive = dgv;
				
				// The grid reuses its text editing control across cells, so the KeyDown handler is
				// removed first and added back only for Conc or Multi; without the removal,
				// editing several numeric cells would stack handlers and a File cell would keep
				// the numeric filter.
				DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

				// Eventイベントを追加/解除する場合
				tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);

				// 指定の Column
				if (dgv.CurrentCell.OwningColumn.Index == (int)emBackgroundArrayCell.Conc
					|| dgv.CurrentCell.OwningColumn.Index == (int)emBackgroundArrayCell.Multi)
				{
					// Eventイベントを追加
					tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
				}
			}
		}


		/// <summary>
		/// dgvFile Edit開始 EventHandler
		/// </summary>
		public void dgvFile_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Remembers the value before editing a Conc or Multi cell in m_dBeforeEnter; if the
			// current text does not parse, the previously stored value stays.
			DataGridView dgv = (DataGridView)sender;
			if (e.ColumnIndex == (int)emBackgroundArrayCell.Conc
					|| e.ColumnIndex == (int)emBackgroundArrayCell.Multi)
			{
				double dTmp = 0;
				if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out dTmp))
				{
					m_dBeforeEnter = dTmp;
				}
			}
		}


		/// <summary>
		/// Sample dgvの編集確定
		/// </summary>
		private void dgvFile_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// 正常終了時 listの値を再構築
			if (m_dgvActive != null)
			{
				// m_dgvActive is cleared once editing ends.
				m_dgvActive = null;
			}

			DataGridView dgv = (DataGridView)sender;
			// A parsed value different from the remembered one rebuilds m_arrSubSample, but only
			// for the grid named dgvSample; background Multi changes reach the condition through
			// CellValueChanged instead.
			if (e.ColumnIndex == (int)emBackgroundArrayCell.Conc
				|| e.ColumnIndex == (int)emBackgroundArrayCell.Multi)
			{
				double d = 0;
				if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out d))
				{
					// 値が変更されたとき
					if (d != m_dBeforeEnter)
					{
						// サンプルdgvなら
						if (dgv.Name.Equals("dgvSample"))
						{
							// class更新
							setArrSubSampleList();
						}
					}
				}
			}

			// NaN compares unequal to every number, so if the next begin-edit cannot parse its
			// value, that edit counts as a change.
			m_dBeforeEnter = double.NaN;
		}
		#endregion datadgvを使った処理

		#region ***** 共通イベント *****

		/// <summary>
		/// numericTextBox KeyPress EventHandler
		/// </summary>
		private void dgTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!(e.KeyChar >= 0x30 && e.KeyChar <= 0x39))
			{
				if (e.KeyChar != 0x08 && e.KeyChar != '.' && e.KeyChar != '-')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// numericTextBox KeyDown EventHandler datagrid用
		/// </summary>
		private void dgTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Decides per key whether the numeric cell editor swallows it: bEdit true ends up as
			// e.Handled, marking the key as handled.
			bool bEdit = false;

			//---▽---単一キー処理---▽---

			// Ctrlキー
			if ((e.Modifiers & Keys.Control) == Keys.Control)
			{
				// With Ctrl held only C and V pass, so Ctrl+A or Ctrl+X are marked handled.
				if (e.KeyCode != Keys.C
					&& e.KeyCode != Keys.V
					)
				{
					bEdit = true;
				}
			}
			// Shiftキー
			else if ((e.Modifiers & Keys.Shift) == Keys.Shift)
			{
				// With Shift held only Home, End, Left and Right pass, which keeps selection
				// extension; Shift with a digit is marked handled.
				if (e.KeyCode != Keys.Home
					&& e.KeyCode != Keys.End
					&& e.KeyCode != Keys.Left
					&& e.KeyCode != Keys.Right
					)
				{
					bEdit = true;
				}
			}
			else
			{
				// Without a modifier, digits from either keyboard row get through. For the decimal
				// point and minus sign, both the numpad keys and the main-keyboard period and
				// minus keys pass.
				if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
					&& (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
				{
					// Backspace, Delete and the arrow, Home and End keys are allowed for in-place
					// editing; any other key sets bEdit.
					if (e.KeyCode != Keys.Back
						&& e.KeyCode != Keys.Decimal 
						&& e.KeyCode != Keys.Subtract
						&& e.KeyCode != Keys.OemPeriod
						&& e.KeyCode != Keys.OemMinus
						&& e.KeyCode != Keys.Delete
						&& e.KeyCode != Keys.Left
						&& e.KeyCode != Keys.Right
						&& e.KeyCode != Keys.Home
						&& e.KeyCode != Keys.End)
					{
						bEdit = true;
					}
				}
			}
			//---▲---単一キー処理---▲---

			e.Handled = bEdit;
		}
		#endregion 共通

		#region ***** TextBox event *****
		
		/// <summary>
		/// Average入力ファイルへ値更新
		/// </summary>
		private void txtSubAveInput_setText(string sText)
		{
			txtAveInput.Text = sText;
		}

		/// <summary>
		/// 出力先のファイルドロップ時処理
		/// </summary>
		private void txtDir_DragDrop(object sender, DragEventArgs e)
		{
			// The target box is the sender, so one handler serves all three path boxes; the
			// dropped paths are handed to clsGuiUtil.txtDir_DragDrop together with that box.
			TextBox txt = (TextBox)sender;
			string[] arrTmp = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			clsGuiUtil.txtDir_DragDrop(txt, arrTmp);
		}
		#endregion TextBox event
	}
}
#endregion

#endregion
//================================================================
//                      End Of File
//================================================================
