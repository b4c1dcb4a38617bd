/*
 * Checks the call rules while the program is not ready: a dial or an incoming call is refused,
 * malformed addresses are rejected, a Tsunagaru-mode dial fails without a registered service, and
 * MainHDVC.SetMessage maps engine error codes. The dialing tests drive the running program through
 * the one ProgramHost that the "Calls" collection shares. The dialer's click is posted to the UI,
 * and the message it raises is collected with TakeMessage. Results are read back from the history
 * store and GUIDataManager's static state. Tests that change that state put it back in a finally
 * block, because the same program keeps running for the next test.
 */
using System;
using System.Data;
using System.Reflection;
using HDVC.Business;
using HDVC.Forms;
using HDVC.Forms.Tsunagaru;
using Xunit;

namespace HDVC.Tests.Calls
{
    /// <summary>
    /// The rules the calls rest on, with the licence gate as the program starts: closed.
    /// </summary>
    [Collection("Calls")]
    public sealed class CallRuleTests : IDisposable
    {
        /// <summary>
        /// The collection's shared fixture, so state left by one test is seen by the next test in
        /// any class of the collection.
        /// </summary>
        private readonly ProgramHost host;

        public CallRuleTests(ProgramHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// xUnit builds and disposes an instance for each test, so host.Idle runs after every test
        /// here.
        /// </summary>
        public void Dispose() => host.Idle();

        /// <summary>
        /// The program's dialer form, read by name through host.Field.
        /// </summary>
        private TsunagaruDialer Dialer => (TsunagaruDialer)host.Field("m_formDialer");

        /// <summary>
        /// Types the address into the dialer's number box, clicks its call button, and returns the
        /// text of the message that the click raises. Post is used here, while CallTests uses Run,
        /// where no message is awaited right after the click.
        /// </summary>
        private string Dial(string address)
        {
            host.Post(() =>
            {
                // Find searches child controls recursively, and [0] throws if no control has that
                // name.
                Dialer.Controls.Find("textBoxDialerNumber", true)[0].Text = address;
                Dialer.pictureBoxDialerCall_Click(null, null);
            });
            return host.TakeMessage();
        }

        [Fact]
        public void NotReadyRefusesADialAndRecordsIt()
        {
            // The peer listens at the dialed address so the test can show below that the refused
            // dial never reached it.
            using (LinePeer peer = LinePeer.Listen(ProgramHost.PeerAddress))
            {
                // Precondition: the ready condition is false, which turns the dial into the
                // request-timeout message.
                Assert.False(GUIDataManager.CheckReadyCondition());
                Assert.Equal(ProgramHost.Localized("MSG_COM_REQUEST_TIMEOUT"), Dial(ProgramHost.PeerAddress));
                // Rows[0] is the newest row, so the refused dial is still recorded, with the
                // connection-failure reason.
                DataRow row = HistoryManager.LoadHistoryData().Rows[0];
                Assert.Equal(ProgramHost.PeerAddress, row["Address"]);
                Assert.Equal("LBL_8_3_REASON_CONNECTION_FAILURE", row["HistoryMsg"]);
                // Nothing connects to the peer within the wait given to Accept, so it throws
                // TimeoutException.
                Assert.Throws<TimeoutException>(() => peer.Accept(1000));
            }
        }

        [Fact]
        public void NotReadyDeclinesAnIncomingCall()
        {
            // The program answers the peer's call with RINGING, then declines it because it is not
            // ready, and it stays on the dialer screen.
            using (LinePeer caller = LinePeer.Call(ProgramHost.PeerAddress, ProgramHost.Self, "PeerTerm", 2000))
            {
                Assert.Equal("RINGING", caller.Read());
                Assert.Equal("DECLINE", caller.Read());
                Assert.Equal(GUIStatus.gsDialer, GUIDataManager.MainGUIStatus);
            }
        }

        [Theory]
        [InlineData("", "MSG_COM_NO_ADDR_SPECIFIED_ABOOK")]
        [InlineData("a@b@127.0.2.5", "MSG_COM_INVALID_DEST_ADDRESS")]
        [InlineData("127.0.0.1", "MSG_COM_INVALID_DEST_ADDRESS")]
        [InlineData("1.2.3.4.5", "MSG_COM_ADDRESS_FORMAT_MISMATCH")]
        [InlineData("224.0.0.1", "MSG_COM_ADDRESS_FORMAT_MISMATCH")]
        [InlineData("peer@bad..host", "MSG_COM_ADDRESS_FORMAT_MISMATCH")]
        public void AMalformedAddressIsRefused(string address, string messageID)
        {
            Assert.Equal(ProgramHost.Localized(messageID), Dial(address));
            Assert.Equal(GUIStatus.gsDialer, GUIDataManager.MainGUIStatus);
        }

        [Fact]
        public void TsunagaruModeRefusesADialWithoutAService()
        {
            // Precondition: no Tsunagaru service is registered, which makes the dial unsupported.
            Assert.False(ServiceManager.ServiceRegister);
            // The count before the dial. The row may not be written yet when the message is taken,
            // so the test waits for the count to rise before it reads Rows[0].
            int rows = HistoryManager.GetHistoryItemCount(ComMode.cmTsunagaruMode);
            GUIDataManager.ConnectionMode = ComMode.cmTsunagaruMode;
            try
            {
                // In Tsunagaru mode the number is set on the lableDialerNumber label, not on the
                // text box that the IP-mode dial uses, and the recorded Address confirms it is the
                // one read.
                host.Run(() => Dialer.Controls.Find("lableDialerNumber", true)[0].Text = "1234567");
                host.Post(() => Dialer.pictureBoxDialerCall_Click(null, null));
                Assert.Equal(ProgramHost.Localized("MSG_COM_START_CALL_NONSUPPORT"), host.TakeMessage());
                ProgramHost.Wait(() => HistoryManager.GetHistoryItemCount(ComMode.cmTsunagaruMode) > rows, "the history row");
                DataRow row = HistoryManager.LoadHistoryData().Rows[0];
                Assert.Equal("1234567", row["Address"]);
                Assert.Equal("LBL_8_3_REASON_NOT_SUPPORTED", row["HistoryMsg"]);
            }
            finally
            {
                // Clears the label and returns to IP mode even after a failed assertion, because
                // the other tests in the shared host dial in IP mode.
                host.Run(() => Dialer.Controls.Find("lableDialerNumber", true)[0].Text = "");
                GUIDataManager.ConnectionMode = ComMode.cmIPMode;
            }
        }

        /// <summary>MainHDVC.SetMessage: an engine error code gives the message, the history reason and the result.</summary>
        [Theory]
        [InlineData(35520, false, false, "MSG_COM_CONNECTION_DEFINED", "LBL_8_3_REASON_REJECTED", "3")]
        [InlineData(35521, true, false, "MSG_COM_DISCONNECTED", "LBL_8_3_REASON_NORMAL", "0")]
        [InlineData(35527, false, false, "MSG_COM_NO_RESPONSE_FROM_DEST", "LBL_8_3_REASON_CONNECTION_FAILURE", "3")]
        [InlineData(35142, false, false, "MSG_COM_DEST_BUSY", "LBL_8_3_REASON_BUSY", "3")]
        [InlineData(92001, false, true, "MSG_COM_DEST_DISCONNECTED", "LBL_8_3_REASON_NORMAL", "2")]
        [InlineData(92001, false, false, "MSG_COM_DEST_DISCONNECTED", "LBL_8_3_REASON_CONNECTION_FAILURE", "3")]
        [InlineData(12345, true, true, "MSG_COM_DEST_DISCONNECTED", "LBL_8_3_REASON_CONNECTION_FAILURE", "0")]
        [InlineData(0, true, true, "before", "before", "before")]
        public void AnEngineErrorCodeGivesItsMessage(int code, bool incoming, bool connected, string messageID, string historyID, string result)
        {
            // SetMessage and m_Connecting are private statics of MainHDVC, so they are reached by
            // reflection. Each row sets m_Connecting from its third column and IsCommingCall from
            // its second.
            FieldInfo connecting = typeof(MainHDVC).GetField("m_Connecting", BindingFlags.NonPublic | BindingFlags.Static);
            object wasConnecting = connecting.GetValue(null);
            bool wasIncoming = GUIDataManager.IsCommingCall;
            // Saved so the finally block can restore the shared static state that the running
            // program keeps using.
            string[] was = { GUIDataManager.MessageID, GUIDataManager.HistoryID, GUIDataManager.ResultCall };
            try
            {
                connecting.SetValue(null, connected);
                GUIDataManager.IsCommingCall = incoming;
                // A marker value. The row with code 0 expects "before" three times, which shows
                // that SetMessage left all three fields unchanged.
                GUIDataManager.MessageID = GUIDataManager.HistoryID = GUIDataManager.ResultCall = "before";
                // Traced from the rows: 92001 on a connected call gives result 2 and the normal
                // reason, but 3 and the failure reason when not connected. The rejections 35520,
                // 35527 and 35142 give 3. The incoming 35521 gives 0, and 12345 in its incoming,
                // connected row gives the disconnected message, the failure reason and 0.
                typeof(MainHDVC).GetMethod("SetMessage", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { code });
                Assert.Equal(new[] { messageID, historyID, result },
                    new[] { GUIDataManager.MessageID, GUIDataManager.HistoryID, GUIDataManager.ResultCall });
            }
            finally
            {
                connecting.SetValue(null, wasConnecting);
                GUIDataManager.IsCommingCall = wasIncoming;
                GUIDataManager.MessageID = was[0];
                GUIDataManager.HistoryID = was[1];
                GUIDataManager.ResultCall = was[2];
            }
        }
    }
}
