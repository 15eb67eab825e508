/*
 * Validation and helper routines for the main form that mostly read or write its controls and its
 * shared setup object (CLS_SETUP). Calibration parameters are built from the detector and the
 * configuration and stored as a snapshot, so that a later call can tell whether any geometry value
 * has changed. The entry checks add one "- " line per problem to a ref error string and return
 * false, so the caller can show every problem at once. Other routines open file-list, progress and
 * analysis windows, keep the status bar and information panels up to date, and compute ring
 * overlays from calibrant d-spacings using the diffraction geometry.
 */
namespace WAngler
{
  using clsImgAggrPrj;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Linq;
  using System.Text.RegularExpressions;
  using System.Windows.Forms;


  partial class fmMain
  {
    /// <summary>
    /// 変換パラメーターを取得する
    /// </summary>
    /// <returns>作成した集計用画像情報</returns>
    private clsImgAggrPrj.stCalibrationParam fGetAggPrcParam()
    {
      // The width and height come from the detector selected for calibration, and the centre,
      // wavelength, distance and slopes come from the configuration. The pixel pitch is the one
      // held for averaging. Reliability is fixed at its maximum of 1 and dMatch at 0.
      clsImgAggrPrj.stCalibrationParam stRetParam = new clsImgAggrPrj.stCalibrationParam();

      stRetParam.ulImgWidth = (ulong)m_stCalibrationDetector.lWidth;  // X軸方向画素数
      stRetParam.ulImgHeight = (ulong)m_stCalibrationDetector.lHeight;  // Y軸方向画素数
      stRetParam.pfCenter = new PointF((float)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X, (float)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y);
      stRetParam.dReliability = 1;  // 反射確率（Max=1.0）
      stRetParam.dWaveLength = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength;
      stRetParam.dDistance = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance;
      stRetParam.dPixPitch = m_stAveragingInfo.dPixPitch;
      stRetParam.dHorizontal = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH;
      stRetParam.dVertical = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV;
      stRetParam.dMatch = 0;

      return stRetParam;
    }

    /// <summary>
    /// The same image path goes to both the mask tab and the calibration tab, and so does the same
    /// mask path, so the two tabs always show the same pair after this call.
    /// </summary>
    private void fSetDramImgInfo(string img, string msk)
    {
      this.txtMskImgFile.Text = img;
      this.txtCalImgFile.Text = img;
      this.txtMskMaskFile.Text = msk;
      this.txtCalMaskFile.Text = msk;
    }

    /// <summary>
    /// Records the parameters as they stand now, so that a later fChkAggPrcParam call compares
    /// against this state.
    /// </summary>
    private void fSetAggPrcParam()
    {
      clsImgAggrPrj.stCalibrationParam stParam = fGetAggPrcParam();

      fSetAggPrcParam(stParam);
    }

    private void fSetAggPrcParam(clsImgAggrPrj.stCalibrationParam stParam)
    {
      // A new struct is created and each field is copied into it, and the centre is rebuilt as a
      // new PointF. The snapshot therefore keeps no link to the values passed in.
      BEFORE_AGGPRC_PARAM = new clsImgAggrPrj.stCalibrationParam();

      BEFORE_AGGPRC_PARAM.ulImgWidth = stParam.ulImgWidth;
      BEFORE_AGGPRC_PARAM.ulImgHeight = stParam.ulImgHeight;
      BEFORE_AGGPRC_PARAM.pfCenter = new PointF(stParam.pfCenter.X, stParam.pfCenter.Y);
      BEFORE_AGGPRC_PARAM.dReliability = stParam.dReliability;
      BEFORE_AGGPRC_PARAM.dWaveLength = stParam.dWaveLength;
      BEFORE_AGGPRC_PARAM.dDistance = stParam.dDistance;
      BEFORE_AGGPRC_PARAM.dPixPitch = stParam.dPixPitch;
      BEFORE_AGGPRC_PARAM.dHorizontal = stParam.dHorizontal;
      BEFORE_AGGPRC_PARAM.dVertical = stParam.dVertical;
      BEFORE_AGGPRC_PARAM.dMatch = stParam.dMatch;
    }

    /// <summary>
    /// Returns true when any geometry field differs from the last snapshot taken by
    /// fSetAggPrcParam. The fields checked are size, centre, wavelength, distance, slopes and pixel
    /// pitch. dReliability and dMatch are not compared, so a change in only those returns false.
    /// Floating-point values are compared for exact equality, so a centre moved from 512.0 to
    /// 512.0001 counts as changed.
    /// </summary>
    private bool fChkAggPrcParam(clsImgAggrPrj.stCalibrationParam stParam)
    {
      bool bRetChk = false;

      // パラメータが変更されているが
      if (!stParam.ulImgWidth.Equals(BEFORE_AGGPRC_PARAM.ulImgWidth)
      || !stParam.ulImgHeight.Equals(BEFORE_AGGPRC_PARAM.ulImgHeight))
      {
        bRetChk = true;
      }
      if (!stParam.pfCenter.X.Equals(BEFORE_AGGPRC_PARAM.pfCenter.X)
      || !stParam.pfCenter.Y.Equals(BEFORE_AGGPRC_PARAM.pfCenter.Y))
      {
        bRetChk = true;
      }
      if (!stParam.dWaveLength.Equals(BEFORE_AGGPRC_PARAM.dWaveLength))
      {
        bRetChk = true;
      }
      if (!stParam.dDistance.Equals(BEFORE_AGGPRC_PARAM.dDistance))
      {
        bRetChk = true;
      }
      if (!stParam.dHorizontal.Equals(BEFORE_AGGPRC_PARAM.dHorizontal))
      {
        bRetChk = true;
      }
      if (!stParam.dVertical.Equals(BEFORE_AGGPRC_PARAM.dVertical))
      {
        bRetChk = true;
      }
      if (!stParam.dPixPitch.Equals(BEFORE_AGGPRC_PARAM.dPixPitch))
      {
        bRetChk = true;
      }

      return bRetChk;
    }

