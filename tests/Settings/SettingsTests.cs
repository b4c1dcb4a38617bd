/*
 * Covers each settings page as the toolbar's menu opens it, on the program started by the shared
 * SettingsHost. A test sets values on the page and saves, expecting the success message. It then
 * reads the result in three places: the settings file through Xml, the data store through Db, and
 * the program's own state (GUIDataManager, the device lists, the main form). Most tests reopen the
 * page to see the saved values shown again, then put the setting back for the next test.
 * SettingsRestartTests starts a separate program with a stored connection mode to see it taken up
 * at start.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using HDVC.Forms.Setting;
using Xunit;
using static HDVC.Tests.ProgramHost;
using static HDVC.Tests.Settings.SettingsHost;

namespace HDVC.Tests.Settings
{
    /// <summary>
    /// Each settings page as the menu opens it from the toolbar's Setting button: the stored
    /// values shown, a change saved, kept on reopening and taken up where the program uses it.
    /// </summary>
    [Collection("Settings")]
    public sealed class SettingsTests
    {
        /// <summary>
        /// One host is shared by the "Settings" collection, so each test puts back what it changes
        /// that the others read.
        /// </summary>
        private readonly SettingsHost host;

        public SettingsTests(SettingsHost host)
        {
            this.host = host;
            host.OpenMenu();
        }

        /// <summary>
        /// Reads the data store that the program keeps apart from the settings file Xml reads;
        /// sound and camera devices and the connection mode are checked in both.
        /// </summary>
        private static string Db(string section, string key) => DataAccess.LoadSettingValue(section, key, LoadSettingMode.lsmNormal);

        /// <summary>
        /// Takes a string for a fixed culture, so the language test can expect a message in the
        /// language just saved, whatever the thread's culture.
        /// </summary>
        private static string Text(string id, string culture) => GUIDataManager.LocalizeManager.GetString(id, new CultureInfo(culture));

        /// <summary>
        /// Saves the connection mode chosen by the radio button and expects the success message.
        /// </summary>
        private void SaveMode(string radio)
        {
            Form page = host.Open("ConnectionMode");
            host.Check(page, radio);
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Save(page));
        }

        [Fact]
        public void ConnectionModeSwitchesTheSettingsFileTheStoredModeTheEngineAndTheMenu()
        {
            // The IP-mode menu has 15 rows, while the Tsunagaru-mode menu has 12.
            Assert.Equal(15, host.Rows.Length);
            try
            {
                // In Tsunagaru mode ConnectMode and the stored Mode are "0", and SIPState is 0.
                SaveMode("radioTsunagaruMode");
                Assert.Equal(ComMode.cmTsunagaruMode, GUIDataManager.ConnectionMode);
                Assert.Equal("0", Xml("//GUI/ConnectMode"));
                Assert.Equal("0", Db("ConnectionMode", "Mode"));
                // The menu is rebuilt after the save, so its row count is polled rather than read
                // once.
                Wait(() => host.Rows.Length == 12, "the Tsunagaru-mode menu");
                Assert.Equal(0, GUIDataManager.SIPState);
            }
            finally
            {
                // IP mode is restored in finally so a failed assertion does not leave the other
                // tests on the Tsunagaru menu.
                SaveMode("radioStandardMode");
            }
            Assert.Equal(ComMode.cmIPMode, GUIDataManager.ConnectionMode);
            Assert.Equal("1", Xml("//GUI/ConnectMode"));
            Assert.Equal("1", Db("ConnectionMode", "Mode"));
            Wait(() => host.Rows.Length == 15, "the IP-mode menu");
            // The engine comes back on its own after the switch, so SIPState is polled until it
            // reads 1.
            Wait(() => GUIDataManager.SIPState == 1, "the engine restarted");
        }

        [Fact]
        public void CommunicationIsSavedShownAgainAndInitialized()
        {
            Form page = host.Open("Communication");
            // Index 1 of the rate list is 1.5 Mbps, stored as "1500"; index 2 of the packet list
            // (1280, 1140, 1020, ...) is 1020 bytes, stored as "1020".
            host.Choose(page, "comboBoxBandwidth", 1);
            host.Check(page, "radioHD720ComValid");
            host.Check(page, "radioEncryptionValid");
            host.Type(page, "textBoxEncryptionKey", "abcd1234");
            host.Choose(page, "comboBoxPacketSize", 2);
            host.Check(page, "radioUseAutoAnswer");
            host.Check(page, "radioUseDualStream");
            host.Check(page, "radioQoSValid");
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Save(page));
            // The expected values line up one to one with the tag names that follow.
            Assert.Equal(new[] { "1500", "1", "1", "abcd1234", "1020", "1", "1", "1" }, new[] { "MaxBandWidth", "HD720pCom",
                "Encryption", "PresharedKey", "MaxPacketSize", "AutoAnswer", "DualStream", "QoS" }.Select(t => Xml("//GUI/" + t)));
            // Saving with encryption on also turns the fourth status button's crypto state on.
            Assert.Equal(CryptoStatus.lsOn, ((ButtonData)GUIDataManager.StatusButton[3]).Status);

            page = host.Reopen("Communication");
            Assert.Equal("1.5 Mbps", host.Chosen(page, "comboBoxBandwidth"));
            Assert.Equal("1020 bytes", host.Chosen(page, "comboBoxPacketSize"));
            Assert.True(host.Run(() => host.Find<RadioButton>(page, "radioQoSValid").Checked));
            // The reopened page shows the DesignInfo.ENCRYPT_KEY_VALUE constant in the key box,
            // not the "abcd1234" that was stored.
            Assert.Equal(DesignInfo.ENCRYPT_KEY_VALUE, host.Run(() => host.Find<TextBox>(page, "textBoxEncryptionKey").Text));

            // Initialize asks first; answering Yes writes the defaults.
            host.Click(page, "buttonInitialize");
            Assert.Equal(Localized("MSG_M_INITIALIZE_COMMUNICATION"), host.Answer(DialogResult.Yes));
            // The click was posted, so the test waits until QoS reads "0" as the sign the defaults
            // are written.
            Wait(() => Xml("//GUI/QoS") == "0", "the defaults saved");
            // The defaults are the first item of each list (2000 for 2.0 Mbps, 1280 bytes) with
            // every option off and an empty key.
            Assert.Equal(new[] { "2000", "0", "0", "", "1280", "0", "0" }, new[] { "MaxBandWidth", "HD720pCom",
                "Encryption", "PresharedKey", "MaxPacketSize", "AutoAnswer", "DualStream" }.Select(t => Xml("//GUI/" + t)));
            Assert.Equal("2.0 Mbps", host.Chosen(page, "comboBoxBandwidth"));
            Assert.Equal(CryptoStatus.lsOff, ((ButtonData)GUIDataManager.StatusButton[3]).Status);
        }

        [Fact]
        public void PortsAreSavedManuallyWithTheirRtcpPorts()
        {
            Form page = host.Open("Port");
            host.Check(page, "radioManual");
            host.Type(page, "textBoxAudioRTPPort", "50100");
            host.Type(page, "textBoxVideoRTPPort", "50102");
            host.Type(page, "textBoxSubVideoRTPPort", "50116");
            // The ports are even and distinct within the allowed range, so the save succeeds.
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Save(page));
            Assert.Equal("1", Xml("//GUI/PortSetting"));
            // Each RTCP port is stored as its RTP port plus one, for example 50100 gives 50101 and
            // 50116 gives 50117.
            Assert.Equal(new[] { "50100", "50101", "50102", "50103", "50116", "50117" }, new[] { "AudioRtpPort", "AudioRtcpPort",
                "VideoRtpPort", "VideoRtcpPort", "SubVideoRtpPort", "SubVideoRtcpPort" }.Select(t => Xml("//GUI/Lan/" + t)));
            page = host.Reopen("Port");
            Assert.Equal("50100", host.Run(() => host.Find<TextBox>(page, "textBoxAudioRTPPort").Text));

            // Going back to standard ports resets PortSetting to "0" for the other tests.
            host.Check(page, "radioStandard");
            host.Save(page);
            Assert.Equal("0", Xml("//GUI/PortSetting"));
        }

        [Fact]
        public void StaticNatAndNatTraversalGreyEachOtherOut()
        {
            Form page = host.Open("StaticNAT");
            host.Check(page, "radioUseStaticNATYes");
            host.Type(page, "textBoxWANSideAddress", "127.0.4.5");
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Save(page));
            Assert.Equal(new[] { "1", "127.0.4.5" }, new[] { Xml("//GUI/StaticNATSetting"), Xml("//GUI/Wan/IpAddr") });
            // Static NAT on greys the traversal row.
            Assert.True(host.Row("DynamicNAT").Grayouted);
            // A greyed row takes no press, so the menu still shows the static NAT page.
            Assert.Same(page, host.Open("DynamicNAT"));
            host.Check(page, "radioUseStaticNATNo");
            host.Save(page);
            Assert.False(host.Row("DynamicNAT").Grayouted);

            page = host.Open("DynamicNAT");
            host.Check(page, "radioDynamicNATOn");
            host.Click(page, "buttonSave");
            Assert.Equal(Localized("MSG_M_CONF_CALLTHROUGH_NAT_ACT"), host.Answer(DialogResult.Yes));
            // Turning traversal on first asks for confirmation, answered Yes, and then reports the
            // save.
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Answer());
            // With traversal on, the SIP port is set to 15060 when SipProtocol is "1" and to 5060
            // otherwise.
            Assert.Equal(new[] { "1", Xml("//GUI/SipProtocol") == "1" ? "15060" : "5060" }, new[] { Xml("//GUI/OverNATSetting"), Xml("//GUI/SipPort") });
            Assert.True(host.Row("StaticNAT").Grayouted);
            page = host.Reopen("DynamicNAT");
            host.Check(page, "radioDynamicNATOff");
            host.Save(page);
            Assert.False(host.Row("StaticNAT").Grayouted);
        }

        [Fact]
        public void SipProtocolAndPortsAreSaved()
        {
            Form page = host.Open("SIP");
            // Choosing TCP stores SipProtocol as "0".
            host.Check(page, "radioTCP");
            host.Check(page, "radioManual");
            host.Type(page, "textBoxSIPPortNumber", "5070");
            host.Check(page, "radioBFCPManual");
            host.Type(page, "textBoxBFCPPortNumber", "5802");
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Save(page));
            Assert.Equal(new[] { "0", "1", "5070", "1", "5802" }, new[] { "SipProtocol", "SipPortSetting", "SipPort",
                "BfcpPortSetting", "Lan/BFCPPort" }.Select(t => Xml("//GUI/" + t)));
            page = host.Reopen("SIP");
            Assert.Equal("5802", host.Run(() => host.Find<TextBox>(page, "textBoxBFCPPortNumber").Text));
            Assert.True(host.Run(() => host.Find<RadioButton>(page, "radioTCP").Checked));
        }

        [Fact]
        public void SoundDevicesAndTonesAreSavedAndTheSpeakerTestStartsAndStops()
        {
            Form page = host.Open("Sound");
            Assert.Equal(new[] { "－", "Mic A", "Mic B" }, host.Run(() => host.Find<ComboBox>(page, "comboBoxMICDevice").Items.Cast<object>().Select(i => i.ToString()).ToArray()));
            // Index 2 is the second device ("Mic B"), which the data store records as device
            // number "1", one less than its index, because of the placeholder.
            host.Choose(page, "comboBoxMICDevice", 2);
            host.Choose(page, "comboBoxSpeakerDevice", 2);
            foreach (string radio in new[] { "radioEchoCancelNo", "radioDialToneNo", "radioSoundReceiptNo", "radioOffAGC" })
                host.Check(page, radio);
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Save(page));
            Assert.Equal(new[] { "0", "0", "0", "0" }, new[] { "//GUI/EchoCanceller", "//GUI/DialTone", "//GUI/SoundOfReceipt", "//Speex/AutoGainControl" }.Select(Xml));
            Assert.Equal(new[] { "1", "Mic B", "1", "Speaker B" }, new[] { Db("Sound", "Micro"), Db("Sound", "MicroName"), Db("Sound", "Speaker"), Db("Sound", "SpeakerName") });
            Assert.Equal("Mic B", DeviceManager.microphoneListManager.CurrentDevice.Name);
            // Dial tone and the receipt sound off clear both ring flags of the main form.
            Assert.False(host.Main.fRingBackTone || host.Main.fRingTone);

            page = host.Reopen("Sound");
            Assert.Equal("Speaker B", host.Chosen(page, "comboBoxSpeakerDevice"));
            // The same button starts and stops the speaker test, and the static
            // SettingSound.m_isStopTest flag shows which state it is in.
            host.Click(page, "buttonStart");
            Wait(() => !SettingSound.m_isStopTest, "the speaker test");
            host.Click(page, "buttonStart");
            Wait(() => SettingSound.m_isStopTest, "the speaker test stopped");
            foreach (string radio in new[] { "radioDialToneYes", "radioSoundReceiptYes" })
                host.Check(page, radio);
            host.Save(page);
            // Turning both sounds back on sets both flags again and leaves the next test with
            // tones on.
            Assert.True(host.Main.fRingBackTone && host.Main.fRingTone);
        }

        /// <summary>A device name is stored as the sound page hands it on, apostrophes and all.</summary>
        [Fact]
        public void ADeviceNameIsSavedAsItIs()
        {
            string before = Db("Sound", "MicroName");
            var items = new List<SettingItem> { new SettingItem("MicroName", "Bob's Mic") };
            try
            {
                // The save is called directly with the list the sound page would pass.
                SettingManager.SaveSoundSettings(items);
                Assert.Equal("Bob's Mic", Db("Sound", "MicroName"));
                // The item's value is still the name as given after the save.
                Assert.Equal("Bob's Mic", items[0].Value);
            }
            finally
            {
                // The earlier name is restored in finally even if an assertion fails.
                SettingManager.SaveSoundSettings(new List<SettingItem> { new SettingItem("MicroName", before) });
            }
        }

        [Fact]
        public void CameraAndTransferViewAreSavedWithThePreviewShown()
        {
            Form page = host.Open("Camera");
            host.Choose(page, "comboBoxCameraDevice", 2);
            // Choosing a camera makes it the current device at once, before any save.
            Assert.Equal("Camera B", DeviceManager.videoListManager.CurrentDevice.Name);
            host.Check(page, "radioTransferVideoValid");
            Assert.Equal(Localized("MSG_popup_SAVE_SUCCESS"), host.Save(page));
            Assert.Equal("1", Xml("//GUI/TransferView"));
            // As with the microphone, combo index 2 is stored as device "1" with the name "Camera
            // B".
            Assert.Equal(new[] { "1", "Camera B" }, new[] { Db("Camera", "Device"), Db("Camera", "CameraName") });

            page = host.Reopen("Camera");
            Assert.Equal("Camera B", host.Chosen(page, "comboBoxCameraDevice"));
            Assert.True(host.Run(() => host.Find<Panel>(page, "panelPreviewVideo").Visible));
            // Transfer view is set back to off for the other tests.
            host.Check(page, "radioTransferVideoInvalid");
            host.Save(page);
        }

        [Fact]
        public void LanguageDateTimeFormatAndMenuHidingAreApplied()
        {
            Form page = host.Open("GUI");
            // Index 0 of the language list is Japanese, and the save message already comes in that
            // language.
            host.Choose(page, "comboBoxLanguage", 0);
            host.Check(page, "radioYMD");
            host.Check(page, "radio12H");
            host.Check(page, "radioOnHideMenu");
            host.Click(page, "buttonSave");
            Assert.Equal(Text("MSG_popup_SAVE_SUCCESS", "ja-JP"), host.Answer());
            Assert.Equal(Text("LBL_11_2_CONN_MODE_SETTING", "ja-JP"), host.Row("ConnectionMode").SubItemList[0].Text1);
            Assert.Equal(Text("BTN_COM_SAVE", "ja-JP"), host.Run(() => host.Find<Button>(page, "buttonSave").Text));
            // Year-month-day with 12-hour time gives "yyyy/MM/dd" and "hh:mm tt".
            Assert.Equal(new[] { "yyyy/MM/dd", "hh:mm tt" }, new[] { GUIDataManager.DateFormat, GUIDataManager.HourFormat });
            Assert.Equal("1", Xml("//GUI/HideMenu"));
            // With HideMenu stored as "1", the main form's check turns auto-hide on.
            host.Call("CheckConditionAutoHideMenu", false);
            Assert.True(host.Field<bool>("m_enableAutoHideMenu"));

            // The open page is relabelled in place, so its language combo already shows the
            // Japanese name.
            Assert.Equal(Text("ITM_11_3_JAPANESE", "ja-JP"), host.Chosen(page, "comboBoxLanguage"));
            page = host.Reopen("GUI");
            // The Japanese item carries the value "1".
            Assert.Equal("1", host.Run(() => ((SettingItem)host.Find<ComboBox>(page, "comboBoxLanguage").SelectedItem).Value));
            host.Choose(page, "comboBoxLanguage", 1);
            host.Check(page, "radioMDY");
            host.Check(page, "radio24H");
            host.Check(page, "radioOffHideMenu");
            Assert.Equal(Text("MSG_popup_SAVE_SUCCESS", "en-US"), host.Save(page));
            Assert.Equal(Text("LBL_11_2_CONN_MODE_SETTING", "en-US"), host.Row("ConnectionMode").SubItemList[0].Text1);
            // Month-day-year gives "MMM/dd/yyyy".
            Assert.Equal("MMM/dd/yyyy", GUIDataManager.DateFormat);
        }

        [Fact]
        public void OssLicencesAreShownAndTheTermsWaitForARegisteredService()
        {
            Form page = host.Open("OSSInfo");
            Assert.StartsWith(Localized("MSG_OSS1_001"), host.Run(() => host.Find<RichTextBox>(page, "richTextBoxLicenseInfo").Text));
            // The terms row stays greyed while no service is registered.
            Assert.True(host.Row("TermDisplay").Grayouted);
        }
    }

    /// <summary>The connection mode chosen before is the one the program starts in.</summary>
    public sealed class SettingsRestartTests
    {
        [Fact]
        public void TheStoredConnectionModeIsTakenUpAtTheNextStart()
        {
            // This host is outside the collection, so it starts a program of its own and writes
            // Mode "0" to the data store before the program starts.
            using (SettingsHost host = new SettingsHost("0"))
            {
                host.OpenMenu();
                Assert.Equal(ComMode.cmTsunagaruMode, GUIDataManager.ConnectionMode);
                Assert.Equal("0", Xml("//GUI/ConnectMode"));
                // The program came up in Tsunagaru mode, so its menu has the 12 rows of that mode.
                Assert.Equal(12, host.Rows.Length);
            }
        }
    }
}
