using HDVC.Anshitsu;
using HDVC.Business;
using HDVC.Component;
using HDVC.Controls;
using HDVC.Forms.CallOut;
using HDVC.Forms.Common;
using HDVC.Forms.MyHDVC;
using HDVC.Properties;
using HDVC.Util;
using HDVC.Util.GUI;
using Tsunagaru;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HDVC.Forms.Display;
using HDVC.Common;

namespace HDVC.Forms
{
    public partial class MainHDVC : Form
    {
        #region fields

        /// <summary>
        /// Static, so one name is shared by every instance of the window.
        /// </summary>
        private static string FILENAME = "MainHDVC";

        /// <summary>
        /// Volatile so worker threads polling this flag see the exit request without a lock.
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

        /// <summary>
        /// These mute flags are public and static, so other classes read and set them directly, and
        /// they hold one state for the whole process rather than per window.
        /// </summary>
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
        /// Sequential layout keeps the fields in declared order, so the struct matches the native
        /// PAINTSTRUCT that Win32 paint calls fill in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct PAINTSTRUCT
        {
            internal int hdc;
            internal bool fErase;
            internal RECT rcPaint;
            internal bool fRestore;
            internal bool fIncUpdate;
            /// <summary>
            /// SizeConst 32 makes the marshaller copy a fixed 32-byte reserved block, keeping the
            /// struct's native size; the array is not allocated on the managed side until
            /// marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            internal byte[] rgbReserved;
        }

        /// <summary>
        /// Field order Left, Top, Right, Bottom must stay as is, because the native RECT is read in
        /// this order.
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
        /// Rates and packet counts are unsigned, while loss counts are signed, so a loss value can
        /// go negative and must not be cast to uint without a check.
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

        /// <summary>
        /// ttSystem and ttDuration tell apart the two timers this window runs, the system timer and
        /// the call-duration timer.
        /// </summary>
        private enum TimerType
        {
            ttSystem,
            ttDuration
        }

        /// <summary>
        /// The delegates below let worker threads marshal screen, toolbar, status bar and layout
        /// updates onto the UI thread, since Windows Forms controls may only be touched from the
        /// thread that created them.
        /// </summary>
        private delegate void UpdateReadyStatusHandler(bool readyStatus);

        private delegate void ChangeLayoutEventHandle(GUIStatus sts, string messageID, string historyID);
        private delegate void ChangeRenderWindowHandle(LayoutType sub, LayoutType self, LayoutType main);

        private delegate void CallExitProgramEventHandle();

        private delegate void ShowDisconectionEventHandler(int screenType,DisplayMode displayMode);
        // display disconnection message;
        private delegate void ShowDisconnectMsgHandle(string msg);

        // display Connected Message
        public delegate void ShowInfoAppEventHandle(DisplayMode displayMode);
        public delegate void UpdateDevicesEventHandle(string devname, int devindex, int devtype);
        public delegate void UpdateDevicesHandle(string devname, int devindex, int devtype);
        public delegate void UpdateDeviceButtonsHandle(bool sts, int devtype);
        public delegate void DeviceChgUpdateGUIPollingHandle(object sender, EventArgs e);

        // display toolbar button
        private delegate void UpdateToolbarButtonHandle(int buttonID, ButtonStatus status);

        private delegate void UpdateMainGUIHandler();

        private delegate void ReleaseSubStreamInformationHandle();
        public delegate void ReqEndCallHandle();

        //RetryTsunagaru
        public delegate void RetryTsunagarutEventHandler();

        /// <summary>
        /// The suffix marks the parameter shape: 1 takes only the opcode, 2 adds one UInt32, 4 adds
        /// two UInt16 and one UInt32, and S adds a string.
        /// </summary>
        public delegate void SendNotifyHandle1(UInt16 opc);
        public delegate void SendNotifyHandle4(UInt16 opc, UInt16 param1, UInt16 param2, UInt32 param3);
        public delegate void SendNotifyHandle2(UInt16 opc, UInt32 param);
        public delegate void SendNotifyHandleS(UInt16 opc, String param);

        public delegate void SetNetworkEnvironmentEventHandler(int state);

        private delegate void ShowSTUNMessageEventHandler(int errorCode);

        private static bool m_gsCommunicate = false;
        private static bool m_isDeleteNumber = false;

        private delegate void ShowMainVideoHandle(LayoutType displayMode);
        private delegate void ShowSelfVideoHandle(LayoutType displayMode);
        private delegate void ShowSubVideoHandle(LayoutType displayMode);

        private static bool m_Connecting = false;

        private static bool m_Receiving = false;

        public static bool m_ReqDiscon = false;

        public static bool m_AutoDisc = false;

        public static bool m_isInitSipErr = false;

        public static bool m_isStunErr = false;

        /// <summary>
        /// The numeric values 0 to 4 are set explicitly, so any stored or compared integer stays
        /// stable if members are reordered.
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
        /// A second static Mutex, separate from pmutex; code that takes both should take them in
        /// one fixed order to avoid a deadlock.
        /// </summary>
        private static Mutex m_mutex = new Mutex();

        /// <summary>
        /// Two delegates share one signature; they stay distinct types, so an instance of one
        /// cannot be passed where the other is expected.
        /// </summary>
        public delegate void UpdateStatusBarEventHandler(StatusButtonID buttonID, Object status);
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
