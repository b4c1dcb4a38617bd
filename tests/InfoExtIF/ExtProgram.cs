using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace HDVC.Tests.InfoExtIF
{
    /// <summary>
    /// The program as an external application starts it: `HDVC.exe /ext RecvPort SendPort` in a
    /// process of its own (engine stand-in on 127.0.6.1, its own device file), driven over loopback.
    /// The process is ended and the data files are put back afterwards.
    /// </summary>
    public sealed class ExtProgram : IDisposable
    {
        public const int RecvPort = 46061, SendPort = 46062;
        private static readonly string Dir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "HD Visual Communication");
        private static readonly string[] Files = { "VCCoreSetting.xml", "VCCoreSettingSub.xml", "configdata.db" };
        private readonly byte[][] saved = Files.Select(f => File.ReadAllBytes(Path.Combine(Dir, f))).ToArray();
        private readonly string devices = Path.GetTempFileName();
        private readonly TcpListener replies = new TcpListener(IPAddress.Loopback, SendPort);
        private readonly Process program;
        private readonly TcpClient commands = new TcpClient();

        public ExtProgram()
        {
            File.WriteAllText(devices, "camera Cam A\nmicrophone Mic A\nspeaker Spk A\n");
            replies.Start();
            string log = Path.Combine(Dir, "DataBaseLog.txt");
            long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
            var start = new ProcessStartInfo("mono", "HDVC.exe /ext " + RecvPort + " " + SendPort)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["VCCORE_LISTEN"] = "127.0.6.1:5060";
            start.EnvironmentVariables["MEDIACONT_DEVICES"] = devices;
            program = Process.Start(start);
            program.BeginOutputReadLine();
            program.BeginErrorReadLine();
            // Commands are taken once the main window has loaded and the engine has registered;
            // the status notifications sent on the way there are dropped.
            Calls.ProgramHost.Wait(() => program.HasExited || Logged(log, logStart, "[GUI] UpdateReadyCondition : rcReg = True"), 60000, "the program to start");
            while (Reply(1000) != null) { }
            commands.Connect(IPAddress.Loopback, RecvPort);
        }

        private static bool Logged(string log, long from, string line)
        {
            if (!File.Exists(log)) return false;
            using (var f = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                f.Seek(from, SeekOrigin.Begin);
                return new StreamReader(f).ReadToEnd().Contains(line);
            }
        }

        /// <summary>Frame: big-endian opcode, payload length, payload.</summary>
        public static byte[] Frame(ushort opcode, params byte[] payload) =>
            new[] { (byte)(opcode >> 8), (byte)opcode, (byte)(payload.Length >> 8), (byte)payload.Length }.Concat(payload).ToArray();

        public static byte[] Value(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        public void Write(byte[] bytes)
        {
            commands.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>The next reply or notification the program sends, as hex; null when none comes.</summary>
        public string Reply(int ms = 5000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !replies.Pending(); Thread.Sleep(20))
            {
                if (DateTime.Now > end) return null;
            }
            using (TcpClient c = replies.AcceptTcpClient())
            using (var m = new MemoryStream())
            {
                c.GetStream().CopyTo(m);
                return BitConverter.ToString(m.ToArray()).Replace("-", "");
            }
        }

        public string Send(byte[] frame)
        {
            Write(frame);
            return Reply();
        }

        public void Dispose()
        {
            commands.Close();
            if (!program.HasExited) program.Kill();
            program.WaitForExit();
            replies.Stop();
            File.Delete(devices);
            for (int i = 0; i < Files.Length; i++)
                File.WriteAllBytes(Path.Combine(Dir, Files[i]), saved[i]);
        }
    }
}
