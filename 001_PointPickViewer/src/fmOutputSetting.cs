/*
 * Shows a small fixed dialog where the user chooses graph-image output, text-data output or both,
 * and reports the choice as a bit sum. The constructor builds two check boxes, both checked at
 * start, plus OK and Cancel buttons that Enter and Esc also trigger. After the dialog closes, the
 * caller reads OutputMode, which is computed from the check boxes at the moment it is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointPickViewer
{
    /// <summary>
    /// 3D出力の選択 (グラフ画像 / データ)
    /// </summary>
    public class fmOutputSetting : Form
    {
        /// <summary>
        /// 出力選択 (ビット値)
        /// </summary>
        [Flags]
        public enum emSelectMode
        {
            /// <summary>
            /// Each value is a separate bit, so the two can be OR-ed together and tested
            /// independently.
            /// </summary>
            Graph = 1,
            Data = 2
        }

        private CheckBox ckbGraph;
        private CheckBox ckbData;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 選択された出力 (emSelectMode のビット和)
        /// </summary>
        public int OutputMode
        {
            get
            {
                // With both boxes checked the result is 1 | 2 = 3, and with only Data checked it
                // is 2. If the user clears both boxes and still presses OK, the result is 0.
                int iMode = 0;
                if (ckbGraph.Checked) iMode |= (int)emSelectMode.Graph;
                if (ckbData.Checked) iMode |= (int)emSelectMode.Data;
                return iMode;
            }
        }

        public fmOutputSetting()
        {
            ckbGraph = new CheckBox();
            ckbGraph.Name = "ckbGraph";
            ckbGraph.Text = "Graph (image)";
            ckbGraph.Location = new Point(20, 15);
            ckbGraph.AutoSize = true;
            // Both boxes start checked, so OutputMode is 3 unless the user changes one of them.
            ckbGraph.Checked = true;

            ckbData = new CheckBox();
            ckbData.Name = "ckbData";
            ckbData.Text = "Data (text)";
            ckbData.Location = new Point(20, 40);
            ckbData.AutoSize = true;
            ckbData.Checked = true;

            btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(20, 75);
            btnOK.Size = new Size(75, 25);
            // Setting DialogResult makes a modal ShowDialog close and return OK without a click
            // handler; the Cancel button works the same way and returns Cancel.
            btnOK.DialogResult = DialogResult.OK;

            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(105, 75);
            btnCancel.Size = new Size(75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(ckbGraph);
            Controls.Add(ckbData);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(200, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
