/*
 * Connects the application to the native VCCore.dll call engine. It declares the P/Invoke entry
 * points and the structs, enums and delegates they marshal, and brackets each engine call with
 * DeviceManager timer calls. StartNetCom fills the shared static provisioning_Setting through
 * GetSipParams, using the service's provisioning data when registered and stored settings
 * otherwise. It then marshals that struct and the InfoGui callback into unmanaged memory and
 * starts the engine. ReqVCCRestart reuses the same settings, StopNetCom terminates the engine, and
 * ResetSipControl picks start or restart under a mutex. The start, stop, restart and call methods
 * lock vccResource around their native calls, and netdllLoaded records whether the engine is
 * running so the call methods can refuse work without it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using System.Data;
using System.Threading;
using System.Collections.ObjectModel;
using System.Linq;
using TsunagaruNET;
using HDVC.Data;
using HDVC.Forms;
using HDVC.Forms.Common;

namespace HDVC.Business
{
    /// <summary>
    /// 通信ユーティリティ クラス
    /// </summary>
    public class ComManager
    {
        // for VCC & Util
        public const ushort VCC_IP_LEN = 128;
        /// <summary>
        /// Counts only the ID bytes; every magicId array built in this class is this length plus
        /// one. The extra trailing byte is never written by the hex conversion in GetSipParams, so
        /// it stays 0, and the total matches the SizeConst of vccStunServer_t.magicId.
        /// </summary>
        public const ushort VCC_MAGIC_ID_LEN = 4;
        /// <summary>
        /// Fixes both stunServerNumber and the length of the marshalled stunServerInfo array.
        /// StartNetCom sizes that array from this value, so changing it changes the native struct
        /// layout.
        /// </summary>
        public const ushort VCC_MAX_STUN_SERVER_NUM = 3;
        public const ushort VCC_URI_LEN = 128;
       
        /// <summary>
        /// VideoCallException
        /// </summary>
        public const Int32 SC_ERR_ID_APP_ERROR = 33300;
        public const Int32 SC_ERR_ID_SESSION_CRITICAL_ERROR = 33305;
        public const Int32 SC_ERR_ID_SERVICE_EXPIRED = 35120;
        public const Int32 SC_ERR_ID_SERVICE_DOWN = 35121;
        /// <summary>
        /// StartNetCom treats this code from VCC_Start as transient: it waits 300 ms and tries one
        /// more time, where any other nonzero code stops at once.
        /// </summary>
        public const Int32 SC_ERR_ID_LINKDOWN = 35122;
        public const Int32 SC_ERR_ID_SIP_UNREGISTERED = 35123;
        public const Int32 SC_ERR_ID_NAT_UNABLE_LOCAL = 35124;
        public const Int32 SC_ERR_ID_STUN_AUTHFAILURE = 35125;
        public const Int32 SC_ERR_ID_SIP_AUTHFAILURE = 35126;
        public const Int32 SC_ERR_ID_SIP_NO_RESPONSE = 35127;
        public const Int32 SC_ERR_ID_SIP_ERROR_RESPONSE = 35128;
        public const Int32 SC_ERR_ID_SEVICE_UNREGISTERED = 35129;

        public const Int32 SC_ERR_ID_CALL_MYSELF = 35131;
        public const Int32 SC_ERR_ID_NAT_UNABLE_REMOTE = 35132;
        public const Int32 SC_ERR_ID_NO_RESPONSE_FOR_INVITE = 35133;
        public const Int32 SC_ERR_ID_SIP_UNREGISTERED_REMOTE = 35134;
        public const Int32 SC_ERR_ID_NOT_HDVC = 35135;
        public const Int32 SC_ERR_ID_VERSION_DISCORD = 35136;
        public const Int32 SC_ERR_ID_MEDIATE_ERROR = 35137;
        public const Int32 SC_ERR_ID_CRYPTO_DISCORD_REMOTE_OFF = 35138;
        public const Int32 SC_ERR_ID_CRYPTO_DISCORD_REMOTE_ON = 35139;
        public const Int32 SC_ERR_ID_PRESHAREDKEY_DISCORD = 35140;
        public const Int32 SC_ERR_ID_CONNECTION_FAILURE = 35141;
        public const Int32 SC_ERR_ID_CALL_BUSY_REMOTE = 35142;
        public const Int32 SC_ERR_ID_MPCS_NO_PERMISSION = 35143;
        public const Int32 SC_ERR_ID_MPCS_NOT_AVAILABLE = 35144;
        public const Int32 SC_ERR_ID_RTP_PORT_OPEN_FAILURE = 35145;

        public const Int32 SC_ERR_ID_CALL_DECLINE_REMOTE = 35520;
        public const Int32 SC_ERR_ID_CALL_END_LOCAL = 35521;
        public const Int32 SC_ERR_ID_CALL_END_REMOTE = 35522;
        public const Int32 SC_ERR_ID_CALL_OUTGOING_CANCEL_LOCAL = 35523;
        public const Int32 SC_ERR_ID_CALL_INCOMING_CANCEL_LOCAL = 35524;
        public const Int32 SC_ERR_ID_CALL_INCOMING_CANCEL_REMOTE = 35525;
        public const Int32 SC_ERR_ID_CALL_DISCONNECTED = 35526;
        public const Int32 SC_ERR_ID_CALL_OUTGOING_TIMEOUT = 35527;
        public const Int32 SC_ERR_ID_CALL_INCOMING_TIMEOUT = 35528;
        public const Int32 SC_ERR_ID_RTP_ERROR = 35529;

        public const Int32 SC_ERR_ID_SIP_SIG_SESSION_OVER = 92001;
        public const Int32 SC_ERR_ID_SIP_RETRY_REGISTER = 92002;
        public const Int32 SC_ERR_ID_THREAD_BUSY = 92003;
        
        public const Int32 SC_ERR_ID_STUN_NOT_CONE_NAT = 93001;


        /// <summary>
        /// License Not available for an Expired User
        /// </summary>
        public const Int32 SC_ERR_ID_LICENSE_NOT_AVAILABLE = 35146;

        public const int NET_ENV_OK = 1;
        public const int NET_ENV_FAIL = -1;
        public const int NET_ENV_STUN_FAIL = -2;
        public const int NET_ENV_UNINVESTIGATED = 0;

        /// <summary>
        /// Indexed by VccAudioMedia value: index 1 to 3 name the three codecs, while 0 (no value)
        /// and 4 (VCC_AMEDIA_MAX) both read UnKnown, so any in-range enum value has a label.
        /// </summary>
        public static readonly ReadOnlyCollection<string> AudioCodecName = Array.AsReadOnly(new [] { "UnKnown", "G.722 (64 kbps)", "G.722.1C (48 kbps)", "G.722.1C (24 kbps)", "UnKnown" });
        /// <summary>
        /// Indexed by VccVideoMedia value: 1 and 2 are the two H.264 profiles, and 0 and 3
        /// (VCC_VMEDIA_MAX) read UnKnown.
        /// </summary>
        public static readonly ReadOnlyCollection<string> VideoCodecName = Array.AsReadOnly(new[] { "UnKnown", "H.264 (Baseline Profile)", "H.264 (High Profile)", "UnKnown" });

        
        /// <summary>
        /// Lock object taken with Monitor.Enter around the native start, terminate, restart,
        /// outgoing-call and end-call calls in this class, so two threads never drive the engine at
        /// once through these paths.
        /// </summary>
        public static object vccResource = new object();
        /// <summary>
        /// Set true after VCC_Start or VCC_Restart has been called, and cleared by StopNetCom, by a
        /// non-link-down start failure and by a failed restart.
        /// </summary>
        static bool m_fVccRstDone = false;

        //For debug
        static string FILENAME = "ComManager";
        
        /// <summary>
        /// Key/default pairs; GetSipParams reads column 0 of rows 0 to 8 as the setting keys it
        /// compares against, so row order must stay as shown.
        /// </summary>
        public static string[,] SERVICE_EXT =
        { { "StunAddressDefault1","tu-01.tsunagarunet.com"},
          { "StunAddressDefault2","tu-02.tsunagarunet.com"},
          { "StunServer_1_Port_1","13478"},
          { "StunServer_1_Port_2","13479"},
          { "StunServer_2_Port_1","13479"},
          { "StunServer_2_Port_2","13478"},
          { "magicId_1","00000000"},
          { "magicId_2","00000000"},
          { "magicId_3","00000000"}};

        /// <summary>
        /// Static field read when the class is initialized; StartNetCom and ReqVCCRestart copy it
        /// into pcallback. Holding it in a static field keeps the delegate reachable for the
        /// garbage collector.
        /// </summary>
        public static pInfoGui InfoGui = HDVC.Forms.MainHDVC.VCCoreGUI;
        public static devctl_inform_gui_t devctl_inform_gui = null;

        /// <summary>
        /// Each wrapper calls DeviceManager.StartTimerFS with the wrapper's own method name, makes
        /// the one native call and then calls EndTimerFS. The native result is returned unchanged.
        /// </summary>
        public static int VCC_StartWrapper(IntPtr pFunc, IntPtr pSetting)
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_Start(pFunc, pSetting);
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_TerminateWrapper()
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_Terminate();
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_RestartWrapper(IntPtr pFunc, IntPtr pSetting)
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_Restart(pFunc, pSetting);
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_OutgoingCallWrapper(IntPtr pNode)
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_OutgoingCall(pNode);
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_EndCallWrapper()
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_EndCall();
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_AnswerCallWrapper(VccAnswerCall answer)
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_AnswerCall(answer);
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_ChangeOutputVideoWrapper(VccSourceId sourceId)
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_ChangeOutputVideo(sourceId);
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_GetStatisticsWrapper(IntPtr stat)
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_GetStatistics(stat);
            DeviceManager.EndTimerFS();
            return res;
        }
        public static int VCC_GetDecodeStatisticsWrapper(IntPtr stat)
        {
            DeviceManager.StartTimerFS(System.Reflection.MethodBase.GetCurrentMethod().Name);
            int res = VCC_GetDecodeStatistics(stat);
            DeviceManager.EndTimerFS();
            return res;
        }

        /// <summary>
        /// All entry points use cdecl, so the caller clears the stack. The int results are engine
        /// status codes, where 0 means success in every check this class makes.
        /// </summary>
        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_Start(IntPtr pFunc, IntPtr pSetting);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_Terminate();

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_OutgoingCall(IntPtr pNode);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_EndCall();

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_AnswerCall(VccAnswerCall answer);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_GetStatistics(IntPtr stat);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_GetDecodeStatistics(IntPtr stat);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_ReceiveNotify(IntPtr notify);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_Restart(IntPtr pFunc, IntPtr pSetting);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_checkDeviceChange();

        /// <summary>
        /// The uri parameter is marshalled with the DllImport default character set, so it reaches
        /// the native side as an ANSI string.
        /// </summary>
        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_CheckUri(string uri);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 VCC_ChangeOutputVideo(VccSourceId sourceId);

        [DllImport("VCCore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void VCC_RequestIDR();

        /// <summary>
        /// Marshalled by StartNetCom and ReqVCCRestart into one unmanaged block. Field order fixes
        /// the native layout, so fields must not be reordered.
        /// </summary>
        public struct vccProvisioningSetting_t
        {
            public vccSipServer_t SipServerInfo;
            public UInt32 stunServerNumber;
            /// <summary>
            /// Marshal.StructureToPtr rejects an array whose length differs from SizeConst, so
            /// stunServerInfo must hold exactly VCC_MAX_STUN_SERVER_NUM elements when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = VCC_MAX_STUN_SERVER_NUM)]
            public vccStunServer_t[] stunServerInfo;
            /// <summary>
            /// GetSipParams sets ak to 0, 1 or 2. It is 1 for a registered service with
            /// ServiceExpired other than 1 or 2, and 2 for an expired service whose LiceseType is
            /// not "0". It is 0 otherwise.
            /// </summary>
            public UInt32 ak;
        }

        /// <summary>
        /// Pair of function pointers handed to the engine. Only pCallback is assigned in this
        /// class; pDeviceInformGui keeps its default.
        /// </summary>
        public struct vccCallback_t
        {
            public pInfoGui pCallback;
            public devctl_inform_gui_t pDeviceInformGui;
        }

        /// <summary>
        /// Unicode layout, so dev_name points to UTF-16 text; char2string can copy such a pointer
        /// into a managed string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct dev_info
        {
            public Int32 dev_index;
            public unsafe char* dev_name;
        };

        /// <summary>
        /// No explicit values, so they run from 0 (VCC_NOTIFY_NONE) to 22 (VCC_NOTIFY_MAX) in the
        /// order listed. Inserting a member shifts every later number.
        /// </summary>
        public enum VccMessageType
        {
            VCC_NOTIFY_NONE
            , VCC_NOTIFY_IDLE
            , VCC_NOTIFY_OUTGOING_CALL
            , VCC_NOTIFY_OUTGOING_CALL_RINGING
            , VCC_NOTIFY_CONNECT_COMPLETE
            , VCC_NOTIFY_RECEIVED_IDR
            , VCC_NOTIFY_AUTO_DISCONNECT
            , VCC_NOTIFY_DISCONNECTING
            , VCC_NOTIFY_INCOMING_CALL
            , VCC_NOTIFY_INIT_STUN_COMPLETE
            , VCC_NOTIFY_REGISTER_SIP_COMPLETE
            , VCC_NOTIFY_CONNECT_FAILED
            , VCC_NOTIFY_SEND_IDR
            , VCC_NOTIFY_UPDATE_COMPLETE
            , VCC_NOTIFY_INIT_SIP_COMPLETE
            , VCC_NOTIFY_UNREGISTER_SIP_COMPLETE
            , VCC_NOTIFY_REQUEST_IDR
            , VCC_NOTIFY_SESSIONCONT_ERR
            , VCC_NOTIFY_DUALSTREAM_ON
            , VCC_NOTIFY_DUALSTREAM_OFF
            , VCC_NOTIFY_REQUEST_IDR_SUB
            , VCC_NOTIFY_RECEIVED_IDR_SUB
            , VCC_NOTIFY_MAX
        };

        /**
         * 画像の入力元ソース
         */
        public enum VccSourceId
        {
            /// <summary>
            /// Numbering starts at 1, so camera is 2 and 0 is not a valid source.
            /// </summary>
            VCC_OUTPUT_VIDEO_SOURCE_SCREEN = 1
            , VCC_OUTPUT_VIDEO_SOURCE_CAMERA
            , VCC_OUTPUT_VIDEO_SOURCE_MAX
        };

        /**
         * 画像クロックメディア情報
         */
        public enum VccVideoMedia
        {
            VCC_VMEDIA_H264BL = 1	/* H.264BL */
            , VCC_VMEDIA_H264HP		/* H.264HP */
            , VCC_VMEDIA_MAX
        };

        /// <summary>
        /// Filled through VCC_GetStatistics; the enum fields marshal as 4-byte integers and must
        /// keep the native order. Rates are in kbps and delays in seconds, as the field notes say.
        /// </summary>
        public struct vccStatistics_t
        {

            public VccAudioMedia audio_codec;
            public VccVideoMedia video_codec;
            public VccVideoMedia video_codec_sub;

            public UInt32 dualmode;

            public UInt32 send_video_width;
            public UInt32 send_video_height;
            public UInt32 send_video_fps;
            public UInt32 send_rate;		/* (Unit: kbps) */

            public UInt32 recv_video_width;
            public UInt32 recv_video_height;
            public UInt32 recv_video_fps;
            public UInt32 recv_video_width_sub;
            public UInt32 recv_video_height_sub;
            public UInt32 recv_video_fps_sub;
            public UInt32 recv_rate;			/* (Unit: kbps) */
            public UInt32 recv_paket_cnt;		/* (Unit: packet) */
            public UInt32 recv_loss_cnt;		/* (Unit: packet) */
            public UInt32 recv_delay;	        /* (Unit: second) */
            public UInt32 recv_rate_sub;			/* (Unit: kbps) */
            public UInt32 recv_packet_cnt_sub;	/* (Unit: packet) */
            public UInt32 recv_loss_cnt_sub;		/* (Unit: packet) */
            public UInt32 recv_delay_sub;        /* (Unit: second) */
        }

        /// <summary>
        /// errorCode and byeCode are plain integers here. Compare them with the SC_ERR_ID_
        /// constants above.
        /// </summary>
        public struct vccSessionInfo_t
        {
            public Int32 errorCode;
            public Int32 byeCode;
            public UInt32 isBfcpEnable;

            public vccCallInfo_t callInfo;
            public vccNetInfo_t local;
            public vccNetInfo_t remote;
        }

        public struct vccCallInfo_t
        {
            public vccTime_t startTime;
            public vccTime_t endTime;
            public VccDirection inviteDirection;
            public VccDirection byeDirection;
            public Int32 bandwidth;
        }

        /// <summary>
        /// Each ByValTStr field is an inline buffer of VCC_IP_LEN characters. Longer managed
        /// strings are cut so a terminator fits.
        /// </summary>
        public struct vccNetInfo_t
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String ipAddr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String userName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String termName;
            public UInt16 SipPort;

            public UInt16 AudioRtpPort;
            public UInt16 AudioRtcpPort;
            public UInt16 VideoRtpPort;
            public UInt16 VideoRtcpPort;
            public UInt16 videoSubRtpPort;
            public UInt16 videoSubRtcpPort;

            public UInt16 bfcpPort;
        }

        public struct vccSipServer_t
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String sipProxyIpAddress;

            public UInt16 sipProxyPort;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String sipAuthId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String sipPassword;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String sipTerminalId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String sipDomain;
        }

        /// <summary>
        /// One STUN server entry: an address text, two ports and the five-byte magic ID built by
        /// GetSipParams.
        /// </summary>
        public struct vccStunServer_t
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String stunServer_Ip;

            public UInt16 stunServer_Port1;
            public UInt16 stunServer_Port2;

            /// <summary>
            /// Four ID bytes plus a final zero byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = VCC_MAGIC_ID_LEN + 1)]
            public byte[] magicId;
        }

        /// <summary>
        /// Destination for VCC_OutgoingCall. In IP mode ClientInitConference puts the user part in
        /// UserName and the host in DomainName; in service mode the typed text is UserName.
        /// </summary>
        public struct vccNodeInfo_t
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String UserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VCC_IP_LEN)]
            public String DomainName;
            public UInt16 SipPort;
            /// <summary>
            /// Explicit filler after the 2-byte port. With ANSI strings the struct comes to 128 +
            /// 128 + 2 + 2 = 260 bytes, a multiple of 4.
            /// </summary>
            public UInt16 _pad;
        }

        /// <summary>
        /// dev_name and dev_path are raw pointers; the struct holds no managed copy of either text.
        /// </summary>
        public struct vccDeviceContInfo_t
        {
            public Int32 dev_index;
            public IntPtr dev_name;
            public IntPtr dev_path;
        }

        public struct vccTime_t
        {
            public Int32 year;
            public Int32 month;
            public Int32 day;
            public Int32 hour;
            public Int32 min;
            public Int32 sec;
        }

        /// <summary>
        /// Sequential layout: four 16-bit port bounds followed by a 32-bit interval, in that native
        /// order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct rtpctl_parameter_t
        {
            public UInt16 rp_min_audio_port;
            public UInt16 rp_max_audio_port;
            public UInt16 rp_min_video_port;
            public UInt16 rp_max_video_port;
            public UInt32 rp_report_interval;
        };
        [StructLayout(LayoutKind.Sequential)]
        public struct rtpctl_statistics_t
        {
            public UInt32 rs_receive_rate;
            public UInt32 rs_transmission_rate;
            public UInt32 rs_recv_packet_cnt;
            public UInt32 rs_loss_packet_cnt;
        };

        /**
         * Messageタイプ
         */
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        public delegate void pInfoGui(int msgType, IntPtr pUser);
        /// <summary>
        /// Receives a raw dev_info pointer, so a handler must run in unsafe code and can use
        /// char2string to read dev_name.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        public unsafe delegate void devctl_inform_gui_t(dev_info* devinfo, Int32 devtype);

        public enum VccDirection
        {
            VCC_DIRECTION_OUTGOING = 1
            , VCC_DIRECTION_INCOMING
            , VCC_DIRECTION_MAX
        };

        /**
         * 音声クロックメディア情報
         */
        public enum VccAudioMedia
        {
            VCC_AMEDIA_G722 = 1		/* G.722 64k */
            , VCC_AMEDIA_G722C48			/* G.722.1C Annx.C 48k */
            , VCC_AMEDIA_G722C24			/* G.722.1C Annx.C 24k */
            , VCC_AMEDIA_MAX
        };

        /// <summary>
        /// Values 0, 1 and 2 in the order listed; NONE (0) is marked invalid and VCC_AnswerCall
        /// receives the enum as an int.
        /// </summary>
        public enum VccAnswerCall
        {
            VCC_ANSWER_CALL_NONE		/* invalid */
            , VCC_ANSWER_CALL_ACCEPT		/* accept */
            , VCC_ANSWER_CALL_DECLINE	/* decline */
        }

        /// <summary>
        /// Set true when ClientInitConference is called and cleared by a successful
        /// ClientTerminateConference. For an outgoing call it decides whether VCC_EndCall is sent
        /// at all.
        /// </summary>
        static bool initCallsts = false;

        /// <summary>
        /// Shared by StartNetCom, GetSipParams and ReqVCCRestart; a restart marshals whatever the
        /// last GetSipParams run left here.
        /// </summary>
        static vccProvisioningSetting_t provisioning_Setting = new vccProvisioningSetting_t();
        /// <summary>
        /// Reused for every start and restart; pCallback is refreshed from InfoGui before each
        /// marshal.
        /// </summary>
        static vccCallback_t pcallback = new vccCallback_t();

        /// <summary>
        /// True only after VCC_Start or VCC_Restart returned 0; set false by StopNetCom, including
        /// when VCC_Terminate returns an error code.
        /// </summary>
        static bool netdllLoaded = false;

        public static bool IsnetDllLoad
        {
            get { return netdllLoaded; }
        }

        /// <summary>
        /// Unnamed, so it serializes ResetSipControl only within this process. A Mutex must be
        /// released by the thread that acquired it.
        /// </summary>
        static System.Threading.Mutex m_mutex = new Mutex();

        /// <summary>
        /// Cleared to an empty string by StopNetCom and ReqVCCRestart; every read and write goes
        /// through the property lock below.
        /// </summary>
        static string wanIpAddressFromSip = "";
        static object wanIpAddressFromSipLock = new object();

        public static string WanIpAddressFromSip
        {
            get
            {
                lock (wanIpAddressFromSipLock)
                {
                    return wanIpAddressFromSip;
                }
            }
            set
            {
                lock (wanIpAddressFromSipLock)
                {
                    wanIpAddressFromSip = value;
                }
            }
        }
        
        /// <summary>
        /// IPアドレスチェックを行う。
        /// </summary>
        /// <param name="ipString">
        /// IPアドレス文字列
        /// ※ IPアドレス文字列は以下の形式を受けつける
        /// IPアドレス:ポート番号、ドメイン名、ドメイン名:ポート番号、ユーザ名@ドメイン名、ユーザ名@ドメイン名:ポート番号
        /// 上記書式に当てはめつつ、将来的なSip URIの拡張に対応するため、以下の条件でチェックを行う。
        /// 
        /// MainHDVC画面へ手入力した際は、切り替えの優先順位をコールドラグのこちら側情報マスターと合わせて、以下とする。
        /// １．まず、IPv4アドレスの形式が書式化されていないかをチェックし、されていれば「相手側IP」として扱う。
        /// ２．次に、permitted_character表現にマッチするかをチェックし有効な場合には「相手側のSip URI」として扱う。
        /// </param>
        /// <returns>
        /// 0：不正なIPアドレス文字列
        /// １：正しいIPアドレス文字列
        /// 2：何もわからない
        /// </returns>
        public static int CheckIPAddress(string ipString)
        {
            // IPAddress型
            IPAddress adr = null;
            // Default answer 2 (unknown) holds unless a branch below decides 0 or 1.
            int res = 2;

            // ポート番号を分離
            string[] tmparray, tmparray2;

            // Both splits are taken on the whole input; only one of them is used to pick the text
            // that is tried as an IPv4 address.
            tmparray = ipString.Split('@');
            tmparray2 = ipString.Split(':');

            string ipString2 = ipString;

            if (tmparray.Length == 2)
            {
                tmparray2 = tmparray[1].Split(':');
            }
            else if (tmparray2.Length == 2)
            {
                ipString2 = tmparray2[0];
            }

            //ポート番号が存在する場合は、ポート番号部分を切り取り,
            //IPv4アドレス形式をかどうかをチェックを行う。
            if (IPAddress.TryParse(ipString2, out adr))
            {
                // IPAddress.TryParse also accepts short forms such as "10" or "10.1". Those do not
                // split into four parts and are answered 2, not 1.
                string[] Address = ipString2.Split('.');
                if (Address.Length != 4)
                {
                    return 2;
                }

                if (Convert.ToInt32(Address[0]) > 223 || Convert.ToInt32(Address[0]) < 1)
                {
                    res = 0;
                    return res;
                }
                    
                if(Convert.ToInt32(Address[1]) > 255 || Convert.ToInt32(Address[1]) < 0)
                {
                    res = 0;
                    return res;
                }
                    
                if(Convert.ToInt32(Address[2]) > 255 || Convert.ToInt32(Address[2]) < 0)
                {
                    res = 0;
                    return res;
                }
                
                if(Convert.ToInt32(Address[3]) > 255 || Convert.ToInt32(Address[3]) < 0)
                {
                    res = 0;
                    return res;
                }
                
                res = 1;
            }
            else
            {
                //IPv4アドレス以外の文字がないかをチェックする。
                string tmpStr = "";
                tmpStr = ipString.Replace(".", "");
                for (char i = '0'; i <= '9'; i++)
                {
                    tmpStr = tmpStr.Replace(i.ToString(), "");
                }

                // 余分な文字（数字以外）があった場合は、2
                if (tmpStr.Length >= 1)
                {
                    res = 2;
                }
                else
                {
                    res = 0;
                }
            }
            return res;
        }
        
        /// <summary>
        /// URIのチェックをします。
        /// </summary>
        /// <param name="uriString">チェック対象のURI</param>
        /// <returns>正常な場合、true｜不正な場合、false</returns>
        public static bool CheckURI(string uriString)
        {
            // Uri型
            Uri uri;
            // With UriKind.Relative, TryCreate returns false for an absolute URI with a scheme and
            // for null. Text accepted as a relative reference returns true.
            bool result = true;
            // Uri.TryCreateを用い、第２引数にUriKind.Relativeを指定。
            result = Uri.TryCreate(uriString, UriKind.Relative, out uri);
            return result;
        }
        
        //行先入力画面非表示対策-----ここから-----
        
        /// <summary>
        /// 行先入力画面の表示許可チェック（行先入力画面表示許可チェック果をCOMMANAGER側に返却する。）
        /// </summary>
        /// <returns>行先入力画面が表示できる条件になっているかどうかをチェックする</returns>
        /// <remarks>ブロック条件が成立していれば0：SIP制御部起動前、サービス再接続中（2014/2/24）</remarks>
        public static int Sipctl_block_invite()
        {
            // GUIDataManager.CheckReadyCondition is still called, but isBlock holds 0 whichever
            // way that check comes out.
            int isBlock = 0;
            //FC3 ブロック処理を対応により修正
            //true='行先入力制限条件あり'/false='行先入力制限条件なし'
            if(!GUIDataManager.CheckReadyCondition())
            {
                isBlock = 0;
            }
            return isBlock;
        }
        
        //行先入力画面非表示対策-----ここまで-----
        
        /// <summary>
        /// IPアドレスが有効かチェック
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static bool IsValidIPAddress(string ipAddress)
        {
            bool result = false;

            result = ipAddress != string.Empty &&
                (IsInRange("1.0.0.0", "127.255.255.255", ipAddress)
                    || IsInRange("128.0.0.0", "191.255.255.255", ipAddress)
                    || IsInRange("192.0.0.0", "223.255.255.255", ipAddress))
                && !IsInRange("169.254.0.0", "169.254.255.255", ipAddress)
                && ipAddress != "127.0.0.1"
                && ipAddress != "192.168.0.255"
                && ipAddress != "255.255.255.255";

            return result;
        }

        /// <summary>
        /// 範囲チェック
        /// </summary>
        /// <param name="startIpAddr"></param>
        /// <param name="endIpAddr"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        private static bool IsInRange(string startIpAddr, string endIpAddr, string address)
        {
            bool result = false;

            try
            {
                long start = BitConverter.ToInt32(IPAddress.Parse(startIpAddr).GetAddressBytes().AsEnumerable().Reverse().ToArray(), 0);
                long end = BitConverter.ToInt32(IPAddress.Parse(endIpAddr).GetAddressBytes().AsEnumerable().Reverse().ToArray(), 0);
                long addr = BitConverter.ToInt32(IPAddress.Parse(address).GetAddressBytes().AsEnumerable().Reverse().ToArray(), 0);
                result = addr >= start && addr <= end;
            }
            catch { }

            return result;
        }

        /// <summary>
        /// SIPパラメータ情報取得
        /// </summary>
        private static void GetSipParams(int Startup = 0)
        {
            string sipAuthId = null;
            string sipPassword = null;
            string sipProxyIpAddress = null;
            string sipDomain = null;
            string sipUri1 = null;
            string sipUri2 = null;
            string sipUri3 = null;
            string sipUri4 = null;
            string stunServer1_Ip = null;
            string stunServer2_Ip = null;
            string stunServer3_Ip = null;
            string magicId_1 = null;
            string magicId_2 = null;
            string magicId_3 = null;
            string sipTerminalId = null;
            string sipTerminalId_2 = null;
            string sipTerminalId_3 = null;
            string sipTerminalId_4 = null;

            UInt16 stunServer1_Port1 = 0;
            UInt16 stunServer1_Port2 = 0;
            UInt16 stunServer2_Port1 = 0;
            UInt16 stunServer2_Port2 = 0;
            UInt16 stunServer3_Port1 = 0;
            UInt16 stunServer3_Port2 = 0;
            UInt16 sipProxyPort = 0;

            // The STUN and SIP fields are reset before anything is read. Indexing stunServerInfo
            // needs the three-element array that StartNetCom allocates, and a null array throws
            // here, before the try, so the exception reaches StartNetCom's catch.
            provisioning_Setting.stunServerInfo[0].stunServer_Ip = null;
            provisioning_Setting.stunServerInfo[1].stunServer_Ip = null;
            provisioning_Setting.stunServerInfo[2].stunServer_Ip = null;
            provisioning_Setting.stunServerInfo[0].magicId = new byte[VCC_MAGIC_ID_LEN+1];
            provisioning_Setting.stunServerInfo[1].magicId = new byte[VCC_MAGIC_ID_LEN+1];
            provisioning_Setting.stunServerInfo[2].magicId = new byte[VCC_MAGIC_ID_LEN+1];
            provisioning_Setting.stunServerInfo[0].stunServer_Port1 = 0;
            provisioning_Setting.stunServerInfo[0].stunServer_Port2 = 0;
            provisioning_Setting.stunServerInfo[1].stunServer_Port1 = 0;
            provisioning_Setting.stunServerInfo[1].stunServer_Port2 = 0;
            provisioning_Setting.stunServerInfo[2].stunServer_Port1 = 0;
            provisioning_Setting.stunServerInfo[2].stunServer_Port2 = 0;

            provisioning_Setting.SipServerInfo.sipAuthId = null;
            provisioning_Setting.SipServerInfo.sipPassword = null;
            provisioning_Setting.SipServerInfo.sipProxyIpAddress = null;

            // Example: a registered service with ServiceExpired 2 and LiceseType "1" gives ak = 2,
            // while an unregistered one gives 0 regardless of expiry.
            if (ServiceManager.ServiceRegister == true)
            {
                if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
                {
                    if ("0" == ServiceManager.LiceseType) 
                    {
                        provisioning_Setting.ak = 0;
                    }
                    else
                    {
                        provisioning_Setting.ak = 2;
                    }
                }
                else
                {
                    provisioning_Setting.ak = 1;
                }
            }
            else
            {
                provisioning_Setting.ak = 0;
            }
            provisioning_Setting.SipServerInfo.sipDomain = null;
            provisioning_Setting.SipServerInfo.sipTerminalId = null;

            try
            {
                // Two sources: the provisioning data when registered and present, or else the
                // stored service settings, which fill only the STUN entries and leave the SIP
                // fields null and the proxy port 0.
                if (ServiceManager.ServiceRegister == true && ServiceManager.ProvisionSetting != null)
                {
                    ProvisioningSetting ps = ServiceManager.ProvisionSetting;

                    sipAuthId = ps.SipAuthId;
                    sipPassword = ps.SipPass;
                    sipProxyIpAddress = ps.SipProxyAddr1;
                    sipDomain = ps.SipSvcdDmain;
                    sipUri1 = ps.SipUri1;
                    sipUri2 = ps.SipUri2;
                    sipUri3 = ps.SipUri3;
                    sipUri4 = ps.SipUri4;

                    stunServer1_Ip = ps.StunServer1Addr;
                    stunServer2_Ip = ps.StunServer2Addr;
                    stunServer3_Ip = ps.StunServer3Addr;
                    magicId_1 = ps.StunServer1Auth;
                    magicId_2 = ps.StunServer2Auth;
                    magicId_3 = ps.StunServer3Auth;
                    sipTerminalId = ps.TerminalId1;
                    sipTerminalId_2 = ps.TerminalId2;
                    sipTerminalId_3 = ps.TerminalId3;
                    sipTerminalId_4 = ps.TerminalId4;

                    stunServer1_Port1 = ps.StunServer1Port1;
                    stunServer1_Port2 = ps.StunServer1Port2;
                    stunServer2_Port1 = ps.StunServer2Port1;
                    stunServer2_Port2 = ps.StunServer2Port2;
                    stunServer3_Port1 = ps.StunServer3Port1;
                    stunServer3_Port2 = ps.StunServer3Port2;

                    //stunServerのセッティングのアップデート　ここから
                    if (!DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[0, 0], stunServer1_Ip))
                        DataAccess.SaveSettingValue("Service", "StunAddressDefault1", stunServer1_Ip);
                    // Each of the first two STUN addresses and four ports is written back to the
                    // Service settings only when it differs from the stored row, so the stored
                    // values track the latest provisioning and can feed the else branch later.
                    if (!DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[1, 0], stunServer2_Ip))
                        DataAccess.SaveSettingValue("Service", "StunAddressDefault2", stunServer2_Ip);
                    if (!DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[2, 0], stunServer1_Port1.ToString()))
                        DataAccess.SaveSettingValue("Service", "StunServer_1_Port_1", stunServer1_Port1.ToString());
                    if (!DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[3, 0], stunServer1_Port2.ToString()))
                        DataAccess.SaveSettingValue("Service", "StunServer_1_Port_2", stunServer1_Port2.ToString());
                    if (!DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[4, 0], stunServer2_Port1.ToString()))
                        DataAccess.SaveSettingValue("Service", "StunServer_2_Port_1", stunServer2_Port1.ToString());
                    if (!DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[5, 0], stunServer2_Port2.ToString()))
                        DataAccess.SaveSettingValue("Service", "StunServer_2_Port_2", stunServer2_Port2.ToString());
                    //stunServer3はserverはこちらで決める。
                    //stunServerのセッティングのアップデート　ここまで



                    sipProxyPort = ps.SipProxyPort1;

                    // The SIP server fields are copied only on this branch. The STUN addresses and
                    // ports are copied after the branch so both sources share that code.
                    provisioning_Setting.SipServerInfo.sipAuthId = sipAuthId;
                    provisioning_Setting.SipServerInfo.sipPassword = sipPassword;
                    provisioning_Setting.SipServerInfo.sipProxyIpAddress = sipProxyIpAddress;
                    provisioning_Setting.SipServerInfo.sipDomain = sipDomain;
                    provisioning_Setting.SipServerInfo.sipTerminalId = sipTerminalId;

                    // stunServer 1
                    byte[] byteMagicId1 = new byte[VCC_MAGIC_ID_LEN + 1];
                    // Each ID is read as hex text, two characters per byte. For example "0A1B2C3D"
                    // becomes {0x0A, 0x1B, 0x2C, 0x3D, 0}. A null ID leaves all five bytes 0,
                    // while text shorter than eight characters or with non-hex characters throws
                    // and lands in the catch below.
                    for (int i = 0; i < (VCC_MAGIC_ID_LEN); i++)
                    {
                        if (magicId_1 != null)
                        {
                            byteMagicId1[i] = System.Convert.ToByte(magicId_1.Substring(i * 2, 2), 16);
                        }
                    }
                    provisioning_Setting.stunServerInfo[0].magicId = byteMagicId1;

                    // stunServer 2
                    byte[] byteMagicId2 = new byte[VCC_MAGIC_ID_LEN + 1];
                    for (int i = 0; i < (VCC_MAGIC_ID_LEN); i++)
                    {
                        if (magicId_2 != null)
                        {
                            byteMagicId2[i] = System.Convert.ToByte(magicId_2.Substring(i * 2, 2), 16);
                        }
                    }
                    provisioning_Setting.stunServerInfo[1].magicId = byteMagicId2;

                    // stunServer 3
                    byte[] byteMagicId3 = new byte[VCC_MAGIC_ID_LEN + 1];
                    for (int i = 0; i < (VCC_MAGIC_ID_LEN); i++)
                    {
                        if (magicId_3 != null)
                        {
                            byteMagicId3[i] = System.Convert.ToByte(magicId_3.Substring(i * 2, 2), 16);
                        }
                    }
                    provisioning_Setting.stunServerInfo[2].magicId = byteMagicId3;
                    //stunServerのsetting update   ここから
                    if (magicId_1 != null && !DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[6, 0], magicId_1.Substring(0, 8)))
                        DataAccess.SaveSettingValue("Service", "magicId_1", magicId_1.Substring(0, 8));
                    // Substring(0, 8) stores only the first eight characters. Like the conversion
                    // above, it throws for a shorter ID and sends control to the catch.
                    if (magicId_2 != null && !DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[7, 0], magicId_2.Substring(0, 8)))
                        DataAccess.SaveSettingValue("Service", "magicId_2", magicId_2.Substring(0, 8));
                    if (magicId_3 != null && !DataAccess.cmpRowValue("tblSetting", "Service", SERVICE_EXT[8, 0], magicId_3.Substring(0, 8)))
                        DataAccess.SaveSettingValue("Service", "magicId_3", magicId_3.Substring(0, 8));
                    //stunServerのsetting update   ここまで
                }
                else
                {

                    // Rows are key/value pairs; column 0 is matched against DataAccess.ServiceKeys
                    // entries 9 to 17 and column 1 holds the value. Keys not listed are ignored,
                    // and a missing key leaves its null or 0 default.
                    List<SettingItem> settingItems = new List<SettingItem>();
                    DataTable dt = ServiceManager.LoadServiceSettings(LoadSettingMode.lsmNormal);

                    string stunMagicID_1 = null;
                    string stunMagicID_2 = null;
                    string stunMagicID_3 = null;

                    foreach (DataRow dtr in dt.Rows)
                    {
                        if (dtr[0].ToString() == DataAccess.ServiceKeys[9])
                            stunServer1_Ip = dtr[1].ToString();
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[10])
                        {
                            stunServer2_Ip = dtr[1].ToString();
                            // The third STUN entry mirrors the second server's address here, and
                            // its ports mirror the second server's ports below.
                            stunServer3_Ip = stunServer2_Ip;
                        }
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[11])
                        {
                            // int.Parse throws on non-numeric text, sending control to the catch.
                            // In the default unchecked context the cast to UInt16 keeps the low 16
                            // bits, so 70000 would become 4464.
                            stunServer1_Port1 = (UInt16)int.Parse(dtr[1].ToString());
                        }
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[12])
                        {
                            stunServer1_Port2 = (UInt16)int.Parse(dtr[1].ToString());
                        }
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[13])
                        {
                            stunServer2_Port1 = (UInt16)int.Parse(dtr[1].ToString());
                            stunServer3_Port1 = stunServer2_Port1;
                        }
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[14])
                        {
                            stunServer2_Port2 = (UInt16)int.Parse(dtr[1].ToString());
                            stunServer3_Port2 = stunServer2_Port2;
                        }
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[15])
                        {
                            stunMagicID_1 = dtr[1].ToString();
                        }
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[16])
                        {
                            stunMagicID_2 = dtr[1].ToString();
                        }
                        else if (dtr[0].ToString() == DataAccess.ServiceKeys[17])
                        {
                            stunMagicID_3 = dtr[1].ToString();
                        }
                    }

                    //stunServer 1
                    byte[] byteMagicId1 = new byte[VCC_MAGIC_ID_LEN + 1];
                    // Same hex conversion as in the provisioning branch, with the same failure
                    // cases.
                    for (int i = 0; i < (VCC_MAGIC_ID_LEN); i++)
                    {
                        if (stunMagicID_1 != null)
                        {
                            byteMagicId1[i] = System.Convert.ToByte(stunMagicID_1.Substring(i * 2, 2), 16);
                        }
                    }
                    provisioning_Setting.stunServerInfo[0].magicId = byteMagicId1;


                    //stunServer 2
                    byte[] byteMagicId2 = new byte[VCC_MAGIC_ID_LEN + 1];
                    for (int i = 0; i < (VCC_MAGIC_ID_LEN); i++)
                    {
                        if (stunMagicID_2 != null)
                        {
                            byteMagicId2[i] = System.Convert.ToByte(stunMagicID_2.Substring(i * 2, 2), 16);
                        }
                    }
                    provisioning_Setting.stunServerInfo[1].magicId = byteMagicId2;

                    // stunServer 3
                    byte[] byteMagicId3 = new byte[VCC_MAGIC_ID_LEN + 1];
                    for (int i = 0; i < (VCC_MAGIC_ID_LEN); i++)
                    {
                        if (stunMagicID_3 != null)
                        {
                            byteMagicId3[i] = System.Convert.ToByte(stunMagicID_3.Substring(i * 2, 2), 16);
                        }
                    }
                    provisioning_Setting.stunServerInfo[2].magicId = byteMagicId3;

                }
                // Applied for both sources; on the stored-settings path sipProxyPort is still 0
                // and the third server carries copies of the second.
                provisioning_Setting.SipServerInfo.sipProxyPort = sipProxyPort;

                // stun server 1
                provisioning_Setting.stunServerInfo[0].stunServer_Ip = stunServer1_Ip;
                // stun server 2
                provisioning_Setting.stunServerInfo[1].stunServer_Ip = stunServer2_Ip;
                // stun server 3
                provisioning_Setting.stunServerInfo[2].stunServer_Ip = stunServer3_Ip;

                // stun server 1
                provisioning_Setting.stunServerInfo[0].stunServer_Port1 = stunServer1_Port1;
                provisioning_Setting.stunServerInfo[0].stunServer_Port2 = stunServer1_Port2;
                // stun server 2
                provisioning_Setting.stunServerInfo[1].stunServer_Port1 = stunServer2_Port1;
                provisioning_Setting.stunServerInfo[1].stunServer_Port2 = stunServer2_Port2;
                // stun server 3
                provisioning_Setting.stunServerInfo[2].stunServer_Port1 = stunServer3_Port1;
                provisioning_Setting.stunServerInfo[2].stunServer_Port2 = stunServer3_Port2;

            }
            catch (Exception ex)
            {
                // On any failure the STUN entries are cleared, but SIP fields already assigned and
                // the ak value keep what was set before the exception.
                string baseStr = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                 System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                 System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(baseStr + " Error message " + ex.Message);

                // stun server 1
                provisioning_Setting.stunServerInfo[0].stunServer_Ip = null;
                // stun server 2  2014/01/31 Additional
                provisioning_Setting.stunServerInfo[1].stunServer_Ip = null;
                // stun server 3  2014/01/31 Additional
                provisioning_Setting.stunServerInfo[2].stunServer_Ip = null;

                // stun server 1
                provisioning_Setting.stunServerInfo[0].magicId = null;
                // stun server 2  2014/01/31 Additional
                provisioning_Setting.stunServerInfo[1].magicId = null;
                // stun server 3  2014/01/31 Additional
                provisioning_Setting.stunServerInfo[2].magicId = null;

                // With the STUN ports zeroed and magicId set to null, StartNetCom still marshals
                // and passes the struct to VCC_Start.
                provisioning_Setting.stunServerInfo[0].stunServer_Port1 = 0;
                provisioning_Setting.stunServerInfo[0].stunServer_Port2 = 0;
                provisioning_Setting.stunServerInfo[1].stunServer_Port1 = 0;
                provisioning_Setting.stunServerInfo[1].stunServer_Port2 = 0;
                provisioning_Setting.stunServerInfo[2].stunServer_Port1 = 0;
                provisioning_Setting.stunServerInfo[2].stunServer_Port2 = 0;
            }
        }
        /// <summary>
        /// SipParam is passed straight to GetSipParams. The method returns the last VCC_Start code,
        /// or -1 if preparing or marshalling throws.
        /// </summary>
        public static Int32 StartNetCom(int SipParam)
        {
            Int32 COMError = 0;
            
            IntPtr pSetting = IntPtr.Zero;
            IntPtr pCallback = IntPtr.Zero;

            // A second start while the engine is loaded does nothing and reports success.
            if (IsnetDllLoad == true) return 0;

            try
            {
                // The count and the array must agree with the ByValArray SizeConst, so the array
                // is created only once at that length and then reused.
                provisioning_Setting.stunServerNumber = VCC_MAX_STUN_SERVER_NUM;
                if (provisioning_Setting.stunServerInfo == null)
                {
                    provisioning_Setting.stunServerInfo = new vccStunServer_t[provisioning_Setting.stunServerNumber];
                }
                // Must run before the marshal below, because StructureToPtr copies
                // provisioning_Setting as it stands at that moment.
                GetSipParams(SipParam);

                // The struct is copied into CoTaskMem, so later changes to provisioning_Setting do
                // not reach this buffer.
                pSetting = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(provisioning_Setting));
                System.Runtime.InteropServices.Marshal.StructureToPtr(provisioning_Setting, pSetting, true);

                // InfoGui is marshalled as a function pointer inside the callback struct.
                pcallback.pCallback = InfoGui;
                pCallback = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(pcallback));
                System.Runtime.InteropServices.Marshal.StructureToPtr(pcallback, pCallback, true);

                // The three ready conditions and both states are reset before starting, so
                // registration, STUN and SIP readiness all begin as not ready.
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, false, FILENAME, 12389);
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, false, FILENAME, 1290);
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSip, false, FILENAME, 1291);

                GUIDataManager.SIPState = 0;
                GUIDataManager.STUNState = 0;

                int loopFlag;
                // At most two attempts: 0 marks the engine loaded and stops, link-down waits 300
                // ms and tries again, and any other code stops at once. After two link-down
                // results the loop ends and that code is returned.
                for ( loopFlag = 0; loopFlag < 2; loopFlag++)
                {
                    // 重複遷移チェック用フラグ 3.20 appBcmx
                    HDVC.Forms.MainHDVC.m_isInitSipComp = false;

                    bool taken = false;
                    try
                    {
                        // The ref taken form makes Exit run only when the lock was actually
                        // acquired, even if Enter itself fails.
                        System.Threading.Monitor.Enter(vccResource, ref taken);
                        COMError = VCC_StartWrapper(pCallback, pSetting);

                        // Set after every completed VCC_Start call, success or not; the branches
                        // below clear it only for a non-link-down error.
                        m_fVccRstDone = true;
                    }
                    finally
                    {
                        if (taken)
                        {
                            System.Threading.Monitor.Exit(vccResource);
                        }
                    }

                    // netdllLoaded is set only on 0, so a failed start leaves StartNetCom callable
                    // again.
                    if (COMError == 0)
                    {
                        netdllLoaded = true;
                        break;
                    }
                    else if (COMError == SC_ERR_ID_LINKDOWN)
                    {
                        System.Threading.Thread.Sleep(300);
                    }
                    else
                    {
                        m_fVccRstDone = false;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                COMError = -1;
            }
            finally
            {
                // Both unmanaged copies are freed once the attempts have returned, whether they
                // succeeded or threw.
                if (pCallback != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pCallback);
                if (pSetting != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pSetting);
            }
            return COMError;
        }

        /// <summary>
        /// Returns -1 without touching the engine while the program is exiting. It starts the
        /// engine when it is not loaded and restarts it otherwise; the mutex keeps two resets from
        /// interleaving.
        /// </summary>
        public static int ResetSipControl()
        {
            int COMError = 0;

            if (MainHDVC.isExitProgram)
            {
                return -1;
            }

            // WaitOne blocks until the mutex is free. It must be paired with ReleaseMutex on this
            // same thread.
            m_mutex.WaitOne();

            if (!IsnetDllLoad)
            {
                COMError = StartNetCom(0);
            }
            else
            {
                // The restart result is not stored in COMError, so this path returns 0 whatever
                // ReqVCCRestart returned.
                ReqVCCRestart();
            }
            m_mutex.ReleaseMutex();
            return COMError;
        }

        /// <summary>
        /// A full stop followed by StartNetCom(1), which re-reads the SIP parameters; it returns -1
        /// while exiting or when the stop fails.
        /// </summary>
        public static int ResetSipControl_org()
        {
            int COMError = 0;

            if (MainHDVC.isExitProgram)
            {
                return -1;
            }
            
            // StopNetCom returns 0 when the engine is not loaded, so this still goes on to start
            // in that case.
            COMError = StopNetCom();

            if (COMError == 0)
            {
                COMError = StartNetCom(1);


            }
            else
            {
                COMError = -1;
            }
            return COMError;

        }

        // ネットワーク制御無効化
        public static Int32 StopNetCom()
        {
            // Tears down the engine: it clears the SIP and STUN states, the ready conditions and
            // the stored WAN address, then calls VCC_Terminate under the engine lock. It returns
            // that call's code, or -1 on an exception.
            int COMError = 0;

            // Stopping an engine that was never started is a no-op that reports success.
            if (IsnetDllLoad == false) return 0;
            try
            {
                GUIDataManager.SIPState = 0;
                GUIDataManager.STUNState = 0;

                m_fVccRstDone = false;
                
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, false, FILENAME, 1486);
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, false, FILENAME, 1487);
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSip, false, FILENAME, 1488);

                //IPaddress clear
                 WanIpAddressFromSip = "";

                // Same lock as the start and call paths, so termination cannot overlap an outgoing
                // call or an end-call.
                bool taken = false;
                try
                {
                    System.Threading.Monitor.Enter(vccResource, ref taken);
                    COMError = VCC_TerminateWrapper();
                    m_fVccRstDone = false;
                        
                }
                finally
                {
                    if (taken)
                    {
                        System.Threading.Monitor.Exit(vccResource);
                    }
                }

                // Reached whether VCC_Terminate returned 0 or an error code; only an exception
                // skips it.
                netdllLoaded = false;
            }
            catch
            {
                COMError = -1;
            }
            return COMError;
        }

        /// <summary>
        /// Restarts the engine with the provisioning_Setting left by the last GetSipParams run; it
        /// does not read the settings again. It returns the VCC_Restart code, or -1 on an
        /// exception.
        /// </summary>
        public static Int32 ReqVCCRestart()
        {
            int COMError = 0;

            IntPtr pSetting = IntPtr.Zero;
            IntPtr pCallback = IntPtr.Zero;

            try
            {
                // provisioning_Setting must already hold the three-element stunServerInfo array,
                // which StartNetCom creates.
                pSetting = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(provisioning_Setting));
                System.Runtime.InteropServices.Marshal.StructureToPtr(provisioning_Setting, pSetting, true);

                pcallback.pCallback = InfoGui;
                pCallback = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(pcallback));
                System.Runtime.InteropServices.Marshal.StructureToPtr(pcallback, pCallback, true);

                //IPaddress clear
                WanIpAddressFromSip = "";


                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, false, FILENAME, 1549);
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, false, FILENAME, 1550);
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSip, false, FILENAME, 1551);

                GUIDataManager.SIPState = 0;
                GUIDataManager.STUNState = 0;
                MainHDVC.m_isInitSipComp = false;  // 3.20 appBcmx
                // Cleared before the call and set true after VCC_Restart returns, then cleared
                // again below if the code was nonzero.
                m_fVccRstDone = false;
                bool taken = false;
                try
                {
                    System.Threading.Monitor.Enter(vccResource, ref taken);
                    COMError = VCC_RestartWrapper(pCallback, pSetting);

                    m_fVccRstDone = true;
                }
                finally
                {
                    if (taken)
                    {
                        System.Threading.Monitor.Exit(vccResource);
                    }
                }
                // Success marks the engine loaded. A failure leaves netdllLoaded as it was, so
                // ResetSipControl will try a restart again next time rather than a fresh start.
                if (COMError == 0)
                {
                    netdllLoaded = true;
                }
                else
                {
                    m_fVccRstDone = false;
                }
            }
            catch
            {
                COMError = -1;
            }
            finally
            {
                if (pCallback != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pCallback);
                if (pSetting != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pSetting);
            }
            return COMError;
        }


        // サーバーコンフェレンス開始
        public static int ClientInitConference(string uri)
        {
            // Set before the checks below, so even a rejected call leaves initCallsts true until
            // ClientTerminateConference succeeds.
            initCallsts = true;
            int COMError = 0;
            string uriName = "";
            string subscriberName = "";
            string sipport = "";

            // Negative codes are returned without calling the engine: -10054 when it is not
            // loaded, -22 for text over 189 characters.
            if (IsnetDllLoad == false) return -10054;

            if (uri.Length > 189) return -22;

            string sv = "";
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                // In IP mode, text after the first ':' is taken as the port only when it parses as
                // a UInt16; otherwise sv is cleared and the whole text is used as the destination
                // with the default port 5060.
                bool portSplit = false;
                if (uri.Contains(":"))
                {
                    // ポート番号が入っていた場合、切り出し
                    int ps = uri.IndexOf(":") + 1;
                    sv = uri.Substring(ps);
                    if (sv != "")
                    {
                        try
                        {
                            UInt16 value = UInt16.Parse(sv);
                            string[] lines = uri.Split(':');
                            uriName = lines[0];
                            portSplit = true;
                        }
                        catch (Exception ex)
                        {
                            string baseStr = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                             System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                             System.Reflection.MethodBase.GetCurrentMethod().Name;
                            GUIEventLogger.Error(baseStr + " Error message " + ex.Message);

                            sv = "";
                        }
                    }
                }
                if (!portSplit)
                {
                    if (sv == "")
                    {
                        sv = "5060";
                    }
                    uriName = uri;
                }
            }
            else
            {
                // Service mode always dials port 15060. The destination text becomes UserName and
                // the domain comes from provisioning, is empty when provisioning is missing, or is
                // "-" when unregistered.
                sv = "15060";
                {
                    if (ServiceManager.ServiceRegister == true)
                    {
                        if (ServiceManager.ProvisionSetting != null)
                        {
                            ProvisioningSetting ps = ServiceManager.ProvisionSetting;
                            uriName = uri;
                            subscriberName = ps.SipSvcdDmain;
                        }
                        else
                        {
                            uriName = "";
                            subscriberName = "";
                        }
                    }
                    else
                    {
                        subscriberName = "-";
                        uriName = uri;
                    }
                }
            }
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                string[] pair = uriName.Split('@');
                if (pair.Length == 2)
                {
                    subscriberName = pair[0];
                    uriName = pair[1];
                }
                StringBuilder chkBuilder = new StringBuilder(256);
                DeviceManager.DataBase_ReadSettingParam("//GUI/SipProtocol", chkBuilder, 256);
            }
            // Set before the call is attempted, so it is true even when VCC_OutgoingCall fails.
            GUIDataManager.CallDuration = true;

            vccNodeInfo_t node = new vccNodeInfo_t();

            // The two name fields are filled in opposite order for the two modes, so each mode's
            // user and domain land in the fields the engine reads.
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                node.UserName = subscriberName;
                node.DomainName = uriName;
            }
            else
            {
                node.UserName = uriName;
                node.DomainName = subscriberName;
            }

            // sv here is "15060", "5060" or text that has already passed UInt16.Parse, so this
            // parse does not fail.
            node.SipPort = UInt16.Parse(sv);

            IntPtr pNode = IntPtr.Zero;
            // The node is copied into unmanaged memory for the call and freed right after it
            // below.
            pNode = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(node));
            System.Runtime.InteropServices.Marshal.StructureToPtr(node, pNode, true);

            bool taken = false;
            try
            {
                System.Threading.Monitor.Enter(vccResource, ref taken);
                COMError = VCC_OutgoingCallWrapper(pNode);
            }
            finally
            {
                if (taken)
                {
                    System.Threading.Monitor.Exit(vccResource);
                }
            }

            if (System.IntPtr.Zero != pNode)
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pNode);
            }

            return COMError;
        }

        // コンフェレンス終了
        public static int ClientTerminateConference(bool calltype)
        {
            // calltype false means an outgoing call and true an incoming one. The method returns
            // -1 when the engine is not loaded or VCC_EndCall returns nonzero, and 0 otherwise.
            int COMError = 0;

            if (IsnetDllLoad == false) return -1;
            // For an outgoing call VCC_EndCall is sent only if ClientInitConference set
            // initCallsts; otherwise nothing is sent and 0 is returned.
            if (calltype == false)//call out
            {
                // A nonzero end-call result returns early and leaves initCallsts true, so a later
                // call will try to end the call again.
                if (initCallsts == true)
                {
                    bool taken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(vccResource, ref taken);
                        COMError = VCC_EndCallWrapper();
                    }
                    finally
                    {
                        if (taken)
                        {
                            System.Threading.Monitor.Exit(vccResource);
                        }
                    }
                    if (COMError != 0)
                    {
                        return -1;
                    }
                }
            }
            else // call in
            {
                // From attendance side
                bool taken = false;
                // An incoming call is always ended with VCC_EndCall, whatever initCallsts holds.
                try
                {
                    System.Threading.Monitor.Enter(vccResource, ref taken);
                    COMError = VCC_EndCallWrapper();
                }
                finally
                {
                    if (taken)
                    {
                        System.Threading.Monitor.Exit(vccResource);
                    }
                }
                if (COMError != 0)
                {
                    return -1;
                }
            }
            // Reached only when no end-call was sent or the end-call returned 0.
            initCallsts = false;

            return 0;
        }

        /// <summary>
        /// Copies at most 255 characters from an unmanaged UTF-16 string, stopping at the first
        /// NUL. pchar must be non-null and readable up to the NUL or 255 characters.
        /// </summary>
        public static unsafe string char2string(char* pchar)
        {
            char[] achar = new char[255];
            int i = 0;

            // The 255 limit bounds the read when the native text has no terminator within range.
            while (i < 255 && pchar[i] != 0x0)
            {
                achar[i] = pchar[i];
                i++;
            }
            // The string is built from the whole array, so its Length is always 255, with '\0'
            // characters after the copied text. For example "Mic" gives 'M', 'i', 'c' followed by
            // 252 NULs.
            string ret = new string(achar);
            return ret;
        }

        public static void UpdateLocalRTPPort(ushort audioPort, ushort videoPort)
        {
        }

    } // class ComManager

} // namespace HDVC.Business
