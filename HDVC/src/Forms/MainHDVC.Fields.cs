/*
 * Holds the state, nested types and delegate signatures for the MainHDVC form, and runs no logic
 * of its own. Every field is static, so one copy is shared by all MainHDVC instances and all
 * threads, and any code in the class can read or change it. The fields cover device unplug and
 * mute flags, call and connection status, worker thread handles, two mutexes and flags for which
 * popups or panels are showing. All of them start as false, zero, null or a fixed default until
 * other code assigns them.
 */
using HDVC.Business;
using HDVC.Forms.Common;
using HDVC.Properties;
using TsunagaruNET;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HDVC.Forms.Display;

namespace HDVC.Forms
{
    public partial class MainHDVC : Form
    {
        #region fields

        private static string FILENAME = "MainHDVC";

        /// <summary>
        /// Marked volatile, so a write made on one thread is seen by the next read on any other
        /// thread without a lock. This matters because it is public and may be polled from worker
        /// loops.
        /// </summary>
        public static volatile bool isExitProgram = false;

        private static DisplayCallIn m_formDisplayCallIn = null;

        private static bool unplug_cam_sts = false;
        private static bool unplug_mic_sts = false;
        private static bool unplug_speak_sts = false;


        private static int loss_calc_num = 0;
        private static LayoutType m_layoutType = LayoutType.lsOnlyMain;
        // Display the end call check popup.
        private static bool m_display_endcheck_popup = false;

        /// <summary>
        /// Mutex object
        /// </summary>
        private static Mutex pmutex = new Mutex();

        /// <summary>
        /// Polling when changed device
        /// </summary>
        private static Object deviceChg = new Object();

        /// <summary>
        /// Thread reConnecting VCC
        /// </summary>
        private static Thread m_ReStartVCCThread = null;

        private static Thread m_EndCallThread = null;

        private static bool m_informNotice = false;

        public static bool IsMuteVideo = false;
        public static bool IsMuteMic = false;
        public static bool IsMuteSpeaker = false;

        public static bool IsDualStream = false;
        public static int MaxMediationBandwidth = 0;

        public static bool m_forceClose = false;

        public static bool scShowMessage = false;

        public static long memPre = 0L;


        #endregion

        #region BFD

        /// <summary>
        /// Sequential layout keeps the four 32-bit ints in declared order: left, top, right,
        /// bottom. That matches the Win32 RECT layout, so the struct can be marshaled to native
        /// calls by value or by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            internal int Left;
            internal int Top;
            internal int Right;
            internal int Bottom;
        }
        #endregion

        #region definition
        /// <summary>
        /// The rates and received-packet counts are unsigned. The two loss counts are signed int,
        /// so they can also hold negative values.
        /// </summary>
        public struct RTPInformation
        {
            // Receive Audio Bitrate
            public uint audioRevRate;
            // Transmit Audio Bitrate
            public uint audioTransRate;
            // Receive Audio Packet
            public uint audioRevPack;
            // Audio Loss Packet
            public int audioLossPack;

            // Receive Video Bitrate
            public uint videoRevRate;
            // Transmit Video Bitrate
            public uint videoTransRate;
            // Receive Video Packet
            public uint videoRevPack;
            // Video Loss Packet
            public int videoLossPack;
        }

        private delegate void UpdateReadyStatusHandler(bool readyStatus);

        /// <summary>
        /// These two delegates have identical signatures but are distinct types, so an instance of
        /// one cannot be assigned to a variable of the other without wrapping it.
        /// </summary>
        public delegate void UpdateDevicesEventHandle(string devname, int devindex, int devtype);
        public delegate void UpdateDevicesHandle(string devname, int devindex, int devtype);
        public delegate void UpdateDeviceButtonsHandle(bool sts, int devtype);
        public delegate void DeviceChgUpdateGUIPollingHandle(object sender, EventArgs e);

        private static bool m_gsCommunicate = false;
        private static bool m_isDeleteNumber = false;

        private static bool m_Connecting = false;

        private static bool m_Receiving = false;

        public static bool m_ReqDiscon = false;

        public static bool m_AutoDisc = false;

        public static bool m_isInitSipErr = false;

        public static bool m_isStunErr = false;

        /// <summary>
        /// The explicit values 0 to 4 let an int be cast straight to a case. An int outside that
        /// range still casts without error but matches no named member.
        /// </summary>
        private enum NATSettingType
        {
            // both FW and NAT are OF.
            nstCase1 = 0,
            // in NAT
            nstCase2 = 1,
            // FW working with NAT
            nstCase3 = 2,
            // FW but no NAT
            nstCase4 = 3,
            // both FW and NAT are OF but STRUN was unavailable
            nstCase5 = 4
        }

        private static bool m_loadGUI = false;

        private static int m_errorCode = 0;

        private static bool m_stunStatus = true;

        /// <summary>
        /// pmutex and m_mutex are separate unnamed mutexes, neither owned at creation, so holding
        /// one does not block code waiting on the other. A Mutex must be released by the same
        /// thread that acquired it.
        /// </summary>
        private static Mutex m_mutex = new Mutex();

        public delegate void UpdateStatusBarHandle(StatusButtonID buttonID, Object status);

        #endregion

        #region B18-1
        private delegate void StopCountCommunicationDurationHandler();
        #endregion

        private static bool m_fDoneIdle = false;

        private static bool m_ReqEndCall = false;

        public static bool m_isInitSipComp = false;

        #region show gui b9

        public static bool IsB9Show = false;

        public static bool IsB9Showing = false;

        public static bool IsB9ShowClick = false;

        public static bool IsB4Show = false;

        public static bool IsB5Show = false;

        public static bool IsB5ShowClick = false;

        public static bool IsB5Showing = false;

        public static bool IsB6Show = false;

        public static bool IsB6ShowClick = false;

        public static bool IsB6Showing = false;

        public static bool IsB7Show = false;

        public static bool IsB8Show = false;
        #endregion

        private static Thread m_rejectInviteThread = null;

        private static bool m_display_notification_popup = false;
    }
}
