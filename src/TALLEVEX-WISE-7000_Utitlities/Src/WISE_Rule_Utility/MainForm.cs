/*
 * A Windows Forms tool that copies two rule files, rules.ini and channel.ini, between a local
 * folder and a networked module. Import pings the module, downloads both files over HTTP into a
 * per-IP subfolder and stops at the first failed file. Export first sends a delete command over
 * TCP port 10000, then runs 7188e.exe once per file and reads its standard output to drive a
 * ProgressDialog through the two callback delegates. The combo box picks the operation, and btnDo
 * dispatches to the matching handler. Modbus TCP helpers share the stream, header and request-echo
 * fields to read a firmware version, and further helpers look up a MAC address by ARP or send a
 * reset command.
 */
namespace WISERuleUtility {
    using System;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Net;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Net.Sockets;
    using System.Net.NetworkInformation;

    public class MainForm : Form {
        /// <summary>
        /// Signature of the progress dialog's file-name setter; the upload always passes 0 as the
        /// second argument.
        /// </summary>
        public delegate void InformDownloadFileNameDelegate(string filename, int disk);
        /// <summary>
        /// The first pair is block progress within the current file, and the second pair is the
        /// file index and file count.
        /// </summary>
        public delegate void InformProgressDelegate(int value, int max, int tValue, int tMax);


        /// <summary>
        /// Upload_WISE_Rule adds handlers on every call and then invokes the delegates directly, so
        /// they are non-null from that point on.
        /// </summary>
        public InformDownloadFileNameDelegate fileNameCallBack;
        public InformProgressDelegate progressCallBack;

        string _version = "1.0";
        string _buildDate = "2012/10";

        /// <summary>
        /// A single message dialog that is reused for every status and error message on this form.
        /// </summary>
        public MsgDialog MsgBox = new MsgDialog();

        /// <summary>
        /// Shared between MTCP_GetFirmwareVer, which opens it, and ModbusTCP, which writes and
        /// reads it, so it must be connected before ModbusTCP runs.
        /// </summary>
        private Stream ModbusStream;

        private System.ComponentModel.IContainer components = null;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private TextBox tbRSIp;
        private Label label4;
        private TextBox tbRSpath;
        private Button btnSelectDir;
        private ComboBox cbAction;
        private Panel panelIP;
        private Panel panelDirPath;
        private Button btnDo;
        private Button btnAbout;
        private Label label3;

        public MainForm() {
            InitializeComponent();
            //
            // Set MsgDialog as child window of MainForm
            //
            MsgBox.Owner = this;
            MsgBox.Visible = false;
            MsgBox.TopMost = true;
            // Setting the index raises cbAction_SelectedIndexChanged, which sets btnDo's label and
            // position. It therefore has to run after InitializeComponent has wired that handler.
            cbAction.SelectedIndex = 0;

            //
            //disable the Maximize Buttom of the Form
            //
            MaximizeBox = false;

        }

        public void reset(string ip) {
            // The command is sent fire-and-forget: no reply is read, and failures surface only as
            // a message box.
            sendCmdThruTcp("33reset\r", ip);
        }

        /// <summary>
        /// Opens a fresh connection to port 10000, writes the command as ASCII and closes it. It
        /// returns true only if connect and write both succeed, and any exception is shown and
        /// turns into false.
        /// </summary>
        private bool sendCmdThruTcp(string cmd, string ipString) {
            bool result = false;
            int port = 10000;
            try {
                TcpClient tc = new TcpClient();
                tc.Connect(ipString, port);
                NetworkStream ns = tc.GetStream();
                ASCIIEncoding enc = new ASCIIEncoding();
                Byte[] writeBuffer = enc.GetBytes(cmd);

                ns.Write(writeBuffer, 0, writeBuffer.Length);
                tc.Close();
                result = true;
            } catch (Exception ex) {
                MsgBox.Show(ex.Message);
            }

            return result;
        }

        // 判斷是否能接上Host
        static bool IsHostAccessible(string hostNameOrAddress) {
            Ping ping = new Ping();

            try {
                // A reply other than Success, or any exception such as an unresolvable name,
                // counts as unreachable within the one-second timeout.
                PingReply reply = ping.Send(hostNameOrAddress, PING_TIMEOUT);
                return reply.Status == IPStatus.Success;
            } catch {
                return false;
            }
        }


