using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms;
using Xunit;

namespace HDVC.Tests.Start
{
    /// <summary>
    /// The program's start: Program.Main on a UI thread of its own (engine stand-in on 127.0.1.9),
    /// and the rules that start rests on. The data files, the static event handlers of the
    /// program's classes and VCCORE_LISTEN are put back afterwards.
    /// </summary>
    public sealed class StartTests : IDisposable
    {
        private static readonly string Dir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "HD Visual Communication");
        private static readonly string[] Files = { "VCCoreSetting.xml", "VCCoreSettingSub.xml", "configdata.db" };
        private readonly byte[][] saved = Files.Select(f => File.ReadAllBytes(Path.Combine(Dir, f))).ToArray();
        private readonly string listen = Environment.GetEnvironmentVariable("VCCORE_LISTEN");
        // A new process starts with no handler attached; a window left by another test keeps its own.
        private readonly Dictionary<FieldInfo, object> handlers = new[] { typeof(MainHDVC), typeof(GUIDataManager), typeof(HistoryManager) }
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly)
            .ToDictionary(f => f, f => { object v = f.GetValue(null); f.SetValue(null, null); return v; });

        public void Dispose()
        {
            for (int i = 0; i < Files.Length; i++)
                File.WriteAllBytes(Path.Combine(Dir, Files[i]), saved[i]);
            foreach (KeyValuePair<FieldInfo, object> h in handlers)
                h.Key.SetValue(null, h.Value);
            Environment.SetEnvironmentVariable("VCCORE_LISTEN", listen);
        }

        private static void Wait(Func<bool> cond, string what, int ms = 20000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !cond(); Thread.Sleep(20))
                if (DateTime.Now > end) throw new TimeoutException("waiting for " + what);
        }

        private static void Gate(bool open)
        {
            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, open, "StartTests", 0);
            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, open, "StartTests", 0);
        }

        private static LoadArgs Parse(params string[] args) =>
            (LoadArgs)typeof(Program).GetMethod("ParseArgs", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });

        [Fact]
        public void ProgramOpensOnTheDialerAndQuitsFromTheMenuAfterConfirmation()
        {
            Environment.SetEnvironmentVariable("VCCORE_LISTEN", "127.0.1.9:5060");
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            var ui = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new string[0] }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            MainHDVC main = null;
            Wait(() => (main = Application.OpenForms.OfType<MainHDVC>().FirstOrDefault(f => !before.Contains(f))) != null
                && GUIDataManager.MainGUIStatus == GUIStatus.gsDialer, "the dialer");
            Assert.Equal(ComMode.cmIPMode, GUIDataManager.ConnectionMode);
            Assert.Equal(InfoManager.GetOwnerIP(), (string)main.Invoke((Func<string>)(() => main.Controls.Find("labelIPAddress", true)[0].Text)));

            // The engine's start-up notifications leave the licence gate as the only unmet condition.
            Wait(() => GUIDataManager.SIPState == 1 && GUIDataManager.STUNState == 1, "the engine's start-up notifications");
            Assert.False(GUIDataManager.CheckReadyCondition());
            Gate(true);
            Assert.True(GUIDataManager.CheckReadyCondition());
            Gate(false);

            // Menu > Quit asks first; Yes stops the engine and ends Program.Main.
            main.Invoke((Action)(() => typeof(MainHDVC).GetMethod("pictureBoxToolbarB9Menu_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[2])));
            main.BeginInvoke((Action)(() => typeof(MainHDVC).GetMethod("TsunagaruMenuItemEnd_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[2])));
            string confirm = GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_EXIT");
            CustomMessageBox box = null;
            Wait(() => (box = Application.OpenForms.OfType<CustomMessageBox>()
                .FirstOrDefault(f => f.Visible && f.Controls.Find("labelMessage", true)[0].Text == confirm)) != null, "the confirmation");
            main.Invoke((Action)(() =>
            {
                IEnumerable<Control> All(Control p) => p.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));
                All(box).OfType<Button>().Single(b => DialogResult.Yes.Equals(b.Tag)).PerformClick();
            }));
            Assert.True(ui.Join(20000), "Program.Main returns");
            Assert.Equal(GUIStatus.gsClosing, GUIDataManager.MainGUIStatus);
            Assert.False(ComManager.IsnetDllLoad);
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
