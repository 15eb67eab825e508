using System;
using System.Collections.Generic;
using System.Windows.Forms;
using clsImgAggrPrj;
namespace WAngler
{
  partial class uclPlot {
    private bool checkMainScaleMsCap( ref System.Drawing.PointF retSt, ref System.Drawing.PointF retLt ,ref string retErr) {
      retErr = "";
      double dStX = MS_CAP_1.X;
      double dStY = MS_CAP_1.Y;
      double dLtX = MS_CAP_2.X;
      double dLtY = MS_CAP_2.Y;
      if (MS_CAP_1.X > MS_CAP_2.X) {
        dStX = MS_CAP_2.X;
        dLtX = MS_CAP_1.X;
      } else if (MS_CAP_1.X == MS_CAP_2.X) {
        return false;
      }
      if (MS_CAP_1.Y > MS_CAP_2.Y) {
        dStY = MS_CAP_2.Y;
        dLtY = MS_CAP_1.Y;
      } else if (MS_CAP_1.Y == MS_CAP_2.Y) {
        return false;
      }
      if (checkMainScale(dStX, dStY, dLtX, dLtY) == false) {
        retErr = "Was over the size that can be displayed.";
        return false;
      }
      System.Console.WriteLine("Aft ST:X=" + dStX.ToString() +
        " Y=" + dStY.ToString() +
        " LT:X=" + dLtX.ToString() +
        " Y=" + dLtY.ToString()
        );
      if (LOG_MODE_X) {
        dStX = System.Math.Pow(10d, dStX);
        dLtX = System.Math.Pow(10d, dLtX);
      }
      dLtY = System.Math.Pow(10d, dLtY);
      dStY = System.Math.Pow(10d, dStY);
      System.Console.WriteLine("Show ST:X=" + dStX.ToString() +
        " Y=" + dStY.ToString() +
        " LT:X=" + dLtX.ToString() +
        " Y=" + dLtY.ToString()
        );
      retSt = new System.Drawing.PointF(System.Convert.ToSingle(dStX), System.Convert.ToSingle(dStY));
      retLt = new System.Drawing.PointF(System.Convert.ToSingle(dLtX), System.Convert.ToSingle(dLtY));
      return true;
    }
    private bool checkMainWithinValidRange(double dX, double dY, bool bLog) {
      bool bRet = true;
      if (dX < MAIN_ALL_VAL_X.Min) {
        bRet = false;
      }
      if (dX > MAIN_ALL_VAL_X.Max) {
        bRet = false;
      }
      if (dY < MAIN_ALL_VAL_Y.Min) {
        bRet = false;
      }
      if (dY > MAIN_ALL_VAL_Y.Max) {
        bRet = false;
      }
      return bRet;
    }
    /// <summary>
    /// グラフ表示範囲内に存在するデータ数を返す
    /// </summary>
    /// <param name="start"></param>
    /// <param name="last"></param>
    /// <returns></returns>
    private int getRangeNumToX(double start, double last) {
      int iRet = 0;
      clsPlot cPlot = getMainPlotDataMode(m_emPlotMode);
      if (cPlot == null) {
        return -1;
      }
      if (cPlot.Params.Length > 0) {
        for (int i = 0; i < cPlot.Params[0].Datas.Length; i++) {
          if ((cPlot.Params[0].Datas[i].Col1 >= start) && (cPlot.Params[0].Datas[i].Col1 <= last)) {
            iRet++;
          }
        }
      }
      return iRet;
    }
    /// <summary>
    /// ズームされている状態の場合はtrueを返す
    /// </summary>
    /// <param name="bHorizontal">true=水平方向false=垂直方向</param>
    /// <returns></returns>
    private bool getMainZoom(bool bHorizontal) {
      bool bRet = false;
      System.Drawing.PointF pfStart = getMainAreaValueStart(m_emPlotMode);
      System.Drawing.PointF pfLast = getMainAreaValueLast(m_emPlotMode);
      double dStart = 0;
      double dLast = 0;
      double dMin = 0;
      double dMax = 0;
      if (bHorizontal) {
        dStart = pfStart.X;
        dLast = pfLast.X;
        dMin = MAIN_ALL_VAL_X.Min;
        dMax = MAIN_ALL_VAL_X.Max;
      } else {
        dStart = pfStart.Y;
        dLast = pfLast.Y;
        dMin = MAIN_ALL_VAL_Y.Min;
        dMax = MAIN_ALL_VAL_Y.Max;
      }
      dStart = System.Math.Round(dStart, 5);
      dLast  = System.Math.Round(dLast, 5);
      dMin   = System.Math.Round(dMin, 5);
      dMax   = System.Math.Round(dMax, 5);
      if (!dStart.Equals(0)) {
        if (!dLast.Equals(0)) {
          if ((!dStart.Equals(dMin)) || (!dLast.Equals(dMax))) {
            //値が初期化されていない上に、最小値最大値が一致していない（ズームされている）
            bRet = true;
          }
        }
      }
      return bRet;
    }
    /// <summary>
    /// スクロールスケールの状況に合わせてズームハウジングを設定する。
    /// </summary>
    private void setMainScrolZoom() {
      bool bFlg = false;
      bFlg = getMainZoom(true);
      sclhPlot.Visible = bFlg;
      sclhPlot.Enabled = bFlg;
      bFlg = getMainZoom(false);
      sclvPlot.Visible = bFlg;
      sclvPlot.Enabled = bFlg;
    }
    /// <summary>
    /// グラフの表示幅の最大を取得する。
    /// </summary>
    /// <param name="retStart"></param>
    /// <param name="retLast"></param>
    private void getMainAreaMax(ref System.Drawing.PointF retStart,ref System.Drawing.PointF retLast) {
      retStart = getMainAreaMaxStart();
      retLast = getMainAreaMaxLast();
    }
    private System.Drawing.PointF getMainAreaMaxStart() {
      System.Drawing.PointF pfStart = new System.Drawing.PointF();
      pfStart = new System.Drawing.PointF(System.Convert.ToSingle(MAIN_ALL_VAL_X.Min), (float)MAIN_ALL_VAL_Y.Min);
      return pfStart;
    }
    private System.Drawing.PointF getMainAreaMaxLast() {
      System.Drawing.PointF pfLast = new System.Drawing.PointF();
      pfLast = new System.Drawing.PointF(System.Convert.ToSingle(MAIN_ALL_VAL_X.Max), (float)MAIN_ALL_VAL_Y.Max);
      return pfLast;
    }
    private int getMainAreaState(System.Drawing.PointF pfStart, System.Drawing.PointF pfLast) {
      int iRet = 0;
      if (checkMainAreaInit(pfStart, pfLast)) {
        //ちゃんと初期化できてないなので-1を返す
        iRet = -1;
      } else {
        int iState = checkMainAreaMax(pfStart, pfLast);
        if (0 < iState) {
          //ちゃんと初期化できてるので最大値出た判定を返す
          iRet = iState;
        }
      }
      return iRet;
    }
    /// <summary>
    /// フィット処理が正しくされていないか判定
    /// </summary>
    /// <param name="pfStart"></param>
    /// <param name="pfLast"></param>
    /// <returns>falseなら正常</returns>
    private bool checkMainAreaInit(System.Drawing.PointF pfStart, System.Drawing.PointF pfLast) {
      bool bRet = false;
      if ((pfStart.X == 0) && (pfStart.Y == 0) &&
          (pfLast.X == 0) && (pfLast.Y == 0)) {
        //両方ともデータの最小値、最大値が入ってない＝フィット処理されていない
        bRet = true;
      }
      return bRet;
    }
    /// <summary>
    /// プロットエリア調整が最大値をオーバーしていないか判定する。
    /// </summary>
    /// <param name="pfStart"></param>
    /// <param name="pfLast"></param>
    /// <returns> 0  = 正常
    ///           1 = X のみオーバー
    ///           2 = Y のみオーバー
    ///           3 = X=Y=オーバー</returns>
    private int checkMainAreaMax(System.Drawing.PointF pfStart, System.Drawing.PointF pfLast) {
      int iRet = 0;

      double dStartX = pfStart.X;
      double dStartY = pfStart.Y;
      double dLastX = pfLast.X;
      double dLastY = pfLast.Y;

      if (!checkMainAreaX(dStartX, dLastX)) {
        iRet++;
      }

      if (!checkMainAreaY(dStartY, dLastY)) {
        iRet = iRet + 2;
      }

      return iRet;
    }
    private bool checkMainAreaX(double dStartX, double dLastX) {
      bool bRet = false;
      double dStX = System.Math.Round(dStartX, 5);
      double dEdX = System.Math.Round(dLastX, 5);
      if (dStX.Equals(System.Convert.ToDouble(MAIN_ALL_VAL_X.Min)) && dEdX.Equals(System.Convert.ToDouble(MAIN_ALL_VAL_X.Max))) {
        bRet = true;
      }
      return bRet;
    }
    private bool checkMainAreaY(double dStartY, double dLastY) {
      bool bRet = false;
      double dStY = System.Math.Round(dStartY, 5);
      double dEdY = System.Math.Round(dLastY, 5);
      if (dStY.Equals(System.Convert.ToDouble(MAIN_ALL_VAL_Y.Min)) && dEdY.Equals(System.Convert.ToDouble(MAIN_ALL_VAL_Y.Max))) {
        bRet = true;
      }
      return bRet;
    }
    /// <summary>
    /// メインエリアの表示範囲に合わせてスケールを設定する。
    /// </summary>
    private void setMainAreaScale() {
      System.Drawing.PointF pfStart = getMainAreaValueStart(m_emPlotMode);
      System.Drawing.PointF pfLast = getMainAreaValueLast(m_emPlotMode);
      int iState = getMainAreaState(pfStart,pfLast);
      if (0 < iState) {
        setMainAreaZoom(pfStart, pfLast);
      } else {
        setMainAreaZoomReset();
      }
    }
    /// <summary>
    /// 抜粋エリアのスケール調整
    /// </summary>
    private void setScaleExArea() {
      chtExcerpt.ChartAreas[0].AxisX.ScaleView.Zoom(EXCERPT_SCL_AREA_VL_ST,
        EXCERPT_SCL_AREA_VL_LT);
      double dNbr = EXCERPT_SCL_AREA_VL_LT - EXCERPT_SCL_AREA_VL_ST;//NbrXセットは間隔
      double dScopeHalf = dNbr / 5;

      chtExcerpt.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 1d;
      chtExcerpt.ChartAreas[0].AxisX.ScaleView.Size = System.Math.Round(dScopeHalf);
      chtExcerpt.ChartAreas[0].AxisX.Interval = 1d;

      System.Console.WriteLine("EX X.Interbal: " + chtExcerpt.ChartAreas[0].AxisX.Interval);
      System.Console.WriteLine("EX X.SmallScrollSize: " + chtExcerpt.ChartAreas[0].AxisX.ScaleView.SmallScrollSize);
      System.Console.WriteLine("EX X.Size: " + chtExcerpt.ChartAreas[0].AxisX.ScaleView.Size);
    }
    /// <summary>
    /// 最初のファイル名を取得し返す。
    /// 1行が長い場合、制限数値で指定した文字数で返す。
    /// 
    /// </summary>
    /// <param name="arrList"></param>
    /// <returns>　「"最初のファイル名" ...　ファイル数-1」　</returns>
    private string getParamFile1Low(List<string> arrList,int iLimit) {
      string strRet = getParamFile1Low(arrList.ToArray(), iLimit);
      return strRet;
    }
    private string getParamFile1Low(string[] arrList, int iLimit) {
      string strRet = DEF_STR;
      if (0 < arrList.Length) {
        int iNotNum = 0;
        string strNotNum = "";
        if (1 < arrList.Length) {
          int iNum = arrList.Length - 1;
          strNotNum = iNum.ToString();
          if (iNum == 1) {
            strNotNum += " file";
          } else if (1 < iNum) {
            strNotNum += " files";
          }
          strNotNum = " ... " + strNotNum + " in this addition.";
        }
        strRet = arrList[0];
        iNotNum = strNotNum.Length;
        //表示文字変換しているための文字数を絞り込み
        iNotNum = (int)System.Math.Round((double)(strNotNum.Length * 0.6666666666666666), 0);
        if (0 < iLimit) {
          strRet = clsImgAggrPrj.clsCommonUtil.getStrCharacterLimit(strRet, iLimit - iNotNum);
        }
        strRet += strNotNum;
      }
      return strRet;
    }
    private void getMainPlotModeToType(emPlotType emType, ref emPlotMode retMode) {
      retMode = emPlotMode.None;
      switch (emType) {
        case emPlotType.ImgAverage: retMode = emPlotMode.Average;  break;
        case emPlotType.DatAverage: retMode = emPlotMode.Subtract; break;
        case emPlotType.Subtract:   retMode = emPlotMode.Subtract; break;
      }
    }
    private clsPlot getMainPlotDataType(emPlotType emType) {
      clsPlot cRet = null;
      switch (emType) {
        case emPlotType.ImgAverage: cRet = PLOT_MAIN_AVE; break;
        case emPlotType.DatAverage:
        case emPlotType.Subtract:   cRet = PLOT_MAIN_SUB; break;
      }
      return cRet;
    }
    private clsPlotEx getExcerptPlotDataType(emPlotType emType) {
      clsPlotEx cRet = null;
      switch (emType) {
        case emPlotType.ImgAverage: cRet = PLOT_EX_AVE; break;
        case emPlotType.DatAverage:
        case emPlotType.Subtract:   cRet = PLOT_EX_SUB; break;
      }
      return cRet;
    }
    private clsPlot getMainPlotDataMode(emPlotMode emMode) {
      clsPlot cRet = null;
      switch (emMode) {
        case emPlotMode.Average:  cRet = PLOT_MAIN_AVE; break;
        case emPlotMode.Subtract: cRet = PLOT_MAIN_SUB; break;
      }
      return cRet;
    }
    private clsPlotEx getExcerptPlotDataMode(emPlotMode emMode) {
      clsPlotEx cRet = null;
      switch (emMode) {
        case emPlotMode.Average: cRet = PLOT_EX_AVE; break;
        case emPlotMode.Subtract: cRet = PLOT_EX_SUB; break;
      }
      return cRet;
    }
    private clsPlot getMainPlotDataModeType(emPlotMode emMode, emPlotType emType) {
      clsPlot cRet = null;
      if ((emType == emPlotType.ImgAverage) && 
          (emMode == emPlotMode.Average)) {
        cRet = PLOT_MAIN_AVE;
      } else if ((emType == emPlotType.DatAverage) || (emType == emPlotType.Subtract)) {
        if (emMode == emPlotMode.Subtract) {
          cRet = PLOT_MAIN_SUB;
        }
      }
      return cRet;
    }
    private int getMainPlotDataCount(emPlotMode emMode) {
      int iRet = -1;
      clsPlot cRet = getMainPlotDataMode(emMode);
      if (cRet != null) {
        iRet = cRet.Params.Length;
      }
      return iRet;
    }
    private int getExcerptPlotDataCount(emPlotMode emMode) {
      int iRet = -1;
      clsPlotEx cRet = getExcerptPlotDataMode(emMode);
      if (cRet != null) {
        iRet = cRet.arrParam.Count;
      }
      return iRet;
    }
    private void getMainPlotInterval(emPlotMode emMode,ref double retIntervalX,ref double retIntervalY) {
      switch (emMode) {
        case emPlotMode.Average:
          retIntervalX = m_dMainIntervalAveX;
          retIntervalY = m_dMainIntervalAveY;
          break;
        case emPlotMode.Subtract:
          retIntervalX = m_dMainIntervalSubX;
          retIntervalY = m_dMainIntervalSubY;
          break;
      }
    }
    private void setMainPlotInterval(emPlotMode emMode, double dIntervalX,double dIntervalY) {
      switch (emMode) {
        case emPlotMode.Average:
          m_dMainIntervalAveX = dIntervalX;
          m_dMainIntervalAveY = dIntervalY;
          break;
        case emPlotMode.Subtract:
          m_dMainIntervalSubX = dIntervalX;
          m_dMainIntervalSubY = dIntervalY;
          break;
      }
    }
    /// <summary>
    ///  ボタンの有効化/無効化を行う
    /// </summary>
    public void setBtnScaleEnabled() {
      bool bEnabled = false;
      if ((!m_bAutorun) && (0 < getMainPlotDataCount(m_emPlotMode))) {
        bEnabled = true;
      }
      btnListClear.Enabled = bEnabled;
      btnChecked.Enabled = bEnabled;
      btnUnchecked.Enabled = bEnabled;
      btnLineDetails_SetEnabled(bEnabled);
      btnListRedraw.Enabled = bEnabled;
      btnDetClose.Enabled = bEnabled;
    }
    private bool getMainChartLog() {
      bool bRet = false;
      if ((chtMain.ChartAreas[0].AxisX.IsLogarithmic) &&
          (chtMain.ChartAreas[0].AxisY.IsLogarithmic)) {
        bRet = true;
      }
      return bRet;
    }
    private void setMainAreaAll() {
      chtMain_SetMaxMin(true, MAIN_ALL_VAL_X.Max, MAIN_ALL_VAL_X.Min);
      chtMain_SetMaxMin(false, MAIN_ALL_VAL_Y.Max, MAIN_ALL_VAL_Y.Min);
    }
    private void setMainAreaZoomReset() {
      setMainAreaAll();
      chtMain.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = double.NaN;
      chtMain.ChartAreas[0].AxisY.ScaleView.SmallScrollSize = double.NaN;
      chtMain.ChartAreas[0].AxisX.ScaleView.Position = double.NaN;
      chtMain.ChartAreas[0].AxisY.ScaleView.Position = double.NaN;
      chtMain.ChartAreas[0].AxisX.ScaleView.Size = double.NaN;
      chtMain.ChartAreas[0].AxisY.ScaleView.Size = double.NaN;
      resetMainScroll();
      m_iMainScrolBeforeHoriValue = -999;
      m_iMainScrolBeforeVertValue = -999;
    }
    private void setAreaZoomFlg(bool bFlg) {
      switch (m_emPlotMode) {
        case emPlotMode.Average:
          m_bAreaZoomAve = bFlg;
          break;
        case emPlotMode.Subtract:
          m_bAreaZoomSub = bFlg;
          break;
      }
    }
    private bool getAreaZoomFlg() {
      bool bRet = false;
      switch (m_emPlotMode) {
        case emPlotMode.Average:
          bRet = m_bAreaZoomAve;
          break;
        case emPlotMode.Subtract:
          bRet = m_bAreaZoomSub;
          break;
      }
      return bRet;
    }

