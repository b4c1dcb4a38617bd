/*
 * Implements the main form's startup and its external control link. The constructor builds the
 * layout and timers and records the host IP in the settings store, switching the selected settings
 * XML and then switching it back. It loads the devices and marks which of camera, speaker and
 * microphone are missing. In extended mode it opens an ExtIFManager whose callback, RcvMessage,
 * passes received bytes to MsgParser on the UI thread. MsgParser splits the bytes into
 * opcode/size/payload frames, runs the matching call or device command, and replies through the
 * SendNotify overloads, which all share the SendData buffer. System session and power events end
 * the call or repaint the screen depending on the current GUIStatus.
 */
using System;
using System.Collections.ObjectModel; // for ReadOnlyCollection
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions; // for Regex
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using HDVC.Forms.Common;
using HDVC.Forms.Display;
using HDVC.Business;
using HDVC.Forms;
using SS.Util;
using System.Net.NetworkInformation;
using System.Data.SQLite;

namespace HDVC.Forms
{
    public partial class MainHDVC : Form
    {
        #region function SetAddressStatus()
        /// <summary>
        /// Sets the status label text from the connection mode. When ConnectionMode casts to 0, the
        /// text depends on service registration and certificate state. In any other mode it shows
        /// the WAN address from the settings if there is one, otherwise the owner IP if it is
        /// valid, otherwise a localized "not set" string. A ServiceExpired value other than 0, 1 or
        /// 2 leaves the label as it was.
        /// </summary>
        public void SetAddressStatus()
        {
            if ((int)GUIDataManager.ConnectionMode == 0)
            {
                // Any unregistered service gets the unregistered label, whatever ServiceExpired
                // holds.
                if (!ServiceManager.ServiceRegister)
                {
                    this.labelIPAddress.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNREGISTERED_SERVICE");
                }
                else if (ServiceManager.ServiceExpired == 0 ||
                         ServiceManager.ServiceExpired == 1)
                {
                    // 条件9: サービス登録有、証明書未期限切れ、端末ID設定済み
                    if ( GUIDataManager.CheckReadyCondition() )
                    {
                        // Only value 0 shows the terminal ID. With value 1 the label reads
                        // "terminal ID not set" even when the ready condition holds, so values 0
                        // and 1 differ only here.
                        if (ServiceManager.ServiceExpired == 0)
                        {
                            // Puts a hyphen after the third character, so "1234567" becomes
                            // "123-4567". Insert needs the ID to have at least three characters.
                            this.labelIPAddress.Text = ServiceManager.TerminalID.Insert(3, "-");  // terminalIDを表示
                        }
                        else 
                        {
                            // Same localized text as the not-ready branch below, so for value 1
                            // the ready check does not change what the label shows.
                            this.labelIPAddress.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNSETTING_TERMINAL_ID");
                        }
                    }
                    else
                    {
                        // 条件10: サービス登録有、端末ID設定未設定
                        this.labelIPAddress.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNSETTING_TERMINAL_ID"); // 端末ID/WAN IPアドレス未設定
                    }
                }
                else if (ServiceManager.ServiceExpired == 2)
                {
                    // 条件12: サービス登録有、証明書期限切れ
                    this.labelIPAddress.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNREGISTERED_SERVICE");
                }
            }
            else
            {
                // The settings read and the IP check may throw. The catch below decides whether
                // that is fatal by looking at m_loadGUI.
                try
                {
                    string address = GUIDataManager.OwnerIP;
                    string wanAddress = SettingManager.GetWANIPAddressFromSetting();

                    // A configured WAN address takes priority and is shown without any validation.
                    // The owner IP is only checked when there is no WAN setting.
                    if (wanAddress != "")
                    {
                        address = wanAddress;
                    }
                    else if (!ComManager.IsValidIPAddress(address))
                    {
                        address = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNSETTING_ADDR"); // IPアドレス未設定
                    }

                    this.labelIPAddress.Text = address;
                }
                catch
                {
                    // While m_loadGUI is false the exception goes on to the caller. Once it is
                    // true, error 10200 is shown in a dialog and the label keeps its previous
                    // text.
                    if (m_loadGUI == false)
                    {
                        throw;
                    }
                    else
                    {
                        ErrorManager.ShowError(10200);
                    }
                }
            }

            // Writes a trace line made of the namespace, class and method name joined by "/". It
            // runs on every path that does not throw, in both connection modes.
            DBG.WriteLine2(MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                           "/" +
                           MethodBase.GetCurrentMethod().DeclaringType.Name +
                           "/" +
                           MethodBase.GetCurrentMethod().Name);
        }
        #endregion


