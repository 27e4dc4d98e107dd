[assembly: Xunit.AssemblyFixture(typeof(WISERuleUtility.Tests.Module))]

namespace WISERuleUtility.Tests {
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    // Drives MainForm as a user does, against the module stand-in; run under xvfb-run with MONO_IOMAP=all.
    public class JobTests : IDisposable {
        const int Export = 0, Import = 1;
        readonly Module module;
        readonly MainForm form = new MainForm();
        readonly string folder = Path.Combine(Path.GetTempPath(), "WISE-rules-" + Guid.NewGuid());

        public JobTests(Module module) {
            this.module = module;
            form.Show();
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(module.DiskB))
                File.Delete(file);
        }

        public void Dispose() {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        string Do(int action, string ip, string path) {
            ((ComboBox)form.Controls["cbAction"]).SelectedIndex = action;
            form.Controls.Find("tbRSIp", true)[0].Text = ip;
            form.Controls.Find("tbRSpath", true)[0].Text = path;
            ((Button)form.Controls["btnDo"]).PerformClick();
            // The message is read as soon as PerformClick returns, so the job must have set it by
            // then.
            return form.MsgBox.Controls["lblMessage"].Text;
        }

        static void WriteRules(string path, int rulesSize) {
            File.WriteAllBytes(Path.Combine(path, "rules.ini"), Enumerable.Range(0, rulesSize).Select(i => (byte)('a' + i % 26)).ToArray());
            File.WriteAllText(Path.Combine(path, "channel.ini"), "[Channel]\r\nDI0=1\r\n");
        }

        static string[] Files(string path) {
            return Directory.GetFiles(path).Select(Path.GetFileName).OrderBy(name => name).ToArray();
        }

        [Fact]
        public void ExportReplacesDiskBWithTheRuleFiles() {
            // old.ini shows that an export empties disk B before the rule files are written.
            File.WriteAllText(Path.Combine(module.DiskB, "old.ini"), "old");
            WriteRules(folder, 5000);

            Assert.Equal("Export to module process complete!", Do(Export, "127.0.0.1", folder));
            Assert.Equal(new[] { "channel.ini", "rules.ini" }, Files(module.DiskB));
            foreach (string name in Files(module.DiskB))
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, name)), File.ReadAllBytes(Path.Combine(module.DiskB, name)));
        }

        [Fact]
        public void ResetModuleAfterExportResetsTheModule() {
            WriteRules(folder, 100);
            Do(Export, "127.0.0.1", folder);

            ((Button)form.MsgBox.Controls["btnReset"]).PerformClick();
            Assert.True(module.WaitFor("Module reset, running: channel.ini, rules.ini"));
        }

        [Fact]
        public void ImportSavesTheModulesRuleFilesInAFolderNamedForIt() {
            WriteRules(module.DiskB, 3000);

            // The message quotes the folder the files were saved to, named from the IP, so the
            // check includes the closing quote.
            Assert.Contains("TALLEVEX-WISE_127.0.0.1\"", Do(Import, "127.0.0.1", folder));
            string saved = Path.Combine(folder, "TALLEVEX-WISE_127.0.0.1");
            foreach (string name in new[] { "rules.ini", "channel.ini" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(module.DiskB, name)), File.ReadAllBytes(Path.Combine(saved, name)));
        }

        [Fact]
        public void AboutShowsVersionAndBuildDate() {
            string shown = null;
            EventHandler readAbout = null;
            // PerformClick returns only after the About box closes, so this handler runs on
            // Application.Idle while the box is up, reads its label texts and closes it. It
            // unhooks itself first so that it runs only once.
            readAbout = (sender, e) => {
                AboutDialog about = Application.OpenForms.OfType<AboutDialog>().FirstOrDefault();
                if (about != null && about.Visible) {
                    Application.Idle -= readAbout;
                    shown = String.Join("\n", about.Controls.Cast<Control>().Select(c => c.Text));
                    about.Close();
                }
            };
            Application.Idle += readAbout;
            ((Button)form.Controls["btnAbout"]).PerformClick();

            Assert.Contains("1.0", shown);
            Assert.Contains("2012/10", shown);
        }

        [Fact]
        public void GetFirmwareVerReadsTheModulesVersion() {
            Assert.Equal(1.5f, form.MTCP_GetFirmwareVer("127.0.0.1"));
            Assert.Equal(1.5f, form.MTCP_GetFirmwareVer("127.0.0.1")); // asked again on the same form
        }

        // rulesSize: -1 no folder selected, 0 a folder without rule files. Disk B holds rules.ini beforehand.
        [Theory]
        [InlineData(Export, "", 100, "Please enter the IP Address before the Export process.", "rules.ini")]
        [InlineData(Export, "127.0.0.1", -1, "Please select the directory path before the Export process.", "rules.ini")]
        [InlineData(Export, "127.0.0.1", 0, "WISE Rule does not exist in: ", "rules.ini")]
        [InlineData(Export, "127.0.0.1 ", 100, "Invalid IP Address: 127.0.0.1 ", "rules.ini")]
        [InlineData(Export, "127.0.0.2", 100, "refused", "rules.ini")]
        [InlineData(Export, "127.0.0.1", 70000, "Not enough space!", "")]
        [InlineData(Import, "", 100, "Please enter the IP Address  before the Import process.", "rules.ini")]
        [InlineData(Import, "127.0.0.1", 100, "Fail to Import!\n", "rules.ini")]
        public void JobsReportWhatStopsThem(int action, string ip, int rulesSize, string message, string diskBAfter) {
            File.WriteAllText(Path.Combine(module.DiskB, "rules.ini"), "[Rule]");
            if (rulesSize > 0)
                WriteRules(folder, rulesSize);

            Assert.Contains(message, Do(action, ip, rulesSize < 0 ? "" : folder));
            Assert.Equal(diskBAfter, String.Join(",", Files(module.DiskB)));
        }
    }
}
