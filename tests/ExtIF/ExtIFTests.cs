/*
 * Exercises the external-application command interface through the shared ExtHost: commands are
 * built with Frame and Value, and replies and notifications come back as hex strings. Tests that
 * place calls lift the licence gate with Ready(true) and close it again in finally, because the
 * status test expects the program not to be ready. Notifications collects event frames and skips
 * the status frames.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using HDVC.Business;
using HDVC.Tests.Calls;
using Xunit;
using static HDVC.Tests.ExtIF.ExtHost;

namespace HDVC.Tests.ExtIF
{
    /// <summary>
    /// The external-application interface of the program started in extended mode. Outside a
    /// registered service the program is not ready (the licence gate), which GET_STATUS reports;
    /// the calls are made behind the gate, lifted by the test's own call.
    /// </summary>
    [Collection("ExtIF")]
    public sealed class ExtIFTests
    {
        private readonly ExtHost ext;

        public ExtIFTests(ExtHost ext)
        {
            this.ext = ext;
        }

        /// <summary>The next notifications, the periodic status frames (0x64) left out.</summary>
        private List<string> Notifications(int count)
        {
            // The loop stops early when Reply times out, so a missing notification shows up as a
            // shorter list in the assertion.
            var got = new List<string>();
            while (got.Count < count)
            {
                string frame = ext.Reply();
                if (frame == null) break;
                if (!frame.StartsWith("0064")) got.Add(frame);
            }
            return got;
        }

        [Fact]
        public void OutgoingCallAndEndCallCommandsSendTheCallNotifications()
        {
            // The gate is lifted only for this test. The finally below closes it and waits for
            // Idle, so later tests in the collection find the program not ready.
            ext.Ready(true);
            try
            {
                using (LinePeer peer = LinePeer.Listen(ProgramHost.PeerAddress))
                {
                    // Opcode 7 carries the peer address as ASCII and makes the program call the
                    // LinePeer listening on that address.
                    ext.Write(Frame(7, Encoding.ASCII.GetBytes(ProgramHost.PeerAddress)));
                    peer.Accept();
                    peer.Send("ACCEPT 1500");
                    ext.WaitStatus(GUIStatus.gsCommunicate);
                    Assert.Equal(new[] { "00790000", "007A0000" }, Notifications(2));
                    // Opcode 9 ends the call, and the peer sees it as BYE.
                    ext.Write(Frame(9));
                    Assert.Equal("BYE", peer.Read());
                    Assert.Equal(new[] { "007B0000", "00780000" }, Notifications(2));
                    ext.TakeMessage();
                }
            }
            finally
            {
                ext.Ready(false);
                ext.Idle();
            }
        }

        [Fact]
        public void AnIncomingCallIsNotifiedAndAnsweredByCommand()
        {
            ext.Ready(true);
            try
            {
                using (LinePeer caller = LinePeer.Call(ProgramHost.PeerAddress, ProgramHost.Self, "PeerTerm", 768))
                {
                    Assert.Equal("RINGING", caller.Read());
                    // Exactly one 0x7C notification with a nine-byte payload is expected while the
                    // call rings. Opcode 8 with value 1 then answers it.
                    Assert.Equal(new[] { "007C0009" + "3132372E302E322E35" }, Notifications(1));
                    ext.Write(Frame(8, Value(1)));
                    Assert.StartsWith("ACCEPT ", caller.Read());
                    ext.WaitStatus(GUIStatus.gsCommunicate);
                    caller.Send("BYE");
                    Assert.Equal(new[] { "007A0000", "007B0000", "00780000" }, Notifications(3));
                    ext.TakeMessage();
                }
            }
            finally
            {
                ext.Ready(false);
                ext.Idle();
            }
        }

        [Fact]
        public void StatusVideoAndAudioCommandsAreAnswered()
        {
            // 100: not identified (not ready), no call, quality 0.
            Assert.Equal("0064000800000000" + "00000000", ext.Send(Frame(1)));
            // Set commands (4 and 6) are written without waiting. The following get (3 or 5) goes
            // through Send, and its reply carries the value back; here 30 comes back as 0x1E.
            ext.Write(Frame(4, Value(0)));
            Assert.Equal("006E0004" + "00000000", ext.Send(Frame(3)));
            ext.Write(Frame(4, Value(1)));
            Assert.Equal("006E0004" + "00000001", ext.Send(Frame(3)));
            ext.Write(Frame(6, Value(30)));
            Assert.Equal("006F0004" + "0000001E", ext.Send(Frame(5)));
        }

        [Fact]
        public void AFrameArrivingInPiecesIsOneCommand()
        {
            // The pieces join to 0006 0004 00000028: opcode 6, length 4, value 0x28. The get must
            // therefore answer 00000028, and the pauses make each piece arrive on its own.
            foreach (string piece in new[] { "00", "0600", "0400", "0000", "28" })
            {
                ext.Write(Hex(piece));
                Thread.Sleep(100);
            }
            Assert.Equal("006F0004" + "00000028", ext.Send(Frame(5)));
        }

        /// <summary>Error reply 101: the opcode, 0, and the error (0x61 phase, 0x62 parameter, 0x63 unknown).</summary>
        [Theory]
        [InlineData("00630000", "0063000000000063")]
        [InlineData("0008000400000001", "0008000000000061")]
        [InlineData("00090000", "0009000000000061")]
        [InlineData("00080000", "0008000000000062")]
        [InlineData("000600040000012C", "0006000000000062")]
        [InlineData("000400020000", "0004000000000062")]
        public void WrongCommandsGetTheErrorReply(string frame, string error)
        {
            // The expected payload is the two-byte opcode, 0000, and a four-byte error. Opcode 8
            // with a value but no call gives 0x61, while opcode 8 with no payload gives 0x62, so a
            // bad length is reported before the phase. 300 (0x12C) for opcode 6 and a two-byte
            // value for opcode 4 are parameter errors.
            Assert.Equal("00650008" + error, ext.Send(Hex(frame)));
        }

        private static byte[] Hex(string s)
        {
            var b = new byte[s.Length / 2];
            // Each byte takes two hex digits; an odd trailing digit is dropped by the integer
            // division.
            for (int i = 0; i < b.Length; i++) b[i] = System.Convert.ToByte(s.Substring(2 * i, 2), 16);
            return b;
        }
    }
}
