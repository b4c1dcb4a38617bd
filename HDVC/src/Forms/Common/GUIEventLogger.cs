#region

using System;
using System.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;

#endregion

namespace HDVC.Forms.Common
{
    /// <summary>
    /// GUIEventLogger class
    /// </summary>
    public class GUIEventLogger
    {
        /// <summary>
        /// Log name
        /// </summary>
        private const string logName = "HDVC GUI";
        private static string appName = "";
        /// <summary>
        /// Stays false until Init confirms or creates the source, so Write drops every entry made
        /// before Init or after a failed check.
        /// </summary>
        private static bool sourceExists = false;

        # region import function to Db event log mode
        //method to check admin or not
        [DllImport("shell32.dll")]
        static extern bool IsUserAnAdmin();

        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int DataBaseLog_Printf(string format);
        #endregion

        /// <summary>
        /// Property App Name
        /// </summary>
        public static string AppName
        {
            get
            {
                return appName;
            }
            set
            {
                appName = value;
            }
        }

        #region Methods

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="appName"></param>
        public static void Init(string appName)
        {
            AppName = appName;
            try
            {
                // SourceExists searches every event log, including ones a non-admin user cannot
                // read, and then throws SecurityException.
                sourceExists = EventLog.SourceExists(AppName);
            }
            catch (SecurityException)
            {
                sourceExists = false;
                // Leaving sourceExists false turns all later event-log writes into no-ops instead
                // of failing.
                return;
            }

            if (sourceExists == false)
            {
                // Creating a source needs administrative rights; this is only reached when the
                // lookup itself succeeded.
                EventLog.CreateEventSource(AppName, logName);
                sourceExists = true;
            }
        }

        /// <summary>
        /// Write Event Log
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="logType"></param>
        /// <param name="eventID"></param>
        private static void Write(string entry, EventLogEntryType logType, int eventID)
        {
            if (sourceExists == true)
            {
                //only log for HDVC.* or TsunagaruNET.*
                if (entry.IndexOf("HDVC.") >= 0 || entry.IndexOf("TsunagaruNET.") >= 0)
                {
                    EventLog.WriteEntry(AppName, entry, logType, eventID);
                }
            }
        }

        /// <summary>
        /// Write Warning event log
        /// </summary>
        /// <param name="entry"></param>
        public static void Warning(string entry)
        {
            // Default event IDs are 200 for warnings and 300 for errors.
            Write(entry, EventLogEntryType.Warning, 200);
        }

        /// <summary>
        /// Write Warning event log
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="eventID"></param>
        public static void Warning(string entry, int eventID)
        {
            Write(entry, EventLogEntryType.Warning, eventID);
        }

        /// <summary>
        /// Write Error event log
        /// </summary>
        /// <param name="entry"></param>
        public static void Error(string entry)
        {
            Write(entry, EventLogEntryType.Error, 300);
            // The text goes to the native call as a format string, so any "%" would be read as a
            // conversion specifier with no argument; "50% done" becomes "50 done".
            string outputString = entry.Replace("%", "");
            // Runs whether or not the event-log source exists, so errors reach the database log
            // even before Init.
            DataBaseLog_Printf("[GUI] " + outputString);
        }

        /// <summary>
        /// Write Error event log
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="eventID"></param>
        public static void Error(string entry, int eventID)
        {
            Write(entry, EventLogEntryType.Error, eventID);
            string outputString = entry.Replace("%", "");
            DataBaseLog_Printf("[GUI] " + outputString);
        }

        /// <summary>
        /// Write Info event log
        /// </summary>
        /// <param name="entry"></param>
        public static void Info(string entry)
        {
        }

        /// <summary>
        /// Write Info event log
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="eventID"></param>
        public static void Info(string entry, int eventID)
        {
        }
        #endregion
    }
}
