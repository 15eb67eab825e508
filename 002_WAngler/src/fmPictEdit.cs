using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// マスク画像の加工を行うForm
    /// </summary>
    public partial class fmPictEdit : Form
    {
        /// <summary>
        /// fInit forces the window to 1280 x 720 before its layout math runs, so every offset
        /// computed there is relative to this size and not to the designer's ClientSize.
        /// </summary>
        private const int FORM_HEIGHT = 720;
        private const int FORM_WIDTH = 1280;

        /// <summary>
        /// Bounding box handed to clsImageFunc for the navigator thumbnail; fSetImage then sizes
        /// pbxSub to the ThumbWidth/ThumbHeight the helper derives from it.
        /// </summary>
        private const int PBX_SUB_MAX_WIDTH = 200;
        private const int PBX_SUB_MAX_HEIGHT = 200;
        /// <summary>
        /// Both limits bound ntbScale and tbScale in fInit, and 7000 is also the only zoom at which
        /// fSetIntensityValue overlays per-pixel value labels on the main view.
        /// </summary>
        private const int PBX_MAIN_MAX_SCALE = 7000;            /**< 1/100倍単位 */
        private const int PBX_MAIN_MIN_SCALE = 50;              /**< 1/100倍単位 */

        /// <summary>
        /// fInit gives pnlDetail this fixed size, replacing the designer's 365 x 260.
        /// </summary>
        private const int PANEL_DETAIL_WIDTH = 200;
        private const int PANEL_DETAIL_HEIGHT = 210;

        /// <summary>
        /// Box passed to getThumbnailSize; the size the helper returns, not these values, is
        /// applied to all three layer preview boxes.
        /// </summary>
        private const int PBX_LAYER_THUMB_WIDTH = 30;
        private const int PBX_LAYER_THUMB_HEIGHT = 30;

        private const int BITMAP_MAX = 10782;

        /// <summary>
        /// AveValue is divided by one of these to get the threshold that picks label colors in
        /// fSetIntensityLabel and the SplitNum debug text; CLS_DATAINTENSITY.Reversal decides which
        /// divisor is used.
        /// </summary>
        private const double BRIGHT_AVE_SPLIT_TRUE = 3;                  /**< 輝度値反転階調数 */
        private const double BRIGHT_AVE_SPLIT_FALSE = 1.5;               /**< 輝度値反転しない階調数 */

        /// <summary>
        /// Interval in milliseconds for tmMemory, whose Tick rewrites the memory text in the status
        /// bar.
        /// </summary>
        private const int TOTALMEMORY_UPDATE = 3000;

        /// <summary>
        /// Placeholder text for labels and fields that have no value yet.
        /// </summary>
        private const string DEF_STR = "---";

        /// <summary>
        /// CLS_LOG and CLS_SETUP are held as given. CLS_MASKDATA is the object Regist writes the
        /// result into. CLS_DATAINTENSITY is a clone made in the constructor, so brightness edits
        /// in this window change only the clone.
        /// </summary>
        private clsLog CLS_LOG;
        private clsSetup CLS_SETUP;
        private clsMaskData CLS_MASKDATA;
        private clsImagcsDataDispIntensitye CLS_DATAINTENSITY;
        private clsImageFunc m_cPictImage;

        /// <summary>
        /// Committed shapes are drawn in opaque gold. Previews use alpha 75: cyan when Reversal is
        /// on, a magenta tone otherwise (see fDrawShape).
        /// </summary>
        private Color COLOR_MASK = Color.FromArgb(255, Color.Gold);
        private Color COLOR_TEMP_TRUE = Color.FromArgb(75, Color.Cyan);
        private Color COLOR_TEMP_FALSE = Color.FromArgb(75, 255, 100, 255);

        /// <summary>デバッグモードフラグ</summary>
        private bool m_bDebug = false;

        /// <summary>
        /// Current zoom in percent (100 = 1:1), mirrored from MainScale100; the ratios from tbScale
        /// and ntbScale are computed against it. Starting m_iMainBeforeScale at -1 makes the first
        /// fSetMainScale call always push the value into the scale controls.
        /// </summary>
        private int m_iMainScale = 100;
        private int m_iMainBeforeScale = -1;

        /// <summary>
        /// Active tool. m_emBefMode is written only when Reset is chosen from the idle state.
        /// </summary>
        private emPaintMode m_emPaintMode = emPaintMode.None;
        private emPaintMode m_emBefMode = emPaintMode.None;
        /// <summary>
        /// Shown as Phase in the debug panel. btnDetail_Click raises it to 1 during a commit, and
        /// ntbDetShape_ValueChanged ignores edits unless it is 0.
        /// </summary>
        private int m_iModePhase = 0;
        /// <summary>
        /// Passed unchanged to the circle, square and polygon drawing calls.
        /// </summary>
        private int m_iDashPattarn = 0;
        /// <summary>
        /// Reversal flag for the shape drawing calls. It is copied from ckbDetReversal and cleared
        /// after each commit or cancel.
        /// </summary>
        private Boolean m_bDrawReversal = false;
        /// <summary>
        /// -1 means none, 0 the background, 1 the default mask and 2 the new mask (see
        /// pnlLayerMask_Click). Mouse drawing runs only when the value is above 0, so shapes are
        /// never drawn on the background.
        /// </summary>
        private int m_iActiveLayerPanel = -1;
        /// <summary>
        /// Number of mask layers. fSetImage sets it to 1, and btnNewLayer_Click allows a single
        /// step to 2.
        /// </summary>
        private int m_iMaskLayerNum = 0;

        /// <summary>
        /// Drag flags for the main view and the thumbnail. Each handler of one box returns early
        /// while the other box's flag is set, so only one drag runs at a time.
        /// </summary>
        private bool m_bMsCapMain = false;
        private bool m_bMsCapSub = false;
        /// <summary>
        /// Positions that drags measure their next step from: main-view panning moves by the
        /// difference to this point.
        /// </summary>
        private Point m_posMainLastMsPos = new Point();            /**< 前回マウスカーソル位置[メイン] */
        private Point m_posSubLastMsPos = new Point();             /**< 前回マウスカーソル位置[サムネイル] */

        /// <summary>
        /// Image dimensions supplied by the caller and handed unchanged to clsImageFunc.
        /// </summary>
        private ulong m_ulMainWidth  = 0;
        private ulong m_ulMainHeight = 0;

        /// <summary>
        /// Both buffers hold draw coordinates, that is image pixels plus MarginWidth/MarginHeight.
        /// The two-point buffer serves Line, Circle and Square; the list serves Pen and Polygon.
        /// </summary>
        private Point[] m_posDrawShape = new Point[2];              /**< Main上の直線の座標一時保存エリア */
        private List<Point> m_posDrawShapeArr = new List<Point>();  /**< Main上の直線の座標保存エリア */
        /// <summary>
        /// One hit box per editable vertex, rebuilt by fSetReEditRange each time a shape is drawn.
        /// A box index plus 1 is the vertex number kept in m_iReEditFlg, where 0 means no vertex is
        /// grabbed.
        /// </summary>
        private List<stMoveSquareArea> m_stMoveSquareArr = new List<stMoveSquareArea>();
                                                                    /**< Mainに描画した図形移動エリア */
        private int m_iReEditFlg = 0;                               /**< 図形修正[1～:移動対象点番号] */

        /// <summary>
        /// True while dgDetPoint_Set refills the grid, so the cell-change handlers do not write
        /// half-built rows back into m_posDrawShapeArr.
        /// </summary>
        private bool m_bInsert = false;
        /// <summary>
        /// Per-pixel value labels placed on pbxMain at maximum zoom. fSetIntensityLabel disposes
        /// and replaces them as a whole set.
        /// </summary>
        private Label[] my_lblIntensitys;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public fmPictEdit(clsLog cLog, 
                          clsSetup cSet, 
                          clsImagcsDataDispIntensitye cIntensity,
                          Bitmap bmp,
                          ulong ulMainWidth,
                          ulong ulMainHeight,
                          clsMaskData cMask, 
                          bool bDebug)
        {
            // The controls must exist before any step below touches them.
            InitializeComponent();
            CLS_LOG = cLog;
            CLS_SETUP = cSet;
            CLS_MASKDATA = cMask;
            // A clone, so values changed in the brightness panel stay inside this editor.
            CLS_DATAINTENSITY = (clsImagcsDataDispIntensitye)cIntensity.Clone();
            m_bDebug = bDebug;
            m_ulMainWidth  = ulMainWidth;
            m_ulMainHeight = ulMainHeight;

            // fSetImage reads CLS_MASKDATA and CLS_DATAINTENSITY, so the assignments above must
            // come first. With a null bitmap it returns without creating m_cPictImage.
            fSetImage(bmp);
            // fInit takes sizes and thumbnails from m_cPictImage and wires all event handlers, so
            // it has to follow fSetImage.
            fInit();
            this.StartPosition = FormStartPosition.CenterScreen;
            // Called directly because fInit has just resized pbxMain. This rebuilds the backing
            // bitmap and Graphics at the final size, recomputes the visible area and draws the
            // first frame.
            fmPictEdit_Resize(null, null);
            // Logs the opening and starts the memory timer.
            fLoad();

            GC.Collect();
        }

        /// <summary>
        /// Close前の処理
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void fmPictEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            string msg = "<<-- MaskEdit Close.";
            CLS_LOG.WriteOneLine(msg);
            // The timer is stopped before the references below are dropped.
            tmMemory.Enabled = false;

            CLS_LOG = null;
            CLS_SETUP = null;
            // Disposes the image helper and every PictureBox bitmap this window created. Each
            // reference is set to null after Dispose, so no later draw picks up a disposed image.
            m_cPictImage.Dispose();
            m_cPictImage = null;
            if (pbxMain.Image != null)
            {
                pbxMain.Image.Dispose();
                pbxMain.Image = null;
            }
            if (pbxSub.Image != null)
            {
                pbxSub.Image.Dispose();
                pbxSub.Image = null;
            }
            if (pbxLayerBack.Image != null)
            {
                pbxLayerBack.Image.Dispose();
                pbxLayerBack.Image = null;
            }
            if (pbxLayerDefMask.Image != null)
            {
                pbxLayerDefMask.Image.Dispose();
                pbxLayerDefMask.Image = null;
            }
            if (pbxLayerNewMask.Image != null)
            {
                pbxLayerNewMask.Image.Dispose();
                pbxLayerNewMask.Image = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Resize時の処理
        /// Status1L pbxMainをGraphicsに指定し直し
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void fmPictEdit_Resize(object sender, EventArgs e)
        {
            // Minimizing can shrink pbxMain to zero size, and a Bitmap cannot be created with a
            // zero dimension, so such resizes are skipped.
            if (pbxMain.Width <= 0 || pbxMain.Height <= 0)
            {
                return;
            }
            // The current transform is saved into m_MainMatrix before the old Graphics is
            // disposed. fDrawImage re-applies it to the new Graphics, so zoom and pan survive the
            // resize.
            if (m_cPictImage.m_MainGraphics != null)
            {
                m_cPictImage.m_MainMatrix = m_cPictImage.m_MainGraphics.Transform;
                m_cPictImage.m_MainGraphics.Dispose();
                m_cPictImage.m_MainGraphics = null;
            }

            // 再度メインPictureBoxイメージを作成
            Bitmap img = new Bitmap(pbxMain.Width, pbxMain.Height);
            // The previous backing bitmap is released before the new one takes its place.
            if (pbxMain.Image != null)
            {
                pbxMain.Image.Dispose();
                pbxMain.Image = null;
            }
            pbxMain.Image = img;
            // The helper draws through this Graphics, so it has to be rebound every time
            // pbxMain.Image is replaced.
            m_cPictImage.setGraphics(Graphics.FromImage(pbxMain.Image));

            // The steps run in this order: the helper needs the new visible size before pnlAction
            // is re-centered and the frame is redrawn, and the value labels come last because
            // their positions come from the helper's TopLeft.
            fSetMainSize();
            pnlActive_SetPos();

            fDrawImage();

            fSetIntensityValue();

        }

        /// <summary>
        /// 配置データ（元データ）を受信
        /// </summary>
        private void fSetImage(Bitmap bmp)
        {
            // Without a bitmap no helper is built and all of the layout below is skipped.
            if (bmp == null) return;

            // 画像処理クラス生成
            m_cPictImage = new clsImageFunc(bmp,
                                            m_ulMainWidth, 
                                            m_ulMainHeight,
                                            PBX_SUB_MAX_WIDTH, 
                                            PBX_SUB_MAX_HEIGHT, 
                                            CLS_MASKDATA.m_arrMaskData, 
                                            CLS_DATAINTENSITY.Reversal);

            // メインPictureBoxイメージを解放
            if (pbxMain.Image != null)
            {
                pbxMain.Image.Dispose();
                pbxMain.Image = null;
            }

            // 元画像の図形描画可能サイズより余白を計算し、TopLeftとする。
            double x = (m_cPictImage.MarginWidth  * m_cPictImage.MainScaleWidth);
            double y = (m_cPictImage.MarginHeight * m_cPictImage.MainScaleHeight);
            // 余白が計算できたら描画開始座標はずらしておく
            m_cPictImage.movePicture((int)(-x), (int)(-y));


            // サムネイルPictureBoxサイズ(表示可能エリア)を指定
            pbxSub.Width  = m_cPictImage.ThumbWidth;
            pbxSub.Height = m_cPictImage.ThumbHeight;

            // getThumbnailSize fills iLayerW and iLayerH for a 30 x 30 box, and the same size is
            // applied to all three layer previews.
            int iLayerW = 0;
            int iLayerH = 0;
            m_cPictImage.getThumbnailSize(PBX_LAYER_THUMB_WIDTH, PBX_LAYER_THUMB_HEIGHT, ref iLayerW, ref iLayerH);

            pbxLayerBack.Width = iLayerW;
            pbxLayerBack.Height = iLayerH;
            pbxLayerDefMask.Width = iLayerW;
            pbxLayerDefMask.Height = iLayerH;
            pbxLayerNewMask.Width = iLayerW;
            pbxLayerNewMask.Height = iLayerH;

            // Centers the previews vertically in their panels. With a 40-pixel panel and a
            // 30-pixel preview, the top is (40 - 30) / 2 = 5.
            pbxLayerBack.Top = (pnlLayerBack.Height - pbxLayerBack.Height) / 2;
            pbxLayerDefMask.Top = pbxLayerBack.Top;
            pbxLayerNewMask.Top = pbxLayerBack.Top;

            // Fixes the visible area and the navigator first, then copies the resulting zoom into
            // the scale controls.
            fSetMainSize();
            fSetMainScale();

            // Starts with one mask layer, the default one, selected and highlighted.
            m_iMaskLayerNum = 1;
            m_iActiveLayerPanel = 1;
            fSetActiveLayerPanel();
        }

        /// <summary>
        /// 輝度値調整データを取得
        /// </summary>
        private void fSetBrightData()
        {
            // 調整値を取得する
            CLS_DATAINTENSITY.MinValue    = (Int64)ntbB_Low.Value;
            // Copies the panel inputs into the cloned intensity data. The casts from decimal
            // truncate toward zero, so 12.7 would become 12.
            CLS_DATAINTENSITY.MaxValue    = (Int64)ntbB_High.Value;
            CLS_DATAINTENSITY.AveValue    = (Int64)ntbB_Ave.Value;
            CLS_DATAINTENSITY.BrightScale = (double)ntbB_Bright.Value;

            // Reversal is read here; makeBitmap and the value-label colors both depend on it.
            CLS_DATAINTENSITY.Reversal = ckbBrightReversal.Checked;
        }

        /// <summary>
        /// 輝度値調整画像設定
        /// </summary>
        private void fDrawBrightChange()
        {
            // コントロールをロックしておく
            fLockCtrlEnable(false);

            // The "Drawing..." panel is shown only if it is hidden, and the Refresh below paints
            // it before the blocking bitmap build starts.
            if (pnlAction.Visible.Equals(false))
            {
                pnlAction_Show(true);
            }

            this.Refresh();
            // BeginUpdate and EndUpdate bracket the rebuild. Both exit paths below call EndUpdate
            // and re-enable the controls.
            clsGuiUtil.BeginUpdate(this);

            Bitmap bmp = null;
            // If the bitmap cannot be built this unlocks the controls, hides the "Drawing..."
            // panel and returns early.
            if (!CLS_DATAINTENSITY.makeBitmap(m_cPictImage.MainWidth, m_cPictImage.MainHeight,
                                              m_cPictImage.BackWidth, m_cPictImage.BackHeight, ref bmp))
            {
                clsGuiUtil.EndUpdate(this);
                fLockCtrlEnable(true);
                pnlAction_Show(false);
                return;
            }

            // On success the rebuilt image replaces the helper's original. The main view,
            // navigator, value labels and background preview (panel 0) are then redrawn from it.
            m_cPictImage.ChangeOriginalBitmap(bmp, CLS_DATAINTENSITY.Reversal);
            fDrawImage();
            fDrawSubArea();
            fSetIntensityValue();
            fDrawLayerThumb(0);

            clsGuiUtil.EndUpdate(this);
            fLockCtrlEnable(true);
            if (pnlAction.Visible.Equals(true))
            {
                pnlAction_Show(false);
            }
            this.Refresh();
        }

        /// <summary>
        /// エラー共通処理
        /// </summary>
        private void fErrorHandle(string[] arrErr)
        {
            // Both overloads always write to the log; the console echo happens only in debug mode.
            CLS_LOG.Write(arrErr);
            if (m_bDebug == true)
            {
                for (int i = 0; i < arrErr.Length; i++)
                {
                    Console.WriteLine(arrErr[i]);
                }
            }
        }
        //OverLoad
        private void fErrorHandle(string sErr)
        {
            CLS_LOG.WriteOneLine(sErr);
            if (m_bDebug == true)
            {
                Console.WriteLine(sErr);
            }
        }

        #region 画像表示系
        /// <summary>
        /// 有効なレイヤー番号を取得する
        /// </summary>
        private int fGetEnableLayer()
        {
            // Builds a bit mask: bit 1 for the default mask and bit 2 for the new mask. Both
            // checked gives 3 and none gives 0. The background checkbox is not part of it. The
            // same mask goes to the helper for display and to getMaskData on Regist.
            int iEnable = 0;
            if (ckbLayerDefMask.Checked)
            {
                iEnable++;
            }
            if (ckbLayerNewMask.Checked)
            {
                iEnable += 2;
            }

            return iEnable;
        }

        /// <summary>
        /// pbxMainに画像描画
        /// </summary>
        private void fDrawImage()
        {
            // The helper composes its bitmap from the layers flagged in the mask, so the mask is
            // refreshed before every compose.
            m_cPictImage.EnableLayer = fGetEnableLayer();
            Bitmap bmp = m_cPictImage.MainBitmap();
            if (bmp == null)
            {
                return;
            }

            try
            {
                // Re-applies the transform saved by fmPictEdit_Resize. It stays null until a
                // resize finds an existing Graphics.
                if (m_cPictImage.m_MainMatrix != null)
                {
                    m_cPictImage.m_MainGraphics.Transform = m_cPictImage.m_MainMatrix;
                }
                // Clears to the box background so areas outside the image do not keep pixels from
                // the previous frame.
                m_cPictImage.m_MainGraphics.Clear(pbxMain.BackColor);

                m_cPictImage.m_MainGraphics.DrawImage(bmp, 0, 0);

                pbxMain.Refresh();
            }
            catch (Exception err)
            {
                // Drawing errors are shown to the user and logged instead of escaping the event
                // handler.
                string sErr = "fDrawImage: " + err.Message;
                clsCommonUtil.showMsg(sErr);
                fErrorHandle(sErr);
            }
        }

        /// <summary>
        /// pbxMainにbitmap描画
        /// Refreshしない
        /// </summary>
        private void fDrawImageThreading()
        {
            // Same composition as fDrawImage, but without pbxMain.Refresh; the caller must
            // repaint, for example through pbxMain_Refresh.
            m_cPictImage.EnableLayer = fGetEnableLayer();
            Bitmap bmp = m_cPictImage.MainBitmap();
            if (bmp == null)
            {
                return;
            }

            try
            {
                if (m_cPictImage.m_MainMatrix != null)
                {
                    m_cPictImage.m_MainGraphics.Transform = m_cPictImage.m_MainMatrix;
                }
                m_cPictImage.m_MainGraphics.Clear(pbxMain.BackColor);

                m_cPictImage.m_MainGraphics.DrawImage(bmp, 0, 0);
            }
            catch (Exception err)
            {
                string sErr = "fDrawImageThreading: " + err.Message;
                clsCommonUtil.showMsg(sErr);
                fErrorHandle(sErr);
            }
        }

        /// <summary>
        /// Repaints pbxMain, the step that fDrawImageThreading leaves to its caller.
        /// </summary>
        public void pbxMain_Refresh()
        {
            this.pbxMain.Refresh();
        }


        /// <summary>
        /// pbxMainを再表示(描画属性リセット）
        /// </summary>
        private void fDrawReset()
        {
            // Reset確認
            string sMsg = "Do you reset the work until now?" + "\r\n";
            // Any answer other than Yes leaves the drawings as they are and returns the tool to
            // None.
            DialogResult result = clsCommonUtil.showMsg(sMsg, clsCommonUtil.MSG_TYPE.Caution);
            if (result != System.Windows.Forms.DialogResult.Yes)
            {
                m_emPaintMode = emPaintMode.None;
                pbxTool_SetMode(m_emPaintMode);
                return;
            }

            // After the helper resets its layers, only the previews of layers currently enabled in
            // fGetEnableLayer's bit mask are redrawn.
            m_cPictImage.drawReset();
            fDrawImage();

            int iLayer = fGetEnableLayer();
            if ((iLayer & 1) > 0)
            {
                fDrawLayerThumb(1);
            }
            if ((iLayer & 2) > 0)
            {
                fDrawLayerThumb(2);
            }

            // pbxTool_SetMode calls fDrawReset while the mode field is Reset. Setting the field to
            // None before calling it again keeps that call from reopening the dialog.
            m_emPaintMode = emPaintMode.None;
            pbxTool_SetMode(m_emPaintMode);
        }

        /// <summary>
        /// 設定された座標を使って計算して描画バッファに格納。図形または直線を描画
        /// </summary>
        /// <param name="bDecision">確定描画か判定</param>
        /// <param name="bErase">選択範囲を消去しているか判定</param>
        private void fDrawShape(bool bDecision, bool bErase)
        {
            // bDecision selects the opaque commit color. Otherwise the preview color follows the
            // current Reversal setting.
            Color crLine = Color.Empty;
            if (bDecision)
            {
                crLine = COLOR_MASK;
            }
            else
            {
                if (CLS_DATAINTENSITY.Reversal)
                {
                    crLine = COLOR_TEMP_TRUE;
                }
                else
                {
                    crLine = COLOR_TEMP_FALSE;
                }
            }

            m_cPictImage.EnableLayer = fGetEnableLayer();
            // drawArrangement returns the working bitmap for the active layer. Each case draws on
            // it and returns the bitmap to pass on, and drawPostProcess receives the result
            // together with the layer number and the commit flag.
            Bitmap bmp = m_cPictImage.drawArrangement(m_iActiveLayerPanel, bDecision);
            switch (m_emPaintMode)
            {
                case emPaintMode.Pen:
                    bmp = m_cPictImage.drawPoint(crLine, m_posDrawShapeArr.ToArray(), bDecision, bErase, bmp);
                    break;
                case emPaintMode.Line:
                    // Every shape case except Pen also rebuilds the vertex hit boxes from the
                    // coordinates just drawn, so a later mouse press can grab a vertex.
                    bmp = m_cPictImage.drawLine(crLine, m_posDrawShape[0], m_posDrawShape[1], bDecision, bErase, bmp);
                    fSetReEditRange(m_posDrawShape);
                    break;
                case emPaintMode.Circle:
                    bmp = m_cPictImage.drawCircleFrame(crLine, 
                                                       m_posDrawShape[0], 
                                                       m_posDrawShape[1], 
                                                       2, 
                                                       m_bDrawReversal, 
                                                       m_iDashPattarn, 
                                                       bDecision, 
                                                       bErase, 
                                                       bmp);
                    // A circle is edited through the four corners of its bounding rectangle, the
                    // same way as a square.
                    fSetReEditSquareRange(m_posDrawShape[0], m_posDrawShape[1]);
                    break;
                case emPaintMode.Square:
                    bmp = m_cPictImage.drawSquare(crLine,
                                                  m_posDrawShape[0], 
                                                  m_posDrawShape[1], 
                                                  m_bDrawReversal, 
                                                  m_iDashPattarn, 
                                                  bDecision, 
                                                  bErase, 
                                                  bmp);
                    fSetReEditSquareRange(m_posDrawShape[0], m_posDrawShape[1]);
                    break;
                case emPaintMode.Polygon:
                    bmp = m_cPictImage.drawPolygon(crLine, 
                                                   m_posDrawShapeArr.ToArray(), 
                                                   m_bDrawReversal, 
                                                   m_iDashPattarn, 
                                                   bDecision,
                                                   bErase,
                                                   bmp);
                    fSetReEditRange(m_posDrawShapeArr.ToArray());
                    break;

                // None and Bright draw nothing, but the arranged bitmap is still handed to
                // drawPostProcess.
                case emPaintMode.None:
                case emPaintMode.Bright:
                    break;
            }
            m_cPictImage.drawPostProcess(m_iActiveLayerPanel, bDecision, bmp);
        }

        /// <summary>
        /// 矩形図形移動時の数値範囲を保存
        /// </summary>
        private void fSetReEditSquareRange(Point pos1, Point pos2)
        {
            // Corners are ordered top-left, top-right, bottom-left, bottom-right, taking pos1 as
            // the start corner. The vertex number k+1 from this order is later cast to emDirection
            // by the square and circle drag code. For example, (10,20) and (50,60) give (10,20),
            // (50,20), (10,60), (50,60).
            Point[] posArr = new Point[4];
            posArr[0] = new Point(pos1.X, pos1.Y);
            posArr[1] = new Point(pos2.X, pos1.Y);
            posArr[2] = new Point(pos1.X, pos2.Y);
            posArr[3] = new Point(pos2.X, pos2.Y);
            fSetReEditRange(posArr);
        }

        /// <summary>
        /// 描画図形移動時の数値範囲を保存
        /// </summary>
        private void fSetReEditRange(Point[] posArr)
        {
            string sMsg = "";

            // Replaces all earlier boxes. Each vertex gets a square of half-width SUB_FRAME around
            // it, so with SUB_FRAME = s the vertex (100,50) yields the box (100-s, 50-s) to
            // (100+s, 50+s).
            m_stMoveSquareArr.Clear();
            for (int k = 0; k < posArr.Length; k++)
            {
                int iX1 = posArr[k].X - m_cPictImage.SUB_FRAME;
                int iY1 = posArr[k].Y - m_cPictImage.SUB_FRAME;
                int iX2 = posArr[k].X + m_cPictImage.SUB_FRAME;
                int iY2 = posArr[k].Y + m_cPictImage.SUB_FRAME;

                stMoveSquareArea stRange = new stMoveSquareArea(iX1, iY1, iX2, iY2);
                m_stMoveSquareArr.Add(stRange);

                // Each box's corners are written to the console.
                sMsg = "[" + k.ToString() + "] TopLeft X: " + stRange.pTopLeft.X.ToString() + " Y: " + stRange.pTopLeft.Y.ToString();
                sMsg = sMsg + " ButtomRight X: " + stRange.pButtomRight.X.ToString() + " Y: " + stRange.pButtomRight.Y.ToString();

                Console.WriteLine(sMsg);
            }
        }

        /// <summary>
        /// 描画図形再修正位置チェック
        /// </summary>
        private int fChkReEditRange(int iMsX, int iMsY)
        {
            int iIdx = 0;
            // Mouse positions arrive as image pixels while the boxes are in draw coordinates, so
            // the margin is added first.
            int iWidth  = iMsX + (int)m_cPictImage.MarginWidth;
            int iHeight = iMsY + (int)m_cPictImage.MarginHeight;
            // Boxes are half-open: the left and top edges are inside, the right and bottom edges
            // are not. They are searched in order, so where boxes overlap the lower-numbered
            // vertex wins. The result is 1-based, and 0 means no vertex was hit.
            for (int k = 0; k < m_stMoveSquareArr.Count; k++)
            {
                if (iWidth >= m_stMoveSquareArr[k].pTopLeft.X)
                {
                    if (iWidth < m_stMoveSquareArr[k].pButtomRight.X)
                    {
                        if (iHeight >= m_stMoveSquareArr[k].pTopLeft.Y)
                        {
                            if (iHeight < m_stMoveSquareArr[k].pButtomRight.Y)
                            {
                                iIdx = k + 1;
                                break;                                
                            }
                        }
                    }
                }
            }
            // The hit vertex number is also shown in the debug panel.
            lblReEditVertex.Text = iIdx.ToString();
            return iIdx;
        }

        /// <summary>
        /// 描画ベースのチェック
        /// </summary>
        /// <param name="retErr">エラー内容</param>
        /// <returns></returns>
        private bool fChkDrawBase(ref string retErr)
        {
            bool bRet = true;
            retErr = "";        //空のエラー
            // Rejects a range whose MAX is below its MIN; equal values pass.
            if (ntbB_High.Value < ntbB_Low.Value)
            {
                retErr = "";        //空のエラー
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// pbxSubに画像描画
        /// </summary>
        private void fDrawSubArea()
        {
            if (m_cPictImage.ThumbBitmap == null)
            {
                return;
            }

            try
            {
                // The helper first marks the currently visible area on its thumbnail, then that
                // bitmap replaces the one shown in pbxSub.
                m_cPictImage.setThumbShowArea();
                if (pbxSub.Image != null)
                {
                    pbxSub.Image.Dispose();
                    pbxSub.Image = null;
                }

                pbxSub.Image = m_cPictImage.ThumbBitmap;
                pbxSub.Refresh();
            }
            catch (Exception err)
            {
                string sErr = "PbxSubErr: " + err.Message;
                clsCommonUtil.showMsg(sErr);
                fErrorHandle(sErr);
            }
        }

        /// <summary>
        /// レイヤーパネルに画像描画
        /// </summary>
        private void fDrawLayerThumb(int iPanelNo)
        {
            PictureBox pbx = null;
            Bitmap bmp = null;
            // Panel 0 shows the original image; panels 1 and 2 show the drawn contents of the two
            // mask layers. Each is scaled to the preview box size.
            if (iPanelNo == 0)
            {
                pbx = pbxLayerBack;
                bmp = m_cPictImage.getThumbnailOrgBitmap(pbx.Width, pbx.Height);
            }
            else if (iPanelNo == 1)
            {
                pbx = pbxLayerDefMask;
                bmp = m_cPictImage.getThumbnailDrawBitmap(iPanelNo, pbx.Width, pbx.Height);
            }
            else if (iPanelNo == 2)
            {
                pbx = pbxLayerNewMask;
                bmp = m_cPictImage.getThumbnailDrawBitmap(iPanelNo, pbx.Width, pbx.Height);
            }

            // The previous preview bitmap is disposed before the new one is assigned.
            if (pbx.Image != null)
            {
                pbx.Image.Dispose();
                pbx.Image = null;
            }
            pbx.Image = bmp;
            pbx.Refresh();
            pbx = null;
        }

        /// <summary>
        /// 画面上のDatagridViewの値を描画座標配列に反映
        /// </summary>
        private void fSetArrPosShapeToDG()
        {
            // Walks the grid rows and writes each edited X/Y back into m_posDrawShapeArr. Column 0
            // holds the 1-based vertex number, and a row with an unreadable, zero or too large
            // number stops the whole pass. dgDetPoint_Set writes number k+1 into row k, so the row
            // index used below addresses that same vertex.
            for (int i = 0; i < dgDetPoint.Rows.Count; i++) 
            {                
                // ID部
                string sIDValue = dgDetPoint[0, i].Value.ToString();
                int iID = 0;
                if (!int.TryParse(sIDValue, out iID))
                {
                    Console.WriteLine("Func: [fSetArrAnalysisListToDG] Err: ID None.");
                    return;
                }
                if (iID == 0)
                {
                    Console.WriteLine("Func: [fSetArrAnalysisListToDG] Err: ID None.");
                    return;
                }
                if (iID > m_posDrawShapeArr.Count)
                {
                    Console.WriteLine("Func: [fSetArrAnalysisListToDG] Err: ID None.");
                    return;
                }
                // Starts from the stored point, so a row whose X or Y does not parse keeps its old
                // position.
                Point pos = m_posDrawShapeArr[iID - 1];

                // 座標部
                int iPosX = 0;
                int iPosY = 0;
                if (int.TryParse(dgDetPoint[1, i].Value.ToString(), out iPosX) &&
                    int.TryParse(dgDetPoint[2, i].Value.ToString(), out iPosY))
                {
                    // The grid shows values without the margin, so the margin is added back. With
                    // margins 20 and 10, for example, a row reading 5, 7 becomes draw point (25,
                    // 17).
                    pos = new Point(iPosX + (int)m_cPictImage.MarginWidth, iPosY + (int)m_cPictImage.MarginHeight);
                }
                // Replaces the element in place, keeping the list's length and order.
                m_posDrawShapeArr.RemoveAt(i);
                m_posDrawShapeArr.Insert(i, pos);
            }
        }

        /// <summary>
        /// Panelとゲージのコントロール順番をPanel上とする
        /// </summary>
        private void fSetCtrlZOrder()
        {
            // Each BringToFront places a control above all earlier ones, so the later calls win:
            // the status strip ends up on top, and pnlAction sits above pbxMain, over which it is
            // centered while drawing.
            this.pnlImgInfo.BringToFront();
            this.pnlDataInfo.BringToFront();
            this.pbxMain.BringToFront();
            this.pbxSub.BringToFront();
            this.pnlScale.BringToFront();
            this.pnlDetail.BringToFront();
            this.pnlLayer.BringToFront();
            this.pnlDebug.BringToFront();
            this.pnlBright.BringToFront();
            this.pnlAction.BringToFront();
            this.sttStatus.BringToFront();
        }
        /// <summary>
        /// 操作順番を見やすいコントロールの順とする
        /// </summary>
        private void fSetCtrlTabIndex()
        {
            // Tab order is numbered from 0 separately inside each container: the top-level
            // controls, then the brightness panel, the scale panel, the detail panel, the layer
            // panel and the shape group.
            int iStep = 0;
            this.grpTool.TabIndex = iStep++;
            this.pnlBright.TabIndex = iStep++;
            this.pnlScale.TabIndex = iStep++;
            this.pnlDetail.TabIndex = iStep++;
            this.pnlLayer.TabIndex = iStep++;
            this.btnRegist.TabIndex = iStep++;
            this.btnCancel.TabIndex = iStep++;

            iStep = 0;
            this.ntbB_High.TabIndex = iStep++;
            this.ntbB_Low.TabIndex = iStep++;
            this.ntbB_Ave.TabIndex = iStep++;
            this.ntbB_Bright.TabIndex = iStep++;
            this.ckbBrightReversal.TabIndex = iStep++;
            this.btnB_Reset.TabIndex = iStep++;
            this.btnB_Draw.TabIndex = iStep++;
            this.btnB_Cancel.TabIndex = iStep++;

            iStep = 0;
            this.tbScale.TabIndex = iStep++;
            this.ntbScale.TabIndex = iStep++;

            iStep = 0;
            this.grpDetShape.TabIndex = iStep++;
            this.grpDetPoint.TabIndex = iStep++;
            this.ckbDetReversal.TabIndex = iStep++;
            this.btnDetErase.TabIndex = iStep++;
            this.btnDetEnter.TabIndex = iStep++;
            this.btnDetCancel.TabIndex = iStep++;

            iStep = 0;
            this.pnlLayerNewMask.TabIndex = iStep++;
            this.pnlLayerDefMask.TabIndex = iStep++;
            this.pnlLayerBack.TabIndex = iStep++;
            this.btnNewLayer.TabIndex = iStep++;

            iStep = 0;
            this.ntbStartX.TabIndex = iStep++;
            this.ntbStartY.TabIndex = iStep++;
            this.ntbLastX.TabIndex = iStep++;
            this.ntbLastY.TabIndex = iStep++;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void fInit()
        {
            // Must run after fSetImage, because the sizes and thumbnails below come from
            // m_cPictImage.
            fSetCtrlZOrder();
            fSetCtrlTabIndex();
            //FORM表示するべくイベントを割り振る
            fInitEvent();//イベント初期化

            this.Width = FORM_WIDTH;
            this.Height = FORM_HEIGHT;
            // The title gets the file name of the first loaded image entry.
            this.Text = this.Text + " [" + ((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).FileName + "]";
            if (m_bDebug)
            {
                this.Text = this.Text + " - DEBUG Mode";
            }

            // From here on, controls are placed relative to the fixed 1280 x 720 window and
            // anchored so later resizes keep these distances. For example, grpTool spans from its
            // left edge to 25 pixels short of the right edge.
            this.grpTool.Width = this.Width - (this.grpTool.Left + 25);
            this.grpTool.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.pbxToolReset.Left = this.grpTool.Width - (this.pbxToolReset.Width + 15);
            this.pbxToolReset.Anchor = AnchorStyles.Right;

            this.pbxSub.Left = this.Width - (this.pbxSub.Width + 25);
            this.pbxSub.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.Left = this.Width - (this.btnCancel.Width + 25);
            // Cancel sits above the status strip with a 50-pixel gap, the value of
            // PBX_MAIN_MIN_SCALE.
            this.btnCancel.Top = this.Height - (this.sttStatus.Height + PBX_MAIN_MIN_SCALE + this.btnCancel.Height);
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));

            // Regist is placed directly left of Cancel, on the same row.
            this.btnRegist.Left = this.btnCancel.Left - (this.btnRegist.Width);
            this.btnRegist.Top = this.btnCancel.Top;
            this.btnRegist.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));

            this.pnlDetail.Width = PANEL_DETAIL_WIDTH;
            this.pnlDetail.Height = PANEL_DETAIL_HEIGHT;
            this.pnlDetail.Top = this.pbxSub.Top + this.pbxSub.Height + 7;
            this.pnlDetail.Left = this.Width - (this.pbxSub.Width + 25);
            this.pnlDetail.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));

            this.pnlImgInfo.Top = this.Height - (this.sttStatus.Height + 40 + this.pnlImgInfo.Height);
            // 255 - 30 = 225 pixels are kept on the right for the thumbnail column. pbxMain's
            // width below uses the same figure, so at the 1280 width it gets 1055.
            this.pnlImgInfo.Left = this.Width - (255 - 30 + this.pnlImgInfo.Width);
            this.pnlImgInfo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));

            this.pnlScale.Top = this.Height - (this.sttStatus.Height + 40 + this.pnlScale.Height);
            this.pnlScale.Left = this.pnlImgInfo.Left - (this.pnlScale.Width + 30);
            this.pnlScale.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));

            this.pnlDataInfo.Top = this.Height - (this.sttStatus.Height + 40 + this.pnlDataInfo.Height);
            this.pnlDataInfo.Left = this.pbxMain.Left;
            this.pnlDataInfo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));

            this.pbxMain.Width = this.Width - (255 - 30);
            // pbxMain fills the space from its top down to 40 pixels plus the scale panel's height
            // above the status strip, and is anchored on all sides so it grows with the window.
            this.pbxMain.Height = this.Height - (this.sttStatus.Height + 40 + this.pnlScale.Height + this.pbxMain.Top);
            this.pbxMain.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));

            this.pnlLayer.Top = this.btnCancel.Top - (this.pnlLayer.Height + 2);
            this.pnlLayer.Left = this.Width - (this.pnlLayer.Width + 25);
            this.pnlLayer.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));


            this.pnlBright.Top = this.grpTool.Top + this.grpTool.Height;
            this.pnlBright.Left = 1;
            // The brightness inputs accept any 64-bit value (Bright from 0) so that ntbBright_Set
            // can load whatever the intensity data holds. NumericUpDown throws when a value lies
            // outside Minimum..Maximum, and the designer left these inputs at the default range.
            this.ntbB_High.Maximum = long.MaxValue;
            this.ntbB_High.Minimum = long.MinValue;
            this.ntbB_Low.Maximum = long.MaxValue;
            this.ntbB_Low.Minimum = long.MinValue;
            this.ntbB_Ave.Maximum = long.MaxValue;
            this.ntbB_Ave.Minimum = long.MinValue;
            this.ntbB_Bright.Maximum = long.MaxValue;
            this.ntbB_Bright.Minimum = 0;
            ntbBright_Set();
            // The checkbox starts from the cloned data's Reversal flag.
            this.ckbBrightReversal.Checked = CLS_DATAINTENSITY.Reversal;

            this.pnlAction.Visible = false;

            this.pnlDebug.Top = this.Height - (this.sttStatus.Height + 70 + this.pnlDebug.Height);
            this.pnlDebug.Left = this.pbxMain.Left;
            this.pnlDebug.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));

            // Both scale controls share the range 50..7000 percent, and tbScale draws a tick every
            // 50.
            this.ntbScale.Minimum = PBX_MAIN_MIN_SCALE;
            this.ntbScale.Maximum = PBX_MAIN_MAX_SCALE;
            this.ntbScale.DecimalPlaces = 0;

            this.tbScale.Minimum = PBX_MAIN_MIN_SCALE;
            this.tbScale.Maximum = PBX_MAIN_MAX_SCALE;
            this.tbScale.TickFrequency = PBX_MAIN_MIN_SCALE;

            // メインPictureBoxイメージを作成
            Bitmap img = new Bitmap(pbxMain.Width, pbxMain.Height);
            if (pbxMain.Image != null)
            {
                pbxMain.Image.Dispose();
                pbxMain.Image = null;
            }
            // The first backing bitmap and Graphics for pbxMain. fmPictEdit_Resize, which the
            // constructor calls next, replaces them at the final size.
            pbxMain.Image = img;
            m_cPictImage.m_MainGraphics = Graphics.FromImage(pbxMain.Image);

            // The shape coordinate boxes get an unbounded range, so negative or very large
            // coordinates from a drag outside the image can still be shown.
            this.ntbStartX.Minimum = decimal.MinValue;
            this.ntbStartX.Maximum = decimal.MaxValue;
            this.ntbStartX.DecimalPlaces = 0;
            this.ntbStartX.Value = 0;

            this.ntbStartY.Minimum = decimal.MinValue;
            this.ntbStartY.Maximum = decimal.MaxValue;
            this.ntbStartY.DecimalPlaces = 0;
            this.ntbStartY.Value = 0;

            this.ntbLastX.Minimum = decimal.MinValue;
            this.ntbLastX.Maximum = decimal.MaxValue;
            this.ntbLastX.DecimalPlaces = 0;
            this.ntbLastX.Value = 0;

            this.ntbLastY.Minimum = decimal.MinValue;
            this.ntbLastY.Maximum = decimal.MaxValue;
            this.ntbLastY.DecimalPlaces = 0;
            this.ntbLastY.Value = 0;

            // The detail panel and both groups start hidden and disabled; pbxTool_SetMode and
            // grpDetail_SetMode show them per tool. Both groups share the same top-left spot
            // because only one is visible at a time.
            this.pnlDetail.Visible = false;
            this.pnlDetail.Enabled = false;
            this.grpDetShape.Enabled = false;
            this.grpDetShape.Visible = false;
            this.grpDetPoint.Enabled = false;
            this.grpDetPoint.Visible = false;
            this.grpDetShape.Top = 5;
            this.grpDetShape.Left = 5;
            this.grpDetPoint.Top = 5;
            this.grpDetPoint.Left = 5;

            // Tooltips appear after one second of hovering and stay up for up to ten seconds.
            ttip_pbx.InitialDelay = 1000;
            ttip_pbx.ReshowDelay = 1000;
            ttip_pbx.AutoPopDelay = 10000;
            ttip_pbx.ShowAlways = true;
            ttip_pbx.SetToolTip(pbxToolBright, "Bright");
            ttip_pbx.SetToolTip(pbxToolPen, "Dot");
            ttip_pbx.SetToolTip(pbxToolLine, "Line");
            ttip_pbx.SetToolTip(pbxToolCircle, "Circle");
            ttip_pbx.SetToolTip(pbxToolSquare, "Square");
            ttip_pbx.SetToolTip(pbxToolPolygon, "Polygon");
            ttip_pbx.SetToolTip(pbxToolReset, "All Reset");
            ttip_pbx.SetToolTip(btnNewLayer, "New Layer");

            //描画ツールボタンを初期化
            m_emPaintMode = emPaintMode.None;
            // Puts every tool button in the unselected look and hides both tool panels.
            pbxTool_SetMode(m_emPaintMode);

            this.lblMainPos.Text = "---, ---";
            this.lblSubPos.Text = "---, ---";
            this.lblActPos.Text = "[X=---, Y=---]";
            this.lblDataIntensity.Text = DEF_STR;

            this.fSetBrightInfo();

            lblScaleCenter.Text = DEF_STR;
            lblReEditVertex.Text = DEF_STR;
            // Shows the source size in pixels, for example "640 x 480".
            lblOrgSize.Text = m_cPictImage.MainWidth.ToString() + " x " + m_cPictImage.MainHeight.ToString();

            // The background and default-mask previews are drawn now. The new-mask preview waits
            // until btnNewLayer_Click creates that layer.
            fDrawLayerThumb(0);
            fDrawLayerThumb(1);

            // The background stays checked and locked. The default mask starts visible and can be
            // toggled. The new-mask checkbox and panel stay disabled until a second layer exists.
            ckbLayerBack.Checked = true;
            ckbLayerBack.Enabled = false;
            ckbLayerDefMask.Checked = true;
            ckbLayerDefMask.Enabled = true;
            ckbLayerNewMask.Checked = false;
            ckbLayerNewMask.Enabled = false;
            this.pnlLayerNewMask.Visible = false;
            this.pnlLayerNewMask.Enabled = false;

            ckbDetReversal.Checked = false;

            // The debug panel and the memory text appear only in debug mode.
            this.pnlDebug.Visible = m_bDebug;
            this.tmMemory.Interval = TOTALMEMORY_UPDATE;

            fSetStatuslbl("");
            fSetTotalMem(DEF_STR);

            // The shape buffers start empty.
            m_posDrawShapeArr.Clear();
            m_stMoveSquareArr.Clear();
        }

        /// <summary>
        /// イベント初期化
        /// </summary>
        private void fInitEvent()
        {
            // Handlers are attached here instead of in the designer file, and fInit calls this
            // once, so each handler is attached once. All seven tool icons share the same click,
            // leave and hover handlers, which tell the buttons apart by control name.
            pbxMain.MouseWheel += new MouseEventHandler(pbxMain_MouseWheel);
            pbxSub.MouseWheel += new MouseEventHandler(pbxSub_MouseWheel);

            //描画ツールとCancel,RegistButtonイベント
            pbxToolBright.MouseClick += new MouseEventHandler(pbxTool_MouseClick);
            pbxToolBright.MouseLeave += new EventHandler(pbxTool_MouseLeave);
            pbxToolBright.MouseHover += new EventHandler(pbxTool_MouseHover);
            pbxToolReset.MouseClick += new MouseEventHandler(pbxTool_MouseClick);
            pbxToolReset.MouseLeave += new EventHandler(pbxTool_MouseLeave);
            pbxToolReset.MouseHover += new EventHandler(pbxTool_MouseHover);
            pbxToolSquare.MouseClick += new MouseEventHandler(pbxTool_MouseClick);
            pbxToolSquare.MouseLeave += new EventHandler(pbxTool_MouseLeave);
            pbxToolSquare.MouseHover += new EventHandler(pbxTool_MouseHover);
            pbxToolPolygon.MouseClick += new MouseEventHandler(pbxTool_MouseClick);
            pbxToolPolygon.MouseLeave += new EventHandler(pbxTool_MouseLeave);
            pbxToolPolygon.MouseHover += new EventHandler(pbxTool_MouseHover);
            pbxToolCircle.MouseClick += new MouseEventHandler(pbxTool_MouseClick);
            pbxToolCircle.MouseLeave += new EventHandler(pbxTool_MouseLeave);
            pbxToolCircle.MouseHover += new EventHandler(pbxTool_MouseHover);
            pbxToolLine.MouseClick += new MouseEventHandler(pbxTool_MouseClick);
            pbxToolLine.MouseLeave += new EventHandler(pbxTool_MouseLeave);
            pbxToolLine.MouseHover += new EventHandler(pbxTool_MouseHover);
            pbxToolPen.MouseClick += new MouseEventHandler(pbxTool_MouseClick);
            pbxToolPen.MouseLeave += new EventHandler(pbxTool_MouseLeave);
            pbxToolPen.MouseHover += new EventHandler(pbxTool_MouseHover);

            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnRegist.Click += new EventHandler(btnRegist_Click);

            tmMemory.Tick += new EventHandler(tmMemory_Tick);

            ntbScale.Enter += new EventHandler(clsGuiUtil.control_Enter);

            this.ckbDetReversal.CheckedChanged += new EventHandler(ckbDetReversal_CheckedChanged);
            // Erase and Apply both go to btnDetail_Click, which chooses erase or commit from the
            // sender's name.
            this.btnDetErase.Click += new EventHandler(btnDetail_Click);

            this.dgDetPoint.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgDetPoint_CellBeginEdit);
            this.dgDetPoint.CellEndEdit += new DataGridViewCellEventHandler(dgDetPoint_CellEndEdit);
            this.dgDetPoint.CellFormatting += new DataGridViewCellFormattingEventHandler(dgDetPoint_CellFormatting);
            this.dgDetPoint.CellParsing += new DataGridViewCellParsingEventHandler(dgDetPoint_CellParsing);
            this.dgDetPoint.CellValueChanged += new DataGridViewCellEventHandler(dgDetPoint_CellValueChanged);
            this.dgDetPoint.CurrentCellDirtyStateChanged += new EventHandler(dgDetPoint_CurrentCellDirtyStateChanged);
            this.dgDetPoint.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgDetPoint_EditingControlShowing);

            // The shape boxes subscribe to ValueChanged only while focused (see
            // ntbDetShape_Enter/Leave). Code that sets their values, as lblDetShape_SetValue does,
            // therefore redraws the shape only if one of the boxes has focus.
            ntbLastY.Enter += new EventHandler(ntbDetShape_Enter);
            ntbLastY.Leave += new EventHandler(ntbDetShape_Leave);
            ntbLastX.Enter += new EventHandler(ntbDetShape_Enter);
            ntbLastX.Leave += new EventHandler(ntbDetShape_Leave);
            ntbStartY.Enter += new EventHandler(ntbDetShape_Enter);
            ntbStartY.Leave += new EventHandler(ntbDetShape_Leave);
            ntbStartX.Enter += new EventHandler(ntbDetShape_Enter);
            ntbStartX.Leave += new EventHandler(ntbDetShape_Leave);

            this.btnDetCancel.Click += new EventHandler(btnDetCancel_Click);
            this.btnDetEnter.Click += new EventHandler(btnDetail_Click);

            this.btnNewLayer.Click += new EventHandler(btnNewLayer_Click);
            // Only the two mask panels get a click handler; clicking one makes it the active
            // drawing layer.
            this.pnlLayerNewMask.Click += new EventHandler(pnlLayerMask_Click);
            this.ckbLayerNewMask.CheckedChanged += new EventHandler(ckbLayerMask_CheckedChanged);
            this.pnlLayerDefMask.Click += new EventHandler(pnlLayerMask_Click);
            this.ckbLayerDefMask.CheckedChanged += new EventHandler(ckbLayerMask_CheckedChanged);

            // Press, move and release handlers implement drags on the navigator and the main view,
            // and losing mouse capture clears the drag flag.
            this.pbxSub.MouseCaptureChanged += new EventHandler(this.pbxSub_MouseCaptureChanged);
            this.pbxSub.MouseDown += new MouseEventHandler(this.pbxSub_MouseDown);
            this.pbxSub.MouseEnter += new EventHandler(this.pbxSub_MouseEnter);
            this.pbxSub.MouseMove += new MouseEventHandler(this.pbxSub_MouseMove);
            this.pbxSub.MouseUp += new MouseEventHandler(this.pbxSub_MouseUp);

            this.pbxMain.MouseCaptureChanged += new EventHandler(this.pbxMain_MouseCaptureChanged);
            this.pbxMain.MouseDown += new MouseEventHandler(this.pbxMain_MouseDown);
            this.pbxMain.MouseEnter += new EventHandler(this.pbxMain_MouseEnter);
            this.pbxMain.MouseMove += new MouseEventHandler(this.pbxMain_MouseMove);
            this.pbxMain.MouseUp += new MouseEventHandler(this.pbxMain_MouseUp);

            btnB_Cancel.Click += new EventHandler(btnB_Cancel_Click);
            ntbB_Bright.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_Bright.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            ntbB_Ave.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_Ave.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            ntbB_Low.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_Low.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            ntbB_High.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_High.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            btnB_Reset.Click += new EventHandler(btnB_Reset_Click);
            btnB_Draw.Click += new EventHandler(btnB_Draw_Click);

            this.FormClosed += new FormClosedEventHandler(fmPictEdit_FormClosed);
            // Resize rebuilds the drawing surface at the new size.
            this.Resize += new EventHandler(fmPictEdit_Resize);

            // A track-bar change rescales around the view center immediately; ntbScale applies its
            // value only when it loses focus.
            this.tbScale.ValueChanged += new EventHandler(this.tbScale_ValueChanged);
            this.ntbScale.Leave += new EventHandler(this.ntbScale_Leave);
        }

        /// <summary>
        /// 画面Load時の処理
        /// </summary>
        private void fLoad()
        {
            string msg = "-->> MaskEdit Load.";
            CLS_LOG.WriteOneLine(msg);

            // The timer starts after fInit has set its interval; each Tick refreshes the memory
            // text.
            tmMemory.Enabled  = true;
        }

        /// <summary>
        /// 輝度値を受け取る
        /// </summary>
        private void fSetBrightInfo()
        {
            // Copies the current intensity settings into the debug labels.
            lblBrightMinValue.Text  = CLS_DATAINTENSITY.MinValue.ToString();
            lblBrightMaxValue.Text  = CLS_DATAINTENSITY.MaxValue.ToString();
            lblBrightAveValue.Text  = CLS_DATAINTENSITY.AveValue.ToString();
            lblBrightScale.Text     = CLS_DATAINTENSITY.BrightScale.ToString();
            lblBrightReversal.Text  = CLS_DATAINTENSITY.Reversal.ToString();

            // Uses the same threshold as fSetIntensityLabel: AveValue divided by 3 with Reversal
            // or by 1.5 without, truncated. For example, AveValue 900 shows "3.0 (300)" with
            // Reversal and "1.5 (600)" without.
            double sp = BRIGHT_AVE_SPLIT_TRUE;
            if (!CLS_DATAINTENSITY.Reversal)
            {
                sp = BRIGHT_AVE_SPLIT_FALSE;
            }
            int num = (int)((double)CLS_DATAINTENSITY.AveValue / sp);
            lblBrightAveSplit.Text = sp.ToString("#.0") + " (" + num.ToString() +")";

        }

        /// <summary>
        /// Main前回マウス位置情報表示
        /// </summary>
        private void fSetMainLastMousePosition(int x, int y)
        {
            Point pos = new Point(x, y);
            // Stores the point that main-view panning and navigator drags measure their next step
            // from.
            if (m_posMainLastMsPos != pos)
            {
                m_posMainLastMsPos = pos;
            }
        }

        /// <summary>
        /// Main座標情報表示
        /// </summary>
        private void fSetMainMousePosition(int x, int y)
        {
            this.lblMainPos.Text = x.ToString() + ", " + y.ToString();
        }

        /// <summary>
        /// 実座標情報表示
        /// </summary>
        private void fSetActualPosition(int x, int y)
        {
            //lblActPos DoubleBuffer
            clsGuiUtil.BeginUpdate(pnlDataInfo);
            // Shows the image pixel under the cursor and its raw value from the first image entry.
            // Values that checkDoubleValueEnable rejects show as "---"; others are rounded to
            // whole numbers by "#0".
            this.lblActPos.Text = "[X=" + x.ToString() + ", Y=" + y.ToString() + "]";

            double val = ((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).getImgData(x, y);
           
            string ret = DEF_STR;
            if (clsCommonUtil.checkDoubleValueEnable(val))
            {
                ret = val.ToString("#0");
            }
            this.lblDataIntensity.Text = ret;

            // The updates are bracketed so both labels repaint together.
            clsGuiUtil.EndUpdate(pnlDataInfo);
            pnlDataInfo.Refresh();
        }

        /// <summary>
        /// スケール設定
        /// </summary>
        private void fSetMainScale()
        {
            //メインの画面表示倍率を取得(100=100%)
            m_iMainScale = m_cPictImage.MainScale100;
            Console.WriteLine("WScale:" + m_cPictImage.MainScaleWidth.ToString() + " HScale:" + m_cPictImage.MainScaleHeight.ToString() + " Scale:" + m_iMainScale.ToString());
            // The controls are touched only when the percentage changed. Setting tbScale.Value
            // raises tbScale_ValueChanged, but m_iMainScale already holds the new value, so that
            // handler's ratio is 1 and the equal m_iMainBeforeScale stops a further round.
            if (m_iMainBeforeScale != m_iMainScale)
            {
                m_iMainBeforeScale = m_iMainScale;
                this.ntbScale.Value = m_iMainScale;
                this.tbScale.Value = m_iMainScale;

                lblTopLeft_SetValue();
                fSetIntensityValue();
            }
        }

        /// <summary>
        /// 輝度値更新
        /// </summary>
        private void fSetIntensityValue(bool bMove = false)
        {
            //画像の輝度値を文字で描く
            List<stShowIntensityInfo> _intensity = new List<stShowIntensityInfo>();
            _intensity.Clear();

            // Per-pixel values are collected only at the 7000 percent maximum and only when no
            // drag is running (bMove false). In every other case the empty list removes any
            // existing labels.
            Point org = new Point();
            //MAX表示倍率で、一時停止時のみ表示更新
            if ((!bMove) && m_iMainScale == PBX_MAIN_MAX_SCALE)
            {
                PointF pFrom = new PointF();
                PointF pTo = new PointF();
                // The visible area in image pixels is widened outward to whole pixels and clamped
                // to the image. For example, From 10.4 and To 25.2 cover pixels 10 through 26.
                m_cPictImage.getShowAreaToMain(pbxMain.Width, pbxMain.Height, ref pFrom, ref pTo);

                int iX1 = (int)Math.Floor(pFrom.X);
                if (iX1 < 0)
                {
                    iX1 = 0;
                }
                int iX2 = (int)Math.Ceiling(pTo.X);
                if (iX2 >= (int)m_cPictImage.MainWidth)
                {
                    iX2 = (int)m_cPictImage.MainWidth - 1;
                }

                int iY1 = (int)Math.Floor(pFrom.Y);
                if (iY1 < 0)
                {
                    iY1 = 0;
                }
                int iY2 = (int)Math.Ceiling(pTo.Y);
                if (iY2 >= (int)m_cPictImage.MainHeight)
                {
                    iY2 = (int)m_cPictImage.MainHeight - 1;
                }
                // One entry per visible pixel, row by row. org records the top-left pixel that the
                // label offsets are measured from.
                for (int i = iY1; i <= iY2; i++)
                {
                    for (int j = iX1; j <= iX2; j++)
                    {
                        double intensity = ((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).getImgData(j,i);
                        stShowIntensityInfo dt = new stShowIntensityInfo(j,i,intensity);
                        _intensity.Add(dt);
                    }
                }
                org = new Point(iX1, iY1);

                fSetIntensityLabel(org, _intensity.ToArray());
            }
            // Also reached when nothing was collected; the empty array then removes all labels.
            fSetIntensityLabel(org, _intensity.ToArray());
        }
        private void fSetIntensityLabel(Point posFrom, stShowIntensityInfo[] arrIntensity)
        {
            // The old labels and their fonts are disposed and pbxMain.Controls is cleared, so no
            // label survives from an earlier call.
            if (my_lblIntensitys != null)
            {
                foreach (Label lbl in my_lblIntensitys)
                {
                    if (lbl == null) continue;
                    Font fnt = lbl.Font;
                    lbl.Dispose();
                    fnt.Dispose();
                }
                my_lblIntensitys = null;
            }
            pbxMain.Controls.Clear();

            if (arrIntensity.Length > 0)
            {
                my_lblIntensitys = new Label[arrIntensity.Length];
                // Screen position of the first pixel: the helper's TopLeft plus (pixel + margin)
                // times the zoom factor, rounded. For example, TopLeft -100, pixel 3 and margin 20
                // at 7000 percent give -100 + 23 * 70 = 1510.
                double orgX = m_cPictImage.TopLeftX;
                double orgY = m_cPictImage.TopLeftY;

                orgX += ((double)arrIntensity[0].x + (double)m_cPictImage.MarginWidth) * (m_iMainScale / 100d);
                orgX = Math.Round(orgX);

                orgY += ((double)arrIntensity[0].y + (double)m_cPictImage.MarginHeight) * (m_iMainScale / 100d);
                orgY = Math.Round(orgY);
                for (int i = 0; i < arrIntensity.Length; i++)
                {
                    Color col = Color.Empty;
                    Color colDark = Color.Teal;
                    Color colLight = Color.MediumSpringGreen;
                    // A pixel above the threshold gets colDark, otherwise colLight. With Reversal
                    // the two colors swap, so above-threshold values are Teal without Reversal and
                    // MediumSpringGreen with it.
                    if (CLS_DATAINTENSITY.Reversal)
                    {
                        colDark = Color.MediumSpringGreen;
                        colLight = Color.Teal;
                    }
                    double sp = BRIGHT_AVE_SPLIT_TRUE;
                    if (!CLS_DATAINTENSITY.Reversal)
                    {
                        sp = BRIGHT_AVE_SPLIT_FALSE;
                    }
                    // The threshold is AveValue / sp truncated to int. With AveValue 100 and sp
                    // 1.5 it is 66, so a value of 67 gets the dark color and 66 the light one.
                    if (arrIntensity[i].intensity > (int)((double)CLS_DATAINTENSITY.AveValue / sp))
                    {
                        col = colDark;
                    }
                    else
                    {
                        col = colLight;
                    }
                    my_lblIntensitys[i] = new System.Windows.Forms.Label();
                    my_lblIntensitys[i].Parent = pbxMain;
                    my_lblIntensitys[i].Name = "lbl_" + arrIntensity[i].x.ToString() + "_" + arrIntensity[i].y.ToString();
                    my_lblIntensitys[i].BackColor = Color.Transparent;
                    my_lblIntensitys[i].Font = new Font("MS UI Gothic", 10.0f, FontStyle.Bold);
                    my_lblIntensitys[i].ForeColor = col;
                    my_lblIntensitys[i].BorderStyle = System.Windows.Forms.BorderStyle.None;
                    my_lblIntensitys[i].Text = arrIntensity[i].intensity.ToString("#0");
                    my_lblIntensitys[i].TextAlign = System.Drawing.ContentAlignment.BottomLeft;
                    my_lblIntensitys[i].AutoSize = true;

                    // The offsets use the integer division m_iMainScale / 100, which is 70 screen
                    // pixels per image pixel at 7000 percent. x gets a 3-pixel inset, and y puts
                    // the label's bottom 3 pixels above the bottom of its pixel cell, so the next
                    // column lands 70 pixels to the right.
                    int x = (int)orgX + ((arrIntensity[i].x - posFrom.X) * (m_iMainScale / 100)) + 3;
                    int y = (int)orgY + ((arrIntensity[i].y - posFrom.Y) * (m_iMainScale / 100)) + ((int)(m_iMainScale / 100) - my_lblIntensitys[i].Height) - 3;
                    my_lblIntensitys[i].Location = new System.Drawing.Point(x, y);
                }
                // All labels are added in a single AddRange.
                this.pbxMain.Controls.AddRange(my_lblIntensitys);
            }
        }

        /// <summary>
        /// 概要エリア内にある画像の概要表示サイズを計算
        /// </summary>
        private void fSetMainSize()
        {
            // The helper recomputes which part of the image fits the box, then the navigator frame
            // is redrawn to match.
            m_cPictImage.setMainShowSize(pbxMain.Width, pbxMain.Height);
            fDrawSubArea();
        }

        /// <summary>
        /// Sub前回マウス位置情報表示
        /// </summary>
        private void fSetSubLastMousePosition(int x, int y)
        {
            Point pos = new Point(x, y);
            if (m_posSubLastMsPos != pos)
            {
                m_posSubLastMsPos = pos;
            }
        }
        /// <summary>
        /// Sub座標情報表示
        /// </summary>
        private void fSetSubMousePosition(int x, int y)
        {
            this.lblSubPos.Text = x.ToString() + ", " + y.ToString();
        }

        /// <summary>
        /// 実データ位置取得（余白を計算した座標を取得）
        /// </summary>
        private Point fConvPoint(Point pos)
        {
            // Converts an image pixel to draw coordinates by adding the margin.
            // lblDetShape_SetValue and dgDetPoint_Set subtract it again for display.
            int x = pos.X + (int)m_cPictImage.MarginWidth;
            int y = pos.Y + (int)m_cPictImage.MarginHeight;
            Point posRet = new Point(x, y);

            return posRet;
        }

        /// <summary>
        /// 描画座標配列に追加するアクセサ
        /// </summary>
        private void fAddDrawShapeArray(Point pos)
        {
            // A point already anywhere in the list is skipped, not only one equal to the last
            // entry. A Pen stroke that crosses itself keeps each position once, and a Polygon
            // click on an existing vertex position adds nothing.
            int idx = this.m_posDrawShapeArr.IndexOf(pos);
            if (idx < 0)
            {
                this.m_posDrawShapeArr.Add(pos);
            }
        }

        private void fSetActiveLayerPanel()
        {
            // Clears both highlights, then marks the active mask panel. A value of 0 or anything
            // other than 1 or 2 leaves neither panel marked.
            this.pnlLayerDefMask.BackColor = SystemColors.Window;
            this.pnlLayerNewMask.BackColor = SystemColors.Window;

            switch (m_iActiveLayerPanel)
            {
                case 0:
                    break;
                case 1:
                    this.pnlLayerDefMask.BackColor = Color.LemonChiffon;
                    break;
                case 2:
                    this.pnlLayerNewMask.BackColor = Color.LemonChiffon;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// マスク編集終了時のチェック
        /// </summary>
        private bool fChkPictEditRegist(ref string retErr)
        {
            bool bRet = true;

            // Fails when neither mask layer is enabled, in which case getMaskData would receive
            // mask 0.
            if (fGetEnableLayer() == 0)
            {
                retErr = "The edited mask data will delete." + "\r\n";
                bRet = false;
            }
            
            return bRet;
        }

        private void fLockCtrlEnable(bool bEnable)
        {
            // Switches every control the user could operate during a brightness rebuild.
            this.grpTool.Enabled = bEnable;
            this.pnlLayer.Enabled = bEnable;
            this.pbxMain.Enabled = bEnable;
            this.pbxSub.Enabled = bEnable;
            this.pnlBright.Enabled = bEnable;
            this.pnlScale.Enabled = bEnable;
            this.btnRegist.Enabled = bEnable;
            this.btnCancel.Enabled = bEnable;

            // pnlDetail is touched only while visible, so a hidden panel is not re-enabled.
            if (this.pnlDetail.Visible == true)
            {
                this.pnlDetail.Enabled = bEnable;
            }

        }
        #endregion

        #region テキストボックスイベント

        private void ntbScale_Leave(object sender, EventArgs e)
        {
            // clsGuiUtil.ntb_Leave runs first. The typed percentage then becomes a ratio to the
            // current one and is applied around the view center; for example, current 2000 and
            // typed 4000 give 2.0.
            clsGuiUtil.ntb_Leave(sender, e);
            float ceScale = (float)ntbScale.Value;
            float fScale = ceScale / (float)m_iMainScale;

            //TextBoxに入力されたScale値の比率変更
            int x = pbxMain.Width / 2;
            int y = pbxMain.Height / 2;

            clsGuiUtil.BeginUpdate(pbxMain);
            pbxMain_SetScale(x, y, fScale);
            clsGuiUtil.EndUpdate(pbxMain);

            pbxMain.Refresh();
        }
        #endregion

        #region 直線・四角テキストボックスイベント
        private void ntbDetShape_Enter(object sender, EventArgs e)
        {
            clsGuiUtil.control_Enter(sender, e);
            NumericUpDown ntb = (NumericUpDown)sender;
            // Attaches the redraw handler while the box has focus. ntbDetShape_Leave removes it,
            // so each attach is matched by one removal.
            ntb.ValueChanged += new EventHandler(ntbDetShape_ValueChanged);
            ntb = null;
        }
        private void ntbDetShape_Leave(object sender, EventArgs e)
        {
            clsGuiUtil.ntb_Leave(sender, e);
            NumericUpDown ntb = (NumericUpDown)sender;
            ntb.ValueChanged -= new EventHandler(ntbDetShape_ValueChanged);
            ntb = null;
        }
        private void ntbDetShape_ValueChanged(object sender, EventArgs e)
        {
            // Only shape tools react, and only while no commit is running (phase 0).
            if (m_emPaintMode.Equals(emPaintMode.None) || m_emPaintMode.Equals(emPaintMode.Bright))
            {
                return;
            }
            if (m_iModePhase != 0)
            {
                return;
            }

            // The boxes show values without the margin, so the margin is added to get draw
            // coordinates for both points. A preview, not a commit, is then drawn.
            int iX1 = (int)(ntbStartX.Value) + (int)m_cPictImage.MarginWidth;
            int iY1 = (int)(ntbStartY.Value) + (int)m_cPictImage.MarginHeight;
            int iX2 = (int)(ntbLastX.Value) + (int)m_cPictImage.MarginWidth;
            int iY2 = (int)(ntbLastY.Value) + (int)m_cPictImage.MarginHeight;
            m_posDrawShape[0].X = iX1;
            m_posDrawShape[0].Y = iY1;
            m_posDrawShape[1].X = iX2;
            m_posDrawShape[1].Y = iY2;

            fDrawShape(false, false);
            fDrawImage();
        }
        #endregion

        #region Timer
        /// <summary>
        /// Memory監視タイマ
        /// </summary>
        private void tmMemory_Tick(object sender, EventArgs e)
        {
            fSetTotalMem();
        }

        private void fSetStatuslbl(string status)
        {
            this.tsStatus.Text = status;
        }
        private void fSetTotalMem(string def = "")
        {
            // An empty argument means the current memory is queried; any other text is shown as
            // given. Outside debug mode the text is cleared either way.
            this.tsMem.Text = "TotalMemory: ";
            if (def.Length == 0)
            {
                this.tsMem.Text += clsCommonUtil.getMemoryInfo() + " byte.";
            }
            else
            {
                this.tsMem.Text += def;
            }

            if (!m_bDebug)
            {
                this.tsMem.Text = "";
            }
        }
        #endregion

        #region ButtonClickイベント
        /// <summary>
        /// 登録確認Form表示
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            string sErr = "";
            // The check only shows its message; the confirmation below still decides whether to
            // register.
            if (!fChkPictEditRegist(ref sErr)) clsCommonUtil.showMsg(sErr);

            // Regist確認
            sErr = "Regist as a mask data?";
            if (clsCommonUtil.showMsg(sErr, clsCommonUtil.MSG_TYPE.Caution) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            // The enabled-layer mask is passed to getMaskData, and its result replaces the mask
            // array in the shared clsMaskData.
            int iLayer = this.fGetEnableLayer();
            this.CLS_MASKDATA.m_arrMaskData = m_cPictImage.getMaskData(iLayer);



            string msg = "- Mask data regist ...OK.";
            CLS_LOG.WriteOneLine(msg);
            // Logged first: under Mono, setting DialogResult on a modal form closes it at once.
            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// 操作をキャンセルするキャンセルButtonClick時の処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string msg = "- Cancel button Click.";
            CLS_LOG.WriteOneLine(msg);

            // Closes without setting DialogResult and without writing to the mask data.
            Close();
        }
        #endregion

        #region ButtonClickイベント(レイヤー操作)
        private void btnNewLayer_Click(object sender, EventArgs e)
        {
            // Only one extra layer is supported. The handler continues only when exactly one layer
            // exists; it then creates layer 2, shows and checks its panel, makes it active and
            // disables the button.
            if (m_iMaskLayerNum != 1)
            {
                return;
            }
            m_iMaskLayerNum += 1;

            m_cPictImage.createLayerBitmap(m_iMaskLayerNum);

            pnlLayerNewMask.Enabled = true;
            ckbLayerNewMask.Checked = true;
            ckbLayerNewMask.Enabled = true;
            pnlLayerNewMask.Visible = true;

            fDrawLayerThumb(m_iMaskLayerNum);

            m_iActiveLayerPanel = 2;
            fSetActiveLayerPanel();

            btnNewLayer.Enabled = false;
            this.Refresh();
        }
        #endregion

        #region PictureBoxイベント(ツール操作)

        /// <summary>
        /// ツールボタン見た目・ふるまい切替
        /// </summary>
        private void pbxTool_SetMode(emPaintMode emMode)
        {
            //いったんすべてのボタンを非選択状態に
            pbxToolBright.BackColor  = System.Drawing.SystemColors.Control;
            // Every button is reset first, so afterwards at most one shows the selected color.
            pbxToolPen.BackColor     = System.Drawing.SystemColors.Control;
            pbxToolLine.BackColor    = System.Drawing.SystemColors.Control;
            pbxToolCircle.BackColor  = System.Drawing.SystemColors.Control;
            pbxToolSquare.BackColor  = System.Drawing.SystemColors.Control;
            pbxToolPolygon.BackColor = System.Drawing.SystemColors.Control;
            pbxToolReset.BackColor   = System.Drawing.SystemColors.Control;

            //ツール
            Color crTool = Color.Tomato;
            string sMode = DEF_STR;
            string sPhase = DEF_STR;
            bool bDetailShow = false;
            bool bBrightShow = false;
            // Each case resets the phase. Drawing tools show the detail panel, Bright shows the
            // brightness panel, and Reset and None show neither.
            switch (emMode)
            {
                case emPaintMode.Bright:
                    pbxToolBright.BackColor = crTool;
                    sMode = "Bright";
                    m_iModePhase = 0;
                    bBrightShow = true;
                    break;
                case emPaintMode.Pen:
                    pbxToolPen.BackColor = crTool;
                    bDetailShow = true;
                    sMode = "Pen";
                    m_iModePhase = 0;
                    break;
                case emPaintMode.Line:
                    pbxToolLine.BackColor = crTool;
                    bDetailShow = true;
                    sMode = "Line";
                    m_iModePhase = 0;
                    break;
                case emPaintMode.Circle:
                    pbxToolCircle.BackColor = crTool;
                    bDetailShow = true;
                    sMode = "Circle";
                    m_iModePhase = 0;
                    break;
                case emPaintMode.Square:
                    pbxToolSquare.BackColor = crTool;
                    bDetailShow = true;
                    sMode = "Square";
                    m_iModePhase = 0;
                    break;
                case emPaintMode.Polygon:
                    pbxToolPolygon.BackColor = crTool;
                    bDetailShow = true;
                    sMode = "Polygon";
                    m_iModePhase = 0;
                    break;
                case emPaintMode.Reset:
                    pbxToolReset.BackColor = crTool;
                    sMode = "Reset";
                    m_iModePhase = 0;
                    break;
                case emPaintMode.None:
                    sMode = "None";
                    m_iModePhase = 0;
                    break;
            }
            // The phase text follows the field m_emPaintMode, not the argument; all callers pass
            // the field, so both agree.
            if (!m_emPaintMode.Equals(emPaintMode.None) && !m_emPaintMode.Equals(emPaintMode.Bright))
            {
                sPhase = m_iModePhase.ToString();
            }

            this.pnlDetail.Enabled = bDetailShow;
            this.pnlDetail.Visible = bDetailShow;
            this.pnlBright.Enabled = bBrightShow;
            this.pnlBright.Visible = bBrightShow;
            this.lblMode.Text = sMode;
            this.lblPhase.Text = sPhase;

            // grpDetail_SetMode also clears all shape buffers and hit boxes, so any mode change
            // discards an unfinished shape.
            this.grpDetail_SetMode(emMode);

            // Reset opens the confirmation in fDrawReset, which sets the mode back to None.
            if (m_emPaintMode.Equals(emPaintMode.Reset))
            {
                //リセット処理(Dialog呼び)
                fDrawReset();
            }
        }

        /// <summary>
        /// 描画モード切替
        /// </summary>
        /// <param name="emMode">現在モード</param>
        private void grpDetail_SetMode(emPaintMode emMode)
        {
            string sMenuName = "";

            string sHedrStart = "";
            string sHedrLast = "";
            string sGrpPointtxt = "";

            bool bShowShape = false;
            bool bShowPoint = false;

            //再描画用に図形座標を保持
            m_posDrawShape    = new Point[2];
            // A fresh two-point buffer, an empty point list and no hit boxes form the starting
            // state for the next shape.
            m_posDrawShapeArr.Clear();
            m_stMoveSquareArr.Clear();
            switch (emMode)
            {
                case emPaintMode.Bright:
                case emPaintMode.None:
                    sMenuName = DEF_STR;
                    sHedrStart = DEF_STR;
                    sHedrLast = DEF_STR;
                    sGrpPointtxt = DEF_STR;
                    break;
                // Pen shows neither group; only the caption text is set.
                case emPaintMode.Pen:
                    sMenuName = DEF_STR;
                    sHedrStart = DEF_STR;
                    sHedrLast = DEF_STR;
                    sGrpPointtxt = "Dot";
                    bShowPoint = false;
                    break;
                case emPaintMode.Line:
                    sMenuName = "Line";
                    sHedrStart = "From:";
                    sHedrLast = "To:";
                    bShowShape = true;
                    break;
                case emPaintMode.Circle:
                    sMenuName = "Circle";
                    sHedrStart = "Top-Left:";
                    sHedrLast = "Bottom-Right:";
                    bShowShape = true;
                    break;
                case emPaintMode.Square:
                    sMenuName = "Square";
                    sHedrStart = "Top-Left:";
                    sHedrLast = "Bottom-Right:";
                    bShowShape = true;
                    break;
                case emPaintMode.Polygon:
                    sMenuName = DEF_STR;
                    sHedrStart = DEF_STR;
                    sHedrLast = DEF_STR;
                    sGrpPointtxt = "Polygon";
                    bShowPoint = true;
                    break;
            }

            grpDetShape.Text = sMenuName;
            lblHeaderStart.Text = sHedrStart;
            lblHeaderLast.Text = sHedrLast;
            // All boxes are reset to 0. These programmatic sets redraw only if one of the boxes
            // has focus (see fInitEvent).
            decimal sX1 = 0;
            decimal sY1 = 0;
            decimal sX2 = 0;
            decimal sY2 = 0;
            ntbStartX.Value = sX1;
            ntbStartY.Value = sY1;
            ntbLastX.Value = sX2;
            ntbLastY.Value = sY2;

            //直線グループは他表示切替
            grpDetPoint.Visible = bShowPoint;
            grpDetPoint.Enabled = bShowPoint;
            grpDetPoint.Text = sGrpPointtxt;
            grpDetShape.Visible = bShowShape;
            grpDetShape.Enabled = bShowShape;
        }

        /// <summary>
        /// マウスカーソル外のイベント
        /// </summary>
        private void pbxTool_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pbx = (PictureBox)sender;
            // Hovering shows a border on a tool icon; leaving removes it.
            pbx.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
        /// <summary>
        /// マウスカーソルオーバーイベント
        /// </summary>
        private void pbxTool_MouseHover(object sender, EventArgs e)
        {
            PictureBox pbx = (PictureBox)sender;
            pbx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        /// <summary>
        /// 画像クリックの異なるIcon間の相互作用制御
        /// 選択状態は自身のコントロール名で判別
        /// </summary>
        private void pbxTool_MouseClick(object sender, MouseEventArgs e)
        {
            // From idle, a click selects that tool. With a tool active, the current work is
            // cancelled first; clicking the same tool then returns to None and clicking another
            // switches to it. For example, with Line active, clicking Circle gives Circle, and
            // clicking Circle again gives None.
            PictureBox pbx = (PictureBox)sender;
            bool bShapeDirec = false;

            //直接、非選択→描画モード、選択済み→非選択へ
            if (m_emPaintMode.Equals(emPaintMode.None))
            {
                switch (pbx.Name)
                {
                    case "pbxToolBright":
                        m_emPaintMode = emPaintMode.Bright;
                        break;
                    case "pbxToolPen":
                        m_emPaintMode = emPaintMode.Pen;
                        break;
                    case "pbxToolLine":
                        m_emPaintMode = emPaintMode.Line;
                        break;
                    case "pbxToolCircle":
                        m_emPaintMode = emPaintMode.Circle;
                        bShapeDirec = true;
                        break;
                    case "pbxToolSquare":
                        m_emPaintMode = emPaintMode.Square;
                        bShapeDirec = true;
                        break;
                    case "pbxToolPolygon":
                        m_emPaintMode = emPaintMode.Polygon;
                        bShapeDirec = true;
                        break;
                    case "pbxToolReset":
                        // The previous mode is stored only on this path, where it is always None.
                        m_emBefMode = m_emPaintMode;
                        m_emPaintMode = emPaintMode.Reset;
                        break;
                }

            }
            else
            {
                //一旦、選択状態からはキャンセル押下
                btnDetCancel_Click(null, null);

                if (pbx.Name.Equals("pbxToolBright") && m_emPaintMode.Equals(emPaintMode.Bright)
                || pbx.Name.Equals("pbxToolPen") && m_emPaintMode.Equals(emPaintMode.Pen)
                || pbx.Name.Equals("pbxToolLine") && m_emPaintMode.Equals(emPaintMode.Line)
                || pbx.Name.Equals("pbxToolCircle") && m_emPaintMode.Equals(emPaintMode.Circle)
                || pbx.Name.Equals("pbxToolSquare") && m_emPaintMode.Equals(emPaintMode.Square)
                || pbx.Name.Equals("pbxToolPolygon") && m_emPaintMode.Equals(emPaintMode.Polygon)
                || pbx.Name.Equals("pbxToolReset") && m_emPaintMode.Equals(emPaintMode.Reset))
                {
                    //ツール名が現状と同じ場合、非選択に戻す
                    m_emPaintMode = emPaintMode.None;
                }
                else
                {
                    //ツール名が現状と異なるならボタン位置の描画モードに
                    switch (pbx.Name)
                    {
                        case "pbxToolBright":
                            m_emPaintMode = emPaintMode.Bright;
                            break;
                        case "pbxToolPen":
                            m_emPaintMode = emPaintMode.Pen;
                            break;
                        case "pbxToolLine":
                            m_emPaintMode = emPaintMode.Line;
                            break;
                        case "pbxToolCircle":
                            m_emPaintMode = emPaintMode.Circle;
                            bShapeDirec = true;
                            break;
                        case "pbxToolSquare":
                            m_emPaintMode = emPaintMode.Square;
                            bShapeDirec = true;
                            break;
                        case "pbxToolPolygon":
                            m_emPaintMode = emPaintMode.Polygon;
                            bShapeDirec = true;
                            break;
                        case "pbxToolReset":
                            btnDetCancel_Click(null, null);
                            m_emPaintMode = emPaintMode.Reset;
                            break;
                    }
                }
            }
            // The reversal checkbox is offered only for Circle, Square and Polygon.
            ckbDetReversal.Enabled = bShapeDirec;
            ckbDetReversal.Visible = bShapeDirec;

            // e is never read, which is why btnB_Draw_Click and btnB_Cancel_Click can pass null to
            // toggle Bright off.
            pbxTool_SetMode(m_emPaintMode);
        }
        #endregion

        #region pbxMainイベント
        #region 処理部
        /// <summary>
        /// メインマウスホイールイベント
        /// </summary>
        private void pbxMain_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel step multiplies the zoom by 1.25 up or 0.8 down, clamped so MainScale
            // stays within 0.5..70. At 60 going up, 75 exceeds 70, so fScale = 70/60 ≈ 1.167; at
            // exactly 70 the clamp yields 1.0. At 0.55 going down, 0.44 is below 0.5, so fScale ≈
            // 0.909.
            float fScale = 0;

            if (e.Delta > 0)
            {
                float fMaxScale = 70.0f;
                if (m_cPictImage.MainScale <= fMaxScale)
                {
                    fScale = 1.25f;

                    if (m_cPictImage.MainScale * fScale > fMaxScale)
                    {
                        fScale = fMaxScale / (float)m_cPictImage.MainScale;
                    }
                }
            }
            else
            {
                float fMinScale = 0.5f;
                if (m_cPictImage.MainScale >= fMinScale)
                {
                    fScale = 0.8f;

                    if (m_cPictImage.MainScale * fScale < fMinScale)
                    {
                        fScale = fMinScale / (float)m_cPictImage.MainScale;
                    }
                }
            }

            // fScale stays 0 when MainScale is already past a limit, and nothing is rescaled.
            if (fScale > 0)
            {
                clsGuiUtil.BeginUpdate(this);
                pbxMain_SetScale(e.X, e.Y, fScale);
                clsGuiUtil.EndUpdate(this);

                this.Refresh();
            }
        }

        /// <summary>
        /// メインの画像倍率を設定
        /// </summary>
        private void pbxMain_SetScale(int x, int y, float fScale)
        {
            // The image pixel under the scale center is recorded in the debug panel before
            // scaling. setScale then zooms around screen point (x, y), and the view, navigator and
            // scale controls are refreshed.
            Point pos = m_cPictImage.getActualPositionToMain(x, y);
            this.lblScaleCenter.Text = pos.X.ToString() + ", " + pos.Y.ToString();

            m_cPictImage.setScale(x, y, fScale, false);
            fDrawImage();
            fDrawSubArea();

            fSetMainScale();
        }
        #endregion
        #region マウスイベント
        /// <summary>
        /// マウス押下設定・解除時処理
        /// </summary>
        private void pbxMain_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Ignored while the thumbnail is being dragged. Otherwise, when capture is lost
            // without a MouseUp, the drag flag and the cursor are reset here.
            if (m_bMsCapSub)
            {
                return;
            }
            //マウスキャプチャを解除した場合
            //マウス解除時はFormLostFocusは発生しない
            if (this.Capture == false && m_bMsCapMain == true)
            {
                m_bMsCapMain = false;
                this.pbxMain.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// メインマウス押下時処理
        /// </summary>
        private void pbxMain_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press starts a drag, and only if neither box is already dragging.
            if (m_bMsCapSub)
            {
                return;
            }
            if (m_bMsCapMain)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            m_bMsCapMain = true;
            // Each press starts with no grabbed vertex; the hit test below sets one for shape
            // tools.
            m_iReEditFlg = 0;

            // posAct is the image pixel under the cursor; posDraw adds the margin for the shape
            // buffers.
            Point posAct = m_cPictImage.getActualPositionToMain(e.X, e.Y);
            Point posDraw = this.fConvPoint(posAct) ;
            // Shape editing runs only on a mask layer.
            if (m_iActiveLayerPanel > 0)
            {
                switch (m_emPaintMode)
                {
                    case emPaintMode.Pen:
                        pbxMain.Cursor = Cursors.Default;
                        // Pen starts a new stroke list on every press.
                        m_posDrawShapeArr.Clear();
                        this.fAddDrawShapeArray(posDraw);
                        break;
                    case emPaintMode.Polygon:
                        // For Polygon, a press inside an existing vertex box grabs that vertex;
                        // any other press adds a new vertex.
                        m_iReEditFlg = fChkReEditRange(posAct.X, posAct.Y);
                        clsGuiUtil.dgv_ClearSelection(dgDetPoint);
                        if (m_iReEditFlg == 0)
                        {
                            pbxMain.Cursor = Cursors.Default;
                            this.fAddDrawShapeArray(posDraw);
                        }
                        else
                        {
                            pbxMain.Cursor = Cursors.SizeAll;
                        }
                        break;
                    case emPaintMode.Line:
                        // For Line, Circle and Square, a press outside the vertex boxes starts a
                        // new shape with both points at the cursor, and a press inside a box grabs
                        // that vertex.
                        m_iReEditFlg = fChkReEditRange(posAct.X, posAct.Y);
                        if (m_iReEditFlg == 0)
                        {
                            pbxMain.Cursor = Cursors.Cross;
                            m_posDrawShape = new Point[2];
                            m_posDrawShape[0] = posDraw;
                            m_posDrawShape[1] = posDraw;
                        }
                        else
                        {
                            pbxMain.Cursor = Cursors.SizeAll;
                        }
                        break;
                    case emPaintMode.Circle:
                    case emPaintMode.Square:
                        m_iReEditFlg = fChkReEditRange(posAct.X, posAct.Y);
                        if (m_iReEditFlg == 0)
                        {
                            pbxMain.Cursor = Cursors.Cross;
                            m_posDrawShape = new Point[2];
                            m_posDrawShape[0] = posDraw;
                            m_posDrawShape[1] = posDraw;
                        }
                        else
                        {
                            pbxMain.Cursor = Cursors.SizeAll;
                        }
                        break;
                    default:
                        pbxMain.Cursor = Cursors.Hand;
                        break;
                }
                // Draws the preview and refreshes the coordinate boxes and the point grid.
                if (!m_emPaintMode.Equals(emPaintMode.None) && !m_emPaintMode.Equals(emPaintMode.Bright))
                {
                    fDrawShape(false, false);
                    fDrawImage();
                }
                Console.WriteLine("pbxMain_MouseDown");
                lblDetShape_SetValue(false, false);
                dgDetPoint_Set();
            }

            // Runs for every left press, including on the background layer or in None mode, so
            // panning starts from this position.
            fSetMainLastMousePosition(e.X, e.Y);
            fSetActualPosition(posAct.X, posAct.Y);
            // bMove true removes the value labels during the drag; MouseUp brings them back.
            fSetIntensityValue(true);
            pbxMain.Refresh();
        }

        /// <summary>
        /// マウスがコントロールに入ったときの処理
        /// </summary>
        private void pbxMain_MouseEnter(object sender, EventArgs e)
        {
            if (m_bMsCapSub)
            {
                return;
            }
            // The main view takes focus on entry so that mouse-wheel events reach it.
            if (!pbxMain.Focused)
            {
                pbxMain.Focus();
            }
        }

        /// <summary>
        /// メインマウス移動時処理
        /// </summary>
        private void pbxMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMsCapSub)
            {
                return;
            }

            Point posAct = m_cPictImage.getActualPositionToMain(e.X, e.Y);
            Point posDraw = fConvPoint(posAct);
            // bMove is passed to lblDetShape_SetValue as bAdjustment. Pen and Line clear it, so
            // the boxes show start and end as drawn; Circle and Square keep it, so the boxes show
            // the sorted top-left and bottom-right.
            bool bMove = true;
            if (this.m_bMsCapMain)
            {
                if (m_iActiveLayerPanel > 0)
                {
                    switch (m_emPaintMode)
                    {
                        case emPaintMode.Pen:
                            pbxMain.Cursor = Cursors.Default;
                            this.fAddDrawShapeArray(posDraw);
                            bMove = false;
                            break;
                        case emPaintMode.Line:
                            // Without a grabbed vertex the end point follows the cursor; with one,
                            // only that end of the line moves.
                            if (m_iReEditFlg == 0)
                            {
                                pbxMain.Cursor = Cursors.Default;
                                m_posDrawShape[1] = posDraw;
                            }
                            else
                            {
                                pbxMain.Cursor = Cursors.SizeAll;
                                fSetLineParam(posDraw, m_iReEditFlg);
                            }
                            bMove = false;
                            break;
                        case emPaintMode.Circle:
                        case emPaintMode.Square:
                            if (m_iReEditFlg == 0)
                            {
                                pbxMain.Cursor = Cursors.Cross;
                                m_posDrawShape[1] = posDraw;
                            }
                            else
                            {
                                pbxMain.Cursor = Cursors.SizeAll;
                                // The vertex number is cast to emDirection and moves the matching
                                // corner (see fSetSquareParam).
                                fSetSquareParam(posDraw, (emDirection)m_iReEditFlg);
                            }
                            break;
                        case emPaintMode.Polygon:
                            // Polygon moves only a grabbed vertex; without one, dragging adds
                            // nothing until MouseUp.
                            if (m_iReEditFlg > 0)
                            {
                                pbxMain.Cursor = Cursors.SizeAll;
                                fSetPolygonParam(posDraw, m_iReEditFlg);
                            }
                            break;
                        default:
                            pbxMain.Cursor = Cursors.Hand;
                            break;
                    }
                    if (!m_emPaintMode.Equals(emPaintMode.None) && !m_emPaintMode.Equals(emPaintMode.Bright))
                    {
                        Console.WriteLine("pbxMain_MouseMove");
                        lblDetShape_SetValue(bMove, false);
                        dgDetPoint_Set();
                        fDrawShape(false, false);
                    }
                    fDrawImage();
                }
                // In None mode a drag pans by the cursor movement since the last event. Moving
                // from (100, 80) to (110, 75), for example, shifts the picture by (10, -5).
                if (m_emPaintMode.Equals(emPaintMode.None))
                {
                    //メインマウス下げた位置からの移動量を保持する
                    clsGuiUtil.BeginUpdate(pbxMain);

                    //メインマウス下げた位置からの移動
                    m_cPictImage.movePicture((e.X - m_posMainLastMsPos.X), (e.Y - m_posMainLastMsPos.Y));
                    fDrawSubArea();
                    lblTopLeft_SetValue();

                    clsGuiUtil.EndUpdate(pbxMain);
                    pbxMain.Refresh();
                }

                fDrawImage();
                // Storing the position after each step keeps the next pan step relative to this
                // one.
                fSetMainLastMousePosition(e.X, e.Y);
            }
            else
            {
                // Without a drag, the shape tools only hit-test so the cursor shows where a vertex
                // can be grabbed. MouseDown tests again and overwrites the result.
                if (m_iActiveLayerPanel > 0)
                {
                    switch (m_emPaintMode)
                    {
                        case emPaintMode.Line:
                        case emPaintMode.Circle:
                        case emPaintMode.Square:
                        case emPaintMode.Polygon:
                            m_iReEditFlg = fChkReEditRange(posAct.X, posAct.Y);
                            if (m_iReEditFlg == 0)
                            {
                                pbxMain.Cursor = Cursors.Default;
                            }
                            else
                            {
                                pbxMain.Cursor = Cursors.SizeAll;
                            }
                            break;
                    }
                }
            }

            fSetMainMousePosition(e.X, e.Y);
            // The position readout is frozen during a drag.
            if (!m_bMsCapMain)
            {
                fSetActualPosition(posAct.X, posAct.Y);
            }

            Refresh();
        }

        private void fSetSquareParam(Point pActPos, emDirection emDirec)
        {
            // TopRight and ButtomLeft combine one coordinate from each point. For example, shape
            // (10,10)-(50,40) with TopRight dragged to (60,5) becomes (10,5)-(60,40).
            Point pTopLeft = m_posDrawShape[0];
            Point pButtomRight = m_posDrawShape[1];
            switch (emDirec)
            {
                case emDirection.TopLeft:
                    pTopLeft = pActPos;
                    break;
                case emDirection.TopRight:
                    pButtomRight.X = pActPos.X;
                    pTopLeft.Y = pActPos.Y;
                    break;
                case emDirection.ButtomLeft:
                    pTopLeft.X = pActPos.X;
                    pButtomRight.Y = pActPos.Y;
                    break;
                case emDirection.ButtomRight:
                    pButtomRight = pActPos;
                    break;
            }
            m_posDrawShape[0] = pTopLeft;
            m_posDrawShape[1] = pButtomRight;
        }
        private void fSetLineParam(Point pActPos, int iIdx)
        {
            // Vertex 1 is the start point and vertex 2 the end point.
            m_posDrawShape[iIdx - 1] = pActPos;
        }

        private void fSetPolygonParam(Point pActPos, int iIdx)
        {
            // Replaces the grabbed vertex, counting from 1.
            m_posDrawShapeArr[iIdx - 1] = pActPos;
        }

        /// <summary>
        /// メインマウス解放時処理
        /// </summary>
        private void pbxMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bMsCapSub)
            {
                return;
            }

            // Releasing another button does not end the drag.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (m_bMsCapMain)
            {
                // Applies the release point the same way as the last move, so the final shape
                // matches the spot where the button was released.
                Point posAct = m_cPictImage.getActualPositionToMain(e.X, e.Y);
                Point posDraw = fConvPoint(posAct);

                if (m_iActiveLayerPanel > 0)
                {
                    switch (m_emPaintMode)
                    {
                        case emPaintMode.Pen:
                            this.fAddDrawShapeArray(posDraw);
                            break;
                        case emPaintMode.Polygon:
                            if (m_iReEditFlg == 0)
                            {
                                this.fAddDrawShapeArray(posDraw);
                            }
                            else
                            {
                                this.fSetPolygonParam(posDraw, m_iReEditFlg);
                                clsGuiUtil.dgv_ClearSelection(dgDetPoint);
                            }
                            break;
                        case emPaintMode.Line:
                            if (m_iReEditFlg == 0)
                            {
                                m_posDrawShape[1] = posDraw;
                            }
                            else
                            {
                                this.fSetLineParam(posDraw, m_iReEditFlg);
                            }
                            break;
                        case emPaintMode.Circle:
                        case emPaintMode.Square:
                            if (m_iReEditFlg == 0)
                            {
                                m_posDrawShape[1] = posDraw;
                            }
                            else
                            {
                                // Same corner rules as fSetSquareParam, written directly into the
                                // buffer.
                                emDirection emDirec = (emDirection)m_iReEditFlg;
                                switch(emDirec)
                                { 
                                    case emDirection.TopLeft:
                                        m_posDrawShape[0] = posDraw;
                                        break;
                                    case emDirection.TopRight:
                                        m_posDrawShape[1].X = posDraw.X;
                                        m_posDrawShape[0].Y = posDraw.Y;
                                        break;
                                    case emDirection.ButtomLeft:
                                        m_posDrawShape[0].X = posDraw.X;
                                        m_posDrawShape[1].Y = posDraw.Y;
                                        break;
                                    case emDirection.ButtomRight:
                                        m_posDrawShape[1] = posDraw;
                                        break;
                                }
                            }
                            break;
                    }
                    if (!m_emPaintMode.Equals(emPaintMode.None) && !m_emPaintMode.Equals(emPaintMode.Bright))
                    {
                        Console.WriteLine("pbxMain_MouseUp");
                        lblDetShape_SetValue(false, false);
                        dgDetPoint_Set();
                        fDrawShape(false, false);
                    }
                    fDrawImage();
                }
            }

            // Ends any drag and restores the cursor. fSetIntensityValue without bMove brings the
            // value labels back at maximum zoom.
            m_bMsCapMain = false;
            m_iReEditFlg = 0;
            pbxMain.Cursor = Cursors.Default;
            fSetIntensityValue();
            pbxMain.Refresh();
        }
        #endregion
        #endregion

        #region pbxSubイベント
        #region マウスイベント
        /// <summary>
        /// マウス押下設定・解除時処理
        /// </summary>
        private void pbxSub_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_bMsCapMain)
            {
                return;
            }
            //マウスキャプチャを解除した場合
            //マウス解除時はFormLostFocusは発生しない
            if (this.Capture == false && m_bMsCapSub == true)
            {
                m_bMsCapSub = false;
                pbxSub.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// サブマウス押下時処理
        /// </summary>
        private void pbxSub_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_bMsCapMain)
            {
                return;
            }
            if (m_bMsCapSub)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            m_bMsCapSub = true;

            // The thumbnail point is converted to an image pixel and then to main-view pixels at
            // the current zoom; pixel (30, 40) at 200 percent gives (60, 80). This point is where
            // the drag steps start.
            Point pPos = m_cPictImage.getActualPositionToThumb(e.X, e.Y);

            double x = pPos.X * (m_iMainScale / 100.0);
            double y = pPos.Y * (m_iMainScale / 100.0);
            x = Math.Round(x);
            y = Math.Round(y);

            fSetMainLastMousePosition((int)x, (int)y);

            pbxSub.Cursor = Cursors.Hand;
            fSetIntensityValue(true);
            pbxMain.Refresh();
        }

        /// <summary>
        /// マウスがコントロールに入ったときの処理
        /// </summary>
        private void pbxSub_MouseEnter(object sender, EventArgs e)
        {
            if (m_bMsCapMain)
            {
                return;
            }
            // The thumbnail takes focus on entry so that mouse-wheel events reach it.
            this.pbxSub.Focus();
            this.pbxSub.Cursor = Cursors.Default;
            this.pbxSub.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// サブマウス移動時処理
        /// </summary>
        private void pbxSub_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMsCapMain)
            {
                return;
            }

            Point pPos = m_cPictImage.getActualPositionToThumb(e.X, e.Y);

            if (m_bMsCapSub)
            {
                // Same conversion as in MouseDown. The picture moves by last minus new, the
                // reverse of a main-view drag; last (60, 80) and new (70, 80), for example, give
                // movePicture(-10, 0).
                double x = pPos.X * (m_iMainScale / 100.0);
                double y = pPos.Y * (m_iMainScale / 100.0);
                x = System.Math.Round(x);
                y = System.Math.Round(y);

                clsGuiUtil.BeginUpdate(pbxMain);
                m_cPictImage.movePicture((m_posMainLastMsPos.X - (int)x), (m_posMainLastMsPos.Y - (int)y));

                fDrawImage();
                fDrawSubArea();
                lblTopLeft_SetValue();
                fSetMainLastMousePosition((int)x, (int)y);
                clsGuiUtil.EndUpdate(pbxMain);
                pbxMain.Refresh();

                pbxSub.Cursor = Cursors.Hand;
            }

            // The readouts update on every move, with or without a drag.
            fSetSubMousePosition(e.X, e.Y);
            fSetActualPosition(pPos.X, pPos.Y);
        }

        /// <summary>
        /// サブマウス解放時処理
        /// </summary>
        private void pbxSub_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bMsCapMain)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            // Redraws once more at the end of a drag; fSetIntensityValue then restores the value
            // labels.
            if (m_bMsCapSub)
            {
                pbxSub.Cursor = Cursors.Hand;
                fDrawImage();
            }

            m_bMsCapSub = false;
            fSetIntensityValue();
            pbxMain.Refresh();
        }
        #endregion
        #endregion

        #region サブmouseホイールイベント
        private void pbxSub_MouseWheel(object sender, MouseEventArgs e)
        {
            // Same zoom steps and limits as pbxMain_MouseWheel.
            float fScale = 0;

            if (e.Delta > 0)
            {
                float fMaxScale = 70.0f;
                if (m_cPictImage.MainScale <= fMaxScale)
                {
                    fScale = 1.25f;

                    if (m_cPictImage.MainScale * fScale > fMaxScale)
                    {
                        fScale = fMaxScale / (float)m_cPictImage.MainScale;
                    }
                }
            }
            else
            {
                float fMinScale = 0.5f;
                if (m_cPictImage.MainScale >= fMinScale)
                {
                    fScale = 0.8f;

                    if (m_cPictImage.MainScale * fScale < fMinScale)
                    {
                        fScale = fMinScale / (float)m_cPictImage.MainScale;
                    }
                }
            }

            if (fScale > 0)
            {
                // The wheel point on the thumbnail is mapped to a pbxMain position, which becomes
                // the zoom center.
                Point pPos = m_cPictImage.getMainMsPosToThumb(new Point(e.X, e.Y), pbxMain.Width, pbxMain.Height);
                clsGuiUtil.BeginUpdate(this);
                pbxMain_SetScale(pPos.X, pPos.Y, fScale);
                clsGuiUtil.EndUpdate(this);

                this.Refresh();
            }
        }
        #endregion

        private void tbScale_ValueChanged(object sender, EventArgs e)
        {
            this.Refresh();

            try
            {
                // The track-bar value becomes a ratio to the current percentage and is applied
                // around the view center; 1000 to 3000, for example, gives 3.0. Exceptions are
                // only written to the console.
                float ceScale = tbScale.Value;
                float fScale = ceScale / (float)m_iMainScale;

                //TrackBarで指定されたScale値の比率変更
                int x = this.pbxMain.Width / 2;
                int y = this.pbxMain.Height / 2;
                
                clsGuiUtil.BeginUpdate(pbxMain);
                pbxMain_SetScale(x, y, fScale);
                clsGuiUtil.EndUpdate(pbxMain);

                pbxMain.Refresh();
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        #region 直線・図形テキスト表示ロジック
        /// <summary>
        /// 直線図形情報を座標別に分配
        /// </summary>
        private void lblDetShape_SetValue(bool bAdjustment, bool bCancel)
        {
            // Draw coordinates minus the margin give the values the boxes show.
            int x1 = m_posDrawShape[0].X - (int)m_cPictImage.MarginWidth;
            int x2 = m_posDrawShape[1].X - (int)m_cPictImage.MarginWidth;
            int y1 = m_posDrawShape[0].Y - (int)m_cPictImage.MarginHeight;
            int y2 = m_posDrawShape[1].Y - (int)m_cPictImage.MarginHeight;
            int work;

            // With bAdjustment each axis is sorted separately. For example, start (50, 40) and end
            // (10, 60) show as (10, 40) and (50, 60).
            if (bAdjustment)
            {
                work = 0;
                if (x1 > x2)
                {
                    work = x1;
                    x1 = x2;
                    x2 = work;
                }
                if (y1 > y2)
                {
                    work = y1;
                    y1 = y2;
                    y2 = work;
                }
            }
            // bCancel sets all boxes to zero; commit and cancel use it.
            if (bCancel)
            {
                x1 = 0;
                y1 = 0;
                x2 = 0;
                y2 = 0;
            }

            string txt = "Start X: " + x1.ToString() + " Y: " + y1.ToString() + " Last X: " + x2.ToString() + " Y: " + y2.ToString();
            Console.WriteLine(txt);
            ntbStartX.Value = x1;
            ntbStartY.Value = y1;
            ntbLastX.Value  = x2;
            ntbLastY.Value  = y2;
        }
        #endregion

        /// <summary>
        /// TopLeftPosition
        /// </summary>
        private void lblTopLeft_SetValue()
        {
            // Shows the helper's current top-left offset in the debug panel.
            lblTopLeft.Text = this.m_cPictImage.TopLeftX.ToString("") + ", " + this.m_cPictImage.TopLeftY.ToString("");
        }

        /// <summary>
        /// 確定・消去ボタンイベント
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            bool bErase = false;
            // None and Bright have nothing to commit.
            if (m_emPaintMode.Equals(emPaintMode.None) || m_emPaintMode.Equals(emPaintMode.Bright))
            {
                return;
            }

            switch (ctrl.Name)
            {
                case "btnDetEnter":
                    bErase = false;
                    break;
                case "btnDetErase":
                    bErase = true;
                    break;
            }

            // Detaches the ValueChanged handler from all four boxes, so the resets below do not
            // trigger preview redraws.
            ntbDetShape_Leave(ntbStartX, null);
            ntbDetShape_Leave(ntbStartY, null);
            ntbDetShape_Leave(ntbLastX, null);
            ntbDetShape_Leave(ntbLastY, null);

            m_bDrawReversal = ckbDetReversal.Checked;
            // Phase 1 marks the commit, and ntbDetShape_ValueChanged ignores changes while it
            // lasts.
            m_iModePhase += 1;

            // Commits the shape into the active layer, or erases its area when bErase is set. The
            // mode is then re-entered, which clears all buffers, and the layer preview is redrawn.
            fDrawShape(true, bErase);
            fDrawImage();

            this.grpDetail_SetMode(m_emPaintMode);
            m_iModePhase = 0;
            m_iReEditFlg = 0;
            ckbDetReversal.Checked = false;
            m_bDrawReversal = false;

            fDrawLayerThumb(m_iActiveLayerPanel);

            Console.WriteLine("btnDetail_Click");
            lblDetShape_SetValue(false, true);
            dgDetPoint_Set();
        }

        /// <summary>
        /// キャンセルボタンイベント
        /// </summary>
        private void btnDetCancel_Click(object sender, EventArgs e)
        {
            if (m_emPaintMode.Equals(emPaintMode.None))
            {
                return;
            }
          
            // The buffers are cleared first, so the preview redraw below draws an empty shape and
            // removes the old preview.
            this.grpDetail_SetMode(m_emPaintMode);
            m_iModePhase = 0;
            m_iReEditFlg = 0;
            ckbDetReversal.Checked = false;
            m_bDrawReversal = false;

            fDrawShape(false, false);
            fDrawImage();

            Console.WriteLine("btnDetCancel_Click");
            lblDetShape_SetValue(false, true);
            dgDetPoint_Set();
        }

        /// <summary>
        /// マスクレイヤーチェック状態変更イベント処理
        /// </summary>
        private void ckbLayerMask_CheckedChanged(object sender, EventArgs e)
        {
            // fDrawImage reads the checkboxes through fGetEnableLayer, so toggling a layer shows
            // or hides it immediately.
            this.Refresh();
            fDrawImage();
        }

        private void ckbDetReversal_CheckedChanged(object sender, EventArgs e)
        {
            // In drawing modes the preview is redrawn with the new flag.
            m_bDrawReversal = ckbDetReversal.Checked;

            if (!m_emPaintMode.Equals(emPaintMode.None) && !m_emPaintMode.Equals(emPaintMode.Bright))
            {
                fDrawShape(false, false);
                fDrawImage();
            }

        }

        /// <summary>
        /// セル編集始め時の処理
        /// </summary>
        private void dgDetPoint_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

        }
        /// <summary>
        /// セル編集終了時処理
        /// </summary>
        private void dgDetPoint_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only X and Y cells whose text parses as a number trigger the write-back and a
            // preview redraw.
            bool bDecide = false;
            if (dgDetPoint.Columns[e.ColumnIndex].Name.Equals("clPosX"))
            {
                double num = 0;
                if (double.TryParse(dgDetPoint[e.ColumnIndex, e.RowIndex].Value.ToString(), out num))
                {
                    bDecide = true;
                }
            }
            else if (dgDetPoint.Columns[e.ColumnIndex].Name.Equals("clPosY"))
            {
                double num = 0;
                if (double.TryParse(dgDetPoint[e.ColumnIndex, e.RowIndex].Value.ToString(), out num))
                {
                    bDecide = true;
                }
            }
            if (bDecide)
            {
                clsGuiUtil.BeginUpdate(pbxMain);
                fSetArrPosShapeToDG();
                fDrawShape(false, false);
                fDrawImage();
                clsGuiUtil.EndUpdate(pbxMain);
            }
        }

        /// <summary>
        /// セル整形処理
        /// </summary>
        private void dgDetPoint_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //反映させるセルの場合
            if (dgDetPoint[e.ColumnIndex, e.RowIndex].Equals(dgDetPoint.CurrentCell))
            {
                //座標の列
                if ((dgDetPoint.CurrentCell.ColumnIndex == 1) || (dgDetPoint.CurrentCell.ColumnIndex == 2))
                {
                    // The current X or Y cell is highlighted in light yellow.
                    e.CellStyle.SelectionBackColor = System.Drawing.Color.LemonChiffon;
                    e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// セル解析処理
        /// </summary>
        private void dgDetPoint_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            if (dgDetPoint.Columns[e.ColumnIndex].Name.Equals("clPosX") ||
                dgDetPoint.Columns[e.ColumnIndex].Name.Equals("clPosY"))
            {
                // Text that does not parse becomes 0, so "abc" is stored as "0" while "12" stays
                // "12".
                double num = 0;
                //数値が記載されていない場合は0とする
                double.TryParse(e.Value.ToString(), out num);
                string work = num.ToString();
                e.Value = work;
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// セル値変更時処理
        /// </summary>
        private void dgDetPoint_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.Refresh();

            // Skipped when there are no vertices and while dgDetPoint_Set is filling rows.
            if (m_posDrawShapeArr.Count == 0)
            {
                return;
            }
            if (m_bInsert)
            {
                return;
            }

            clsGuiUtil.BeginUpdate(pbxMain);
            fSetArrPosShapeToDG();
            fDrawShape(false, false);
            fDrawImage();
            clsGuiUtil.EndUpdate(pbxMain);

            Console.WriteLine("dgPltFileList_CellValueChanged: Out");
        }

        /// <summary>
        /// セル変更状態時の確定処理
        /// </summary>
        private void dgDetPoint_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            Console.WriteLine("dgDetPoint_CurrentCellDirtyStateChanged: In");

            if (m_posDrawShapeArr.Count == 0)
            {
                return;
            }
            if (m_bInsert)
            {
                return;
            }

            // Pending edits in column 0 are committed at once so CellValueChanged fires; X and Y
            // cells wait for the normal end of editing.
            if (this.dgDetPoint.CurrentCellAddress.X == 0)
            {
                if (this.dgDetPoint.IsCurrentCellDirty)
                {
                    this.dgDetPoint.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }

            Console.WriteLine("dgPltFileList_CurrentCellDirtyStateChanged: Out");
        }

        /// <summary>
        /// 編集用コントローラ設定時の入力制限
        /// </summary>
        private void dgDetPoint_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control, so the digit filter is removed first and
            // re-attached only for the X and Y columns, keeping at most one subscription.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewTextBoxEditingControl ctrl = (DataGridViewTextBoxEditingControl)e.Control;

                //Eventが2重にならないように一旦解除
                ctrl.KeyPress -= new KeyPressEventHandler(dgTextBox_KeyPress);
                //数値のみ入力可能とする
                if (dgDetPoint.CurrentCell.OwningColumn.Name.Equals("clPosX") || dgDetPoint.CurrentCell.OwningColumn.Name.Equals("clPosY"))
                {
                    ctrl.KeyPress += new KeyPressEventHandler(dgTextBox_KeyPress);
                }
            }
        }

        /// <summary>
        /// 描画座標表示DataGridViewの更新
        /// </summary>
        private void dgDetPoint_Set()
        {
            // Rebuilds the grid: row k gets number k+1 and the point minus the margin. m_bInsert
            // keeps the change handlers quiet meanwhile.
            clsGuiUtil.BeginUpdate(this);

            dgDetPoint_Clear(dgDetPoint);
            m_bInsert = true;
            int tVal = 0;
            for (int k = 0; k < m_posDrawShapeArr.Count; k++)
            {
                Point pos = m_posDrawShapeArr[k];

                try
                {
                    dgDetPoint.Rows.Add();
                    dgDetPoint.Rows[k].Cells[0].Value = (k + 1).ToString();

                    tVal = pos.X - (int)m_cPictImage.MarginWidth;
                    dgDetPoint.Rows[k].Cells[1].Value = tVal.ToString();
                    tVal = pos.Y - (int)m_cPictImage.MarginHeight;
                    dgDetPoint.Rows[k].Cells[2].Value = tVal.ToString();
                }
                catch (Exception err)
                {
                    clsCommonUtil.showMsg(err.Message);
                }
            }

            clsGuiUtil.dgv_ClearSelection(dgDetPoint);
            // The row of a grabbed vertex stays selected.
            if ((m_iReEditFlg > 0) && (dgDetPoint.Rows.Count > 0))
            {
                dgDetPoint.Rows[m_iReEditFlg - 1].Selected = true;
            }

            m_bInsert = false;

            clsGuiUtil.EndUpdate(this);
            this.Refresh();
        }

        /// <summary>
        /// DataGridViewの行を削除
        /// </summary>
        private void dgDetPoint_Clear(DataGridView dg)
        {
            // Removes rows from the last one backward.
            if (dg.Rows.Count > 0)
            {
                for (int i = (dg.Rows.Count - 1); i >= 0; i--)
                {
                    dg.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// [セルTexBox]に整数以外入力されたら受け取らない
        /// </summary>
        private void dgTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace get through; minus signs and decimal points are dropped,
            // so typed cell values are non-negative whole numbers.
            if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// レイヤー情報操作イベント
        /// </summary>
        private void pnlLayerMask_Click(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            // Maps the panel name to a layer number. Any other sender sets -1, which stops mouse
            // drawing.
            switch (ctrl.Name)
            {
                case "pnlLayerBack":
                    this.m_iActiveLayerPanel = 0;
                    break;
                case "pnlLayerDefMask":
                    this.m_iActiveLayerPanel = 1;
                    break;
                case "pnlLayerNewMask":
                    this.m_iActiveLayerPanel = 2;
                    break;
                default:
                    this.m_iActiveLayerPanel = -1;
                    break;
            }
            fSetActiveLayerPanel();
        }

        #region 処理中表示
        private void pnlAction_Show(bool bShow)
        {
            // Does nothing when the panel is already in the requested state.
            if (this.pnlAction.Visible.Equals(bShow))
            {
                return;
            }

            this.pnlAction.Visible = bShow;
            this.Refresh();
        }

        private void pnlActive_SetPos()
        {
            // Centers the busy panel over pbxMain. With pbxMain 729 x 430 at (3, 49) and the panel
            // at 247 x 55, it lands at (244, 236).
            this.pnlAction.Left = this.pbxMain.Left + ((this.pbxMain.Width - this.pnlAction.Width) / 2);
            this.pnlAction.Top = this.pbxMain.Top + ((this.pbxMain.Height - this.pnlAction.Height) / 2);
        }
        #endregion

        #region 輝度値調整パネル
        private void ntbBright_Set()
        {
            // Relies on the wide ranges set in fInit; otherwise out-of-range values would throw.
            this.ntbB_High.Value = CLS_DATAINTENSITY.MaxValue;
            this.ntbB_Low.Value = CLS_DATAINTENSITY.MinValue;
            this.ntbB_Ave.Value = CLS_DATAINTENSITY.AveValue;
            this.ntbB_Bright.Value = (decimal)CLS_DATAINTENSITY.BrightScale;
        }

        private void btnB_Reset_Click(object sender, EventArgs e)
        {
            // Restores the clone's defaults into the boxes and checks Reversal. Nothing is redrawn
            // until Draw is pressed.
            CLS_DATAINTENSITY.resetInfo();
            ntbBright_Set();
            ckbBrightReversal.Checked = true;
        }

        private void btnB_Draw_Click(object sender, EventArgs e)
        {
            string sErr = "";
            // Validates the range, applies the inputs, rebuilds the image and refreshes the debug
            // labels. The simulated click on the already active Bright button then returns the
            // tool to None.
            if (!fChkDrawBase(ref sErr))
            {
                clsCommonUtil.showMsg(sErr);
                return;
            }
            fSetBrightData();
            fDrawBrightChange();
            fSetBrightInfo();
            pbxTool_MouseClick(pbxToolBright, null);
        }

        private void btnB_Cancel_Click(object sender, EventArgs e)
        {
            // Leaves Bright without applying anything; the typed values stay in the boxes.
            pbxTool_MouseClick(pbxToolBright, null);
        }
        #endregion

        #region 画面表示・非表示
        private void tmOpenClose_Tick(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
