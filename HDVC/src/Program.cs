using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms;

namespace HDVC
{
    /// <summary>
    /// Entry point of HDVC.
    /// </summary>
    /// <remarks>
    /// Command line (all parts optional, any order, case ignored):
    ///   HDVC.exe [/ext &lt;recvPort&gt; &lt;sendPort&gt;] [/videomute] [/audiomute]
    /// /ext starts the extended mode: the external interface listens on recvPort and sends its
    /// replies and notifications to localhost:sendPort (ports 1-65535).
    /// /videomute and /audiomute start with the camera or the microphone muted.
    /// </remarks>
    public static class Program
    {
        /// <summary>
        /// Runs from the start of Main; the main window's Load keeps the start-up on screen for at
        /// least two seconds by it.
        /// </summary>
        public static Stopwatch m_durationWatch = new Stopwatch();

        [STAThread]
        static void Main(string[] args)
        {
            m_durationWatch.Start();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DeviceManager.DataBase_Init();
            // The settings file of the stored connection mode (1 = IP mode), which the connection
            // mode read below and the main window's Load take as the one selected.
            DeviceManager.DataBase_SelectSettingXML((int)(ServiceManager.GetCurrentMode() == 1
                ? SettingData.SettingFileType.VCCORESETTING_XML : SettingData.SettingFileType.VCCORESETTINGSUB_XML));

            // Language of the screens, as the GUI settings page applies it.
            GUIDataManager.CurrentCulture = SettingManager.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GUIDataManager.CurrentCulture);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(GUIDataManager.CurrentCulture);
            GUIDataManager.LocalizeManager = new ResourceManager("HDVC.Localization.HDVC", Assembly.GetExecutingAssembly());

            GUIDataManager.InitilizeGUIData();
            ServiceManager.InitilizeTsunagaruNet();

            Application.Run(new MainHDVC(ParseArgs(args)));

            DeviceManager.DataBase_UnInit();
        }

        /// <summary>
        /// The start options from the command line (syntax above). An /ext without two valid ports
        /// leaves the extended mode off.
        /// </summary>
        private static LoadArgs ParseArgs(string[] args)
        {
            bool extMode = false;
            bool videoMute = false;
            bool audioMute = false;
            UInt16 recvPort = 0;
            UInt16 sendPort = 0;

            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].ToLowerInvariant();
                if (arg == "/ext")
                {
                    if (i + 2 < args.Length
                        && UInt16.TryParse(args[i + 1], out recvPort) && recvPort != 0
                        && UInt16.TryParse(args[i + 2], out sendPort) && sendPort != 0)
                    {
                        extMode = true;
                        i += 2;
                    }
                }
                else if (arg == "/videomute")
                {
                    videoMute = true;
                }
                else if (arg == "/audiomute")
                {
                    audioMute = true;
                }
            }
            return new LoadArgs(extMode, sendPort, recvPort, videoMute, audioMute);
        }

        /// <summary>
        /// Drops every handler still attached to a settings page that is being released: its own
        /// events (such as GoNextItemEvent, which the settings menu subscribes to) and the
        /// control events of the form, so neither side keeps the other alive.
        /// </summary>
        public static void ClearEvent(Form form)
        {
            if (form == null)
            {
                return;
            }

            for (Type type = form.GetType(); type != null && type != typeof(Form); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(form, null);
                    }
                }
            }

            PropertyInfo events = typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
            ((EventHandlerList)events.GetValue(form, null)).Dispose();
        }
    }
}
