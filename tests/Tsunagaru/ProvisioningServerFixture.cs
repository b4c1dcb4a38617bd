/*
 * Starts a local provisioning server as a child process and points this process's TLS certificate
 * checks at the certificate generated for that run. The constructor waits for the server's first
 * output line to learn its port and builds the "localhost:PORT" address. Client gives each new
 * client that address, and LoggedIn adds the captcha login on top. Dispose clears the process-wide
 * callback, kills the server and deletes its temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using TsunagaruNET;

namespace HDVC.Tests.Tsunagaru
{
    /// <summary>
    /// Runs stubs/provisioning_server.py on localhost with a free port and a certificate of its
    /// own, and makes this test process trust exactly that certificate.
    /// </summary>
    public sealed class ProvisioningServerFixture : IDisposable
    {
        public const string Captcha = "hdvc";
        public const string LatestVersion = "3.2.0";

        /// <summary>
        /// A new GUID folder for each fixture keeps the certificate and key of parallel or repeated
        /// runs apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "provisioning-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        public string Server { get; }

        public ProvisioningServerFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the build output one parent at a time until a folder holding
            // stubs/provisioning_server.py is found.
            while (!File.Exists(Path.Combine(root, "stubs", "provisioning_server.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string cert = Path.Combine(dir, "server.crt");
            // Port 0 lets the server pick a free port, which it reports in its first output line.
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"\"{Path.Combine(root, "stubs", "provisioning_server.py")}\" --port 0 --cert \"{cert}\" --key \"{Path.Combine(dir, "server.key")}\" --captcha {Captcha} --latest-version {LatestVersion}")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Standard error is read and thrown away so its pipe cannot fill up and block the
            // server.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            string line = process.StandardOutput.ReadLine(); // "listening on https://127.0.0.1:PORT"
            Server = "localhost:" + line.Substring(line.LastIndexOf(':') + 1);

            string hash = new X509Certificate2(cert).GetCertHashString();
            // The callback applies to the whole process. It accepts a certificate that passes
            // normal checks, or one whose hash matches the generated certificate.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                errors == SslPolicyErrors.None || certificate.GetCertHashString() == hash;
        }

        public TsunagaruNET.Tsunagaru Client()
        {
            return new TsunagaruNET.Tsunagaru { Server = Server };
        }

        public TsunagaruNET.Tsunagaru LoggedIn()
        {
            var client = Client();
            // A captcha image is fetched, then disposed, before CaptchaAuth, which is the order
            // the login needs.
            client.GetCaptchaImage().Dispose();
            client.CaptchaAuth(Captcha);
            return client;
        }

        public void Dispose()
        {
            ServicePointManager.ServerCertificateValidationCallback = null;
            process.Kill();
            process.Dispose();
            Directory.Delete(dir, true);
        }
    }
}
