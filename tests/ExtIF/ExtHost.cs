using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using HDVC.Tests.Calls;
using Xunit;

namespace HDVC.Tests.ExtIF
{
    /// <summary>
    /// The program as an external application starts it, `HDVC.exe /ext RecvPort SendPort`, driven
    /// over loopback: commands go to RecvPort, each reply or notification comes on a connection of
    /// its own to SendPort. At the end the program is quit with the EXIT command.
    /// </summary>
    public sealed class ExtHost : ProgramHost
    {
        public const int RecvPort = 46061, SendPort = 46062;
        private readonly TcpListener replies = Listen();
        private readonly TcpClient commands = new TcpClient();

        public ExtHost() : base(null, "/ext", RecvPort.ToString(), SendPort.ToString())
        {
            // The status notifications sent on the way to the dialer are dropped.
            while (Reply(1000) != null) { }
            commands.Connect(IPAddress.Loopback, RecvPort);
        }

        private static TcpListener Listen()
        {
            var listener = new TcpListener(IPAddress.Loopback, SendPort);
            listener.Start();
            return listener;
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

        /// <summary>
        /// The reply to a command. Frames of earlier events are dropped first; the status frames
        /// (0x64) that a change of the ready state sends unasked are passed over, but for GET_STATUS.
        /// </summary>
        public string Send(byte[] frame)
        {
            while (Reply(300) != null) { }
            Write(frame);
            string reply;
            do reply = Reply();
            while (frame[1] != 1 && reply != null && reply.StartsWith("0064"));
            return reply;
        }

        /// <summary>EXIT asks the user to confirm; answered Yes, the program ends.</summary>
        public override void Dispose()
        {
            string confirm = null;
            bool ended = false;
            try
            {
                Write(Frame(2));
                confirm = TakeMessage(5000, DialogResult.Yes);
                ended = Ended(20000);
            }
            finally
            {
                commands.Close();
                replies.Stop();
                base.Dispose();
            }
            if (confirm != Localized("MSG_M_CONF_EXIT") || !ended) throw new InvalidOperationException("EXIT did not end the program");
        }
    }

    [CollectionDefinition("ExtIF")]
    public sealed class ExtCollection : ICollectionFixture<ExtHost> { }
}
