using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms;
using Xunit;

namespace HDVC.Tests.Start
{
    /// <summary>
    /// The program's start (ProgramHost) and the rules that start rests on. The data files and the
    /// static event handlers of the program's classes are put back afterwards.
    /// </summary>
    public sealed class StartTests : IDisposable
    {
        private static readonly string Dir = ProgramHost.Dir;
        private static readonly string[] Files = { "VCCoreSetting.xml", "VCCoreSettingSub.xml", "configdata.db" };
        private readonly byte[][] saved = Files.Select(f => File.ReadAllBytes(Path.Combine(Dir, f))).ToArray();
        // A new process starts with no handler attached; a window left by another test keeps its own.
        private readonly Dictionary<FieldInfo, object> handlers = ProgramHost.StaticHandlers();

        public void Dispose()
        {
            for (int i = 0; i < Files.Length; i++)
                File.WriteAllBytes(Path.Combine(Dir, Files[i]), saved[i]);
            ProgramHost.Restore(handlers);
        }

        private static LoadArgs Parse(params string[] args) =>
            (LoadArgs)typeof(Program).GetMethod("ParseArgs", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });

        [Fact]
        public void ProgramOpensOnTheDialerAndQuitsFromTheMenuAfterConfirmation()
        {
            using (var host = new ProgramHost())
            {
                Assert.Equal(GUIStatus.gsDialer, GUIDataManager.MainGUIStatus);
                Assert.Equal(ComMode.cmIPMode, GUIDataManager.ConnectionMode);
                Assert.Equal(InfoManager.GetOwnerIP(), host.Run(() => host.Main.Controls.Find("labelIPAddress", true)[0].Text));

                // The engine's start-up notifications leave the licence gate as the only unmet condition.
                ProgramHost.Wait(() => GUIDataManager.SIPState == 1 && GUIDataManager.STUNState == 1, "the engine's start-up notifications", 20000);
                Assert.False(GUIDataManager.CheckReadyCondition());
                host.Ready(true);
                Assert.True(GUIDataManager.CheckReadyCondition());
                host.Ready(false);

                // Menu > Quit asks first; Yes stops the engine and ends Program.Main.
                host.Call("pictureBoxToolbarB9Menu_Click");
                host.Post(() => host.Call("TsunagaruMenuItemEnd_Click"));
                Assert.Equal(ProgramHost.Localized("MSG_M_CONF_EXIT"), host.Answer(DialogResult.Yes));
                Assert.True(host.Ended(20000), "Program.Main returns");
                Assert.Equal(GUIStatus.gsClosing, GUIDataManager.MainGUIStatus);
                Assert.False(ComManager.IsnetDllLoad);
            }
        }

        private sealed class StartHost : ProgramHost
        {
            public StartHost(Action beforeStart) : base(beforeStart) { }
        }

        /// <summary>Runs stubs/start-provisioning.sh (root: port 443, /etc/hosts) with an argument.</summary>
        private static string Provisioning(string argument)
        {
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "start-provisioning.sh"));
            using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/bin/sh", "\"" + script + "\" " + argument)
            { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "start-provisioning.sh " + argument);
                return output;
            }
        }

        [Fact]
        public void StartAsksToUpdateWhenTheServerHasANewerVersionAndNoOpensTheDialer()
        {
            // The stand-in where the program looks for it, reporting 3.1.7 against the program's 3.1.6,
            // and a routing table with a default route: the network list answers "connected".
            bool started = !Provisioning("").Contains("already running");
            string routes = Path.GetTempFileName();
            File.WriteAllText(routes, "Iface\tDestination\tGateway\neth0\t00000000\t0100007F\n");
            Task<string> notice = null;
            try
            {
                // The question comes while the main window loads, before the start has ended.
                using (new StartHost(() =>
                {
                    Environment.SetEnvironmentVariable("OLE32_ROUTES", routes);
                    notice = Task.Run(() =>
                    {
                        Form box = null;
                        ProgramHost.Wait(() => (box = Application.OpenForms.OfType<CustomMessageBox>().FirstOrDefault(f => f.Visible)) != null, "the question at start", 60000);
                        return (string)box.Invoke(new Func<string>(() => ProgramHost.Press(box, DialogResult.No)));
                    });
                }))
                {
                    Assert.Equal(ProgramHost.Localized("MSG_NEW_VERSION").Replace("\\n", Environment.NewLine), notice.Result);
                    Assert.True(ServiceManager.HasNewVersion);
                    Assert.Equal(GUIStatus.gsDialer, GUIDataManager.MainGUIStatus);
                }
            }
            finally
            {
                // A new process starts without the notice; the flag outlives this program in the test's process.
                ServiceManager.HasNewVersion = false;
                File.Delete(routes);
                if (started) Provisioning("stop");
            }
        }

        [Fact]
        public void CommandLineGivesExtendedModeItsPortsAndTheMuteFlags()
        {
            LoadArgs a = Parse("/EXT", "16001", "16002", "/videomute", "/AudioMute");
            Assert.True(a.isExtMode);
            Assert.Equal(16001, a.RecvPort);
            Assert.Equal(16002, a.SendPort);
            Assert.True(a.isVideoMute && a.isAudioMute);

            LoadArgs none = Parse();
            Assert.False(none.isExtMode || none.isVideoMute || none.isAudioMute);
        }

        [Fact]
        public void ExtWithoutTwoValidPortsLeavesExtendedModeOff()
        {
            Assert.False(Parse("/ext", "16001").isExtMode);
            Assert.False(Parse("/ext", "0", "16002").isExtMode);
            Assert.False(Parse("/ext", "16001", "70000").isExtMode);
            LoadArgs a = Parse("/ext", "x", "16002", "/audiomute");
            Assert.False(a.isExtMode);
            Assert.True(a.isAudioMute);
        }

        [Fact]
        public void MissingConfigDatabaseStopsTheStartAtTheLanguageAndIsLogged()
        {
            string log = Path.Combine(Dir, "DataBaseLog.txt");
            DeviceManager.DataBase_Init();
            File.Delete(Path.Combine(Dir, "configdata.db"));
            long from = File.Exists(log) ? new FileInfo(log).Length : 0;

            Assert.ThrowsAny<Exception>(() => SettingManager.CurrentCulture);
            using (var f = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                f.Seek(from, SeekOrigin.Begin);
                Assert.Contains("[GUI] HDVC.Business/SettingManager/get_CurrentCulture Error message", new StreamReader(f).ReadToEnd());
            }
        }

        [Fact]
        public void MissingSettingsFileLeavesTheStartOnItsDefaults()
        {
            DeviceManager.DataBase_Init();
            DeviceManager.DataBase_SelectSettingXML(1);
            File.Delete(Path.Combine(Dir, "VCCoreSetting.xml"));

            // Every read fails, so the mode falls back to IP and encryption is shown on.
            GUIDataManager.InitilizeGUIData();
            Assert.Equal(ComMode.cmIPMode, GUIDataManager.ConnectionMode);
            Assert.Equal(CryptoStatus.lsOn, GUIDataManager.StatusButton.GetButtonFromID(24).Status);
        }
    }
}
