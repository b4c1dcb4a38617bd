/*
 * Tests the Tsunagaru client against the shared provisioning server: captcha login, a call that
 * needs a login, licence and registration-key errors, number selection, settings download and the
 * version check. xUnit creates one fixture for the class and passes it to the constructor, so all
 * tests use the same server process and certificate trust.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using TsunagaruNET;
using Xunit;

namespace HDVC.Tests.Tsunagaru
{
    public class TsunagaruTests : IClassFixture<ProvisioningServerFixture>
    {
        private readonly ProvisioningServerFixture server;

        public TsunagaruTests(ProvisioningServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CaptchaImageThenLoginSucceeds()
        {
            var client = server.Client();
            using (var image = client.GetCaptchaImage())
                Assert.True(image.Width > 0);
            Assert.Equal(AuthResult.SUCCESS, client.CaptchaAuth(ProvisioningServerFixture.Captcha));
        }

        [Fact]
        public void LoginOnlyCallWithoutLoginThrows()
        {
            // A fresh client from Client() has never called CaptchaAuth, so a call that needs a
            // login throws NotLoginException.
            Assert.Throws<NotLoginException>(() => server.Client().GetNumber(new List<string>()));
        }

        [Fact]
        public void PrecheckIsRefusedWithLicenceError()
        {
            var ex = Assert.Throws<FailureException>(() =>
                server.LoggedIn().GetServiceState("0123456789ABCDEF", "0123ABCD", "001122334455"));
            Assert.Equal(ErrCode.FAULT_FORBIDDEN_LICENCE, ex.ErrorCode);
        }

        [Fact]
        public void SelectNumberGivesThreeNewSevenDigitNumbers()
        {
            var client = server.LoggedIn();
            // The first call passes null and returns a set of numbers. The second call passes that
            // set back, and the test checks that none of the three new numbers is in it.
            var used = client.GetNumber(null);
            var numbers = client.GetNumber(used);
            Assert.Equal(3, numbers.Count);
            Assert.All(numbers, n => Assert.Matches(new Regex("^[0-9]{7}$"), n));
            Assert.Empty(numbers.Intersect(used));
        }

        [Fact]
        public void ReleasingUnknownKeyFails()
        {
            var ex = Assert.Throws<FailureException>(() =>
                server.LoggedIn().Deactivate("001122334455", "5100001", "123456789"));
            Assert.Equal(ErrCode.FAULT_INVALID_REGISTRATION_KEY, ex.ErrorCode);
        }

        [Fact]
        public void DownloadOfUnknownKeyIsNotFound()
        {
            // A missing key comes back as a WebException carrying the HTTP response, which is cast
            // to read the 404 status.
            var ex = Assert.Throws<WebException>(() => server.Client().GetProvisioningSetting("123456789"));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)ex.Response).StatusCode);
        }

        [Fact]
        public void VersionCheckGivesLatestVersion()
        {
            // The expected value is the --latest-version argument the fixture passed to the
            // server.
            Assert.Equal(ProvisioningServerFixture.LatestVersion, server.Client().GetVersion());
        }
    }
}