        private const int PING_TIMEOUT = 1000;
        private const int UDP_SEARCH_TIMEOUT = 1000;


        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref uint PhyAddrLen);

        /// <summary>
        /// Resolves the host, asks Windows for the ARP entry of its first address and formats the
        /// six bytes as lowercase hex pairs joined by colons. For example, bytes 0A FF 00 ...
        /// become "0a:ff:00:...". It returns null when the user cancels either failure prompt or
        /// when an exception occurs.
        /// </summary>
        private string GetMacAddress(string ip, short mode) {
            try {
                string macAddress;

                System.Windows.Forms.MessageBoxButtons buttons = MessageBoxButtons.OKCancel;

                // by hostName
                IPHostEntry hostEntry = Dns.GetHostEntry(ip);

                DialogResult result;

                if (hostEntry.AddressList.Length == 0) {
                    result = System.Windows.Forms.MessageBox.Show("1. Fail to connect to (IP: " + ip + ").", "Get Host", buttons);

                    if (result == DialogResult.Cancel)
                        return null;
                }

                byte[] macAddrBytes = new byte[6];
                uint macAddrLength = (uint)macAddrBytes.Length;

                // SendARP returns 0 on success. A nonzero result only prompts, and choosing OK
                // continues with whatever the buffer holds.
                if (SendARP((int)hostEntry.AddressList[0].Address, 0, macAddrBytes, ref macAddrLength) != 0) {
                    result = System.Windows.Forms.MessageBox.Show("2. Fail to connect to (IP: " + ip + ").", "SendARP", buttons);

                    if (result == DialogResult.Cancel)
                        return null;
                }

                StringBuilder macAddressBytes = new StringBuilder();

                for (int i = 0; i < macAddrBytes.Length; i++) {
                    if (macAddressBytes.Length > 0)
                        macAddressBytes.Append(":");

                    macAddressBytes.AppendFormat("{0:x2}", macAddrBytes[i]);
                }

                macAddress = macAddressBytes.ToString();

                return macAddress;
            } catch (Exception ex) {
                MsgBox.Show(ex.Message);
                return null;
            }
        }


        private void btnAbout_Click(object sender, EventArgs e) {

            AboutDialog about = new AboutDialog();
            //
            // Set the version and buildDate which show in About dialog
            //
            about.SetVersionDate(_version, _buildDate);
            about.ShowDialog();
        }

        private void btnSelectDir_Click(object sender, EventArgs e) {
            FolderBrowserDialog WISERuleDir = new FolderBrowserDialog();

            if (!String.IsNullOrEmpty(tbRSpath.Text))
                WISERuleDir.SelectedPath = tbRSpath.Text;

            if (WISERuleDir.ShowDialog() == DialogResult.OK) {
                tbRSpath.Text = WISERuleDir.SelectedPath;
            }
        }


        private void btnUpload_Click(object sender, EventArgs e) {

            if (String.IsNullOrEmpty(tbRSIp.Text)) {
                MsgBox.Show("Please enter the IP Address before the Export process.");
            } else if (String.IsNullOrEmpty(tbRSpath.Text)) {
                MsgBox.Show("Please select the directory path before the Export process.");
            } else {
                if (Upload_WISE_Rule(tbRSpath.Text) == true) {
                    // The message is shown only on success, because Upload_WISE_Rule reports its
                    // own failures before returning false.
                    MsgBox.Show(this, "Export to module process complete!", "", tbRSIp.Text);
                }
            }
        }


        /// <summary>
        /// Copied into bytes 0–5 of every outgoing frame, and the first five bytes of a reply are
        /// compared against it.
        /// </summary>
        byte[] MTCPHeader = { 0x01, 0x02, 0x00, 0x00, 0x00, 0x06 };
        private const int ModbusPort = 502;
        TcpClient ModbusTcpClient;
        /// <summary>
        /// Holds the bytes of the last request starting at offset 6, so a reply's unit id and
        /// function code can be matched to what was sent.
        /// </summary>
        byte[] CheckRequest = new byte[64];


