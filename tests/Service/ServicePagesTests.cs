using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms;
using HDVC.Forms.Common;
using HDVC.Forms.Setting;
using HDVC.Tests.Tsunagaru;
using Xunit;

namespace HDVC.Tests.Service
{
    /// <summary>
    /// The service pages of the settings menu against the provisioning stand-in, joined as
    /// SettingMenu joins them: each page's GoNextItemEvent names the next step. Message boxes the
    /// program shows are read and answered (OK / Yes) as they open.
    /// </summary>
    public class ServicePagesTests : IClassFixture<ProvisioningServerFixture>, IDisposable
    {
        private readonly ProvisioningServerFixture server;
        private readonly List<string> next = new List<string>();
        private readonly List<string> shown = new List<string>();
        private readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };

        private readonly SynchronizationContext savedContext = SynchronizationContext.Current;
        private readonly ResourceManager savedLocalize = GUIDataManager.LocalizeManager;
        private readonly TsunagaruNET.Tsunagaru savedClient = ServiceManager.TsunagaruNet;
        private readonly string[] savedService = { ServiceManager.RegistrationKey, ServiceManager.ActivationKeyNo, ServiceManager.RegistrationID, ServiceManager.MACAddress, ServiceManager.TerminalID };

        public ServicePagesTests(ProvisioningServerFixture server)
        {
            this.server = server;
            // The progress dialogs' workers report back through the UI message loop, as in the program.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            if (GUIDataManager.LocalizeManager == null)
                GUIDataManager.LocalizeManager = new ResourceManager("HDVC.Localization.HDVC", typeof(MainHDVC).Assembly);
            // The test's own call: the program's client talks to the fixture's stand-in.
            ServiceManager.TsunagaruNet = server.Client();
            answer.Tick += (s, e) =>
            {
                foreach (CustomMessageBox box in Application.OpenForms.OfType<CustomMessageBox>().ToList())
                {
                    shown.Add(string.Concat(box.Controls.OfType<Label>().Select(l => l.Text)));
                    box.Controls.OfType<Button>().First(b => (DialogResult)b.Tag == DialogResult.OK || (DialogResult)b.Tag == DialogResult.Yes).PerformClick();
                }
            };
            answer.Start();
        }

