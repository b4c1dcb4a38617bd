/*
 * Connects the Windows Forms GUI to native media-control and settings libraries through P/Invoke,
 * and keeps the camera, microphone and speaker selections in step with the settings store. Most
 * native calls are reached through wrapper methods. Each wrapper arms a one-shot hang-detection
 * timer before the call and disarms it afterwards. If a call outlasts the configured timeout, the
 * timer callback logs the running API name and starts a thread that offers the user a restart. The
 * three static list managers are shared state: InitDeviceDataBase fills them and reconciles the
 * stored paths, and UpdateDevice later compares their contents with what checkList reports as
 * added or removed, then picks a new current camera, microphone and speaker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using HDVC.Forms.Common;

namespace HDVC.Business
{
    /// <summary>
    /// Every member is static, so all callers share one set of device lists, one hang timer and one
    /// device-change callback.
    /// </summary>
    public class DeviceManager
    {
        #region 定数
        /// <summary>デバイスタイプ</summary>
        public struct DeviceType
        {
            /// <summary>
            /// Integer kind codes grouped in a struct so they read as DeviceType.CAMERA_TYPE; the
            /// struct carries no instance data. Its values 0, 1 and 2 are the same numbers as the
            /// first three dev_types codes.
            /// </summary>
            public const int CAMERA_TYPE = 0;
            public const int MIC_TYPE = 1;
            public const int SPEAK_TYPE = 2;
        }
        #region Const
        /// <summary>定数STOPPED_SOUND_TEST</summary>
        public const int STOPPED_SOUND_TEST = -32;

        /// <summary>定数CAMERA_SOURCE</summary>
        public const int CAMERA_SOURCE = 1;

        /// <summary>定数SCREEN_SOURCE</summary>
        public const int SCREEN_SOURCE = 0;

        /// <summary>定数DEVICE_NOT_FOUND</summary>
        public const int DEVICE_NOT_FOUND = -2;

        /// <summary>定数CAMERA_DEVICE_MAX_NUM</summary>
        public const int CAMERA_DEVICE_MAX_NUM = 8;

        /// <summary>定数SPEAKER_DEVICE_MAX_NUM</summary>
        public const int SPEAKER_DEVICE_MAX_NUM = 8;

        /// <summary>定数MICROPHONE_DEVICE_MAX_NUM</summary>
        public const int MICROPHONE_DEVICE_MAX_NUM = 8;

        /// <summary>ビデオ画像幅</summary>
        public const string IN_VIDEO_WIDTH = "IMAGEWIDTH";

        /// <summary>ビデオ画像位置</summary>
        public const string IN_VIDEO_HEIGHT = "IMAGEHEIGHT";

        /// <summary>バッファサイズ</summary>
        public const string OUT_BUFFER_SIZE = "BUFSIZE_VIDEO";

        /// <summary>ビデオ画像フレーム数</summary>
        public const string IN_VIDEO_FRAME_RATE = "FRAMERATE";

        /// <summary>ビデオ形式</summary>
        public const string IN_VIDEO_FORMAT = "VIDEO_FORMAT";

        /// <summary>ビデオ形式</summary>
        public const string VIDEO_ENCODER_PROFILE = "PROFILE";

        /// <summary>ビデオ形式</summary>
        public const string VIDEO_ENCODER_LEVEL = "LEVEL";

        /// <summary>ビデオビットレート</summary>
        public const string IN_VIDEO_BITRATE = "RC_BITRATE";

        /// <summary>フレーム内のスライス数</summary>
        public const string SLIDENUM_OF_FRAME = "SDK_SLICENUM";

        /// <summary>色差フォーマット</summary>
        public const string IN_VIDEO_CHROMA_FORMAT = "CHROMA_FORMAT";

        /// <summary>最大RTPパケットサイズ</summary>
        public const string MAX_RTP_PACKET_SIZE = "RTP_MAXPACKETSIZE";

        /// <summary>VIDEO_ENCODER_INTRAREF_MODE</summary>
        public const string VIDEO_ENCODER_INTRAREF_MODE = "INTRA_REFRESH_MODE";

        /// <summary>VIDEO_ENCODER_SINGLE_NAL_MODE</summary>
        public const string VIDEO_ENCODER_SINGLE_NAL_MODE = "SINGLE_NAL_MODE";

        /// <summary>H264エンコード</summary>
        public const string H264_CAT = "h264enc";

        /// <summary>画像HD幅</summary>
        public const string HD_WIDTH = "1280";

        /// <summary>画像HD位置</summary>
        public const string HD_HEIGHT = "720";

        /// <summary>画像432P幅</summary>
        public const string W432P_WIDTH = "768";

        /// <summary>画像432P位置</summary>
        public const string W432P_HEIGHT = "432";

        /// <summary>画像288P幅</summary>
        public const string W288P_WIDTH = "512";

        /// <summary>画像288P位置</summary>
        public const string W288P_HEIGHT = "288";
        #endregion
        #endregion
        #region 変数
        /// <summary>コール回数</summary>
        private static int m_iPreviousAdd = 0;

        /// <summary>デバイスチェンジイベント内かどうか</summary>
        public static bool m_isDevChgEvent = false;

        /// <summary>リセット通知メッセージ</summary>
        private static string rstMsg;

        /// <summary>カメラ一覧管理</summary>
        public static VideoListManager videoListManager = new VideoListManager();

        /// <summary>マイク一覧管理</summary>
        public static MicrophoneListManager microphoneListManager = new MicrophoneListManager();

        /// <summary>スピーカー一覧管理</summary>
        public static SpeakerListManager speakerListManager = new SpeakerListManager();
        #endregion

        #region 構造体
        /// <summary>カメラデバイスリスト構造体</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct _dev_info
        {
            /// <summary>初期化0、カメラインデックス</summary>
            public int dev_index;

            /// <summary>デバイス名のポインタを指す</summary>
            public IntPtr dev_name;

            /// <summary>デバイスパスのポインタを指す</summary>
            public IntPtr dev_path;
        }

        /// <summary>カメラデバイスリスト構造体</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public unsafe struct dev_info
        {
            /// <summary>初期化0、カメラインデックス</summary>
            public int dev_index;

            /// <summary>デバイス名のポインタを指す</summary>
            public char* dev_name;

            /// <summary>デバイスパスのポインタを指す</summary>
            public char* dev_path;
        }
        #endregion
        /// <summary>
        /// Integer codes in one numbering space. 0 to 2 name device kinds, and the rest name plug
        /// and unplug, encoder and decoder start and stop, device presence, source switch and
        /// render-ratio events. A new code must take an unused value, for example 27.
        /// </summary>
        public struct dev_types
        {
           public const int VIDEO_DEVICE_TYPE = 0;
           public const int MICROPHONE_DEVICE_TYPE = 1;
           public const int SPEAKER_DEVICE_TYPE = 2;
           public const int PLUG_DEVICE_NOTIFY = 3;
           public const int UNPLUG_DEVICE_NOTIFY = 4;
           public const int START_VIDEO_DECODER_EVENT = 5;
           public const int START_VIDEO_ENCODER_EVENT = 6;
           public const int NO_MICROPHONE_DEV = 7;
           public const int HAVE_MICROPHONE_DEV = 8;
           public const int NO_SPEAKER_DEV = 9;
           public const int HAVE_SPEAKER_DEV = 10;
           public const int STOP_VIDEO_DECODER_EVENT = 11;
           public const int STOP_VIDEO_ENCODER_EVENT = 12;
           public const int START_AUDIO_ENCODER_EVENT = 13;
           public const int STOP_AUDIO_ENCODER_EVENT = 14;
           public const int START_AUDIO_DECODER_EVENT = 15;
           public const int STOP_AUDIO_DECODER_EVENT = 16;
           public const int CHECK_AUDIO_DEV = 17;
           public const int SWITCH_VIDEO_SOURCE = 18;
           public const int RESET_VIDEO_DECODER = 19;
           public const int VIDEO_DEVICE_TYPE_ADD = 20;
           public const int MICROPHONE_DEVICE_TYPE_ADD = 21;
           public const int SPEAKER_DEVICE_TYPE_ADD = 22;
           public const int NEW_RENDER_RATIO = 23;
           public const int CAM_UNPLUG_NOT_CUR = 24;
           public const int MIC_UNPLUG_NOT_CUR = 25;
           public const int SPEAKER_UNPLUG_NOT_CUR = 26;
        };

        /// <summary>
        /// Cdecl lets native code call the delegate as a plain C function pointer. The managed
        /// delegate object must stay reachable while native code holds it, and the static
        /// devctl_inform_gui field further down keeps a reference to it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate void devctl_inform_gui_t(DeviceManager.dev_info* devinfo, int devtype);

        /// <summary>
        /// Callers here build the complete message with string.Format or concatenation first, so
        /// the native side receives one finished string.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DataBaseLog_Printf(string format);
        #region C++APIラッパー
        /// <summary>
        /// Native entry points in mediacont.dll all use Cdecl. Their int results are returned to
        /// callers unchanged by the wrappers further down.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckDeviceChange();

        /// <summary>
        /// dev_info carries raw UTF-16 char pointers for name and path, so the memory they point to
        /// must stay valid for the whole native call.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int SetVideoDeviceSource(DeviceManager.dev_info* devinfo);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRenderWindowParent(IntPtr pWindow);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HideSelfView();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ShowSelfView();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopSelfView();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResizeRenderWindow();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResizeSelfViewWindow();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int SetMicrophoneDeviceSource(DeviceManager.dev_info* devinfo);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int SetSpeakersDeviceSource(DeviceManager.dev_info* devinfo);

        /// <summary>
        /// The volume is written through the int pointer, so the caller must pass the address of a
        /// writable int, for example from a local taken with &amp;.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int GetMicrophoneVolume(int* volume);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int GetSpeakersVolume(int* volume);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetMicrophoneVolume(int volume);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetSpeakersVolume(int volume);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MuteSpeaker();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int UnMuteSpeaker();

        /// <summary>
        /// CharSet.Unicode marshals the managed string argument as UTF-16. The result is a raw char
        /// pointer into native memory, not a managed string.
        /// </summary>
        [DllImport("mediacont.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern char* GetChar(string pchar, int len);

        /// <summary>
        /// Registers the managed callback with native code. StartDeviceControll reaches this import
        /// through StartDevCtlWrapper using the static devctl_inform_gui delegate.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartDevCtl(DeviceManager.devctl_inform_gui_t cb);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopDevCtl();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HideRenderWindow();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ShowRenderWindow();

        /// <summary>
        /// Takes the address of a char pointer (char**) rather than the pointer itself, so the
        /// native side receives the caller's pointer variable.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void FreeCharBuf(char** ptr);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetRenderWindowHandle(IntPtr pWindow);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartVideoDecoder();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopVideoDecoder();

        /// <summary>
        /// Takes a plain speaker index, whereas StartAudioTestEx further down identifies the device
        /// by a dev_info pointer.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartAudioTest(int speakerindex, int sts);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int StartAudioTestEx(DeviceManager.dev_info* devinfo, int sts);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopAudioTest();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartAudioEncoder();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopAudioEncoder();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartAudioDecoder();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopAudioDecoder();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartVideoEncoder();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopVideoEncoder();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FreeThreadResource();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ChangeVideoSource();

        /// <summary>
        /// Returns a double instead of a status code. GetSelfViewRatioWrapper passes it through
        /// unchanged.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetSelfViewRatio();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetVideoDecoder();

        /// <summary>
        /// Takes a device category and a status value as plain ints. Their meaning is defined on
        /// the native side.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectNoneDevice(int dev_cat, int sts);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartRingSound();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopRingSound();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RepaintRenderWindow(IntPtr hdc);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int VideoRenderDisplayModeChanged();

        /// <summary>
        /// Takes a dev_info array pointer together with its element count, so the count passed must
        /// match the number of entries in that buffer.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void FreeDeviceBuf(DeviceManager.dev_info* dev, int devcnt);

        /// <summary>
        /// devinfo is an unmanaged buffer address, and devcnt is passed by reference so the native
        /// side can both read it and write it back. The audio capture and render list imports below
        /// use the same shape.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MediaCont_getVideoCaptureDeviceList(IntPtr devinfo, ref int devcnt);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MediaCont_getAudioCaptureDeviceList(IntPtr devinfo, ref int devcnt);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MediaCont_getAudioRenderDeviceList(IntPtr devinfo, ref int devcnt);

        /// <summary>
        /// Accepts devinfo as a raw IntPtr rather than dev_info*, so callers can pass a marshalled
        /// buffer without an unsafe context.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetVideoDeviceSourceWithHWND(IntPtr pWindow, IntPtr devinfo);

        /// <summary>
        /// Settings-store entry points in DataBase.dll. Init and UnInit form the lifetime pair
        /// around the read and write calls.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_Init();
           
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DataBase_UnInit();

        /// <summary>
        /// value is filled as an output buffer, and len tells the native side how many characters
        /// it may write. GetResetWaitTime passes 256 for both the StringBuilder capacity and len,
        /// and treats a return of 0 as success.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_ReadSettingParam(string tag, StringBuilder value, uint len);
        
        /// <summary>
        /// Writes a tag and value pair as strings. Success or failure is reported only through the
        /// int result.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_WriteSettingParam(string tag, string value);

        /// <summary>
        /// Selects a settings XML by an integer mode passed straight to native code.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_SelectSettingXML(int settingMode);

        /// <summary>
        /// The *Sub imports mirror the main render-window calls (parent, show, hide, resize,
        /// repaint, handle reset, display-mode change) for a second render window.
        /// </summary>
        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRenderWindowParentSub(IntPtr pWindow);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ShowRenderWindowSub();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HideRenderWindowSub();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResizeRenderWindowSub();

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RepaintRenderWindowSub(IntPtr hdc);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetRenderWindowHandleSub(IntPtr pWindow);

        [DllImport("mediacont.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int VideoRenderDisplayModeChangedSub();
        #endregion

        /// <summary>
        /// GUIのリセット
        /// </summary>
        public static void ResetGUI()
        {
            // Errors while creating or starting the worker thread are caught by the outer handler,
            // and errors inside the thread by the inner one.
            try
            {
                // The dialog runs on its own thread, so the caller returns as soon as Start is
                // called. The caller may be the hang-timer callback thread, which therefore never
                // blocks waiting for the user.
                Thread run = new Thread(() =>
                    {
                        // Without this catch, an exception on the worker thread would be
                        // unhandled, and in .NET that ends the process.
                        try
                        {
                            // The localized notice text is stored in the static rstMsg before it
                            // is shown.
                            rstMsg = GUIDataManager.LocalizeManager.GetString("MSG_NOTICE_RESET_APP");
                            // Only an OK result launches the restart program. Any other dialog
                            // result leaves the application running unchanged.
                            if (GUIHelper.ShowMessageBox(rstMsg, MessageBoxButtons.OK, MessageBoxIcon.Error, 0, false, true) == DialogResult.OK)
                            {
                                // Launches the separate restart executable by its relative file
                                // name. This method does not itself close the current process.
                                Process.Start("RestartHDVC.exe");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            GUIEventLogger.Error("Error!!! Failed restart ! " + ex.Message);
                        }
                    });

                // Start returns at once, so ResetGUI finishes while the message box may still be
                // open.
                run.Start();
            }
            catch (System.Exception e)
            {
                // Covers failures to construct or start the thread, which happen on the caller's
                // thread.
                GUIEventLogger.Error("Error!!! Failed restart ! " + e.Message);
            }
        }


        #region 自画面ハング通知
        /// <summary>
        /// 待ち時間
        /// </summary>
        private static bool isGetWaitTime = false;
        /// <summary>
        /// Cached hang timeout in milliseconds. It is meaningful only after isGetWaitTime has been
        /// set to true by GetResetWaitTime.
        /// </summary>
        private static int waitTimeSpecified;

        /// <summary>
        /// タイマースレッドデリゲートオブジェクト
        /// </summary>
        private static System.Threading.Timer m_timerFS = null;

        /// <summary>
        /// 起動中のAPI名
        /// </summary>
        public static string m_strLogInfoFS = "";

        /// <summary>
        /// リセット処理済みフラグ
        /// </summary>
        public static bool m_bAlreadyRest = false;

        /// <summary>
        /// ハングアップ監視タイマーの開始
        /// </summary>
        /// <param name="strLogInfo">API名</param>
        public static void StartTimerFS(string strLogInfo)
        {
            // The timer is created on first use and disarmed (both times Infinite), then armed by
            // Change on every call. One timer object is reused for all wrapped calls. With one
            // timer and one name slot, a second StartTimerFS before EndTimerFS overwrites the
            // label and restarts the countdown.
            try
            {
                // 起動中のAPI名を保存
                m_strLogInfoFS = strLogInfo;

                // タイマースレッドのコールバックデリゲートの指定
                if (m_timerFS == null)
                {
                    // コールバック指定を設定
                    TimerCallback tc = ExecuteReset;

                    // タイマースレッドデリゲートオブジェクトの初期化
                    m_timerFS = new System.Threading.Timer(tc, null, Timeout.Infinite, Timeout.Infinite);
                    // Logged only once, when the timer is created, because later calls skip the
                    // null branch.
                    DataBaseLog_Printf(string.Format("[GUI] Sucess create Hungup detect timer"));
                }

                // ハングアップ監視時間取得
                int waitTime = GetResetWaitTime();
                // An infinite period makes the timer one-shot: ExecuteReset fires once, waitTime
                // ms after this call, unless EndTimerFS disarms it first. With the default 30000
                // ms, a native call that returns after 2 s is never reported.
                if (!m_timerFS.Change(waitTime, Timeout.Infinite))
                {
                    // Change returning false is logged with the API name, and the method still
                    // returns normally.
                    GUIEventLogger.Error("Error!!! Failed Change() ! in StartTimerFS() at" + strLogInfo);
                }
            }
            catch (System.Exception e)
            {
                GUIEventLogger.Error("Error!!! Failed StartTimerFS() ! " + e.Message);
            }
        }

        /// <summary>
        /// ハングアップ監視タイマーの終了
        /// </summary>
        public static void EndTimerFS()
        {
            // If EndTimerFS runs before any StartTimerFS has created the timer, m_timerFS is null.
            // The resulting NullReferenceException is caught and logged by the handler below.
            try
            {
                // Setting both due time and period to Infinite disarms the timer, so a countdown
                // that has not yet expired never reaches ExecuteReset.
                if (!m_timerFS.Change(Timeout.Infinite, Timeout.Infinite))
                {
                    GUIEventLogger.Error("Error!!! Failed Change() ! in EndTimerFS() at" + m_strLogInfoFS);
                }

                // 起動中のAPI名を削除
                m_strLogInfoFS = "";
            }
            catch (System.Exception e)
            {
                GUIEventLogger.Error("Error!!! Failed EndTimerFS() ! " + e.Message);
            }
        }

        /// <summary>
        /// リセット処理の実行
        /// GUIにハングアップ検出を通知するメッセージを送信する
        /// </summary>
        /// <param name="o"></param>
        public static void ExecuteReset(object o)
        {
            // 多重に実行しないように制御
            if (!m_bAlreadyRest)
            {
                // フラグを設定
                m_bAlreadyRest = true;

                // ログ出力
                GUIEventLogger.Error("Error!!! Application was freeze - Detect timeout API name: " + m_strLogInfoFS);

                // リセット処理
                ResetGUI();
            }
        }

        /// <summary>
        /// ハングアップ監視時間（msec）を取得
        /// </summary>
        /// <returns>ハングアップ監視時間（msec）</returns>
        public static int GetResetWaitTime()
        {
            // The first call reads the setting and caches it. Later calls return the cached value
            // without touching the database and without logging again.
            try
            {
                // ハングアップ監視時間取得済みフラグを確認
                if (isGetWaitTime == true)
                {
                    // Cached path: returns the same milliseconds value on every call after the
                    // first.
                    return waitTimeSpecified;
                }
                // ハングアップ監視時間未取得の場合

                // 設定DBから本パラメータを取得
                System.Text.StringBuilder value = new System.Text.StringBuilder(256);
                // Reads the timeout as text into a 256-character buffer. A nonzero return is
                // treated as failure.
                int ret = DataBase_ReadSettingParam("//GUI/ModuleTimeOut", value, 256);

                // Default of 30 seconds expressed in milliseconds, which is 30000.
                const int defTimeout = 30 * 1000;
                // A failed read falls back to the default. Only a return of 0 uses the stored
                // text.
                if (ret != 0)
                {
                    // パラメータ取得に失敗した場合は「30秒」
                    waitTimeSpecified = defTimeout;
                }
                else
                {
                    // パラメータ取得に成功した場合はDBの値
                    int waitTimeSec = Convert.ToInt32(value.ToString());
                    // The setting is read as seconds and converted here; a stored "45" becomes
                    // 45000 ms. Text that Convert.ToInt32 cannot parse throws, and the catch below
                    // turns that into the 30000 ms default.
                    int waitTimeMilliSec = 1000 * waitTimeSec;
                    waitTimeSpecified = waitTimeMilliSec;
                }
            }
            catch
            {
                // Any exception from the read or the parse also yields 30 seconds.
                waitTimeSpecified = 30 * 1000;
            }
            // ハングアップ監視時間を取得済みにする
            isGetWaitTime = true;

            // ログ出力（時間は「秒」で出力）
            DataBaseLog_Printf(string.Format("[GUI] ModuleTimeOut(Seconds): " + (waitTimeSpecified / 1000)));

            // Failures are cached as well, so after a failed first attempt the database is not
            // read again for the life of the process.
            return waitTimeSpecified;
        }
        #endregion

        #region ラッパー関数
        /// <summary>
        /// Every wrapper below follows this pattern: take its own method name through reflection as
        /// the API label (here "ChangeVideoSourceWrapper"), arm the hang timer, make the native
        /// call, then disarm. EndTimerFS is not in a finally block. If the native call throws, the
        /// exception propagates with the timer still armed, and ExecuteReset fires once the timeout
        /// elapses.
        /// </summary>
        public static void ChangeVideoSourceWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            ChangeVideoSource();
            EndTimerFS();
        }
        
        /// <summary>
        /// Returns the native status unchanged. The timer only decides whether a slow call is
        /// logged and the restart dialog is offered; it does not abort the call.
        /// </summary>
        public static int ShowSelfViewWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = ShowSelfView();
            EndTimerFS();
            return ret;
        }

        public static int HideSelfViewWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = HideSelfView();
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// Main render window show. The Sub variant below targets the second render window through
        /// its own import.
        /// </summary>
        public static int ShowRenderWindowWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = ShowRenderWindow();
            EndTimerFS();
            return ret;
        }

        public static int HideRenderWindowWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = HideRenderWindow();
            EndTimerFS();
            return ret;
        }

        public static int ShowRenderWindowSubWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = ShowRenderWindowSub();
            EndTimerFS();
            return ret;
        }

        public static int HideRenderWindowSubWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = HideRenderWindowSub();
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// Passes the window handle straight through. The hang label logged on timeout is
        /// "ResetRenderWindowHandleSubWrapper".
        /// </summary>
        public static int ResetRenderWindowHandleSubWrapper(IntPtr pWindow)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = ResetRenderWindowHandleSub(pWindow);
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// The pointer is forwarded unchanged, so it must point to writable memory for the duration
        /// of the timed native call.
        /// </summary>
        public static unsafe int GetMicrophoneVolumeWrapper(int* volume)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = GetMicrophoneVolume(volume);
            EndTimerFS();
            return ret;
        }

        public static unsafe int GetSpeakersVolumeWrapper(int* volume)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = GetSpeakersVolume(volume);
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// Reached from code that holds a dev_info pointer. The native side reads the device's name
        /// and path through it while the timer runs.
        /// </summary>
        public static unsafe int SetVideoDeviceSourceWrapper(DeviceManager.dev_info* devinfo)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = SetVideoDeviceSource(devinfo);
            EndTimerFS();
            return ret;
        }

        public static void SetRenderWindowParentWrapper(IntPtr pWindow)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            SetRenderWindowParent(pWindow);
            EndTimerFS();
        }

        public static int StopSelfViewWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = StopSelfView();
            EndTimerFS();
            return ret;
        }

        public static int ResizeRenderWindowWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = ResizeRenderWindow();
            EndTimerFS();
            return ret;
        }

        public static int ResizeSelfViewWindowWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = ResizeSelfViewWindow();
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// SetMicrophoneDeviceSourceEx calls this wrapper and then records the device name in the
        /// settings store.
        /// </summary>
        public static unsafe int SetMicrophoneDeviceSourceWrapper(DeviceManager.dev_info* devinfo)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = SetMicrophoneDeviceSource(devinfo);
            EndTimerFS();
            return ret;
        }

        public static unsafe int SetSpeakersDeviceSourceWrapper(DeviceManager.dev_info* devinfo)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = SetSpeakersDeviceSource(devinfo);
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// The volume value is passed through without any range check on the managed side.
        /// </summary>
        public static int SetMicrophoneVolumeWrapper(int volume)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = SetMicrophoneVolume(volume);
            EndTimerFS();
            return ret;
        }

        public static int SetSpeakersVolumeWrapper(int volume)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = SetSpeakersVolume(volume);
            EndTimerFS();
            return ret;
        }

        public static int MuteSpeakerWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = MuteSpeaker();
            EndTimerFS();
            return ret;
        }

        public static int UnMuteSpeakerWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = UnMuteSpeaker();
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// Stopping device control is timed like the other calls, so a native stop that hangs also
        /// triggers the restart dialog.
        /// </summary>
        public static void StopDevCtlWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            StopDevCtl();
            EndTimerFS();
        }

        /// <summary>
        /// sts is passed through unchanged. Its meaning is defined by the native audio test.
        /// </summary>
        public static unsafe int StartAudioTestExWrapper(DeviceManager.dev_info* devinfo, int sts)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = StartAudioTestEx(devinfo, sts);
            EndTimerFS();
            return ret;
        }

        public static void StopAudioTestWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            StopAudioTest();
            EndTimerFS();
        }

        public static int StartRingSoundWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = StartRingSound();
            EndTimerFS();
            return ret;
        }

        public static int StopRingSoundWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = StopRingSound();
            EndTimerFS();
            return ret;
        }

        public static int RepaintRenderWindowWrapper(IntPtr hdc)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = RepaintRenderWindow(hdc);
            EndTimerFS();
            return ret;
        }

        public static int VideoRenderDisplayModeChangedWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = VideoRenderDisplayModeChanged();
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// Both the window handle and the device buffer are raw IntPtr values, so the caller owns
        /// the buffer memory.
        /// </summary>
        public static int SetVideoDeviceSourceWithHWNDWrapper(IntPtr pWindow, IntPtr devinfo)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = SetVideoDeviceSourceWithHWND(pWindow, devinfo);
            EndTimerFS();
            return ret;
        }

        public static void SetRenderWindowParentSubWrapper(IntPtr pWindow)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            SetRenderWindowParentSub(pWindow);
            EndTimerFS();
        }

        public static int ResizeRenderWindowSubWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = ResizeRenderWindowSub();
            EndTimerFS();
            return ret;
        }

        public static int RepaintRenderWindowSubWrapper(IntPtr hdc)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = RepaintRenderWindowSub(hdc);
            EndTimerFS();
            return ret;
        }

        public static int VideoRenderDisplayModeChangedSubWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = VideoRenderDisplayModeChangedSub();
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// The only wrapper returning a double. The ratio comes straight from native code.
        /// </summary>
        public static double GetSelfViewRatioWrapper()
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            double ret = GetSelfViewRatio();
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// devcnt is forwarded by reference, so the count written by native code reaches the
        /// caller's variable.
        /// </summary>
        public static int MediaCont_getAudioCaptureDeviceListWrapper(IntPtr devinfo, ref int devcnt)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = MediaCont_getAudioCaptureDeviceList(devinfo, ref devcnt);
            EndTimerFS();
            return ret;
        }

        public static int MediaCont_getAudioRenderDeviceListWrapper(IntPtr devinfo, ref int devcnt)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = MediaCont_getAudioRenderDeviceList(devinfo, ref devcnt);
            EndTimerFS();
            return ret;
        }

        public static int MediaCont_getVideoCaptureDeviceListWrapper(IntPtr devinfo, ref int devcnt)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            int ret = MediaCont_getVideoCaptureDeviceList(devinfo, ref devcnt);
            EndTimerFS();
            return ret;
        }

        /// <summary>
        /// Registers the callback under the hang timer. A native registration that never returns is
        /// reported with the name "StartDevCtlWrapper".
        /// </summary>
        public static void StartDevCtlWrapper(DeviceManager.devctl_inform_gui_t cb)
        {
            StartTimerFS(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            StartDevCtl(cb);
            EndTimerFS();
        }
        #endregion

        /// <summary>デバイス変更コールバック処理</summary>
        public static unsafe event devctl_inform_gui_t devctl_inform_gui = new devctl_inform_gui_t(
            HDVC.Forms.MainHDVC.DevctlInformGUI);

        #region 内部パラメータ

        /// <summary>Video選択番号</summary>
        private static int select_index = 0;

        /// <summary>
        /// Plain accessor over select_index with no range check. Any int, including negatives, is
        /// stored as given.
        /// </summary>
        public static int SelectedVideoNum
        {
            get { return select_index; }
            set { select_index = value; }
        }

        /// <summary>
        /// デバイスチェンジイベント検出処理
        /// </summary>
        public static void StartDeviceControll()
        {
            // Passes the static event's delegate to native code. Because the field is static, that
            // delegate object stays referenced while native code may call it.
            StartDevCtlWrapper(devctl_inform_gui);
        }

        /// <summary>RenderWindow横縦の比率を解析する</summary>
        /// <returns>横縦の比率</returns>
        public static double GetRenderWindowRatio()
        {
            // The unsafe block is not needed for the marshalling below, which uses only IntPtr and
            // Marshal calls.
            unsafe
            {
                int width;
                int height;
                // Stays 0 when the received height is 0, so callers see 0 both for "no video size"
                // and for a failed query.
                double ratio = 0;

                IntPtr pInfo = IntPtr.Zero;
                ComManager.vccStatistics_t vccEvent;

                try
                {
                    vccEvent = new ComManager.vccStatistics_t();

                    // The buffer is sized from the managed layout of vccStatistics_t, so the
                    // native call can fill it with matching field offsets.
                    pInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(vccEvent));
                    // Serialises the statistics call with every other piece of code that locks
                    // ComManager.vccResource.
                    lock (ComManager.vccResource)
                    {
                        ComManager.VCC_GetStatisticsWrapper(pInfo);
                    }
                    // Copies the filled native buffer back into a managed struct before the buffer
                    // is freed in finally.
                    vccEvent = (ComManager.vccStatistics_t)Marshal.PtrToStructure(pInfo,
                        typeof(ComManager.vccStatistics_t));
                }
                catch
                {
                    // Any failure while allocating, querying or copying returns 0, the same value
                    // as an unknown ratio.
                    return 0;
                }
                finally
                {
                    // Runs on both the normal path and the early return in catch. The Zero check
                    // skips the free when allocation itself failed.
                    if (pInfo != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(pInfo);
                    }
                }

                // Received video dimensions are cast to int before the division.
                width = (int)vccEvent.recv_video_width;
                height = (int)vccEvent.recv_video_height;

                // Guards the division. For example, 1280 x 720 gives 1.777..., and a height of 0
                // leaves the ratio at 0.
                if (height != 0)
                {
                    ratio = 1.0 * (double)width / (double)height;
                }

                return ratio;
            }
        }

        /// <summary>
        /// A non-empty path is preferred. The name is written into CameraPath only when the path is
        /// exactly "". A null dev_path is not equal to "", so it takes the first branch and is
        /// saved as-is.
        /// </summary>
        public static void updateCamDevice2Db(string dev_path, string dev_name)
        {
            // When the path is "" and the name is null, nothing is written.
            if (dev_path != "")
            {
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraPath", dev_path);
            }
            else if (dev_name != null)
            {
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraPath", dev_name);
            }
        }

        /// <summary>
        /// Stores the device name, not a path, under MicroPath. A null name writes nothing.
        /// </summary>
        public static void updateMicDevice2Db(string dev_name)
        {
            if (dev_name != null)
            {
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroPath", dev_name);
            }
        }
        /// <summary>
        /// Like the microphone version, the name is stored under SpeakerPath, and a null name is
        /// skipped.
        /// </summary>
        public static void updateSpeakDevice2Db(string dev_name)
        {
            if (dev_name != null)
            {
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerPath", dev_name);
            }
        }

        public static unsafe int SetVideoDeviceSourceEx(dev_info* indevinfo)
        {
            int ret = 0;
            return ret;
        }

        /// <summary>
        /// Sets the native microphone through the hang-timed wrapper, then stores the name in
        /// MicroPath whatever the native return value was.
        /// </summary>
        public static unsafe int SetMicrophoneDeviceSourceEx(dev_info* devinfo)
        {
            int ret = -1;
            
                ret = SetMicrophoneDeviceSourceWrapper(devinfo);
                // new string(char*) copies characters up to the first null terminator of the
                // native name buffer.
                string micName = new string(devinfo->dev_name);

                updateMicDevice2Db(micName);
            
            return ret;
        }

        /// <summary>
        /// Same order as the microphone version: native set first, then the name is saved as
        /// SpeakerPath, and the native status is returned.
        /// </summary>
        public static unsafe int SetSpeakersDeviceSourceEx(dev_info* devinfo)
        {
            int ret = -1;
            
                ret = SetSpeakersDeviceSourceWrapper(devinfo);
                string speakerName = new string(devinfo->dev_name);

                updateSpeakDevice2Db(speakerName);
            
            return ret;
        }

        /// <summary>
        /// 機器情報設定のデバイスリストへの設定
        /// </summary>
        public static void InitDeviceDataBase()
        {
            //デバイスのリストを更新し、データベースに登録する値を取得
            videoListManager.SetList();
            // All three managers are refreshed before any reconciliation, so the index lookups
            // below see the current device lists.
            microphoneListManager.SetList();
            speakerListManager.SetList();

            //カメラ関連のレコードを追加
            try
            {
                // LoadSettingValue throwing IndexOutOfRangeException is read as "record missing".
                // The catch then creates the camera records with defaults.
                HDVC.Data.DataAccess.LoadSettingValue("Camera", "CameraName", HDVC.Data.LoadSettingMode.lsmNormal);
            }
            catch (IndexOutOfRangeException)
            {
                // Adds the record, then overwrites Device, CameraPath and CameraName so they start
                // as "0", "" and "". The empty path then leads into the no-stored-path branch
                // below when cameras exist.
                HDVC.Data.DataAccess.AddSettingValue("Camera", "CameraName", DevInfo.MUTE_NAME);
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "Device", "0");
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraPath", "");
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraName", "");
            }

            //カメラの値をデータベースに登録する
            string thisDevicepath = HDVC.Data.DataAccess.LoadSettingValue("Camera", "CameraPath",
                HDVC.Data.LoadSettingMode.lsmNormal);
            //デバイスパスを確認して対象デバイスが存在しない場合は
            //一番初めの位置に存在するデバイスに対してデータベースの設定を行う。
            string thisPath = "";
            string thisName = "";
            // Index 0 of DeviceList is treated as the mute entry, so a count of 1 or less means no
            // real camera. Real devices start at index 1, which is why index 1 is used as "first
            // device" below.
            if (videoListManager.DeviceList.Count <= 1)
            {
                //カメラが接続されていない場合はミュートカメラを入れておく
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "Device", "-1");
                // With no camera, -1 is stored as the device number along with the mute path and
                // name.
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraPath", DevInfo.MUTE_PATH);
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraName", DevInfo.MUTE_NAME);
            }
            else if (thisDevicepath == "")
            {
                // No stored path: the first real device (list index 1) is stored, with Device set
                // to "0".
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "Device", "0");
                thisPath = videoListManager.DeviceList[1].Path;
                thisName = videoListManager.DeviceList[1].Name;
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraPath", thisPath);
                HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraName", thisName);
            }
            else
            {
                // A stored path exists. The name is taken from the settings, and if empty it is
                // filled by matching the path in the list.
                thisPath = thisDevicepath;
                thisName = HDVC.Data.DataAccess.LoadSettingValue("Camera", "CameraName",
                    HDVC.Data.LoadSettingMode.lsmNormal);
                if (thisName == "")
                {
                    // Linear search by exact path. The first match supplies the name, and no match
                    // leaves thisName as "".
                    for (int i = 0; i < videoListManager.DeviceList.Count; i++)
                    {
                        if (videoListManager.DeviceList[i].Path == thisPath)
                        {
                            thisName = videoListManager.DeviceList[i].Name;
                            HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraName", thisName);
                            break;
                        }
                    }
                }
                //指定したパスのデバイス番号を取得してデータベースに登録
                DevInfo thisDevice = new DevInfo(0, thisName, thisPath);
                // A result equal to DEVICE_NOT_FOUND (-2) means the stored device is absent; any
                // other index is written as Device.
                int deviceIndex = videoListManager.GetIndex(thisDevice);
                if (deviceIndex != DEVICE_NOT_FOUND)
                {
                    HDVC.Data.DataAccess.SaveSettingValue("Camera", "Device", deviceIndex.ToString());
                }
                else
                {
                    //要素が見つからない場合はデータベースに最初のパスを登録
                    HDVC.Data.DataAccess.SaveSettingValue("Camera", "Device", "0");
                    // Stored camera not connected: settings are moved to the first real device at
                    // list index 1.
                    thisPath = videoListManager.DeviceList[1].Path;
                    thisName = videoListManager.DeviceList[1].Name;
                    HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraPath", thisPath);
                    HDVC.Data.DataAccess.SaveSettingValue("Camera", "CameraName", thisName);
                }
            }

            //マイク関連のレコードを追加
            try
            {
                // Same missing-record check as the camera, for the microphone records.
                HDVC.Data.DataAccess.LoadSettingValue("Sound", "MicroName", HDVC.Data.LoadSettingMode.lsmNormal);
            }
            catch (IndexOutOfRangeException)
            {
                HDVC.Data.DataAccess.AddSettingValue("Sound", "MicroName", DevInfo.MUTE_NAME);
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "Micro", "0");
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroPath", "");
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroName", "");
            }

            //マイクの値をデータベースに登録する
            string thisMicDevicepath = HDVC.Data.DataAccess.LoadSettingValue("Sound", "MicroPath",
                HDVC.Data.LoadSettingMode.lsmNormal);

            //デバイスパスを確認して対象デバイスが存在しない場合は
            //一番初めの位置に存在するデバイスに対してデータベースの設定を行う。
            thisPath = "";
            thisName = "";
            // A count of 1 or less means only the mute entry, so the mute microphone with number
            // -1 is stored.
            if (microphoneListManager.DeviceList.Count <= 1)
            {
                //マイクが接続されていない場合はミュートマイクを入れておく
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "Micro", "-1");
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroPath", DevInfo.MUTE_PATH);
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroName", DevInfo.MUTE_NAME);
            }
            else if (thisMicDevicepath == "")
            {
                // No stored path: the first real microphone at list index 1 is stored, with Micro
                // set to "0".
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "Micro", "0");
                thisPath = microphoneListManager.DeviceList[1].Path;
                thisName = microphoneListManager.DeviceList[1].Name;
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroPath", thisPath);
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroName", thisName);
            }
            else
            {
                thisPath = thisMicDevicepath;
                // Unlike the camera branch, the name here is the empty thisName, so the lookup has
                // only the stored path to match on.
                DevInfo thisMicDevice = new DevInfo(0, thisName, thisPath);
                int deviceIndex = microphoneListManager.GetIndex(thisMicDevice);
                if (deviceIndex != DEVICE_NOT_FOUND)
                {
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "Micro", deviceIndex.ToString());
                }
                else
                {
                    // Stored microphone not found: falls back to list index 1 and rewrites its
                    // path and name.
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "Micro", "0");
                    thisPath = microphoneListManager.DeviceList[1].Path;
                    thisName = microphoneListManager.DeviceList[1].Name;
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroPath", thisPath);
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "MicroName", thisName);
                }
            }

            //スピーカー関連のレコードを追加
            try
            {
                // Same missing-record check for the speaker records.
                HDVC.Data.DataAccess.LoadSettingValue("Sound", "SpeakerName", HDVC.Data.LoadSettingMode.lsmNormal);
            }
            catch (IndexOutOfRangeException)
            {
                HDVC.Data.DataAccess.AddSettingValue("Sound", "SpeakerName", DevInfo.MUTE_NAME);
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "Speaker", "0");
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerPath", "");
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerName", "");
            }

            //スピーカーの値をデータベースに登録
            string thisSpeakDevicepath = HDVC.Data.DataAccess.LoadSettingValue("Sound", "SpeakerPath",
                HDVC.Data.LoadSettingMode.lsmNormal);

            //デバイスパスを確認して対象デバイスが存在しない場合は
            //一番初めの位置に存在するデバイスに対してデータベースの設定を行う。
            thisPath = "";
            thisName = "";
            // A count of 1 or less means only the mute entry, so -1 and the mute path and name are
            // stored.
            if (speakerListManager.DeviceList.Count <= 1)
            {
                //スピーカーが接続されていない場合はミュートスピーカーを入れておく
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "Speaker", "-1");
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerPath", DevInfo.MUTE_PATH);
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerName", DevInfo.MUTE_NAME);
            }
            else if (thisSpeakDevicepath == "")
            {
                // No stored path: the first real speaker at list index 1 is stored, with Speaker
                // set to "0".
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "Speaker", "0");
                thisPath = speakerListManager.DeviceList[1].Path;
                thisName = speakerListManager.DeviceList[1].Name;
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerPath", thisPath );
                HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerName", thisName);
            }
            else
            {
                thisPath = thisSpeakDevicepath;
                // As with the microphone, thisName is "" here, so the lookup relies on the stored
                // path.
                DevInfo thisSpeakerDevice = new DevInfo(0, thisName, thisPath);
                int deviceIndex = speakerListManager.GetIndex(thisSpeakerDevice);
                if (deviceIndex != DEVICE_NOT_FOUND)
                {
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "Speaker", deviceIndex.ToString());
                }
                else
                {
                    // Stored speaker not found: falls back to list index 1 and rewrites its path
                    // and name.
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "Speaker", "0");
                    thisPath = speakerListManager.DeviceList[1].Path;
                    thisName = speakerListManager.DeviceList[1].Name;
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerPath", thisPath);
                    HDVC.Data.DataAccess.SaveSettingValue("Sound", "SpeakerName", thisName);
                }
            }
            //リストボックスに表示

            {//各デバイスリストの作成

                //マイクの値をリストの先頭に入れる
                string selectMicNo = HDVC.Data.DataAccess.LoadSettingValue("Sound", "Micro",
                    HDVC.Data.LoadSettingMode.lsmNormal);
                // Re-reads what the branches above just saved, so the selections reflect any
                // fallback. Each branch wrote Micro as "-1", "0" or an index number, so int.Parse
                // receives integer text.
                thisMicDevicepath = HDVC.Data.DataAccess.LoadSettingValue("Sound", "MicroPath",
                    HDVC.Data.LoadSettingMode.lsmNormal);
                string deviceName = HDVC.Data.DataAccess.LoadSettingValue("Sound", "MicroName",
                    HDVC.Data.LoadSettingMode.lsmNormal);
                DevInfo micDev = new DevInfo(
                    int.Parse(selectMicNo),
                    deviceName,
                    thisMicDevicepath);
                // Only the microphone and speaker are passed to SelectDevice in this block; the
                // camera selection is left as the manager holds it.
                microphoneListManager.SelectDevice(micDev);
                //スピーカーの値をリストの先頭に入れる
                string selectSpeakerNo = HDVC.Data.DataAccess.LoadSettingValue("Sound", "Speaker",
                    HDVC.Data.LoadSettingMode.lsmNormal);
                thisSpeakDevicepath = HDVC.Data.DataAccess.LoadSettingValue("Sound", "SpeakerPath",
                    HDVC.Data.LoadSettingMode.lsmNormal);
                deviceName = HDVC.Data.DataAccess.LoadSettingValue("Sound", "SpeakerName",
                    HDVC.Data.LoadSettingMode.lsmNormal);
                DevInfo spkDev = new DevInfo(
                    int.Parse(selectSpeakerNo),
                    deviceName,
                    thisSpeakDevicepath);
                // The speaker device is built from the number, name and path just saved, in the
                // same way as the microphone.
                speakerListManager.SelectDevice(spkDev);
            }
        }
        /// <summary>
        /// 機器情報設定のデバイスリストを更新
        /// </summary>
        public static int UpdateDevice(bool IsMuteMic, bool IsMuteSpeaker)
        {
            DevInfo[] videoDevices;             //カメラDevInfo
            DevInfo[] microphoneDevices;        //マイクDevInfo
            DevInfo[] speakerDevices;           //スピーカーDevInfo

            // The current lists start as copies of the managers' device arrays. checkList compares
            // against them and fills the matching removed and new lists.
            List<DevInfo> currentCams       = new List<DevInfo>();
            List<DevInfo> currentMics       = new List<DevInfo>();
            List<DevInfo> currentSpeakers   = new List<DevInfo>();

            List<DevInfo> newCams           = new List<DevInfo>();
            List<DevInfo> newMics           = new List<DevInfo>();
            List<DevInfo> newSpeakers       = new List<DevInfo>();

            List<DevInfo> removedCams       = new List<DevInfo>();
            List<DevInfo> removedMics       = new List<DevInfo>();
            List<DevInfo> removedSpeakers   = new List<DevInfo>();

            // Totals of added and removed devices across all three categories. Zero for both means
            // the scan found no change.
            int devAdd = 0;          //取得したDevInfo追加数
            int devRemove = 0;       //取得したDevInfo削除数
            int iErrorCount = 0;     //エラー回数

            /* 現在のデバイスリストを取得 */
            videoDevices = videoListManager.getDevices();
            microphoneDevices = microphoneListManager.getDevices();
            speakerDevices = speakerListManager.getDevices();


            currentCams.Clear();
            if (videoDevices != null)
            {
                currentCams.AddRange(videoDevices);
            }

            currentMics.Clear();
            if (microphoneDevices != null)
            {
                currentMics.AddRange(microphoneDevices);
            }

            currentSpeakers.Clear();
            if (speakerDevices != null)
            {
                currentSpeakers.AddRange(speakerDevices);
            }


            /* ===> cam, mic, speakerの順で行わないと、変なことになるので気をつける！ カメラ変更 */
            newCams.Clear();
            removedCams.Clear();
            // An exception from any checkList ends the method with 0, and no later category is
            // checked. Returning 0 here looks the same to the caller as "no change".
            try
            {
                videoListManager.checkList(currentCams, removedCams, newCams);
            }
            catch
            {
                return 0;
            }

            /* ===> cam, mic, speakerの順で行わないと、変なことになるので気をつける！ マイク変更 */
            newMics.Clear();
            removedMics.Clear();
            try
            {
                microphoneListManager.checkList(currentMics, removedMics, newMics);
            }
            catch
            {
                return 0;
            }

            /* ===> cam, mic, speakerの順で行わないと、変なことになるので気をつける！ スピーカー変更 */
            newSpeakers.Clear();
            removedSpeakers.Clear();
            try
            {
                speakerListManager.checkList(currentSpeakers, removedSpeakers, newSpeakers);
            }
            catch
            {
                return 0;
            }

            /* 削除・追加されたデバイス数 */
            devAdd = newCams.Count + newMics.Count + newSpeakers.Count;
            devRemove = removedCams.Count + removedMics.Count + removedSpeakers.Count;
            iErrorCount++;

            /* ---> スキャン1回でデバイスの追加・削除が見られなかったら、このスキャンによって変更検出されたのか再度確認する。 */
            if (devAdd == 0 && devRemove == 0)
            {
                // The flag is public and is cleared on both paths that follow. When it is set but
                // the scan found no difference, current devices are reselected, microphone and
                // speaker only when not muted, and 1 is returned as for a real change.
                if (m_isDevChgEvent)
                {
                    //OSイベントで検出された場合
                    DataBaseLog_Printf("[GUI] Device Change Event in Polling");

                    //更新してないので……
                    m_isDevChgEvent = false;

                    // Reselects the same current device so the manager re-applies it, even though
                    // the list contents did not change.
                    videoListManager.SelectDevice(videoListManager.CurrentDevice);
                    if (!IsMuteMic)
                    {
                        microphoneListManager.SelectDevice(microphoneListManager.CurrentDevice);
                    }
                    if (!IsMuteSpeaker)
                    {
                        speakerListManager.SelectDevice(speakerListManager.CurrentDevice);
                    }

                    return 1;
                }
                else
                {
                    // 0 means neither a list difference nor a pending device-change flag.
                    return 0;
                }
            }

            // Cleared here too, so a change found by this scan also consumes any pending event
            // flag.
            m_isDevChgEvent = false;        //更新しているので、ダイアログを出す

            DataBaseLog_Printf("[GUI] Add Camera Num : " + newCams.Count.ToString());
            DataBaseLog_Printf("[GUI] Add Microphone Num : " + newMics.Count.ToString());
            DataBaseLog_Printf("[GUI] Add Speaker Num : " + newSpeakers.Count.ToString());
            DataBaseLog_Printf("[GUI] Remove Camera Num : " + removedCams.Count.ToString());
            DataBaseLog_Printf("[GUI] Remove Microphone Num : " + removedMics.Count.ToString());
            DataBaseLog_Printf("[GUI] Remove Speaker Num : " + removedSpeakers.Count.ToString());

            /* とりあえず、ミュートを入れる */
            currentCams.Insert(0, DevInfo.DEVICEINFO_MUTE);
            currentMics.Insert(0, DevInfo.DEVICEINFO_MUTE);
            currentSpeakers.Insert(0, DevInfo.DEVICEINFO_MUTE);

            #region カメラ処理
            // Defaults to mute. A branch below replaces it only when it finds a device object in
            // currentCams.
            DevInfo selectedCurCam = DevInfo.DEVICEINFO_MUTE;

            // A newly added camera takes priority. The first of newCams is looked up in
            // currentCams so that the selected object is the list's own instance.
            if (newCams.Count > 0)
            {
                //最初の一個だけを採用する。
                int idx = currentCams.IndexOf(newCams[0]);
                if (-1 != idx)
                {
                    selectedCurCam = currentCams[idx];
                }
            }
            else if (removedCams.Contains(videoListManager.CurrentDevice))
            {
                //機器が削除された場合の処理
                int i = videoListManager.DeviceList.IndexOf(videoListManager.CurrentDevice);
                // Search for a replacement after the current camera was removed. It starts at the
                // entry after it in the old DeviceList, wrapping to 1 (or 0 when currentCams holds
                // only mute). On each miss the camera search steps backwards, while the microphone
                // and speaker searches step forwards.
                if (i != -1)
                {
                    int srcIndex = i + 1;
                    if (srcIndex >= videoListManager.DeviceList.Count)
                    {
                        if (currentCams.Count == 1)
                        {
                            srcIndex = 0;
                        }
                        else
                        {
                            srcIndex = 1;
                        }
                    }
                    // Stops at the first old entry still present in currentCams. Example: old list
                    // [mute, A, B, C] with current B removed gives i = 2 and srcIndex = 3. If C
                    // survives it is chosen; if C is gone too, srcIndex drops to 2, the loop ends
                    // and mute remains.
                    while (srcIndex != i)
                    {
                        DevInfo tmp = videoListManager.DeviceList[srcIndex];
                        int tmpIndex = currentCams.IndexOf(tmp);
                        if (tmpIndex == -1)
                        {
                            srcIndex--;
                            if (srcIndex >= videoListManager.DeviceList.Count)
                            {
                                srcIndex = 0;
                            }
                        }
                        else
                        {
                            selectedCurCam = currentCams[tmpIndex];
                            break;
                        }
                    }
                }
            }
            else
            {
                //最後に変えられたカメラをもとに更新
                int tmp = currentCams.IndexOf(videoListManager.CurrentDevice);
                // Neither added nor removed: the current camera is kept if it is still in the
                // list, using the list's instance.
                if (tmp != -1)
                {
                    selectedCurCam = currentCams[tmp];
                }
            }
            //0以下の場合は接続台数に応じて処理を変える。
            if (selectedCurCam == null)
            {
                // Fallback when no device object was produced: index 0 if only mute is present,
                // otherwise the first real camera at index 1.
                if (currentCams.Count == 1)
                {
                    selectedCurCam = currentCams[0];
                }
                else
                {
                    selectedCurCam = currentCams[1];
                }
            }

            // PreviousCamera is repointed with the same backwards search when it was removed. It
            // stays unchanged if no surviving neighbour is found before the search returns to its
            // own index.
            if (removedCams.Contains(videoListManager.PreviousCamera))
            {
                //最後に変えられたカメラをもとに更新
                int oldp_idx = videoListManager.DeviceList.IndexOf(videoListManager.PreviousCamera);
                if (oldp_idx != -1)
                {
                    int srcIndex = oldp_idx + 1;
                    if (srcIndex >= videoListManager.DeviceList.Count)
                    {
                        if (currentCams.Count == 1)
                        {
                            srcIndex = 0;
                        }
                        else
                        {
                            srcIndex = 1;
                        }
                    }
                    while (srcIndex != oldp_idx)
                    {
                        DevInfo tmp = videoListManager.DeviceList[srcIndex];
                        int tmpIndex = currentCams.IndexOf(tmp);
                        if (tmpIndex == -1)
                        {
                            srcIndex--;
                            if (srcIndex >= videoListManager.DeviceList.Count)
                            {
                                srcIndex = 0;
                            }
                        }
                        else
                        {
                            videoListManager.PreviousCamera = currentCams[tmpIndex];
                            break;
                        }
                    }
                }
            }
            #endregion

            #region マイク処理
            DevInfo selectedCurMic;
            //現在の機器一覧（currentMics）からマイクを探す


            int curCamIndex = currentMics.IndexOf(microphoneListManager.CurrentDevice);
            // Starts from the current microphone if it survived the scan, otherwise mute. The
            // branches below may replace it.
            if (-1 != curCamIndex)
            {
                //現在の機器一覧に含まれていたら、現在設定されているマイク
                selectedCurMic = currentMics[curCamIndex];
            }
            else
            {
                //含まれていなかったら、ミュートを選択
                selectedCurMic = DevInfo.DEVICEINFO_MUTE;
            }

            // New microphones take priority over keeping or replacing the current one.
            if (newMics.Count > 0)
            {
                // When cameras were also added, a new microphone is chosen only if its partial
                // name does not occur in some new camera's name. The first microphone to pass
                // against any one new camera wins. With one new camera, a microphone whose partial
                // name appears inside that camera's name is skipped and the next one is tried.
                if (newCams.Count != 0)
                {
                    bool found = false;
                    foreach (DevInfo device in newMics)
                    {
                        string partialName = device.GetPartialName();
                        for (int k = 0; k < newCams.Count; k++)
                        {
                            if (newCams[k].Name.IndexOf(partialName) == -1)
                            {
                                int micInd = currentMics.IndexOf(device);
                                if (-1 != micInd)
                                {
                                    selectedCurMic = currentMics[micInd];
                                    found = true;
                                    break;
                                }
                            }
                        }
                        // Leaves the outer loop as soon as the inner loop has picked a microphone.
                        if (found)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Without new cameras, the first new microphone is chosen first. Each new
                    // microphone whose partial name is absent from the current camera's name then
                    // overrides it, so the last such microphone in newMics wins.
                    int camInd = currentMics.IndexOf(newMics[0]);
                    if (-1 != camInd)
                    {
                        selectedCurMic = currentMics[camInd];
                    }
                    foreach (DevInfo device in newMics)
                    {
                        string partialName = device.GetPartialName();
                        if (videoListManager.CurrentDevice.Name.IndexOf(partialName) == -1)
                        {
                            camInd = currentMics.IndexOf(device);
                            if (-1 != camInd)
                            {
                                selectedCurMic = currentMics[camInd];
                            }
                        }
                    }
                }
            }
            else if (removedMics.Contains(microphoneListManager.CurrentDevice))
            {
                //機器が削除された場合の処理
                int i = microphoneListManager.DeviceList.IndexOf(microphoneListManager.CurrentDevice);
                // Current microphone removed: searches forwards from the next old entry, wrapping
                // to 0 past the end. Example: old [mute, A, B] with current B removed gives i = 2.
                // srcIndex becomes 3, which is past the end, so it is set to 1 (A) when other
                // entries exist; if A is present it is chosen.
                if (i != -1)
                {
                    int srcIndex = i + 1;
                    if (srcIndex >= microphoneListManager.DeviceList.Count)
                    {
                        if (currentMics.Count == 1)
                        {
                            srcIndex = 0;
                        }
                        else
                        {
                            srcIndex = 1;
                        }
                    }
                    // Each miss advances and wraps at the list end, and the loop stops on
                    // returning to the removed microphone's own index.
                    while (srcIndex != i)
                    {
                        DevInfo tmp = microphoneListManager.DeviceList[srcIndex];
                        int tmpIndex = currentMics.IndexOf(tmp);
                        if (tmpIndex == -1)
                        {
                            srcIndex++;
                            if (srcIndex >= microphoneListManager.DeviceList.Count)
                            {
                                srcIndex = 0;
                            }
                        }
                        else
                        {
                            selectedCurMic = currentMics[tmpIndex];
                            break;
                        }
                    }
                }
            }
            else
            {
                //最後に変えられたマイクをもとに更新
                int tmp = currentMics.IndexOf(microphoneListManager.CurrentDevice);
                // Neither added nor removed: keeps the current microphone's instance from the new
                // list if present.
                if (tmp != -1)
                {
                    selectedCurMic = currentMics[tmp];
                }
            }

            //何かの拍子にもしマイクがnullな場合は、一番最初の要素か二番目の要素が入っているはず。
            //こうなるのはマイクなしの状態で起動してマイクを一つ追加した場合である。
            if (selectedCurMic == null)
            {
                if (currentMics.Count == 1)
                {
                    //起動直後はミュート状態が入っているはずなのでその値を入れる
                    selectedCurMic = currentMics[0];
                }
                else
                {
                    selectedCurMic = currentMics[1];
                }
            }
            #endregion

            #region スピーカー処理
            DevInfo selectedCurSpk;
            // Same start as the microphone: the surviving current speaker, else mute.
            int innerIndex = currentSpeakers.IndexOf(speakerListManager.CurrentDevice);
            if (-1 != innerIndex)
            {
                //現在の機器一覧に現在設定されているスピーカーが含まれていたら、それを設定する。
                selectedCurSpk = currentSpeakers[innerIndex];
            }
            else
            {
                //含まれていなかったら、ミュートを選択
                selectedCurSpk = DevInfo.DEVICEINFO_MUTE;
            }

            // New speakers take priority, with the same partial-name test against new cameras as
            // the microphone section.
            if (newSpeakers.Count > 0)
            {
                // A new speaker is chosen only if its partial name is missing from some new
                // camera's name. The first one passing wins and both loops are left.
                if (newCams.Count != 0)
                {
                    bool found = false;
                    foreach (DevInfo device in newSpeakers)
                    {
                        string partialName = device.GetPartialName();
                        for (int k = 0; k < newCams.Count; k++)
                        {
                            if (newCams[k].Name.IndexOf(partialName) == -1)
                            {
                                int spkInd = currentSpeakers.IndexOf(device);
                                if (-1 != spkInd)
                                {
                                    selectedCurSpk = currentSpeakers[spkInd];
                                    found = true;
                                    break;
                                }
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    //最初の一個を採用する。
                    int spkInd = currentSpeakers.IndexOf(newSpeakers[0]);
                    if (-1 != spkInd)
                    {
                        selectedCurSpk = currentSpeakers[spkInd];
                    }
                    // Later matches override earlier ones, so the last new speaker whose partial
                    // name is absent from the current camera's name is selected.
                    foreach (DevInfo device in newSpeakers)
                    {
                        string partialName = device.GetPartialName();
                        if (videoListManager.CurrentDevice.Name.IndexOf(partialName) == -1)
                        {
                            spkInd = currentSpeakers.IndexOf(device);
                            if (-1 != spkInd)
                            {
                                selectedCurSpk = currentSpeakers[spkInd];
                            }
                        }
                    }
                }
            }
            else if (removedSpeakers.Contains(speakerListManager.CurrentDevice))
            {
                //機器が削除された場合の処理
                int i = speakerListManager.DeviceList.IndexOf(speakerListManager.CurrentDevice);
                // Current speaker removed: forward search with wrap-around, identical in shape to
                // the microphone search.
                if (i != -1)
                {
                    int srcIndex = i + 1;
                    if (srcIndex >= speakerListManager.DeviceList.Count)
                    {
                        if (currentSpeakers.Count == 1)
                        {
                            srcIndex = 0;
                        }
                        else
                        {
                            srcIndex = 1;
                        }
                    }
                    // The loop ends either on a surviving speaker or when srcIndex comes back to
                    // i, in which case the earlier selection stays.
                    while (srcIndex != i)
                    {
                        DevInfo tmp = speakerListManager.DeviceList[srcIndex];
                        int tmpIndex = currentSpeakers.IndexOf(tmp);
                        if (tmpIndex == -1)
                        {
                            srcIndex++;
                            if (srcIndex >= speakerListManager.DeviceList.Count)
                            {
                                srcIndex = 0;
                            }
                        }
                        else
                        {
                            selectedCurSpk = currentSpeakers[tmpIndex];
                            break;
                        }
                    }
                }
            }
            else
            {
                //最後に変えられたスピーカーをもとに更新
                int tmp = currentSpeakers.IndexOf(speakerListManager.CurrentDevice);
                // No speaker added or removed: the current speaker's instance from the new list is
                // kept.
                if (tmp != -1)
                {
                    selectedCurSpk = currentSpeakers[tmp];
                }
            }


            //何かの拍子にもしスピーカーがnullな場合は、100％一番最初の要素が入っているはず。
            //最初の値の依存しているとコケるので何か考える必要がある→で、仕様を許容することにした
            if (selectedCurSpk == null)
            {
                // Index 0 when only mute is present, otherwise the first real speaker at index 1.
                if (currentSpeakers.Count == 1)
                {
                    selectedCurSpk = currentSpeakers[0];
                }
                else
                {
                    selectedCurSpk = currentSpeakers[1];
                }
            }
            #endregion

            // All three managers are updated only after every selection has been computed. Each
            // receives its rebuilt list with mute first, together with the chosen device.
            videoListManager.UpdateDevice(currentCams, selectedCurCam);
            microphoneListManager.UpdateDevice(currentMics, selectedCurMic);
            speakerListManager.UpdateDevice(currentSpeakers, selectedCurSpk);

            // 1 signals that the lists were rebuilt from a detected change.
            return 1;
        }
        #endregion
    }
}