        #region function SetStatusImageList()
        /// <summary>
        /// ステータスボタンのイメージリストを作成する
        /// </summary>
        private void SetStatusImageList()
        {
            //固定パターンのステータスボタン
            ImageList imgList0 = new ImageList();
            // Every list below uses 32-bit colour depth and the status area button size from
            // DesignInfo, so all status icons share one format and size.
            imgList0.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgList0.ImageSize = DesignInfo.BottomArea.StatusArea.Button;
            // Only this first list sets TransparentColor. The other lists keep the ImageList
            // default.
            imgList0.TransparentColor = Color.Transparent;
            imgList0.Images.Add(Properties.Resources.pict_mic_mute);
            this.pictureBoxStatusS1Micro.ListImage = imgList0;

            ImageList imgList1 = new ImageList();
            imgList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgList1.ImageSize = DesignInfo.BottomArea.StatusArea.Button;
            imgList1.Images.Add(Properties.Resources.pict_sp_mute);
            this.pictureBoxStatusS2Speaker.ListImage = imgList1;

            ImageList imgList2 = new ImageList();
            imgList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgList2.ImageSize = DesignInfo.BottomArea.StatusArea.Button;
            imgList2.Images.Add(Properties.Resources.pict_cam_mute);
            this.pictureBoxStatusS3Cam.ListImage = imgList2;

            ImageList imgList3 = new ImageList();
            imgList3.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgList3.ImageSize = DesignInfo.BottomArea.StatusArea.Button;
            // Image order is the index, so index 0 is the unlocked picture and index 1 the locked
            // picture.
            imgList3.Images.Add(Properties.Resources.pict_lock_off);
            imgList3.Images.Add(Properties.Resources.pict_lock_on);
            this.pictureBoxStatusS4Lock.ListImage = imgList3;

            ImageList imgList5 = new ImageList();
            imgList5.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgList5.ImageSize = DesignInfo.BottomArea.StatusArea.Button;
            imgList5.Images.Add(Properties.Resources.pict_dualstream); // Add Extend_Mode
            this.pictureBoxStatusS5DualStream.ListImage = imgList5;

            ImageList imgList6 = new ImageList();
            imgList6.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgList6.ImageSize = DesignInfo.BottomArea.StatusArea.Button;
            // The network list holds four images at indices 0 to 3, one per network level picture,
            // added in the order they appear here.
            imgList6.Images.Add(Properties.Resources.pict_netwrok_0);
            imgList6.Images.Add(Properties.Resources.pict_netwrok_1);
            imgList6.Images.Add(Properties.Resources.pict_netwrok_2);
            imgList6.Images.Add(Properties.Resources.pict_netwrok_3);
            this.pictureBoxStatusS6Network.ListImage = imgList6;
        }
        #endregion
		
        #region Declaration
        /// <summary>
        /// These two flags are volatile, so each read sees the latest value written by any thread
        /// instead of a cached copy.
        /// </summary>
        private volatile Boolean isMuteVideoAvailable = true;  // Add Extend_Mode v3.1.0
        private volatile Boolean isMuteMicAvailable = true;
        /// <summary>
        /// Starts as true, so the status area counts as shown until code changes it.
        /// </summary>
        private Boolean m_menuBottomVisibleStatus = true;//true:StatusアリアSHOW、false:StatusアリアHIDE
        private Size m_normalSize = new Size();

        private Stopwatch m_durationWatch = new Stopwatch();

        private string m_fileName = "";
        private string m_fileNameDisplay = "";
        private bool m_result = true;
        private bool isNotchangeSource = true;
        