        public float MTCP_GetFirmwareVer(string ip) {
            byte[] receiveFrame = new byte[512];

            float ver = 0;
            try {
                ModbusTcpClient = new TcpClient();
                ModbusTcpClient.Connect(ip, ModbusPort);
                ModbusStream = ModbusTcpClient.GetStream();
                // The 100 ms timeout makes a slow read throw, and ModbusTCP counts each such throw
                // as a retry.
                ModbusStream.ReadTimeout = 100;
                receiveFrame = ModbusTCP(0x04, 0x02, 2);

                if (receiveFrame != null) {
                    // Both compares work on BitConverter.ToString text such as "01-02-00", so byte
                    // counts are converted to string lengths by GetByteStringLength.
                    if (String.Compare(BitConverter.ToString(receiveFrame), 0, BitConverter.ToString(MTCPHeader), 0, GetByteStringLength(5)) == 0) {
                        // Only the first two bytes of the reply from offset 6, the unit id and
                        // function code, must match the request.
                        if (String.Compare(BitConverter.ToString(receiveFrame, 6), 0, BitConverter.ToString(CheckRequest), 0, GetByteStringLength(2)) == 0) {
                            // Byte 8 is the byte count of the reply data. With 4 bytes the loop
                            // runs once, and any later iteration overwrites ver.
                            for (int i = 0; i < receiveFrame[8]; i += 4) {
                                // Swaps the two bytes within each 16-bit register before
                                // BitConverter.ToSingle reads them in machine order. Register
                                // bytes b9 b10 b11 b12 become b10 b9 b12 b11.
                                byte[] bFirmwareVer ={
                                    receiveFrame[9 + i + 1],
                                    receiveFrame[9 + i],
                                    receiveFrame[9 + i + 3],
                                    receiveFrame[9 + i +2]
                                 };
                                ver = BitConverter.ToSingle(bFirmwareVer, 0);
                            }
                        } else if (receiveFrame[7] == 0x54)
                            return 0;


                    }
                }

                ModbusTcpClient.Close();
            } catch (System.Exception) {
                // Any connect, read or parse exception yields 0, the same value as "no version".
                return 0;
            }
            return ver;
        }


        /// <summary>
        /// Gives the length of BitConverter.ToString output for n bytes: two hex digits each plus
        /// n−1 dashes. For n = 5 that is 10 + 4 = 14 characters.
        /// </summary>
        int GetByteStringLength(int length) {
            return (length * 2) + (length - 1);
        }
        /// <summary>
        /// Builds a read request with the start register and word count in big-endian order, sends
        /// it on ModbusStream and returns the raw reply buffer. It returns null after 20 failed
        /// reads.
        /// </summary>
        byte[] ModbusTCP(short FC, int iRegStart, int iWordCount) {

            byte[] MTCPFrame = new byte[512];
            short Tunitid = 1;

            bool Received = false;
            int iFailedTimes = 0;
            Array.Copy(MTCPHeader, MTCPFrame, 6);
            MTCPFrame[6] = (byte)Tunitid;
            MTCPFrame[7] = (byte)FC;//功能碼
            // Indices [1] and [0] give high byte first on a little-endian machine. Start 2 becomes
            // bytes 00 02.
            var Hi_lo = BitConverter.GetBytes((short)iRegStart);
            MTCPFrame[8] = Hi_lo[1];
            MTCPFrame[9] = Hi_lo[0];
            Hi_lo = BitConverter.GetBytes((short)iWordCount);
            MTCPFrame[10] = Hi_lo[1];
            MTCPFrame[11] = Hi_lo[0];
            MTCPFrame[12] = 0x00;
            MTCPHeader[5] = 0x06;

            // The whole 512-byte buffer is written, not just the 12 request bytes.
            ModbusStream.Write(MTCPFrame, 0, MTCPFrame.Length);


            // Saves unit id, function code, start and count before the buffer is cleared for reuse
            // as the receive buffer.
            Array.Copy(MTCPFrame, 6, CheckRequest, 0, MTCPHeader[5]);
            Array.Clear(MTCPFrame, 0, 512);
            // A single successful Read ends the loop. Each exception, typically the read timeout,
            // counts as one failure, and the 20th failure gives null.
            do {
                try {
                    if (!Received) {
                        ModbusStream.Read(MTCPFrame, 0, 512);
                        Received = true;
                    } else
                        return MTCPFrame;
                } catch {
                    iFailedTimes += 1;
                    if (Received)
                        return MTCPFrame;
                    else if (iFailedTimes < 20)
                        continue;
                    else
                        return null;
                }
            } while (!Received);

            return MTCPFrame;

        }