    /// <summary>
    /// Dat専用画像かをチェックする
    /// </summary>
    /// <param name="file">ファイル名</param>
    /// <returns>専用画像の場合は、true</returns>
    private bool fChkEntryDat(string file)
    {
      // Passes only when the file's extension equals the first entry of SAVE_FILE_EXTENSION as an
      // ordinal string Equals, so the comparison is case-sensitive.
      bool bRet = true;
      
      if (!clsImgAggrPrj.clsCommonUtil.getFileExtension((string)file).Equals(CLS_SETUP.SAVE_FILE_EXTENSION[0]))
      {
        bRet = false;
      }

      return bRet;
    }

    /// <summary>
    /// 解析時のDATなのかをチェックして、このソフトで解析できるかどうかチェック
    /// </summary>
    /// <param name="file">File</param>
    /// <returns>チェック結果</returns>
    private bool fChkEntryAnaOutputType(string file)
    {
      bool bRet = true;
      string sType = "";
      string sErr = "";

      // Three checks run in order, and each one ends the method early. First the type must be
      // readable from the file, then it must be non-empty, and then CLS_ANAPLT must accept it. The
      // error text from the read is discarded.
      if (!clsDatUtil.getOutputType(file, ref sType, ref sErr))
      {
        bRet = false;
        return bRet;
      }

      if (sType.Length == 0)
      {
        bRet = false;
        return bRet;
      }

      if (!CLS_ANAPLT.chkOutputType(sType))
      {
        bRet = false;
        return bRet;
      }

      return bRet;
    }

    /// <summary>
    /// 解析時のDATなのかをチェックして、このソフトで解析できるかどうかチェック
    /// </summary>
    /// <param name="file">File</param>
    /// <returns>チェック結果</returns>
    private bool fChkEntryAnaDatType(string file)
    {
      bool bRet = true;
      string sType = "";
      string sErr = "";

      // Same pattern as fChkEntryAnaOutputType, except that any non-empty DAT type is accepted
      // without a further CLS_ANAPLT check.
      if (!clsDatUtil.getDatType(file, ref sType, ref sErr))
      {
        bRet = false;
        return bRet;
      }

      if (sType.Length == 0)
      {
        bRet = false;
        return bRet;
      }

      return bRet;
    }

    /// <summary>
    /// カテゴリごとのファイルの登録処理
    /// </summary>
    /// <param name="emCat">カテゴリ</param>
    /// <param name="sPath">パス</param>
    /// <param name="arrFiles">登録中のファイル</param>
    /// <param name="bPathChange">ディレクトリの変更可否</param>
    private bool fEntryCategoryFile(
      emFileCategory emCat, string sPath, string[] arrFiles, bool bPathChange, ref List<string> retFiles)
    {
      // retFiles is cleared first, which also empties the list the caller passed in. It is then
      // replaced with a copy of arrFiles when that array is non-null and non-empty. These starting
      // entries are shown to the user in the dialog.
      bool bRet = false;
      retFiles.Clear();
      if (arrFiles != null)
      {
        if (arrFiles.Length > 0)
        {
          retFiles = new List<string>(arrFiles);
        }
      }
      // DialogOpen
      string[] sAllowedExt = { m_stCalibrationDetector.sImgExtension };
      // The dialog accepts only the image extension of the calibration detector. bPathChange is
      // passed through to control whether the user may change the directory.
      fmFileList fChild = new fmFileList(CLS_LOG, emDatType.Abs, COLOR_BACKGROUND, sPath, sAllowedExt, m_bDebug, bPathChange);
      string sCat = "";
      sCat = emCat.ToString();
      fChild.Text = sCat + " image file select";
      fChild.fSetInitOther(retFiles);
      DialogResult dr = fChild.ShowDialog(this);
      // When the user cancels, the method returns false and retFiles keeps the starting copy. When
      // the user confirms with OK, retFiles is replaced by the dialog's final entry list.
      if (dr == DialogResult.OK)
      {
        // リストを取得
        retFiles = new List<string>(fChild.ARR_LIST_ENTRY);
        bRet = true;
      }
      // The dialog is disposed whatever the result, and its list has already been copied out.
      fChild.Dispose();
      fChild = null;

      return bRet;
    }

    private void fEntryRange(int idx)
    {
      // Re-entry guard: nothing happens while ADD_RANGE_FLG is set. The early returns below all
      // happen before the panel is locked and the event is detached, so nothing is left locked.
      if (ADD_RANGE_FLG)
      {
        return;
      }

      if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType.Length == 0)
      {
        clsImgAggrPrj.clsCommonUtil.showMsg("Please select the file type in the detector configuration.");
        return;
      }

      if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgExtension.Trim().Length == 0)
      {
        clsImgAggrPrj.clsCommonUtil.showMsg("Please select the image extension in the file type.");
        return;
      }

      // Controlロック
      fLockPnlAverage(true);

      // イベントを解除
      dgvAveRangeList.CellValueChanged -= new DataGridViewCellEventHandler(this.dgvAveRangeList_CellValueChanged);

      // arrInfo holds, in this order: the range index left-padded with "0" to width 3 (for example
      // 5 becomes "005"), the process code and the name. fmFileList.fSetInitAverage receives it in
      // that layout.
      List<string> arrFile = new List<string>();
      List<string> arrInfo = new List<string>();
      List<stFileListInfo> arrRange = new List<stFileListInfo>();

      // リストを作成
      arrInfo.Add(clsImgAggrPrj.clsCommonUtil.getDisitNumPadding(idx.ToString(), "0", 3)); //RangeIdx
      string sName = "";
      int iProcess = 0;

      arrRange.Clear();
      arrFile.Clear();
      // An idx equal to or above the list count means a new range: the name is empty, the process
      // is 0 and there are no files. For an existing range, only the file names of its items are
      // listed, not their full paths.
      if (idx < ARR_RANGE_LIST.Count)
      {
        clsImgAggrPrj.clsRangeSpecification cRange = ARR_RANGE_LIST[idx];
        sName = cRange.Name;
        iProcess = (int)cRange.Process;
        for (int ii = 0; ii < cRange.RangeItem.Count; ii++)
        {
          arrFile.Add(clsImgAggrPrj.clsCommonUtil.getFileName(cRange.RangeItem[ii].FileName));
        }
      }
      arrInfo.Add(iProcess.ToString()); //Process
      arrInfo.Add(sName); //Name

