/*
 * A fixed-size About box: its labels show the version and build date only after SetVersionDate,
 * and when shown with ShowDialog its OK button closes it as DialogResult.OK.
 */
namespace WISERuleUtility {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class AboutDialog : Form {
        private Label lblName;
        private Label lblVersion;
        private Label lblBuildDate;
        private Button btnOK;

        public AboutDialog() {
            InitializeComponent();
        }

        public void SetVersionDate(string version, string date) {
            lblVersion.Text = "Version: " + version;
            lblBuildDate.Text = "Build Date: " + date;
        }

        private void InitializeComponent() {
            lblName = new Label();
            lblVersion = new Label();
            lblBuildDate = new Label();
            btnOK = new Button();
            SuspendLayout();
            //
            // lblName
            //
            lblName.AutoSize = true;
            lblName.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblName.ForeColor = Color.Blue;
            lblName.Location = new Point(12, 12);
            lblName.Name = "lblName";
            lblName.Text = "TALLEVEX-WISE-7000 Rule Utility";
            //
            // lblVersion
            //
            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(14, 50);
            lblVersion.Name = "lblVersion";
            //
            // lblBuildDate
            //
            lblBuildDate.AutoSize = true;
            lblBuildDate.Location = new Point(14, 78);
            lblBuildDate.Name = "lblBuildDate";
            //
            // btnOK
            //
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOK.Location = new Point(274, 108);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(124, 36);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            //
            // AboutDialog
            //
            AcceptButton = btnOK;
            ClientSize = new Size(410, 152);
            Controls.Add(lblName);
            Controls.Add(lblVersion);
            Controls.Add(lblBuildDate);
            Controls.Add(btnOK);
            Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