        private void btnDownload_Click(object sender, EventArgs e) {

            if (String.IsNullOrEmpty(tbRSIp.Text)) {
                MsgBox.Show("Please enter the IP Address  before the Import process.");
            } else if (String.IsNullOrEmpty(tbRSpath.Text)) {
                MsgBox.Show("Please select the directory path before the Import process.");
            } else if (IsHostAccessible(tbRSIp.Text) == false) {
                MsgBox.Show("Fail to connect to (IP: " + tbRSIp.Text + "). Ping Error!");
            } else {
                // Each module gets its own subfolder named after the entered IP, so imports from
                // different modules do not overwrite each other.
                string path = tbRSpath.Text + "\\TALLEVEX-WISE_" + tbRSIp.Text;
                if (!Directory.Exists(path)) {
                    Directory.CreateDirectory(path);
                }

                if (Download_WISE_Rule(path) == true)
                    MsgBox.Show("Successfully save WISE Rule to \"" + path + '"');
            }
        }

        /// <summary>
        /// Both files come from the module's /b/ path and keep their names locally. If the second
        /// download fails, the first file has already been written.
        /// </summary>
        private bool Download_WISE_Rule(string path) {
            string url = "http://" + tbRSIp.Text + "/b/rules.ini";
            string aUrl = "http://" + tbRSIp.Text + "/b/channel.ini";
            string[] downloadURLs ={ url, aUrl };
            string localFilename;
            byte[] buffer = new byte[8192]; // 8K

            foreach (string myDownload in downloadURLs) {
                try {

                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(myDownload);
                    HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                    Stream sResponse = res.GetResponseStream();

                    if (myDownload == url)
                        localFilename = path + "\\rules.ini";
                    else
                        localFilename = path + "\\channel.ini";

                    FileStream fs = new FileStream(localFilename, FileMode.Create, FileAccess.Write);

                    buffer.Initialize();

                    int bytesSize = 0;
                    double sumValue = 0;
                    // Copies the response in chunks of up to 8 KB until Read returns 0 at the end
                    // of the stream.
                    do {
                        bytesSize = sResponse.Read(buffer, 0, buffer.Length);
                        sumValue += bytesSize;
                        if (bytesSize > 0)
                            fs.Write(buffer, 0, bytesSize);
                    } while (bytesSize > 0);

                    fs.Close();
                    res.Close();
                } catch (System.Exception ex1) {
                    MsgBox.Show("Fail to Import!\n" + ex1.Message);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks that both rule files and the helper executable exist and that the IP is free of
        /// spaces, tabs and quotes, since it is placed into a command line. It then clears the
        /// module's rules and uploads each file in turn. Error codes below zero (-1 for no space,
        /// -99 for connect failure, end of output or no completion) make it return false.
        /// </summary>
        private bool Upload_WISE_Rule(string path) {

            int ErrRet;
            string[] filename = { path + "\\rules.ini", path + "\\channel.ini" };

            foreach (string file in filename) {
                if (File.Exists(file) == false) {
                    MsgBox.Show("WISE Rule does not exist in: " + path);
                    return false;
                }
            }

            if (File.Exists(Application.StartupPath + "\\7188e.exe") == false) {
                MsgBox.Show("File \"7188e.exe\" does not exist. Please reinstall the WISE Rule Utility.");
                return false;
            }

            if (tbRSIp.Text.IndexOfAny(new char[] { ' ', '\t', '"' }) != -1) {
                MsgBox.Show("Invalid IP Address: " + tbRSIp.Text);
                return false;
            }

            ProgressDialog ProgressMessage = new ProgressDialog();
            fileNameCallBack += new InformDownloadFileNameDelegate(ProgressMessage.setFileNameInfo);
            progressCallBack += new InformProgressDelegate(ProgressMessage.setProgressInfo);
            ProgressMessage.Owner = this;
            ProgressMessage.Show();
            ProgressMessage.Update();
            #region upload
            string ipStr = tbRSIp.Text;

            int fileCount = filename.Length;
            int fileIndex = 0;
            bool Connection = false;
            ErrRet = 0;
            // The delete must succeed before any file is sent; otherwise the first loop pass
            // closes the dialog and aborts.
            Connection = sendCmdThruTcp("33del b\r", ipStr);//clear m7 rules
            foreach (string file in filename) {
                if (!String.IsNullOrEmpty(ipStr)) {
                    fileIndex++;
                    if (!Connection) {
                        ProgressMessage.Close();
                        return false;
                    }
                    ProgressMessage.hideWaitingPanel();
                    string line = "";
                    // Parses helper output such as "Block 3/10" into current 3 and total 10. The
                    // file counts as done when current equals total.
                    Regex progress = new Regex("Block (\\d+)/(\\d+)");
                    Regex notEnoughSpace = new Regex("Not enough space");
                    Process myProcess = new Process();
                    myProcess.StartInfo.CreateNoWindow = true;
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    ProgressMessage.Text = "Exporting " + Path.GetFileName(file) + " to " + ipStr;
                    ProgressMessage.Owner = this;
                    string _arg = " -s:" + ipStr + " -p:10000 -r -d:B -f:" + file;
                    myProcess.StartInfo.FileName = Application.StartupPath + "\\7188e.exe";
                    myProcess.StartInfo.Arguments = _arg;
                    myProcess.StartInfo.UseShellExecute = false;
                    myProcess.StartInfo.RedirectStandardOutput = true;
                    // The helper is given a bare file name, so the working directory is switched
                    // to the rule folder and restored after each successful file.
                    Environment.CurrentDirectory = path;

                    string fileName = Path.GetFileName(file);
                    _arg = " -s:" + ipStr + " -p:10000 -r -d:B -f:" + fileName;
                    myProcess.StartInfo.Arguments = _arg;
                    fileNameCallBack(fileName, 0);
                    progressCallBack(0, 1, fileIndex, fileCount);

                    myProcess.Start();

                    StreamReader myOutput = myProcess.StandardOutput;
                    int successCheckLoopTimes = 0;
                    for (; ; ) {
                        line = myOutput.ReadLine();
                        // The space check comes before the progress match. A null line means the
                        // helper closed its output before reporting the last block and is treated
                        // as a failure.
                        if (line != null && notEnoughSpace.IsMatch(line)) {
                            MsgBox.Show("Not enough space!");
                            ErrRet = -1;
                            break;
                        }
                        else if (line != null && progress.IsMatch(line)) {
                            Match m = progress.Match(line);
                            int total = int.Parse(m.Groups[2].ToString());
                            int current = int.Parse(m.Groups[1].ToString());
                            fileNameCallBack(fileName, 0);
                            progressCallBack(current, total, fileIndex, fileCount);
                            if (current == total)
                                break;
                        }
                        else if (line == null || line.IndexOf("connect() failed") != -1) {
                            MsgBox.Show("Fail to Export!!!\n");
                            ErrRet = -99;
                            break;
                        }
                        // Keeps the form and progress dialog repainting while this loop blocks the
                        // UI thread.
                        Application.DoEvents();
                        successCheckLoopTimes++;
                        // Caps the loop at 10000 lines so a helper that never reports the final
                        // block still ends with an error.
                        if (successCheckLoopTimes > 10000) { ErrRet = -99; break; }
                    }
                    // The first failing file stops the upload; any remaining file is not sent.
                    if (ErrRet < 0)
                        break;

                    Environment.CurrentDirectory = Application.StartupPath;
                }
            }

            ProgressMessage.Close();

            if (ErrRet < 0)
                return false;
            #endregion
            return true;
        }

        private void cbAction_SelectedIndexChanged(object sender, EventArgs e) {
            // btnDo is created at the same spot as btnAbout, so this move to the left edge keeps
            // them from overlapping.
            btnDo.Left = 4;

            if (cbAction.SelectedIndex == 0)
                btnDo.Text = "4. Export";
            else
                btnDo.Text = "4. Import";

            panelIP.Visible = true;
            panelDirPath.Visible = true;
        }

        /// <summary>
        /// Index 0 is export (upload) and index 1 is import (download), matching the combo box item
        /// order.
        /// </summary>
        private void btnDo_Click(object sender, EventArgs e) {
            switch (cbAction.SelectedIndex) {
                case 0: btnUpload_Click(sender, e); break;
                case 1: btnDownload_Click(sender, e); break;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: the operation combo box, an IP panel, a folder panel with a
        /// read-only path box, and the Do and About buttons. The handlers are wired here.
        /// </summary>
        private void InitializeComponent() {
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            tbRSIp = new TextBox();
            label4 = new Label();
            tbRSpath = new TextBox();
            btnSelectDir = new Button();
            cbAction = new ComboBox();
            panelIP = new Panel();
            panelDirPath = new Panel();
            btnDo = new Button();
            btnAbout = new Button();
            label3 = new Label();
            panelIP.SuspendLayout();
            panelDirPath.SuspendLayout();
            SuspendLayout();
            //
            // openFileDialog1
            //
            openFileDialog1.FileName = "openFileDialog1";
            //
            // tbRSIp
            //
            tbRSIp.Location = new Point(209, 13);
            tbRSIp.Name = "tbRSIp";
            tbRSIp.Size = new Size(183, 26);
            tbRSIp.TabIndex = 26;
            tbRSIp.Text = "192.168.255.1";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.ForeColor = Color.Blue;
            label4.Location = new Point(2, 13);
            label4.Name = "label4";
            label4.Size = new Size(201, 25);
            label4.TabIndex = 25;
            label4.Text = "2. Input IP Address:";
            //
            // tbRSpath
            //
            tbRSpath.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbRSpath.Location = new Point(4, 48);
            tbRSpath.Multiline = true;
            tbRSpath.Name = "tbRSpath";
            tbRSpath.ReadOnly = true;
            tbRSpath.Size = new Size(388, 47);
            tbRSpath.TabIndex = 21;
            //
            // btnSelectDir
            //
            btnSelectDir.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSelectDir.Location = new Point(4, 6);
            btnSelectDir.Name = "btnSelectDir";
            btnSelectDir.Size = new Size(163, 36);
            btnSelectDir.TabIndex = 20;
            btnSelectDir.Text = "3. Select Directory";
            btnSelectDir.UseVisualStyleBackColor = true;
            btnSelectDir.Click += new EventHandler(btnSelectDir_Click);
            //
            // cbAction
            //
            cbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAction.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cbAction.FormattingEnabled = true;
            cbAction.Items.AddRange(new object[] {
                "Export Rule to TALLEVEX-WISE-7000 Module",
                "Import Rule from TALLEVEX-WISE-7000 Module"});
            cbAction.Location = new Point(8, 37);
            cbAction.Name = "cbAction";
            cbAction.Size = new Size(385, 27);
            cbAction.TabIndex = 30;
            cbAction.SelectedIndexChanged += new EventHandler(cbAction_SelectedIndexChanged);
            //
            // panelIP
            //
            panelIP.Controls.Add(tbRSIp);
            panelIP.Controls.Add(label4);
            panelIP.Location = new Point(1, 65);
            panelIP.Name = "panelIP";
            panelIP.Size = new Size(401, 45);
            panelIP.TabIndex = 32;
            //
            // panelDirPath
            //
            panelDirPath.Controls.Add(btnSelectDir);
            panelDirPath.Controls.Add(tbRSpath);
            panelDirPath.Location = new Point(1, 110);
            panelDirPath.Name = "panelDirPath";
            panelDirPath.Size = new Size(401, 105);
            panelDirPath.TabIndex = 33;
            //
            // btnDo
            //
            btnDo.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDo.Location = new Point(278, 221);
            btnDo.Name = "btnDo";
            btnDo.Size = new Size(124, 36);
            btnDo.TabIndex = 29;
            btnDo.Text = "4. Export";
            btnDo.UseVisualStyleBackColor = true;
            btnDo.Click += new EventHandler(btnDo_Click);
            //
            // btnAbout
            //
            btnAbout.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAbout.Location = new Point(278, 221);
            btnAbout.Name = "btnAbout";
            btnAbout.Size = new Size(124, 36);
            btnAbout.TabIndex = 31;
            btnAbout.Text = "About";
            btnAbout.UseVisualStyleBackColor = true;
            btnAbout.Click += new EventHandler(btnAbout_Click);
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.Blue;
            label3.Location = new Point(3, 9);
            label3.Name = "label3";
            label3.Size = new Size(228, 25);
            label3.TabIndex = 27;
            label3.Text = "1. Select an operation:";
            //
            // MainForm
            //
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(410, 261);
            Controls.Add(btnDo);
            Controls.Add(btnAbout);
            Controls.Add(label3);
            Controls.Add(panelDirPath);
            Controls.Add(panelIP);
            Controls.Add(cbAction);
            Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            Name = "MainForm";
            Text = "TALLEVEX-WISE-7000 Rule Utility";
            panelIP.ResumeLayout(false);
            panelIP.PerformLayout();
            panelDirPath.ResumeLayout(false);
            panelDirPath.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