      // Every existing range is passed to the dialog, with its position as Id and its Name as
      // File.
      for (int ii = 0; ii < ARR_RANGE_LIST.Count; ii++)
      {
        stFileListInfo stRange = new stFileListInfo();
        stRange.Id = ii;
        stRange.File = ARR_RANGE_LIST[ii].Name;
        arrRange.Add(stRange);
      }

      // DialogOpen
      string sPath = txtAveInputPath.Text.Trim();
      string[] sAllowedExt = { CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgExtension.Trim() };
      // Unlike the category dialog, this one takes its allowed extension from the configured
      // ImgExtension, trimmed, and starts in the averaging input folder.
      fmFileList fChild = new fmFileList(CLS_LOG, emDatType.Average, COLOR_BACKGROUND, sPath, sAllowedExt, m_bDebug);
      fChild.Text = "Average image file select";
      fChild.fSetInitAverage(arrInfo, arrFile, arrRange);
      DialogResult dr = fChild.ShowDialog(this);
      // Only when the user confirms with OK does fChgAverageList apply the dialog's file and info
      // lists to range idx. When the user cancels, the range list is left as it was.
      if (dr == DialogResult.OK)
      {
        // リストを取得
        arrFile = new List<string>(fChild.ARR_LIST_ENTRY);
        arrInfo = new List<string>(fChild.ARR_ENTRY_INFO);
        fChgAverageList(idx, sPath, arrInfo, arrFile);
      }
      fChild.Dispose();
      fChild = null;


      // Controlロック解除
      fLockPnlAverage(false);

