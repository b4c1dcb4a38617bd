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

namespace HDVC.Tests.HistoryAddressBook
{
    /// <summary>
    /// The program as it starts (Program.Main on a UI thread of its own, engine stand-in on
    /// 127.0.3.2) with its history and address-book screens as MainHDVC joins them. The data files,
    /// the static handlers of the program's classes and VCCORE_LISTEN are put back afterwards.
    /// </summary>
    public sealed class HistoryHost : IDisposable
    {
        public static readonly string Dir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "HD Visual Communication");
        private static readonly string[] Files = { "VCCoreSetting.xml", "VCCoreSettingSub.xml", "configdata.db" };
        private readonly byte[][] saved = Files.Select(f => File.ReadAllBytes(Path.Combine(Dir, f))).ToArray();
        private readonly string listen = Environment.GetEnvironmentVariable("VCCORE_LISTEN");
        private readonly Dictionary<FieldInfo, object> handlers = StaticHandlers();
        private readonly Thread ui;

        public MainHDVC Main { get; private set; }

        public HistoryHost()
        {
            Environment.SetEnvironmentVariable("VCCORE_LISTEN", "127.0.3.2:5060");
            // A program started before in this process leaves its load flag set.
            LoadFlag.SetValue(null, false);
            ui = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new string[0] }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Wait(() => (Main = Application.OpenForms.OfType<MainHDVC>().FirstOrDefault()) != null
                && (bool)LoadFlag.GetValue(null), "the program", 20000);
        }

        private static readonly FieldInfo LoadFlag = typeof(MainHDVC).GetField("m_loadGUI", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>Takes the static event handlers off the program's classes; the dictionary puts them back.</summary>
        public static Dictionary<FieldInfo, object> StaticHandlers() =>
            new[] { typeof(MainHDVC), typeof(GUIDataManager), typeof(HistoryManager) }
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly)
            .ToDictionary(f => f, f => { object v = f.GetValue(null); f.SetValue(null, null); return v; });

        public static void Restore(Dictionary<FieldInfo, object> handlers)
        {
            foreach (KeyValuePair<FieldInfo, object> h in handlers)
                h.Key.SetValue(null, h.Value);
        }

        public static void Wait(Func<bool> cond, string what, int ms = 5000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !cond(); Thread.Sleep(20))
                if (DateTime.Now > end) throw new TimeoutException("waiting for " + what);
        }

        public T Run<T>(Func<T> f) => (T)Main.Invoke(f);
        public void Run(Action a) => Main.Invoke(a);
        /// <summary>Starts a handler that may stop in a modal message box.</summary>
        public void Post(Action a) => Main.BeginInvoke(a);

        public T Field<T>(string name) => Run(() => (T)typeof(MainHDVC).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main));

        /// <summary>Runs a private handler of the main window as a left click (null arguments) does.</summary>
        public object Call(string method, params object[] args) => Run(() =>
        {
            MethodInfo m = typeof(MainHDVC).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
            return m.Invoke(Main, args.Length > 0 ? args : new object[m.GetParameters().Length]);
        });

        public T Find<T>(Control parent, string name) where T : Control => Run(() => (T)parent.Controls.Find(name, true)[0]);

        public static CustomListView List(Form form) => form.Controls.OfType<CustomListView>().Single();

        /// <summary>Selects a row as a mouse press on it does, which raises the list's click event.</summary>
        public void Select(Form form, int index) => Run(() =>
        {
            CustomListView list = List(form);
            list.ItemList.ClearSelection(list.ItemList[index]);
            list.ItemList[index].Selected = true;
            list.SelectedItem = list.ItemList[index];
            list.RaiseItemClickEvent(list.ItemList[index], 0);
        });

        public string[] Rows(Form form) => Run(() => List(form).ItemList.Cast<CustomItem>().Select(i => i.SubItemList[0].Text1).ToArray());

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

        public static string Localized(string id) => GUIDataManager.LocalizeManager.GetString(id);

        /// <summary>A call record as the program saves it (GUIDataManager.CallHistory2's layout).</summary>
        public static List<string> Call(string time, string duration, string name, string address, string result, string message, string mode = "1") =>
            new List<string> { time, duration, "", name, "", address, "-", result, mode, message };

        public void Dispose()
        {
            MainHDVC.m_forceClose = true;
            Run(() => Main.Close());
            ui.Join(10000);
            MainHDVC.m_forceClose = false;
            for (int i = 0; i < Files.Length; i++)
                File.WriteAllBytes(Path.Combine(Dir, Files[i]), saved[i]);
            Restore(handlers);
            Environment.SetEnvironmentVariable("VCCORE_LISTEN", listen);
        }
    }
}
