using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Data;
using HDVC.Forms;
using HDVC.Forms.Setting;
using Xunit;

namespace HDVC.Tests.Settings
{
    /// <summary>
    /// The program as it starts (Program.Main on a UI thread of its own, engine stand-in on
    /// 127.0.4.2, two devices of each kind from the device stand-in) with its settings menu opened
    /// from the toolbar. The data files, the static handlers of the program's classes and the
    /// environment are put back afterwards.
    /// </summary>
    public sealed class SettingsHost : IDisposable
    {
        private static readonly string Dir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "HD Visual Communication");
        private static readonly string[] Files = { "VCCoreSetting.xml", "VCCoreSettingSub.xml", "configdata.db" };
        private static readonly string[] Env = { "VCCORE_LISTEN", "MEDIACONT_DEVICES" };
        private readonly byte[][] saved = Files.Select(f => File.ReadAllBytes(Path.Combine(Dir, f))).ToArray();
        private readonly string[] env = Env.Select(Environment.GetEnvironmentVariable).ToArray();
        private readonly Dictionary<FieldInfo, object> handlers = new[] { typeof(MainHDVC), typeof(GUIDataManager), typeof(HistoryManager) }
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly)
            .ToDictionary(f => f, f => { object v = f.GetValue(null); f.SetValue(null, null); return v; });
        private readonly string devices = Path.GetTempFileName();
        private readonly ComMode mode = GUIDataManager.ConnectionMode;
        private readonly DeviceListManager[] lists = { DeviceManager.videoListManager, DeviceManager.microphoneListManager, DeviceManager.speakerListManager };
        private readonly Thread ui;

        public MainHDVC Main { get; private set; }

        public SettingsHost() : this(null) { }

        /// <summary>Starts the program with the connection mode stored as given (0 Tsunagaru, 1 IP).</summary>
        internal SettingsHost(string storedMode)
        {
            if (storedMode != null)
                DataAccess.SaveSettingValue("ConnectionMode", "Mode", storedMode);
            // The device lists as a new process has them (a start appends the devices found).
            DeviceManager.videoListManager = new VideoListManager();
            DeviceManager.microphoneListManager = new MicrophoneListManager();
            DeviceManager.speakerListManager = new SpeakerListManager();
            File.WriteAllText(devices, "camera Camera A\ncamera Camera B\nmicrophone Mic A\nmicrophone Mic B\nspeaker Speaker A\nspeaker Speaker B\n");
            Environment.SetEnvironmentVariable("VCCORE_LISTEN", "127.0.4.2:5060");
            Environment.SetEnvironmentVariable("MEDIACONT_DEVICES", devices);
            ui = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new string[0] }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Wait(() => (Main = Application.OpenForms.OfType<MainHDVC>().FirstOrDefault()) != null
                && (bool)typeof(MainHDVC).GetField("m_loadGUI", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)
                && (GUIDataManager.ConnectionMode != ComMode.cmIPMode || GUIDataManager.SIPState == 1), "the program and its engine", 20000);
        }

        public static void Wait(Func<bool> cond, string what, int ms = 5000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !cond(); Thread.Sleep(20))
                if (DateTime.Now > end) throw new TimeoutException("waiting for " + what);
        }

        public T Run<T>(Func<T> f) => (T)Main.Invoke(f);
        public void Run(Action a) => Main.Invoke(a);

        private static object Get(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        public T Field<T>(string name) => Run(() => (T)Get(Main, name));

        public object Call(string method, params object[] args) => Run(() =>
            typeof(MainHDVC).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, args));

        public SettingMenu Menu => Field<SettingMenu>("m_formSettingMenu");

        /// <summary>The toolbar's Setting button (B8): the menu opens on its first page.</summary>
        public Form OpenMenu()
        {
            Call("pictureBoxToolbarB8Setting_MouseUp", null, null);
            Wait(() => Menu != null && Page != null, "the settings menu");
            return Page;
        }

        /// <summary>The page the menu shows (the sound and camera pages are held apart).</summary>
        public Form Page => Run(() => (Form)(Get(Menu, "m_currentForm") ?? Get(Menu, "m_soundForm") ?? Get(Menu, "m_cameraForm")));

        public CustomItem[] Rows => Run(() => ((CustomListView)Get(Menu, "m_listviewMenuSetting")).ItemList.Cast<CustomItem>().ToArray());

        public CustomItem Row(string name) => Rows.Single(i => i.SubItemList[0].Name == name);

        /// <summary>A mouse press on a menu row: a greyed row takes none.</summary>
        public Form Open(string name)
        {
            Run(() =>
            {
                CustomItem item = Row(name);
                if (item.Grayouted) return;
                CustomListView list = (CustomListView)Get(Menu, "m_listviewMenuSetting");
                list.ItemList.ClearSelection(item);
                item.Selected = true;
                list.RaiseItemClickEvent(item, 0);
            });
            return Page;
        }

        /// <summary>Opens another page and then this one again.</summary>
        public Form Reopen(string name)
        {
            Open(name == "OSSInfo" ? "Port" : "OSSInfo");
            return Open(name);
        }

        public T Find<T>(Form page, string name) where T : Control => Run(() => (T)page.Controls.Find(name, true)[0]);

        public void Check(Form page, string radio) => Run(() => Find<RadioButton>(page, radio).Checked = true);
        public void Type(Form page, string box, string text) => Run(() => Find<TextBox>(page, box).Text = text);
        public void Choose(Form page, string combo, int index) => Run(() => Find<ComboBox>(page, combo).SelectedIndex = index);
        public string Chosen(Form page, string combo) => Run(() => Find<ComboBox>(page, combo).SelectedItem.ToString());

        /// <summary>Clicks a button of the page; the click may stop in a message box, so it is posted.</summary>
        public void Click(Form page, string button) => Main.BeginInvoke((Action)(() => Find<Button>(page, button).PerformClick()));

        /// <summary>Answers the message box the program shows and returns its text.</summary>
        public string Answer(DialogResult answer = DialogResult.OK)
        {
            CustomMessageBox box = null;
            Wait(() => (box = Run(() => Application.OpenForms.OfType<CustomMessageBox>().FirstOrDefault(f => f.Visible))) != null, "a message box");
            return Run(() =>
            {
                string text = box.Controls.Find("labelMessage", true)[0].Text;
                IEnumerable<Control> All(Control p) => p.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));
                All(box).OfType<Button>().Single(b => answer.Equals(b.Tag)).PerformClick();
                return text;
            });
        }

        /// <summary>Save, and the text of the message it brings.</summary>
        public string Save(Form page)
        {
            Click(page, "buttonSave");
            return Answer();
        }

        /// <summary>A tag of the settings file the program has selected.</summary>
        public static string Xml(string tag)
        {
            StringBuilder value = new StringBuilder(512);
            Assert.Equal(0, DeviceManager.DataBase_ReadSettingParam(tag, value, 512));
            return value.ToString();
        }

        public static string Localized(string id) => GUIDataManager.LocalizeManager.GetString(id);

        public void Dispose()
        {
            MainHDVC.m_forceClose = true;
            Run(() => Main.Close());
            ui.Join(10000);
            MainHDVC.m_forceClose = false;
            for (int i = 0; i < Files.Length; i++)
                File.WriteAllBytes(Path.Combine(Dir, Files[i]), saved[i]);
            foreach (KeyValuePair<FieldInfo, object> h in handlers)
                h.Key.SetValue(null, h.Value);
            for (int i = 0; i < Env.Length; i++)
                Environment.SetEnvironmentVariable(Env[i], env[i]);
            File.Delete(devices);
            GUIDataManager.ConnectionMode = mode;
            DeviceManager.videoListManager = (VideoListManager)lists[0];
            DeviceManager.microphoneListManager = (MicrophoneListManager)lists[1];
            DeviceManager.speakerListManager = (SpeakerListManager)lists[2];
        }
    }

    [CollectionDefinition("Settings")]
    public sealed class SettingsCollection : ICollectionFixture<SettingsHost> { }
}