        private string sipPort = "5060"; 
        private bool isShowFirst = true;
        /// <summary>
        /// Size and location are kept as a pair and start empty (zero size, origin point) until
        /// code assigns them.
        /// </summary>
        private Size m_sizeOrginal = new Size();
        private Point m_locatedOrginal = new Point();
        #endregion

		
        #region Constructor
        // ================================================================================================
        // Constructor
        // ================================================================================================
        public MainHDVC(LoadArgs options)
        {
            // Must run before any line that touches designer-created controls, which all of the
            // Setup calls below do.
            InitializeComponent();
            // 電源、再開
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            // 現在のセッションの状態変更
            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
            
            // The extended-mode and mute options are copied from LoadArgs before any setup. The
            // ext-mode block and the mute handling at the end of the constructor read these
            // copies.
            m_isExtMode = options.isExtMode;    //Add Extend_Mode
	        m_isVideoMute = options.isVideoMute; //Add Extend_Mode
        	m_isSoundMute = options.isAudioMute; //Add Extend_Mode

            SetupMainLayout(); // ※Must be begin of setup process
            SetupTsunagaruLayout();
            SetupDisplayLayout();
            SetupBottomLayout();

            // The auto-hide timer, screen timer and delegate registration come after all four
            // layout calls, so the controls they work with already exist.
            SetupAutoHideMenuTimer();

            InitScreenTimer();
            RegisterDelegates();

            // The host IP is read once here and cached in GUIDataManager. The next line writes it
            // to whichever settings XML is currently selected, before the switch below.
            GUIDataManager.CurrentIPAddress = InfoManager.GetOwnerIP();

            DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/IpAddr", GUIDataManager.CurrentIPAddress);

            // The mode decides which settings XML is selected temporarily. Mode 1 selects the sub
            // file and later reselects the main file; any other mode does the reverse. A non-zero
            // return at either step aborts construction with a SystemException.
            int curMode = ServiceManager.GetCurrentMode();
            if (1 == curMode)
            {
                int ret = DeviceManager.DataBase_SelectSettingXML((int)SettingData.SettingFileType.VCCORESETTINGSUB_XML);
                
                if(ret != 0)
                {
                    throw new System.SystemException("VCCoreSettingSub.xml File I/O Error");
                }
            }
            else
            {
                // Call SetSettingXML to open VCCoreSetting.xml
                int ret = DeviceManager.DataBase_SelectSettingXML((int)SettingData.SettingFileType.VCCORESETTING_XML);
                
                if (ret != 0)
                    throw new System.SystemException("VCCoreSetting.xml File I/O Error");
            }
            
            // Read IP Address
            System.Text.StringBuilder buf = new System.Text.StringBuilder(256);
            // The buffer holds 256 characters and the read is limited to 255, which leaves room
            // for a terminator.
            int retVal = DeviceManager.DataBase_ReadSettingParam("//GUI/Lan/IpAddr", buf, 255);
                            
            // The IP is written to the temporarily selected file only if the read failed or
            // returned an empty string, so an existing value there is kept.
            if (retVal != 0 || buf.ToString() == "")
            {
                DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/IpAddr", GUIDataManager.CurrentIPAddress);
            }
            
            // 切替前の設定に復帰する
            if (1 == curMode)
            {
                // Call SetSettingXML to open VCCoreSetting.xml
                int ret = DeviceManager.DataBase_SelectSettingXML((int)SettingData.SettingFileType.VCCORESETTING_XML);

                // Reselects the other XML so the selection is back in its state from before the
                // switch. If this fails the constructor throws and the form is never created.
                if (ret != 0)
                {
                    throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }
            }
            else
            {
                // 切替前の設定に復帰する
                int ret = DeviceManager.DataBase_SelectSettingXML((int)SettingData.SettingFileType.VCCORESETTINGSUB_XML);

                if (ret != 0)
                {
                    throw new System.SystemException("VCCoreSettingSub.xml File I/O Error");
                }
            }

            // Device control starts only after both XML selections have succeeded. The SIP reset
            // and device database init follow it in this order.
            DeviceManager.StartDeviceControll();
            
            ComManager.ResetSipControl();
            DeviceManager.InitDeviceDataBase();
            
            // ※デバイス検索中にセルフビデオが表示されるように
            if (m_formDisplaySelfVideo != null)
            {
                // The self view is reset while devices are still being searched, so a self-view
                // form that already exists shows video right away.
                m_formDisplaySelfVideo.ResetSelfView();
            }

            // カメラが繋がっていない場合、消音なし
            if (DeviceManager.videoListManager.DeviceList.Count == 1)
            {
                // ※カメラが未接続であればビデオ消音しない
                unplug_cam_sts = true;
            }

            // スピーカーが未選択の場合
            if (DeviceManager.speakerListManager.CurrentDevice.Index == -1)
            {
                // Index -1 means no speaker is selected. The static DisplaySelfVideo flag records
                // this so that form can use it.
                DisplaySelfVideo.select_no_speak_sts = true;
            }
            // スピーカーが未接続であれば消音しない
            if (DeviceManager.speakerListManager.DeviceList.Count == 1)
            {
                // A list with exactly one entry counts as having no device connected. The unplug
                // flags set here later stop ext-mode mute requests and the startup mute for that
                // device.
                unplug_speak_sts = true;
            }

            // マイクが未選択の場合
            if (DeviceManager.microphoneListManager.CurrentDevice.Index == -1)
            {
                // The microphone follows the same two checks as the speaker: index -1 means none
                // selected, and a single entry means unplugged.
                DisplaySelfVideo.select_no_mic_sts = true;
            }
            // マイクが未接続であれば消音しない
            if (DeviceManager.microphoneListManager.DeviceList.Count == 1)
            {
                unplug_mic_sts = true;
            }

	        // The timers start only after the device flags are set. CheckNetworkStatus runs once
	        // right away, between the status timer and the service timer.
	        SetupStatusTimer();
            CheckNetworkStatus();
            SetupServiceStatusTimer();
            SetupCheckIPAddressTimer();

            // A WinForms timer, so DeviceChgUpdateGUIPolling runs on the UI thread every 500 ms.
            m_deviceChgTimer = new System.Windows.Forms.Timer();
            m_deviceChgTimer.Tick += this.DeviceChgUpdateGUIPolling;
            m_deviceChgTimer.Interval = 500;
            m_deviceChgTimer.Start();


            //Add ExtendMode
            if (m_isExtMode)
            {
                // フル画面にする
                this.pixtureBoxToolbarB1ViewFull_MouseUp(null, null);

                // One send buffer of BUF_SIZE bytes, shared by every SendNotify overload. It is
                // only allocated in extended mode, and the overloads write to it only when
                // m_isExtMode is set.
                SendData = new byte[BUF_SIZE];

                // The ports come from LoadArgs, and RcvMessage is handed over as the callback for
                // incoming data. Listening starts right after SendData exists, so a reply can
                // always be built.
                m_ExtServer = new ExtIFManager(options.SendPort,options.RecvPort, RcvMessage);
                m_ExtServer.StartListen();
            }

	    	// Mute at startup is applied only when the matching device is plugged in. Video uses
	    	// CamMute directly; the microphone goes through the toolbar click handler, passing
	    	// null sender and args.
	    	if(m_isVideoMute && !unplug_cam_sts){
				CamMute();	// Add v3.1.0 Extend_Mode.
	    	}
	    	if(m_isSoundMute && !unplug_mic_sts){
				pictureBoxToolbarB4MicMute_Click(null, null);	//Add v3.1.0 Extend_Mode.
	    	}
            // Subscribed last, after the devices have been initialised, because the handler
            // reselects the current video device.
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
        }
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            // Selecting the current video device again when the display settings change, which
            // reapplies the same device.
            DeviceManager.videoListManager.SelectDevice(DeviceManager.videoListManager.CurrentDevice);
        }
        #endregion
        #region Extened mode for Call setting Function.
        //**********************************************************************
        // Callback関数
        //**********************************************************************
        public void RcvMessage(Byte[] msg, int len)
        {
            // The listener may call back on another thread. Invoke blocks that thread until
            // MsgParser has finished on the UI thread, so the buffer it passed stays in use only
            // during the parse.
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => MsgParser(msg, len)));
                return;
            }
            MsgParser(msg, len);  
        }
        public void MsgParser(Byte[] msg, int len)
        {
            // Rejects a null buffer and any length outside 0 to msg.Length, so the Array.Copy
            // below cannot go past the end of the source.
            if (msg == null || len < 0 || len > msg.Length)
            {
                return;
            }
            // Works on a private copy of the first len bytes. vp_msg_ofs is where the current
            // frame starts, and vp_len is how many bytes remain from there.
            int vp_len = len;
            byte[] vp_msg = new byte[vp_len];
            Array.Copy(msg, vp_msg, vp_len);
            int vp_msg_ofs = 0;
            do
            {
                // Each frame is a big-endian 16-bit opcode, a big-endian 16-bit payload size, then
                // the payload. A frame that does not fit in the remaining bytes ends parsing, and
                // the frames before it have already been handled.
                if (vp_len < 2)
                {
                    return;
                }
                UInt16 vp_opc = (UInt16)IPAddress.NetworkToHostOrder((Int16)BitConverter.ToUInt16(vp_msg, vp_msg_ofs));
                if (vp_len < 4)
                {
                    return;
                }
                UInt16 vp_psz = (UInt16)IPAddress.NetworkToHostOrder((Int16)BitConverter.ToUInt16(vp_msg, vp_msg_ofs + 2));
                // Example: bytes 00 04 00 04 00 00 00 01 give opcode 4 and size 4, and 8 bytes are
                // enough, so the frame goes ahead with a payload value of 1.
                if (vp_len < 4 + vp_psz)
                {
                    return;
                }
                switch (vp_opc)
                {
                    //=====================================Get Status=====================================
                    case 1:
                        DataBaseLog_Printf("[ExtIF] :Execute Get Status Command");
                        {
                            // Defaults used for the status reply: not in a call, not identified,
                            // quality 0.
                            UInt16 vp_GuiStatus = 0;
                            UInt16 vp_Identificate = 0;
                            UInt32 vp_Quality = 0;

                            // Any of these five GUI states (communicating, document sharing,
                            // manual incoming call, automatic incoming call, outgoing call) counts
                            // as being in a call.
                            if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate || GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc || GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal || GUIDataManager.MainGUIStatus == GUIStatus.gsAutoInCall || GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
                            {
                                vp_GuiStatus = 1;
                            }
                            if (vp_GuiStatus == 1) 
                            {
                                vp_Identificate = 1;
                                // Reads the level from status button ID 25 and maps nsLevel1 to
                                // nsLevel4 onto quality 0 to 3. Any other status gives 0.
                                switch((NetStatus)(GUIDataManager.StatusButton.GetButtonFromID(25)).Status)
                                {
                                 case NetStatus.nsLevel1:
                                     vp_Quality = 0;
                                     break;
                                 case NetStatus.nsLevel2:
                                     vp_Quality = 1;
                                     break; 
                                 case NetStatus.nsLevel3:
                                     vp_Quality = 2;
                                     break;                                    
                                 case NetStatus.nsLevel4:
                                     vp_Quality = 3;
                                     break;
                                 default:
                                     vp_Quality = 0;
                                     break;
                                }
                            }
                            else if (GUIDataManager.CheckReadyCondition())
                            {
                                vp_Identificate = 1;
                            }
                            else
                            {
                                vp_Quality = 0;
                            }
                            // Reply opcode 100 uses the 12-byte layout: identified flag, in-call
                            // flag, then the 32-bit quality value.
                            SendNotify(100
                                     , vp_Identificate
                                     , vp_GuiStatus
                                     , vp_Quality
                                     );
                        }
                        break;

                    //=====================================Disconnect=====================================
                    case 2:
                        DataBaseLog_Printf("[ExtIF] :Execute Exit Command");
                        // Closing the form ends the session. No reply is sent for this command.
                        this.Close();
                        break;

                    //======================================Get V Status==================================
                    case 3:
                        DataBaseLog_Printf("[ExtIF] :Execute Get Video Status Command");
                        // The camera must be plugged in and selected. Otherwise the reply is
                        // opcode 101 carrying the request opcode and the illegal-phase code.
                        if ((!unplug_cam_sts) && (!DisplaySelfVideo.select_no_cam_sts))
                        {
                            UInt16 vp_status;
                            if ((DeviceStatus)GUIDataManager.StatusButton[(int)StatusButtonType.Video].Status == DeviceStatus.dsOn)
                            {
                                vp_status = 1;
                            }
                            else
                            {
                                vp_status = 0;
                            }
                            // Replies with opcode 110 and 1 if the video status button is dsOn,
                            // otherwise 0.
                            SendNotify(110
                                       , (UInt32)vp_status
                                       );
                        }
                        else
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PHASE
                                       );
                        }
                        break;

                    //======================================Set V Status==================================
                    case 4:
                        DataBaseLog_Printf("[ExtIF] :Execute Set Video Status Command");
                       if ((!unplug_cam_sts) && (!DisplaySelfVideo.select_no_cam_sts))
                        {
                            // The 32-bit value is read only after the payload is known to be at
                            // least 4 bytes. A shorter payload gets an illegal-parameter reply.
                            if (vp_psz < 4)
                            {
                                SendNotify(101
                                           , vp_opc
                                           , 0
                                           , M4W_ERROR_ILLEGAL_PARAMETER
                                           );
                                break;
                            }
                            UInt32 vp_status = (UInt32)IPAddress.NetworkToHostOrder((Int32)BitConverter.ToUInt32(vp_msg, vp_msg_ofs + 4));
                            if (vp_status < 2)
                            {
                                // The button handler toggles the mute, so it is called only when
                                // the requested state differs from the current one. Example: the
                                // camera is dsOn and 0 arrives, so it toggles; dsOn and 1 arrives,
                                // so nothing changes. No reply is sent on success.
                                if ((((DeviceStatus)GUIDataManager.StatusButton[(int)StatusButtonType.Video].Status == DeviceStatus.dsOn) && (vp_status == 0)) ||
                                    (((int)(DeviceStatus)GUIDataManager.StatusButton[(int)StatusButtonType.Video].Status == 0) && (vp_status == 1)))
                                {
                                    pictureBoxToolbarB7CamMute_MouseUp(null, null);
                                }
                            }
                            else
                            {
                                SendNotify(101
                                           , vp_opc
                                           , 0
                                           , M4W_ERROR_ILLEGAL_PARAMETER
                                           );
                            }
                        }
                        else
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PHASE
                                       );
                        }
                        break;

                    //======================================Get A Status==================================
                    case 5:
                        DataBaseLog_Printf("[ExtIF] :Execute Get Audio Status Command");
                        // The microphone check mirrors the camera check. Opcode 111 carries the
                        // mic volume when the microphone button is dsOn, and 0 when it is not.
                        if ((!unplug_mic_sts) && (!DisplaySelfVideo.select_no_mic_sts))
                        {
                            UInt16 vp_status;
                            if ((DeviceStatus)GUIDataManager.StatusButton[(int)StatusButtonType.Microphone].Status == DeviceStatus.dsOn)
                            {
                                vp_status = (UInt16)GUIDataManager.MicVolumn;
                            }
                            else
                            {
                                vp_status = 0;
                            }
                            SendNotify(111
                                       , (UInt32)vp_status
                                       );
                        }
                        else
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PHASE
                                       );
                        }
                        break;

                    //======================================Set A Status==================================
                    case 6:
                        DataBaseLog_Printf("[ExtIF] :Execute Set Audio Status Command");
                        if ((!unplug_mic_sts) && (!DisplaySelfVideo.select_no_mic_sts))
                        {
                            if (vp_psz < 4)
                            {
                                SendNotify(101
                                           , vp_opc
                                           , 0
                                           , M4W_ERROR_ILLEGAL_PARAMETER
                                           );
                                break;
                            }
                            UInt32 vp_status = (UInt32)IPAddress.NetworkToHostOrder((Int32)BitConverter.ToUInt32(vp_msg, vp_msg_ofs + 4));
                            // Accepts 0 to 100 inclusive. Setting the track bar value on a new
                            // DisplayMicVolumn form is how the volume is applied, and no reply
                            // follows.
                            if (vp_status <= 100)
                            {
                                volumnMicForm = new HDVC.Forms.Display.DisplayMicVolumn();

                                // Set Mic Volumn
                                volumnMicForm.MicVolumCustomTrackBar.Value = (int)vp_status;
                            }
                            else
                            {
                                SendNotify(101
                                           , vp_opc
                                           , 0
                                           , M4W_ERROR_ILLEGAL_PARAMETER
                                           );
                            }
                        }
                        else
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PHASE
                                       );
                        }
                        break;
                    //======================================Originate================================= 
                    case 7:
                        DataBaseLog_Printf("[ExtIF] :Execute Out Going Call Command");
                        // A call can only be started from the dialer state with the network status
                        // true. Any other state gets an illegal-phase reply.
                        if (GUIStatus.gsDialer == GUIDataManager.MainGUIStatus)
                        {
                            if (GUIDataManager.NetworkStatus)
                            {
                                // The whole payload, vp_psz bytes starting after the 4-byte
                                // header, is decoded with the encoding named "sjis" to form the
                                // number to dial.
                                string v_number = Encoding.GetEncoding("sjis").GetString(vp_msg, vp_msg_ofs + 4, (int)vp_psz);
                                // If the dialer form does not exist, nothing is dialled and no
                                // reply is sent.
                                if (m_formDialer != null)
                                {
                                    m_formDialer.TextBoxDialerNumber.Text = v_number;
                                    try
                                    {
                                        // The dial button handler places the call. Any exception
                                        // from it is reported as an illegal parameter.
                                        m_formDialer.pictureBoxDialerCall_Click(null, null);
                                    }
                                    catch (Exception)
                                    {
                                        SendNotify(101
                                                   , vp_opc
                                                   , 0
                                                   , M4W_ERROR_ILLEGAL_PARAMETER
                                                   );
                                    }
                                }
                            }
                            else
                            {
                                SendNotify(101
                                           , vp_opc
                                           , 0
                                           , M4W_ERROR_ILLEGAL_PHASE
                                           );
                            }
                        }
                        else
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PHASE
                                       );
                        }
                        break;

                    //================================Answer===============================
                    case 8:
                        DataBaseLog_Printf("[ExtIF] :Execute Answer Call Command");
                        // The answer value needs a 4-byte payload. The length check happens before
                        // the GUI state check, so a short payload gets an illegal-parameter reply
                        // in any state.
                        if (vp_psz < 4)
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PARAMETER
                                       );
                            break;
                        }
                        UInt32 vp_answer = (UInt32)IPAddress.NetworkToHostOrder((Int32)BitConverter.ToUInt32(vp_msg, vp_msg_ofs + 4));
                        // Only valid while a manual incoming call is showing: 0 declines it, 1
                        // accepts it, and any other value is an illegal parameter.
                        if (GUIStatus.gsManInCal == GUIDataManager.MainGUIStatus)
                        {
                            if (0 == vp_answer)
                            {
                                m_formDisplayCallIn.DeclineCall();
                            }
                            else if (1 == vp_answer)
                            {
    	                                m_formDisplayCallIn.AcceptCall();
                            }
                            else
                            {
                                SendNotify(101
                                           , vp_opc
                                           , 0
                                           , M4W_ERROR_ILLEGAL_PARAMETER
                                           );
                            }
                        }
                        else
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PHASE
                                       );
                        }
                        break;

                    //================================Hangup===============================
                    case 9:
                        DataBaseLog_Printf("[ExtIF] :Execute End Call Command");
                        // A connected or document-sharing call is ended through the talk-off
                        // toolbar handler. An outgoing call is stopped on its own form, if that
                        // form exists.
                        if ((GUIStatus.gsCommunicate == GUIDataManager.MainGUIStatus) || (GUIStatus.gsShareDoc == GUIDataManager.MainGUIStatus))
                        {
                            pictureBoxToolbarB10TalkOff_MouseUp(null, null);
                        }
                        else if (GUIStatus.gsOutCall == GUIDataManager.MainGUIStatus)
                        {
                            if (m_formDisplayCallOut != null)
                            {
                                m_formDisplayCallOut.StopCall();
                            }
                        }
                        else
                        {
                            SendNotify(101
                                       , vp_opc
                                       , 0
                                       , M4W_ERROR_ILLEGAL_PHASE
                                       );
                        }
                        break;

                    // Any opcode not listed above gets error code M4W_ERROR_UNKNOWN_COMMAND. Its
                    // payload is still skipped, so the frames after it are parsed.
                    default:
                        DataBaseLog_Printf("[ExtIF] :Execute UnKnown Command");
                        SendNotify(101
                                   , vp_opc
                                   , 0
                                   , M4W_ERROR_UNKNOWN_COMMAND
                                   );
                        break;
                }
                // Moves to the next frame. In the example above, 4 + 4 moves the offset to 8 and
                // leaves 0 bytes, which ends the loop.
                vp_msg_ofs += 4 + vp_psz;
                vp_len -= 4 + vp_psz;
            }
            while (vp_len > 0);
        }
        //**********************************************************************
        // デリゲート
        //**********************************************************************
        public delegate void SendNotifyHandle1(UInt16 opc);
        public static event SendNotifyHandle1 SendNotifyEvent;
        /// <summary>
        /// Sends a header-only frame: the opcode and a size of 0. Calls made in non-extended mode
        /// do nothing.
        /// </summary>
        public void SendNotify(UInt16 opc)
        {
            if (m_isExtMode)
            {
                // BeginInvoke queues the send on the UI thread without waiting. Every SendData
                // write therefore happens on that one thread and writes cannot interleave.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SendNotifyHandle1(this.SendNotify), new object[] { opc });
                    return;
                }
                // HostToNetworkOrder followed by BitConverter produces big-endian bytes, so opcode
                // 110 goes out as 00 6E.
                byte[] sz0 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)opc));
                byte[] sz1 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)0));
                
                Array.Copy(sz0, SendData, 2);
                Array.Copy(sz1, 0, SendData, 2, 2);
                
                // Only the first 4 bytes of the shared buffer are sent.
                m_ExtServer.SendMessage(SendData, 4);
            }
        }

        public delegate void SendNotifyHandle2(UInt16 opc, UInt32 param);
        /// <summary>
        /// Sends the opcode, size 4, then the 32-bit parameter in big-endian order: 8 bytes in
        /// total.
        /// </summary>
        public void SendNotify(UInt16 opc, UInt32 param)
        {
            if (m_isExtMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SendNotifyHandle2(this.SendNotify), new object[] { opc, param });
                    return;
                }

                byte[] sz0 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)opc));
                byte[] sz1 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)4));
                byte[] sz2 = BitConverter.GetBytes((UInt32)IPAddress.HostToNetworkOrder((Int32)param));
                
                Array.Copy(sz0, SendData, 2);
                Array.Copy(sz1, 0, SendData, 2, 2);
                Array.Copy(sz2, 0, SendData, 4, 4);
                
                m_ExtServer.SendMessage(SendData, 8);
            }
        }

        public delegate void SendNotifyHandle4(UInt16 opc, UInt16 param1, UInt16 param2, UInt32 param3);
        /// <summary>
        /// Sends the opcode, size 8, two 16-bit parameters and a 32-bit parameter: 12 bytes in
        /// total. MsgParser uses this layout for status replies and for error replies (opcode 101).
        /// </summary>
        public void SendNotify(UInt16 opc, UInt16 param1, UInt16 param2, UInt32 param3)
        {
            if (m_isExtMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SendNotifyHandle4(this.SendNotify), new object[] { opc, param1, param2, param3 });
                    return;
                }
                
                byte[] sz0 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)opc));
                byte[] sz1 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)8));
                byte[] sz2 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)param1));
                byte[] sz3 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)param2));
                byte[] sz4 = BitConverter.GetBytes((UInt32)IPAddress.HostToNetworkOrder((Int32)param3));
                
                Array.Copy(sz0, SendData, 2);
                Array.Copy(sz1, 0, SendData, 2, 2);
                Array.Copy(sz2, 0, SendData, 4, 2);
                Array.Copy(sz3, 0, SendData, 6, 2);
                Array.Copy(sz4, 0, SendData, 8, 4);
                
                m_ExtServer.SendMessage(SendData, 12);
            }
        }

        public delegate void SendNotifyHandleS(UInt16 opc, string param);
        public static event SendNotifyHandleS SendNotifySEvent;
        /// <summary>
        /// Sends the opcode, then the length of the encoded string as the size, then the string
        /// bytes. The frame is 4 plus the encoded length.
        /// </summary>
        public void SendNotify(UInt16 opc, string param)
        {
            if (m_isExtMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SendNotifyHandleS(this.SendNotify), new object[] { opc, param });
                    return;
                }

                // The text is encoded with code page 932 before the header is built, because the
                // size field holds the encoded byte count and not the character count.
                byte[] sz2 = Encoding.GetEncoding(932).GetBytes(param);
                byte[] sz0 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)opc));
                byte[] sz1 = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)(sz2.Length)));
                
                Array.Copy(sz0, SendData, 2);
                Array.Copy(sz1, 0, SendData, 2, 2);
                Array.Copy(sz2, 0, SendData, 4, sz2.Length);
                
                m_ExtServer.SendMessage(SendData, 4 + sz2.Length);
            }
        }
        #endregion 
        #region Other methods

        /// <summary>
        /// 起動時のサービス登録・証明書有効期限チェック
        /// </summary>
        /// <returns>認証OK/NG</returns>
        public static bool RegistrationCheckatStartup()
        {
            // Only ServiceExpired value 0 returns true. Values 1, 2 and any other value leave
            // result false.
            bool result = false;

            // IP mode passes straight away, before the registration is checked.
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                return true;  // Check only valid in PPP mode
            }

            if (ServiceManager.ServiceRegister == false)
            {
                return false;
            }

            switch (ServiceManager.ServiceExpired)
            {
                case 0:
                    result = true;
                    break;
                case 1:
                case 2:
                    result = false;
                    break;
                default:
                    break;
            }

            return result;
        }
        #endregion


        /// <summary>
        /// When a call is connected, logon, lock, unlock and remote connect or disconnect all just
        /// repaint the screen. Logoff ends a connected or document-sharing call.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            //ユーザーログオン、ログオフ、画面ロック、アンロック、リモートログイン、リモートログオフ
            switch (e.Reason)
            {
                case SessionSwitchReason.SessionLogon:
                    DataBaseLog_Printf("[GUI] Session Log On");
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                    {
                        RepainScreen();
                    }
                    break;
                case SessionSwitchReason.SessionLogoff:
                    DataBaseLog_Printf("[GUI] Session Log Off");
                    if ((GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate) || (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                    {
                        pictureBoxToolbarB10TalkOff_MouseUp(null, null);
                    }
                    break;
                case SessionSwitchReason.RemoteConnect:
                    DataBaseLog_Printf("[GUI] Remote Connect");
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                    {
                        RepainScreen();
                    }
                    break;
                case SessionSwitchReason.RemoteDisconnect:
                    DataBaseLog_Printf("[GUI] Remote Disconnect");
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                    {
                        RepainScreen();
                    }
                    break;
                case SessionSwitchReason.SessionLock:
                    DataBaseLog_Printf("[GUI] Session Lock");
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                    {
                        RepainScreen();
                    }
                    break;
                case SessionSwitchReason.SessionUnlock:
                    DataBaseLog_Printf("[GUI] Session Unlock");
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                    {
                        RepainScreen();
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Suspend ends whatever call is active. A connected or sharing call uses the talk-off
        /// handler, an outgoing call is ended, and a manual incoming call is declined. Resume only
        /// repaints a connected call.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                DataBaseLog_Printf("[GUI] Change Power Mode : Suspend");
                if ((GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate) || (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                {
                    pictureBoxToolbarB10TalkOff_MouseUp(null, null);
                }
                else if (GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
                {
                    // The VCC wrapper calls hold the vccResource lock, so they do not overlap
                    // other code that takes the same lock.
                    lock (ComManager.vccResource)
                        ComManager.VCC_EndCallWrapper();
                }
                else if (GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal)
                {
                    lock (ComManager.vccResource)
                        ComManager.VCC_AnswerCallWrapper(ComManager.VccAnswerCall.VCC_ANSWER_CALL_DECLINE);       //着信拒否を送信
                }
            }
            else if (e.Mode == PowerModes.Resume)
            {
                DataBaseLog_Printf("[GUI] Change Power Mode : Resume");
                if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                {
                    RepainScreen();
                }
            }
        }
        /// <summary>
        /// Runs ResetSipControl_org. It is the entry point of the restart thread below.
        /// </summary>
        private static void ReStartConference()
        {
            ComManager.ResetSipControl_org();
        }
        /// <summary>
        /// Starts the restart on a new thread and returns without waiting, keeping the thread in
        /// the static m_ReStartVCCThread field.
        /// </summary>
        private static void CreateThreadReStartVCC()
        {
            m_ReStartVCCThread = new Thread(ReStartConference);
            // A background thread does not keep the process alive after the foreground threads
            // have ended.
            m_ReStartVCCThread.IsBackground = true;
            // The apartment state must be set before Start. Once the thread is running it can no
            // longer be changed.
            m_ReStartVCCThread.SetApartmentState(ApartmentState.STA);
            m_ReStartVCCThread.Start();
        }
    }
}
