using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Data;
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
    public sealed class SettingsHost : ProgramHost
    {
        private static readonly string Devices = Path.Combine(Path.GetTempPath(), "settings-devices");
        private readonly ComMode mode = GUIDataManager.ConnectionMode;
        private readonly DeviceListManager[] lists = { DeviceManager.videoListManager, DeviceManager.microphoneListManager, DeviceManager.speakerListManager };

        public SettingsHost() : this(null) { }

        /// <summary>Starts the program with the connection mode stored as given (0 Tsunagaru, 1 IP).</summary>
        internal SettingsHost(string storedMode) : base(() =>
        {
            if (storedMode != null)
                DataAccess.SaveSettingValue("ConnectionMode", "Mode", storedMode);
            // The device lists as a new process has them (a start appends the devices found).
            DeviceManager.videoListManager = new VideoListManager();
            DeviceManager.microphoneListManager = new MicrophoneListManager();
            DeviceManager.speakerListManager = new SpeakerListManager();
            File.WriteAllText(Devices, "camera Camera A\ncamera Camera B\nmicrophone Mic A\nmicrophone Mic B\nspeaker Speaker A\nspeaker Speaker B\n");
            Environment.SetEnvironmentVariable("MEDIACONT_DEVICES", Devices);
        })
        {
        }

        public SettingMenu Menu => Field<SettingMenu>("m_formSettingMenu");

        /// <summary>The toolbar's Setting button (B8): the menu opens on its first page.</summary>
        public Form OpenMenu()
        {
            Call("pictureBoxToolbarB8Setting_MouseUp", null, null);
            Wait(() => Menu != null && Page != null, "the settings menu");
            return Page;
        }

        /// <summary>The page the menu shows (the sound and camera pages are held apart).</summary>
        public Form Page => Run(() => (Form)(Of(Menu, "m_currentForm") ?? Of(Menu, "m_soundForm") ?? Of(Menu, "m_cameraForm")));

        public CustomItem[] Rows => Run(() => ((CustomListView)Of(Menu, "m_listviewMenuSetting")).ItemList.Cast<CustomItem>().ToArray());

        public CustomItem Row(string name) => Rows.Single(i => i.SubItemList[0].Name == name);

        /// <summary>A mouse press on a menu row: a greyed row takes none.</summary>
        public Form Open(string name)
        {
            Run(() =>
            {
                CustomItem item = Row(name);
                if (item.Grayouted) return;
                CustomListView list = (CustomListView)Of(Menu, "m_listviewMenuSetting");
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

        public void Check(Form page, string radio) => Run(() => Find<RadioButton>(page, radio).Checked = true);
        public void Type(Form page, string box, string text) => Run(() => Find<TextBox>(page, box).Text = text);
        public void Choose(Form page, string combo, int index) => Run(() => Find<ComboBox>(page, combo).SelectedIndex = index);
        public string Chosen(Form page, string combo) => Run(() => Find<ComboBox>(page, combo).SelectedItem.ToString());

        /// <summary>Clicks a button of the page; the click may stop in a message box, so it is posted.</summary>
        public void Click(Form page, string button) => Main.BeginInvoke((Action)(() => Find<Button>(page, button).PerformClick()));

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

        public override void Dispose()
        {
            base.Dispose();
            File.Delete(Devices);
            GUIDataManager.ConnectionMode = mode;
            DeviceManager.videoListManager = (VideoListManager)lists[0];
            DeviceManager.microphoneListManager = (MicrophoneListManager)lists[1];
            DeviceManager.speakerListManager = (SpeakerListManager)lists[2];
        }
    }

    [CollectionDefinition("Settings")]
    public sealed class SettingsCollection : ICollectionFixture<SettingsHost> { }
}