        public void Dispose()
        {
            answer.Dispose();
            ServiceManager.TsunagaruNet = savedClient;
            ServiceManager.RegistrationKey = savedService[0];
            ServiceManager.ActivationKeyNo = savedService[1];
            ServiceManager.RegistrationID = savedService[2];
            ServiceManager.MACAddress = savedService[3];
            ServiceManager.TerminalID = savedService[4];
            SettingServiceRegistration1.ClearActivationKeyAndRegistrationIdForRedisplay();
            GUIDataManager.LocalizeManager = savedLocalize;
            SynchronizationContext.SetSynchronizationContext(savedContext);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)ProgramHost.Of(o, name);
        }

        private static string Message(string key)
        {
            return GUIDataManager.LocalizeManager.GetString(key);
        }

        /// <summary>The captcha page as SettingMenu opens it: a fresh image, then the typed text.</summary>
        private void SignIn(Form captchaPage, string text)
        {
            captchaPage.GetType().GetMethod("SetCaptchaImage").Invoke(captchaPage, new object[] { ServiceManager.TsunagaruNet.GetCaptchaImage() });
            captchaPage.GetType().GetEvent("GoNextItemEvent").AddEventHandler(captchaPage, new GoNextItemEventHandler(next.Add));
            captchaPage.Show();
            Assert.NotNull(Field<PictureBox>(captchaPage, "pictureBoxCapcha").Image);
            Field<TextBox>(captchaPage, "textBoxCapCha").Text = text;
            Field<Button>(captchaPage, "buttonNext").PerformClick();
        }

        private SettingServiceRegistration1 KeyPage(string key1, string key2, string key3, string key4, string registrationId)
        {
            var page = new SettingServiceRegistration1();
            page.GoNextItemEvent += next.Add;
            page.Show();
            Field<TextBox>(page, "textBoxKeyNo1").Text = key1;
            Field<TextBox>(page, "textBoxKeyNo2").Text = key2;
            Field<TextBox>(page, "textBoxKeyNo3").Text = key3;
            Field<TextBox>(page, "textBoxKeyNo4").Text = key4;
            Field<TextBox>(page, "textBoxRegisterID").Text = registrationId;
            // Next waits for the consent to send the MAC address.
            Assert.False(Field<Button>(page, "buttonNext").Enabled);
            Field<CheckBox>(page, "checkboxAgree").Checked = true;
            Field<Button>(page, "buttonNext").PerformClick();
            return page;
        }

        [Fact]
        public void RegistrationSignsInThenTheLicenceIsRefused()
        {
            SignIn(new SettingServiceRegistration(), ProvisioningServerFixture.Captcha);
            Assert.Equal(new[] { "ServiceReg1" }, next);

            using (var page = KeyPage("0123", "4567", "89AB", "CDEF", "0123ABCD"))
            {
                Assert.Equal(new[] { Message(ErrorManager.GetErrorMessage(1007)) }, shown);
                // The key page stays, nothing is registered.
                Assert.Equal(new[] { "ServiceReg1" }, next);
                Assert.False(page.IsDisposed);
                Assert.False(ServiceManager.ServiceRegister);
            }
        }

        /// <summary>
        /// The steps the program shows only after a precheck grants a licence, entered here by the
        /// test's own call: the number choice works, the purchase is refused.
        /// </summary>
        [Fact]
        public void NumberAndPurchaseStepsEndAtTheLicenceRefusal()
        {
            SignIn(new SettingServiceRegistration(), ProvisioningServerFixture.Captcha);
            ServiceManager.ActivationKeyNo = "0123-4567-89AB-CDEF";
            ServiceManager.RegistrationID = "0123ABCD";
            ServiceManager.MACAddress = "001122334455";

            // As SettingMenu opens ServiceReg3: with the numbers the server offers.
            using (var numbers = new SettingServiceRegistration3(ServiceManager.TsunagaruNet.GetNumber(null)))
            {
                numbers.GoNextItemEvent += next.Add;
                numbers.Show();
                Field<Button>(numbers, "buttonNext").PerformClick();
            }
            Assert.Matches("^[0-9]{7}$", ServiceManager.TerminalID);

            using (var purchase = new SettingServiceRegistration4())
            {
                purchase.GoNextItemEvent += next.Add;
                purchase.Show();
                Field<Button>(purchase, "buttonNext").PerformClick();
            }
            Assert.Equal(new[] { Message(ErrorManager.GetErrorMessage(1007)) }, shown);
            Assert.Equal(new[] { "ServiceReg1", "ServiceReg4", "ServiceReg1" }, next);
            Assert.False(ServiceManager.ServiceRegister);
        }

        /// <summary>
        /// The pages that end a registration, also shown only after a granted precheck: each header
        /// is tall enough for the localized text it shows.
        /// </summary>
        [Fact]
        public void RegisteredPagesSizeTheirHeadersToTheLocalizedText()
        {
            foreach (Form page in new Form[] { new SettingServiceHasRegistered(null), new SettingServiceReregistration1() })
                using (page)
                    foreach (string name in new[] { "labelHeader", "labelHeader2" })
                    {
                        Label header = Field<Label>(page, name);
                        Assert.True(header.Height >= header.GetPreferredSize(System.Drawing.Size.Empty).Height, name);
                    }
        }

        [Fact]
        public void WrongCaptchaIsRefusedAndTheCaptchaPageComesBack()
        {
            SignIn(new SettingServiceRegistration(), "zzzz");
            Assert.Equal(new[] { Message(ErrorManager.GetErrorMessage(1010)) }, shown);
            Assert.Equal(new[] { "ServiceReg" }, next);
        }

        /// <summary>
        /// Not signed in: a request would end in the network error, so the message shows the page
        /// refused the entry itself. A part that is not hex is not taken.
        /// </summary>
        [Theory]
        [InlineData("", "", "", "", "0123ABCD", "MSG_M_WRONG_ACTKEY")]
        [InlineData("0123", "4567", "89AB", "CDEG", "0123ABCD", "MSG_M_WRONG_ACTKEY")]
        [InlineData("0123", "4567", "89AB", "CDEF", "0123AB", "MSG_M_WRONG_REGID")]
        public void KeyPageRefusesAnEmptyOrMalformedEntry(string key1, string key2, string key3, string key4, string registrationId, string message)
        {
            using (KeyPage(key1, key2, key3, key4, registrationId))
            {
                Assert.Equal(new[] { Message(message) }, shown);
                Assert.Empty(next);
            }
        }

        [Fact]
        public void WithNoServiceOnlyRegistrationIsOffered()
        {
            Assert.False(ServiceManager.ServiceRegister);
            using (var menu = new SettingMenu())
            {
                Assert.True(menu.EnableServiceItem("ServiceReg"));
                Assert.False(menu.EnableServiceItem("ServiceExt"));
                Assert.False(menu.EnableServiceItem("ServiceRelease"));
            }
        }

        /// <summary>
        /// Release as the code does it for a key the stand-in does not know (here set by the test:
        /// nothing registers one): its provisioning download answers 404, which the page counts as
        /// released.
        /// </summary>
        [Fact]
        public void ReleaseOfAKeyTheServerDoesNotKnowCountsAsReleased()
        {
            ServiceManager.RegistrationKey = "123456789";
            SignIn(new SettingServiceRelease(), ProvisioningServerFixture.Captcha);
            Assert.Equal(new[] { "ServiceRelease1" }, next);

            using (var page = new SettingServiceRelease1())
            {
                page.GetType().GetMethod("DeactivateService", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, null });
                Assert.Equal(-1, Field<int>(page, "m_errorCode"));
            }
        }

        [Fact]
        public void VersionCheckAsksTheServer()
        {
            Assert.True(GUIDataManager.HasNewVersion());
            ServiceManager.TsunagaruNet.Server = "localhost:1";
            Assert.False(GUIDataManager.HasNewVersion());
        }
    }
}
