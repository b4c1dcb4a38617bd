using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace HDVC.Tests.Calls
{
    /// <summary>
    /// The other terminal: a socket peer speaking the engine stand-in's line protocol
    /// (INVITE, RINGING, ACCEPT, DECLINE, CANCEL, BYE) on a loopback address of its own.
    /// </summary>
    public sealed class LinePeer : IDisposable
    {
        private TcpListener listener;
        private TcpClient client;
        private StreamReader reader;

        /// <summary>Waits for the program's calls on address:5060.</summary>
        public static LinePeer Listen(string address)
        {
            var peer = new LinePeer { listener = new TcpListener(IPAddress.Parse(address), 5060) };
            peer.listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            peer.listener.Start();
            return peer;
        }

        /// <summary>Calls the program from address: sends the INVITE the stand-in sends.</summary>
        public static LinePeer Call(string from, string to, string term, int kbps)
        {
            var peer = new LinePeer { client = new TcpClient(new IPEndPoint(IPAddress.Parse(from), 0)) };
            peer.client.Connect(IPAddress.Parse(to), 5060);
            peer.Open();
            peer.Send("INVITE " + from + " - " + term + " " + kbps);
            return peer;
        }

        /// <summary>Takes the program's call and returns its INVITE line.</summary>
        public string Accept(int ms = 5000)
        {
            var accept = listener.AcceptTcpClientAsync();
            if (!accept.Wait(ms)) throw new TimeoutException("no call reached the peer");
            client = accept.Result;
            Open();
            return Read();
        }

        private void Open()
        {
            reader = new StreamReader(client.GetStream(), Encoding.ASCII);
        }

        public void Send(string line)
        {
            byte[] b = Encoding.ASCII.GetBytes(line + "\n");
            client.GetStream().Write(b, 0, b.Length);
        }

        /// <summary>The next line other than the in-call keep-alive; null when the program hung up.</summary>
        public string Read()
        {
            string line;
            do
            {
                var read = reader.ReadLineAsync();
                if (!read.Wait(5000)) throw new TimeoutException("no line from the program");
                line = read.Result;
            }
            while (line == "PING");
            return line;
        }

        public void Dispose()
        {
            client?.Close();
            listener?.Stop();
        }
    }
}
