/*
 * Starts WISE7000.exe from the test output folder with a new disk B folder and firmware 1.5, and
 * waits for it to print 'ready'. Dispose kills the process and deletes that folder.
 */
namespace WISERuleUtility.Tests {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;

    // Runs the module stand-in (stubs/WISE7000) on 127.0.0.1 for all tests, with disk B in a temporary folder.
    public class Module : IDisposable {
        public readonly string DiskB = Path.Combine(Path.GetTempPath(), "WISE7000-tests-" + Guid.NewGuid());
        public readonly List<string> Output = new List<string>();
        readonly Process process = new Process();

        public Module() {
            process.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WISE7000.exe");
            process.StartInfo.Arguments = "\"" + DiskB + "\" 1.5";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            // Lines arrive on a reader thread, so both this handler and WaitFor lock Output;
            // e.Data is null at end of stream, which is why WaitFor checks for null.
            process.OutputDataReceived += (sender, e) => { lock (Output) Output.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            WaitFor("ready");
        }

        public bool WaitFor(string text) {
            // Polls up to 100 times, 100 ms apart (about 10 s), and matches any line printed so
            // far, including lines from earlier tests.
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                lock (Output)
                    if (Output.Exists(line => line != null && line.Contains(text)))
                        return true;
            return false;
        }

        public void Dispose() {
            process.Kill();
            Directory.Delete(DiskB, true);
        }
    }
}
