/*
 * Loads a list of .dat plot files into m_arrPlotData and charts, per file, one value picked near
 * the point m_dPoint on chtPointPick. fGetPointParam reduces a file to the entry whose Col1 is
 * nearest m_dPoint, and any transmittance is charted alongside against file order. fSetFileList
 * drives a reload: it sorts the paths, then fEntryPlotFileList reads them, keeping only files of
 * the first file's output type, computes the Y standard deviation and assigns 1-based IDs, and
 * fSetData redraws charts, grid and labels. Selecting an entry highlights it through fSelectPoint,
 * which relies on entry index i being drawn at X = i + 1. Main series are built per file with
 * thinning that keeps steep log-scale changes, range edges and the Y maximum, and each point is
 * coloured by fGetPointColor from banded Col2 values.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using System.Drawing;

using clsImgAggrPrj;


namespace PointPickViewer
{
    public partial class fmMain : Form
    {
        #region エントリ画面内のクリック・情報取得系
        /// <summary>ポイント指定・情報のセット</summary>
        /// <param name="idx">チャート記号</param>
        private void fSelectPoint(int idx, bool bSelectOn, ref string retErr)
        {
            // Clears the previous highlight and, when selection is on and idx is not negative,
            // draws the chosen entry as a lime marker on the primary axis and, if it has
            // transmittance, a magenta marker on the secondary axis; chart exceptions are returned
            // in retErr instead of being thrown.
            retErr = "";

            // With no point data the method returns before removing anything, so an older
            // highlight stays on the chart.
            if (m_cPointData.arrData.Length == 0) return;

            //古い選択 Series・Legend を削除
            int iRemoveIndex = chtPointPick.Series.IndexOf("ActivePointPick");
            // Series names in a chart must be unique, so the old ActivePointPick series has to go
            // before a new one of that name is added; the legend of the same name is looked up
            // separately in the Legends collection.
            if (iRemoveIndex >= 0)
            {
                chtPointPick.Series.RemoveAt(iRemoveIndex);
            }
            iRemoveIndex = chtPointPick.Legends.IndexOf("ActivePointPick");
            if (iRemoveIndex >= 0)
            {
                chtPointPick.Legends.RemoveAt(iRemoveIndex);
            }

            //古い選択 透過率 Series・Legend を削除
            iRemoveIndex = chtPointPick.Series.IndexOf("ActiveTransmittance");
            if (iRemoveIndex >= 0)
            {
                chtPointPick.Series.RemoveAt(iRemoveIndex);
            }
            iRemoveIndex = chtPointPick.Legends.IndexOf("ActiveTransmittance");
            if (iRemoveIndex >= 0)
            {
                chtPointPick.Legends.RemoveAt(iRemoveIndex);
            }

            // These defaults stay if fGetPlotPointData finds no plotted entry at idx, so the
            // intensity marker is then drawn at Y 0 and no transmittance marker appears.
            int iPointId = -1;
            double dPointQ=0.0, dPointI=0.0, dPointTransmittance=0.0;

            try
            {
                // idx + 1 is used as X below because the point-pick series places array entry i at
                // X = i + 1; e.g. idx 4 lands on the fifth position.
                if (bSelectOn && idx >= 0)
                {
                    fGetPlotPointData(idx, ref iPointId, ref dPointQ, ref dPointI, ref dPointTransmittance);

                    //Q-I：アクティブ選択点をプロットする
                    if (((int)m_emGraphSwitch & (int)emGraphSwitch.QI) > 0)
                    {
                        // m_emGraphSwitch is tested as a bit set; only the QI bit controls this
                        // intensity highlight.
                        Series csActivePoint = new Series();
                        csActivePoint.YAxisType = AxisType.Primary;
                        csActivePoint.Name = "ActivePointPick";
                        csActivePoint.Legend = "";
                        csActivePoint.IsVisibleInLegend = false;
                        csActivePoint.Color = Color.Lime;
                        csActivePoint.Points.AddXY(idx + 1, dPointI);
                        csActivePoint.ChartType = SeriesChartType.Line;
                        csActivePoint.MarkerStyle = MarkerStyle.Circle;
                        csActivePoint.MarkerSize = 8;
                        chtPointPick.Series.Add(csActivePoint);
                    }

                    //透過率：アクティブ選択点をプロットする
                    if (((int)m_emGraphSwitch & (int)emGraphSwitch.T) > 0 && dPointTransmittance > 0)
                    {
                        // A zero or negative transmittance means no magenta marker even when the T
                        // bit is set.
                        Series csActivePoint = new Series();
                        csActivePoint.YAxisType = AxisType.Secondary;
                        csActivePoint.Name = "ActiveTransmittance";
                        csActivePoint.Legend = "";
                        csActivePoint.IsVisibleInLegend = false;
                        csActivePoint.Color = Color.Magenta;
                        csActivePoint.Points.AddXY(idx + 1, dPointTransmittance);
                        csActivePoint.ChartType = SeriesChartType.Line;
                        csActivePoint.MarkerStyle = MarkerStyle.Circle;
                        csActivePoint.MarkerSize = 8;
                        chtPointPick.Series.Add(csActivePoint);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; fSelectIndexControl passes a local string and does not
                // read it afterwards.
                retErr = ex.Message;
            }
            return;
        }

        /// <summary>選択したポイントデータの取得</summary>
        /// <param name="idx">チャート記号</param>
        /// <param name="retId">(O)データ記号</param>
        /// <param name="retCol1">(O)Col1</param>
        /// <param name="retCol2">(O)Col2</param>
        /// <param name="retTransmittance">(O)透過率</param>
        private void fGetPlotPointData(int idx, ref int retId, ref double retCol1, ref double retCol2, ref double retTransmittance)
        {
            // Outputs are reset first so a miss returns Id -1 and zeros; e.g. idx 3 with
            // arrData[3].PlotFlg false, or idx beyond the array, returns Id -1.
            retId = -1;
            retCol1 = 0.0f;
            retCol2 = 0.0f;
            retTransmittance = 0.0;

            // idx is the array index, which is also the chart position minus one, whether or not
            // other entries are plotted.
            for (int i=0; i < m_cPointData.arrData.Length; i++)
            {
                // The loop finds the same entry as reading arrData[idx] directly, but an
                // out-of-range idx simply finds nothing instead of throwing.
                if (m_cPointData.arrData[i].PlotFlg)
                {
                    if(idx == i)
                    {
                        retId = m_cPointData.arrData[i].Id;
                        retCol1 = m_cPointData.arrData[i].Data.Col1;
                        retCol2 = m_cPointData.arrData[i].Data.Col2;
                        retTransmittance = m_cPointData.arrData[i].Transmittance;
                        break;
                    }
                }
            }
        }

        /// <summary>ファイルリストのセット</summary>
        /// <param name="arrFileList">ファイルパスのリスト</param>
        private void fSetFileList(string[] arrFileList)
        {
            // The busy panel and control lock are set for the whole reload; both the sort-failure
            // return and the normal end below reverse them.
            pnlAction_SetVisible(true, "Drawing ...");
            fLockControl(true);

            //イベント解除
            dgvFileList.RowEnter -= dgvFileList_RowEnter;

            // RowEnter is detached so refreshing the grid during the reload does not run the
            // row-enter handling against data that is still being replaced.
            List<string> ltFile = new List<string>();
            string sErr="";
            // sortList fills ltFile with the ordered paths; on failure its message is shown and
            // the handler, lock and panel are restored before returning.
            if (!clsCommonUtil.sortList(arrFileList, ref ltFile, ref sErr))
            {
                clsCommonUtil.showMsg(sErr);
                dgvFileList.RowEnter += dgvFileList_RowEnter;
                fLockControl(false);
                pnlAction_SetVisible(false, "");
                return;
            }

            //デフォルトフィアル指定
            m_iShowMainChIndex = 0;

            //エントリ
            if (fEntryPlotFileList(ltFile.ToArray()))
            {
                // Selection state is reset because indices from the previous file set no longer
                // apply; -1 marks that no earlier row was selected.
                m_bSelectPlotOn = false;
                m_iSelectBefIndex = -1;

                //ポイントデータセット
                fSetPointData();

                // fSetData draws from the loaded and point data, so it runs after fSetPointData.
                fSetData();

                //イベント復活
                dgvFileList.RowEnter += dgvFileList_RowEnter;

                //リモートログデバッグ送信
                string sDebugMsg = "";
                // The log line records the pick point and how many files ended up in
                // m_arrPlotData, which can be fewer than the paths given.
                sDebugMsg = "FileEntry --> ";
                sDebugMsg += "Pt=" + m_dPoint.ToString() + ", File=" + m_arrPlotData.Count.ToString() + "\r\n";
                txtLog_SetLog(sDebugMsg);

            }
            fLockControl(false);
            pnlAction_SetVisible(false, "");
        }

        private void fSetData()
        {
            // Redraws both charts, refills the file grid and resets the detail group with index
            // -1, so no entry appears selected after a reload.
            string sMsg = "Plot draw ...";
            fSetStatuslbl(sMsg);

            fDrawMain();
            fDrawPointPick();

            dgvFileList_SetAll();
            fSetPickInfo(m_emOutputType, m_dPoint);
            fSetDetailInfo(-1);

            fSetMainInfo();

            pnlSlope_SetVisible(true);
            fSetStatuslbl("");
        }

        /// <summary>ファイルリストのインデックスコントロールセット</summary>
        /// <param name="iIndex"></param>
        private void fSelectIndexControl(int iIndex)
        {
            // A negative index leaves both the detail labels and the chart highlight unchanged.
            if (iIndex < 0) return;

            //詳細情報のセット
            fSetDetailInfo(iIndex);

            //ポイントデータの表示
            string sErr = "";
            fSelectPoint(iIndex, m_bSelectPlotOn, ref sErr);
        }

        /// <summary>詳細情報のセット</summary>
        /// <param name="iIndex">選択制御用リストインデックス</param>
        private void fSetDetailInfo(int iIndex)
        {
            // With iIndex -1 every label gets its default, zeros with bDef true and DEF_STR for
            // file and ID; any other index must lie within m_cPointData.arrData.
            bool bDef = true;
            double dPointQ = 0.0, dPointI = 0.0, dTransmittance = 0.0;
            string sDetFile = DEF_STR;
            string sDataId = DEF_STR;

            // BeginUpdate and EndUpdate bracket all label changes in grpDetail and must stay
            // paired.
            clsGuiUtil.BeginUpdate(grpDetail);

            if (iIndex >= 0)
            {
                dPointQ = m_cPointData.arrData[iIndex].Data.Col1;
                dPointI = m_cPointData.arrData[iIndex].Data.Col2;
                dTransmittance = m_cPointData.arrData[iIndex].Transmittance;
                emOutputType emType = m_cPointData.arrData[iIndex].OutputType;
                sDetFile = m_cPointData.arrData[iIndex].FileName;
                // The ID is the 1-based Id from fSetDataId, formatted by fGetDataId and followed
                // by a colon.
                sDataId = fGetDataId(m_cPointData.arrData[iIndex].Id) + ":";
                bDef = false;
            }

            lblQI_SetText(dPointQ, true, bDef);
            lblQI_SetText(dPointI, false, bDef);
            lblTransmittance_SetText(dTransmittance, bDef);
            lblFile.Text = sDetFile;
            lblFileId.Text = sDataId;

            clsGuiUtil.EndUpdate(grpDetail);
        }

        /// <summary> ポイントピック情報セット</summary>
        /// <param name="emOutput">プロットデータタイプ</param>
        /// <param name="dPointPick">ポイント値</param>
        private void fSetPickInfo(emOutputType emOutput, double dPointPick, bool bDef=false)
        {
            // The pick point is written with the number format that getFormatToString(7) returns.
            clsGuiUtil.lbl_SetTextDouble(lblPoint, dPointPick, clsCommonUtil.getFormatToString(7));

            string sOutputTypeText = DEF_STR;
            // NAN leaves the label at DEF_STR; otherwise the text comes from the configuration
            // lookup in fGetOutputTypeString, using m_emOutputType.
            if (!emOutput.Equals(emOutputType.NAN))
            {
                sOutputTypeText = fGetOutputTypeString(m_emOutputType);
            }
            lblOutputType.Text = sOutputTypeText;

            lblH_Q_SetText(m_emOutputType, false);
        }
        #endregion

        #region プロットデータ関連
        /// <summary>I-Q:系列系（ポイントピックラインプロット）のセット</summary>
        /// <param name="cPlotData">ポイントピックデータ</param>
        /// <returns>セットした系列系</returns>
        private Series fGetSeriesPointPickData(clsPlotPointData cPlotData)
        {
            // A null input yields a null series.
            if (cPlotData == null) return null;

            Series csMain = new Series();
            csMain.Name = "PointPick";
            csMain.LegendText = csMain.Name;
            csMain.IsVisibleInLegend = true;
            csMain.YAxisType = AxisType.Primary;

            //_Yの場合　Col1：Y Col2：I
            for (int i=0; i < cPlotData.arrData.Length; i++)
            {
                // Only entries with PlotFlg are added, but X stays i + 1, so hidden entries leave
                // gaps instead of shifting later points; e.g. with index 2 hidden, indices 1 and 3
                // plot at X 2 and 4.
                if(cPlotData.arrData[i].PlotFlg)
                {
                    csMain.Points.AddXY(i+1, cPlotData.arrData[i].Data.Col2);
                    // Each point carries the formatted data ID as its axis label, so the X axis
                    // can show IDs rather than positions.
                    csMain.Points[csMain.Points.Count - 1].AxisLabel = fGetDataId(cPlotData.arrData[i].Id);
                }
            }
            csMain.Color = Color.DarkCyan;

            // Above 75 entries FastLine is used instead of Line; the count includes entries
            // without PlotFlg.
            if (cPlotData.arrData.Length > 75)
            {
                csMain.ChartType = SeriesChartType.FastLine;
            }
            else
            {
                csMain.ChartType = SeriesChartType.Line;
            }

            csMain.BorderWidth = 2;
            csMain.MarkerSize = 6;
            csMain.MarkerStyle = MarkerStyle.Circle;
            return csMain;
        }

        /// <summary>ポイントピックラインプロット系列系取得（透過率）のセット</summary>
        /// <param name="cPlotData">ポイントピックデータ</param>
        /// <returns>セットした系列系</returns>
        private Series fGetSeriesTransmittance(clsPlotPointData cPlotData)
        {
            if (cPlotData == null) return null;

            // Built like the point-pick series with the same X positions and labels, but from
            // Transmittance on the secondary Y axis, so both lines line up entry by entry.
            Series csMain = new Series();
            csMain.Name = "Transmittance";
            csMain.LegendText = csMain.Name;
            csMain.IsVisibleInLegend = true;
            csMain.YAxisType = AxisType.Secondary;

            for (int i = 0; i < cPlotData.arrData.Length; i++)
            {
                if (cPlotData.arrData[i].PlotFlg)
                {
                    csMain.Points.AddXY(i + 1, cPlotData.arrData[i].Transmittance);
                    csMain.Points[csMain.Points.Count - 1].AxisLabel = fGetDataId(cPlotData.arrData[i].Id);
                }
            }
            csMain.Color = Color.DarkOrchid;

            if (cPlotData.arrData.Length > 75)
            {
                csMain.ChartType = SeriesChartType.FastLine;
            }
            else
            {
                csMain.ChartType = SeriesChartType.Line;
            }

            csMain.BorderWidth = 2;
            csMain.MarkerSize = 6;
            csMain.MarkerStyle = MarkerStyle.Circle;
            return csMain;
        }

        /// <summary>メインとなるデータの差分を取得する</summary>
        /// <param name="iData">プロットデータ配列</param>
        /// <returns>差分データ</returns>
        private double[] fGetDifferentialData(clsData[] arrData)
        {
            // Element i holds LogCol2[i+1] − LogCol2[i] when both Col2 values are positive, 1 when
            // their signs differ, and 0 when either is zero; the last element is never written and
            // stays 0. Example: LogCol2 values 1.0 then 3.0 give 2.0.
            double[] arrRetData = new double[arrData.Length];

            for (int i=0; i<arrData.Length-1; i++)
            {
                double dData = 0;
                if (arrData[i+1].Col2 > 0 && arrData[i].Col2 > 0)
                {
                    dData = arrData[i + 1].LogCol2 - arrData[i].LogCol2;
                }
                else if ((arrData[i + 1].Col2 < 0 && arrData[i].Col2 > 0) || (arrData[i + 1].Col2 > 0 && arrData[i].Col2 < 0))
                {
                    dData = 1; // 0<-->正の場合は、対数差分にするよりは、意味が理解しやすい
                }
                arrRetData[i] = dData;
            }

            return arrRetData;
        }
        
        /// <summary>プロットデータが間引きデータかどうか判定する</summary>
        /// <param name="arrData">プロットデータ配列</param>
        /// <returns>判定配列</returns>
        /// <remarks>実際にプロットがあった場合とTrueで判定</remarks>
        private bool[] fGetNonThinningOutFlg(double[] arrData)
        {
            // Flags entries whose absolute value exceeds 10^-0.1, about 0.794; zero is excluded
            // first because Log10(0) is negative infinity. Example: 1.0 gives Log10 0 > -0.1 and
            // is kept, 0.5 gives about -0.30 and is not, so the sign-change value 1 is always
            // flagged.
            bool[] arrRetData = new bool[arrData.Length];

            for (int i=0; i<arrData.Length; i++)
            {
                bool bJudge = false;

                double dData = arrData[i];

                if (dData != 0 && Math.Log10(Math.Abs(dData)) > -0.1)
                {
                    bJudge = true;
                }

                arrRetData[i] = bJudge;
            }

            return arrRetData;
        }

        /// <summary>一番高い値と次に高い値の間の領域インデックス配列を取得する</summary>
        /// <param name="arrData">差分判定インデックス配列</param>
        /// <param name="arrReference">差分判定インデックス取得参照元</param>
        /// <returns>領域インデックス配列</returns>
        private bool[] fGetMarginIndex(bool[] arrData, double[] arrReference)
        {
            // Widens each flagged index into a window of up to 40 entries before it and 40
            // starting at it, marking only entries whose reference value is non-zero. Example: a
            // flag at 50 marks non-zero entries 10 through 89, then the scan resumes at 90, so
            // flags inside that window do not open windows of their own.
            bool[] arrRetData = new bool[arrData.Length];

            int iMargin = 40;

            for (int i = 0; i < arrData.Length; i++)
            {
                if (arrData[i])
                {
                    arrRetData[i] = true;

                    int iStart = i - iMargin;
                    int iLast = i + iMargin;
                    if (iStart < 0) iStart = 0;
                    // iLast is exclusive, so clamping it to Length keeps the second loop inside
                    // the array.
                    if (iLast >= arrData.Length) iLast = arrData.Length;

                    for(int j=iStart; j<i; j++)
                    {
                        if(arrReference[j] != 0)
                        {
                            arrRetData[j] = true;
                        }
                    }

                    for (int j = i; j < iLast; j++)
                    {
                        if (arrReference[j] != 0)
                        {
                            arrRetData[j] = true;
                        }
                    }

                    i = iLast - 1; //次以降になるように

                }
            }

            return arrRetData;
        }

        /// <summary>間引き不要フラグ判定配列のTrue件数を取得する</summary>
        /// <param name="arrData">間引き不要フラグ判定配列</param>
        /// <returns>Trueの件数</returns>
        private int fGetEnableNum(bool[] arrData)
        {
            // Counts the true flags; an empty array gives 0.
            int iNum = 0;
            for (int i = 0; i < arrData.Length; i++)
            {
                if (arrData[i])
                {
                    iNum++;
                }
            }

            return iNum;
        }


        /// <summary>ソート後のピーク（Max）範囲の件数を取得する</summary>
        /// <param name="cRange">ピーク範囲</param>
        /// <param name="arrData">プロットデータ配列</param>
        /// <returns>ピーク件数</returns>
        private int fGetRangeDataNum(clsDblRange cRange, clsData[] arrData)
        {
            // Counts entries whose Col1 lies in the inclusive range; with limits at
            // double.MinValue and double.MaxValue every finite Col1 counts.
            int iNum = 0;

            for (int i=0; i<arrData.Length; i++)
            {
                if (arrData[i].Col1 >= cRange.Min && arrData[i].Col1 <= cRange.Max)
                {
                    iNum++;
                }
            }

            return iNum;
        }

        /// <summary>ソート済みの配列を用い、間引いても差し支えない配列のインデックス値配列を返す</summary>
        /// <param name="arrData">プロットデータ配列</param>
        /// <returns>配列</returns>
        private bool[] fGetNonThinningOutFlg(clsData[] arrData)
        {
            //対数差分データ取得
            double[] arrTmpData = fGetDifferentialData(arrData);

            //間引き不要データ
            bool[] arrBefData = fGetNonThinningOutFlg(arrTmpData);//0.1を閾値にして必要な点をTrueで判定

            //Y最大値と一致する点はTrueにする
            for (int i = 0; i < arrBefData.Length; i++)
            {
                // Points equal to the Y maximum of m_cMainYRange, compared as LogCol2 or Col2 to
                // match m_bLogY, are always kept so the peak survives thinning; the test is exact
                // equality.
                if (m_bLogY)
                {
                    if(arrData[i].LogCol2 == m_cMainYRange.Max)
                    {
                        arrBefData[i] = true;
                    }
                }
                else
                {
                    if (arrData[i].Col2 == m_cMainYRange.Max)
                    {
                        arrBefData[i] = true;
                    }
                }
            }

            return arrBefData;
        }

        /// <summary>プロットデータを取得する</summary>
        /// <param name="idx">プロットデータ配列インデックス</param>
        /// <param name="bLogX">対数X指定</param>
        /// <param name="bLogY">対数Y指定</param>
        /// <param name="iRemainder">間引き（余り）</param>
        /// <param name="iThinningOut">間引き（割る数）</param>
        /// <param name="retAtention">(O)警告判定</param>
        /// <param name="retPointNum">プロットポイント数</param>
        /// <returns>シリーズ系列</returns>
        private Series fGetSeriesMainData(int idx, bool bLogX, bool bLogY, int iRemainder, int iThinningOut, ref bool retAtention, ref int retPointNum)
        {
            // Builds one file's line series over the X range in m_cMainXRange, walking from the
            // upper limit down; retAtention is set when the points fGetMainPoint rejects reach 80
            // percent of the file, and retPointNum gets the number actually added.
            retAtention = false;

            Series csMain = new Series(m_arrPlotData[idx].FileName);

            csMain.Points.AddXY(0, double.NaN);

            double dX = 0.0, dY = 0.0;

            int iInterruptionCount = 0;
            int iPlotCount = 0;
            int iTmpMode = 0;

            // A limit that fails checkDoubleValueEnable stays at the double extreme, leaving that
            // side of the range open.
            double dLimitMax = double.MaxValue;
            double dLimitMin = double.MinValue;
            if(clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Min))
            {
                dLimitMin = m_cMainXRange.Min;
            }
            if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Max))
            {
                dLimitMax = m_cMainXRange.Max;
            }

            // Example: a 250-entry file gives round(200.0) = 200 rejected points as the warning
            // threshold.
            int iAtentionNum = (int)Math.Round((double)m_arrPlotData[idx].arrData.Length * 0.80, 0);

            int iMode = 0;

            bool[] arrNonThinningOutFlg = null;
            // Fewer than 100 entries inside the X range means no thinning at all, so every flag is
            // set true.
            if (fGetRangeDataNum(new clsDblRange(dLimitMin, dLimitMax), m_arrPlotData[idx].arrData) < 100)//間引きなしにするデータ数しきい値
            {
                arrNonThinningOutFlg = new bool[m_arrPlotData[idx].arrData.Length];
                for (int i = 0; i < arrNonThinningOutFlg.Length; i++)
                {
                    arrNonThinningOutFlg[i] = true;
                }
            }
            else
            {
                //間引き不要のデータ配列取得
                arrNonThinningOutFlg = fGetNonThinningOutFlg(m_arrPlotData[idx].arrData);

                //Mode設定：必要なら間引くため、0にセットしない
                iTmpMode = 100;

                // The share of flagged entries sets the sampling modulus: below 10 percent the
                // flags are widened by fGetMarginIndex, and if still below 10 percent one index in
                // 25 is sampled instead of one in 100; above 50 percent extra sampling is off.
                // Example: 30 flagged of 1000 is 0.03, so the widening runs.
                double dNonThinningOutCount = (double)fGetEnableNum(arrNonThinningOutFlg);
                double dThinningRatio = dNonThinningOutCount / m_arrPlotData[idx].arrData.Length;

                if (dThinningRatio < 0.10)
                {
                    double[] tmp = fGetDifferentialData(m_arrPlotData[idx].arrData);
                    arrNonThinningOutFlg = fGetMarginIndex(arrNonThinningOutFlg, tmp);

                    dNonThinningOutCount = (double)fGetEnableNum(arrNonThinningOutFlg);
                    dThinningRatio = dNonThinningOutCount / m_arrPlotData[idx].arrData.Length;

                    if (dThinningRatio < 0.10)
                    {
                        iTmpMode = 25;//間引くことでトータルデータ件数を数百個にする
                    }
                }
                else if (dThinningRatio > 0.50)
                {
                    iTmpMode = 0;
                }
            }

            // fGetIndexApproxQ can return -1; that then falls back to the first or last index, so
            // the loop covers the array from that side.
            int iMainRangeIndexMin = this.fGetIndexApproxQ(dLimitMin, m_arrPlotData[idx].arrData);
            int iMainRangeIndexMax = this.fGetIndexApproxQ(dLimitMax, m_arrPlotData[idx].arrData);
            if (iMainRangeIndexMin < 0) iMainRangeIndexMin = 0;
            if (iMainRangeIndexMax < 0) iMainRangeIndexMax = m_arrPlotData[idx].arrData.Length - 1;

            // Indices run downward from the upper index; if the lower index is greater, nothing is
            // added.
            for (int i = iMainRangeIndexMax; i >= iMainRangeIndexMin; i--)
            {
                bool bPlotMain = false;

                // The NUM_CHT_MAIN_STEP indices at each end of the range are plotted whatever the
                // flags say.
                if ((i <= iMainRangeIndexMax) && (i > (iMainRangeIndexMax - NUM_CHT_MAIN_STEP)))
                {
                    bPlotMain = true;
                }
                else if ((i < (iMainRangeIndexMin + NUM_CHT_MAIN_STEP)) && (i >= iMainRangeIndexMin))
                {
                    bPlotMain = true;
                }
                else if (arrNonThinningOutFlg[i])//間引き不要判定
                {
                    bPlotMain = true;
                }
                else if (iTmpMode > 0)
                {
                    // An unflagged index is kept when its remainder modulo iTmpMode equals that of
                    // the value fGetRamdomInt returns for this step; e.g. with iTmpMode 25, index
                    // 32 is kept when the value is 7 or 57.
                    int iRandomValue = this.fGetRamdomInt(iMode);
                    if (((i % iTmpMode) == (iRandomValue % iTmpMode)))
                    {
                        bPlotMain = true;
                    }
                }

                dX = 0.0;
                dY = 0.0;
                Color cColor = Color.Empty;
                // fGetMainPoint runs for every index, plotted or not, so rejected points count
                // toward the warning even where thinning would have skipped them.
                if (fGetMainPoint(m_arrPlotData[idx].arrData[i], bLogX, bLogY, ref dX, ref dY, ref cColor))
                {
                    if (bPlotMain)
                    {
                        csMain.Points.AddXY(dX, dY);
                        // Line, marker and marker border colours all come from fGetPointColor for
                        // this point.
                        csMain.Points[csMain.Points.Count - 1].Color = cColor;
                        csMain.Points[csMain.Points.Count - 1].MarkerColor = cColor;
                        csMain.Points[csMain.Points.Count - 1].MarkerBorderColor = cColor;
                        csMain.Points[csMain.Points.Count - 1].MarkerBorderWidth = 1;
                        iPlotCount++;
                    }
                    continue;
                }
                iInterruptionCount++;
            }
            if (iInterruptionCount >= iAtentionNum)
            {
                retAtention = true;
            }

            csMain.ChartType = SeriesChartType.Line;

            int iLineWidth = 1;
            csMain.BorderWidth = iLineWidth;

            retPointNum = iPlotCount;

            return csMain;
        }

        /// <summary>近似値で検索を行う</summary>
        /// <param name="dQ">値</param>
        /// <param name="arrData">プロットデータ配列</param>
        /// <returns>近似値の要素</returns>
        private int fGetIndexApproxQ(double dQ, clsData[] arrData)
        {
            // Scans every entry, comparing |dQ − Col1| with the stored difference and keeping the
            // last index that passes; -1 is returned only when no entry passes, which includes an
            // empty array.
            double dTmp;
            double dMax = double.MaxValue;
            int iRetIndex = -1;
            int iTmpIndex = -1;

            for (int s = 0; s < arrData.Length; s++ )
            {
                dTmp = dQ - arrData[s].Col1;
                if (Math.Abs(dTmp) < dMax)
                {
                    dMax = dTmp;
                    iTmpIndex = s;
                }
            }
            if (iTmpIndex >= 0)
            {
                iRetIndex = iTmpIndex;
            }

            return iRetIndex;
        }

        /// <summary>プロットデータの１点を取得</summary>
        /// <param name="cData">プロットデータ</param>
        /// <param name="bLogX">対数X可否</param>
        /// <param name="bLogY">対数Y可否</param>
        /// <param name="retX">(O)DOUBLE値：X</param>
        /// <param name="retY">(O)DOUBLE値：Y</param>
        /// <returns></returns>
        private bool fGetMainPoint(clsData cData, bool bLogX, bool bLogY, ref double retX, ref double retY, ref Color retColor)
        {
            // A point is usable only when LogCol2 passes checkDoubleValueEnable and so does the X
            // value for the chosen scale, LogCol1 or Col1; the LogCol2 check applies even on a
            // linear Y axis.
            bool bRet = false;

            retX = 0.0;
            retY = 0.0;

            if(clsCommonUtil.checkDoubleValueEnable(cData.LogCol2))
            {
                bool bEnable = false;

                if(bLogX)
                {
                    if(clsCommonUtil.checkDoubleValueEnable(cData.LogCol1))
                    {
                        bEnable = true;
                    }
                }
                else
                {
                    if(clsCommonUtil.checkDoubleValueEnable(cData.Col1))
                    {
                        bEnable = true;
                    }
                }

                if(bEnable)
                {
                    if (bLogX)
                    {
                        retX = cData.LogCol1;
                    }
                    else
                    {
                        retX = cData.Col1;
                    }

                    if (bLogY)
                    {
                        retY = cData.LogCol2;
                    }
                    else
                    {
                        retY = cData.Col2;
                    }
                    // The colour always comes from linear Col2 whatever bLogY is, so switching the
                    // Y scale does not change colours.
                    retColor = fGetPointColor(cData.Col2);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>プロットデーターのY値平均値を求める</summary>
        /// <param name="bLog">対数判定(True：対象、False：非対象）</param>
        /// <param name="cRangeX">X軸判定値</param>
        /// <param name="iStart">配列インデックス：Min</param>
        /// <param name="iLast">配列インデックス：Max</param>
        /// <param name="retTotalCount">(O)データ総数</param>
        /// <returns>合計値</returns>
        private double fGetDataAverageY(bool bLog, clsDblRange cRangeX, int iStart, int iLast, ref int retTotalCount)
        {
            // Averages Y over the files from iStart up to but not including iLast, weighting each
            // file by the count getTotalY reports; files with zero points add nothing. Example:
            // totals 30 over 3 points and 10 over 2 give 40 / 5 = 8; with no points the result is
            // 0 and retTotalCount stays 0.
            int iCount = 0;
            int iPartCount = 0;

            retTotalCount = 0;

            double dTotal = 0.0;
            double dTmpTotal = 0.0;
            double dRetData = 0.0;

            for (int i=iStart; i < iLast; i++)
            {
                dTmpTotal = m_arrPlotData[i].getTotalY(bLog, cRangeX, ref iPartCount);
                if (iPartCount > 0)
                {
                    dTotal += dTmpTotal;
                    iCount += iPartCount;
                }
            }
            if (iCount > 0)
            {
                dRetData = dTotal / (double)iCount;
                retTotalCount = iCount;
            }

            return dRetData;
        }

        /// <summary>プロットデーターのY値標準偏差を求める</summary>
        /// <returns>標準偏差値</returns>
        /// <remarks>着色がきつくなることの対策</remarks>
        private double fGetDataStdDivY()
        {
            // Returns -1 when there are no files or no counted points; otherwise a population
            // standard deviation around the average from fGetDataAverageY.
            double dRetData = -1;

            int iTmpCnt = 0;

            if (m_arrPlotData.Count > 0)
            {
                int iFirst = 0;

                //最大最小値を求める
                clsDblRange cRangeX = new clsDblRange(m_arrPlotData[0].arrData[0].Col1, m_arrPlotData[0].arrData[m_arrPlotData[0].arrData.Length - 1].Col1);

                // The X range runs from the first file's first to last Col1 with linear Y, so the
                // first file must have at least one entry.
                double dAvg = this.fGetDataAverageY(false, cRangeX, iFirst, m_arrPlotData.Count, ref iTmpCnt);

                double dMinus = 0.0;
                double dAvr = 0.0;
                if (iTmpCnt > 0)
                {
                    for (int i = 0; i < m_arrPlotData.Count; i++)
                    {
                        for (int j = 0; j < m_arrPlotData[i].arrData.Length; j++)
                        {
                            double dTmp = 0.0;
                            // Only positive Col2 values add squared deviations, taken from every
                            // entry of every file, while the divisor is the count from
                            // fGetDataAverageY. Example: average 8 with values 6 and 10 and a
                            // count of 2 gives (4 + 4) / 2 = 4 and a result of 2.
                            if (m_arrPlotData[i].arrData[j].Col2 > 0)
                            {
                                dTmp = m_arrPlotData[i].arrData[j].Col2;
                                dMinus += Math.Pow(dAvg - dTmp, 2);
                            }
                        }
                    }

                    dRetData = Math.Sqrt(dMinus / iTmpCnt);
                }
            }
            return dRetData;
        }

        /// <summary>プロットデーターのY値標準偏差値を求め、フィールドにセットする</summary>
        private void fSetMainPlotStdDiv()
        {
            // fGetPointColor reads this field, so it must be set before any main series is built;
            // fEntryPlotFileList calls this right after the new files are added.
            double dStdDiv = this.fGetDataStdDivY();
            m_dMainPlotColorStdDiv = dStdDiv;
        }
        #endregion

        #region プロット色取得系
        /// <summary>メインプロットカラー取得</summary>
        /// <param name="idx">配列インデックス（-1でColor.Emptyを返す）</param>
        /// <returns>アルファ込み色</returns>
        private Color fGetPlotColor(int idx)
        {
            // Indices wrap around the colour table modulo m_arrColorIndex.Length; e.g. 12 with a
            // length of 10 uses entry 2.
            Color cMain = Color.Empty;

            if (idx != -1)
            {
                clsColorInfo cColor = CLS_COLORTABLE.getColorInfo(idx % CLS_COLORTABLE.m_arrColorIndex.Length);
                cMain = Color.FromArgb(cColor.Alpha, cColor.R, cColor.G, cColor.B);
            }
            return cMain;
        }

        /// <summary>インデックス取得</summary>
        /// <param name="dData">データ値</param>
        /// <returns>アルファ込み色</returns>
        private Color fGetPointColor(double dData)
        {
            // Splits the colour range above Min + std into ColorCount equal bands, giving higher
            // values lower table indices. Example: Min 0, Max 100, std 10 and ColorCount 10 give
            // steps of 9; 19 falls in band 1 (19 to 28) and gets index 8, 5 gets index 9, 100 or
            // more gets index 0.
            Color cRetData = Color.Empty;

            double dBase = m_cMainColorRange.Max - m_cMainColorRange.Min; //最大最小値

            double std = m_dMainPlotColorStdDiv;//ブレ幅

            double dStep = (dBase - std) / CLS_COLORTABLE.ColorCount;

            int iColorIndex = -1;

            //ブレ幅より下の領域は全部寒色
            if (dData < m_cMainColorRange.Min + std)
            {
                iColorIndex = CLS_COLORTABLE.ColorCount - 1;
            }
            else
            {
                for (int i = 0; i < CLS_COLORTABLE.ColorCount; i++)
                {
                    double dPreStep = m_cMainColorRange.Min + std + dStep * i;
                    double dNextStep = 0.0;

                    dNextStep = m_cMainColorRange.Min + std + dStep * (i + 1);

                    // The top band ends at Max instead of the computed edge, so the last band
                    // reaches Max exactly.
                    if (i == CLS_COLORTABLE.ColorCount - 1)
                    {
                        dNextStep = m_cMainColorRange.Max;
                    }

                    //指定値がBaseMin以上、BaseMax未満の場合は現在のステップ
                    if (dPreStep <= dData && dData < dNextStep)
                    {
                        iColorIndex = (CLS_COLORTABLE.ColorCount - (i + 1));
                        break;
                    }
                }

                //指定値がBaseMin以下の場合は寒色系
                if (dData <= (m_cMainColorRange.Min + std))
                {
                    iColorIndex = CLS_COLORTABLE.ColorCount - 1;
                }
                //指定値がBaseMax以上の場合は暖色系
                else if (dData >= m_cMainColorRange.Max)
                {
                    iColorIndex = 0;
                }
            }

            // If no case matched, e.g. for a NaN value, the index stays -1, an error box is shown
            // and Color.Empty is returned.
            if (iColorIndex < 0 || iColorIndex >= CLS_COLORTABLE.ColorCount)
            {
                clsCommonUtil.showMsg("Err!");
            }
            else
            {
                clsColorInfo cTmpColor = CLS_COLORTABLE.getColorInfo(iColorIndex);
                cRetData = Color.FromArgb(cTmpColor.Alpha, cTmpColor.R, cTmpColor.G, cTmpColor.B);
            }

            return cRetData;
        }
        #endregion

        /// <summary>リモートデバッグファイルリストを取得する</summary>
        /// <returns>リモートデバッグファイルリスト</returns>
        private string[] fGetDebugSendFile()
        {
            // Collects the text of column 1 from each row of the debug grid, skipping cells whose
            // value is null.
            List<string> arrFile = new List<string>();
            for (int i = 0; i < dgvDebugSendData.Rows.Count; i++)
            {
                if (dgvDebugSendData.Rows[i].Cells[1].Value != null)
                {
                    arrFile.Add(dgvDebugSendData.Rows[i].Cells[1].Value.ToString());
                }
            }

            return arrFile.ToArray();
        }

        #region 共通系
        private Bitmap fGetSampleBmp(int color)
        {
            // Draws a colour swatch: a white 15 by 10 rectangle with the table colour from
            // fGetPlotColor filling the inner 13 by 8; the bitmap height is NUM_CHT_MAIN_STEP, and
            // the caller owns the returned bitmap.
            Color cMainColor = Color.Empty;
            cMainColor = fGetPlotColor(color);

            Bitmap ret_btmp = new Bitmap(15, NUM_CHT_MAIN_STEP);
            using (Graphics g = Graphics.FromImage(ret_btmp))
            {
                using (SolidBrush b = new SolidBrush(cMainColor))
                {
                    g.FillRectangle(new SolidBrush(Color.White), 0, 0, 15, 10);
                    g.FillRectangle(b, 1, 1, 13, 8);
                }
            }
            return ret_btmp;
        }

        /// <summary>引数値の小数点位置を 1 とする値を求める
        /// ex.1.0E-06 の場合は 1.0E+06 = 10^6 を求める
        /// ex.0.00234 の場合は 1000 = 10^3 を求める（小数第3位で有効値が初出）
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>小数点位置を 1 とする値</returns>
        private double fGetDecimalPlases(double value)
        {
            // Works on the value's default string form: scientific text uses the exponent after
            // E-, e.g. 1E-06 gives 6 and 10^6; otherwise it finds the first non-zero digit and, if
            // it lies after the '.', takes its distance from it, e.g. 0.00234 has '.' at 1 and '2'
            // at 4, giving 3 and 1000.
            string sValue = value.ToString();
            int iIndexE = 0;

            if (System.Text.RegularExpressions.Regex.IsMatch(sValue, @"E-\d{1,}"))
            {
                int iStartIndex = sValue.IndexOf("E-");

                int.TryParse(sValue.Substring(iStartIndex, sValue.Length - iStartIndex).Replace("E-", ""), out iIndexE);
            }
            else
            {
                int iIndexPos = sValue.IndexOf(".");
                int iDigit = 0;

                for (int i = 0; i < sValue.Length; i++)
                {
                    if(i != iIndexPos)
                    {
                        int.TryParse(sValue.Substring(i, 1), out iDigit);
                        // Characters that are not digits, such as '-', fail TryParse and leave 0,
                        // so they are skipped. For values of 1 or more the first non-zero digit
                        // lies before the '.', e.g. 123.4 gives 0 and the result 1; zero has no
                        // such digit and also gives 1.
                        if(iDigit > 0)
                        {
                            iIndexE = i;
                            break;
                        }
                    }
                }
                if(iIndexPos >= 0 && iIndexE > iIndexPos)
                {
                    iIndexE = iIndexE - iIndexPos;
                }

            }

            return clsCommonUtil.correctErrorValue(Math.Pow(10.0, iIndexE));
        }

        private void fGetPlotExAreaSize()
        {
            // Converts the point-pick chart's current axis limits into pixel positions and stores
            // them as the plot area's start and end corners; if any limit fails
            // checkDoubleValueEnable it returns early and the stored corners keep their old
            // values.
            Axis caX = chtPointPick.ChartAreas[0].AxisX;
            Axis caY = chtPointPick.ChartAreas[0].AxisY;

            double dValueXMin = caX.Minimum;
            double dValueYMin = caY.Minimum;

            double dValueXMax = caX.Maximum;
            double dValueYMax = caY.Maximum;

            if (!clsCommonUtil.checkDoubleValueEnable(dValueXMin)
                || !clsCommonUtil.checkDoubleValueEnable(dValueXMax)
                || !clsCommonUtil.checkDoubleValueEnable(dValueYMin)
                || !clsCommonUtil.checkDoubleValueEnable(dValueYMax)) return;

            dValueXMin = caX.ValueToPixelPosition(dValueXMin);
            dValueXMax = caX.ValueToPixelPosition(dValueXMax);
            dValueYMin = caY.ValueToPixelPosition(dValueYMin);
            dValueYMax = caY.ValueToPixelPosition(dValueYMax);

            // On screen, Y pixels grow downward, so the axis maximum maps above the minimum; both
            // pairs go through checkMaxMin before ST takes the Min-named value and LT the
            // Max-named one.
            clsCommonUtil.checkMaxMin(ref dValueXMax, ref dValueXMin);
            clsCommonUtil.checkMaxMin(ref dValueYMax, ref dValueYMin);

            POINTPICK_PLT_AREA_PX_ST.X = (float)dValueXMin;
            POINTPICK_PLT_AREA_PX_LT.X = (float)dValueXMax;
            POINTPICK_PLT_AREA_PX_ST.Y = (float)dValueYMin;
            POINTPICK_PLT_AREA_PX_LT.Y = (float)dValueYMax;
        }
        #endregion

        #region 採光情報取得系
        /// <summary>プロットデータタイプ文字列の取得</summary>
        /// <param name="emType">プロットデータタイプ</param>
        /// <returns>文字列</returns>
        private string fGetOutputTypeString(emOutputType emType)
        {
            // A new clsConfigProcess is created on each call to look up the text for the type.
            clsConfigProcess cConfigProcess = new clsConfigProcess();
            return cConfigProcess.getOutputType(emType);
        }
        #endregion

        #region プロットデータセット・チェック系以外（Load～）プロットデータ取得系
        /// <summary>プロットデータにIDをセットする</summary>
        private void fSetDataId()
        {
            // IDs are 1-based positions in the loaded order, so they are reassigned on every
            // reload.
            for (int iIndex = 0; iIndex < m_arrPlotData.Count; iIndex++)
            {
                m_arrPlotData[iIndex].Id = iIndex + 1;
            }
        }
        #endregion

        #region チェック系
        /// <summary>エントリチェック（共通）</summary>
        /// <param name="retErr">(O):エラーメッセージ</param>
        /// <returns>エントリ不正判定</returns>
        private bool fCheckEntrySetting(ref string retErr)
        {
            // Collects every problem into retErr, one line each, instead of stopping at the first.
            // The range is checked only when at least one bound is positive: both 0 means no
            // range, while start 5 and last 5 fails because start must be below last.
            bool bRetData = true;

            retErr = "";

            //設定されていない項目があるかどうかを確認
            if (this.ntbPlotMax.Value == 0)
            {
                bRetData = false;
                retErr += "- Please entry Plot max num.\r\n";
            }

            double dStart = (double)this.ntbRangeStart.Value;
            double dLast = (double)this.ntbRangeLast.Value;

            if (dStart > 0 || dLast > 0)
            {
                if(dStart >= dLast)
                {
                    bRetData = false;
                    retErr += "- Entry range value is invalid.\r\n";
                }
            }

            return bRetData;
        }

        /// <summary>エントリチェック（ファイル置き場）</summary>
        /// <param name="file">ファイルリストのファイルパス</param>
        /// <param name="retErr">(O):エラーメッセージ</param>
        /// <returns>セル編集可否判定</returns>
        private bool fCheckEntryFile(string file, ref string retErr)
        {
            // Only the extension returned by getFileExtension is checked, compared with != against
            // ".dat".
            bool bRet = true;
            retErr = "";

            if(clsCommonUtil.getFileExtension(file) != ".dat")
            {
                bRet = false;
                retErr = "- This file is invalid." + "\r\n";
            }

            return bRet;
        }

        /// <summary>透過率フラグチェック</summary>
        private bool fCheckTransmittanceEnable()
        {
            // True as soon as any point entry has a positive transmittance; an empty array gives
            // false.
            bool bAbleFlg = false;

            for(int i=0; i < m_cPointData.arrData.Length; i++)
            {
                if(m_cPointData.arrData[i].Transmittance > 0)
                {
                    bAbleFlg = true;
                    break;
                }
            }

            return bAbleFlg;
        }
        #endregion

        #region プロットデータセット・チェック系以外（Load～）ファイル操作系
        public bool fLoadPlotFile(string file, emOutputType emOutput, ref clsPlotData retData, ref string retErr)
        {
            // Tries loadDatToSAngler first and, if it fails, loadSubtractDataToAxis on a fresh
            // clsPlotData, so nothing from the first attempt remains; only the second loader's
            // error is reported.
            bool blnRet = false;
            retErr = "";
            retData = null;

            //I-Qを取得してセットする
            string errTmp = "";
            clsPlotData csData = new clsPlotData();
            if (!clsDatUtil.loadDatToSAngler(file, ref csData, ref errTmp))
            {
                //再度トライ
                csData = new clsPlotData();
                errTmp = "";
                if (!clsDatUtil.loadSubtractDataToAxis(file, ref csData, ref errTmp))
                {
                    retErr = errTmp;
                    return blnRet;
                }
            }

            // NAN accepts any output type; otherwise a file of another type returns false with
            // retErr empty, and fEntryPlotFileList drops it without stopping the load.
            if(emOutput.Equals(emOutputType.NAN))
            {
                blnRet = true;
                retData = csData;
            }
            else
            {
                if(emOutput.Equals(csData.OutputType))
                {
                    blnRet = true;
                    retData = csData;
                }
            }
            // DoEvents lets the form process pending messages between files while loading.
            Application.DoEvents();

            return blnRet;
        }

        /// <summary>指定値に近接した値を持つメインプロットデータのI-Qデータを求める</summary>
        /// <param name="dValue">値</param>
        /// <param name="cPlot">プロットデータ</param>
        /// <returns>近接値のI-Qデータ</returns>
        private clsData fGetMainDataApproxmation(double dValue, clsPlotData cPlot)
        {
            // Finds the entry whose Col1 is nearest dValue; ties keep the earlier entry because
            // the test is strict. Example: Col1 0.1, 0.2 and 0.3 with dValue 0.24 gives the 0.2
            // entry. The result is a new clsData with only Col1 and Col2 copied, or null for an
            // empty array.
            clsData retData = null;

            double dMinData = double.MaxValue;
            double dTmp = 0;

            clsData csData = new clsData();

            for (int i = 0; i < cPlot.arrData.Length; i++)
            {
                dTmp = Math.Abs(cPlot.arrData[i].Col1 - dValue);

                if(dMinData > dTmp)
                {
                    csData.Col1 = cPlot.arrData[i].Col1;
                    csData.Col2 = cPlot.arrData[i].Col2;
                    dMinData  = dTmp;
                }
            }

            if(!dMinData.Equals(double.MaxValue))
            {
                retData = csData;
            }
            return retData;
        }

        /// <summary>プロットでターの適正値近似値を取得する</summary>
        /// <param name="cData">プロットデータ</param>
        /// <returns>プロットポイントパラメータ</returns>
        private clsPlotPointParam fGetPointParam(clsPlotData cData)
        {
            // Copies the file's identifying fields and reduces its data to the entry nearest
            // m_dPoint, giving one value per file for the pick chart; Data is null for a file with
            // no entries.
            return new clsPlotPointParam()
            {
                 Id = cData.Id
                ,OutputType = cData.OutputType
                ,FileName = cData.FileName
                ,PlotFlg = cData.PlotFlg
                ,PlotMode = cData.PlotMode
                ,Data = fGetMainDataApproxmation(m_dPoint, cData)
                ,Transmittance = cData.Transmittance
            };

        }

        /// <summary>X軸の全域取得</summary>
        private bool fGetAllRangeX(ref double retMin, ref double retMax)
        {
            // Uses the first file's first and last Col1 as the X extent, which equals the real
            // minimum and maximum only when entries are in ascending Col1 order; each end goes
            // through getRoundNumeric with a different third argument, and with nothing loaded it
            // returns false with both outputs 0.
            bool bRet = false;

            retMin = 0;
            retMax = 0;

            if (m_arrPlotData.Count > 0)
            {
                retMin = clsCommonUtil.getRoundNumeric(m_arrPlotData[0].arrData[0].Col1, 5, 2);
                retMax = clsCommonUtil.getRoundNumeric(m_arrPlotData[0].arrData[m_arrPlotData[0].arrData.Length - 1].Col1, 5, 1);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>プロットデータファイルロード</summary>
        /// <param name="arrFile">ファイルリスト</param>
        private bool fEntryPlotFileList(string[] arrFile)
        {
            // Loads every path in order into a temporary list and moves it into m_arrPlotData only
            // if the loop completes; the first path that is not a .dat file stops the load, shows
            // its message and leaves m_arrPlotData empty.
            string errTmp = "";
            bool blnLoad = true;

            string strDebug = "";
            strDebug = "--> fEntryPlotFileList";
            Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + strDebug);

            List<clsPlotData> ltPlotData = new List<clsPlotData>();
            ltPlotData.Clear();

            string sMsg = "File load ...";
            fSetStatuslbl(sMsg);
            tsProgress_Set(arrFile.Length, 0);
            tsProgress_Visible(true);


            // Both stores are cleared before loading, so a failed load keeps nothing from the
            // previous file set.
            m_arrPlotData.Clear();
            m_cPointData.clearData();
            int iFileSetCount = 0;

            strDebug = " -> fLoadPlotFile()";
            Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + strDebug);

            foreach (string f in arrFile)
            {
                errTmp = "";
                if (fCheckEntryFile(f, ref errTmp))
                {
                    errTmp = "";
                    clsPlotData clsData = null;

                    //選択Outputと違う場合はエントリしない
                    emOutputType emOutput = emOutputType.NAN;
                    // The first file that loads fixes the output type for the rest; e.g. types X,
                    // Y, X keep the two X files and drop the Y one.
                    if(ltPlotData.Count > 0)
                    {
                        emOutput = ltPlotData[0].OutputType;
                    }

                    if (fLoadPlotFile(f, emOutput, ref clsData, ref errTmp))
                    {
                        ltPlotData.Add(clsData);
                    }
                }
                else
                {
                    blnLoad = false;
                    break;
                }
                Application.DoEvents();
                // Progress advances once per path whether the file was loaded or dropped.
                tsProgress_Update(++iFileSetCount);
            }

            if (blnLoad)
            {
                tsProgress_Update(arrFile.Length);

                strDebug = " <- fLoadPlotFile()";
                Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + strDebug);

                m_arrPlotData.AddRange(ltPlotData);

                // m_emOutputType is taken from the first file only while it is still NAN; a type
                // already set is kept even if the files differ.
                if (m_emOutputType.Equals(emOutputType.NAN) && m_arrPlotData.Count > 0)
                {
                    m_emOutputType = m_arrPlotData[0].OutputType;
                }

                fSetMainPlotStdDiv();

                //連番セット
                fSetDataId();

                fSetStatuslbl("");
                tsProgress_Visible(false);

                strDebug = "<-- fEntryPlotFileList";
                Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + strDebug);
            }
            else
            {
                // The message shown is the error from the path that stopped the loop.
                clsCommonUtil.showMsg(errTmp);
                fSetStatuslbl("");
                tsProgress_Visible(false);

                strDebug = " <- fLoadPlotFile(): ERROR";
                Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + strDebug);
            }

            return blnLoad;
        }

        #endregion
    }
}
