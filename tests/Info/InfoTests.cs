/*
 * Drives the running program's info screen and its device lists through the shared host of the
 * "Calls" collection. Handlers run on the program's UI thread through host.Call and host.Run,
 * private InfoApp handlers are reached by reflection, and ProgramHost.Wait polls from the test
 * thread until the program catches up. Each test that changes shared state (the encryption
 * setting, the licence gate, the device list variable) puts it back in a finally block, so the
 * next test in the collection finds the program as before.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Info;
using HDVC.Forms.Tsunagaru;
using HDVC.Tests.Calls;
using Xunit;

namespace HDVC.Tests.Info
{
    /// <summary>
    /// The info screen (toolbar B3) and the device lists of the running program (the Calls host).
    /// </summary>
    [Collection("Calls")]
    public sealed class InfoTests
    {
        private readonly ProgramHost host;

        public InfoTests(ProgramHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Read without going to the UI thread; it can be null before the screen is first opened,
        /// which OpenInfo's wait allows for.
        /// </summary>
        private InfoApp Info => (InfoApp)host.Field("m_formInfoApp");

        /// <summary>
        /// Finds the label anywhere under the screen; [0] throws if no control has that name.
        /// </summary>
        private string Value(string label) => host.Run(() => Info.Controls.Find(label, true)[0].Text);

        private bool Enabled(string button) => host.Run(() => host.Main.Controls.Find(button, true)[0].Enabled);

        private void OpenInfo()
        {
            // With no arguments, Call passes one null per parameter, as a left click does.
            host.Call("pictureBoxToolbarB3Info_MouseUp");
            ProgramHost.Wait(() => host.Run(() => Info != null && Info.Visible), "the info screen");
        }

        [Fact]
        public void InfoShowsTheTerminalAndBackBringsTheToolbarBack()
        {
            // Kept so the test can check that Back returns to this same screen.
            GUIStatus screen = GUIDataManager.MainGUIStatus;
            // The current value is read into a 256-character buffer so the finally block can write
            // it back.
            var encryption = new StringBuilder(256);
            DeviceManager.DataBase_ReadSettingParam("//GUI/Encryption", encryption, 256);
            DeviceManager.DataBase_WriteSettingParam("//GUI/Encryption", "1");
            try
            {
                // The encryption value is only needed while the screen opens, which is when the
                // first page reads it, so the value shown as LBL_COM_ON stays after the restore.
                OpenInfo();
            }
            finally
            {
                DeviceManager.DataBase_WriteSettingParam("//GUI/Encryption", encryption.ToString());
            }
            string ip = InfoManager.GetOwnerIP();
            Assert.Equal("3.1.6", Value("labelVersionValue"));
            Assert.Equal(ip, Value("labelIPAddressValue"));
            Assert.Equal(InfoManager.GetSubNetMask(ip), Value("labelSubnetMaskValue"));
            Assert.Equal(ServiceManager.MACAddress, Value("labelMACAddressValue"));
            Assert.Equal(ProgramHost.Localized("LBL_COM_ON"), Value("labelCodeComValue"));
            Assert.Equal(GUIDataManager.NetworkStatus ? ProgramHost.Localized("LBL_COM_UNREGISTERED_SERVICE") : "-", Value("labelUseTimeLimitValue"));
            // Both toolbar buttons stay disabled while the info screen is open.
            Assert.False(Enabled("pictureBoxToolbarB3Info"));
            Assert.False(Enabled("pictureBoxToolbarB8Setting"));

            // The two nulls stand in for the sender and event arguments of the Back handler.
            host.Run(() => typeof(InfoApp).GetMethod("buttonBack_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Info, new object[2]));
            ProgramHost.Wait(() => !GUIDataManager.ShowInfo, "the info screen closed");
            Assert.False(host.Run(() => Info.Visible));
            Assert.Equal(screen, GUIDataManager.MainGUIStatus);
            Assert.True(Enabled("pictureBoxToolbarB3Info"));
            Assert.True(Enabled("pictureBoxToolbarB8Setting"));
        }

        [Fact]
        public void InfoInACallShowsTheEngineStatisticsAndClosesWithTheCall()
        {
            // Lifts the licence gate so the dialer can place the call; the finally block puts the
            // gate back.
            host.Ready(true);
            try
            {
                using (LinePeer peer = LinePeer.Listen(ProgramHost.PeerAddress))
                {
                    host.Run(() =>
                    {
                        var dialer = (TsunagaruDialer)host.Field("m_formDialer");
                        dialer.Controls.Find("textBoxDialerNumber", true)[0].Text = ProgramHost.PeerAddress;
                        dialer.pictureBoxDialerCall_Click(null, null);
                    });
                    peer.Accept();
                    // The peer answers the call, and the program moves to gsCommunicate.
                    peer.Send("ACCEPT 1500");
                    host.WaitStatus(GUIStatus.gsCommunicate);

                    OpenInfo();
                    Assert.Equal(ComManager.AudioCodecName[1], Value("labelAudioCodecValue"));
                    Assert.Equal(ComManager.VideoCodecName[1], Value("labelVideoCodecValue"));
                    Assert.Equal(GUIDataManager.Destination, Value("labelDestinationValue"));
                    // The statistics page and back: the first page shows its encryption row again.
                    MethodInfo page = typeof(InfoApp).GetMethod("buttonNextPage_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Two presses go to the statistics page and back to the first page.
                    host.Run(() => { page.Invoke(Info, new object[2]); page.Invoke(Info, new object[2]); });
                    Assert.True(host.Run(() => Info.Controls.Find("labelCodeComValue", true)[0].Visible));

                    // The peer hangs up, and the info screen closes along with the call.
                    peer.Send("BYE");
                    host.WaitStatus(GUIStatus.gsDialer);
                    Assert.False(GUIDataManager.ShowInfo);
                    // Closes the message box the program shows when the call ends.
                    host.TakeMessage();
                }
            }
            finally
            {
                host.Ready(false);
            }
        }

        [Fact]
        public void UnpluggedCameraIsMutedAndAPluggedMicrophoneIsTaken()
        {
            string file = Path.GetTempFileName();
            string before = Environment.GetEnvironmentVariable("MEDIACONT_DEVICES");
            Func<DeviceListManager, string> current = list => list.CurrentDevice.Name;
            try
            {
                // The program polls the file named by MEDIACONT_DEVICES to learn which devices are
                // plugged in.
                File.WriteAllText(file, "camera Cam A\nmicrophone Mic A\nspeaker Spk A\n");
                Environment.SetEnvironmentVariable("MEDIACONT_DEVICES", file);
                ProgramHost.Wait(() => current(DeviceManager.videoListManager) == "Cam A", "camera Cam A");

                // The camera disappears from the list and a second microphone appears.
                File.WriteAllText(file, "microphone Mic A\nmicrophone Mic B\nspeaker Spk A\n");
                ProgramHost.Wait(() => current(DeviceManager.microphoneListManager) == "Mic B", "microphone Mic B");
                // An empty round trip to the UI thread lets the rest of that poll finish before
                // the asserts.
                host.Run(() => { });  // the rest of that poll
                Assert.Equal(DevInfo.DEVICEINFO_MUTE, DeviceManager.videoListManager.CurrentDevice);
                Assert.Equal(DeviceStatus.dsOff, (DeviceStatus)GUIDataManager.StatusButton[(int)StatusButtonType.Video].Status);
                Assert.Equal(DeviceStatus.dsOn, (DeviceStatus)GUIDataManager.StatusButton[(int)StatusButtonType.Microphone].Status);
                Assert.Equal("stub:microphone:Mic B", DataAccess.LoadSettingValue("Sound", "MicroPath", LoadSettingMode.lsmNormal));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MEDIACONT_DEVICES", before);
                File.Delete(file);
                // Waits until the camera is back from mute, so later tests start with a camera.
                ProgramHost.Wait(() => DeviceManager.videoListManager.CurrentDevice != DevInfo.DEVICEINFO_MUTE, "the camera back");
            }
        }
    }
}
