// Stand-in for 7188e.exe, the download tool that sends a file to a module's disk: outside code that can't be had here.
// Run as the Rule Utility runs it: 7188e.exe -s:<ip> -p:<port> -r -d:B -f:<file>, the file read from the current folder
// (-r is accepted). It sends the file to the module (stand-in: stubs/WISE7000) with "33put b <name> <size>\r", then in
// blocks of 1024 bytes, and prints "Block i/n" after each block that the module has answered, the module's refusal
// ("Not enough space") when it refuses, and "connect() failed" when it can't connect.
namespace Download7188e {
    using System;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text;

    static class Program {
        const int BlockSize = 1024;

        static int Main(string[] args) {
            byte[] data = File.ReadAllBytes(Option(args, "-f:"));
            TcpClient client = new TcpClient();
            try {
                client.Connect(Option(args, "-s:"), int.Parse(Option(args, "-p:")));
            } catch (SocketException) {
                Console.WriteLine("connect() failed");
                return 1;
            }
            using (client) {
                NetworkStream stream = client.GetStream();
                string command = "33put " + Option(args, "-d:").ToLower() + " " + Path.GetFileName(Option(args, "-f:")) + " " + data.Length + "\r";
                stream.Write(Encoding.ASCII.GetBytes(command), 0, command.Length);
                string answer = ReadAnswer(stream);
                if (answer != "OK") {
                    Console.WriteLine(answer);
                    return 1;
                }
                int blocks = Math.Max(1, (data.Length + BlockSize - 1) / BlockSize);
                for (int i = 0; i < blocks; i++) {
                    stream.Write(data, i * BlockSize, Math.Min(BlockSize, data.Length - i * BlockSize));
                    if (ReadAnswer(stream) != "OK")
                        return 1;
                    Console.WriteLine("Block " + (i + 1) + "/" + blocks);
                }
            }
            return 0;
        }

        static string Option(string[] args, string name) {
            return args.Where(a => a.StartsWith(name)).Select(a => a.Substring(name.Length)).FirstOrDefault();
        }

        static string ReadAnswer(NetworkStream stream) {
            StringBuilder answer = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\r' && b >= 0; b = stream.ReadByte())
                answer.Append((char)b);
            return answer.ToString();
        }
    }
}
