// Stand-in for the TALLEVEX-WISE-7000 module, a device that can't be had here: just enough of it for the Rule Utility
// and its tests to run. It listens on 127.0.0.1 only, each connection on its own thread, until it is stopped:
//   TCP 10000  commands that end in "\r": "33del b" empties disk B, "33reset" reports a reset and the rule files it runs,
//              "33put b <name> <size>" (from the 7188e stand-in) stores a file in blocks of 1024 bytes, each answered "OK"
//   HTTP 80    GET /b/<name> returns that file of disk B, 404 when it is missing
//   TCP 502    Modbus TCP function 04: input registers 2 (low word) and 3 (high word) hold the firmware version as a float
// Usage: mono WISE7000.exe <disk B folder> <firmware version>
namespace WISE7000 {
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    static class Program {
        const int Capacity = 64 * 1024;
        const int BlockSize = 1024;
        static string diskB;
        static ushort[] inputRegisters = new ushort[8];

        static void Main(string[] args) {
            diskB = Path.GetFullPath(args[0]);
            Directory.CreateDirectory(diskB);
            uint version = BitConverter.ToUInt32(BitConverter.GetBytes(float.Parse(args[1], CultureInfo.InvariantCulture)), 0);
            inputRegisters[2] = (ushort)version;
            inputRegisters[3] = (ushort)(version >> 16);

            Listen(10000, Command);
            Listen(502, Modbus);
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:80/");
            http.Start();
            Console.WriteLine("WISE7000 stand-in ready: disk B is " + diskB + ", firmware " + args[1]);
            for (; ; ) {
                HttpListenerContext context = http.GetContext();
                new Thread(() => Serve(context)).Start();
            }
        }

        static void Listen(int port, Action<NetworkStream> handle) {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => {
                for (; ; ) {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => {
                        try {
                            using (client)
                                handle(client.GetStream());
                        } catch (Exception ex) {
                            Console.WriteLine("Port " + port + ": " + ex.Message);
                        }
                    }).Start();
                }
            }).Start();
        }

        static void Command(NetworkStream stream) {
            string command;
            while ((command = ReadCommand(stream)) != null) {
                string[] words = command.Split(' ');
                if (command == "33del b") {
                    foreach (string file in Directory.GetFiles(diskB))
                        File.Delete(file);
                    Console.WriteLine("Disk B deleted");
                } else if (command == "33reset") {
                    Console.WriteLine("Module reset, running: " + String.Join(", ", Directory.GetFiles(diskB).Select(Path.GetFileName).OrderBy(name => name)));
                } else if (words.Length == 4 && words[0] == "33put" && words[1] == "b") {
                    Put(stream, Path.GetFileName(words[2]), int.Parse(words[3]));
                } else {
                    Answer(stream, "Unknown command");
                }
            }
        }

        static void Put(NetworkStream stream, string name, int size) {
            string path = Path.Combine(diskB, name);
            long used = Directory.GetFiles(diskB).Where(f => f != path).Sum(f => new FileInfo(f).Length);
            if (used + size > Capacity) {
                Answer(stream, "Not enough space");
                return;
            }
            Answer(stream, "OK");
            byte[] data = new byte[size];
            int blocks = Math.Max(1, (size + BlockSize - 1) / BlockSize);
            for (int i = 0; i < blocks; i++) {
                if (!Read(stream, data, i * BlockSize, Math.Min(BlockSize, size - i * BlockSize)))
                    return;
                if (i == blocks - 1) {
                    File.WriteAllBytes(path, data);
                    Console.WriteLine("Stored " + name + " on disk B, " + size + " bytes");
                }
                Answer(stream, "OK");
            }
        }

        static void Modbus(NetworkStream stream) {
            byte[] header = new byte[6];
            while (Read(stream, header, 0, 6)) {
                byte[] pdu = new byte[header[4] << 8 | header[5]];
                if (pdu.Length == 0)
                    continue; // the zero bytes that follow a request
                if (!Read(stream, pdu, 0, pdu.Length))
                    return;
                // A function other than 04 ends the connection here, unlike a Modbus TCP server,
                // which answers with an exception response (the function code plus 0x80, exception
                // code 01).
                if (pdu[1] != 0x04)
                    return;
                // Start and count are not range-checked: a register past the eight held throws,
                // and the catch in Listen closes the connection, where a Modbus TCP server answers
                // with exception code 02.
                int start = pdu[2] << 8 | pdu[3];
                int count = pdu[4] << 8 | pdu[5];
                byte[] answer = new byte[9 + 2 * count]; // sent whole, as one frame
                Array.Copy(header, answer, 4);
                answer[5] = (byte)(3 + 2 * count);
                answer[6] = pdu[0];
                answer[7] = pdu[1];
                answer[8] = (byte)(2 * count);
                for (int i = 0; i < count; i++) {
                    answer[9 + 2 * i] = (byte)(inputRegisters[start + i] >> 8);
                    answer[10 + 2 * i] = (byte)inputRegisters[start + i];
                }
                stream.Write(answer, 0, answer.Length);
            }
        }

        static void Serve(HttpListenerContext context) {
            string path = context.Request.Url.AbsolutePath;
            string file = Path.Combine(diskB, Path.GetFileName(path));
            if (path.StartsWith("/b/") && File.Exists(file)) {
                byte[] data = File.ReadAllBytes(file);
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
            } else {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }

        static string ReadCommand(NetworkStream stream) {
            StringBuilder command = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\r'; b = stream.ReadByte()) {
                if (b < 0)
                    return null;
                command.Append((char)b);
            }
            return command.ToString();
        }

        static bool Read(NetworkStream stream, byte[] buffer, int offset, int length) {
            for (int n; length > 0; offset += n, length -= n)
                if ((n = stream.Read(buffer, offset, length)) == 0)
                    return false;
            return true;
        }

        static void Answer(NetworkStream stream, string text) {
            byte[] bytes = Encoding.ASCII.GetBytes(text + "\r");
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
