/*
 * Static helpers for a Windows Forms screen. They switch redraw off and on around bulk updates,
 * restyle controls on focus and drag events, rebuild grid rows and columns, and right-align count
 * labels. They also open file, folder and save dialogs and bring forms to the front. The
 * event-handler methods take the usual sender and event-args pair so they can be wired straight to
 * control events, while the other methods take the control to act on. Several methods share the
 * private "---" placeholder: the label setters write it for the default state, and
 * checkFacilityColEntry treats it as no selection. Native user32 calls supply redraw control
 * through SendMessage and window dragging through SetCapture and ReleaseCapture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace clsImgAggrPrj
{
    /// <summary>
    /// ≪GUI≫情報クラス
    /// </summary>
    public class clsGuiUtil
    {

        //// ********************************
        //// ウィンドウ・プロセスメッセージ定義
        //// ********************************

        // マクロ定義
        const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// System command value used by movePanel, which adds 2 to it before sending it as the
        /// WM_SYSCOMMAND wParam.
        /// </summary>
        const int SC_MOVE = 0xF010;
        const int SC_SIZE = 0xF000;

        // Windwsメッセージ
        public const int WM_SETREDRAW = 0x000B;        // ウィンドウの描画状態の設定


        //// ********************************
        //// 定義
        //// ********************************
        //--------------------------------------------------
        //  定義
        //--------------------------------------------------
        private const string DEF_STR = "---";


        //// ********************************
        //// DLLインポート
        //// ********************************
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary> 
        /// キャプチャの設定
        /// </summary> 
        /// <param name="hWnd"></param> 
        /// <returns></returns> 
        [DllImport("User32.dll")] 
        public static extern bool SetCapture(IntPtr hWnd);

        /// <summary> 
        /// キャプチャの開放
        /// </summary> 
        /// <returns></returns> 
        [DllImport("user32.dll")] 
        public static extern bool ReleaseCapture();


        //// ********************************
        //// 外部メソッド
        //// ********************************

        /// <summary>
        /// 図面描画OFF
        /// </summary>
        /// <param name="control"></param>
        public static void BeginUpdate(Control control)
        {
            // A wParam of 0 tells the window to stop redrawing, so changes made before EndUpdate
            // do not flicker. Each call should be paired with EndUpdate, or the control is not
            // repainted.
            SendMessage(control.Handle, WM_SETREDRAW, 0, 0);
        }

        /// <summary>
        /// 図面描画ON
        /// </summary>
        /// <param name="control"></param>
        public static void EndUpdate(Control control)
        {
            // A wParam of 1 turns drawing back on, but that alone does not repaint what changed
            // while drawing was off, which is why Refresh follows.
            SendMessage(control.Handle, WM_SETREDRAW, 1, 0);
            control.Refresh();      // 全て再描画する場合
        }


        /// <summary>
        /// コントロールへの入力制御(更新)
        /// Enter : 背景色変更
        /// </summary>
        public static void control_Enter(object sender, EventArgs e)
        {
            // Wired to a control's Enter event; the cast throws if the sender is not a Control. It
            // pairs with control_Leave, which puts back the standard window colour.
            Control ctrlD = (Control)sender;
            ctrlD.BackColor = Color.LemonChiffon;
        }

        /// <summary>
        /// コントロールへの入力制御(更新)
        /// Leave : 背景色変更
        /// </summary>
        public static void control_Leave(object sender, EventArgs e)
        {
            Control ctrlD = (Control)sender;
            ctrlD.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// コントロールへの入力制御(更新)
        /// DragEnter : ドラッグ有無
        /// </summary>
        public static void control_DragEnter(object sender, DragEventArgs e)
        {
            // Only file-list drags get the Copy effect and anything else gets None, so the pointer
            // shows no-drop and DragDrop is not raised for other data.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// DataGridViewへの入力制御(更新)
        /// Leave : 全cellの選択解除
        /// </summary>
        public static void dgv_Leave(object sender, EventArgs e)
        {
            // Clears the selection when focus leaves, so the grid does not keep a highlighted
            // cell.
            DataGridView dgvD = (DataGridView)sender;

            dgv_ClearSelection(dgvD);
        }

        /// <summary>
        /// DataGridViewへの入力制御(更新)
        /// DragEnter : ドラッグ中マウスポインタ保持
        /// </summary>
        public static void dgv_DragEnter(object sender, DragEventArgs e)
        {
            // All effects are allowed whatever the dragged data is, so the pointer keeps a drop
            // cursor over the grid.
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// NumericTextBoxへの入力制御(更新)
        /// Leave : 空文字を除去
        /// </summary>
        public static void ntb_Leave(object sender, EventArgs e)
        {
            // The cast requires a NumericUpDown sender.
            NumericUpDown ntb = (NumericUpDown)sender;
            String sVal = ntb.Text;

            // A blank or whitespace-only entry is replaced by the text of the current Value; e.g.
            // with Value 5 and the box emptied, leaving it shows "5" again instead of nothing.
            if (sVal.Trim().Length == 0)
            {
                ntb.Text = ntb.Value.ToString();
            }

            // 置き換わっているのでコントロールのLeaveメソッドは処理できない
            // 対応メソッドは以下
            control_Leave(sender, e);
        }


        /// <summary>
        /// パネルの移動
        /// </summary>
        public static void movePanel(IntPtr pPnlHandle)
        {
            // Capture is taken on the panel and released at once, so no control still holds the
            // mouse when the move command is sent.
            SetCapture(pPnlHandle);
            ReleaseCapture();

            // Sends the move system command (SC_MOVE plus 2 as wParam) to the handle, so the
            // window manager carries out the move rather than this code.
            SendMessage(pPnlHandle, WM_SYSCOMMAND, SC_MOVE + 2, 0);
        }


        /// <summary>
        /// ラベル距離設定(右よせ)
        /// 文字数は動的に決まる為、右らしくみえるよう
        /// </summary>
        /// <param name="lbl">   :　ラベル          </param>
        /// <param name="iRight" :　ラベルの右座標  </param>
        public static void lblAlighRight_SetLeft(Label lbl, string sText, int iRight)
        {
            // Text is set first so that, when the label sizes itself to its text, Width already
            // reflects the new text. E.g. iRight 200 and a width of 60 give Left 140, keeping the
            // right edge fixed as the text length changes.
            lbl.Text = sText;
            lbl.Left = iRight - lbl.Width;
        }


        /// <summary>
        /// 選択解除
        /// </summary>
        public static void dgv_ClearSelection(DataGridView dgv)
        {
            // A null grid is ignored.
            if (dgv != null)
            {
                dgv.ClearSelection();           // 選択解除
                // ClearSelection alone leaves a current cell set; clearing CurrentCell as well
                // leaves the grid with no current position.
                dgv.CurrentCell = null;         // 選択位置も解除
            }
        }


        /// <summary>
        /// Gridの削除
        /// </summary>
        /// <param name="dg">      :　Gridオブジェクト        </param>
        public static void dgv_Clear(DataGridView dg)
        {
            // ファイルリスト削除
            if (dg != null)
            {
                if (dg.Rows.Count > 0)
                {
                    // Rows are removed from the last index down, so each RemoveAt index stays
                    // valid while the count shrinks; with 3 rows it removes indexes 2, 1, then 0.
                    for (int i = (dg.Rows.Count - 1); i >= 0; i--)
                    {
                        dg.Rows.RemoveAt(i);
                    }
                }
            }
        }


        /// <summary>
        /// コンボボックスのデータ追加 
        /// </summary>
        /// <param name="arrItems">    : コンボボックスデータ    </param>
        /// <param name="iColIdx">     : 追加コンボボックス位置  </param>
        /// <param name="sColHeader">  : コンボボックスタイトル  </param>
        /// <param name="iColWidth">   : コンボボックス幅        </param>
        /// <returns>無し</returns>
        public static void dgv_setCmbItem(DataGridView dgv, string[] arrItems, 
            int iColIdx, string sColHeader, int iColWidth, 
            System.Drawing.Color clrDefBack)
        {
            //表（DataGridView）にComboBox列追加
            DataGridViewComboBoxColumn cmbCol = null;

            // Builds the replacement column, then removes the column at iColIdx and inserts the
            // new one at the same index, so the column count and the other positions stay
            // unchanged. iColIdx must name an existing column, or RemoveAt throws.
            cmbCol = getDgvCmbColumn(arrItems, sColHeader, iColWidth, clrDefBack);

            // 既存列を削除して
            dgv.Columns.RemoveAt(iColIdx);

            // 目的個所へ挿入
            dgv.Columns.Insert(iColIdx, cmbCol);

            return;
        }


        /// <summary>
        /// コンボボックス列の生成
        /// </summary>
        /// <param name="arrItems">    : コンボボックスデータ    </param>
        /// <param name="sColHeader">  : コンボボックスタイトル  </param>
        /// <param name="iColWidth">   : コンボボックス幅        </param>
        /// <returns>コンボボックス列</returns>
        private static DataGridViewComboBoxColumn getDgvCmbColumn(string[] arrItems, 
            string sColHeader, int iColWidth, 
            System.Drawing.Color clrBack)
        {
            DataGridViewComboBoxColumn cmbColumn = new DataGridViewComboBoxColumn();
            // An empty array gives a column with no choices.
            if (arrItems.Length > 0)
            {
                for (int i = 0; i < arrItems.Length; i++)
                {
                    cmbColumn.Items.Add(arrItems[i]);
                }
            }

            // The same text is used for Name, HeaderText and DataPropertyName, so in a data-bound
            // grid the column binds to the member of that name.
            cmbColumn.Name = sColHeader;
            cmbColumn.Width = iColWidth;
            cmbColumn.HeaderText = sColHeader;
            // ComboBox style with DisplayStyleForCurrentCellOnly false draws the drop-down on
            // every row, not only on the current one.
            cmbColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            cmbColumn.DisplayStyleForCurrentCellOnly = false;
            cmbColumn.FlatStyle = FlatStyle.Flat;
            cmbColumn.DefaultCellStyle.BackColor = clrBack;
            cmbColumn.DataPropertyName = sColHeader;
            cmbColumn.ReadOnly = false;
            // Users cannot drag the column edge, so iColWidth stays the width.
            cmbColumn.Resizable = DataGridViewTriState.False;

            return cmbColumn;
        }


        /// <summary>
        ///　データ有無により、背景方にcell書式色を適用する。
        /// </summary>
        /// <returns>無し</returns>
        public static void dgv_setBackColorToValue(DataGridViewCell dgc, 
            System.Drawing.Color clrValue, System.Drawing.Color clrNonVal)
        {
            string sVal = "";
            // A null Value is treated as empty text. Null or "" gives clrNonVal, while "0" gives
            // clrValue, since only the string length is tested.
            if (dgc.Value != null)
            {
                sVal = dgc.Value.ToString();
            }
            System.Drawing.Color clrCell = clrNonVal;

            if (sVal.Length > 0)
            {
                clrCell = clrValue;
            }

            dgc.Style.BackColor = clrCell;
        }

        /// <summary>
        ///　対象行の有効状態により、背景方にcell書式色を適用する。
        /// </summary>
        public static void dgv_setBackColorToEnabled(DataGridViewCell dgc, bool bEnabled,
            System.Drawing.Color clrEnabled, System.Drawing.Color clrNotEnabled)
        {
            // True selects clrEnabled and false selects clrNotEnabled; only this cell's own style
            // changes.
            System.Drawing.Color clrCell = clrNotEnabled;
            if (bEnabled)
            {
                clrCell = clrEnabled;
            }

            dgc.Style.BackColor = clrCell;
        }


        /// <summary>
        /// ラベルFile数設定 
        /// </summary>
        /// <param name="lbl">   :　ラベル          </param>
        /// <param name="dNum" > : 書込内容          </param>
        public static void lblFileNum_SetText(Label lbl, int iFileNum, bool initFlag = false)
        {
            // When initFlag is true the placeholder "---" is shown and iFileNum is ignored.
            string sText = DEF_STR;

            if (!initFlag)
            {
                // Formatting of the count is left to clsCommonUtil.getFileNumStr.
                sText = clsCommonUtil.getFileNumStr(iFileNum);
            }

            lbl.Text = sText;
        }

        /// <summary>
        /// ラベルFile数設定 
        /// </summary>
        /// <param name="lbl">   :　ラベル          </param>
        /// <param name="dNum" > : 書込内容          </param>
        public static void lblFileNum_SetText(Label lbl, int iLeftEnd, int iFileNum, bool bDef)
        {
            // Sets the text first, then places the label so its right edge sits at iLeftEnd; e.g.
            // iLeftEnd 300 with a 45-pixel-wide label gives Left 255.
            lblFileNum_SetText(lbl, iFileNum, bDef);
            lbl.Left = iLeftEnd - lbl.Width;
        }

        /// <summary>
        /// ラベルFile数設定 
        /// </summary>
        /// <param name="lbl">   :　ラベル          </param>
        /// <param name="dNum" > : 書込内容          </param>
        public static void lblFileNum_SetText(Label lbl, Control ctrlLeftEnd, int iFileNum, bool bDef = false)
        {
            // The right edge of ctrlLeftEnd becomes the label's right edge, e.g. Left 10 and Width
            // 80 give 90. The call then chains through the int overload to the text setter.
            int iLeftEnd = ctrlLeftEnd.Left + ctrlLeftEnd.Width;
            lblFileNum_SetText(lbl, iLeftEnd, iFileNum, bDef);

        }


        /// <summary>
        /// リストボックスへの表示 
        /// ファイル名の表示
        /// </summary>
        /// <param name="lbl">   :　リストボックスオブジェクト  </param>
        /// <param name="bPath"> : false:ファイル名のみ、true:フルパス表示  </param>
        /// <param name="arrFile"> : 格納対象リスト            </param>
        public static void lstFile_SetItem(ListBox lst, string[] arrFile, bool bPath)
        {
            // The list is cleared even when arrFile is null, so a null array leaves it empty.
            lst.Items.Clear();      // 初期化

            if (arrFile != null)
            {
                string sFile = "";
                for (int i = 0; i < arrFile.Length; i++)
                {
                    sFile = arrFile[i];
                    // Without bPath, each entry is shown as clsCommonUtil.getFileName returns it;
                    // the order follows arrFile.
                    if (!bPath)
                    {
                        sFile = clsCommonUtil.getFileName(sFile);
                    }
                    lst.Items.Add(sFile);
                }
            }
        }


        /// <summary>
        /// 機種と列対象欠損チェック
        /// </summary>
        public static bool checkFacilityColEntry(System.Windows.Forms.ComboBox cmbFacility, 
            ComboBox cmbColI0,ComboBox cmbColI1, ref string retErr)
        {
            // Returns false if anything is missing and appends one line per problem to retErr,
            // which is reset here.
            bool ret = true;
            retErr = "";

            string sFcility = "";
            string sColI0 = "";
            string sColI1 = "";

            // A SelectedIndex of -1 means no choice was made, so the string stays empty.
            if (cmbFacility.SelectedIndex != -1)
            {
                sFcility = cmbFacility.SelectedItem.ToString();
            }
            if (cmbColI0.SelectedIndex != -1)
            {
                sColI0 = cmbColI0.SelectedItem.ToString();
            }
            if (cmbColI1.SelectedIndex != -1)
            {
                sColI1 = cmbColI1.SelectedItem.ToString();
            }

            // Empty text and the "---" placeholder both count as not selected.
            if (sFcility.Length == 0 || sFcility.Equals(DEF_STR))
            {
                ret = false;
                retErr += "- Please select the facility.\r\n";
            }

            // Both column checks are gathered into one message line. With neither selected, retErr
            // gets "- Please select the col target.[I0, I1]"; with only I1 missing it ends in
            // "[I1]".
            bool bColErr = false;
            string sRetErr = "";
            if (sColI0.Length == 0 || sColI0.Equals(DEF_STR))
            {
                bColErr = true;
                sRetErr = "I0";
            }

            if (sColI1.Length == 0 || sColI1.Equals(DEF_STR))
            {
                bColErr = true;
                if (sRetErr.Length > 0)
                {
                    sRetErr += ", ";
                }
                sRetErr += "I1";
            }
            if (bColErr)
            {
                retErr += "- Please select the col target.[" + sRetErr + "]\r\n";
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// 処理キャンセル判定 
        /// </summary>
        public static bool checkRunProcCancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            // Returns true when the work may continue. When cancellation is pending, it sets
            // e.Cancel so the worker's completion reports Cancelled, and returns false so the
            // DoWork loop can stop.
            bool ret = false;

            // ユーザー操作のキャンセル処理
            if (bw.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                ret = true;
            }

            return ret;
        }


        /// <summary>
        /// ファイル選択ダイアログ表示
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="path"></param>
        /// <param name="retFiles"></param>
        /// <param name="retErr"></param>
        public static bool selectFileMulti(string filter, string path, 
            ref string[] retFiles, ref string retErr)
        {
            OpenFileDialog dlg1 = new OpenFileDialog();
            // retErr is cleared, but retFiles is assigned only when the user confirms, so on
            // cancel or error it keeps the caller's value.
            retErr = "";
            bool ret = false;


            try
            {
                dlg1.Filter = filter;
                dlg1.Title = "select the file.";
                dlg1.Multiselect = true;
                // An empty path keeps the dialog's default starting folder. A null path throws
                // here and is caught below, giving false with the message in retErr.
                if (path.Length > 0)
                {
                    dlg1.InitialDirectory = path; //最初のYカウンターデータのパス
                }
                // The dialog refuses names of files or folders that do not exist.
                dlg1.CheckFileExists = true;
                dlg1.CheckPathExists = true;

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    ret = true;
                    retFiles = dlg1.FileNames;        //ファイル取得
                }
            }
            catch (Exception ex)
            {
                // Any exception from the setup or the dialog is reported through retErr instead of
                // being thrown.
                retErr = ex.Message;
                ret = false;
            }
            finally
            {
                // リソースを解放する
                if (dlg1 != null)
                {
                    // Disposed in finally, so the dialog is freed whether it returned OK, was
                    // cancelled or failed.
                    dlg1.Dispose();
                    dlg1 = null;
                }
            }

            return ret;
        }


        /// <summary>
        /// ファイル選択ダイアログ表示
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="path"></param>
        /// <param name="retFile"></param>
        /// <param name="retErr"></param>
        public static bool selectFileOne(string filter, string path, 
            ref string retFile, ref string retErr)
        {
            bool ret = false;
            retErr = "";
            // Both outputs are reset first, so on cancel the caller gets an empty file name and
            // false.
            retFile = "";

            OpenFileDialog dlgFile = new OpenFileDialog();
            try
            {
                // Unlike selectFileMulti, the path is assigned even when it is empty.
                dlgFile.InitialDirectory = path;    // 最初のファイルを指定（フォルダ）
                dlgFile.Filter = filter;
                dlgFile.Title = "Select the file.";
                dlgFile.Multiselect = false;    // 複数指定禁止
                dlgFile.CheckFileExists = true;
                dlgFile.CheckPathExists = true;

                if (dlgFile.ShowDialog() == DialogResult.OK)
                {
                    retFile = dlgFile.FileName;
                    ret = true;
                }

            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                ret = false;
            }
            finally
            {
                // リソースを解放する
                if (dlgFile != null)
                {
                    dlgFile.Dispose();
                    dlgFile = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// フォルダ選択ダイアログ表示
        /// </summary>
        /// <param name="sInit"></param>
        /// <param name="retPath"></param>
        public static void selectFolder(string sInit, ref string retPath)
        {
            // retPath starts as sInit, so a cancelled dialog hands back the initial folder
            // unchanged.
            retPath = sInit;

            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.SelectedPath = sInit;     // フォルダ指定


            folderDlg.Description = "Select the data folder.";
            folderDlg.ShowNewFolderButton = true;

            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                retPath = folderDlg.SelectedPath;    //ファイル取得
            }

            folderDlg.Dispose();
            folderDlg = null;
        }


        /// <summary>
        /// 保存先ファイル特定
        /// </summary>
        /// <param name="defext"></param>
        /// <param name="path"></param>
        public static string getSaveFile(string filter, string defext, string title,
            string defDir = "", string initfile = "")
        {
            // Returns an empty string when the user cancels, so callers test for "" rather than
            // null.
            string sRetFile = "";

            SaveFileDialog sfd = new SaveFileDialog();

            //デフォルトの拡張子を設定する
            sfd.DefaultExt = defext;

            //ファイル名に拡張子を付加するか
            sfd.AddExtension = true;

            //ダイアログボックスを閉じる前に現在のディレクトリを復元するか
            sfd.RestoreDirectory = true;

            //フィルタを設定する
            sfd.Filter = filter;

            //フィルタインデックス
            sfd.FilterIndex = 1;

            //参照ディレクトリ
            sfd.InitialDirectory = defDir;

            //ファイル名,　初期化
            sfd.FileName = initfile;

            //タイトルを設定する
            sfd.Title = title;

            //ダイアログを表示する
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // With AddExtension and DefaultExt set, a name typed without an extension comes
                // back with defext appended.
                sRetFile = sfd.FileName;
            }

            sfd.Dispose();
            sfd = null;

            //最終ファイル名を返す
            return sRetFile;
        }


        /// <summary>
        /// 線吸収係数ラベル 設定
        /// </summary>
        /// <param name="lbl">   :　ラベル         </param>
        /// <param name="emMode" > : 書込内容         </param>
        public static void lblConversionFactorFlg_setText(Label lbl, emAbsBaseType emMode)
        {
            // The label shows the enum member's name and is hidden only for emAbsBaseType.None;
            // the text is still set while hidden.
            bool bVisible = true;
            if (emMode.Equals(emAbsBaseType.None))
            {
                bVisible = false;
            }
            string sText = emMode.ToString();

            lbl.Text = sText;
            lblConversionFactorFlg_setVisible(lbl,bVisible);
        }

        /// <summary>
        /// Kept separate so callers can show or hide the label without changing its text.
        /// </summary>
        public static void lblConversionFactorFlg_setVisible(Label lbl, bool bVisible)
        {
            lbl.Visible = bVisible;
        }



        /// <summary>
        /// ラベルの定義値設定  (_Double)
        /// </summary>
        /// <param name="lbl">   :　ラベル          </param>
        /// <param name="sFormat" > : フォーマット(e)Exp    例0.0e00      </param>
        public static void lbl_SetTextDouble(Label lbl, double dValue, string sFormat, bool bDef = false)
        {
            // With bDef set, the placeholder "---" is shown and dValue is ignored. Otherwise
            // dValue uses the custom format; e.g. 1234 with "0.0e00" gives "1.2e03" in a culture
            // that uses a dot.
            string sText = DEF_STR;

            if (!bDef)
            {
                sText = dValue.ToString(sFormat);
            }

            lbl.Text = sText;
        }


        /// <summary>
        /// ファイル取得リストからコンボボックス用配列生成 
        /// </summary>
        /// <param name="arrCounterFile">    : ファイルが格納された配列    </param>
        /// <returns>コンボボックスに使用する文字列配列</returns>
        public static string[] getCounterCmbItemArr(string[] arrCounterFile)
        {
            // Only the array's length is used. Each entry comes from
            // clsCommonUtil.getDisitNumPadding with the 1-based index, "0" and 2, so three files
            // give entries for indexes 1, 2 and 3.
            List<string> arrDigit = new List<string>();
            arrDigit.Clear();
            for(int idx = 0; idx < arrCounterFile.Length; idx ++)
            {
                string sDigit = clsCommonUtil.getDisitNumPadding((idx+1).ToString(), "0", 2);
                arrDigit.Add(sDigit);
            }

            return arrDigit.ToArray();

        }


        /// <summary>
        /// ラジオボタンの選択に応じたコンポーネントの活性／非活性
        /// </summary>
        /// <param name="rdb">   :　ラジオボタン      </param>
        /// <param name="ctrl" > : 制御対象コンポーネント  </param>
        public static void rdb_CheckedChanged(RadioButton rdb, Control ctrl)
        {
            // A null target is ignored; otherwise Enabled follows Checked, so one call serves both
            // checking and unchecking.
            if (ctrl != null)
            {
                if (rdb.Checked == true)
                {
                    ctrl.Enabled = true;
                }
                else
                {
                    ctrl.Enabled = false;
                }
            }
        }


        /// <summary>
        /// ボタンオブジェクトの疑似活性化
        /// </summary>
        /// <param name="btn">   :　ボタン  </param>
        /// <param name="bActive" > : 活性判定  </param>
        public static void btn_SetActive(Button btn, bool bActive)
        {
            // Only the colours change and Enabled is left as it is, so an "inactive" button still
            // raises Click. Active is Tomato with white text; inactive is Transparent with black
            // text.
            System.Drawing.Color clrBack = System.Drawing.Color.Empty;
            System.Drawing.Color clrFore = System.Drawing.Color.Empty;

            System.Drawing.Color clrA = System.Drawing.Color.Tomato;
            System.Drawing.Color clrNull = System.Drawing.Color.Transparent;
            System.Drawing.Color clrW = System.Drawing.Color.White;
            System.Drawing.Color clrB = System.Drawing.Color.Black;


            if (bActive)
            {
                clrBack = clrA;
                clrFore = clrW;
            }
            else
            {
                clrBack = clrNull;
                clrFore = clrB;
            }

            btn.BackColor = clrBack;
            btn.ForeColor = clrFore;
        }


        /// <summary>
        /// IntPtrからのForm取得
        /// </summary>
        /// <param name="hWnd">   :　IntPtr　</param>
        public static Form getForm(IntPtr hWnd)
        {
            // Returns the first open form whose Handle equals hWnd, or null when none does.
            // Reading Handle creates a window handle for a form that has none yet.
            Form ret = null;
            foreach (Form frm in Application.OpenForms)
            {
                if (hWnd.Equals(frm.Handle))
                {
                    ret = frm;
                    break;
                }
            }

            return ret;
        }


        /// <summary>
        /// 指定軸の最前面表示 
        /// </summary>
        /// <param name="hWnd">   :　IntPtr　</param>
        public static void activeForm(IntPtr hWnd)
        {
            // Every open form has TopMost cleared, the target included. The loop does not stop
            // early, so the last form matching hWnd is the one kept.
            Form frmActive = null;
            foreach (Form frm in Application.OpenForms)
            {
                if (hWnd.Equals(frm.Handle))
                {
                    frmActive = frm;
                }
                frm.TopMost = false;
            }

            if (frmActive != null)
            {
                // A minimized form is restored first so that Activate has a visible window to
                // bring forward.
                if (frmActive.WindowState == FormWindowState.Minimized)
                {
                    frmActive.WindowState = FormWindowState.Normal;
                }
                frmActive.Activate();
                // Setting TopMost on and then off raises the form above other windows without
                // leaving it pinned on top.
                frmActive.TopMost = true;
                frmActive.TopMost = false;

                frmActive = null;
            }
        }


        /// <summary>
        /// クリップボードデータの取得
        /// (完全一次元)
        /// </summary>
        /// <returns>クリップボードデータ格納配列</returns>
        public static string[] getClipboardTextSingle()
        {
            // Returns an empty array when the clipboard holds no text or only an empty string.
            List<string> arrText = new List<string>();
            arrText.Clear();
            if (System.Windows.Forms.Clipboard.ContainsText() == true)
            {
                string sClipTxt = System.Windows.Forms.Clipboard.GetText();

                if (sClipTxt.Length > 0)
                {
                    // Text is split into lines on CRLF, then each line on tabs, and every cell is
                    // added in reading order. E.g. "a", tab, "b", CRLF, "c" gives a, b, c. A
                    // trailing CRLF adds one empty string at the end, and lines separated by a
                    // bare LF are not split.
                    string[] arrTxtLine = sClipTxt.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    string[] arrTxt;
                    
                    foreach (string s1 in arrTxtLine)
                    {
                        arrTxt = s1.Split(new string[] { "\t" }, StringSplitOptions.None);
                        foreach (string s2 in arrTxt)
                        {
                            arrText.Add(s2);
                        }
                    }
                }

            }

            return arrText.ToArray();
        }


        /// <summary>
        /// ファイルのドラッグドロップ : テキストBox
        /// （拡張子判定により、処理分岐）
        /// </summary>
        /// <param name="txt">     :　テキストボックス      </param>
        /// <param name="sFileName" > : 対象ドロップファイル</param>   
        /// <param name="sExt" > :    判定拡張子</param>   
        public static void txtFile_DragDrop(TextBox txt, string[] sFileName, string sExt)
        {
            // Only a drop of exactly one file is taken. More files, or a file that fails
            // clsCommonUtil.checkFileExtension against sExt, leave the text unchanged.
            if (sFileName.Length == 1)
            {
                // 拡張子判定
                if (clsCommonUtil.checkFileExtension(sFileName[0], sExt))
                {
                    // Surrounding whitespace is trimmed before the name is shown.
                    txt.Text = sFileName[0].Trim();
                }
            }
        }


        /// <summary>
        /// パスのドラッグドロップ : テキストBox
        /// </summary>
        /// <param name="txt">     :　テキストボックス      </param>
        /// <param name="sFileDir" > : 対象ドロップフォルダ</param>   
        public static void txtDir_DragDrop(TextBox txt, string[] sFileDir)
        {
            // Only a single dropped entry is accepted, and it is written only when
            // clsCommonUtil.checkEntryPath returns true.
            if (sFileDir.Length == 1)
            {
                string sJudge = "";
                // パス判定
                if (clsCommonUtil.checkEntryPath(sFileDir[0], ref sJudge))
                {
                    txt.Text = sFileDir[0].Trim();
                }
            }
        }

    }
    
}
