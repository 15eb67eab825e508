/*
 * Shows one image data set in a zoomable, draggable picture box, with a thumbnail, row and column
 * intensity profile charts, and a brightness panel that slides open. setImgData is the entry
 * point. It stores the clsShowImg and aggregate data, resets or restores intensity, and builds the
 * bitmap through makeBaseBitmap and setImage. loadImage, ctrl_init, initChart and drawInfo then
 * set up the view. The clsImageFunc held in m_cPictImage carries the view transform, which the
 * mouse, wheel, trackbar and scale-box handlers all share. Each of them ends in movePicture or
 * pbxMain_SetScale, followed by drawImage and drawSubArea. init must run once after construction,
 * because handlers are attached there and the controls start disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;

namespace WAngler
{
    public partial class uclPictBox : UserControl
    {
        /// <summary>
        /// Raised through raiseInputEvent with EventArgs.Empty; subscribers receive whatever sender
        /// the caller passes.
        /// </summary>
        public delegate void InputEventHandler(object sender, EventArgs e);
        public event InputEventHandler InputEvent;

        /// <summary>
        /// Raised through raiseImageEvent in the same way as InputEvent, with no event data.
        /// </summary>
        public delegate void ImageEventHandler(object sender, EventArgs e);
        public event ImageEventHandler ImageEvent;

        private const long PILATUS_MAX_VAL = 1048576;
        private const int PBX_MAIN_WIDTH = 370;
        private const int PBX_MAIN_HEIGHT = 370;
        /// <summary>
        /// Not a constant. setMainScaleMin sets it to the zoom percent at which the padded image
        /// fits pbxMain, and it is then the lower bound for tbScale, ntbScale and wheel zoom-out.
        /// Before the first image is loaded it is 0.
        /// </summary>
        private int PBX_MAIN_MIN_SCALE = 0;
        /// <summary>
        /// Passed to the clsImageFunc constructor as the thumbnail size; pbxThumb is then resized
        /// to the ThumbWidth and ThumbHeight that object reports.
        /// </summary>
        private const int PBX_THUMB_WIDTH = 150;
        private const int PBX_THUMB_HEIGHT = 100;

        private const int BITMAP_MAX = 10782;

        /// <summary>
        /// Width forced on the control in the constructor. ctrl_init also uses it to pin pbxThumb
        /// 10 px from the right edge: 635 - (150 + 10) = 475.
        /// </summary>
        private const int MINE_WIDTH = 635;

        /// <summary>
        /// Top offset of pnlBright, just under the toolbar panel pnlTool, which is 25 px high.
        /// </summary>
        private const int TOOL_LOW_1 = 24;
        private const int TOOL_LOW_2 = 46;

        /// <summary>
        /// Placeholder text shown in every info label until a real value is known, and in
        /// lblIntensity when a pixel value is not usable.
        /// </summary>
        private const string DEF_STR = "---";

        /// <summary>
        /// Upper zoom bound in percent for tbScale and ntbScale. The wheel handlers enforce the
        /// same limit as a factor of 40.
        /// </summary>
        private const int PBX_MAIN_MAX_SCALE = 4000;

        /// <summary>
        /// Final size of the brightness panel. tmOpenClose_Tick grows or shrinks pnlDummy by 72 by
        /// 18 px per step, so PANEL_OPENCLOSE_ANIMATION_NUM steps of 5 cover exactly 360 by 90.
        /// </summary>
        private const int PANEL_BRIGHT_WIDTH = 360;
        private const int PANEL_BRIGHT_HEIGHT = 90;

        private const int PANEL_OPENCLOSE_ANIMATION_SEC = 100;
        /// <summary>
        /// Number of timer ticks in one open or close animation; the tick that reaches this count
        /// ends the animation.
        /// </summary>
        private const int PANEL_OPENCLOSE_ANIMATION_NUM = 5;

        /// <summary>
        /// Temporary mask indexed [x, y], allocated in setImgData to the image width by height.
        /// initImgProcArr clears it, addMaskData ORs into it, getMaskData merges it with the stored
        /// mask, and makeBaseBitmap passes it to makeBitmap and setImage.
        /// </summary>
        public bool[,] IMG_PROCESS_ARR;
        /// <summary>
        /// When true, makeBaseBitmap passes PROCESS_COLOR to makeBitmap; when false it passes
        /// Color.Empty with the flag.
        /// </summary>
        public bool FLG_PROCESS;
        public Color PROCESS_COLOR = Color.Empty;

        /// <summary>
        /// Survey points that drawRefineAreaCurve draws as dots when SurveyCircleFlg is set. Every
        /// add, change or delete replaces the whole array with a new one.
        /// </summary>
        private stDebugSurveyPoint[] m_arrSurveyCircle = null;
        private Color CLR_SURVEYPOINT = Color.DeepSkyBlue;

        /// <summary>
        /// Animation step counter for the brightness panel. It is -1 while idle and counts up from
        /// 0 during an animation; btnBright_Click ignores clicks while it is not -1, so animations
        /// never overlap.
        /// </summary>
        private int m_iOpenCloseAnimationNow = -1;
        /// <summary>
        /// Value range of the last horizontal profile. getChartSeriesHorizontal rebuilds it and
        /// drawGraph uses it as the Y axis bounds; m_cVerticalMaxMin does the same for the vertical
        /// profile.
        /// </summary>
        private clsDblRange m_cHorizontalMaxMin = new clsDblRange(Double.NaN, Double.NaN);
        private clsDblRange m_cVerticalMaxMin = new clsDblRange(Double.NaN, Double.NaN);


        public bool TOOL_VIEW_FLG = false;
        public bool TOOL_VIEW_MOUSE_ON = false;

        /// <summary>
        /// Target state of the brightness panel. It is flipped at the start of each animation and
        /// applied by showBright when the animation ends.
        /// </summary>
        private bool m_bBrightOpen = false;

        /// <summary>
        /// The clsShowImg passed to setImgData; it holds the intensity settings, base size, margins
        /// and the process bitmap built by makeBitmap.
        /// </summary>
        public clsShowImg PBX_MAIN = null;
        /// <summary>
        /// Aggregate data passed to setImgData; setActualPosition reads pixel values for the
        /// intensity label from its first image entry.
        /// </summary>
        private clsImgAggrPrj.clsImgAggr CLS_IMG_DATA = null;
        private fmMain FORM_MAIN;

        public long CHART_VALUE_MAX = 0;
        public long CHART_VALUE_MIN = 0;

        private Color BTN_ACTIVE = Color.Tomato;
        private Color BTN_PASSIVE = Color.Transparent;

        private bool m_bDebug = false;
        /// <summary>
        /// Action state. btnScale_Click toggles it between 0 and 1, btnRedraw_Click and the cancel
        /// button reset it to 0, and drawBox fills aqua for 1 and gold for 3.
        /// </summary>
        public int ACTION_FLG = 0;
        public int ACTION_MODE = 0;
        /// <summary>
        /// Settings last confirmed with the Draw button. setPrevBrightInfo and setInit copy them
        /// back into a clsShowImg when an image is loaded again.
        /// </summary>
        public cScaleInfo PREVIOUS_SCALE = new cScaleInfo();
        public cBrightInfo PREVIOUS_BRIGHT = new cBrightInfo();

        public Point MOUSE_POS;
        /// <summary>
        /// Image centre in image pixel coordinates. setImgData adopts the caller's centre only
        /// while this is still (0, 0), and setCenter overwrites it. makeBaseBitmap draws it as a
        /// red dot and lblCenter_SetValue prints it.
        /// </summary>
        private PointF CENTER;

        public Point ACTION_POS;

        /// <summary>
        /// Origin and size of the rectangle drawBox draws, both in view pixels; showBright resets
        /// both to zero.
        /// </summary>
        public Point pSetPos;
        public Point pSetOffset;

        /// <summary>
        /// Copy of the view transform saved by setImage before the old clsImageFunc is disposed, so
        /// that the rebuilt image keeps its pan and zoom. ctrl_init clears it after the rebuild.
        /// </summary>
        private Matrix PREVIOUS_MATRIX;
        private bool m_bReversal;

        /// <summary>
        /// Write-only. init reads it to show or hide the diagnostic labels, so it must be set
        /// before init.
        /// </summary>
        public bool Debug
        {
            set { m_bDebug = value; }
        }

        /// <summary>
        /// Only lays out the designer controls and records the owner form; no handlers are attached
        /// until init runs.
        /// </summary>
        public uclPictBox(Form frm)
        {
            InitializeComponent();
            ACTION_FLG = 0;
            ACTION_MODE = 0;
            Width = MINE_WIDTH;
            // The cast requires the owner to be an fmMain; any other Form throws
            // InvalidCastException here. init later reads its colours.
            FORM_MAIN = (fmMain)frm;
        }

        /// <summary>
        /// Runs on the finalizer thread when the control is collected. It disposes the image helper
        /// and both picture box images, then forces a garbage collection.
        /// </summary>
        ~uclPictBox()
        {
            PBX_MAIN = null;
            CLS_IMG_DATA = null;
            if (m_cPictImage != null)
            {
                m_cPictImage.Dispose();
                m_cPictImage = null;
            }
            if (pbxMain.Image != null)
            {
                pbxMain.Image.Dispose();
                pbxMain.Image = null;
            }
            if (pbxThumb.Image != null)
            {
                pbxThumb.Image.Dispose();
                pbxThumb.Image = null;
            }

            FORM_MAIN = null;

            GC.Collect();
        }

        /// <summary>
        /// Each BringToFront moves a control to the top of its parent, so the last call ends
        /// highest. pnlAction is above everything, then pnlDummy, pnlBright, pnlTool, and pnlMain
        /// at the bottom. pnlScale and grpImgInfo are ordered inside pnlMain.
        /// </summary>
        private void setControl_ZOrder()
        {
            this.pnlScale.BringToFront();
            this.pnlMain.BringToFront();
            this.grpImgInfo.BringToFront();
            this.pnlTool.BringToFront();
            this.pnlBright.BringToFront();
            this.pnlDummy.BringToFront();
            this.pnlAction.BringToFront();
        }

        /// <summary>
        /// The counter restarts at 0 for each container, because tab order is compared only among
        /// controls that share a parent.
        /// </summary>
        private void setControl_TabIndex()
        {
            int iCount = 0;

            this.pnlTool.TabIndex = iCount++;
            this.pnlBright.TabIndex = iCount++;
            this.pnlScale.TabIndex = iCount++;
            this.pnlPbx.TabIndex = iCount++;

            iCount = 0;
            this.btnBright.TabIndex = iCount++;
            this.btnReset.TabIndex = iCount++;

            iCount = 0;
            this.ntbB_High.TabIndex = iCount++;
            this.ntbB_Low.TabIndex = iCount++;
            this.ntbB_Ave.TabIndex = iCount++;
            this.ntbB_Bright.TabIndex = iCount++;
            this.ckbReversal.TabIndex = iCount++;
            this.btnB_Reset.TabIndex = iCount++;
            this.btnB_Draw.TabIndex = iCount++;
            this.btnB_Cancel.TabIndex = iCount++;

            iCount = 0;
            this.tbScale.TabIndex = iCount++;
            this.ntbScale.TabIndex = iCount++;

            iCount = 0;
            this.trbHorizontal.TabIndex = iCount++;
            this.trbVertical.TabIndex = iCount++;
        }

        /// <summary>
        /// The null check means nothing happens when no one has subscribed.
        /// </summary>
        protected virtual void raiseInputEvent(object sender)
        {
            if (InputEvent != null)
            {
                EventArgs e = EventArgs.Empty;
                InputEvent(sender, e);
            }
        }

        protected virtual void raiseImageEvent(object sender)
        {
            if (ImageEvent != null)
            {
                EventArgs e = EventArgs.Empty;
                ImageEvent(sender, e);
            }
        }
        /// <summary>
        /// Puts the control into its empty state. The labels show placeholders, the scale controls
        /// sit at 0, and the picture, tools and trackbars are disabled until setImgData loads an
        /// image. Reads colours from FORM_MAIN, so the constructor must have run with an fmMain.
        /// </summary>
        public void init()
        {
            setControl_ZOrder();
            setControl_TabIndex();

            CENTER = new PointF();

            initStringColor();

            lblImgFile.Text = DEF_STR;
            lblPos.Text = "[X=" + DEF_STR + ", Y=" + DEF_STR + "]";
            lblIntensity.Text = DEF_STR;
            lblScale.Text = DEF_STR + " %";
            // Passing true makes lblCenter show the placeholder instead of the CENTER coordinates.
            lblCenter_SetValue(true);

            lblImgSize.Text = DEF_STR;
            lblOffset.Text = DEF_STR;
            lblDataByte.Text = DEF_STR;

            lblHoriArea.Text = DEF_STR;
            lblVertArea.Text = DEF_STR;
            lblTopLeft.Text = DEF_STR;
            lblScaleCenter.Text = DEF_STR;

            lblVertValue.Text = DEF_STR;
            lblHoriValue.Text = DEF_STR;

            lblHeaderTopLeft.Visible = m_bDebug;
            lblTopLeft.Visible = m_bDebug;
            lblHeaderHori.Visible = m_bDebug;
            lblHoriValue.Visible = m_bDebug;
            lblHeaderVert.Visible = m_bDebug;
            lblVertValue.Visible = m_bDebug;
            lblHeaderVertArea.Visible = m_bDebug;
            lblVertArea.Visible = m_bDebug;
            lblHeaderHoriArea.Visible = m_bDebug;
            lblHoriArea.Visible = m_bDebug;
            lblHeaderScaleCenter.Visible = m_bDebug;
            lblScaleCenter.Visible = m_bDebug;

            // At this point PBX_MAIN_MIN_SCALE is still 0 unless an earlier setImgData ran
            // setMainScaleMin; ctrl_init sets the real minimum later.
            ntbScale.Minimum = (decimal)PBX_MAIN_MIN_SCALE;
            ntbScale.Maximum = PBX_MAIN_MAX_SCALE;
            ntbScale.DecimalPlaces = 0;
            ntbScale.Increment = 1;
            ntbScale.Value = 0;

            tbScale.Minimum = PBX_MAIN_MIN_SCALE;
            tbScale.Maximum = PBX_MAIN_MAX_SCALE;
            tbScale.Value = 0;

            pnlScale.Enabled = false;
            trbHorizontal.Enabled = false;
            trbVertical.Enabled = false;

            // The brightness boxes accept the whole long range, so setPrevCtrlParam's casts to
            // long always fit. Bright cannot go below 0.
            ntbB_High.Maximum = Int64.MaxValue;
            ntbB_High.Minimum = Int64.MinValue;
            ntbB_Low.Maximum = Int64.MaxValue;
            ntbB_Low.Minimum = Int64.MinValue;
            ntbB_Ave.Maximum = Int64.MaxValue;
            ntbB_Ave.Minimum = Int64.MinValue;
            ntbB_Bright.Maximum = Int64.MaxValue;
            ntbB_Bright.Minimum = 0;

            pbxMain.BackColor = FORM_MAIN.COLOR_IMG_BACK;
            pbxThumb.BackColor = FORM_MAIN.COLOR_IMG_BACK;

            pbxMain.Enabled = false;
            pbxThumb.Enabled = false;
            btnScale.Enabled = false;
            btnScale.Visible = false;
            btnReset.Enabled = false;
            chtVertical.Visible = false;
            chtHorizontal.Visible = false;

            this.ttip_btn.InitialDelay = 1000;
            ttip_btn.ReshowDelay = 1000;
            ttip_btn.AutoPopDelay = 10000;
            ttip_btn.ShowAlways = true;
            ttip_btn.SetToolTip(this.btnBright, "Bright");

            // Both trackbars map one step to one pbxMain pixel. A vertical TrackBar has its
            // minimum at the bottom, so starting at Maximum puts the marker on row 0 at the top;
            // trb_ValueChanged reads rows as Maximum - Value.
            trbHorizontal.Maximum = pbxMain.Width;
            trbHorizontal.Minimum = 0;
            trbHorizontal.Value = 0;
            trbVertical.Maximum = pbxMain.Height;
            trbVertical.Minimum = 0;
            trbVertical.Value = trbVertical.Maximum;
            trbHorizontal.Width = pbxMain.Width + 12;
            trbVertical.Height = pbxMain.Height + 12;

            pnlMain.Top = 0;
            pnlMain.Left = 0;

            pnlTool.Left = 0;
            pnlTool.Top = 0;
            pnlTool.Enabled = false;

            pnlBright.Left = 0;
            pnlBright.Top = TOOL_LOW_1;
            pnlBright.Visible = false;
            pnlBright.Enabled = false;
            btnBright.BackColor = SystemColors.Control;

            pnlDummy.Left = this.pnlBright.Left;
            pnlDummy.Top = this.pnlBright.Top;
            pnlDummy.Width = 1;
            pnlDummy.Height = 1;
            pnlDummy.Visible = false;

            // Centres the busy overlay on pbxMain using its fixed 370 px size. With the designer
            // sizes, Left = 47 + 9 + (370 - 247) / 2 = 117 and Top = 110 + 16 + (370 - 55) / 2 =
            // 283.
            pnlAction.Left = pnlPbx.Left + pbxMain.Left + ((370 - pnlAction.Width) / 2);
            pnlAction.Top = pnlPbx.Top + pbxMain.Top + ((370 - pnlAction.Height) / 2);
            pnlAction.Visible = false;

            // Handlers are attached only after the values above are set. tbScale_ValueChanged and
            // trb_ValueChanged use m_cPictImage, which is still null here.
            initEvent();
        }

        private void initStringColor()
        {
            this.lblImgFile.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblImgSize.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblOffset.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblDataByte.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblHoriArea.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblVertArea.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblScaleCenter.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblCenter.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblVertValue.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblHoriValue.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblTopLeft.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblPos.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblIntensity.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblScale.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
        }

        /// <summary>
        /// Each call subscribes every handler again, so running init twice would make each handler
        /// run twice per event.
        /// </summary>
        private void initEvent()
        {
            ntbScale.Enter += new EventHandler(clsGuiUtil.control_Enter);

            // pbxThumb
            pbxThumb.MouseCaptureChanged += new EventHandler(pbxThumb_MouseCaptureChanged);
            pbxThumb.MouseDown += new MouseEventHandler(pbxThumb_MouseDown);
            pbxThumb.MouseEnter += new EventHandler(pbxThumb_MouseEnter);
            pbxThumb.MouseMove += new MouseEventHandler(pbxThumb_MouseMove);
            pbxThumb.MouseWheel += new MouseEventHandler(pbxThumb_MouseWheel);

            // pbxMain
            pbxMain.MouseCaptureChanged += new EventHandler(pbxMain_MouseCaptureChanged);
            pbxMain.MouseDown += new MouseEventHandler(pbxMain_MouseDown);
            pbxMain.MouseEnter += new EventHandler(pbxMain_MouseEnter);
            pbxMain.MouseMove += new MouseEventHandler(pbxMain_MouseMove);
            pbxMain.MouseUp += new MouseEventHandler(pbxMain_MouseUp);
            pbxMain.PreviewKeyDown += new PreviewKeyDownEventHandler(pbxMain_PreviewKeyDown);
            pbxMain.MouseWheel += new MouseEventHandler(pbxMain_MouseWheel);

            //pnlTool
            btnBright.Click += new EventHandler(btnBright_Click);
            btnReset.Click += new EventHandler(btnReset_Click);
            btnScale.Click += new EventHandler(btnScale_Click);
            btnB_Cancel.Click += new EventHandler(all_btnCancel_Click);


            ntbB_Bright.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_Bright.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            ntbB_Ave.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_Ave.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            ntbB_Low.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_Low.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            ntbB_High.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbB_High.Leave += new EventHandler(clsGuiUtil.ntb_Leave);

            btnB_Reset.Click += new EventHandler(btnB_Reset_Click);
            btnB_Draw.Click += new EventHandler(btnRedraw_Click);

            tmOpenClose.Tick += new EventHandler(tmOpenClose_Tick);
            tbScale.ValueChanged += new EventHandler(tbScale_ValueChanged);
            ntbScale.Leave += new EventHandler(ntbScale_Leave);

            trbVertical.ValueChanged += new EventHandler(trb_ValueChanged);
            trbHorizontal.ValueChanged += new EventHandler(trb_ValueChanged);

            VisibleChanged += new EventHandler(uclPictBox_VisibleChanged);
        }

        /// <summary>
        /// Fills the file info labels from the first image entry and does nothing more when its
        /// file name is empty. On the first load, when PREVIOUS_MATRIX is null, it enables the
        /// panels and trackbars; on a rebuild it clears the saved matrix. It then copies the
        /// intensity settings into the brightness boxes and re-applies the zoom.
        /// </summary>
        private void ctrl_init()
        {
            string fileName = ((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).FileName;
            if (fileName.Length == 0)
            {
                return;
            }
            lblImgFile.Text = fileName;
            lblImgSize.Text = ((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Width.ToString() + " x " + ((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Height.ToString();
            lblOffset.Text = ((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Offset.ToString();
            lblDataByte.Text = ((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).DataByte.ToString();

            if (this.PREVIOUS_MATRIX == null)
            {
                if (PBX_MAIN != null)
                {
                    chtHorizontal.Visible = true;
                    chtVertical.Visible = true;

                    pnlScale.Enabled = true;
                    pnlTool.Enabled = true;
                    trbHorizontal.Enabled = true;
                    trbVertical.Enabled = true;
                }
            }
            else
            {
                PREVIOUS_MATRIX = null;
            }
            pbxThumb.Left = MINE_WIDTH - (pbxThumb.Width + 10);

            ntbB_High.Value = PBX_MAIN.MaxValue;
            ntbB_Low.Value = PBX_MAIN.MinValue;
            ntbB_Ave.Value = PBX_MAIN.AveValue;
            ntbB_Bright.Value = (decimal)PBX_MAIN.BrightScale;
            ckbReversal.Checked = PBX_MAIN.Reversal;

            int iBeforeScale = 0;
            int iScale = 0;

            iBeforeScale = tbScale.Value;
            iScale = iBeforeScale;

            Console.WriteLine("tbScale.Value=" + tbScale.Value.ToString());
            Console.WriteLine("iBeforeScale=" + iBeforeScale.ToString());

            // The handler is detached so that setting the scale controls does not rescale the
            // picture; the zoom is applied once, explicitly, by pbxMain_SetScale below.
            this.tbScale.ValueChanged -= new EventHandler(tbScale_ValueChanged);
            tbScale.Value = 100;
            ntbScale.Value = 100;
            ntbScale.Minimum = PBX_MAIN_MIN_SCALE;
            tbScale.Minimum = PBX_MAIN_MIN_SCALE;

            // A previous value below the minimum, such as 0 on the first load, is replaced by the
            // zoom that fits the whole image. Example: a 370 px box over a 1050 by 800 main image
            // gives 0.352 and 0.4625; the smaller one wins, so iScale = 35.
            if (iBeforeScale < PBX_MAIN_MIN_SCALE)
            {
                double dWidthScale = 0;
                double dHeightScale = 0;
                double dMainScale = 0;
                int iCal = 0;

                dWidthScale = (double)pbxMain.Width / (double)m_cPictImage.MainWidth;
                dHeightScale = (double)pbxMain.Height / (double)m_cPictImage.MainHeight;
                dMainScale = dWidthScale;

                Console.WriteLine("dWidthScale= " + dWidthScale.ToString());
                Console.WriteLine("dHeightScale= " + dHeightScale.ToString());
                Console.WriteLine("dMainScale= " + dMainScale.ToString());

                if (dWidthScale > dHeightScale)
                {
                    dMainScale = dHeightScale;
                }
                iCal = (int)Math.Round(dMainScale * 100, 0, MidpointRounding.AwayFromZero);

                iScale = iCal;
            }
            ntbScale.Value = (decimal)iScale;
            tbScale.Value = iScale;

            // setScale takes a multiplier relative to the current zoom, so the ratio of new to old
            // percent is passed. If the old value was 0, the ratio is infinite and the absolute
            // factor is used instead: 0 then 35 gives 0.35. If the old value is kept, 200 then 200
            // gives 1, which only redraws.
            double afterScale1 = ((double)iBeforeScale) / 100;
            double afterScale2 = ((double)iScale) / 100;
            float scale = (float)(afterScale2 / afterScale1);
            if (float.IsInfinity(scale) || float.IsNaN(scale))
            {
                scale = (float)afterScale2;
            }

            // The zoom is anchored at this area start point, so the top-left of the visible area
            // stays fixed while scaling.
            Point posStartBase = m_cPictImage.getAreaPos(true);

            double basex = posStartBase.X;  //左上位置=Marginを差し引いた左上位置(原画像)
            double basey = posStartBase.Y;

            this.tbScale.ValueChanged += new EventHandler(tbScale_ValueChanged);

            this.pbxMain_SetScale((int)basex, (int)basey, scale);

            // Moves the profile trackbars to the left column and the top row.
            this.trbHorizontal.Value = 0;
            this.trbVertical.Value = trbVertical.Maximum;
            this.pnlAction_Show(false);
        }

        /// <summary>
        /// Copies only the brightness fields greater than zero into retImgShow, so 0 means 'not
        /// set' and a stored 0 cannot be restored this way. bPrev becomes true if any numeric field
        /// was applied. Reversal is copied only when it is true and does not affect bPrev.
        /// </summary>
        private void setPrevBrightInfo(ref clsShowImg retImgShow, ref bool bPrev)
        {
            bPrev = false;
            if (this.PREVIOUS_BRIGHT.lMax > 0)
            {
                bPrev = true;
                retImgShow.MaxValue = PREVIOUS_BRIGHT.lMax;
            }
            if (this.PREVIOUS_BRIGHT.lMin > 0)
            {
                bPrev = true;
                retImgShow.MinValue = PREVIOUS_BRIGHT.lMin;
            }
            if (this.PREVIOUS_BRIGHT.lAve > 0)
            {
                bPrev = true;
                retImgShow.AveValue = this.PREVIOUS_BRIGHT.lAve;
            }
            if (this.PREVIOUS_BRIGHT.dBright > 0)
            {
                bPrev = true;
                retImgShow.BrightScale = this.PREVIOUS_BRIGHT.dBright;
            }
            if (this.PREVIOUS_BRIGHT.bReversal)
            {
                retImgShow.Reversal = this.PREVIOUS_BRIGHT.bReversal;
            }
        }

        /// <summary>
        /// Same pattern for the view settings: each positive field overrides retImgShow and sets
        /// bPrev. Width and height are cast to ulong only after the &gt; 0 check, so no negative
        /// value is cast.
        /// </summary>
        private void setPrevScaleInfo(ref clsShowImg retImgShow, ref bool bPrev)
        {
            bPrev = false;
            if (this.PREVIOUS_SCALE.dScale > 0)
            {
                bPrev = true;
                retImgShow.ShowScale = PREVIOUS_SCALE.dScale;
            }
            if (this.PREVIOUS_SCALE.pStart.X > 0)
            {
                bPrev = true;
                retImgShow.StartX = this.PREVIOUS_SCALE.pStart.X;
            }
            if (this.PREVIOUS_SCALE.pStart.Y > 0)
            {
                bPrev = true;
                retImgShow.StartY = PREVIOUS_SCALE.pStart.Y;
            }
            if (this.PREVIOUS_SCALE.lWidth > 0)
            {
                bPrev = true;
                retImgShow.ShowWidth = (ulong)PREVIOUS_SCALE.lWidth;
            }
            if (this.PREVIOUS_SCALE.lHeight > 0)
            {
                bPrev = true;
                retImgShow.ShowHeight = (ulong)PREVIOUS_SCALE.lHeight;
            }
        }
        #region Picture関係
        /// <summary>
        /// Rebuilds the image helper from a new bitmap and keeps the current pan and zoom. A null
        /// bitmap leaves the existing helper untouched.
        /// </summary>
        private void setImage(Bitmap bmp, bool[,] arrMask)
        {
            if (bmp == null)
            {
                return;
            }
            if (m_cPictImage != null)
            {
                if (m_cPictImage.m_MainMatrix != null)
                {
                    // The matrix is cloned before the old helper is disposed, so the saved
                    // transform stays valid after Dispose.
                    this.PREVIOUS_MATRIX = (Matrix)m_cPictImage.m_MainMatrix.Clone();
                }

                m_cPictImage.Dispose();
            }

            m_cPictImage = new clsImageFunc(bmp, PBX_MAIN.Width, PBX_MAIN.Height, PBX_THUMB_WIDTH, PBX_THUMB_HEIGHT, arrMask, PBX_MAIN.Reversal);

            // Without a saved transform, the first view is shifted by the margin times the scale,
            // so the picture starts at the image data rather than at the padding around it.
            if (this.PREVIOUS_MATRIX != null)
            {
                m_cPictImage.m_MainMatrix = PREVIOUS_MATRIX;
            }
            else
            {
                //Margin分移動
                double dX = m_cPictImage.MarginWidth * m_cPictImage.MainScaleWidth;  //拡大年したときのMargin幅
                double dY = m_cPictImage.MarginHeight * m_cPictImage.MainScaleHeight;  //拡大後のMargin幅
                m_cPictImage.movePicture((int)-dX, (int)-dY);
            }

            // The thumbnail box takes the size the helper computed, so its pixels match the
            // helper's thumbnail coordinate mapping.
            pbxThumb.Width = m_cPictImage.ThumbWidth;
            pbxThumb.Height = m_cPictImage.ThumbHeight;
        }

        /// <summary>
        /// Gives pbxMain a fresh bitmap of its own size and redraws onto it. Any existing Graphics
        /// first has its transform saved into m_MainMatrix, so drawImage can reapply it to the new
        /// Graphics. Needs m_cPictImage to exist, so setImage must have run.
        /// </summary>
        public void loadImage()
        {
            Console.WriteLine("loadImage");
            if (m_cPictImage.m_MainGraphics != null)
            {
                try
                {
                    //Save Matrix
                    m_cPictImage.m_MainMatrix = m_cPictImage.m_MainGraphics.Transform;
                }
                catch (Exception eee)
                {
                    clsCommonUtil.showMsg("loadImage: " + eee.Message, clsCommonUtil.MessageBoxType.Info);
                }
                finally
                {
                    m_cPictImage.m_MainGraphics.Dispose();
                    m_cPictImage.m_MainGraphics = null;
                }
            }

            Bitmap bmp = new Bitmap(pbxMain.Width, pbxMain.Height);
            // The old image is disposed before the new bitmap is assigned, so each reload does not
            // leave a GDI bitmap behind.
            if (pbxMain.Image != null)
            {
                pbxMain.Image.Dispose();
                pbxMain.Image = null;
            }
            pbxMain.Image = bmp;
            m_cPictImage.setGraphics(Graphics.FromImage(pbxMain.Image));
            drawImage();

            lblCenter_SetValue(false);
        }

        /// <summary>
        /// Minimum zoom percent, so that the larger side of the image plus its margins fits
        /// pbxMain. Example: 1000 px plus 2 × 25 px margin = 1050; 370 / 1050 × 100 = 35.2, rounded
        /// to 35. Only pbxMain.Width is used, and pbxMain is 370 by 370 in InitializeComponent.
        /// </summary>
        private void setMainScaleMin()
        {
            uint uWidth = (uint)PBX_MAIN.WidthBase + ((uint)(PBX_MAIN.MarginWidth * 2));
            uint uHeight = (uint)PBX_MAIN.HeightBase + ((uint)(PBX_MAIN.MarginHeight * 2));
            uint uOrg = uWidth;
            if (uWidth < uHeight)
            {
                uOrg = uHeight;
            }
            double dCalc = ((double)pbxMain.Width / (double)uOrg);
            dCalc = dCalc * 100;
            dCalc = Math.Round(dCalc);

            this.PBX_MAIN_MIN_SCALE = (int)dCalc;
        }

        /// <summary>
        /// Passes the box size to the helper and refreshes the thumbnail. Errors are only written
        /// to the console, so a failure leaves the previous thumbnail showing.
        /// </summary>
        private void setMainSize()
        {
            string err = "";
            try
            {
                m_cPictImage.setMainShowSize(pbxMain.Width, pbxMain.Height);
                drawSubArea();
            }
            catch (Exception eee)
            {
                err = "Err: setMainSize - " + eee.Message;
                Console.WriteLine(err);
            }
        }

        /// <summary>
        /// Syncs the percent label, ntbScale and tbScale with the helper's current zoom. If
        /// tbScale's value changes, tbScale_ValueChanged runs with a rate of exactly 1 and redraws
        /// once; the nested setMainScale then sets the same value, so there is no further event. A
        /// value outside a control's range throws, and the catch logs it and skips the rest.
        /// </summary>
        private void setMainScale()
        {
            int iScale = 0;
            string err = "";

            try
            {
                iScale = (int)Math.Round(((double)m_cPictImage.MainScale100), 0);

                lblScale.Text = iScale.ToString() + " %";
                this.lblTopLeft_SetValue();
                ntbScale.Value = iScale;
                this.tbScale.Value = iScale;
            }
            catch (Exception eee)
            {
                err = "Err: setMainScale - " + eee.Message;
                Console.WriteLine(err);
            }
        }

        /// <summary>
        /// Shows image coordinates and the pixel value there. The value is formatted as a whole
        /// number, and the placeholder is used when checkDoubleValueEnable rejects it.
        /// </summary>
        private void setActualPosition(int x, int y)
        {
            int retx = x;
            int rety = y;
            string posPictMain = "[X=" + retx.ToString() + ", Y=" + rety.ToString() + "]";
            lblPos.Text = posPictMain;
            double dImg = ((clsImgData)CLS_IMG_DATA.m_ImgData[0]).getImgData(retx, rety);
            string strVal = DEF_STR;
            if (clsCommonUtil.checkDoubleValueEnable(dImg))
            {
                strVal = dImg.ToString("#0");
            }
            lblIntensity.Text = strVal;
        }

        /// <summary>
        /// Last pointer position in pbxMain pixels, used as the base for drag deltas. The thumbnail
        /// handlers also store their position here, scaled to main-box pixels, so only one kind of
        /// drag may run at a time.
        /// </summary>
        private Point m_posMainLastMsPos = new Point();
        private void setMainLastMousePosition(int x, int y)
        {
            Point posCur = new Point(x, y);
            if (!m_posMainLastMsPos.Equals(posCur))
            {
                m_posMainLastMsPos = posCur;
            }
        }
        #endregion
        #region Graph関係
        private bool m_bRangeRingFlg = false;
        private bool m_bSurveyCircleFlg = false;
        /// <summary>
        /// When true, drawImage selects layer 1 and drawImg draws the range rings over the image.
        /// </summary>
        public bool RangeRingFlg
        {
            set
            {
                this.m_bRangeRingFlg = value;
            }
            get { return this.m_bRangeRingFlg; }
        }
        public bool SurveyCircleFlg
        {
            get { return m_bSurveyCircleFlg; }
            set { m_bSurveyCircleFlg = value; }
        }
        #endregion

        /// <summary>
        /// Rings drawn by drawRefineAreaCurve; setRangeRingInfo appends one per call, so each added
        /// ring stays in the list.
        /// </summary>
        public List<cRangeRingInfo> ARR_RANGERING = new List<cRangeRingInfo>();
        /// <summary>
        /// Overwrites the stored centre. setImgData adopts its own centre only when CENTER is (0,
        /// 0), so a centre set here earlier takes precedence.
        /// </summary>
        public void setCenter(double dX, double dY)
        {
            CENTER.X = (float)dX;
            CENTER.Y = (float)dY;
        }

        private clsImageFunc m_cPictImage = null;
        #region Method
        /// <summary>
        /// Loads an image into the control. The order matters. PBX_MAIN must be set before setInit.
        /// drawImg creates m_cPictImage through setImage. setMainScaleMin must run before
        /// ctrl_init, which clamps the zoom to that minimum. loadImage needs the helper, and
        /// initChart and drawInfo come last. bPrevScale stays false here, so saved view settings
        /// are not re-applied.
        /// </summary>
        public void setImgData(clsShowImg cImgShow, clsImgAggrPrj.clsImgAggr cImgData, PointF pfCenter)
        {
            bool bPrevScale = false;
            bool bPrevBright = false;
            {
                // Shows the 'Drawing...' overlay during the load; the Refresh inside
                // pnlAction_Show paints it before the long synchronous work starts.
                this.pnlAction_Show(true);

                setPrevBrightInfo(ref cImgShow, ref bPrevBright);

                string filename = ((clsImgData)cImgShow.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).FileName;

                this.CLS_IMG_DATA = cImgData;
                this.PBX_MAIN = cImgShow;

                if ((CENTER.X == 0) && (CENTER.Y == 0))
                {
                    CENTER = new PointF(pfCenter.X, pfCenter.Y);
                }
                // The mask is sized [Width, Height] of the first image entry, so it is indexed [x,
                // y] like every other mask access in this class.
                IMG_PROCESS_ARR = new bool[((clsImgData)cImgShow.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Width, ((clsImgData)cImgShow.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Height];
                this.initImgProcArr();

                this.pbxMain.Enabled = true;
                this.pbxThumb.Enabled = true;
                this.btnBright.Enabled = true;
                this.btnReset.Enabled = true;

                setInit(bPrevScale, bPrevBright);

                this.drawImg(Color.Empty);

                setMainScaleMin();
                loadImage();
                ctrl_init();
                this.initChart();
                this.drawInfo();

            }
            pnlAction_Show(false);
        }

        /// <summary>
        /// Sets PBX_MAIN's intensity either from the saved Draw settings or from the data. With
        /// bPrevBright, positive fields go through setPrevBrightInfo, and then all five fields are
        /// copied directly, including zeros. Otherwise resetDataIntensity recomputes the defaults.
        /// </summary>
        public void setInit(bool bPrevScale = false, bool bPrevBright = false)
        {
            if (bPrevBright)
            {
                bool bPrevBrightT = false;
                setPrevBrightInfo(ref this.PBX_MAIN, ref bPrevBrightT);

                PBX_MAIN.Reversal = this.PREVIOUS_BRIGHT.bReversal;
                PBX_MAIN.BrightScale = this.PREVIOUS_BRIGHT.dBright;
                PBX_MAIN.AveValue = this.PREVIOUS_BRIGHT.lAve;
                PBX_MAIN.MaxValue = this.PREVIOUS_BRIGHT.lMax;
                PBX_MAIN.MinValue = this.PREVIOUS_BRIGHT.lMin;
            }
            else
            {
                this.PBX_MAIN.resetDataIntensity();
            }

            string filename = ((clsImgData)this.PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).FileName;
        }

        /// <summary>
        /// Clears the temporary mask, using the image size from the same entry that sized the array
        /// in setImgData, so the loops stay in bounds.
        /// </summary>
        private void initImgProcArr()
        {
            int iHeight = (int)((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Height;
            int iWidth = (int)((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Width;

            for (int ih = 0; ih < iHeight; ih++)
            {
                for (int iw = 0; iw < iWidth; iw++)
                {
                    IMG_PROCESS_ARR[iw, ih] = false;
                }
            }
        }

        public void clearTempMask()
        {
            this.initImgProcArr();
        }

        /// <summary>
        /// Restyles both profile charts; setImgData and drawReset call it after every load.
        /// </summary>
        private void initChart()
        {
            initChtHorizontal(chtHorizontal);
            initChtVertical(chtVertical);
        }

        /// <summary>
        /// Styles the row profile chart: the plot area starts 10 % in from the left and top, both
        /// grids are off except the Y major grid, and tick labels use a 5-point font. EndUpdate is
        /// outside the try, so it runs even after a caught error.
        /// </summary>
        private void initChtHorizontal(Chart chart)
        {
            clsGuiUtil.BeginUpdate(chart);
            try
            {
                chart.BackColor = Color.Transparent;
                chart.ChartAreas[0].BackColor = Color.Transparent;
                chart.ChartAreas[0].InnerPlotPosition.Auto = false;
                chart.ChartAreas[0].InnerPlotPosition.Width = 90;
                chart.ChartAreas[0].InnerPlotPosition.Height = 65;
                chart.ChartAreas[0].InnerPlotPosition.X = 10;
                chart.ChartAreas[0].InnerPlotPosition.Y = 10;

                // The same styling is applied to both axes; the Y major grid is switched back on
                // after it.
                Action<Axis> axisFnc = (axisInfo) =>
                {
                    axisInfo.LabelStyle.ForeColor = this.ForeColor;
                    axisInfo.TitleForeColor = this.ForeColor;
                    axisInfo.MajorGrid.Enabled = false;
                    axisInfo.MinorGrid.Enabled = false;
                };
                axisFnc(chart.ChartAreas[0].AxisY);
                axisFnc(chart.ChartAreas[0].AxisX);

                chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
                chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
                chart.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;

                //Label
                chart.ChartAreas[0].AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                chart.ChartAreas[0].AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);

                chart.AntiAliasing = AntiAliasingStyles.None;
            }
            catch (Exception ee)
            {
                Console.WriteLine("initChtHorizontal: " + ee.Message);
            }
            finally
            {
            }
            clsGuiUtil.EndUpdate(chart);
        }

        /// <summary>
        /// Styles the column profile chart, which is drawn as horizontal bars. With a Bar series
        /// the X axis runs vertically, and IsReversed puts smaller row numbers at the top, as in
        /// the image.
        /// </summary>
        private void initChtVertical(Chart chart)
        {
            clsGuiUtil.BeginUpdate(chart);
            try
            {
                chart.BackColor = Color.Transparent;
                chart.ChartAreas[0].BackColor = Color.Transparent;
                chart.ChartAreas[0].InnerPlotPosition.Auto = false;
                chart.ChartAreas[0].InnerPlotPosition.Width = 88;
                chart.ChartAreas[0].InnerPlotPosition.Height = 85;
                chart.ChartAreas[0].InnerPlotPosition.X = 10;
                chart.ChartAreas[0].InnerPlotPosition.Y = 10;

                Action<Axis> axisFnc = (axisInfo) =>
                {
                    axisInfo.LabelStyle.ForeColor = this.ForeColor;
                    axisInfo.TitleForeColor = this.ForeColor;
                    axisInfo.MajorGrid.Enabled = false;
                    axisInfo.MinorGrid.Enabled = false;
                };
                axisFnc(chart.ChartAreas[0].AxisY);
                axisFnc(chart.ChartAreas[0].AxisX);

                //Label
                chart.ChartAreas[0].AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);

                chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
                chart.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
                chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
                // NaN lets the chart choose the interval, although drawGraph later sets the grid
                // interval and custom labels.
                chart.ChartAreas[0].AxisX.Interval = Double.NaN;
                chart.ChartAreas[0].AxisX.IsLabelAutoFit = true;
                chart.ChartAreas[0].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.LabelsAngleStep90;
                chart.ChartAreas[0].AxisX.IsReversed = true;

                chart.ChartAreas[0].AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                chart.ChartAreas[0].AxisY.IsLabelAutoFit = true;
                chart.ChartAreas[0].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.StaggeredLabels;
                chart.AntiAliasing = AntiAliasingStyles.None;
            }
            catch (Exception ee)
            {
                Console.WriteLine("initChtVertical: " + ee.Message);
            }
            finally
            {
            }
            clsGuiUtil.EndUpdate(chart);
        }

        /// <summary>
        /// Replaces one profile chart. horizontal_flg true draws the row pos into chtHorizontal;
        /// false draws the column pos into chtVertical. The X axis spans the visible image range,
        /// for example start 100.6 floored to 100, and 370 / scale 2 = 185, giving 100 to 285. The
        /// Y axis spans the min and max that the series builder just found.
        /// </summary>
        private void drawGraph(bool horizontal_flg, int pos)
        {
            Chart targetChart = null;

            double minX = 0;
            double maxX = 0;
            double dStart = 0;
            double dScale = this.m_cPictImage.MainScale;
            double dAreaWidth = 0;
            double dAreaScale = 0;
            double minY = 0;
            double maxY = 0;
            Series baseSeries = null;
            if (horizontal_flg)
            {
                targetChart = chtHorizontal;
                //横表示領域左端
                dStart = this.m_cPictImage.getShowStartX();
                dStart = Math.Floor(dStart);
                //横表示領域幅
                dAreaWidth = pbxMain.Width / dScale;
                dAreaScale = dAreaWidth / (double)pbxMain.Width;

                minX = dStart;  //表示領域左端＝グラフ左Min
                maxX = dStart + dAreaWidth;  //Max = Min+表示範囲＝グラフ右Min

                baseSeries = this.getChartSeriesHorizontal(pos);  //グラフ上下位置 = posに表示点数
                minY = this.m_cHorizontalMaxMin.Min;    //データ中のMin
                maxY = this.m_cHorizontalMaxMin.Max;    //データ中のMax
            }
            else
            {
                targetChart = chtVertical;
                dStart = this.m_cPictImage.getShowStartY();
                dStart = Math.Floor(dStart);
                dAreaWidth = pbxMain.Height / dScale;
                dAreaScale = dAreaWidth / (double)pbxMain.Height;

                minX = dStart;
                maxX = dStart + dAreaWidth;

                baseSeries = this.getChartSeriesVertical(pos);
                minY = this.m_cVerticalMaxMin.Min;
                maxY = this.m_cVerticalMaxMin.Max;
            }

            clsGuiUtil.BeginUpdate(targetChart);
            try
            {
                // Series and titles are cleared each time, so the chart holds only the profile for
                // the current trackbar position.
                targetChart.Series.Clear();
                targetChart.Titles.Clear();

                targetChart.Series.Add(baseSeries);

                //グラフ横
                targetChart.ChartAreas[0].AxisX.Minimum = minX;
                targetChart.ChartAreas[0].AxisX.Maximum = maxX;
                this.setChartAxisXInterval(targetChart, minX, maxX);
                this.setChtXLavel(targetChart, minX, maxX, horizontal_flg);

                //グラフ縦
                //iggrafのY軸は上（0）が大きく、下（W-1）が小さい
                //chartのY軸は下（0）が大きく、上(W-1)が小さい

                targetChart.ChartAreas[0].AxisY.Maximum = maxY;  //目盛り上
                targetChart.ChartAreas[0].AxisY.Minimum = minY;  //目盛り下
                // Crossing at the minimum keeps the category axis line at the bottom of the value
                // range rather than at zero.
                targetChart.ChartAreas[0].AxisY.Crossing = targetChart.ChartAreas[0].AxisY.Minimum;
                targetChart.ChartAreas[0].AxisY.MajorGrid.Interval = this.getPlotInterval(minY, maxY);
                this.setChtYLavel(targetChart, minY, maxY);

                string dbg = targetChart.Name + ": ";
                dbg += "X_Min = " + targetChart.ChartAreas[0].AxisX.Minimum.ToString();
                dbg += " X_Max = " + targetChart.ChartAreas[0].AxisX.Maximum.ToString();
                dbg += " Y_Min = " + targetChart.ChartAreas[0].AxisY.Minimum.ToString();
                dbg += " Y_Max = " + targetChart.ChartAreas[0].AxisY.Maximum.ToString();

                // The chart type is set after the series is added, because the new Series starts
                // with the default type; columns suit the row profile and bars the column profile.
                if (horizontal_flg)
                {
                    targetChart.Series[0].ChartType = SeriesChartType.Column;
                }
                else
                {
                    targetChart.Series[0].ChartType = SeriesChartType.Bar;
                }
            }
            catch (Exception eee)
            {
                clsCommonUtil.showMsg(eee.Message, clsCommonUtil.MessageBoxType.Error);
            }
            finally
            {
            }
            clsGuiUtil.EndUpdate(targetChart);
            // Refreshes the whole control so the new chart paints at once, before more mouse input
            // is handled.
            this.Refresh();

            targetChart = null;
        }

        /// <summary>
        /// Builds one point for each pbxMain column of image row y. The image column is start + ix
        /// / scale, rounded half to even: with start 100 and scale 2, ix 1 gives 100.5, which
        /// becomes 100, and ix 3 gives 101.5, which becomes 102. Columns outside the image get NaN
        /// points. Min and max come only from in-range values. None in range gives 0 to 1, and a
        /// flat row of 50 gives 50 to 51, so the axis range is never zero.
        /// </summary>
        private Series getChartSeriesHorizontal(int y)
        {
            Series ret = new Series();

            double dScale = this.m_cPictImage.MainScale;
            double dStart = this.m_cPictImage.getShowStartX();

            //最大値取得用
            m_cHorizontalMaxMin = new clsDblRange(Double.NaN, Double.NaN);

            for (int ix = 0; ix < pbxMain.Width; ix++)
            {
                double dV = Double.NaN;

                double posX = dStart + (ix / dScale);
                posX = Math.Round(posX);
                if (0 <= posX && posX < this.PBX_MAIN.WidthBase)
                {
                    dV = ((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).getImgData((int)posX, y);

                    //最大値最小値の取得を行う
                    if (Double.IsNaN(m_cHorizontalMaxMin.Min)) m_cHorizontalMaxMin.Min = dV;
                    if (Double.IsNaN(m_cHorizontalMaxMin.Max)) m_cHorizontalMaxMin.Max = dV;

                    if (m_cHorizontalMaxMin.Min > dV)
                        m_cHorizontalMaxMin.Min = dV;
                    if (m_cHorizontalMaxMin.Max < dV)
                        m_cHorizontalMaxMin.Max = dV;
                }
                ret.Points.AddXY(posX, dV);
            }
            if (Double.IsNaN(m_cHorizontalMaxMin.Min)) m_cHorizontalMaxMin.Min = 0d;
            if (Double.IsNaN(m_cHorizontalMaxMin.Max)) m_cHorizontalMaxMin.Max = 0d;
            if (m_cHorizontalMaxMin.Min == m_cHorizontalMaxMin.Max) m_cHorizontalMaxMin.Max += 1d;

            return ret;
        }

        /// <summary>
        /// Same as the horizontal builder but for image column x, walking screen rows from
        /// pbxMain.Height down to 0 inclusive, which gives 371 points for a 370 px box. The column
        /// x is not range-checked here; trb_ValueChanged checks it against MainWidth first.
        /// </summary>
        private Series getChartSeriesVertical(int x)
        {
            Series ret = new Series();

            double dScale = this.m_cPictImage.MainScale;
            double dStart = this.m_cPictImage.getShowStartY();

            //最大値取得用
            m_cVerticalMaxMin = new clsDblRange(Double.NaN, Double.NaN);

            for (int iy = pbxMain.Height; iy >= 0; iy--)
            {
                double dV = Double.NaN;

                double posY = dStart + (iy / dScale);
                posY = Math.Round(posY);
                if (0 <= posY && posY < this.PBX_MAIN.HeightBase)
                {
                    dV = ((clsImgData)PBX_MAIN.CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).getImgData(x, (int)posY);

                    //最大値最小値の取得を行う
                    if (Double.IsNaN(m_cVerticalMaxMin.Min)) m_cVerticalMaxMin.Min = dV;
                    if (Double.IsNaN(m_cVerticalMaxMin.Max)) m_cVerticalMaxMin.Max = dV;

                    if (m_cVerticalMaxMin.Min > dV)
                        m_cVerticalMaxMin.Min = dV;
                    if (m_cVerticalMaxMin.Max < dV)
                        m_cVerticalMaxMin.Max = dV;
                }
                ret.Points.AddXY(posY, dV);
            }
            if (Double.IsNaN(m_cVerticalMaxMin.Min)) m_cVerticalMaxMin.Min = 0d;
            if (Double.IsNaN(m_cVerticalMaxMin.Max)) m_cVerticalMaxMin.Max = 0d;
            if (m_cVerticalMaxMin.Min == m_cVerticalMaxMin.Max) m_cVerticalMaxMin.Max += 1d;

            return ret;
        }
        #endregion
        #region Mouse関連
        /// <summary>
        /// A positive delta zooms in by ×1.25 and anything else zooms out by ×0.8, anchored at the
        /// clamped pointer. Steps that would pass a bound are shortened to land on it: at 36, 36 ×
        /// 1.25 = 45 &gt; 40, so the step becomes 40 / 36. When the zoom is already past a bound,
        /// dDiff stays 0 and nothing is redrawn.
        /// </summary>
        private void pbxMain_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.m_cPictImage == null)
            {
                return;
            }

            double dDiff = 0;
            if (e.Delta > 0)  //Scale大
            {
                double dMax = 40;  //4000%まで
                if (m_cPictImage.MainScale <= dMax)
                {
                    dDiff = 1.25;  //1.25倍ずつ増加（３回で2倍以上になる）
                    if (m_cPictImage.MainScale * dDiff > dMax)  //4000%を超える場合は4000%に合わせる
                    {
                        dDiff = dMax / m_cPictImage.MainScale;
                    }
                }
            }
            else  //Scale小
            {
                double dMin = (double)PBX_MAIN_MIN_SCALE / 100;
                if (m_cPictImage.MainScale >= dMin)
                {
                    dDiff = 0.8;  //8割ずつ減少
                    if (m_cPictImage.MainScale * dDiff < dMin)  //最小以下になる場合は最小に合わせる
                    {
                        dDiff = dMin / m_cPictImage.MainScale;
                    }
                }
            }
            if (dDiff > 0)
            {
                Point posSet = pbxMain_SetMousePosition(e.X, e.Y);
                pbxMain_SetScale(posSet.X, posSet.Y, dDiff);
            }
        }

        /// <summary>
        /// Applies a relative zoom around box point (x, y), redraws the picture and thumbnail, and
        /// syncs the scale controls. The trackbar handlers are detached so they cannot fire during
        /// this sequence. After they are re-attached, both are called once so the profiles match
        /// the new view.
        /// </summary>
        private void pbxMain_SetScale(int x, int y, double dScale)
        {
            trbVertical.ValueChanged -= new EventHandler(this.trb_ValueChanged);
            trbHorizontal.ValueChanged -= new EventHandler(this.trb_ValueChanged);

            Point posActMs = m_cPictImage.getActualPositionToMain(x, y, false);
            // Records, for the diagnostic label, the image point under the anchor before the zoom
            // changes.
            lblScaleCenter.Text = posActMs.X.ToString() + ", " + posActMs.Y.ToString();

            m_cPictImage.setScale(x, y, dScale, false);

            drawImage();
            drawSubArea();
            setMainScale();

            trbVertical.ValueChanged += new EventHandler(this.trb_ValueChanged);
            trbHorizontal.ValueChanged += new EventHandler(this.trb_ValueChanged);
            trb_ValueChanged(this.trbHorizontal, new EventArgs());
            trb_ValueChanged(this.trbVertical, new EventArgs());
        }

        /// <summary>
        /// Clamps a point to 0 through Width and 0 through Height inclusive: (-5, 400) becomes (0,
        /// 370). The clamped range matches the trackbar maximums set in init, so the result can
        /// always be assigned to them.
        /// </summary>
        private Point pbxMain_SetMousePosition(int x, int y)
        {
            Point posCurrent = new Point(x, y);
            if (posCurrent.X < 0)
            {
                posCurrent.X = 0;
            }
            if (posCurrent.X > pbxMain.Width)
            {
                posCurrent.X = (int)pbxMain.Width;
            }
            if (posCurrent.Y < 0)
            {
                posCurrent.Y = 0;
            }
            if (posCurrent.Y > pbxMain.Height)
            {
                posCurrent.Y = (int)pbxMain.Height;
            }
            return posCurrent;
        }

        /// <summary>
        /// Drag-in-progress flags for pbxMain and pbxThumb. Each handler of one box returns early
        /// while the other box is dragging.
        /// </summary>
        private bool m_bMsCapMain = false;
        private bool m_bMsCapSub = false;
        /// <summary>
        /// Ends a main-box drag when mouse capture is lost. It tests the user control's own Capture
        /// property and leaves the flag alone while a thumbnail drag is running.
        /// </summary>
        private void pbxMain_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (this.m_bMsCapSub)
            {
                return;
            }
            if (!(this.Capture) && this.m_bMsCapMain)
            {
                m_bMsCapMain = false;
                pbxMain.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gives pbxMain focus on hover, since WinForms sends MouseWheel to the focused control;
        /// without this, wheel zoom would not reach pbxMain_MouseWheel.
        /// </summary>
        private void pbxMain_MouseEnter(object sender, EventArgs e)
        {
            if (this.m_bMsCapSub)
            {
                return;
            }
            pbxMain.Focus();
        }

        /// <summary>
        /// Starts a left-button drag. It records the clamped pointer as the drag origin and shows
        /// the image position and value under it. Other buttons, a missing image, or a drag already
        /// running are ignored.
        /// </summary>
        private void pbxMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_cPictImage == null)
            {
                return;
            }
            if (this.m_bMsCapSub)
            {
                return;
            }

            if (m_bMsCapMain == true)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            m_bMsCapMain = true;

            Point posCurrent = pbxMain_SetMousePosition(e.X, e.Y);
            Point posAct = m_cPictImage.getActualPositionToMain(posCurrent.X, posCurrent.Y, false);

            this.drawImage();
            setMainLastMousePosition(posCurrent.X, posCurrent.Y);
            setActualPosition(posAct.X, posAct.Y);
        }

        /// <summary>
        /// While dragging, moves the picture by the pointer delta since the last event and then
        /// updates the stored point. For example, a last point of (100, 100) and a current point of
        /// (110, 95) give movePicture(10, -5). With or without a drag, the trackbars follow the
        /// pointer, which fires trb_ValueChanged and redraws both profiles at the pointer's row and
        /// column. Any exception is swallowed silently.
        /// </summary>
        private void pbxMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_cPictImage == null)
            {
                return;
            }
            if (this.m_bMsCapSub)
            {
                return;
            }

            try
            {
                Point posCurrent = pbxMain_SetMousePosition(e.X, e.Y);
                Point posAct = m_cPictImage.getActualPositionToMain(posCurrent.X, posCurrent.Y, true);

                // IMG移動
                if (m_bMsCapMain == true)
                {
                    m_cPictImage.movePicture(posCurrent.X - m_posMainLastMsPos.X, posCurrent.Y - m_posMainLastMsPos.Y);
                    drawSubArea();

                    this.lblTopLeft_SetValue();

                    this.drawImage();

                    setMainLastMousePosition(posCurrent.X, posCurrent.Y);
                }

                setActualPosition(posAct.X, posAct.Y);

                trbHorizontal.Value = posCurrent.X;
                // The vertical trackbar is inverted: pointer y 0 becomes Value = Maximum, matching
                // the Maximum - Value read in trb_ValueChanged.
                trbVertical.Value = trbVertical.Maximum - posCurrent.Y;
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Ends a left-button drag with one final redraw and resets the cursor; other buttons leave
        /// the drag state alone.
        /// </summary>
        private void pbxMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_cPictImage == null)
            {
                return;
            }
            if (this.m_bMsCapSub)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (m_bMsCapMain == true)
            {
                Point posCurrent = pbxMain_SetMousePosition(e.X, e.Y);
                Point posAct = m_cPictImage.getActualPositionToMain(posCurrent.X, posCurrent.Y, false);

                this.drawImage();
            }

            m_bMsCapMain = false;
            pbxMain.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clamps a thumbnail point to 0 through its Width and Height inclusive, in the same way as
        /// the main-box clamp.
        /// </summary>
        private Point pbxThumb_SetMousePosition(int x, int y)
        {
            Point posCurrent = new Point(x, y);
            if (posCurrent.X < 0)
            {
                posCurrent.X = 0;
            }
            if (posCurrent.X > pbxThumb.Width)
            {
                posCurrent.X = (int)pbxThumb.Width;
            }
            if (posCurrent.Y < 0)
            {
                posCurrent.Y = 0;
            }
            if (posCurrent.Y > pbxThumb.Height)
            {
                posCurrent.Y = (int)pbxThumb.Height;
            }
            return posCurrent;
        }

        /// <summary>
        /// Ends a thumbnail drag when mouse capture is lost, unless a main-box drag is running.
        /// </summary>
        private void pbxThumb_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (this.m_bMsCapMain)
            {
                return;
            }
            if (!(this.Capture) && m_bMsCapSub)
            {
                m_bMsCapSub = false;
                pbxThumb.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Focuses the thumbnail so its MouseWheel handler receives wheel input, and shows a hand
        /// cursor.
        /// </summary>
        private void pbxThumb_MouseEnter(object sender, EventArgs e)
        {
            if (this.m_bMsCapMain)
            {
                return;
            }
            pbxThumb.Focus();
            pbxThumb.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Starts a thumbnail drag. The thumb point is converted to image coordinates and then
        /// multiplied by the main scale, so the stored origin is in main-box pixels: image point
        /// (50, 20) at scale 2 becomes (100, 40).
        /// </summary>
        private void pbxThumb_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_cPictImage == null)
            {
                return;
            }
            if (this.m_bMsCapMain)
            {
                return;
            }
            if (m_bMsCapSub == true)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            m_bMsCapSub = true;

            Point posCurrent = pbxThumb_SetMousePosition(e.X, e.Y);
            Point posSub = m_cPictImage.getActualPositionToThumb(posCurrent.X, posCurrent.Y, false);
            double dScale = m_cPictImage.MainScale;
            double dX = posSub.X * dScale;
            double dY = posSub.Y * dScale;
            dX = Math.Round(dX);
            dY = Math.Round(dY);

            setMainLastMousePosition((int)dX, (int)dY);
            pbxThumb.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// While dragging, moves the picture by last minus current, which is the opposite sign of a
        /// main-box drag, so the view follows the thumbnail pointer. For example, last 100 and
        /// current 110 give movePicture(-10). The trackbar handlers are called directly because the
        /// trackbar values do not change here. The labels show the image position under the thumb.
        /// </summary>
        private void pbxThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_cPictImage == null)
            {
                return;
            }

            if (this.m_bMsCapMain)
            {
                return;
            }

            Point posCurrent = pbxThumb_SetMousePosition(e.X, e.Y);
            Point posSub = m_cPictImage.getActualPositionToThumb(posCurrent.X, posCurrent.Y, true);

            if (m_bMsCapSub == true)
            {
                double dScale = m_cPictImage.MainScale;
                double dX = posSub.X * dScale;
                double dY = posSub.Y * dScale;
                dX = Math.Round(dX);
                dY = Math.Round(dY);

                m_cPictImage.movePicture(m_posMainLastMsPos.X - (int)dX, m_posMainLastMsPos.Y - (int)dY);
                drawImage();
                drawSubArea();
                lblTopLeft_SetValue();
                setMainLastMousePosition((int)dX, (int)dY);
                pbxThumb.Cursor = Cursors.Hand;
                trb_ValueChanged(trbHorizontal, new EventArgs());
                trb_ValueChanged(trbVertical, new EventArgs());
            }
            setActualPosition(posSub.X, posSub.Y);
        }

        /// <summary>
        /// Ends a thumbnail drag with a final redraw of the main picture.
        /// </summary>
        private void pbxThumb_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_cPictImage == null)
            {
                return;
            }
            if (this.m_bMsCapMain)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (m_bMsCapSub == true)
            {
                pbxThumb.Cursor = Cursors.Hand;
                drawImage();
            }
            m_bMsCapSub = false;
        }

        /// <summary>
        /// Same zoom steps as the main-box wheel, in float. The anchor is the thumbnail point
        /// converted to the matching pbxMain position, so the zoom centres on the part of the image
        /// under the thumb pointer.
        /// </summary>
        private void pbxThumb_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.m_cPictImage == null) return;
            float fDiff = 0;
            if (e.Delta > 0)  //Scale大
            {
                float fMax = 40;  //4000%まで
                if (m_cPictImage.MainScale <= fMax)
                {
                    fDiff = 1.25f;  //1.25倍ずつ増加（３回で2倍以上になる）
                    if (m_cPictImage.MainScale * fDiff > fMax)  //4000%を超える場合は4000%に合わせる
                    {
                        fDiff = fMax / (float)m_cPictImage.MainScale;
                    }
                }
            }
            else  //Scale小
            {
                float fMin = (float)PBX_MAIN_MIN_SCALE / 100f;
                if (m_cPictImage.MainScale >= fMin)
                {
                    fDiff = 0.8f;  //8割ずつ減少
                    if (m_cPictImage.MainScale * fDiff < fMin)  //最小以下になる場合は最小に合わせる
                    {
                        fDiff = fMin / (float)m_cPictImage.MainScale;
                    }
                }
            }
            if (fDiff > 0f)
            {
                Point posSetThumb = pbxThumb_SetMousePosition(e.X, e.Y);
                Point posSet = m_cPictImage.getMainMsPosToThumb(new Point(posSetThumb.X, posSetThumb.Y), pbxMain.Width, pbxMain.Height);
                pbxMain_SetScale(posSet.X, posSet.Y, fDiff);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds PBX_MAIN's process bitmap with the temporary mask. If makeBitmap fails, its
        /// error is shown and the old image stays. drawDotCenter replaces bmpProcess with a copy
        /// that carries the red centre dot, so it must run before setImage reads bmpProcess.
        /// </summary>
        private void makeBaseBitmap(Color color)
        {
            Color clrProcess = Color.Empty;
            if (FLG_PROCESS)
            {
                clrProcess = PROCESS_COLOR;
            }

            if (!PBX_MAIN.makeBitmap(clrProcess, FLG_PROCESS, IMG_PROCESS_ARR))
            {
                showMsg(PBX_MAIN.getErrMsg());
                return;
            }

            this.drawDotCenter(this.CENTER.X, this.CENTER.Y);
            setImage(PBX_MAIN.bmpProcess, IMG_PROCESS_ARR);
        }

        /// <summary>
        /// Paints the helper's current bitmap into pbxMain. The saved matrix is applied to the
        /// Graphics, creating the Graphics on pbxMain.Image if needed, so drawing at (0, 0) lands
        /// at the panned and zoomed position. Layer 1 is chosen when range rings are on.
        /// pbxMain.Image must exist, which loadImage ensures. setMainSize then refreshes the
        /// thumbnail.
        /// </summary>
        private void drawImage()
        {
            Console.WriteLine("drawImage");
            int layer = 0;
            if (m_bRangeRingFlg)
            {
                layer = 1;
            }
            this.m_cPictImage.EnableLayer = layer;

            Bitmap Temp = m_cPictImage.MainBitmap();
            if (Temp == null)
            {
                return;
            }
            try
            {
                if (m_cPictImage.m_MainMatrix != null)
                {
                    if (m_cPictImage.m_MainGraphics == null)
                    {
                        m_cPictImage.m_MainGraphics = Graphics.FromImage(pbxMain.Image);
                    }
                    m_cPictImage.m_MainGraphics.Transform = m_cPictImage.m_MainMatrix;
                }

                m_cPictImage.m_MainGraphics.Clear(pbxMain.BackColor);
                m_cPictImage.m_MainGraphics.DrawImage(Temp, 0, 0);
                pbxMain.Refresh();
                setMainSize();
            }
            catch (Exception e)
            {
                clsCommonUtil.showMsg("PbxMainErr: " + e.Message, clsCommonUtil.MessageBoxType.Error);
            }
        }

        /// <summary>
        /// Recomputes the visible-area frame on the thumbnail and swaps in the helper's thumbnail
        /// bitmap, disposing the image the box held before. Does nothing when there is no thumbnail
        /// bitmap.
        /// </summary>
        private void drawSubArea()
        {
            if (m_cPictImage.ThumbBitmap == null)
            {
                return;
            }
            try
            {
                m_cPictImage.setThumbShowArea();

                if (pbxThumb.Image != null)
                {
                    pbxThumb.Image.Dispose();
                }
                pbxThumb.Image = m_cPictImage.ThumbBitmap;
                pbxThumb.Refresh();
            }
            catch (Exception e)
            {
                clsCommonUtil.showMsg("PbxSubErr: " + e.Message, clsCommonUtil.MessageBoxType.Error);
            }
        }

        /// <summary>
        /// Rebuilds the bitmap and, when rings are on, draws them on layer 1. Nothing appears on
        /// screen until loadImage runs, as showRefineRing and btnRedraw_Click do.
        /// </summary>
        public void drawImg(Color color)
        {
            Console.WriteLine("drawImg");
            makeBaseBitmap(color);
            if (m_bRangeRingFlg)
            {
                this.drawRefineAreaCurve();
            }
        }

        /// <summary>
        /// Redraws the rings with the overlay showing. The argument of control_Lock is the Enabled
        /// value, so false disables the controls during the work and true enables them again. With
        /// rings off, only loadImage runs.
        /// </summary>
        public void showRefineRing(Color clr)
        {
            this.control_Lock(false);
            this.pnlAction_Show(true);

            if (m_bRangeRingFlg)
            {
                drawImg(clr);
            }
            this.loadImage();

            this.control_Lock(true);
            this.pnlAction_Show(false);
        }

        /// <summary>
        /// Updates the centre, zoom and position labels. The default (0, 0) reports the image point
        /// at pbxMain's top-left corner.
        /// </summary>
        private void drawInfo(int mouseX = 0, int mouseY = 0)
        {
            Point posUl = m_cPictImage.getActualPositionToMain(mouseX, mouseY, false);
            int currentScale = m_cPictImage.MainScale100;

            lblCenter_SetValue();
            lblScale.Text = currentScale.ToString() + " %";
            lblPos.Text = "[X=" + posUl.X.ToString() + ", Y=" + posUl.Y.ToString() + "]";
        }

        /// <summary>
        /// Returns the set cells of row iLine as points, in ascending x order; an empty row gives
        /// an empty array, and a row outside the mask throws IndexOutOfRangeException.
        /// </summary>
        public Point[] getMaskData1Line(bool[,] arrMaskData, int iLine)
        {
            List<Point> arrPoint = new List<Point>();
            arrPoint.Clear();
            for (int ix = 0; ix < arrMaskData.GetLength(0); ix++)
            {
                if (arrMaskData[ix, iLine])
                {
                    Point pPoint = new Point(ix, iLine);
                    arrPoint.Add(pPoint);
                }
            }
            return arrPoint.ToArray();
        }

        /// <summary>
        /// ORs addData into the temporary mask cell by cell, so cells are only ever added, never
        /// cleared. addData must be at least as large as IMG_PROCESS_ARR in both dimensions.
        /// </summary>
        public bool addMaskData(bool[,] addData)
        {
            bool bRet = false;

            for (int iy = 0; iy < IMG_PROCESS_ARR.GetLength(1); iy++)
            {
                for (int ix = 0; ix < IMG_PROCESS_ARR.GetLength(0); ix++)
                {
                    IMG_PROCESS_ARR[ix, iy] = (IMG_PROCESS_ARR[ix, iy] || addData[ix, iy]);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Combines the stored mask with the temporary one over WidthBase by HeightBase: a cell set
        /// in either becomes true, so stored false plus temporary true gives true and stored true
        /// stays true.
        /// </summary>
        public bool getMaskData(ref bool[,] retBool, ref string retErr)
        {
            bool bRet = false;

            try
            {
                // The stored mask is cloned so the OR with the temporary mask does not change it.
                // Any error is reported through retErr and gives false; success gives true.
                retBool = (bool[,])PBX_MAIN.CLS_SETUP.MASK_DATA.Clone();

                for (int iy = 0; iy < (long)PBX_MAIN.HeightBase; iy++)
                {
                    for (int ix = 0; ix < (long)PBX_MAIN.WidthBase; ix++)
                    {
                        if ((retBool[ix, iy] == false) && (IMG_PROCESS_ARR[ix, iy]))
                        {
                            retBool[ix, iy] = true;
                        }
                    }
                }
                bRet = true;
            }
            catch (Exception ee)
            {
                retErr = ee.Message;
            }

            return bRet;
        }

        /// <summary>
        /// Draws every range ring, then the survey dots, onto layer 1 of the helper. For each ring,
        /// every circle point is offset by dInWidth with the flag true and by dOutWidth with the
        /// flag false, which gives the inner and outer curves. Then a translucent band (alpha 130)
        /// between them, the two opaque orange edges, and the circle itself in tomato are drawn,
        /// each on top of the last. Centres and survey points are shifted by the margins because
        /// the layer bitmap includes the padding.
        /// </summary>
        public void drawRefineAreaCurve()
        {
            Color clr_100 = Color.FromArgb(130, Color.Orange);
            Color clr_150 = Color.FromArgb(255, Color.Orange);
            Color clr_200 = Color.FromArgb(255, Color.Tomato);
            Color clr_Survey = this.CLR_SURVEYPOINT;

            Bitmap bmp = m_cPictImage.drawArrangement(1, true);
            for (int ii = 0; ii < this.ARR_RANGERING.Count; ii++)
            {
                cRangeRingInfo range_ring = ARR_RANGERING[ii];

                Point[] posInCircle = new Point[range_ring.posArrCircle.Length];
                Point[] posOutCircle = new Point[range_ring.posArrCircle.Length];
                PointF posCurrent = new PointF((float)(range_ring.dCenterX + m_cPictImage.MarginWidth), (float)(range_ring.dCenterY + m_cPictImage.MarginHeight));

                for (int jj = 0; jj < range_ring.posArrCircle.Length; jj++)
                {
                    PointF posIn = new PointF();
                    PointF posOut = new PointF();

                    PointF posBase = new PointF(range_ring.posArrCircle[jj].X, range_ring.posArrCircle[jj].Y);
                    clsSettingUtil.getPos2Distance(posBase, posCurrent, range_ring.dInWidth, true, ref posIn);
                    clsSettingUtil.getPos2Distance(posBase, posCurrent, range_ring.dOutWidth, false, ref posOut);

                    posInCircle[jj].X = (int)clsCommonUtil.getRoundNumeric(posIn.X);
                    posInCircle[jj].Y = (int)clsCommonUtil.getRoundNumeric(posIn.Y);
                    posOutCircle[jj].X = (int)clsCommonUtil.getRoundNumeric(posOut.X);
                    posOutCircle[jj].Y = (int)clsCommonUtil.getRoundNumeric(posOut.Y);
                }
                bmp = m_cPictImage.drawCurveArea(clr_100, posInCircle, posOutCircle, bmp);
                bmp = m_cPictImage.drawCurve(clr_150, posInCircle, 1, true, false, bmp);
                bmp = m_cPictImage.drawCurve(clr_150, posOutCircle, 1, true, false, bmp);
                bmp = m_cPictImage.drawCurve(clr_200, range_ring.posArrCircle, 1, true, false, bmp);
            }

            if (m_bSurveyCircleFlg && m_arrSurveyCircle != null && m_arrSurveyCircle.Length > 0)
            {
                Point[] posSurvey = new Point[m_arrSurveyCircle.Length];
                for (int ii = 0; ii < this.m_arrSurveyCircle.Length; ii++)
                {
                    int iX = 0;
                    int iY = 0;

                    iX = this.m_arrSurveyCircle[ii].pos.X + (int)m_cPictImage.MarginWidth;
                    iY = this.m_arrSurveyCircle[ii].pos.Y + (int)m_cPictImage.MarginHeight;

                    posSurvey[ii] = new Point(iX, iY);
                }
                bmp = m_cPictImage.drawDot(clr_Survey, posSurvey, bmp);
            }
            m_cPictImage.drawPostProcess(1, true, bmp);
        }

        /// <summary>
        /// Converts a pbxMain pixel to image coordinates clamped to [0, base - 1]. Pixel 369, the
        /// last of 370, is mapped to the end of the visible span: StartX + 370 / scale - 1, which
        /// at scale 2 is StartX + 184.
        /// </summary>
        private void getPointer(int ex, int ey, ref int retX, ref int retY)
        {
            double dX = PBX_MAIN.StartX + PBX_MAIN.getActualValue(ex);
            double dY = PBX_MAIN.StartY + PBX_MAIN.getActualValue(ey);

            if (ex == 369)
            {
                dX = PBX_MAIN.StartX + ((370d / PBX_MAIN.ShowScale) - 1);
            }
            if (dX >= PBX_MAIN.WidthBase)
            {
                dX = PBX_MAIN.WidthBase - 1;
            }
            else if (dX < 0)
            {
                dX = 0;
            }

            if (ey == 369)
            {
                dY = PBX_MAIN.StartY + ((370d / PBX_MAIN.ShowScale) - 1);
            }
            if (dY >= PBX_MAIN.HeightBase)
            {
                dY = PBX_MAIN.HeightBase - 1;
            }
            else if (dY < 0)
            {
                dY = 0;
            }

            retX = (int)dX;
            retY = (int)dY;
        }
        #region SurveyPoint

        /// <summary>
        /// Returns the internal array itself, so changes to its elements by a caller affect what is
        /// drawn.
        /// </summary>
        public stDebugSurveyPoint[] SurveyCircle
        {
            get { return this.m_arrSurveyCircle; }
        }
        /// <summary>
        /// Copies the elements into a new array, so later changes to the caller's array slots are
        /// not seen here.
        /// </summary>
        public void setSurveyPointData(stDebugSurveyPoint[] arrData)
        {
            this.m_arrSurveyCircle = null;
            this.m_arrSurveyCircle = new stDebugSurveyPoint[arrData.Length];
            Array.Copy(arrData, m_arrSurveyCircle, arrData.Length);
        }

        /// <summary>
        /// Appends one point by rebuilding the array; it also works when there are no points yet.
        /// </summary>
        public void addSurveyPointData(stDebugSurveyPoint stData)
        {
            List<stDebugSurveyPoint> arrData = new List<stDebugSurveyPoint>();
            if (this.m_arrSurveyCircle != null)
            {
                arrData.AddRange(this.m_arrSurveyCircle);
            }
            arrData.Add(stData);

            this.m_arrSurveyCircle = null;
            this.m_arrSurveyCircle = arrData.ToArray();
        }

        /// <summary>
        /// Removes the point at iIndex by rebuilding the array; an index at or past the end is
        /// ignored.
        /// </summary>
        public void deleteSurveyPointData(int iIndex)
        {
            if (iIndex >= this.m_arrSurveyCircle.Length)
            {
                return;
            }
            List<stDebugSurveyPoint> arrData = new List<stDebugSurveyPoint>();
            arrData.AddRange(this.m_arrSurveyCircle);
            arrData.RemoveAt(iIndex);

            this.m_arrSurveyCircle = null;
            this.m_arrSurveyCircle = arrData.ToArray();
        }

        /// <summary>
        /// Looks up the point by its iIdxD and iNo pair and removes only the first match; no match
        /// does nothing.
        /// </summary>
        public void deleteSurveyPointData(int iIdxD, int iNo)
        {
            int iIdx = -1;

            iIdx = this.getIndexSurveyPointData(iIdxD, iNo);
            if (iIdx >= 0)
            {
                this.deleteSurveyPointData(iIdx);
            }
        }
        /// <summary>
        /// Replaces the point at iIndex by removing it and inserting stData at the same position,
        /// so the order of the other points is unchanged.
        /// </summary>
        public void changeSurveyPointData(int iIndex, stDebugSurveyPoint stData)
        {
            List<stDebugSurveyPoint> arrData = new List<stDebugSurveyPoint>();
            arrData.AddRange(this.m_arrSurveyCircle);

            arrData.RemoveAt(iIndex);
            arrData.Insert(iIndex, stData);

            this.m_arrSurveyCircle = null;
            this.m_arrSurveyCircle = arrData.ToArray();
        }

        /// <summary>
        /// Replaces the first point matching iIdxD and iNo; no match leaves the array unchanged.
        /// </summary>
        public void changeSurveyPointData(int iIdxD, int iNo, stDebugSurveyPoint stData)
        {
            int iIdx = -1;
            iIdx = getIndexSurveyPointData(iIdxD, iNo);
            if (iIdx >= 0)
            {
                this.changeSurveyPointData(iIdx, stData);
            }
        }

        /// <summary>
        /// Drops every survey point; drawRefineAreaCurve then skips the dots because the array is
        /// null.
        /// </summary>
        public void clearSurveyPointData()
        {
            m_arrSurveyCircle = null;
            GC.Collect();
        }

        /// <summary>
        /// Linear search for the first point whose iIdxD and iNo both match; returns -1 when none
        /// does.
        /// </summary>
        public int getIndexSurveyPointData(int iIdxD, int iNo)
        {
            int iRet = -1;
            for (int ii = 0; ii < this.m_arrSurveyCircle.Length; ii++)
            {
                if ((this.m_arrSurveyCircle[ii].iIdxD == iIdxD) && (this.m_arrSurveyCircle[ii].iNo == iNo))
                {
                    iRet = ii;
                    break;
                }
            }
            return iRet;
        }
        #endregion

        /// <summary>
        /// Finds the top-left image point that centres (x, y) in the 370 px view, clamped to the
        /// image. Example: scale 2 and x 500 give 500 - 370 / 4 = 407.5, truncated to 407. When
        /// less than a view width of image remains to the right, tempX is taken from
        /// getActualValue(Width - 370) instead. If both sizes are under 370, the method returns and
        /// leaves startX and startY unchanged.
        /// </summary>
        private void getStartCoordinate(int x, int y, ref int startX, ref int startY)
        {
            //横表示領域幅
            double areaX = PBX_MAIN.getScaleWidth();
            //縦表示領域幅
            double areaY = PBX_MAIN.getScaleHeight();
            double tempX = 0;
            double tempY = 0;
            //指定Point表示領域
            if ((PBX_MAIN.Width < 370) && (PBX_MAIN.Height < 370))
            {
                return;
            }

            //X原画領域＞Picture領域幅
            if (PBX_MAIN.Width > 370)
            {
                //指定座標を中心として、表示領域幅/2をずらした座標を求める
                tempX = x - ((double)(370d / ((double)(2 * PBX_MAIN.ShowScale))));
            }

            //Y原画領域＞Picture領域高さ
            if (PBX_MAIN.Height > 370)
            {
                //指定座標を中心として、表示領域高さ/2をずらした座標を求める
                tempY = y - ((double)(370d / ((double)(2 * PBX_MAIN.ShowScale))));
            }
            //xの左側が原画領域外になる場合,原画領域Topとする
            if (tempX < 0)
            {
                tempX = 0;
            }
            //yの上側が原画領域外になる場合,原画領域Leftとする
            if (tempY < 0)
            {
                tempY = 0;
            }

            //移動後画像テキスト全体幅
            double tempwid = PBX_MAIN.WidthBase - tempX;
            double temphei = PBX_MAIN.HeightBase - tempY;

            //移動後画像テキスト全体幅が表示領域幅以下になる場合
            if (tempwid < ((double)370d / (double)PBX_MAIN.ShowScale))
            {
                //移動後画像テキストが表示領域より大きい場合，
                //原画画像テキスト全体幅
                int width = (int)PBX_MAIN.Width;
                //原画画像endから表示領域左分を引いた分が移動後画像テキスト左座標となる
                tempX = PBX_MAIN.getActualValue(width - 370);
            }
            //移動後画像テキスト全体高さが表示領域高さ以下になる場合
            if (temphei < ((double)370d / (double)PBX_MAIN.ShowScale))
            {
                //移動後画像テキストが表示領域より大きい場合，
                //原画画像テキスト全体高さ
                int height = (int)PBX_MAIN.Height;
                //原画画像endから表示領域左分を引いた分が移動後画像テキスト上座標となる
                tempY = PBX_MAIN.getActualValue(height - 370);
            }
            //移動後座標が原画メモリ外（マイナス側）になる場合、原画画像テキスト状(左)移動とする。尚、以降minマイナスはあり得ない
            if (tempX < 0d)
            {
                tempX = 0d;
            }
            if (tempY < 0)
            {
                tempY = 0;
            }
            startX = (int)tempX;
            startY = (int)tempY;
        }

        /// <summary>
        /// Starting from a given top-left, computes the visible area (box pixels / scale, rounded
        /// and capped at the image size) and pulls the start back so the area fits inside the
        /// image. Example: WidthBase 1000, scale 2, area 185, start 900: delta = 1000 - 1085 = -85,
        /// so start becomes 815 and centre 815 + Round(92.5) = 815 + 92.
        /// </summary>
        private void getScaleCenter(double scale, ref PointF retStart, ref PointF retCenter, ref PointF retArea)
        {
            double dPicAreaX = Math.Round((pbxMain.Width / scale));
            double dPicAreaY = Math.Round((pbxMain.Height / scale));
            double delta = 0;

            //Width/Heightが原画サイズよりおおきければ原画サイズにする
            if (dPicAreaX > PBX_MAIN.WidthBase)
            {
                dPicAreaX = PBX_MAIN.WidthBase;
            }
            if (dPicAreaY > PBX_MAIN.HeightBase)
            {
                dPicAreaY = PBX_MAIN.HeightBase;
            }

            //原画ｗｉｄｔｈより結果のWidthが小さい場合、Widthを表示WidthにしてStartXを引く
            if ((delta = PBX_MAIN.WidthBase - (retStart.X + dPicAreaX)) < 0)
            {
                retStart.X += (float)delta;
            }
            if ((delta = PBX_MAIN.HeightBase - (retStart.Y + dPicAreaY)) < 0)
            {
                retStart.Y += (float)delta;
            }
            retCenter.X = retStart.X + ((float)Math.Round((dPicAreaX / 2)));
            retCenter.Y = retStart.Y + ((float)Math.Round((dPicAreaY / 2)));
            retArea.X = (float)dPicAreaX;
            retArea.Y = (float)dPicAreaY;
        }

        /// <summary>
        /// The reverse of getScaleCenter: from a centre it finds the top-left and shifts both when
        /// the area would leave the image. Example: centre 50 with area 185 gives start 50 - 92 =
        /// -42, so the centre moves to 92 and the start to 0.
        /// </summary>
        private void getScaleArea(double scale, ref PointF retCenter, ref PointF retStart, ref PointF retArea)
        {
            double dPicAreaX = Math.Round(pbxMain.Width / scale);
            double dPicAreaY = Math.Round(pbxMain.Height / scale);
            double delta = 0;
            //Width/Heightが原画サイズよりおおきければ原画サイズにする
            if (dPicAreaX > PBX_MAIN.WidthBase)
            {
                dPicAreaX = PBX_MAIN.WidthBase;
            }
            if (dPicAreaY > PBX_MAIN.HeightBase)
            {
                dPicAreaY = PBX_MAIN.HeightBase;
            }

            retArea.X = (float)dPicAreaX;
            retArea.Y = (float)dPicAreaY;

            double dTempStartX = retCenter.X - (float)Math.Round(dPicAreaX / 2);
            double dTempStartY = retCenter.Y - (float)Math.Round(dPicAreaY / 2);
            if (dTempStartX < 0)
            {
                retCenter.X -= (float)dTempStartX;
                dTempStartX = 0;
            }

            if ((delta = dTempStartX - (PBX_MAIN.WidthBase - dPicAreaX)) > 0)
            {
                dTempStartX -= delta;
                retCenter.X = (float)(dTempStartX + Math.Round((double)dPicAreaX / 2));
            }

            if (dTempStartY < 0)
            {
                retCenter.Y -= (float)dTempStartY;
                dTempStartY = 0;
            }

            if ((delta = dTempStartY - (PBX_MAIN.HeightBase - dPicAreaY)) > 0)
            {
                dTempStartY -= delta;
                retCenter.Y = (float)(dTempStartY + Math.Round((double)dPicAreaY / 2));
            }

            retStart.X = (float)dTempStartX;
            retStart.Y = (float)dTempStartY;
        }

        /// <summary>
        /// Replaces PBX_MAIN's process bitmap with one that carries a red dot at (x, y). new
        /// Bitmap(Temp) makes an independent copy, so Temp can be disposed straight away, and the
        /// old bmpProcess is disposed before it is replaced.
        /// </summary>
        private void drawDotCenter(int x, int y)
        {
            Bitmap Temp = PBX_MAIN.drawDot(Color.Red, x, y, 0, 3);
            if (PBX_MAIN.bmpProcess != null)
            {
                PBX_MAIN.bmpProcess.Dispose();
                PBX_MAIN.bmpProcess = null;
            }
            PBX_MAIN.bmpProcess = new Bitmap(Temp);
            Temp.Dispose();
            Temp = null;
        }

        /// <summary>
        /// Rounds half to even before drawing: 10.5 gives 10 and 11.5 gives 12.
        /// </summary>
        private void drawDotCenter(double x, double y)
        {
            int iX = (int)Math.Round(x);
            int iY = (int)Math.Round(y);
            this.drawDotCenter(iX, iY);
        }

        #region Away
        #region Action
        /// <summary>
        /// Shows or hides the 'Drawing...' overlay. An unchanged state returns early and skips the
        /// Refresh; otherwise Refresh paints the change at once, before the caller's synchronous
        /// work blocks the UI thread.
        /// </summary>
        public void pnlAction_Show(bool bShow)
        {
            if (pnlAction.Visible.Equals(bShow))
                return;
            pnlAction.Visible = bShow;
            this.Refresh();
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draws the rectangle given by pSetPos and pSetOffset, converted to image values, filled
        /// aqua for ACTION_FLG 1, gold for 3, and Color.Empty for any other value.
        /// </summary>
        private Bitmap drawBox()
        {
            int tempSX = PBX_MAIN.getPosition(0, this.pSetPos.X);
            int tempSY = PBX_MAIN.getPosition(1, this.pSetPos.Y);
            int tempOX = (int)PBX_MAIN.getActualValue(this.pSetOffset.X);
            int tempOY = (int)PBX_MAIN.getActualValue(this.pSetOffset.Y);

            //FillColorの作成
            Color fillColor = Color.Empty;
            if (ACTION_FLG == 1)
            {
                fillColor = Color.FromArgb(255, Color.Aqua);
            }
            else if (ACTION_FLG == 3)
            {
                fillColor = Color.FromArgb(255, Color.Gold);
            }
            Rectangle rect = new Rectangle(tempSX, tempSY, tempOX, tempOY);
            return PBX_MAIN.drawSquare(fillColor, rect, 2, false);
        }


        /// <summary>
        /// 縦横軸のメモリ最小単位を取得する
        /// </summary>
        /// <param name="dShowMin"></param>
        /// <param name="dShowMax"></param>
        /// <returns></returns>
        private double getPlotInterval(double dShowMin, double dShowMax)
        {
            double spanInterval = Double.NaN;
            double range = dShowMax - dShowMin;

            if (range <= 0)
            {
                return spanInterval;
            }

            double logValue = Math.Log10(range);
            logValue = Math.Floor(logValue);
            spanInterval = Math.Pow(10, logValue);
            return spanInterval;
        }

        /// <summary>
        /// MajorGridを設定する
        /// </summary>
        /// <param name="cht"></param>
        /// <param name="dShowMin"></param>
        /// <param name="dShowMax"></param>
        private void setChartAxisXInterval(Chart cht, double dShowMin, double dShowMax)
        {
            double spanInterval = getPlotInterval(dShowMin, dShowMax);
            cht.ChartAreas[0].AxisX.MajorGrid.Interval = spanInterval;
        }

        /// <summary>
        /// グラフ横軸ラベルの設定
        /// </summary>
        /// <param name="cht"></param>
        private void setChtXLavel(Chart cht, double min, double max, bool bHorizontal)
        {
            cht.ChartAreas[0].AxisX.CustomLabels.Clear();

            bool bLoop = true;
            double spanInterval = cht.ChartAreas[0].AxisX.MajorGrid.Interval;
            if (!clsCommonUtil.checkDoubleValueEnable(spanInterval)) return;
            int index = (int)Math.Ceiling(min / spanInterval);
            List<CustomLabel> labelList = new List<CustomLabel>();
            labelList.Clear();
            double dWidthBase = (int)PBX_MAIN.WidthBase;
            double dHeightBase = (int)PBX_MAIN.HeightBase;

            try
            {
                while (bLoop)
                {
                    CustomLabel label = null;

                    double dX = spanInterval * index;
                    if (dX < 0)
                    {
                        index = index + 1;
                        continue;
                    }

                    if (!(min <= dX && dX <= max))  //最小値より小さく、最大値より大きい場合は終了
                    {
                        bLoop = false;
                        break;
                    }

                    string labelText = "";
                    label = new CustomLabel();
                    labelText = dX.ToString();
                    label.Text = labelText;
                    label.FromPosition = dX - (spanInterval / 2);
                    label.ToPosition = dX + (spanInterval / 2);
                    label.RowIndex = 0;
                    label.LabelMark = LabelMarkStyle.None;
                    cht.ChartAreas[0].AxisX.CustomLabels.Add(label);

                    index = index + 1;
                }
                if (cht.ChartAreas[0].AxisX.CustomLabels.Count == 0)
                {
                    CustomLabel lastLabel = new CustomLabel();
                    cht.ChartAreas[0].AxisX.CustomLabels.Add(lastLabel);
                }
            }
            catch (Exception eee)
            {
                Console.WriteLine(eee.Message);
            }
        }

        /// <summary>
        /// グラフ縦軸ラベルの設定
        /// </summary>
        /// <param name="cht"></param>
        private void setChtYLavel(Chart cht, double min, double max)
        {
            cht.ChartAreas[0].AxisY.CustomLabels.Clear();

            bool bLoop = true;
            double spanInterval = cht.ChartAreas[0].AxisY.MajorGrid.Interval;
            int index = (int)Math.Ceiling(min / spanInterval);
            if (!clsCommonUtil.checkDoubleValueEnable(spanInterval)) return;
            try
            {
                while (bLoop)
                {
                    CustomLabel label = null;

                    double dY = spanInterval * index;

                    if (dY < 0)
                    {
                        index = index + 1;
                        continue;
                    }
                    //範囲外になった場合は終了
                    if (!(min <= dY && dY <= max)) break;

                    string labelText = "";
                    label = new CustomLabel();
                    labelText = dY.ToString();
                    label.Text = labelText;
                    label.FromPosition = dY - (spanInterval / 2);
                    label.ToPosition = dY + (spanInterval / 2);
                    label.RowIndex = 0;
                    label.LabelMark = LabelMarkStyle.None;
                    cht.ChartAreas[0].AxisY.CustomLabels.Add(label);

                    index = index + 1;
                }
            }
            catch (Exception eee)
            {
                Console.WriteLine(eee.Message);
            }
        }
        #endregion
        #endregion
        #region フォーム関連
        /// <summary>
        /// Adds one ring to ARR_RANGERING, copying arrPos into a new array so later changes to the
        /// caller's array do not move the drawn ring.
        /// </summary>
        public void setRangeRingInfo(double dCenter_x, double dCenter_y, double dRadius, double dIn_width, double dOut_width, double dHorizontal, double dVertical, Point[] arrPos)
        {
            cRangeRingInfo rInfo = new cRangeRingInfo();
            rInfo.dCenterX = dCenter_x;
            rInfo.dCenterY = dCenter_y;
            rInfo.dRadius = dRadius;
            rInfo.dInWidth = dIn_width;
            rInfo.dOutWidth = dOut_width;
            rInfo.dHorizontal = dHorizontal;
            rInfo.dVertical = dVertical;
            rInfo.posArrCircle = new Point[arrPos.Length];
            Array.Copy(arrPos, rInfo.posArrCircle, arrPos.Length);
            this.ARR_RANGERING.Add(rInfo);
        }
        #endregion



        #region DrwImg
        public void drawScale(double scale, int centerX = 0, int centerY = 0)
        {
        }

        /// <summary>
        /// Resets the view to the data defaults. Intensity is reset first, so ctrl_init fills the
        /// brightness boxes and drawImg builds the bitmap with the default values. PREVIOUS_BRIGHT
        /// is not touched, so the next setImgData still re-applies the last Draw settings.
        /// </summary>
        public void drawReset()
        {
            this.pnlAction_Show(true);
            pbxMain.Cursor = Cursors.Default;
            setInit(false, false);
            ctrl_init();
            initChart();
            drawImg(Color.Empty);
            loadImage();
            this.pnlAction_Show(false);
        }

        private void showMsg(string msg)
        {
            MessageBox.Show(msg);
        }
        #endregion

        #region button関連
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.drawReset();
        }

        /// <summary>
        /// Toggles ACTION_FLG and ACTION_MODE between 0 and 1; init hides and disables this button.
        /// </summary>
        private void btnScale_Click(object sender, EventArgs e)
        {
            if (this.ACTION_FLG == 1)
            {
                this.ACTION_FLG = 0;
                this.ACTION_MODE = 0;
            }
            else
            {
                this.ACTION_FLG = 1;
                ACTION_MODE = 1; //Scale
            }
        }

        /// <summary>
        /// Starts an open or close animation of the brightness panel; clicks during an animation
        /// are ignored. Opening starts pnlDummy at 1 by 1; closing starts it at full size and hides
        /// the real panel at once. The real panel appears only when tmOpenClose_Tick finishes and
        /// calls showBright. Ticks run every 20 ms.
        /// </summary>
        private void btnBright_Click(object sender, EventArgs e)
        {
            if (this.m_iOpenCloseAnimationNow != -1)
            {
                return;
            }

            clsGuiUtil.BeginUpdate(this);
            {
                m_iOpenCloseAnimationNow = 0;
                tmOpenClose.Interval = 20;
                m_bBrightOpen = !m_bBrightOpen;
                if (m_bBrightOpen)
                {
                    pnlDummy.Width = 1;
                    pnlDummy.Height = 1;
                }
                else
                {
                    pnlDummy.Width = pnlBright.Width;
                    pnlDummy.Height = pnlBright.Height;
                }
                pnlDummy.Visible = true;
                if (!m_bBrightOpen)
                {
                    pnlBright.Visible = false;
                }
            }
            clsGuiUtil.EndUpdate(this);
            this.Refresh();
            tmOpenClose.Start();
        }
        /// <summary>
        /// Applies the final panel state from m_bBrightOpen, which the caller also passes as bOpen.
        /// It clears the box rectangle in either case.
        /// </summary>
        private void showBright(bool bOpen)
        {
            if (!m_bBrightOpen)
            {
                btnScale.BackColor = BTN_PASSIVE;
                btnBright.BackColor = BTN_PASSIVE;
                pnlBright.Visible = false;
                pnlBright.Enabled = false;
            }
            else
            {
                btnBright.BackColor = BTN_ACTIVE;
                pnlBright.BringToFront();
                pnlBright.Visible = true;
                pnlBright.Enabled = true;
            }
            pSetPos = new Point(0, 0);
            pSetOffset = new Point(0, 0);
        }

        /// <summary>
        /// Clears the action state and then toggles the panel, which closes it, since Cancel sits
        /// on the open panel.
        /// </summary>
        private void all_btnCancel_Click(object sender, EventArgs e)
        {
            ACTION_FLG = 0;
            ACTION_MODE = 0;

            btnBright_Click(sender, e);
        }

        /// <summary>
        /// Recomputes the data intensity defaults on PBX_MAIN and shows them in the boxes. The
        /// picture is not rebuilt until Draw is pressed.
        /// </summary>
        private void btnB_Reset_Click(object sender, EventArgs e)
        {
            this.PBX_MAIN.resetDataIntensity();
            ntbB_High.Value = PBX_MAIN.MaxValue;
            ntbB_Low.Value = PBX_MAIN.MinValue;
            ntbB_Ave.Value = PBX_MAIN.AveValue;
            ntbB_Bright.Value = (decimal)PBX_MAIN.BrightScale;
            ckbReversal.Checked = PBX_MAIN.Reversal;
        }

        /// <summary>
        /// Saves the brightness boxes into PREVIOUS_BRIGHT when the sender is the Draw button. The
        /// boxes are limited to the long range, so the casts from decimal cannot overflow.
        /// </summary>
        private void setPrevCtrlParam(object sender)
        {
            Control ctrl = (Control)sender;
            if (ctrl.Name.Equals("btnB_Draw"))    //Bright
            {
                PREVIOUS_BRIGHT.bReversal = this.ckbReversal.Checked;
                PREVIOUS_BRIGHT.lMax = (long)this.ntbB_High.Value;
                PREVIOUS_BRIGHT.lMin = (long)this.ntbB_Low.Value;
                PREVIOUS_BRIGHT.lAve = (long)this.ntbB_Ave.Value;
                PREVIOUS_BRIGHT.dBright = (double)this.ntbB_Bright.Value;
            }
            else if (ctrl.Name.Equals("btnS_Draw"))  //Scale
            {
            }
        }

        /// <summary>
        /// Applies the brightness boxes. The controls are locked and the overlay shown, the values
        /// are saved and copied to PBX_MAIN, the bitmap is rebuilt and reloaded, and the panel is
        /// closed through btnBright_Click. Any other sender only locks and unlocks the controls.
        /// </summary>
        private void btnRedraw_Click(object sender, EventArgs e)
        {
            Console.WriteLine("btnRedraw_Click");
            this.pnlAction_Show(true);
            this.control_Lock(false);

            Control control = (Control)sender;
            this.setPrevCtrlParam(sender);

            if (control.Name.Equals("btnB_Draw"))    //Bright
            {
                PBX_MAIN.Reversal = this.PREVIOUS_BRIGHT.bReversal;
                PBX_MAIN.MaxValue = this.PREVIOUS_BRIGHT.lMax;
                PBX_MAIN.MinValue = this.PREVIOUS_BRIGHT.lMin;
                PBX_MAIN.AveValue = this.PREVIOUS_BRIGHT.lAve;
                PBX_MAIN.BrightScale = this.PREVIOUS_BRIGHT.dBright;
                m_bReversal = this.PREVIOUS_BRIGHT.bReversal;

                drawImg(Color.Empty);
                loadImage();
                this.ACTION_FLG = 0;
                this.btnBright_Click(sender, e);
            }

            this.control_Lock(true);
            this.pnlAction_Show(false);
        }

        private void btnB_Draw_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Redraws the profile that the moved trackbar selects. The horizontal trackbar chooses a
        /// column, drawn in chtVertical, and the vertical one chooses a row, drawn in
        /// chtHorizontal. The target chart is cleared first, so a position mapping outside the
        /// image leaves it empty. Example: vertical Maximum 370 and Value 300 give box row 70.
        /// </summary>
        private void trb_ValueChanged(object sender, EventArgs e)
        {
            this.Refresh();
            TrackBar trbInfo = (TrackBar)sender;
            int iPos = 0;

            switch (trbInfo.Name)
            {
                case "trbHorizontal":
                    {
                        chtVertical.Series.Clear();
                        iPos = trbHorizontal.Value;
                        Point posAct = m_cPictImage.getActualPositionToMain(iPos, 0, false);
                        if (posAct.X >= 0 && posAct.X <= (long)m_cPictImage.MainWidth)
                        {
                            this.drawGraph(false, posAct.X);
                        }

                        string strX = "Horizontal: Value = " + iPos.ToString();
                        strX += " ActPos = " + posAct.X.ToString();
                    }
                    break;
                case "trbVertical":
                    {
                        chtHorizontal.Series.Clear();
                        iPos = trbVertical.Maximum - trbVertical.Value;
                        Point posAct = m_cPictImage.getActualPositionToMain(0, iPos, false);
                        if (posAct.Y >= 0 && posAct.
                                        Y <= (long)m_cPictImage.MainHeight)
                        {
                            this.drawGraph(true, posAct.Y);
                        }

                        string strY = "Vertical: Value = " + iPos.ToString();
                        strY += " ActPos = " + posAct.Y.ToString();
                    }
                    break;
            }
            this.lblTrb_SetValue();
            this.lblPictArea_SetValue();
            this.Refresh();
        }

        private void pbxMain_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// The argument is the Enabled value: false disables the tools, scale, picture, brightness
        /// panel and trackbars, and true enables them.
        /// </summary>
        public void control_Lock(bool bEnable)
        {
            this.pnlTool.Enabled = bEnable;
            this.pnlScale.Enabled = bEnable;
            this.pnlPbx.Enabled = bEnable;
            this.pnlBright.Enabled = bEnable;
            this.trbHorizontal.Enabled = bEnable;
            this.trbVertical.Enabled = bEnable;
            this.Refresh();
        }

        #region ScaleControl
        /// <summary>
        /// Runs the shared enter behaviour and resets the box's text colour to black.
        /// </summary>
        private void ntbScaleParam_Enter(object sender, EventArgs e)
        {
            clsGuiUtil.control_Enter(sender, e);
            NumericUpDown ntbWk = (NumericUpDown)sender;
            ntbWk.ForeColor = Color.Black;
        }

        /// <summary>
        /// Applies the typed zoom percent as a ratio to the current one, anchored at the box centre
        /// (185, 185 for a 370 px box). Example: current 50 and typed 100 give a rate of 2.
        /// </summary>
        private void ntbScale_Leave(object sender, EventArgs e)
        {
            clsGuiUtil.ntb_Leave(sender, e);

            double dScale = this.m_cPictImage.MainScale100;
            float fScale = (float)ntbScale.Value;
            float rate = fScale / (float)dScale;

            int iPicWidth = this.pbxMain.Width / 2;
            int iPicHeight = this.pbxMain.Height / 2;

            this.pbxMain_SetScale(iPicWidth, iPicHeight, rate);
        }

        /// <summary>
        /// Same as ntbScale_Leave, but driven by the slider. Errors, such as m_cPictImage still
        /// being null, are only logged to the console.
        /// </summary>
        private void tbScale_ValueChanged(object sender, EventArgs e)
        {
            this.Refresh();
            try
            {
                double dScale = this.m_cPictImage.MainScale100;
                float fScale = (float)tbScale.Value;

                float rate = fScale / (float)dScale;

                //拡大位置の座標取得
                int iPicWidth = this.pbxMain.Width / 2;
                int iPicHeight = this.pbxMain.Height / 2;
                this.pbxMain_SetScale(iPicWidth, iPicHeight, rate);
            }
            catch (Exception eee)
            {
                Console.WriteLine(eee.Message);
            }
        }
        #endregion

        #region Form
        /// <summary>
        /// Shows the helper's top-left position with one decimal place.
        /// </summary>
        private void lblTopLeft_SetValue()
        {
            lblTopLeft.Text = m_cPictImage.TopLeftX.ToString("0.0") + ", " + m_cPictImage.TopLeftY.ToString("0.0");
        }

        private void lblTrb_SetValue()
        {
            lblHoriValue.Text = trbHorizontal.Value.ToString();
            // Reports the vertical trackbar as a row counted from the top, which is the inverse of
            // its bottom-based Value.
            lblVertValue.Text = (trbVertical.Maximum - trbVertical.Value).ToString();
        }

        /// <summary>
        /// Shows the X axis spans last set by drawGraph, that is, the visible image range of each
        /// profile.
        /// </summary>
        private void lblPictArea_SetValue()
        {
            lblVertArea.Text = chtVertical.ChartAreas[0].AxisX.Minimum.ToString("0.0") + " - " + chtVertical.ChartAreas[0].AxisX.Maximum.ToString("0.0");
            lblHoriArea.Text = chtHorizontal.ChartAreas[0].AxisX.Minimum.ToString("0.0") + " - " + chtHorizontal.ChartAreas[0].AxisX.Maximum.ToString("0.0");
        }

        /// <summary>
        /// With bDef the label shows the placeholder; otherwise it shows CENTER in the format
        /// returned by getFormatToString for F5.
        /// </summary>
        private void lblCenter_SetValue(bool bDef = false)
        {
            string strVal = DEF_STR;
            if (!bDef)
            {
                strVal = "X=" + CENTER.X.ToString(clsCommonUtil.getFormatToString(clsCommonUtil.FORMAT_TYPE.F5))
                                + ", Y=" + CENTER.Y.ToString(clsCommonUtil.getFormatToString(clsCommonUtil.FORMAT_TYPE.F5));
            }
            lblCenter.Text = strVal;
        }
        #endregion

        private void tmOpenClose_Tick(object sender, EventArgs e)
        {
            tmOpenClose.Stop();

            m_iOpenCloseAnimationNow++;  //←+1

            if (m_iOpenCloseAnimationNow >= PANEL_OPENCLOSE_ANIMATION_NUM)
            {
                pnlDummy.Visible = false;
                m_iOpenCloseAnimationNow = -1;
                this.showBright(m_bBrightOpen);
            }
            else
            {
                int iScaleWidth = 72 * m_iOpenCloseAnimationNow;
                int iScaleHeight = 18 * m_iOpenCloseAnimationNow;

                if (!m_bBrightOpen)  //Close
                {
                    //360x90
                    iScaleWidth = PANEL_BRIGHT_WIDTH - iScaleWidth;
                    iScaleHeight = PANEL_BRIGHT_HEIGHT - iScaleHeight;
                }
                pnlDummy.Width = iScaleWidth;
                pnlDummy.Height = iScaleHeight;
                this.Refresh();
                tmOpenClose.Start();
            }
        }

        /// <summary>
        /// Writes the new visibility and location to the console.
        /// </summary>
        private void uclPictBox_VisibleChanged(object sender, EventArgs e)
        {
            string strDbg = "";

            strDbg = "uclPict Visible=" + this.Visible.ToString() + "\r\n";
            strDbg += "Location(" + this.Location.X.ToString() + ", " + this.Location.Y.ToString() + ")";
            Console.WriteLine(strDbg);
        }
    }
}
