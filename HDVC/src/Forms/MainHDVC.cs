/*
 * Main window of the video-call client, a partial form class whose designer code and other parts
 * live elsewhere. Its message handler repaints the natively rendered video while a call is up, and
 * it forwards display-mode changes to the renderer. On a device-node change it only raises
 * DeviceManager.m_isDevChgEvent under a lock on deviceChg. DeviceChgUpdateGUIPolling takes the
 * same lock on the UI thread before it re-reads the camera, speaker and microphone lists, updates
 * the status bar and icons, and saves the chosen devices. Layout setup places the three main
 * panels. The command codes exchanged with an external application are also declared here.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using HDVC.Forms.Display;
using HDVC.Forms.Info;
using HDVC.Forms.Setting;
using HDVC.Forms.Tsunagaru;

#endregion

namespace HDVC.Forms
{
    public partial class MainHDVC : System.Windows.Forms.Form
    {
        #region Constant Field Definition

        /// <summary>
        /// Size constant kept with the other constants; nothing in this part reads it.
        /// </summary>
        private const int BUF_SIZE = 600;

        /// <summary>
        /// DPI values for 100%, 125% and 150% display scaling: 96 × 1.25 = 120 and 96 × 1.5 = 144.
        /// </summary>
        private const float FontSize100Pct = 96.0F;
        private const float FontSize125Pct = 120.0F;
        private const float FontSize150Pct = 144.0F;

        /// <summary>
        /// Standard Win32 message numbers handled in WndProc; 126 is WM_DISPLAYCHANGE (0x7E), sent
        /// when the screen resolution or colour depth changes.
        /// </summary>
        private const int WM_PAINT = 0xF;
        private const int WM_MOVE = 0x3;
        private const int WM_DISPLAYCHANGE = 126;

        /// <summary>
        /// WM_DEVICECHANGE carries the event kind in WParam; only DBT_DEVNODES_CHANGED (a device
        /// was added or removed) is acted on.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVNODES_CHANGED = 7;

        // New specification/- begin -/
        // Command from native
        public const ushort M4W_GET_STATUS = 0x01;
        /// <summary>
        /// Command codes received from the native side lie in the range 0x01–0x09; each value must
        /// match what the sender uses.
        /// </summary>
        public const ushort M4W_EXIT = 0x02;
        public const ushort M4W_GET_VIDEO_STATUS = 0x03;
        public const ushort M4W_SET_VIDEO_STATUS = 0x04;
        public const ushort M4W_GET_AUDIO_STATUS = 0x05;
        public const ushort M4W_SET_AUDIO_STATUS = 0x06;
        public const ushort M4W_OUTGOING_CALL = 0x07;
        public const ushort M4W_ANSWER_CALL = 0x08;
        public const ushort M4W_END_CALL = 0x09;

        // Command to native
        public const ushort M4W_NOTIFY_STATUS = 0x64;
        /// <summary>
        /// Notification codes sent to the native side start at 0x64, so they never overlap the
        /// received range.
        /// </summary>
        public const ushort M4W_NOTIFY_ERROR = 0x65;
        public const ushort M4W_NOTIFY_VIDEO_STATUS = 0x6E;
        public const ushort M4W_NOTIFY_AUDIO_STATUS = 0x6F;

        public const ushort M4W_NOTIFY_CONNECTING = 0x79;
        public const ushort M4W_NOTIFY_CONNECT_COMPLETE = 0x7A;
        public const ushort M4W_NOTIFY_DISCONNECTING = 0x7B;
        public const ushort M4W_NOTIFY_INCOMING_CALL = 0x7C;
        /// <summary>
        /// This value (0x78) sits below M4W_NOTIFY_CONNECTING (0x79) even though it is listed after
        /// it, so the codes are not in listing order.
        /// </summary>
        public const ushort M4W_NOTIFY_DISCONNECT_COMPLETE = 0x78;
		public const ushort M4W_NOTIFY_RECEIVE_IDR = 0x82;

        /// <summary>
        /// Error codes are uint rather than ushort, unlike the command codes above.
        /// </summary>
        public const uint M4W_ERROR_ILLEGAL_PHASE = (uint)0x61;
        public const uint M4W_ERROR_ILLEGAL_PARAMETER = (uint)0x62;
        public const uint M4W_ERROR_UNKNOWN_COMMAND = (uint)0x63;

        //Interface between External Application(PipeServer) and HDVC
        private const ushort
            PACKET_LEN_0 = 0,
            PACKET_LEN_4 = 4,
            PACKET_LEN_8 = 8;
        // New specification/- end -/

        private const int YEAR2038 = 2038;

        /// <summary>
        /// Matches the Win32 SetWindowPos flag that keeps the window's current position.
        /// </summary>
        private const int SWP_NOMOVE = 2;
        
        /// <summary>
        /// Layout measurements and auto-hide settings for the menu bar, with the timers that poll
        /// the mouse position and hide the menu buttons.
        /// </summary>
        private int m_heightBetweenPanel;
        private int m_panelBottomHeight;
        private int m_panelDisplayHeight;
        private bool m_enableAutoHideMenu;
        private int m_autoHideTime;
        private System.Windows.Forms.Timer m_checkMousePositionTimer;
        private System.Windows.Forms.Timer m_hideMenuButtonTimer;

        /// <summary>
        /// Flags that track a full-screen click and block window-state changes while one is in
        /// progress.
        /// </summary>
        private bool isClickFullScreen;
        private bool isPreventChangeWindowState;        
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;

        private bool m_viewAll;
        private bool m_isFullScreen;
        private bool m_shareDocument;

        private System.Windows.Forms.Timer m_statusTimer;
        private System.Windows.Forms.Timer m_antennaStatusTimer;
        /// <summary>
        /// Worker thread kept as a field so it can be checked or joined later, not just started and
        /// dropped.
        /// </summary>
        private Thread FreeDev;

        /// <summary>
        /// Selects which of three roles (startup, free, popup) the shared status timer is running
        /// for; m_typeTimer holds the current one.
        /// </summary>
        private enum TimerType
        {
            INIT = 0,
            FREE = 1,
            POPUP = 2,
        };
        private TimerType m_typeTimer;

        /// <summary>
        /// Copy of the minimum size set in SetupMainLayout, kept apart from Form.MinimumSize.
        /// </summary>
        private System.Drawing.Size m_minSize;
        private bool m_serviceRegister;
        private System.Windows.Forms.Timer m_serviceStatusTimer;

        /// <summary>
        /// Window states saved before minimise or full screen so that the earlier state can be put
        /// back.
        /// </summary>
        private System.Windows.Forms.FormWindowState m_previousMinimize;
        private System.Windows.Forms.FormWindowState backupWindowState;
        private System.Windows.Forms.FormWindowState backupWindowState1;
        /// <summary>
        /// Static, so a single previous GUI status is shared by every instance of the form.
        /// </summary>
        private static GUIStatus m_oldGUIStatus;

        private event Business.StopRingingEventHandler StopRingingEvent;

        // WebService
        private System.Windows.Forms.Timer m_checkIPAddressTimer;

        // forms
        private DisplaySpeakerVolumn volumnSpkForm;
        private DisplayMicVolumn volumnMicForm;

        /// <summary>
        /// Static Forms timers tick on the UI thread. m_goIdleTimer below is a
        /// System.Threading.Timer, whose callback runs on a thread-pool thread and needs Invoke
        /// before it touches controls.
        /// </summary>
        private static System.Windows.Forms.Timer m_retryTsunagaruTimer;
        private bool m_needReSizeDisplayPanel;

        /// <summary>
        /// Set when the client runs under the external application interface; m_ExtServer and
        /// SendData carry the messages for that link.
        /// </summary>
        private bool m_isExtMode = false;

        Business.ExtIFManager m_ExtServer;
        private byte[] SendData;

        private bool m_isVideoMute = false;
        private bool m_isSoundMute = false;
        private static System.Threading.Timer m_goIdleTimer;
        private static System.Windows.Forms.Timer m_deviceChgTimer;

        /// <summary>
        /// Public static, created once when the type is first used, and shared by every caller.
        /// </summary>
        public static RTPInformation pRTPInformation = new RTPInformation();

        /// <summary>
        /// Public flags for whether the ring-back tone (outgoing) or the ring tone (incoming) is in
        /// use.
        /// </summary>
        public bool fRingBackTone = false;
        public bool fRingTone = false;

        /// <summary>
        /// Child forms for the panels plus the click flags for the three header buttons; a null
        /// reference means that form has not been created, which DeviceChgUpdateGUIMain checks
        /// before each use.
        /// </summary>
        private TsunagaruDialer m_formDialer;
        private TsunagaruHistory m_formHistory;
        private TsunagaruAddressBook m_formAddressBook;
        private bool m_clickedTsunagaruDialer;
        private bool m_clickedTsunagaruHistory;
        private bool m_clickedTsunagaruAddressBook;
        private SettingMenu m_formSettingMenu;
        private InfoApp m_formInfoApp;
        private DisplaySubVideo m_formDisplaySubVideo;
        private DisplayMainVideo m_formDisplayMainVideo;
        private DisplaySelfVideo m_formDisplaySelfVideo;
        private DisplayHistoryOperation m_formDisplayHistoryOperation;
        private DisplayAddressBookAdd m_formDisplayAddressBookAdd;
        private DisplayVideoMute m_formDisplayVideoMute;
        private DisplayCallOut m_formDisplayCallOut;
        private DisplayDisconnect m_formDisplayDisconnect;

        /// <summary>
        /// Handlers kept in static fields, so a single delegate of each kind is shared across
        /// instances.
        /// </summary>
        private static UpdateStatusBarEventHandler m_updateStatusBarEventHandler;
        private static UpdateDevicesEventHandle m_updateDevicesEventHandle;
        private static ChangeLayoutEventHandle m_changeLayoutEventHandle;
        private static UpdateToolbarButtonHandle m_updateToolbarButtonHandle;
        private static ReleaseSubStreamInformationHandle m_releaseSubStreamInformationHandle;
        private static ChangeRenderWindowHandle m_changeRenderWindowHandle;
        private static CallExitProgramEventHandle m_callExitProgramEventHandle;
        private static ReqEndCallHandle m_reqEndCallHandle;

        private Thread m_ShowDisconnectMsgThread;

        #endregion

        /// <summary>
        /// Native logger in DataBase.dll using the Cdecl convention; only a single string is passed
        /// as the format, with no further arguments.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int DataBaseLog_Printf(string format);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool SystemParametersInfo(int uAction, int uParam, ref bool lpvParam, int flags);
        /// <summary>
        /// SPI_GETSCREENSAVERRUNNING asks SystemParametersInfo to write, through the ref bool,
        /// whether a screen saver is active.
        /// </summary>
        const int SPI_GETSCREENSAVERRUNNING = 114;

        /// <summary>
        /// The call's own return value is not checked, so the result is whatever the call left in
        /// the variable, which starts as false.
        /// </summary>
        public static bool IsScreenSaverRunning()
        {
            bool screenSaverRunning = false;
            SystemParametersInfo(SPI_GETSCREENSAVERRUNNING, 0, ref screenSaverRunning, 0);

            return screenSaverRunning;
        }

        /// <summary>
        /// Draws the native video into the window. BeginPaint gives a device context and validates
        /// the update region, the renderer paints the main stream and, in dual-stream mode, the sub
        /// stream, and EndPaint closes the cycle. Called only from WndProc while a call is in
        /// progress.
        /// </summary>
        private void RepainScreen()
        {
            PAINTSTRUCT ps = new PAINTSTRUCT();
            IntPtr hdc = BeginPaint(this.Handle, ref ps);
            DeviceManager.RepaintRenderWindowWrapper(hdc);
            if (IsDualStream == true)
            {
                DeviceManager.RepaintRenderWindowSubWrapper(hdc);
            }
            EndPaint(this.Handle, ref ps);
            DeleteObject(hdc);
        }
        
        /// <summary>
        /// Signature fits a timer or event callback. When called off the UI thread it queues itself
        /// with BeginInvoke and returns at once without waiting. On the UI thread it runs the
        /// update under the same deviceChg lock WndProc takes, so raising the flag and applying the
        /// update never overlap.
        /// </summary>
        public void DeviceChgUpdateGUIPolling(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // request asynchronously
                this.BeginInvoke(new DeviceChgUpdateGUIPollingHandle(DeviceChgUpdateGUIPolling), sender, e);
            }
            else
            {
                // this code runs in the UI thread
                lock (deviceChg)
                {
                    DeviceChgUpdateGUIMain();
                }
            }                  
        }

        /// <summary>
        /// Re-reads all three device lists and brings the GUI and the saved settings into line with
        /// them. A zero return from UpdateDevice ends the method with nothing changed.
        /// </summary>
        private void DeviceChgUpdateGUIMain()
        {
            // Passes the current mic and speaker mute flags so that the device manager can take
            // them into account while rebuilding the lists.
            int valRet = DeviceManager.UpdateDevice(IsMuteMic, IsMuteSpeaker);
            if (valRet == 0)
            {
                return;
            }

            // update GUI Memu

            //CAMERA
            if (DeviceManager.videoListManager.CurrentDevice == DevInfo.DEVICEINFO_MUTE)
            {
                //change to muted
                GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                IsMuteVideo = true;          
            }
            else
            {
                //not mute
                GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOn);
                IsMuteVideo = false;
            }

            // A list holding only one entry counts as "no real camera"; the result later decides
            // whether the camera buttons are enabled.
            if (DeviceManager.videoListManager.DeviceList.Count == 1)
            {
                //maybe unplugged.
                unplug_cam_sts = true;
            }
            else
            {
                unplug_cam_sts = false;
            }

            // The chosen camera is saved by index, name and path, so it can be found again after
            // the list order changes.
            DataAccess.SaveSettingValue("Camera", "Device", DeviceManager.videoListManager.CurrentDevice.Index.ToString()); 	
            DataAccess.SaveSettingValue("Camera", "CameraName", DeviceManager.videoListManager.CurrentDevice.Name);         
            DataAccess.SaveSettingValue("Camera", "CameraPath", DeviceManager.videoListManager.CurrentDevice.Path);   					

            // Child forms are updated only if they exist; the saved settings above are written
            // either way.
            if (m_formDisplaySelfVideo != null)
            {
                m_formDisplaySelfVideo.ShowVideoMute(IsMuteVideo);
            }

            if (m_formSettingMenu != null)
            {
                // Passes the current camera's index so the settings form can show the same
                // selection.
                m_formSettingMenu.UpdateCamDeviList(DeviceManager.videoListManager.CurrentDevice.Index);
            }

            //SPEAKER
            if (IsMuteSpeaker)
            {
                // These are still the previously saved speaker name and path, because the save
                // below has not run yet. If they differ from the new current device, the user mute
                // is cleared. Example: muted on saved speaker "A", device now "B", so
                // IsMuteSpeaker becomes false and "B" starts unmuted.
                String spk_name = DataAccess.LoadSettingValue("Sound", "SpeakerName", LoadSettingMode.lsmNormal);
                String spk_path = DataAccess.LoadSettingValue("Sound", "SpeakerPath", LoadSettingMode.lsmNormal);

                if (spk_name != DeviceManager.speakerListManager.CurrentDevice.Name || spk_path != DeviceManager.speakerListManager.CurrentDevice.Path)
                {
                    IsMuteSpeaker = false;
                }
            }           
                
            if (DeviceManager.speakerListManager.CurrentDevice == DevInfo.DEVICEINFO_MUTE)
            {
                // Static flag on DisplaySelfVideo that is read again at the end of this method to
                // enable or disable the speaker buttons.
                DisplaySelfVideo.select_no_speak_sts = true;
            }
            else
            {
                DisplaySelfVideo.select_no_speak_sts = false;
            }

            // The speaker shows as off if either the mute-entry device is selected or the user
            // muted it; either case alone is enough.
            if (DeviceManager.speakerListManager.CurrentDevice == DevInfo.DEVICEINFO_MUTE || IsMuteSpeaker)
            {
                // mute
                GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOff);
                GUIDataManager.GUIUpdateSpeakIcon(false);
            }
            else
            {
                // un-mute
                GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOn);
                GUIDataManager.GUIUpdateSpeakIcon(true);
            }

            if (DeviceManager.speakerListManager.DeviceList.Count == 1)
            {
                //maybe unplugged.
                unplug_speak_sts = true;
            }
            else
            {
                unplug_speak_sts = false;
            }

            // Must come after the mute check above, because that check compares against these
            // values before they are overwritten.
            DataAccess.SaveSettingValue("Sound", "Speaker", DeviceManager.speakerListManager.CurrentDevice.Index.ToString());          	//Speaker
            DataAccess.SaveSettingValue("Sound", "SpeakerName", DeviceManager.speakerListManager.CurrentDevice.Name);               	//SpeakerName
            DataAccess.SaveSettingValue("Sound", "SpeakerPath", DeviceManager.speakerListManager.CurrentDevice.Path);               	//SpeakerPath
          
            if (m_formSettingMenu != null)
            {
                m_formSettingMenu.UpdateSpeakerDeviceList();
            }

            //MICROPHONE
            if (IsMuteMic)
            {
                // Same rule as for the speaker: a mic mute set on another device is dropped when
                // the current mic's name or path differs from the saved one.
                String mic_name = DataAccess.LoadSettingValue("Sound", "MicroName", LoadSettingMode.lsmNormal);
                String mic_path = DataAccess.LoadSettingValue("Sound", "MicroPath", LoadSettingMode.lsmNormal);

                if (mic_name != DeviceManager.microphoneListManager.CurrentDevice.Name || mic_path != DeviceManager.microphoneListManager.CurrentDevice.Path)
                {
                    IsMuteMic = false;
                }
            }

            if (DeviceManager.microphoneListManager.CurrentDevice == DevInfo.DEVICEINFO_MUTE)
            {
                DisplaySelfVideo.select_no_mic_sts = true;
            }
            else
            {
                DisplaySelfVideo.select_no_mic_sts = false;
            }

            // The mic shows as off for the mute-entry device or for a user mute.
            if (DeviceManager.microphoneListManager.CurrentDevice == DevInfo.DEVICEINFO_MUTE || IsMuteMic)
            {
                // mute
                GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOff);
                GUIDataManager.GUIUpdateMicIcon(false);                
            }
            else
            {
                // un-mute
                GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOn);
                GUIDataManager.GUIUpdateMicIcon(true);                
            }

            if (DeviceManager.microphoneListManager.DeviceList.Count == 1)
            {
                //maybe unplugged.
                unplug_mic_sts = true;
            }
            else
            {
                unplug_mic_sts = false;
            }

			// As with the speaker, this save follows the mute check that reads the old values.
			DataAccess.SaveSettingValue("Sound", "Micro", DeviceManager.microphoneListManager.CurrentDevice.Index.ToString());				//Micro
            DataAccess.SaveSettingValue("Sound", "MicroName", DeviceManager.microphoneListManager.CurrentDevice.Name);                  	//MicroName
            DataAccess.SaveSettingValue("Sound", "MicroPath", DeviceManager.microphoneListManager.CurrentDevice.Path);                 	//MicroPath

            if (m_formSettingMenu != null)
            {
                m_formSettingMenu.UpdateMicDevList();            
            }

            // The toolbar buttons are re-enabled only in the call and panel states listed. In any
            // other state the buttons are left as they are, although the flags above are still
            // updated.
            if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsDialer ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsHistory ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsAddressBook ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook)
            {
                //enable/disable camera button.
                EnableCamButtons(!unplug_cam_sts);
                EnableSpeakerButtons(!DisplaySelfVideo.select_no_speak_sts);
                EnableMicButtons(!DisplaySelfVideo.select_no_mic_sts);
            }
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    case WM_PAINT:
                        {                            
                            if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                            {
                                RepainScreen();
                            }
                        }
                        break;

                    case WM_MOVE:
                        {                            
                            // A move also repaints, so the natively drawn video follows the
                            // window.
                            if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                            {
                                RepainScreen();
                            }
                        }
                        break;

                    case WM_DISPLAYCHANGE:
                        {
                            if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                            {
                                // The renderer is told about the new display mode before the
                                // repaint; in dual-stream mode the sub-stream renderer is told as
                                // well.
                                DeviceManager.VideoRenderDisplayModeChangedWrapper();
                                if (IsDualStream == true)
                                {
                                    DeviceManager.VideoRenderDisplayModeChangedSubWrapper();
                                }
                                RepainScreen();
                            }
                        }
                        break;

                    case WM_DEVICECHANGE:
                        {
                            // Only the WParam event kind is inspected; other device-change kinds
                            // fall through to default processing.
                            switch (m.WParam.ToInt32())
                            {
                                case DBT_DEVNODES_CHANGED:
                                {
                                    lock (deviceChg)
                                    {
                                        // Only raises the flag here, under the lock; the GUI and
                                        // settings work is done later in DeviceChgUpdateGUIMain,
                                        // not inside the message handler.
                                        DeviceManager.m_isDevChgEvent = true;
                                    }                                  
                                }
                                break;
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Resets the cursor in case an error happened while a wait cursor was showing,
                // then logs namespace/class/method with the message.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                string currentMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                       System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                       System.Reflection.MethodBase.GetCurrentMethod().Name;
                HDVC.Forms.Common.GUIEventLogger.Error(currentMethod + " Error message " + e.Message);
            }

            base.WndProc(ref m);
        }

        [StructLayout(LayoutKind.Sequential)]
        struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public bool fErase;
            /// <summary>
            /// System.Drawing.Rectangle has the same 16-byte size as RECT, but its fields are X, Y,
            /// Width and Height, so the last two would hold the right and bottom edges.
            /// </summary>
            public Rectangle rcPaint;
            public bool fRestore;
            public bool fIncUpdate;
            public int reserved1;
            public int reserved2;
            public int reserved3;
            public int reserved4;
            public int reserved5;
            public int reserved6;
            public int reserved7;
            public int reserved8;
        }

        [DllImport("user32.dll")]
        static extern IntPtr BeginPaint(IntPtr hwnd, ref PAINTSTRUCT lpPaint);
        [DllImport("user32.dll")]
        static extern IntPtr EndPaint(IntPtr hwnd, ref PAINTSTRUCT lpPaint);
        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        // ------------------------------

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Sizes the form from CalculateNormalMainScreenSize, makes that size the minimum and
        /// centres the window. It then places the Tsunagaru panel at the top left, the display
        /// panel to its right and the bottom panel underneath.
        /// </summary>
        private void SetupMainLayout()
        {
            Size = CalculateNormalMainScreenSize();
            this.MinimumSize = this.Size;
            m_minSize = this.Size;   //ノイズ対策       
            // Centres on the virtual screen, which spans all monitors. Example: a 1920-wide
            // virtual screen and a 1000-wide window give x = (1920 − 1000) / 2 = 460.
            Location = new System.Drawing.Point((System.Windows.Forms.SystemInformation.VirtualScreen.Width - this.Width) / 2, (System.Windows.Forms.SystemInformation.VirtualScreen.Height - this.Height) / 2);

            panelTsunagaru.Location = new System.Drawing.Point(0, 0);
            panelTsunagaru.Width = DesignInfo.TsunagaruArea.FullSize.Width;
            // panelDisplay.Height set here is overwritten by the DisplayArea height a few lines
            // down, so the later value wins.
            panelTsunagaru.Height = panelDisplay.Height = DesignInfo.TsunagaruArea.FullSize.Height;

            // Offset by PANEL_OFFSET from the Tsunagaru panel's right edge and aligned with its
            // top.
            panelDisplay.Location = new System.Drawing.Point(panelTsunagaru.Right + DesignInfo.PANEL_OFFSET, panelTsunagaru.Top);
            panelDisplay.Width = DesignInfo.DisplayArea.FullSize.Width;
            panelDisplay.Height = DesignInfo.DisplayArea.FullSize.Height;

            // Anchored to the Tsunagaru panel's left and bottom edges, so it sits under that
            // panel.
            panelBottom.Location = new System.Drawing.Point(panelTsunagaru.Left, panelTsunagaru.Bottom);
            panelBottom.Height = DesignInfo.BottomArea.FullSize.Height;
            panelBottom.Width = DesignInfo.BottomArea.FullSize.Width;
        }

        /// <summary>
        /// Timer and window-state backup used by the screen-handling code in this class.
        /// </summary>
        private System.Windows.Forms.Timer m_screenTimer;
        private System.Windows.Forms.FormWindowState m_previousWindowStateTemp;

        /// <summary>
        /// Container for the designer components, so they can be disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelDisplay;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelBackGround;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelToolbar;
        /// <summary>
        /// Toolbar buttons with separators between them; the camera, speaker and mic buttons are
        /// the ones switched on and off by EnableCamButtons, EnableSpeakerButtons and
        /// EnableMicButtons.
        /// </summary>
        private HDVC.CustomControl.CustomToolbarButton pixtureBoxToolbarB1ViewFull;
        private HDVC.CustomControl.CustomToolbarButton pixtureBoxToolbarB2Help;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate2;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB3Info;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate3;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB4MicMute;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate4;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB5MicVolume;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate5;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB6Speaker;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate6;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB7CamMute;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate7;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB8Setting;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate8;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB9Menu;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate9;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB10TalkOff;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.Label labelDurationTime;
        /// <summary>
        /// Status-bar images whose on and off states GUIDataManager.UpdateStatusBar sets by
        /// StatusButtonID.
        /// </summary>
        private HDVC.CustomControl.CustomStatusImage pictureBoxStatusS1Micro;
        private HDVC.CustomControl.CustomStatusImage pictureBoxStatusS3Cam;
        private HDVC.CustomControl.CustomStatusImage pictureBoxStatusS2Speaker;
        private HDVC.CustomControl.CustomStatusImage pictureBoxStatusS4Lock;
        private HDVC.CustomControl.CustomStatusImage pictureBoxStatusS6Network;
        /// <summary>
        /// Test entries for the context menu, such as manual answer and filling the history or
        /// address book with data.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testManualanswerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem testGUIInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testNotReadyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveHistoryDataOver300ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAddressBookOver100ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem test1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testCancelToolStripMenuItem;
        private System.Windows.Forms.Panel panelTsunagaru;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderStatus;
        private System.Windows.Forms.PictureBox pictureBoxHDVCIcon;
        private System.Windows.Forms.PictureBox pictureBoxModeIcon;
        private System.Windows.Forms.PictureBox pictureBoxReadyIcon;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTsunagaruHeaderButton;
        /// <summary>
        /// Header buttons that open the dialer, history and address-book forms, tracked through the
        /// m_clickedTsunagaru flags.
        /// </summary>
        private HDVC.CustomControl.CustomToolbarButton pictureBoxTsunagaruDialer;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxTsunagaruHistory;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxTsunagaruAddressBook;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarB11ImgSourceChange;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxToolbarSeparate10;
        /// <summary>
        /// Status image for dual-stream mode, the same mode that makes RepainScreen and WndProc
        /// also drive the sub-stream renderer.
        /// </summary>
        private HDVC.CustomControl.CustomStatusImage pictureBoxStatusS5DualStream;
    }
}
