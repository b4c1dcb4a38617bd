/*
 * Checks the input rules of the settings pages against the program started by the shared
 * SettingsHost. Each test opens a page through the host, types or checks values on the UI thread
 * and presses Save. It then compares the text of the message box that opens with the localized
 * refusal, and reads the settings file to show the stored value did not change. One test calls the
 * encryption key's KeyPress handler directly to see a single character refused.
 */
using System.Linq;
using System.Windows.Forms;
using HDVC.Business;
using Xunit;
using static HDVC.Tests.ProgramHost;
using static HDVC.Tests.Settings.SettingsHost;

namespace HDVC.Tests.Settings
{
    /// <summary>
    /// The input rules of the settings pages: what each page refuses, with its message, saving
    /// nothing.
    /// </summary>
    [Collection("Settings")]
    public sealed class SettingsRulesTests
    {
        /// <summary>
        /// One host is shared by every class in the "Settings" collection, so a value one test
        /// saves stays for the next unless that test puts it back.
        /// </summary>
        private readonly SettingsHost host;

        public SettingsRulesTests(SettingsHost host)
        {
            this.host = host;
            // xUnit builds a new instance for each test, so the menu is opened, and waited for,
            // before every test.
            host.OpenMenu();
        }

        /// <summary>
        /// The three manual RTP ports are read before and after a refused save to show none of them
        /// was written.
        /// </summary>
        private static readonly string[] LanPorts = { "//GUI/Lan/AudioRtpPort", "//GUI/Lan/VideoRtpPort", "//GUI/Lan/SubVideoRtpPort" };

        /// <summary>
        /// Each case breaks one rule: audio 1 is out of range, video 65536 is above 65535, audio
        /// 50001 is odd, and video and sub-video both 50002 are the same port.
        /// </summary>
        [Theory]
        [InlineData("1", "50002", "50016", "MSG_M_INVALID_PORT_AUDIO")]
        [InlineData("50000", "65536", "50016", "MSG_M_INVALID_PORT_VIDEO")]
        [InlineData("50001", "50002", "50016", "MSG_M_EVEN_PORT")]
        [InlineData("50000", "50002", "50002", "MSG_popup_SAME_PORT_NUM_SPECIFIED")]
        public void ManualRtpPortsMustBeEvenDistinctAndInRange(string audio, string video, string sub, string message)
        {
            // ToArray takes the snapshot now; a deferred Select would read the file only after the
            // save.
            string[] before = LanPorts.Select(Xml).ToArray();
            Form page = host.Open("Port");
            host.Check(page, "radioManual");
            host.Type(page, "textBoxAudioRTPPort", audio);
            host.Type(page, "textBoxVideoRTPPort", video);
            host.Type(page, "textBoxSubVideoRTPPort", sub);
            // Save posts the click and returns the text of the message box it brings, so a refusal
            // that never shows would fail here.
            Assert.Equal(Localized(message), host.Save(page));
            Assert.Equal(before, LanPorts.Select(Xml));
        }

        [Fact]
        public void EncryptionKeyNeedsFourCharactersOfTheAllowedSet()
        {
            Form page = host.Open("Communication");
            host.Check(page, "radioEncryptionValid");
            // Three characters are one short of the four the key needs, so the save is refused and
            // encryption stays off ("0").
            host.Type(page, "textBoxEncryptionKey", "abc");
            Assert.Equal(Localized("MSG_popup_ENCRYPTION_KEY_RE_INPUT"), host.Save(page));
            Assert.Equal("0", Xml("//GUI/Encryption"));

            KeyPressEventArgs quote = new KeyPressEventArgs('"');
            // The handler is posted to the UI thread because it opens a message box that blocks
            // until host.Answer closes it.
            host.Main.BeginInvoke((MethodInvoker)(() => page.GetType().GetMethod("textBoxEncryptionKey_KeyPress",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { null, quote })));
            Assert.Equal(Localized("MSG_M_NOT_USE_CHAR_ENCKEY"), host.Answer());
            // Handled set to true drops the double quote from the text box.
            Assert.True(quote.Handled);
        }