      // イベントを登録
      dgvAveRangeList.CellValueChanged += new DataGridViewCellEventHandler(this.dgvAveRangeList_CellValueChanged);
      // The CellValueChanged handler is attached again only after fChgAverageList has finished, so
      // the handler does not fire for grid edits made by this method.
      ADD_RANGE_FLG = false;
    }

    /// <summary>
    /// パネルInformationのステータスバー等を設定
    /// </summary>
    /// <param name="sInfo">情報を表示するためのLabelのTitle</param>
    /// <param name="sSubInfo">情報を表示するためのLabelのTitle</param>
    /// <param name="arrList">データのリスト</param>
    public void fSetInformation(emInformationMode emMode, string sInfo, string[] arrList)
    {
      // A null or empty list returns at once and leaves the panel and its grid untouched.
      if (arrList == null)
      {
        return;
      }
      if (arrList.Length == 0)
      {
        return;
      }

      string strInfo = "";
      lblInfoTitle.Text = DEF_STR;

      clsImgAggrPrj.clsGuiUtil.dgv_Clear(this.dgvInfoItem);
      // Only the Other mode uses the sInfo argument. The two fixed modes replace it with their own
      // text, and any mode not listed passes an empty string.
      switch (emMode)
      {
        case emInformationMode.CounterFile:
          {
            strInfo = "There were no counter values of the following data in the specified counter file.\r\n\r\n";
            break;
          }
        case emInformationMode.Subtraction:
          {
            strInfo = "Because the number of data in the file of the Background and Sample ";
            strInfo += "are different, it could not be subtracted.\r\n\r\n";
            break;
          }
        case emInformationMode.Other:          
          {
            strInfo = sInfo;
            break;
          }
      }

      pnlInformation_SetVisible(true, strInfo, arrList.ToArray<string>());
    }

    /// <summary>
    /// パネルオートプロセスのタイトル等を設定
    /// </summary>
    /// <param name="sTitle">タイトル</param>
    private void fSetAutoTitle(string sTitle)
    {
      lblAutoTitle.Text = sTitle;
      // Centres the label horizontally in the panel. For example, a panel 400 wide and a label 120
      // wide give Left = 140.
      lblAutoTitle.Left = (pnlAuto.Width - lblAutoTitle.Width) / 2;
    }

    /// <summary>
    /// パネルオートプロセスのステータスを設定
    /// </summary>
    /// <param name="status">ステータス</param>
    private void fSetAutoStatus(string status)
    {
      lblAutoStatus.Text = status;
      lblAutoStatus.Left = (pnlAuto.Width - lblAutoStatus.Width) / 2;
      // Refresh forces an immediate repaint, so the status shows even while the UI thread is busy
      // with the next step.
      pnlAuto.Refresh();
    }

    /// <summary>
    /// ステータスバーに入力してある文字列のあとに、 interruptedを付けて表示する
    /// </summary>
    public void fSetStatusInterrupt()
    {
      // The suffix is added to the stored base message and not to the current bar text. Calling
      // this twice therefore shows "X interrupted." and never "X interrupted. interrupted.".
      string sStr = m_sStatusMsg + " interrupted.";
      fSetStatus(sStr);
    }
    /// <summary>
    /// ステータスバーに入力してある文字列のあとに、 Done.を付けて表示する
    /// </summary>
    public void fSetStatusDone()
    {
      // Works like fSetStatusInterrupt: "Loading" becomes "Loading Done.".
      string sStr = m_sStatusMsg + " Done.";
      fSetStatus(sStr);
    }
    /// <summary>
    /// ステータスバーに文字列を表示する
    /// </summary>
    /// <param name="sMsg">ステータスに表示する文字列</param>
    public void fSetStatuslbl(string sMsg)
    {
      // This is the only one of these status methods that changes the base message that the Done
      // and interrupted suffixes are added to.
      m_sStatusMsg = sMsg;
      fSetStatus(m_sStatusMsg);
    }
    /// <summary>
    /// ステータスバーに文字列を表示する
    /// </summary>
    /// <param name="status">ステータスに表示する文字列</param>
    private void fSetStatus(string status)
    {
      // Writes the text only. m_sStatusMsg is left unchanged.
      tsStatus.Text = status;
    }

    /// <summary>
    /// ステータスバーにメモリ使用量を表示する
    /// </summary>
    private void fSetTotalMem(string def="")
    {
      tsMem.Text = "TotalMemory: ";
      // With an empty def, the current memory figure is shown. Otherwise def is shown in its
      // place.
      if (def.Length == 0)
      {
        tsMem.Text += clsImgAggrPrj.clsCommonUtil.getMemoryInfo() + " byte.";
      }
      else
      {
        tsMem.Text += def;
      }
      
      // Outside debug mode the text is blanked after being built, so memory is only ever visible
      // when m_bDebug is set.
      if (!m_bDebug)
      {
        tsMem.Text = "";
      }
    }

    /// <summary>
    /// ペアになっているテキストボックス取得
    /// </summary>
    /// <param name="btn">ボタンオブジェクト</param>
    /// <returns>ペアになっているTextBox</returns>
    private TextBox fGetPairedWithTextbox(Button btn)
    {
      // Maps a browse button to its text box by the button's Name. Any other button returns null,
      // so callers must handle a null result.
      TextBox txtRet = null;
      string sBtnName = btn.Name;
      switch (sBtnName)
      {
        case "btnMskImgBrowse":
          {
            txtRet = txtMskImgFile;
            break;
          }
        case "btnMskMaskBrowse":
          {
            txtRet = txtMskMaskFile;
            break;
          }
        case "btnCalImgBrowse":
          {
            txtRet = txtCalImgFile;
            break;
          }
        case "btnCalMaskBrowse":
          {
            txtRet = txtCalMaskFile;
            break;
          }
        case "btnAveInBrowse":
          {
            txtRet = txtAveInputPath;
            break;
          }
        case "btnAveMaskBrowse":
          {
            txtRet = txtAveMaskFile;
            break;
          }
        case "btnAveOutBrowse":
          {
            txtRet = txtAveOutputPath;
            break;
          }
        default:
          {
            break;
          }
      }
      return txtRet;
    }

    /// <summary>
    /// カテゴリ平均化データ中の情報をチェックする
    /// </summary>
    /// <param name="retErr"></param>
    /// <returns></returns>
    private bool fChkEntryCategoryAverage(ref string retErr)
    {
      // All three checks run even after one fails, so retErr collects every message. For example,
      // both a missing image and a missing counter file are reported together.
      retErr = "";
      bool bRet = true;
      string sErrWk = "";

      // 施設名とCol情報のチェック
      sErrWk = "";
      if (!fChkFacilityColEntry(ref sErrWk))
      {
        retErr += sErrWk;
        bRet = false;
      }

      // カテゴリイメージファイルの登録があるか
      sErrWk = "";
      if (!fChkCategoryImgFileEntry(ref sErrWk))
      {
        retErr += sErrWk;
        bRet = false;
      }

      // カウンタファイルの登録があるか
      sErrWk = "";
      if (!fChkCounterFile(ref sErrWk))
      {
        retErr += sErrWk;
        bRet = false;
      }

      return bRet;
    }

    #region Area:Sub

    public void fUpdateAnaPltList()
    {
      uclAna.updateList();
    }

    private bool fChkAddCategoryFile(ref string retErr)
    {
      bool bRet = true;
      retErr = "";

      // The only condition checked is a non-empty image extension on the calibration detector.
      if (m_stCalibrationDetector.sImgExtension.Length == 0)
      {
        bRet = false;
        retErr += "- Please entry the detector setting.\r\n";
      }

      return bRet;
    }

    /// <summary>
    /// 施設名とCol情報が選択されているかをチェックする
    /// </summary>
    /// <param name="retErr">エラーの場合のエラー文字列</param>
    /// <returns>True:OK False:NG</returns>
    private bool fChkFacilityColEntry(ref string retErr)
    {
      bool bRet = true;
      retErr = "";
      string sWk = "";
      string sI0 = "";
      string sI1 = "";

      sWk = "";
      if (sWk.Length == 0 || sWk.Equals(DEF_STR))
      {
        bRet = false;
        retErr += "- Please select the facility.\r\n";
      }

      bool bColNone = false;
      // Builds the list of missing columns. If both are missing, sColNone becomes "I0, I1" and the
      // message reads "[I0, I1]".
      string sColNone = "";
      if (sI0.Length == 0 || sI0.Equals(DEF_STR))
      {
        bColNone = true;
        sColNone = "I0";
      }
      if (sI1.Length == 0 || sI1.Equals(DEF_STR))
      {
        bColNone = true;
        if (sColNone.Length > 0)
        {
          sColNone += ", ";
        }
        sColNone += "I1";
      }
      if (bColNone)
      {
        retErr += "- Please select the col target." + "[" + sColNone + "]" + "\r\n";
        bRet = false;
      }

      return bRet;
    }

    /// <summary>
    /// カテゴリ、イメージファイルの登録があるかをチェックする
    /// </summary>
    /// <param name="retErr">エラーの場合のエラー文字列</param>
    /// <returns>True:OK False:NG</returns>
    private bool fChkCategoryImgFileEntry(ref string retErr)
    {
      bool bRet = true;
      retErr = "";
      // A null category object gives an internal error line instead of the user-facing hint below.
      if (m_cCategoryData == null)
      {
        bRet = false;
        retErr = "Err: fChkCategoryFileEntry - Category invalid.\r\n";
      }
      else
      {
        bool bRetCat = false;
        string sRetNone = "";
        string sCat = "";
        // Only the category of the first grid row is checked for registered image files.
        emFileCategory emCat = fGetFileCategoryToDgvRow(0);

        clsCategoryDataInfo stCatWk = m_cCategoryData.getCategoryDataInfo(emCat);

        // EXIST CHECK
        sCat = stCatWk.getCategoryStr(false, true);
        // A category with zero files adds its label inside the brackets of the hint.
        if (stCatWk.FileCount == 0)
        {
          bRetCat = true;
          if (sRetNone.Length > 0)
          {
            sRetNone += ", ";
          }
          sRetNone += sCat;
        }

        if (bRetCat)
        {
          retErr += "- Please entry the image file." + "[" + sRetNone + "]" + "\r\n";
          bRet = false;
        }
      }

      return bRet;
    }

    /// <summary>
    /// カウンタファイルの登録があるかをチェックする
    /// </summary>
    /// <param name="retErr">エラーの場合のエラー文字列</param>
    /// <returns>True:OK False:NG</returns>
    private bool fChkCounterFile(ref string retErr)
    {
      bool bRet = true;
      retErr = "";

      DataGridView dgv = null;
      int columnIndex = -1;
      string[] arrList = null;
      clsCategoryDataAll cData = null;

      arrList = m_arrCounterFile.ToArray();
      
      if (dgv == null)
      {
        retErr = "Category mode is invalid.";
        bRet = false;
      }
      else
      {
        emFileCategory emCat = emFileCategory.None;
        List<string> arrRetNone = new List<string>();
        List<string> arrRetInv = new List<string>();
        string sWk = "";
        int iWk = -1;
        string sCat = "";
        bool bCntErr = false;
        for (int ii = 0; ii < dgv.Rows.Count; ii++)
        {
          emCat = this.fGetFileCategoryToDgvRow(ii);
          sCat = cData.getCategoryStr(emCat, false, true);

          if (dgv.Rows[ii].Cells[columnIndex].Value == null)
          {
            bCntErr = true;
            arrRetNone.Add(sCat);
          }
          else
          {
            sWk = dgv.Rows[ii].Cells[columnIndex].Value.ToString();
            if (sWk.Length == 0)
            {
              bCntErr = true;
              arrRetNone.Add(sCat);
            }
            else
            {
              if (int.TryParse(sWk, out iWk))
              {
                iWk--;
                if (iWk < 0 || iWk >= arrList.Length)
                {
                  bCntErr = true;
                  arrRetNone.Add(sCat);
                }
                else
                {
                  sWk = arrList[iWk];
                  if (!clsImgAggrPrj.clsCommonUtil.chkFileExists(sWk))
                  {
                    bCntErr = true;
                    arrRetInv.Add(sCat);
                  }
                }
              }
              else
              {
                bCntErr = true;
                arrRetNone.Add(sCat);
              }
            }
          }
        }
        if (bCntErr)
        {
          // Missing or unparsable numbers and numbers that do not exist are grouped under one
          // message. Counter files that are missing on disk are grouped under a second message.
          // Each message lists its categories separated by ", ".
          string sRet = "";
          if (arrRetNone.Count > 0)
          {
            sRet = "- Please entry the counter file.[";
            for (int ii = 0; ii < arrRetNone.Count; ii++)
            {
              if (ii > 0)
              {
                sRet += ", ";
              }
              sRet += arrRetNone[ii];
            }
            sRet += "]" + "\r\n";
          }
          retErr += sRet;
          sRet = "";
          if (arrRetInv.Count > 0)
          {
            sRet = "- The counter file does not exist.[";
            for (int ii = 0; ii < arrRetInv.Count; ii++)
            {
              if (ii > 0)
              {
                sRet += ", ";
              }
              sRet += arrRetInv[ii];
            }
            sRet += "]" + "\r\n";
          }
          retErr += sRet;
          bRet = false;
        }

        dgv = null;
        cData = null;
      }

      return bRet;
    }

    /// <summary>
    /// 変換画像に対するチェック
    /// 画像ファイル指定があるか、検出器設定が入力されているか
    /// </summary>
    /// <returns></returns>
    private bool fChkDrawImage(string sImage, string sMask, stSetDetector stDetector, string[] arrExt, ref string retErr)
    {
      // Messages are appended to retErr and the string is never reset here, so a caller can chain
      // several checks into one string.
      bool bRet = true;

      if(sImage.Length == 0)
      {
        retErr += "- Please enter the image file.\r\n";
        bRet = false;
      }
      else if (!clsImgAggrPrj.clsCommonUtil.chkFileExists(sImage))
      {
        retErr += "- The image file does not exist.\r\n";
        bRet = false;
      }

      // The mask is optional: an empty path is accepted, and only a path that is given must exist.
      if (sMask.Length > 0)
      {
        if (!clsImgAggrPrj.clsCommonUtil.chkFileExists(sMask))
        {
          retErr += "- The mask file does not exist.\r\n";
          bRet = false;
        }
      }

      if (stDetector.sId == null)
      {
        retErr += "- Please select the detector name.\r\n";
        bRet = false;
      }
      else if (stDetector.sId.Length == 0)
      {
        retErr += "- Please select the detector name.\r\n";
        bRet = false;
      }
      if (stDetector.sModel == null)
      {
        retErr += "- Please select the detector model.\r\n";
        bRet = false;
      }
      else if (stDetector.sModel.Length == 0)
      {
        retErr += "- Please select the detector model.\r\n";
        bRet = false;
      }
      else
      {
        // Width and height are checked only once a model is present. With no model, only the model
        // message appears.
        if (stDetector.lWidth <= 0)
        {
          retErr += "- Please enter the image width.\r\n";
          bRet = false;
        }
        if (stDetector.lHeight <= 0)
        {
          retErr += "- Please enter the image height.\r\n";
          bRet = false;
        }
      }
      if (stDetector.sImgExtension == null)
      {
        retErr += "- Please select the file type.\r\n";
        bRet = false;
      }
      else if (stDetector.sImgExtension.Length == 0)
      {
        retErr += "- Please select the file type.\r\n";
        bRet = false;
      }
      else
      {
        // The extension of the image file is used as a regular-expression pattern and searched for
        // within the configured extension string. Without an image path this check is skipped.
        if (sImage.Length > 0)
        {
          string sExtImage = clsImgAggrPrj.clsCommonUtil.getFileExtension(sImage);
          if (!Regex.IsMatch(stDetector.sImgExtension, sExtImage))
          {
            retErr += "- Chose a different file type.\r\n";
            bRet = false;
          }
        }
      }

      return bRet;
    }

    /// <summary>
    /// 検出器設定の入力をチェック
    /// </summary>
    /// <param name="retErr"></param>
    /// <returns></returns>
    private bool fChkDetectorEntry(ref string retErr)
    {
      bool bRet = true;

      // Unlike fChkDrawImage, this check reads the detector controls directly and resets retErr
      // first.
      retErr = "";

      if (this.cmbDetcName.SelectedIndex == -1)
      {
        retErr += "- Please select the detector name.\r\n";
        bRet = false;
      }

      if (this.cmbDetcModel.SelectedIndex == -1)
      {
        retErr += "- Please select the detector model.\r\n";
        bRet = false;
      }
      else
      {
        // As in fChkDrawImage, the size boxes are checked only when a model has been selected.
        if (ntbDetcWidth.Value <= 0)
        {
          retErr += "- Please enter the image width.\r\n";
          bRet = false;
        }
        if (ntbDetcHeight.Value <= 0)
        {
          retErr += "- Please enter the image height.\r\n";
          bRet = false;
        }
      }

      if (this.cmbDetcFileType.SelectedIndex == -1)
      {
        retErr += "- Please select the file type.\r\n";
        bRet = false;
      }

      return bRet;
    }
    
    /// <summary>
    /// マスクファイル、キャリブレーションファイルを保存するためのダイアログ
    /// </summary>
    /// <param name="sender">Event object</param>
    /// <param name="e">Event</param>
    /// <param name="filter">Filter</param>
    /// <param name="defext">DefExt</param>
    private void fSaveFile(object sender, EventArgs e, string filter, string defext = "", string initfile = "")
    {
      // Which file is saved depends on which button raised the event, matched by control Name
      // against btnMskSave and btnCalSave.
      Control ctl = (Control)sender;
      string sFile = "";

      sFile = clsImgAggrPrj.clsGuiUtil.getSaveFile(filter, defext, "", "", initfile);
      string sMsg = "";
      string sErr = "";

      // An empty file name from the save dialog skips everything, and since sMsg stays empty no
      // message box appears.
      if (sFile.Length > 0)
      {
        // Only the file-name part is validated. When it fails, the error is shown and the method
        // returns before either save starts.
        if (!clsImgAggrPrj.clsCommonUtil.chkSaveFile(clsImgAggrPrj.clsCommonUtil.getFileName(sFile), ref sErr))
        {
          clsImgAggrPrj.clsCommonUtil.showMsg(sErr);
          return;
        }

        if (ctl.Name == this.btnMskSave.Name)
        {
          // The buttons are locked while the save runs. MSK_SAVE_FILE passes the target path to
          // bwSaveMask_DoWork, which runs inside the modal progress dialog.
          fLockBtn(false, false);
          MSK_SAVE_FILE = sFile;
          fmProgress fChild = new fmProgress("", new DoWorkEventHandler(this.bwSaveMask_DoWork));
          fChild.Text = "Save MaskFile";
          DialogResult drProgress = fChild.ShowDialog(this);
          // Cancel and Abort are logged but set no sMsg, so only a successful save shows
          // "Complete!".
          if (drProgress == DialogResult.Cancel)
          {
            sErr = "Error: Saving was interrupted.";
            CLS_LOG.HandleMessage(sErr, true, true, true);
          }
          if (drProgress == DialogResult.Abort)
          {
            // エラー
            sErr = "Error: " + fChild.ErrMsg;
            CLS_LOG.HandleMessage(sErr, true, true, true);
          }
          if (drProgress == DialogResult.OK)
          {
            sMsg = "Complete!";
            // After a successful save, the per-pixel process array is rebuilt empty at the
            // configured image size. The new mask is then stored in the configuration, selected
            // for averaging, and redrawn by running the draw button's handler.
            uclPict.IMG_PROCESS_ARR = new bool[CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight];
            uclPict.FLG_PROCESS = false;
            this.txtMskMaskFile.Text = sFile;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFlg = 1;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile = sFile;
            this.ckbAveMask.Checked = true;
            this.txtAveMaskFile.Text = sFile;

            this.btnMskDraw_Click(btnMskDraw, e);
          }
          fChild.Dispose();
          fLockBtn(true, false);
        }
        else if (ctl.Name == this.btnCalSave.Name)
        {
          sMsg = "Complete!";
          CLS_LOG.WriteOneLine("-->> SaveCalibrationData Start.");
          CLS_LOG.WriteOneLine("CalibrationFile: " + sFile);

          // On failure the message box shows the setup's error text in place of "Complete!".
          if (!CLS_SETUP.CLS_CONF_PRC.saveCalibration(sFile))
          {
            sMsg = CLS_SETUP.CLS_CONF_PRC.getErrMsg();
            CLS_LOG.WriteOneLine("Err SaveCalibrationData.");
          }

          CLS_LOG.WriteOneLine("<<-- SaveCalibrationData End.");
        }
      }

      if (sMsg.Length > 0)
      {
        clsImgAggrPrj.clsCommonUtil.showMsg(sMsg);
      }
    }

    /// <summary>
    /// パラメータ情報からRingsを作成
    /// </summary>
    /// <param name="centerX">中心座標 X</param>
    /// <param name="centerY">中心座標 Y</param>
    /// <param name="wavelength">波長</param>
    /// <param name="distance">カメラ長</param>
    /// <param name="pxWidth">Pixel Width</param>
    /// <param name="pxHeight">Pixel Height</param>
    /// <param name="horizontal">Horizontal Slope</param>
    /// <param name="vertical">Vertical Slope</param>
    /// <returns></returns>
    private bool fSetRangeInfo(double centerX, double centerY, double wavelength, double distance,
      double pxWidth, double pxHeight, double horizontal, double vertical)
    {
      bool bRet = false;
      string sRetErr = "";
      // When fChkCalibDrawRing fails, its message is shown and the method returns false before any
      // ring is changed.
      if (!fChkCalibDrawRing(ref sRetErr))
      {
        clsImgAggrPrj.clsCommonUtil.showMsg(sRetErr);
        return bRet;
      }

      double dX = centerX;                    // 中心座標X
      double dY = centerY;                    // 中心座標Y
      double dWave = wavelength;              // 波長 
      double dDistance = distance;            // カメラ長
      double dPxW = pxWidth;                  // 横方向ピクセルサイズ
      double dPxH = pxHeight;                 // 縦ピクセルサイズ
      // A single pitch is the mean of the two pixel sizes. For example, 0.1 and 0.12 give 0.11,
      // and this value converts millimetres to pixels below.
      double dPxP = (dPxW + dPxH) / 2;        // ピクセルピッチ
      double dHorizontal = horizontal;        // 横傾き [degree]
      double dVertical = vertical;            // 縦傾き [degree]

      // 回折面の計算
      double dCalcRad = 0;                    // 回折面角度 reflection angle
      double dCalcTheta = 0;                  // 回折角 Reflection angle theta
      double dCalcWidth2Theta = 0;            // ウィンドウ上の距離（分割回折角 両端）
      double dCalcD2Theta = 0;                // 2つのθとの距離
      double dStartRadian = 0;                // 開始角度
      double dEndRadian = 0;                  // 終了角度
      double dCalcRange = 0;                  // 幅

      // The list is emptied before fSetEnableCalibrantInfo runs, so the loop sees only what that
      // call leaves in it. The existing rings are cleared too, so disabled entries simply draw
      // nothing.
      ARR_REFINE_CALI_D.Clear();
      fSetEnableCalibrantInfo();

      uclPict.ARR_RANGERING.Clear();
      for (int ii = 0; ii < ARR_REFINE_CALI_D.Count; ii++)
      {
        if (ARR_REFINE_CALI_D[ii].bEnable)
        {
          // 決まった値（角度計算）
          dCalcRad = 2 * System.Math.PI / (ARR_REFINE_CALI_D[ii].d * ARR_REFINE_CALI_D[ii].n);

          dCalcTheta = System.Math.Asin((ARR_REFINE_CALI_D[ii].n * dWave * dCalcRad / (4 * System.Math.PI)));
          
          // ２つのθとの距離(mm)
          dCalcD2Theta = dDistance * System.Math.Tan(2 * dCalcTheta);
          
          // ウィンドウ上の距離（分割回折角単位）
          dCalcWidth2Theta = dCalcD2Theta / dPxP;

          dCalcRange = ARR_REFINE_CALI_D[ii].iWidth;

          // 始点・終点
          dStartRadian = -1 * dCalcRange;
          dEndRadian = dCalcRange;

          // The centre is shifted by the picture box margins so that the points match the padded
          // display. The slope object then turns the radius into the tilted 2θ and into the
          // outline points, using CALIBRATION_SECTOR_DEF.
          PointF pfCenter = new PointF((float)(dX + uclPict.PBX_MAIN.MarginWidth), (float)(dY + uclPict.PBX_MAIN.MarginHeight));
          clsImgAggrPrj.clsSlopeCoordinate cSlope = new clsImgAggrPrj.clsSlopeCoordinate(pfCenter, dDistance, dPxW, dPxH, 1, dHorizontal, dVertical);
          double dTwoTheta = cSlope.GetTwoTheta(dCalcD2Theta);
          Point[] arrPoint = cSlope.GetCoordinateArr(dCalcWidth2Theta, dTwoTheta / 2, CALIBRATION_SECTOR_DEF);

          uclPict.setRangeRingInfo(dX, dY, dCalcWidth2Theta, dStartRadian, dEndRadian, dHorizontal, dVertical, arrPoint);
        }
      }

      bRet = true;

      return bRet;
    }

    /// <summary>
    /// AVERAGINGのコンフィグを逆から設定・計算
    /// こっちをコントロールに設定して、画像処理時に値を飛ばすようにする
    /// </summary>
    private void fSetControlAveCounterFile(clsImgAggrPrj.clsFacility cFacility)
    {
      string[] arrCounter = null;

      // 初期選択値をバップ
      clsImgAggrPrj.clsGuiUtil.BeginUpdate(dgvCategory);
      // The counter numbers in column 3 are saved before the grid and combo are rebuilt. This
      // relies on the row count staying the same across the rebuild.
      arrCounter = new string[dgvCategory.Rows.Count];
      for (int ii = 0; ii < dgvCategory.Rows.Count; ii++)
      {
        arrCounter[ii] = "";
        if (dgvCategory.Rows[ii].Cells[3].Value != null)
        {
          arrCounter[ii] = dgvCategory.Rows[ii].Cells[3].Value.ToString();
        }
      }

      // dgvCategory
      dgvCategory_CounterFileSet();
      cmbAveCounterFile_SetItem();

      for (int ii = 0; ii < dgvCategory.Rows.Count; ii++)
      {
        string sWk = "";
        // A saved number is restored only if it still names an existing counter file. Otherwise
        // the cell is blanked. For example, "4" is dropped when only 3 files remain.
        if (arrCounter[ii].Length > 0)
        {
          if (fChkCounterFileNo(arrCounter[ii]))
          {
            sWk = arrCounter[ii];
          }
        }
        dgvCategory.Rows[ii].Cells[3].Value = sWk;
       
      }
      clsImgAggrPrj.clsGuiUtil.EndUpdate(dgvCategory);

      // カウンタ数
      clsImgAggrPrj.clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, m_arrCounterFile.Count);

      // カテゴリの情報に設定
      if (!m_cCategoryData.checkFacility())
      {
        m_cCategoryData.setFacility(cFacility);
      }
      m_cCategoryData.setCounterFileInfo(m_arrCounterFile.ToArray());

      // ヘルプ
      fSetCounterFileInTtp();
    }

    /// <summary>
    /// PSV補正に使用する値を算出する
    /// </summary>
    /// <param name="dConc">濃度</param>
    /// <param name="dPsv">補正因子</param>
    /// <returns>補正値</returns>
    private double fGetSub2Phi(double dConc, double dPsv)
    {
      double dRet = 0;
      double dWk = 0;

      // The result is 1 − conc·psv/1000. For example, conc 5 and psv 0.7 give 1 − 0.0035 = 0.9965.
      dWk = dConc * dPsv;

      dWk = dWk / 1000;

      dRet = 1 - dWk;

      return dRet;
    }

    /// <summary>
    /// ステータスバーに表示するアイコン、色を登録する
    /// </summary>
    /// <param name="bmp">Base Icon</param>
    /// <param name="emUnit">Process Unit</param>
    /// <returns></returns>
    public Bitmap fGetUnitIcon(Bitmap bmp, emProcessUnit emUnit)
    {
      // The icon is drawn on a copy, and the input bitmap is disposed before returning. Callers
      // must use only the returned bitmap and must not touch the one they passed in.
      Bitmap bmpRet = new Bitmap(bmp);

      if (!emUnit.Equals(emProcessUnit.None))
      {
        using (Graphics g = Graphics.FromImage(bmpRet))
        {
          // Smoothing mode を設定。各プロパティの値を SmoothingMode列挙型要素で指定。
          g.SmoothingMode = SmoothingMode.HighQuality;  // 高品質
          // A 13×13 white square is painted first, and then a 9×9 coloured square at (2,2),
          // leaving a 2-pixel white border. A unit other than AllAverage or Individual keeps
          // Color.Empty, which is fully transparent, so the square stays white.
          g.FillRectangle(new SolidBrush(Color.White), 0, 0, 13, 13);

          Color color = Color.Empty;
          if (emUnit.Equals(emProcessUnit.AllAverage))
          {
            color = COLOR_AVEALL_ICON;
          }
          else if (emUnit.Equals(emProcessUnit.Individual))
          {
            color = COLOR_INDIV_ICON;
          }
          g.FillRectangle(new SolidBrush(color), 2, 2, 9, 9);
        }
      }

      bmp.Dispose();
      bmp = null;
      GC.Collect();

      return bmpRet;
    }

    /// <summary>
    /// scroll in vertical direction of debye ring
    /// counter value
    /// </summary>
    private void vsbChb_Scroll(object sender, ScrollEventArgs e)
    {
      if (this.cmbCalibrant.SelectedIndex != -1)
      {
        clsImgAggrPrj.clsCalibrantItem calibrant = CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant[this.cmbCalibrant.SelectedIndex];

        // Every calibrant row is moved out of sight first. The five rows starting at the scroll
        // value are then stacked from the top in steps of BACKPANEL_HEIGHT. For example, Value 3
        // shows rows 3 to 7.
        for (int icalcnt = 0; icalcnt < calibrant.Count; icalcnt++                                                   )
        {
          myD_Backs[icalcnt].Top = 999;
        }
        
        for (int visibleRowCnt = 0; visibleRowCnt < 5; visibleRowCnt++                                 )
        {
          // Row Value + 4 is read for every scroll position, so myD_Backs must hold at least that
          // many panels.
          this.myD_Backs[this.vsbChb.Value + visibleRowCnt].Top = (int)(BACKPANEL_HEIGHT * visibleRowCnt);
        }
      }
    }

    /// <summary>
    /// AnaPltの起動時の処理
    /// </summary>
    public void fAddFrmAnaPlt(clsAnaFrmInfo cAna)
    {
      // Reading Handle here creates the window handle before Show, so hwndFrm is already valid
      // when cAna is registered below.
      fmAnaPlt fChild = new fmAnaPlt(CLS_LOG, CLS_SETUP, LINKAGE_EXTERNAL_EXE, this, CLS_ANAPLT, m_bDebug);
      cAna.hwndFrm = fChild.Handle;

      // The new window is centred over the main form's current bounds.
      fChild.Location = new Point((this.Location.X + (int)(Width - fChild.Width) / 2),
                                 (this.Location.Y + (int)(Height - fChild.Height) / 2));

      // Order matters here: the window is shown and given its data, then registered with
      // CLS_ANAPLT, the list is refreshed, and only then does fLoad run.
      fChild.Show();
      fChild.fSetData(cAna);

      // 追加したAnaPltをリストに追加
      CLS_ANAPLT.addArrAnaListInfo(cAna);
      uclAna.updateList();
      fChild.fLoad();
    }


    /// <summary>
    /// 各 Average Range
    /// </summary>
    private void fChgAverageListAll()
    {
      string sName = "";
      int iProc = 0;

      for (int ii = 0; ii < ARR_RANGE_LIST.Count; ii++)
      {
        clsImgAggrPrj.clsRangeSpecification cRange = ARR_RANGE_LIST[ii];

        // Process is a bit set read from the grid: the plt column adds 1 and the dat column adds
        // 2, so both checked gives 3. Column 4 holds the name, and a null cell gives 0 or "".
        iProc = 0;
        sName = "";
        if (dgvAveRangeList[2, ii].Value != null)
        {
          if ((bool)dgvAveRangeList[2, ii].Value) // plt
          {
            iProc++;
          }
        }
        if (dgvAveRangeList[3, ii].Value != null)
        {
          if ((bool)dgvAveRangeList[3, ii].Value) // dat
          {
            iProc += 2;
          }
        }
        if (dgvAveRangeList[4, ii].Value != null)
        {
          sName = dgvAveRangeList[4, ii].Value.ToString();
        }

        cRange.Process = iProc;
        cRange.Name = sName;
        // The updated item is written back at the same index, so the order of the ranges is kept.
        ARR_RANGE_LIST.RemoveAt(ii);
        ARR_RANGE_LIST.Insert(ii, cRange);
      }
    }

    private bool fChkCounterFileNo(string sNo)
    {
      bool bRet = false;

      int iVal = 0;
      // Accepts a one-based index from 1 to the counter file count. With 3 files, "3" passes,
      // while "0", "4" and "abc" fail.
      if (int.TryParse(sNo, out iVal))
      {
        if (iVal > 0)
        {
          if (m_arrCounterFile.Count >= iVal)
          {
            bRet = true;
          }
        }
      }

      return bRet;
    }

    #endregion

  }
}
