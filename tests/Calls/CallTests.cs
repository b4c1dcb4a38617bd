/*
 * Runs whole calls against the live program: outgoing and incoming calls, answering by hand or
 * automatically, cancel, decline, hang-up from either side, and the audio, camera, layout,
 * full-screen and share-screen toolbar buttons during a call. Each test gets a new LinePeer
 * listening at the peer address, and the constructor opens the ready gate. Dispose closes the peer
 * and shuts the gate again. The peer exchanges INVITE, RINGING, ACCEPT with a rate, DECLINE,
 * CANCEL, BYE and VIDEO lines with the program, which moves the program between screens. Outcomes
 * are checked through GUIStatus, the message taken and the newest history row.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms;
using HDVC.Forms.Display;
using HDVC.Forms.Tsunagaru;
using Xunit;

namespace HDVC.Tests.Calls
{
    /// <summary>
    /// The calls through the program's own screens and toolbar, with the engine stand-in carrying
    /// each call to a socket peer on loopback. The licence gate is lifted by the test's own call
    /// (ProgramHost.Ready); from the program's start it refuses every call.
    /// </summary>
    [Collection("Calls")]
    public sealed class CallTests : IDisposable
    {
        /// <summary>
        /// Shared by the whole collection, while the peer below is new for each test.
        /// </summary>
        private readonly ProgramHost host;
        /// <summary>
        /// A field initializer runs before the constructor body, so the peer already listens before
        /// any dial.
        /// </summary>
        private readonly LinePeer peer = LinePeer.Listen(ProgramHost.PeerAddress);

        public CallTests(ProgramHost host)
        {
            this.host = host;
            // Ready(true) must come before any dial, since with the gate shut the dial is refused,
            // as CallRuleTests shows.
            host.Ready(true);
        }

        public void Dispose()
        {
            peer.Dispose();
            // Shuts the gate again even after a failed test, because CallRuleTests shares the host
            // and asserts that the program is not ready.
            host.Ready(false);
            host.Idle();
        }

        private TsunagaruDialer Dialer => (TsunagaruDialer)host.Field("m_formDialer");

        /// <summary>
        /// Unlike the refusal tests, no message follows the click: the peer receives the call as an
        /// INVITE.
        /// </summary>
        private void Dial(string address) => host.Run(() =>
        {
            Dialer.Controls.Find("textBoxDialerNumber", true)[0].Text = address;
            Dialer.pictureBoxDialerCall_Click(null, null);
        });

        /// <summary>Dials the peer and lets it answer: the call is connected.</summary>
        private void Connect(int kbps = 2000)
        {
            Dial(ProgramHost.PeerAddress);
            // The program's first line names this terminal's own address after INVITE.
            Assert.StartsWith("INVITE " + ProgramHost.Self + " ", peer.Accept());
            // The test waits for the call-out window before the peer sends RINGING and then ACCEPT
            // with the rate in kbps, after which the status must reach gsCommunicate.
            host.WaitForm("m_formDisplayCallOut");
            peer.Send("RINGING");
            peer.Send("ACCEPT " + kbps);
            host.WaitStatus(GUIStatus.gsCommunicate);
        }

        /// <summary>After the call: the end message, the dialer again, the newest history row.</summary>
        private DataRow Ended(string messageID)
        {
            // Callers pass the message id expected for the way the call ended, then check Result
            // or HistoryMsg on the returned row.
            Assert.Equal(ProgramHost.Localized(messageID), host.TakeMessage());
            host.WaitStatus(GUIStatus.gsDialer);
            return HistoryManager.LoadHistoryData().Rows[0];
        }

        private LinePeer CallIn()
        {
            // The peer calls this terminal as PeerTerm. The program's first reply is RINGING, and
            // the caller is handed back still ringing, to be answered, declined or auto-answered.
            LinePeer caller = LinePeer.Call(ProgramHost.PeerAddress, ProgramHost.Self, "PeerTerm", 768);
            Assert.Equal("RINGING", caller.Read());
            return caller;
        }

        [Fact]
        public void OutgoingCallConnectsAndEnds()
        {
            // Counted before the call to show that the finished call adds exactly one IP-mode row.
            int rows = HistoryManager.GetHistoryItemCount(ComMode.cmIPMode);
            Connect(1500);
            // CallHistory[6] holds the rate as shown, and 1500 kbps appears as "1.5".
            Assert.Equal("1.5", GUIDataManager.CallHistory[6]);
            Assert.True(host.Run(() => ((Form)host.Field("m_formDisplayMainVideo")).Visible));
            Assert.True(((Stopwatch)host.Field("m_durationWatch")).IsRunning);
            host.Call("pictureBoxToolbarB10TalkOff_MouseUp");
            Assert.Equal("BYE", peer.Read());
            DataRow row = Ended("MSG_COM_DISCONNECTED");
            Assert.Equal(rows + 1, HistoryManager.GetHistoryItemCount(ComMode.cmIPMode));
            Assert.Equal(ProgramHost.PeerAddress, row["Address"]);
            // In the rows seen here, Result is 2 for an outgoing call that connected, 0 for an
            // answered incoming call, 1 for a declined incoming call and 3 for an outgoing call
            // that never connected.
            Assert.Equal("2", row["Result"]);
        }

        /// <summary>The call's rate as the history shows it: Mbps with one decimal from 1000 kbps.</summary>
        [Theory]
        [InlineData(2000, "2.0")]
        [InlineData(768, "768")]
        public void TheConnectedRateIsRecordedInMbps(int kbps, string shown)
        {
            Connect(kbps);
            // 2000 / 1000 = 2, which is shown as "2.0", while 768 is below 1000 and is shown
            // unchanged as kbps.
            Assert.Equal(shown, GUIDataManager.CallHistory[6]);
            // Ends the call so the shared program is back on the dialer for the next test.
            HangUp();
        }

        [Fact]
        public void CancelWhileRinging()
        {
            Dial(ProgramHost.PeerAddress);
            peer.Accept();
            peer.Send("RINGING");
            var callOut = (DisplayCallOut)host.WaitForm("m_formDisplayCallOut");
            // Stops the call while the peer has only sent RINGING. The peer reads CANCEL, and the
            // call that never connected records Result 3.
            host.Run(() => callOut.StopCall());
            Assert.Equal("CANCEL", peer.Read());
            Assert.Equal("3", Ended("MSG_COM_DISCONNECTED")["Result"]);
        }

        [Fact]
        public void OutgoingCallDeclinedByThePeer()
        {
            Dial(ProgramHost.PeerAddress);
            peer.Accept();
            host.WaitForm("m_formDisplayCallOut");
            // DECLINE without RINGING first gives the message and reason that CallRuleTests
            // expects for code 35520.
            peer.Send("DECLINE");
            Assert.Equal("LBL_8_3_REASON_REJECTED", Ended("MSG_COM_CONNECTION_DEFINED")["HistoryMsg"]);
        }

        [Fact]
        public void IncomingCallAnsweredByHand()
        {
            using (LinePeer caller = CallIn())
            {
                var callIn = (DisplayCallIn)host.WaitForm("m_formDisplayCallIn");
                // While the call rings, Source holds the caller's address.
                Assert.Equal(ProgramHost.PeerAddress, GUIDataManager.Source);
                // Answering sends ACCEPT followed by a rate to the caller.
                host.Run(() => callIn.AcceptCall());
                Assert.StartsWith("ACCEPT ", caller.Read());
                host.WaitStatus(GUIStatus.gsCommunicate);
                host.Call("pictureBoxToolbarB10TalkOff_MouseUp");
                Assert.Equal("BYE", caller.Read());
                Assert.Equal("0", Ended("MSG_COM_DISCONNECTED")["Result"]);
            }
        }

        [Fact]
        public void IncomingCallDeclined()
        {
            using (LinePeer caller = CallIn())
            {
                var callIn = (DisplayCallIn)host.WaitForm("m_formDisplayCallIn");
                // Counted while the call-in window is up. The dialer status can come back before
                // the row is written, hence the wait below.
                int rows = HistoryManager.GetHistoryItemCount(ComMode.cmIPMode);
                host.Run(() => callIn.DeclineCall());
                Assert.Equal("DECLINE", caller.Read());
                host.WaitStatus(GUIStatus.gsDialer);
                ProgramHost.Wait(() => HistoryManager.GetHistoryItemCount(ComMode.cmIPMode) > rows, "the history row");
                DataRow row = HistoryManager.LoadHistoryData().Rows[0];
                Assert.Equal("1", row["Result"]);
                Assert.Equal("LBL_8_3_REASON_REJECTED", row["HistoryMsg"]);
            }
        }

        [Fact]
        public void IncomingCallAnsweredAutomatically()
        {
            // Turns auto-answer on, where 0 is the write's success result. The program then
            // replies ACCEPT with no window pressed.
            Assert.Equal(0, DeviceManager.DataBase_WriteSettingParam("//GUI/AutoAnswer", "1"));
            try
            {
                using (LinePeer caller = CallIn())
                {
                    Assert.StartsWith("ACCEPT ", caller.Read());
                    host.WaitStatus(GUIStatus.gsCommunicate);
                    // The caller hangs up here, so the end message is the destination-disconnected
                    // one.
                    caller.Send("BYE");
                    Ended("MSG_COM_DEST_DISCONNECTED");
                }
            }
            finally
            {
                // Reset in finally, or later tests' incoming calls would be answered by
                // themselves.
                DeviceManager.DataBase_WriteSettingParam("//GUI/AutoAnswer", "0");
            }
        }

        [Fact]
        public void TheOtherSideHangsUp()
        {
            Connect();
            peer.Send("BYE");
            // The peer's BYE first shows gsDisCall and then the dialer. Message and reason match
            // CallRuleTests' 92001 row for a connected call.
            host.WaitStatus(GUIStatus.gsDisCall);
            Assert.Equal("LBL_8_3_REASON_NORMAL", Ended("MSG_COM_DEST_DISCONNECTED")["HistoryMsg"]);
        }

        private void HangUp()
        {
            // Ends a call this side started: toolbar hang-up, BYE at the peer, then the
            // disconnected message.
            host.Call("pictureBoxToolbarB10TalkOff_MouseUp");
            Assert.Equal("BYE", peer.Read());
            Ended("MSG_COM_DISCONNECTED");
        }

        [Fact]
        public unsafe void MicrophoneAndSpeakerControlsInACall()
        {
            // The volumes before the test, restored in finally on both GUIDataManager and the
            // device.
            int mic = GUIDataManager.MicVolumn, speaker = GUIDataManager.SpeakerVolumn, value;
            Connect();
            try
            {
                host.Call("pictureBoxToolbarB4MicMute_MouseUp");
                Assert.True(MainHDVC.IsMuteMic);
                Assert.Equal(DeviceStatus.dsOff, GUIDataManager.StatusButton.GetButtonFromID((int)StatusButtonID.MicroID).Status);
                host.Call("pictureBoxToolbarB4MicMute_MouseUp");
                Assert.False(MainHDVC.IsMuteMic);

                host.Call("pictureBoxToolbarB5MicVolume_MouseUp");
                // The target is 30, or 31 if the mic already stands at 30, so the change can be
                // seen. The device volume read back must equal it.
                host.Run(() => ((DisplayMicVolumn)host.Field("volumnMicForm")).MicVolumCustomTrackBar.Value = mic == 30 ? 31 : 30);
                DeviceManager.GetMicrophoneVolume(&value);
                Assert.Equal(mic == 30 ? 31 : 30, value);

                host.Call("pictureBoxToolbarB6Speaker_MouseUp");
                // The same for the speaker with 40 or 41, through the speaker form's private
                // m_customTrackBar reached with ProgramHost.Of.
                host.Run(() => ((CustomTrackBar)ProgramHost.Of(host.Field("volumnSpkForm"), "m_customTrackBar")).Value = speaker == 40 ? 41 : 40);
                DeviceManager.GetSpeakersVolume(&value);
                Assert.Equal(speaker == 40 ? 41 : 40, value);
            }
            finally
            {
                // The null-conditional call skips a pop-up whose field is null.
                host.Run(() => ((Form)host.Field("volumnMicForm"))?.Close());
                host.Run(() => ((Form)host.Field("volumnSpkForm"))?.Close());
                GUIDataManager.MicVolumn = mic;
                GUIDataManager.SpeakerVolumn = speaker;
                DeviceManager.SetMicrophoneVolumeWrapper(mic);
                DeviceManager.SetSpeakersVolumeWrapper(speaker);
            }
            HangUp();
        }

        [Fact]
        public void CameraAndLayoutControlsInACall()
        {
            Connect();
            // The first press mutes the camera and the second unmutes it.
            host.Call("pictureBoxToolbarB7CamMute_MouseUp");
            Assert.True(MainHDVC.IsMuteVideo);
            host.Call("pictureBoxToolbarB7CamMute_MouseUp");
            Assert.False(MainHDVC.IsMuteVideo);

            // The settings button and the image-source button each change the layout, and the
            // screen stays in gsCommunicate.
            LayoutType layout = (LayoutType)ProgramHost.Static("m_layoutType");
            host.Call("pictureBoxToolbarB8Setting_MouseUp");
            LayoutType next = (LayoutType)ProgramHost.Static("m_layoutType");
            Assert.NotEqual(layout, next);
            Assert.Equal(GUIStatus.gsCommunicate, GUIDataManager.MainGUIStatus);
            host.Call("pictureBoxToolbarB11ImgSourceChange_MouseUp");
            Assert.NotEqual(next, (LayoutType)ProgramHost.Static("m_layoutType"));
            HangUp();
        }

        [Fact]
        public void FullScreenAndShareScreenInACall()
        {
            Connect();
            // Toggles m_viewAll: on after the first press, off after the second.
            host.Call("pixtureBoxToolbarB1ViewFull_MouseUp");
            Assert.True((bool)host.Field("m_viewAll"));
            host.Call("pixtureBoxToolbarB1ViewFull_MouseUp");
            Assert.False((bool)host.Field("m_viewAll"));

            // The first MouseDown starts document sharing and sends VIDEO 1 to the peer. After
            // MouseEnter, a second MouseDown returns to the call and sends VIDEO 2.
            host.Call("pictureBoxToolbarB9Menu_MouseDown");
            Assert.Equal(GUIStatus.gsShareDoc, GUIDataManager.MainGUIStatus);
            Assert.Equal("VIDEO 1", peer.Read());
            host.Call("pictureBoxToolbarB9Menu_MouseEnter");
            host.Call("pictureBoxToolbarB9Menu_MouseDown");
            Assert.Equal(GUIStatus.gsCommunicate, GUIDataManager.MainGUIStatus);
            Assert.Equal("VIDEO 2", peer.Read());
            HangUp();
        }
    }
}
