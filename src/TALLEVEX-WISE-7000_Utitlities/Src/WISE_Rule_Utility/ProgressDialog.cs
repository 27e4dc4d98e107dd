/*
 * A progress window with no close box; its 'Please wait...' panel covers the file name and both
 * bars until hideWaitingPanel hides it.
 */
namespace WISERuleUtility {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ProgressDialog : Form {
        private Panel panelWaiting;
        private Label lblWaiting;
        private Label lblFileName;
        private ProgressBar pbFile;
        private ProgressBar pbTotal;

        public ProgressDialog() {
            InitializeComponent();
        }

        public void hideWaitingPanel() {
            panelWaiting.Visible = false;
        }

        /// <summary>
        /// The disk argument is ignored; only the name is shown.
        /// </summary>
        public void setFileNameInfo(string filename, int disk) {
            lblFileName.Text = filename;
        }

        /// <summary>
        /// Each Maximum is set before its Value, because a Value above the old Maximum would throw.
        /// </summary>
        public void setProgressInfo(int value, int max, int tValue, int tMax) {
            pbFile.Maximum = max;
            pbFile.Value = value;
            pbTotal.Maximum = tMax;
            pbTotal.Value = tValue;
        }

        private void InitializeComponent() {
            panelWaiting = new Panel();
            lblWaiting = new Label();
            lblFileName = new Label();
            pbFile = new ProgressBar();
            pbTotal = new ProgressBar();
            panelWaiting.SuspendLayout();
            SuspendLayout();
            //
            // panelWaiting
            //
            panelWaiting.Controls.Add(lblWaiting);
            panelWaiting.Dock = DockStyle.Fill;
            panelWaiting.Name = "panelWaiting";
            panelWaiting.TabIndex = 0;
            //
            // lblWaiting
            //
            lblWaiting.Dock = DockStyle.Fill;
            lblWaiting.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblWaiting.ForeColor = Color.Blue;
            lblWaiting.Name = "lblWaiting";
            lblWaiting.Text = "Please wait...";
            lblWaiting.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblFileName
            //
            lblFileName.Location = new Point(12, 12);
            lblFileName.Name = "lblFileName";
            lblFileName.Size = new Size(386, 25);
            lblFileName.TabIndex = 1;
            //
            // pbFile
            //
            pbFile.Location = new Point(12, 42);
            pbFile.Name = "pbFile";
            pbFile.Size = new Size(386, 25);
            pbFile.TabIndex = 2;
            //
            // pbTotal
            //
            pbTotal.Location = new Point(12, 77);
            pbTotal.Name = "pbTotal";
            pbTotal.Size = new Size(386, 25);
            pbTotal.TabIndex = 3;
            //
            // ProgressDialog
            //
            ClientSize = new Size(410, 114);
            Controls.Add(panelWaiting);
            Controls.Add(lblFileName);
            Controls.Add(pbFile);
            Controls.Add(pbTotal);
            ControlBox = false;
            Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "ProgressDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            panelWaiting.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