    private void setMainAreaZoom(System.Drawing.PointF pfStart, System.Drawing.PointF pfLast) {
      string strErr = "setMainAreaZoom: ";
      System.Console.WriteLine(strErr);
      double dStartX = pfStart.X;
      double dStartY = pfStart.Y;
      double dLastX = pfLast.X;
      double dLastY = pfLast.Y;
      strErr = "Action Before ---";
      System.Console.WriteLine(strErr);
      strErr = "X Min=" + ((double)pfStart.X).ToString() + " Max=" + ((double)pfLast.X).ToString();
      System.Console.WriteLine(strErr);
      strErr = "Y Min=" + ((double)pfStart.Y).ToString() + " Max=" + ((double)pfLast.Y).ToString();
      System.Console.WriteLine(strErr);
      //初期化（全域移動スケール設定）
      setMainAreaAll();
      //再描画
      chtMain.Refresh();
      //まず縮小表示
      if (!checkMainAreaX(dStartX, dLastX)) {
        chtMain_SetMaxMin(true, pfLast.X, pfStart.X);
      }
      if (!checkMainAreaY(dStartY, dLastY)) {
        chtMain_SetMaxMin(false, pfLast.Y, pfStart.Y);
      }
      //再描画
      chtMain.Refresh();
      strErr = "After ---";
      System.Console.WriteLine(strErr);
      strErr = "X Min=" + chtMain.ChartAreas[0].AxisX.Minimum.ToString() +
               " Max=" + chtMain.ChartAreas[0].AxisX.Maximum.ToString();
      System.Console.WriteLine(strErr);
      strErr = "Y Min=" + chtMain.ChartAreas[0].AxisY.Minimum.ToString() +
               " Max=" + chtMain.ChartAreas[0].AxisY.Maximum.ToString();
      System.Console.WriteLine(strErr);
      //スクロールスケール設定
      setMainScroll();
    }
    /// <summary>
    /// チャートを初期化
    /// </summary>
    private void setChartExZoomReset() {
      //          設計者ではなく、プログラムで設定しないとだめみたい。
      chtExcerpt.ChartAreas[0].AxisX.Interval = double.NaN;
      chtExcerpt.ChartAreas[0].AxisY.Interval = double.NaN;
      chtExcerpt.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = double.NaN;
      chtExcerpt.ChartAreas[0].AxisY.ScaleView.SmallScrollSize = double.NaN;
      chtExcerpt.ChartAreas[0].AxisX.ScaleView.ZoomReset();
      chtExcerpt.ChartAreas[0].AxisY.ScaleView.ZoomReset();
      chtExcerpt.ChartAreas[0].AxisX.Interval = 5d;
    }

