/*
 * Show fills in the message and caption and keeps the owner and IP for btnReset_Click, which hides
 * the box and passes that IP to the owner's reset; OK only hides it.
 */
namespace WISERuleUtility {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class MsgDialog : Form {
        private MainForm mainForm;
        private string resetIp;

        private Label lblMessage;
        private Button btnReset;
        private Button btnOK;

        public MsgDialog() {
            InitializeComponent();
        }

        public void Show(string text) {
            // The null IP hides the reset button, which is the only path that uses the null owner.
            Show(null, text, "", null);
        }

        public void Show(MainForm owner, string text, string caption, string ip) {
            mainForm = owner;
            resetIp = ip;
            lblMessage.Text = text;
            Text = caption;
            //
            // an IP is handed in after an export: offer to reset the module so that it runs the new rules
            //
            btnReset.Visible = !String.IsNullOrEmpty(ip);
            // If the box is already visible, Show does nothing, and Activate brings it to the
            // front with the new text instead of opening a second window.
            Show();
            Activate();
        }

        private void btnReset_Click(object sender, EventArgs e) {
            Hide();
            mainForm.reset(resetIp);
        }

        private void btnOK_Click(object sender, EventArgs e) {
            Hide();
        }

        //
        // The one MsgDialog of MainForm is reused for every message: closing only hides it
        //
        private void MsgDialog_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent() {
            lblMessage = new Label();
            btnReset = new Button();
            btnOK = new Button();
            SuspendLayout();
            //
            // lblMessage
            //
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(386, 90);
            lblMessage.TabIndex = 0;
            //
            // btnReset
            //
            btnReset.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnReset.Location = new Point(108, 108);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(160, 36);
            btnReset.TabIndex = 2;
            btnReset.Text = "Reset Module";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler(btnReset_Click);
            //
            // btnOK
            //
            btnOK.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOK.Location = new Point(274, 108);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(124, 36);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // MsgDialog
            //
            AcceptButton = btnOK;
            ClientSize = new Size(410, 152);
            Controls.Add(lblMessage);
            Controls.Add(btnReset);
            Controls.Add(btnOK);
            Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MsgDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += new FormClosingEventHandler(MsgDialog_FormClosing);
            ResumeLayout(false);
        }
    }
}