        [Fact]
        public void RatesAbove2MbpsAreOfferedOnlyToA10MbpsReceiverAndPacketSizesAreFixed()
        {
            // Reopen rebuilds the page, so the rate list is filled from the current settings and
            // not from an earlier open.
            Form page = host.Reopen("Communication");
            string Items(string combo) => string.Join(", ", host.Run(() => host.Find<ComboBox>(page, combo).Items.Cast<object>().ToArray()));
            Assert.Equal("2.0 Mbps, 1.5 Mbps, 1.2 Mbps, 1.0 Mbps, 768 kbps, 512 kbps, 384 kbps, 256 kbps", Items("comboBoxBandwidth"));
            Assert.Equal("1280 bytes, 1140 bytes, 1020 bytes, 900 bytes, 780 bytes", Items("comboBoxPacketSize"));
            // With the receiver's 10 Mbps flag set, the reopened page offers rates from 10.0 Mbps
            // down, ahead of the usual list.
            Assert.Equal(0, DeviceManager.DataBase_WriteSettingParam("//Dev/Video/Receive10Mbps", "1"));
            try
            {
                page = host.Reopen("Communication");
                Assert.StartsWith("10.0 Mbps, 9.0 Mbps, 8.0 Mbps, 7.0 Mbps, 6.0 Mbps, 5.0 Mbps, 4.0 Mbps, 3.0 Mbps, 2.0 Mbps,", Items("comboBoxBandwidth"));
            }
            finally
            {
                // The flag is cleared in finally so the other tests see the list that tops out at
                // 2.0 Mbps.
                DeviceManager.DataBase_WriteSettingParam("//Dev/Video/Receive10Mbps", "0");
            }
        }

        /// <summary>
        /// The cases are an empty WAN address, a three-part address, SIP port 0, and SIP port 5100,
        /// which the page refuses as a port number already used.
        /// </summary>
        [Theory]
        [InlineData("", "5060", "MSG_popup_11_15_NO_WAN_SIDE_ADDR_SPECIFIED")]
        [InlineData("127.0.4", "5060", "MSG_M_popupWAN_SIDE_IPADDR_FORMAT_MISMATCH")]
        [InlineData("127.0.4.5", "0", "MSG_M_INVALID_PORT_SIP")]
        [InlineData("127.0.4.5", "5100", "MSG_popup_SAME_PORT_NUM_SPECIFIED")]
        public void StaticNatNeedsAWanAddressAndDistinctPortsInRange(string address, string sipPort, string message)
        {
            Form page = host.Open("StaticNAT");
            host.Check(page, "radioUseStaticNATYes");
            host.Type(page, "textBoxWANSideAddress", address);
            host.Type(page, "textBoxSIPPort", sipPort);
            Assert.Equal(Localized(message), host.Save(page));
            Assert.Equal("0", Xml("//GUI/StaticNATSetting"));
        }

        [Fact]
        public void NatTraversalIsTurnedOnOnlyWhenConfirmed()
        {
            Form page = host.Open("DynamicNAT");
            host.Check(page, "radioDynamicNATOn");
            host.Click(page, "buttonSave");
            // The confirmation is answered No, so nothing is saved: traversal stays off and the
            // static NAT row stays enabled, since only an active traversal greys it.
            Assert.Equal(Localized("MSG_M_CONF_CALLTHROUGH_NAT_ACT"), host.Answer(DialogResult.No));
            Assert.Equal("0", Xml("//GUI/OverNATSetting"));
            Assert.False(host.Row("StaticNAT").Grayouted);
        }

        /// <summary>
        /// The cases are SIP port 0, BFCP port 65536, and both ports set to 5800.
        /// </summary>
        [Theory]
        [InlineData("0", "5800", "MSG_M_INVALID_PORT_SIP")]
        [InlineData("5060", "65536", "MSG_M_INVALID_PORT_SIP")]
        [InlineData("5800", "5800", "MSG_popup_SAME_PORT_NUM_SPECIFIED")]
        public void SipAndBfcpPortsMustDifferAndBeInRange(string sip, string bfcp, string message)
        {
            string before = Xml("//GUI/SipPort");
            Form page = host.Open("SIP");
            host.Check(page, "radioManual");
            host.Type(page, "textBoxSIPPortNumber", sip);
            host.Check(page, "radioBFCPManual");
            host.Type(page, "textBoxBFCPPortNumber", bfcp);
            Assert.Equal(Localized(message), host.Save(page));
            Assert.Equal(before, Xml("//GUI/SipPort"));
        }
    }
}