    private void dgvPlotFile_CurrentCellDirtyStateChanged(object sender, System.EventArgs e) {
      clsPlot cRes = getMainPlotDataMode(m_emPlotMode);
      if (cRes == null) {
        return;
      }
      if (cRes.Params.Length == 0) {
        return;
      }
      if (m_bInsert) {
        return;
      }
      if ((0 == dgvPlotFile.CurrentCellAddress.X) &&
          (dgvPlotFile.IsCurrentCellDirty)) {
        dgvPlotFile.CommitEdit(DataGridViewDataErrorContexts.Commit);
        System.Console.WriteLine("dgvPlotFile_CurrentCellDirtyStateChanged: Commit");
      }
    }
    private void dgvPlotFile_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
      clsPlot cRes = getMainPlotDataMode(m_emPlotMode);
      clsPlotEx cResEx = null;
      if (cRes == null) {
        return;
      }
      if (m_bInsert) {
        return;
      }
      System.Console.WriteLine("dgvPlotFile_CellValueChanged");
      if(e.ColumnIndex == 0){
        bool bFlg = false;
        if (dgvPlotFile[0, e.RowIndex] != null) {
          bFlg = (bool)dgvPlotFile[0, e.RowIndex].Value;
        }
        cRes.Params[e.RowIndex].PlotFlg = bFlg;
        if (checkExcerptValueMode(m_emPlotMode)) {
          cResEx = getExcerptPlotDataMode(m_emPlotMode);
          cResEx.arrParam[e.RowIndex].bPlot = bFlg;
        }
        // Mono raises CellValueChanged again for the same value, and the redraw's CurrentCell = null
        // commits the still-open checkbox edit; m_bInsert stops the loop.
        m_bInsert = true;
        dgvPlotFile_Set(e.RowIndex, cRes.Params[e.RowIndex]);
        int iFlg = checkMainPlotFlg(m_emPlotMode);
        clsImgAggrPrj.clsGuiUtil.BeginUpdate(tabPlot);
        chtExcerpt.Series.Clear();
        initExPointDetails();
        if (0 < iFlg) {
          drawPlotFileList(tabPlot.SelectedIndex, false);
        } else {
          setMainAreaZoomReset();
          chtMain.Series.Clear();
        }
        clsImgAggrPrj.clsGuiUtil.EndUpdate(tabPlot);
        m_bInsert = false;
      } else if (e.ColumnIndex == 1) {
        int iFileNameWidth = 495;
        string strView = dgvPlotFile.Rows[e.RowIndex].Cells[1].Value.ToString();
        if (strView.Length > 80) {
          dgvPlotFile.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        } else {
          dgvPlotFile.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
          dgvPlotFile.Columns[1].Width = iFileNameWidth;
        }
      }
    }
    private void dgvPlotFile_Clear() {
      if (dgvPlotFile.Rows.Count > 0) {
        for (int i = dgvPlotFile.Rows.Count-1; 0 <= i; i--) {
          dgvPlotFile.Rows.RemoveAt(i);
        }
      }
    }
    private void dgvPlotFile_Set(int iIndex, clsPlotParam cParam) {
      dgvPlotFile.Rows[iIndex].Cells[0].Value = cParam.PlotFlg;
      dgvPlotFile.Rows[iIndex].Cells[1].Value = cParam.FileName;
    }
    private void dgvPlotFile_SetAll(clsPlot cPlot) {
      m_bInsert = true;
      clsImgAggrPrj.clsGuiUtil.BeginUpdate(dgvPlotFile);
      dgvPlotFile_Clear();
      for (int i = 0; i < cPlot.Params.Length; i++) {
        clsPlotParam cParam = cPlot.Params[i];
        try {
          dgvPlotFile.Rows.Add();
          dgvPlotFile_Set(i, cParam);
        } catch (System.Exception err) {
          clsImgAggrPrj.clsCommonUtil.showMsg(err.Message,0);
        }
      }
      clsImgAggrPrj.clsGuiUtil.EndUpdate(dgvPlotFile);
      m_bInsert = false;
    }
    /// <summary>
    /// エントリーリストへのドラッグエンター
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgvPlotFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
      e.Effect = System.Windows.Forms.DragDropEffects.All;
    }
    /// <summary>
    /// エントリーリストへのドラッグアンドドロップ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgvPlotFile_DragDrop(object sender, DragEventArgs e) {
      if (m_bAutorun) {
        return;
      }
      if (!e.Data.GetDataPresent(DataFormats.FileDrop)) {
        return;
      }
      string[] list = (string[])e.Data.GetData(DataFormats.FileDrop, false);
      List<string> strList = new List<string>();
      string strRet = "";
      if (!clsImgAggrPrj.clsCommonUtil.sortList(list, ref strList, ref strRet)) {
        clsImgAggrPrj.clsCommonUtil.showMsg(strRet, 0); //エラーメッセージ表示
        return;
      }
      //ファイル数が多く、実行後に表示されないと誤認識されないように
      //プログレスバーの表示
      pnlActionVisible(true);
      entryPlotFileList(strList.ToArray());
      //プログレスバー非表示
      pnlActionVisible(false);
    }
    private void dgvPlotFile_RowEnter(object sender, DataGridViewCellEventArgs e) {
      clsPlot cRet = getMainPlotDataMode(m_emPlotMode);
      if (cRet == null) {
        return;
      }
      if (cRet.Params.Length == 0) {
        initDetailsParam();
        setExcerptParam(true);
        return;
      }
      if (m_bAutorun) {
        resetParam(); //ここでExcerptも初期化
        initExPointDetails();
        return;
      }
      if (e.ColumnIndex == 0) {
        return;
      }
      int i = e.RowIndex;
      if (-1 == i) {
        initDetailsParam();
        setExcerptParam(true);
        string str1st = cRet.Col1st;
        if (0 == str1st.Length) {
          str1st = DEF_STR;
        }
        lblSet1col.Text = str1st;
        lblExSet1col.Text = str1st;
        lblExXHead.Text = str1st + ":";
        lblExX.Left = lblExXHead.Left + lblExXHead.Width + 5;
        if (checkExcerptValueMode(m_emPlotMode)) {
          double dRet = getExcerptValue(m_emPlotMode);
          lbl_SetDouble(lblExcerpt, dRet, clsImgAggrPrj.clsCommonUtil.getFormatToString(7), false);
        }
        return;
      }
      clsPlotParam cParam = cRet.Params[i];
      setPlotParam(cParam);
      selectPlot(i);
      int iFlg = checkExcerptPlotFlg(m_emPlotMode);
      if (0 < iFlg) {
        if (checkExcerptValueMode(m_emPlotMode)) {
          //2つ目のプロットを削除
          if (1 < chtExcerpt.Series.Count) {
            chtExcerpt.Series.RemoveAt(1);
            initExPointDetails();
          }
          if (cRet.Params[i].PlotFlg) {
            int iIndex = 0;
            string strErr = "";
            for (int j = 0; j < cRet.Params.Length; j++) {
              if (i == j) {
                break;
              }
              if (cRet.Params[j].PlotFlg) {
                iIndex++;
              }
            }
            selectPlotExPoint(iIndex, ref strErr);
          }
        }
      }
    }
    /// <summary>
    /// プロットグラフ表示を対数変換
    /// </summary>
    private void ckbPlotLog_CheckedChanged(object sender, System.EventArgs e) {
      clsPlot cRet = getMainPlotDataMode(m_emPlotMode);
      if (cRet == null) {
        return;
      }
      LOG_MODE_X = ckbPlotLog.Checked;
      lblLog.Visible = ckbPlotLog.Checked;
      if (getMainPlotDataCount(m_emPlotMode) > 0) {
        drawPlotFileList(tabPlot.SelectedIndex, false);
      }
    }
    /// <summary>
    /// リスト全削除
    /// </summary>
    private void btnListClear_Click(object sender, EventArgs e) {
      if (clsImgAggrPrj.clsCommonUtil.showMsg("Clear the plot?", (int)clsImgAggrPrj.clsCommonUtil.MsgBoxKindTypes.YesNo) == System.Windows.Forms.DialogResult.Yes) {
        chtMain.Series.Clear();
        setMainPlotArea(0, 0, 0, 0);
        showMainPlotArea(true);
        chtExcerpt.Series.Clear();
        //描画関連初期化
        initPlotData();
        initDetailsParam();
        setExcerptParam(true);
        initGraphDetails();
        pnlSubtract.Visible = false;
        pnlDatAve.Visible = false;
        pnlHidden.Visible = true;
        //エントリーリスト全削除
        dgvPlotFile_Clear();
        resetShowExArea();
        setAreaZoomFlg(false);
        setBtnScaleEnabled();
        btnExOutput_SetEnabled(false);
        System.GC.Collect();
      }
    }

    private void btnLineDetails_SetEnabled(bool bEnabled) {
      if (bEnabled) {
        if (m_bAutorun) {
          bEnabled = false;
        } else {
          int iCount = 0;
          switch (tabPlot.SelectedIndex) {
            case 0: iCount = getMainPlotDataCount(m_emPlotMode); break;
            case 1: iCount = getExcerptPlotDataCount(m_emPlotMode); break;
          }
          if (iCount <= 0) {
            bEnabled = false;
          }
        }
      }
      btnLineDetails.Enabled = bEnabled;
    }
    /// <summary>
    /// 補正プロット画面表示
    /// </summary>
    private void btnLineDetails_Click(object sender, EventArgs e) {
      if(-1 != m_iOpenCloseAnimationNow){
        return;
      }
      m_iOpenCloseAnimationNow = 0;
      tmOpenClose.Interval = 15;
      m_bGraphDetailsOpen = true;
      pnlGraphDetails.Top = pnlInfo.Top;
      pnlGraphDetails.Left = tabPlot.Left + tabPlot.Width - pnlGraphDetails.Width;
      pnlDummy.Width = 1;
      pnlDummy.Height = 1;
      pnlDummy.Left = pnlGraphDetails.Left + pnlGraphDetails.Width - pnlDummy.Width;
      pnlDummy.Top = pnlGraphDetails.Top;
      pnlDummy.Visible = true;
      tmOpenClose.Start();
    }
    /// <summary>
    /// 情報ウインドウを閉じる
    /// </summary>
    private void btnInfoClose_Click(object sender, EventArgs e) {
      pnlInformation.Visible = false;
      pnlInformation.Enabled = false;
    }
    /// <summary>
    /// プロットの再描画ボタン
    /// </summary>
    private void btnListRedraw_Click(object sender, EventArgs e) {
      drawPlotFileList(tabPlot.SelectedIndex,false);
    }

    private void dgvPlotFile_MouseUp(object sender, MouseEventArgs e) {
      clsPlot cRet = getMainPlotDataMode(m_emPlotMode);
      if (cRet == null) {
        return;
      }
      if (cRet.Params.Length == 0) {
        return;
      }
      if (e.Button == System.Windows.Forms.MouseButtons.Right) {
        if(-1 != m_iOpenCloseAnimationNow){
          return;
        }
        if (m_bGraphDetailsOpen) {
          btnDetClose_Click(sender, e);
        } else {
          btnLineDetails_Click(sender, e);
        }
      }
    }
    /// <summary>
    /// 補正プロットクローズ
    /// </summary>
    private void btnDetClose_Click(object sender, EventArgs e) {
      if(-1 != m_iOpenCloseAnimationNow){
        return;
      }
      m_bGraphDetailsOpen = false;
      m_iOpenCloseAnimationNow = 0;
      tmOpenClose.Interval = 15;
      pnlDummy.Width = pnlGraphDetails.Width;
      pnlDummy.Height = pnlGraphDetails.Height;
      pnlDummy.Left = pnlGraphDetails.Left;
      pnlDummy.Top = pnlGraphDetails.Top;
      pnlDummy.Visible = true;
      showGraphDetails(m_bGraphDetailsOpen);
      tmOpenClose.Start();
    }
    /// <summary>
    /// 平均で抜粋再計算
    /// </summary>
    private void btnExPlot_Click(object sender, EventArgs e) {
      double value = decimal.ToDouble(this.ntbExcVal.Value);
      if (0 == value) {
        clsImgAggrPrj.clsCommonUtil.showMsg("Please enter a value greater than 0.", 0);
        return;
      }
      //ピクセル抜粋数の設定
      setExcerptValue(m_emPlotMode,value);
      setExcerptParam(false);
      setExcerptPlotParam();
      drawPlotFileList(tabPlot.SelectedIndex, false);
    }
  }
}
