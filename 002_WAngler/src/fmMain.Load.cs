/*
 * Copies the loaded configuration into the main form's shared state and controls, and handles tab
 * switching, detector combo boxes and two drawing routines. form_load calls fSetCommonDataToConfig
 * first, because it fills m_stCalibrationDetector, m_arrCounterFile and m_cCategoryData, which the
 * tab loaders called after it read. Each loader catches its own exceptions and logs them through
 * CLS_LOG, so a failure in one tab stops only the rest of that tab's setup. The detector combos
 * are filled by the fInit* methods, and fGetCmbIdxFileType and fGetCmdIdxDecType turn configured
 * ids into combo indexes. m_sDetcImgExtension is filled by fInitDetectorFileType and then read by
 * fLoadCmbDetector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using System.Drawing;
using System.Diagnostics;
using clsImgAggrPrj;

namespace WAngler{
    public partial class fmMain : clsInvisibleForm {
        /// <summary>
        /// Replaces m_arrCounterFile with a new list built from the array and hands that list to
        /// uclSub2. Later edits to the caller's array do not affect the list.
        /// </summary>
        public void fSetCounterFileToOtherControl(string[] arrCounterFile) {
            // A new List is created, so m_arrCounterFile stops referring to the list it held
            // before.
            m_arrCounterFile = new List<string>(arrCounterFile);
            uclSub2.recieveCounterFileToOtherControl(m_arrCounterFile);

        }

        //Configデータをメインフォーム画面に反映
        private void fSetCommonDataToConfig() {
            // Each block below copies config values only when the string that keys it is
            // non-empty. Otherwise the detector fields keep their earlier values, so a blank
            // FileType leaves sId and the pixel sizes unchanged.
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType.Length > 0) {
                m_stCalibrationDetector.sId = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType;
                m_stCalibrationDetector.dPxWidth = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth;
                m_stCalibrationDetector.dPxHeight = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixHeight;
            }

            //Calibration設定項目、Averaging設定項目の検出装置タイプをデフォルトで表示する
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DetectorType.Length > 0) {
                // The model name, image width and image height are copied as one set, all keyed on
                // DetectorType being non-empty.
                m_stCalibrationDetector.sModel = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DetectorType;
                m_stCalibrationDetector.lWidth = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth;
                m_stCalibrationDetector.lHeight = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight;
            }

            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgExtension.Length > 0)  {
                m_stCalibrationDetector.sImgExtension = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgExtension;
            }
            // The list is cleared in place and rebuilt from config, so no counter file from an
            // earlier call is kept.
            m_arrCounterFile.Clear();

            //カウンターファイル
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles != null && CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count > 0) {
                for (int ii = 0; ii < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count; ii++) {
                    // Only the File member of each configured counter file is kept, in config
                    // order.
                    m_arrCounterFile.Add(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[ii].File);
                }
            }
            //Category設定項目の施設名、カウントファイルを反映する
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId.Length > 0)
            {
                // Everything from here down to the Cell and Background setup runs only when a
                // facility id is configured. With no id, FacilityName, Col0Name, Col1Name, Cell
                // and Background keep whatever they held before.
                FacilityName = "";
                // If getFacilityInfo fails, cFacility stays a blank new instance, and that blank
                // instance is still what reaches setFacility below.
                clsFacility cFacility = new clsFacility();
                if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId, emFacilitySearch.id, ref cFacility))
                {
                    FacilityName = cFacility.Name;
                }

                // Col0 and Col1 are each looked up by id among the counter files. A column name
                // stays "" when its id is empty or the lookup fails.
                clsCounterFile cCounterFile = null;
                Col0Name = "";
                Col1Name = "";
                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0.Length > 0)
                {
                    cCounterFile = null;
                    if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0, emCounterFileSearch.id, ref cCounterFile))
                    {
                        Col0Name = cCounterFile.Name;
                    }
                }

                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1.Length > 0)
                {
                    cCounterFile = null;
                    if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1, emCounterFileSearch.id, ref cCounterFile))
                    {
                        Col1Name = cCounterFile.Name;
                    }
                }

                // The facility is set only when checkFacility returns false, so an existing
                // facility in the category data is not replaced.
                if (!m_cCategoryData.checkFacility())
                {
                    m_cCategoryData.setFacility(cFacility);
                }

                // The category data receives the counter file list rebuilt above, so the rebuild
                // must happen before this line.
                m_cCategoryData.setCounterFileInfo(m_arrCounterFile.ToArray());

                //カテゴリデータ
                if(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories != null && CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories.Count > 0){
                    for (int cc = 0; cc < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories.Count; cc++){
                        // Each configured category is rebuilt as a new info object and stored
                        // under its category name. The counter file path comes from the category's
                        // CounterNo and not from the list above.
                        clsCategoryDataInfo ccdInfo = new clsCategoryDataInfo(null);

                        // The configured Type value is turned into the category's string key,
                        // which both set calls below use.
                        ccdInfo.Category = m_cCategoryData.getCategoryToString(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories[cc].Type);

                        ccdInfo.CounterNo = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories[cc].CounterNo;
                        ccdInfo.CounterFile = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.getCounterFilePath(ccdInfo.CounterNo);

                        ccdInfo.setFile(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories[cc].File.ToArray());
                       
                        // Both calls use the same category key, so the info and its counter file
                        // stay paired.
                        m_cCategoryData.setCategoryDataInfo(ccdInfo.Category, ccdInfo, 0);
                        m_cCategoryData.setCounterFile(ccdInfo.Category, ccdInfo.CounterNo, ccdInfo.CounterFile);
                    }
                }

                //Verification項目の反映
                Cell = new clsSubtractFile();
                // Cell and Background are always recreated first. A missing config entry leaves a
                // default-constructed object rather than null.
                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell != null)
                {
                    Cell.File = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.File;
                    Cell.Conc = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Conc;
                    Cell.Multi = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Multi;
                }
                Background = new clsSubtractFile();
                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background != null)
                {
                    Background.File = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.File;
                    Background.Conc = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Conc;
                    Background.Multi = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Multi;
                }
            }
        }

        //form_load時の処理
        public void form_load(){
            // The call order matters: every fLoad* method below reads state filled by
            // fSetCommonDataToConfig.
            try {
                //Configの値を取得して各画面の初期値に設定する。
                fSetCommonDataToConfig();

                Console.WriteLine("--> fLoad");
                //Detectorタブの初期表示
                fLoadDetector();
                //Mask Calibrationタブの初期表示
                fLoadMask();
                //Average Subtractionタブの初期表示
                fLoadInput();
                //Calibrationタブの初期表示
                fLoadCalibration();
                //Averagingタブの初期表示
                fLoadAveraging();

                //Subtractionのユーザーコントロールload呼び出し
                //Average_Subtraction-Parameter     
                uclSub1.load();
                //Average_Subtraction-BAtoCE   
                uclSub2.load();
                //Average_Subtraction-CExC          
                uclSub3.load();

                //Configファイルが読み込めないと各画面が初期化できないので、
                //Configの形式が異常の場合は、Config設定画面を呼び出す。
                if (!LOGMODE) {
                    // When LOGMODE is false, the user gets a message and then the Config setting
                    // form opens. The click handler is called directly with null sender and args.
                    string sMessage = "Please review the [Config setting] form.";
                    clsCommonUtil.showMsg(sMessage, 0);
                    configSettingToolStripMenuItem_Click(null, null);
                }
            }
            catch (Exception ex) {
                // An exception in fSetCommonDataToConfig or any loader not caught inside it ends
                // the sequence here, so later tabs and user controls are not loaded.
                string sMSg = "";
                sMSg = "Err form_load: " + ex.Message;
                CLS_LOG.HandleMessage(sMSg, true, true, true);
            }
        }

        //Detectorタブの初期表示
        private void fLoadDetector(){
            // The Detector tab only selects its combo entries. fLoadCmbDetector's bool result is
            // ignored here.
            fLoadCmbDetector();
        }

        //Mask Calibration_Maskタブの初期表示
        private void fLoadMask(){
            //サンプル測定範囲　保存ボタン
            btnMskSave.Enabled = false;
            //サンプル測定範囲　
            grpMskValue.Enabled = false;
            //サンプル測定範囲　ペイント
            btnMskPaint.Enabled = false;

            // The mask controls were disabled above and are re-enabled only when an image is
            // already loaded in CLS_IMG_OPE.
            try {
                //初期表示判定
                if (CLS_SETUP.CLS_IMG_OPE.m_ImgData != null) {
                    btnMskSave.Enabled = true;
                    grpMskValue.Enabled = true;
                    btnMskPaint.Enabled = true;
                }
                //Maskタブ
                lblDetector_SetText(emSelectTab.Mask, m_stCalibrationDetector);
                //サンプル測定範囲範囲設定（X,Y）
                fSetEnableMskModRange();
            }
            catch (Exception ex) {
                // The message is logged and the form stays up. fSetEnableMskModRange is skipped if
                // an earlier step threw.
                string sMSg = "";
                sMSg = "Err fLoadMask: " + ex.Message;
                CLS_LOG.HandleMessage(sMSg, true, true, true);
            }
        }

        //Mask Calibration_Calibrationタブの初期表示
        private void fLoadCalibration(){
            // Both mode radios are cleared, and the fitting controls are locked before the try
            // block. They are unlocked only when an image exists.
            rdbWavelength.Checked = false;
            rdbDistance.Checked = false;

            fLockCalControl(false);
            fSetMatch(0, true);


            // iSelected starts at -1 so that a blank calibrant, an empty combo or a name not found
            // all leave the combo with no selection.
            int iSelected = 0;
            string sCalibrantName;
            string sMSg;
            try{
                //波長（Å）
                ntbWaveLength.ForeColor = System.Drawing.Color.Black;
                // Each configured double is cast to decimal for the spin controls, and the text
                // colour is reset to black first.
                ntbWaveLength.Value = (decimal) CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength;

                //試料-検出装置間隔（ｍ）
                ntbDistance.ForeColor = System.Drawing.Color.Black;
                ntbDistance.Value = (decimal) CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance;

                //中心座標(X)
                ntbCenterX.ForeColor = System.Drawing.Color.Black;
                ntbCenterX.Value = (decimal) CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X;

                //中心座標(Y)
                ntbCenterY.ForeColor = System.Drawing.Color.Black;
                ntbCenterY.Value = (decimal) CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y;

                //before校正用標準物質の値を保存
                BEFORE_CENTER.X = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X;
                BEFORE_CENTER.Y = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y;

                //校正用標準物質
                iSelected = -1;
                if(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Calibrant.Length > 0){
                    // The config holds a calibrant id. It is mapped to a display name, and that
                    // name is searched in the combo items, so the match depends on the exact item
                    // text.
                    sCalibrantName = CLS_SETUP.CLS_CONF_PRC.getCalibrantName(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Calibrant);
                    if(cmbCalibrant.Items.Count > 0){
                        iSelected = cmbCalibrant.Items.IndexOf(sCalibrantName);
                    }
                }

                // IndexOf returns -1 when the name is absent, and index -1 clears the selection.
                cmbCalibrant.SelectedIndex = iSelected;

                //合わせこみ用スピンコントロールのロック判定
                if (CLS_SETUP.CLS_IMG_OPE.m_ImgData != null){
                    fLockCalControl(true);
                }

                //Calibrationタブ
                lblDetector_SetText(emSelectTab.Calibration, m_stCalibrationDetector);

                //水平方向の傾斜補正値
                ntbHorizontal.ForeColor = Color.Black;//スピンコントロールを面クリックで文字色黒文字
                // The slope correction values are loaded after the detector label, using the same
                // black-text reset as the other spin controls.
                ntbHorizontal.Value = (decimal)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH;

                //垂直方向の傾斜補正値
                ntbVertical.ForeColor = Color.Black;//スピンコントロールを面クリックで文字色黒文字
                ntbVertical.Value = (decimal)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV;

                //Ring表示のGD　度
                ntbSector.Value = (decimal)CALIBRATION_SECTOR_DEF;
            }
            catch (Exception ex) {
                // Any failure is logged. Controls set before the failing line keep their new
                // values.
                sMSg = "Err fLoadCalibration: " + ex.Message;
                CLS_LOG.HandleMessage(sMSg, true, true, true);
            }
        }

        //Averagingタブの初期表示
        private void fLoadAveraging(){
            try {
                // The averaging and autorun conditions are applied before the folders and grid are
                // filled.
                fSetConditionToConfigAveraging();

                fSetConditionToConfigAutorun();

                //入力フォルダ
                txtAveInputPath.Text = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.InputFolder;
                // FILE_PATH is updated only for a non-null folder. The text box shows the raw
                // config value, while FILE_PATH gets chkPathEnd's adjusted form when the path is
                // non-empty.
                if(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.InputFolder != null){
                    CLS_SETUP.FILE_PATH = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.InputFolder;
                    if(CLS_SETUP.FILE_PATH.Length > 0){
                        CLS_SETUP.FILE_PATH = clsCommonUtil.chkPathEnd(CLS_SETUP.FILE_PATH);
                    }
                }
                // The path shown at load time is kept in BEFORE_INPUT_PATH.
                BEFORE_INPUT_PATH = txtAveInputPath.Text;

                //マスクファイル
                txtAveMaskFile.Text = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile;

                ckbAveMask.Checked = false;
                // Only a MaskFlg of exactly 1 checks the box. Values such as 2 or -1 leave it
                // unchecked.
                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFlg.Equals(1)){
                    ckbAveMask.Checked = true;
                }

                //一括処理判定
                if (CLS_SETUP.CLS_CONF_PRC.getPrcIndiv(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAll)){
                    ckbPrcAllIndiv.Checked = true;
                }
                if (CLS_SETUP.CLS_CONF_PRC.getPrcAverage(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAll)){
                    ckbPrcAllAve.Checked = true;
                }
                txtPrcAllAve.Text = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAllName;


                //Range設定項目内のDataGridview生成
                if(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range != null){
                    // The grid and ARR_RANGE_LIST are cleared and rebuilt only when Range is
                    // non-null. A null Range leaves both as they were.
                    clsGuiUtil.dgv_Clear(dgvAveRangeList);
                    ARR_RANGE_LIST.Clear();

                    for (int iRow = 0; iRow < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range.Count; iRow ++){
                        // Rows whose Process is 0 are dropped. For example, Process values 1, 0, 2
                        // keep the first and third rows.
                        if (!CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range[iRow].Process.Equals(0)){
                            ARR_RANGE_LIST.Add(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range[iRow]);
                        }
                    }
                    //Configから取得したデータで、DataGridViewを初期化する
                    dgvAveRangeList_Set();
                }

                txtAveOutputPath.Text = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputFolder;

                // These defaults are what the controls show when normalization is off. For
                // example, NormFlg 0 gives multiplier 0, thickness 0.100, coefficient 1 and dark
                // average 0.
                bool bNorm = false;
                bool bNormFct = false;
                bool bDarkFct = false;
                double dMultiplier = 0;
                double dSampleThickness = 0.100;
                double dACoefficient = 1;
                double dAbsAve = 0;
                int iIdxFacility = -1;
                int iIdxNormCount = -1;
                int iSubDark = 0;
                int idx = -1;
                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.NormFlg > 0) {
                    bNorm = true;

                    // Factor mode reads only Multiplier. File mode instead reads SubDark, the dark
                    // option, SampleThickness, and Multiplier as the coefficient.
                    if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.UseFactor > 0){
                        bNormFct = true;
        
                        //正規化係数
                        dMultiplier = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.Multiplier;
                    }else{
                        // Any positive SubDark selects combo index 1, and zero or below selects
                        // index 0.
                        iSubDark = (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SubDark > 0) ? 1 : 0;

                        // With UseDarkCount set, the dark average field is forced to 0.0.
                        // Otherwise DarkFactor is shown. For example, UseDarkCount 0 and
                        // DarkFactor 5 give rdbNonDark checked and 5 in ntbAveAbsAverage.
                        if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.UseDarkCount > 0){
                            bDarkFct = true;
                            dAbsAve = 0.0;
                        }
                        else{
                            bDarkFct = false;
                            dAbsAve = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.DarkFactor;
                        }
                        dSampleThickness = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SampleThickness;
                        dACoefficient = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.Multiplier;
                    }
                }
                // Every radio is ANDed with bNorm, so with normalization off all four radios are
                // unchecked.
                ckbNormlize.Checked = bNorm;
                rdbUseFactor.Checked = bNorm && bNormFct;
                rdbUseFile.Checked = bNorm && !bNormFct;

                ntbUseFactor.Value = (decimal)dMultiplier;
                ntbSampleThickness.Value = (decimal)(dSampleThickness);
                ntbMultipleFactor.Value = (decimal)dACoefficient;
                cmbSubDark.SelectedIndex = iSubDark;

                rdbUseDark.Checked = bNorm && bDarkFct;
                rdbNonDark.Checked = bNorm && !bDarkFct;
                ntbAveAbsAverage.Value = (decimal)dAbsAve;

                // The selection is cleared first, so a facility lookup that is skipped or fails
                // leaves no normalization column selected.
                cmbNormCol.SelectedIndex = -1;
                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId.Length > 0){
                    clsFacility cFacility = new clsFacility();
                    if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(
                       CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId,
                       emFacilitySearch.id,
                       ref cFacility)) {
                        m_stAveragingInfo.cFacility = cFacility;

                        //施設
                        iIdxFacility = Array.IndexOf<clsFacility>(CLS_SETUP.CLS_CONF_PRC.FACILITY_INFO.Facility.ToArray(), cFacility);

                        //正規化カウント（カウントファイルにはセットされていないので、FacilityのidからCountFileのidを取得する）
                        if(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.NormCol.Length > 0){
                            // The normalization column's index comes from the facility's counter
                            // file list, searched by id.
                            iIdxNormCount = cFacility.indexOfCounterFileToId(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.NormCol);
                        }

                        // The counter file combo is filled from the facility before the sample
                        // search below reads its items.
                        fSetControlAveCounterFile(cFacility);
                    }
                }

                //正規化試料
                if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SampleCounterNo.Length > 0 && cmbAveCounterFile.Items.Count > 0){
                    // The configured SampleCounterNo is matched against each item's text, and the
                    // first exact match wins. idx stays -1 when nothing matches.
                    for(int ii = 0; ii < cmbAveCounterFile.Items.Count; ii ++){
                        if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SampleCounterNo.Equals(cmbAveCounterFile.Items[ii].ToString())){
                            idx = ii;
                            break;
                        }
                    }
                }

                // All three selections are applied after the combos were filled above. Any -1
                // leaves that combo with no selection.
                cmbFacility.SelectedIndex = iIdxFacility;
                cmbNormCol.SelectedIndex = iIdxNormCount;
                cmbAveCounterFile.SelectedIndex = idx;

                //平均化出力形式
                cmbAveOutCol.SelectedIndex = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputType;

                //Pix pitch(X)
                if(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth > 0){
                    // The pitch label and layout are updated only for a positive configured pixel
                    // width.
                    fSetAvePixPitch(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixHeight);
                }

                //CounterNoに対応したCounterFile1～をセットする
                fSetCounterFile(emCategoryMode.Average);

                //平均化DATAタブのセル編集時イベントを使えるようにする
                dgvAveRangeList.CellValueChanged += new DataGridViewCellEventHandler(dgvAveRangeList_CellValueChanged);

                //DataGridView クリアセレクション
                clsGuiUtil.dgv_ClearSelection(dgvAveRangeList);

                //CategotyタブのDataGridViewを初期化する
                dgvCategory_Set();

                //リストファイルの表示
                lstImageFile_SetItem();
            }
            catch (Exception ex) {
                // A failure here skips every later step in this method, including the category
                // grid and the image list.
                string sMSg = "";
                sMSg = "Err fLoadAveraging: " + ex.Message;
                CLS_LOG.HandleMessage(sMSg, true, true, true);
            }
        }

        //Pitchの設定（Pixel値が設定されたときだけ）
        private void fSetAvePixPitch(double dPixWidth, double dPixHeight){
            // The label text reads the configured PixWidth rather than the dPixWidth argument.
            // Each label is then placed after the previous one: with lblAvePixcel at Left 10 and
            // Width 80, lblAvePitch goes to 90, and with a pitch width of 40, cmbAveMulti goes to
            // 145.
            m_dAvePixPitch = dPixWidth;
            lblAvePixcel.Text = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth.ToString() + " [mm/px] *";
            lblAvePitch.Left = lblAvePixcel.Left + lblAvePixcel.Width;
            cmbAveMulti.Left = lblAvePitch.Left + lblAvePitch.Width + 15;
        }

        /// <summary>
        /// Pushes the current detector info to uclSub2 each time the Subtraction2 tab is shown.
        /// </summary>
        private void fLoadSubtraction_2() {
            uclSub2.setDetectorInfo(m_stCalibrationDetector);
        }

        /// <summary>
        /// Pushes the current detector info to uclSub3 each time the Subtraction3 tab is shown.
        /// </summary>
        private void fLoadSubtraction_3() {
            uclSub3.setDetectorInfo(m_stCalibrationDetector);
        }

        //平均化DATAタブ 初期表示
        private void fLoadInput(){
            try{
                //Calibrationタブ内にある検出装置を参照し、平均化DATAタブにあるlblに表示させる。
                lblDetector_SetText(emSelectTab.Averaging, m_stCalibrationDetector);

                //各コンボボックスのNAME、MODEL、形式を取得し「DETCTOR TYPE」にセットする。
                string sDeName = "";
                // If the file name, detector name or extension mode resolves to empty, the method
                // returns early. m_stAveParam is then left unchanged and uclPlt is not updated.
                string sMoName = "";
                string sFiName = "";
                CLS_SETUP.getDetectorName(m_stCalibrationDetector.sId, ref sFiName, ref sDeName);
                sMoName = fGetDetectorFileType(m_stCalibrationDetector.sImgExtension);
                if (sFiName.Length == 0 || sDeName.Length == 0 || sMoName.Length == 0) {
                    return;
                }

                // The display name combines the file type name with the extension mode, as in
                // "Name (mode)".
                m_stAveParam.sDetectorName = sFiName + " (" + sMoName + ")";
                m_stAveParam.sDetectorModel = CLS_SETUP.getDetectorModel(
                                              m_stCalibrationDetector.sModel,
                                              m_stCalibrationDetector.lWidth,
                                              m_stCalibrationDetector.lHeight);

                //中心座標
                m_stAveParam.pfCenter = new PointF(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y);

                //波長（Å）
                m_stAveParam.dWavelength = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength;

                //試料-検出装置間隔（ｍ）
                m_stAveParam.dDistance = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance;

                //水平方向の傾斜補正値
                m_stAveParam.dHorizontal = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH;

                //垂直方向の傾斜補正値
                m_stAveParam.dVertical = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV;

                // The assembled parameters go to the plot control with false as the second
                // argument.
                uclPlt.setAverageSetting(m_stAveParam, false);

            }
            catch (Exception ex){
                string sMSg = "Err fLoadInput: " + ex.Message;
                CLS_LOG.HandleMessage(sMSg, true, true, true);
            }
        }

        //Detectorタブ内 Type(D)からコンボを初期表示
        private bool fLoadCmbDetector(){
            // Returns false only when an exception is caught. An unknown FileType or detector type
            // still returns true, with the combos left unselected.
            bool bRet = true;
            string[] arrExtension = null;

            try{
                if(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType != null && CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType.Length > 0){
                    // The index found in DETECTOR_INFO is also used as the cmbDetcName index,
                    // which holds because fInitDetectorName adds names in the same order.
                    int iNameIdx = fGetCmbIdxFileType(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType);

                    //DETECTOR NAME
                    if (iNameIdx >= 0){
                        var cFileType = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[iNameIdx];

                        if (cmbDetcName.Items.Count > 0){
                            cmbDetcName.SelectedIndex = iNameIdx;
                            // The chosen indexes are also stored in m_stBeforeCmbValueArr, next to
                            // the combo selections.
                            m_stBeforeCmbValueArr.iName = iNameIdx;

                            if (iNameIdx != -1){

                                //DETECTOR MODEL
                                int iModelIdx = fGetCmdIdxDecType(iNameIdx, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DetectorType);
                                if (iModelIdx >= 0){
                                    cmbDetcModel.SelectedIndex = iModelIdx;
                                    m_stBeforeCmbValueArr.iModel = iModelIdx;
                                }

                                // Width and height are written to the spin controls only for a
                                // custom detector type. Other types keep their fixed sizes.
                                if (CLS_SETUP.CLS_CONF_PRC.checkDetectorTypeCustom(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DetectorType)){
                                    ntbDetcWidth.Value = (decimal)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth;
                                    ntbDetcHeight.Value = (decimal)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight;
                                }

                                // m_sDetcImgExtension is the list last filled by
                                // fInitDetectorFileType. The combo shows the same entries without
                                // dots in the same order, so an index in this list is also a combo
                                // index. For example, {".tif", ".img"} with config ".img" selects
                                // index 1.
                                arrExtension = new string[m_sDetcImgExtension.Length];
                                Array.Copy(m_sDetcImgExtension, arrExtension, m_sDetcImgExtension.Length);
                                if (arrExtension != null){

                                    //FILE TYPE
                                    string sExtension = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgExtension.Trim();
                                    if (sExtension.Length > 0){
                                        int iFileTypeIdx = Array.IndexOf(arrExtension, sExtension);
                                        // Array.IndexOf returns -1 for an extension that is not in
                                        // the list, which clears the selection.
                                        cmbDetcFileType.SelectedIndex = iFileTypeIdx;
                                        m_stBeforeCmbValueArr.iFileType = iFileTypeIdx;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex){
                // A caught exception is logged, and false is returned to the caller.
                string sMSg = "Err fLoadCmbDetector: " + ex.Message;
                CLS_LOG.HandleMessage(sMSg, true, true, true);
                bRet = false;
            }
            arrExtension = null;
            return bRet;
        }

        //メニュー画面タブ切り替え時の呼び出し　Detector
        private void fSetTab_Detector(){
            // Shows the Detector panel and resets the plot to no mode.
            pnlDetcBack.Visible = true;
            uclPlt.setPlotMode(emPlotMode.None, emSubtractType.None);
        }

        //メニュー画面タブ切り替え時の呼び出し　Mask,Calibration
        private void fSetTab_MaskCalibration(int iTab){
            // The picture control's updates are bracketed by BeginUpdate and EndUpdate, so the
            // panel switch and ring reset redraw together.
            clsGuiUtil.BeginUpdate(uclPict);
            uclPict.Visible = true;
            uclPict.Enabled = true;
            // Only iTab 1 (Mask) and 2 (Calibration) show a panel. Any other value only makes
            // uclPict visible.
            switch(iTab){
                case 1: //「Mask」
                    pnlMskBack.Visible = true;
                    break;

                case 2: //「Calibration」
                    pnlCalBack.Visible = true;
                    break;
            }

            //Calibrationタブ
            ckbRefDisplay.Checked = false;
            // The reference display, survey points and range rings are all cleared on every
            // switch. fDrawRefineRing(false) then redraws only the centre.
            ckbRefSurveyPoint.Checked = false;
            uclPict.RangeRingFlg = false;
            uclPict.ARR_RANGERING.Clear();
            fDrawRefineRing(false);
            
            //TAB切り替わり時の再描画
            clsGuiUtil.EndUpdate(uclPict);
            
            //Plot画面の更新
            uclPlt.setPlotMode(emPlotMode.None, emSubtractType.None);
        }

        //メニュー画面タブ切り替え時の呼び出し　Average,Subtraction1～3                                
        private void fSetTab_AveSub(int iTab){
            // Cases 3 to 6 pick the panel and plot mode. Any other iTab leaves the mode at None,
            // so the plot is reset.
            uclPlt.Visible = true;
            uclPlt.Enabled = true;

            emPlotMode emPlt = emPlotMode.None;
            emSubtractType emSub = emSubtractType.None;

            switch (iTab){
                case 3: //「Average」
                    pnlAveBack.Visible = true;

                    //Collecting選択ファイルのセルを無効
                    clsGuiUtil.dgv_ClearSelection(dgvAveRangeList);
                    emPlt = emPlotMode.Average;
                    break;
                case 4: //「Subraction1」
                    uclSub1.Visible = true;
                    emPlt = emPlotMode.Subtract;
                    emSub = emSubtractType.Subtract_1;
                    
                    break;
                case 5: //「Subraction2」
                    uclSub2.Visible = true;
                    emPlt = emPlotMode.Subtract;
                    emSub = emSubtractType.Subtract_2;
                    // Subtraction 2 and 3 also refresh their detector info. Subtraction 1 does
                    // not.
                    fLoadSubtraction_2();
                    break;
                case 6: //「Subraction3」
                    uclSub3.Visible = true;
                    emPlt = emPlotMode.Subtract;
                    emSub = emSubtractType.Subtract_3;
                    fLoadSubtraction_3();
                    break;
            }

            // The plot mode is set after the panel is shown, and the file selection is then
            // cleared.
            uclPlt.setPlotMode(emPlt, emSub);

            //グラフ上のファイルの選択解除
            uclPlt.dgvPlotFile_ClearSelection();
        }

        //メニュー画面タブ切り替え時の呼び出し　Analysis
        private void fSetTab_Analysis(){
            // Shows the analysis controls and resets the plot mode to None.
            uclCtrlAna.Visible = true;
            uclAna.Visible = true;
            uclAna.Enabled = true;

            //PlotPaneの表示を更新する
            uclPlt.setPlotMode(emPlotMode.None, emSubtractType.None);
        }

        //散乱リングの描画(ステータスオブジェクト版)
        public void fDrawRefineRing(bool bRefRing = false){
            // Nothing is drawn without a loaded image. The centre always comes from the spin
            // controls.
            this.Refresh();
            bool bRingFlg = false;      //各散乱リングの位置

            if(CLS_SETUP.CLS_IMG_OPE.m_ImgData == null){
                return;
            }

            //散乱リングがない状態での描画
            double dCenterX = Decimal.ToDouble(ntbCenterX.Value);
            double dCenterY = Decimal.ToDouble(ntbCenterY.Value);

            if (bRefRing){
                double dWavelength = Decimal.ToDouble(ntbWaveLength.Value);
                // Distance and both pixel sizes are multiplied by the same 10^7, so their ratio to
                // each other is unchanged. For example, a distance of 2 becomes 2e7. The
                // wavelength is not scaled.
                double dDistance   = Decimal.ToDouble(ntbDistance.Value) * Math.Pow(10, 7);
                double dPixWidth   = m_stCalibrationDetector.dPxWidth * Math.Pow(10, 7);
                double dPixHeight  = m_stCalibrationDetector.dPxHeight * Math.Pow(10, 7);
                double dHorizontal = Decimal.ToDouble(ntbHorizontal.Value);
                double dVertical   = Decimal.ToDouble(ntbVertical.Value);
                // fSetRangeInfo's result decides whether rings are shown. Without bRefRing,
                // bRingFlg stays false and only the centre is drawn.
                bRingFlg = fSetRangeInfo(dCenterX, dCenterY,
                                    dWavelength, dDistance, 
                                    dPixWidth, dPixHeight,
                                    dHorizontal, dVertical);
            }

            uclPict.setCenter(dCenterX, dCenterY);

            uclPict.RangeRingFlg = bRingFlg;
            
            uclPict.SurveyCircleFlg = ckbRefSurveyPoint.Checked;

            //ロックのクリア
            fLockBtn(false, false);            

            uclPict.showRefineRing(Color.Empty);

            fLockBtn(true, false);
        }

        //サンプル測定範囲の枠描画
        private void fDrawMskSampleRange(bool enabled){
            //黒：サンプル測定範囲選択時の枠線色
            Color paintColor = Color.Empty;
            //赤：枠線四隅の色
            Color frameColor = Color.Empty;
            // An enabled range is drawn with a black dashed frame and red corner squares. A
            // disabled one uses gray for both.
            if (enabled){
                paintColor = Color.Black;
                frameColor = Color.Red;
            }
            else{
                paintColor = Color.Gray;
                frameColor = Color.Gray;
            }


            // The bitmap matches pbxMsk's size. The dashed frame is inset one pixel, and 4x4
            // squares fill the top-left and bottom-right corners. For a 100x50 box, the corners
            // are (1,1), (98,1), (98,48) and (1,48), and the squares start at (0,0) and (96,46).
            Bitmap bmp = new Bitmap(pbxMsk.Width, pbxMsk.Height);
            using (Graphics gr = Graphics.FromImage(bmp)){
                //パレット（線）の生成
                Pen pen = new Pen(paintColor, 1f);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                //ポイントの配列生成
                Point[] points = { new Point(1, 1),
                                   new Point(pbxMsk.Width - 2, 1),
                                   new Point(pbxMsk.Width - 2, pbxMsk.Height - 2),
                                   new Point(1, pbxMsk.Height - 2) };

                //多角形（破線）の描画
                gr.DrawPolygon(pen, points);


                //サンプル測定範囲　左上、右下の赤矩形パレット生成
                System.Drawing.SolidBrush fillPen = new System.Drawing.SolidBrush(frameColor);

                //サンプル測定範囲　左上の赤矩形
                gr.FillRectangle(fillPen, 0, 0, 4, 4);

                //サンプル測定範囲　右下の赤矩形
                gr.FillRectangle(fillPen, pbxMsk.Width - 4, pbxMsk.Height - 4, 4, 4);

                pen.Dispose();
                fillPen.Dispose();

                pen = null;
                fillPen = null;
            }

            // The previous image is disposed before the new bitmap is assigned. Assigning a new
            // Image to a PictureBox does not dispose the old one.
            if (pbxMsk.Image != null){
                pbxMsk.Image.Dispose();
                pbxMsk.Image = null;
            }

            pbxMsk.Image = bmp;

            // A full garbage collection is forced after each redraw.
            GC.Collect();
        }

        //Detector上のFILE TYPEコンボボックス選択により、cmbDetcName以下のコンボボックスを初期表示するメソッド
        private int fGetCmbIdxFileType(string id){
            // A linear search by Id that returns the first matching index. A null id, or no match,
            // gives -1.
            int idx = -1;
            if (id != null){
                for (int ii = 0; ii < CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType.Count; ii++){
                    string sId = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[ii].Id;
                    if (id.Equals(sId)){
                        idx = ii;
                        break;
                    }
                }
            }
            return idx;
        }

        private int fGetCmdIdxDecType(int iFileIdx, string sDecId){
            // Searches the detector types of the file type at iFileIdx. iFileIdx must be a valid
            // index, since it indexes FileType directly. A null sDecId, or no match, gives -1.
            int idx = -1;
            if (sDecId != null){
                for (int ii = 0; ii < CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[iFileIdx].DetectorType.Count; ii++){
                    clsDetectorType dInfo = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[iFileIdx].DetectorType[ii];
                    if (dInfo.Id.Equals(sDecId)){
                        idx = ii;
                        break;
                    }
                }
            }
            return idx;
        }

        //Detectorタブ内のcmbDetcNameボックス初期化
        private void fInitDetectorName(emSelectTab emSelect) {
            // Only emSelectTab.Detector maps to combo boxes. Any other value leaves both null, and
            // the method then does nothing.
            ComboBox cmbBoxFileType = null;
            ComboBox cmbBoxDectector = null;

            switch (emSelect){
                case emSelectTab.Detector:
                    cmbBoxFileType = cmbDetcName;
                    cmbBoxDectector = cmbDetcModel;
                    break;

                default:
                    break;
            }

            if (cmbBoxFileType != null){
                cmbBoxFileType.Items.Clear();
                cmbBoxFileType.Text = DEF_STR;

                cmbBoxFileType.Items.Clear();
                cmbBoxFileType.Text = DEF_STR;

                cmbBoxFileType.BeginUpdate();
                // Names are added in DETECTOR_INFO order, which the index lookups in
                // fLoadCmbDetector rely on. The selection is then cleared and the model combo
                // emptied.
                for (int ii = 0; ii < CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType.Count; ii++){
                    string sTmpName = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[ii].Name;

                    cmbBoxFileType.Items.Add(sTmpName);
                }
                cmbBoxFileType.EndUpdate();
                cmbBoxFileType.SelectedIndex = -1;

                if (cmbBoxDectector != null){
                    cmbBoxDectector.Items.Clear();
                    cmbBoxDectector.Text = DEF_STR;
                }
            }

            cmbBoxFileType = null;
            cmbBoxDectector = null;
        }

        //Detectorタブ内のcmbDetcModelボックス初期化
        private void fInitDetectorModel(int FileType){
            // The model combo is always emptied. It is refilled only for a FileType other than -1,
            // which must then be a valid index.
            cmbDetcModel.Items.Clear();
            cmbDetcModel.Text = DEF_STR;

            if (FileType != -1){
                clsGuiUtil.BeginUpdate(cmbDetcModel);
                for (int ii = 0; ii < CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[FileType].DetectorType.Count; ii++){
                    clsDetectorType dInfo = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[FileType].DetectorType[ii];
                    // Each item shows the name plus its size. For example, name A with 1024 by
                    // 1024 gives "A (1024x1024)". For custom types, the size is left off, so the
                    // item is just "A".
                    string sWidthHeight = " (" + dInfo.Width.ToString() + "x" + dInfo.Height.ToString() + ")";

                    string sDId = CLS_SETUP.CLS_CONF_PRC.getDetectorTypeId(dInfo.Id);
                    if (sDId.Equals(CLS_SETUP.CLS_CONF_PRC.CODE_CUSTOM)){
                        sWidthHeight = "";
                    }
                    string sTmpName = dInfo.Name + sWidthHeight;

                    cmbDetcModel.Items.Add(sTmpName);
                }
                clsGuiUtil.EndUpdate(cmbDetcModel);
            }
        }

        //Detectorタブ内のFILE TYPEボックス初期化
        private void fInitDetectorFileType(int iName){
            // Refills the file-type combo and also replaces m_sDetcImgExtension, which
            // fLoadCmbDetector later reads. A null result from getImgExtension becomes an empty
            // array, so the combo stays empty.
            cmbDetcFileType.Items.Clear();
            cmbDetcFileType.Text = DEF_STR;

            if (iName >= 0){
                clsGuiUtil.BeginUpdate(cmbDetcFileType);

                string sExtension = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[iName].ImgExtension;
                string[] arrExtension = null;
                m_sDetcImgExtension = CLS_SETUP.CLS_CONF_PRC.getImgExtension(sExtension) ?? new string[0];
               
                arrExtension = new string[m_sDetcImgExtension.Length];
                Array.Copy(m_sDetcImgExtension, arrExtension, m_sDetcImgExtension.Length);
                for (int ii = 0; ii < arrExtension.Length; ii++){
                    // Dots are removed only in the displayed text. m_sDetcImgExtension keeps the
                    // dotted form that the config extension is matched against.
                    string sTmpMode = arrExtension[ii].Replace(".", "");
                    cmbDetcFileType.Items.Add(sTmpMode);
                }
                clsGuiUtil.EndUpdate(cmbDetcFileType);
            }
        }
    }
}
