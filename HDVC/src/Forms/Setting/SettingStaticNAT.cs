/*
 * Shows and edits the static NAT and WAN-side port settings. The constructor lays out the
 * controls, localizes their text and fills them from the settings store through DeviceManager
 * reads. While the user edits, each text box's KeyPress handler snapshots the current text into a
 * prev field, and its TextChanged handler rolls back text that is too long or does not parse;
 * every edit also sets m_changeItem. Save runs CheckData, which ends in CheckCoincidenceData
 * filling empty ports with defaults. It then blocks SIP invites, writes the settings, requests a
 * VCC restart and raises the call-through-NAT event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    //
    //==========================================================================================
    /// <summary>
    //       Setting Network - Static NAT Screen Class
    // </summary>
    //==========================================================================================
    //
    public partial class SettingStaticNAT : Form
    {
        /// <summary>
        /// Default written for an empty SIP box outside Tsunagaru mode. CheckCoincidenceData puts
        /// it into the box, and SaveSetting writes it to the store.
        /// </summary>
        private const string defaultSIPPort = "5060";
        /// <summary>
        /// Replaces defaultSIPPort as the empty-box SIP default when GUIDataManager.ConnectionMode
        /// is ComMode.cmTsunagaruMode.
        /// </summary>
        private const string defaultTunagaruSIPPort = "15060";
        /// <summary>
        /// The audio, video, sub-video and BFCP defaults fill their matching empty boxes the same
        /// way. Each RTP default is one below its RTCP default, and all the defaults differ, so
        /// filling empty boxes alone never makes CheckCoincidenceData report a duplicate.
        /// </summary>
        private const string defaultAudioRTPPort = "5100";
        private const string defaultAudioRTCPPort = "5101";
        private const string defaultVideoRTPPort = "5200";
        private const string defaultVideoRTCPPort = "5201";
        private const string defaultVideoRTPPortSub = "5400";
        private const string defaultVideoRTCPPortSub = "5401";
        private const string defaultBFCPPort = "5800";

        /// <summary>
        /// Capacity of the StringBuilder in LoadSetting, also passed as the buffer size to every
        /// DataBase_ReadSettingParam call.
        /// </summary>
        private const int DESC_MAX = 256;
        /// <summary>
        /// Bounds handed to GUIHelper.CheckInRange for every port box in CheckData. Values such as
        /// 0 or 70000 fall outside them, while the TextChanged handlers only limit a box to five
        /// characters.
        /// </summary>
        private const int MIN_PORT = 1;
        private const int MAX_PORT = 65535;

        // 
        //==========================================================================================
        /// <summary>
        ///     Screen creator
        /// </summary>
        //==========================================================================================
        // 
        public SettingStaticNAT()
        {
            // Must run first, because every control used by the calls below is created here.
            InitializeComponent();

            // Layout runs before loading. LoadSetting then sets radio and text values, which fire
            // the CheckedChanged and TextChanged handlers. Those handlers mark the form dirty, and
            // LoadSetting clears that flag at its end.
            SetupMainLayout();

            // Change character string by Localize function
            LoadLocalizeString();

            // Read detail information of network setting
            LoadSetting(LoadSettingMode.lsmNormal);
        }

        // 
        //==========================================================================================
        ///     <summary>
        ///     Setup main layout
        ///     </summary>
        //==========================================================================================
        // 
        private void SetupMainLayout()
        {
            // The form takes the full display area first, because every width and position below
            // is computed from ClientRectangle, which follows this size.
            Size = DesignInfo.DisplayArea.FullSize;

            int Width;
            int i;

            // Usable width is the client width minus the FORM_VER_PADING margin on each side. All
            // three panels get this width, so their right edges line up.
            Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Static NAT Setting
            tableLayoutPanelStaticNAT.Location= new System.Drawing.Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            // The panels stack top-down: static NAT row, WAN row, then the port grid. Each is
            // placed VER_CONTROLS_DISTANCE below the previous panel's Bottom, so this size must be
            // set before the next panel reads Bottom.
            tableLayoutPanelStaticNAT.Size = new System.Drawing.Size(Width, DesignInfo.RADIO_HEIGHT);

            // Automatic acquisition of the WAN side address
            tableLayoutPanelWAN.Location = new System.Drawing.Point(DesignInfo.FORM_VER_PADING, tableLayoutPanelStaticNAT.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            tableLayoutPanelWAN.Size = new System.Drawing.Size(Width, DesignInfo.RADIO_HEIGHT);

            // WAN Side Communication Control Interface (Attention to firewalls) 
            tableLayoutPanelRTP.Location = new System.Drawing.Point(DesignInfo.FORM_VER_PADING, tableLayoutPanelWAN.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            // Port grid height is eight text-box rows plus seven gaps, for the 15-row grid whose
            // row heights the loop below sets.
            tableLayoutPanelRTP.Size = new System.Drawing.Size(Width, DesignInfo.TEXTBOX_HEIGHT * 8 + DesignInfo.VER_CONTROLS_DISTANCE * 7);

            // Setting RowStyles
            for (i = 0; i < tableLayoutPanelRTP.RowCount; i++)
            {
                // The even rows 0 to 14 hold, in order, the WAN address, SIP, BFCP, audio RTP,
                // audio RTCP, Main/Sub heading, video RTP and video RTCP. They get text-box
                // height.
                if (i % 2 == 0)
                {
                    tableLayoutPanelRTP.RowStyles[i].Height = DesignInfo.TEXTBOX_HEIGHT;
                }
                else if (i == 11)
                {
                    // Row 11 separates the Main/Sub heading row from the video RTP row. It uses a
                    // third of the group distance instead of the normal gap; for example, a group
                    // distance of 30 gives 10, with integer division.
                    tableLayoutPanelRTP.RowStyles[i].Height = DesignInfo.VER_CONTROLS_GROUPS_DISTANCE / 3;
                }
                else
                {
                    // Every other odd row is a plain VER_CONTROLS_DISTANCE spacer.
                    tableLayoutPanelRTP.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                }
            }

            // Setting ColumnStyles
            tableLayoutPanelStaticNAT.ColumnStyles[0].Width =
                tableLayoutPanelWAN.ColumnStyles[0].Width = tableLayoutPanelRTP.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // Column 0 of all three panels shares FIRST_LABEL_WIDTH so the labels align. The
            // remaining columns are split by SetupColumnTableLayoutPanel, which Resize also calls.
            SetupColumnTableLayoutPanel();

            // Both buttons get one size. Back is pinned to the bottom-right corner inside the
            // padding, and Save sits HOR_2BUTTONS_DISTANCE to its left. Back must be placed first,
            // since Save reads buttonBack.Left and Top.
            buttonSave.Size = buttonBack.Size = DesignInfo.BUTTON_SIZE;
            buttonBack.Location = new System.Drawing.Point(ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonBack.Width, ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            buttonSave.Location = new System.Drawing.Point(buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - buttonSave.Width, buttonBack.Top);
        }
        // 
        //==========================================================================================
        ///     <summary>
        ///     Setup main table layout
        ///     </summary>
        //==========================================================================================
        //
        private void SetupColumnTableLayoutPanel()
        {
            // Half of the width left after padding and the label column; each of the radio panels'
            // two option columns gets this. Example with client width 800, padding 20 and label
            // 200: (800 - 40 - 200) / 2 = 280. Integer division drops an odd remainder.
            int Width = (ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH) / 2;
            // The port grid splits the same 2 x Width among the main column, gap column and sub
            // column. With a group distance of 30, Width2 = 280 - 15 = 265, and 265 + 30 + 265 =
            // 560 = 2 x 280, so the grid's right edge matches the radio panels'.
            int Width2 = Width - DesignInfo.VER_CONTROLS_GROUPS_DISTANCE / 2;
            int i;
            
            // When the form is too narrow to leave a positive width, all column changes are
            // skipped and the previous styles stay, so no zero or negative width is set.
            if (Width > 0)
            {
                // Covers columns 1 to 3. The radio panels have only three columns, so they are
                // touched for 1 and 2 only. The port grid gets main, gap and sub widths at 1, 2
                // and 3.
                for (i = 1; i < 4; i++)
                {
                    if (i < 3)
                    {
                        tableLayoutPanelStaticNAT.ColumnStyles[i].Width =
                            tableLayoutPanelWAN.ColumnStyles[i].Width = Width;

                        if (i == 1)
                        {
                            tableLayoutPanelRTP.ColumnStyles[i].Width = Width2;
                        }
                        else if (i == 2)
                        {
                            // Column 2 of the grid is the gap between the main and sub video
                            // ports. The full-width boxes cross it through their designer
                            // ColumnSpan of 3.
                            tableLayoutPanelRTP.ColumnStyles[i].Width = DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
                        }
                    }
                    else
                    {
                        // Column 3 holds the Sub heading and the sub video RTP and RTCP boxes.
                        tableLayoutPanelRTP.ColumnStyles[i].Width = Width2;
                    }
                }
            }
        }
        // 
        //==========================================================================================
        ///     <summary>
        ///     Set Localize Strings to Labels and Buttons
        ///     </summary>
        //==========================================================================================
        // 
        private void LoadLocalizeString()
        {
            // All label and button text is replaced by LocalizeManager strings looked up by key,
            // overriding the designer text.
            labelUseStaticNAT.Text = GUIDataManager.LocalizeManager.GetString("LBL_11_15_USE_STATIC_NAT");
            radioUseStaticNATYes.Text = GUIDataManager.LocalizeManager.GetString("ITM_7_4_VALID");
            radioUseStaticNATNo.Text = GUIDataManager.LocalizeManager.GetString("ITM_7_4_INVALID");
            // Both Yes/No radio pairs reuse the same valid and invalid strings.
            radioAutoWANSideYes.Text = GUIDataManager.LocalizeManager.GetString("ITM_7_4_VALID");
            radioAutoWANSideNo.Text = GUIDataManager.LocalizeManager.GetString("ITM_7_4_INVALID");

            labelAutoWANSide.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_WAN_IP_AUTO");
            labelWANSideAddress.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_WAN_IP_ADDR");
            labelSIPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_WAN_SIP_PORT");
            labelAudioRTPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_WAN_PORT_AUDIO_RTP");
            labelAudioRTPCPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_WAN_PORT_AUDIO_RTCP");
            labelVideoRTPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_WAN_PORT_VIDEO_RTP");
            labelVideoRTPCPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_WAN_PORT_VIDEO_RTCP");

            labelVideoPortMain.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_MAIN");
            labelVideoPortSub.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_SUB");

            labelBFCPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_BFCP_PORT");

            // Back button
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            
            // Save button
            buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");

            // Change font for other language
            GUIHelper.SetFont(this);
        }
        // 
        //==========================================================================================
        ///     <summary>
        ///     Read detail information of network setting
        ///     </summary>
        ///     <param name="loadMode">(I)PARAM: Load setting mode. Loading data from database or
        ///                            loading data manually. Default is database.</param>
        //==========================================================================================
        //
        private void LoadSetting(LoadSettingMode loadMode)
        {
            // Settings are read in a fixed order, and any nonzero read status throws. Fields after
            // the failing one keep whatever text they had (the designer leaves them empty), and
            // the catch reports the error.
            try
            {
                // One builder is reused for every read, and each field's text is taken from
                // outBody right after its own read call.
                StringBuilder outBody = new StringBuilder(DESC_MAX);

                ////////////////////
                // Static NAT Mode
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/StaticNATSetting",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // Hands the stored value to GUIHelper.SetRadioButton for the static NAT pair,
                // whose radios carry Tag "1" for Yes and "0" for No in the designer. A radio
                // change fires CheckedChanged, which sets m_changeItem.
                GUIHelper.SetRadioButton(tableLayoutPanelStaticNAT, outBody.ToString());
                
                ////////////////////
                // Get WAN Addr
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/GetWANAddr",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // Same for the automatic-WAN pair. If this checks Yes,
                // radioAutoWANSideYes_CheckedChanged disables the address box and stashes its
                // current text in m_tmpWanAddr before the branch below runs.
                GUIHelper.SetRadioButton(tableLayoutPanelWAN, outBody.ToString());
              
                ////////////////////
                // WAN Addr
                if (outBody.ToString() == "1")
                {
                    // outBody still holds the GetWANAddr value here. "1" means automatic
                    // acquisition, so the stored address is not read and the box stays empty.
                    textBoxWANSideAddress.Text = "";
                }
                else
                {
                    // Manual address: the stored IpAddr is read and shown. Its TextChanged runs
                    // CheckIPAddressType and, if the text fails, reverts to
                    // prevTextBoxWANSideAddress, which is empty at load.
                    if (DeviceManager.DataBase_ReadSettingParam(
                                        "//GUI/Wan/IpAddr",
                                        outBody,
                                        DESC_MAX) != 0)
                    {
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }

                    textBoxWANSideAddress.Text = outBody.ToString();
                }

                ////////////////////
                // Sip TCP Port
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/SipTcpPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                // Both connection modes show the stored SIP port unchanged; the mode only matters
                // for the empty-box default on save.
                if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                {
                    this.textBoxSIPPort.Text = outBody.ToString();
                }
                else
                {
                    this.textBoxSIPPort.Text = outBody.ToString();
                }

                ////////////////////
                // RTP(Audio RTP) Port
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/AudioRtpPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                // Port values go straight into the boxes. Each TextChanged parses its value and
                // records it as the last accepted text, so a later rejected keystroke rolls back
                // to the loaded value.
                this.textBoxAudioRTPPort.Text = outBody.ToString();

                ////////////////////
                // RTCP(Audio RTCP) Port
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/AudioRtcpPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                this.textBoxAudioRTPCPort.Text = outBody.ToString();
                
                ////////////////////
                // RTP(Video RTP) Port
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/VideoRtpPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                this.textBoxVideoRTPPort.Text = outBody.ToString();

                ////////////////////
                // RTCP(Video RTCP) Port
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/VideoRtcpPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                this.textBoxVideoRTPCPort.Text = outBody.ToString();

                ////////////////////
                // Sub RTP(Video RTP) Port
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/SubVideoRtpPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                // The sub video ports fill the column-3 boxes on the video RTP and RTCP rows.
                this.textBoxVideoRTPPortSub.Text = outBody.ToString();

                ////////////////////
                // Sub RTCP(Video RTCP) Port
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/SubVideoRtcpPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                this.textBoxVideoRTCPPortSub.Text = outBody.ToString();

                ////////////////////
                // BFCP PORT
                if (DeviceManager.DataBase_ReadSettingParam(
                                    "//GUI/Wan/BFCPPort",
                                    outBody,
                                    DESC_MAX) != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                this.textBoxBFCPPort.Text = outBody.ToString();
            }
            catch (Exception ex)
            {
                // Builds a "Namespace/Class/Method" tag for the log line through reflection, the
                // same pattern used by every catch in this class.
                string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                      + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                      + MethodInfo.GetCurrentMethod().Name;

                GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                int errorCode = 0;
                // Only an SQLiteException maps to GUI_INVALID_CONFIG_FILE. Any other failure,
                // including the SystemException thrown for a nonzero read status, is shown with
                // code 0.
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errorCode = (int)ErrorCode.GUI_INVALID_CONFIG_FILE;
                }
                ErrorManager.ShowError(errorCode);
            }

            // Runs whether or not a read failed. Loading the fields fires handlers that set
            // m_changeItem, so it is cleared here to treat the loaded values as unchanged.
            m_changeItem = false;
        }
        // 
        //==========================================================================================
        ///     <summary>
        ///     Save detail setting values to VCCoreSetting.xml
        ///     </summary>
        ///     <param name="saveAll">(I)PARAM: Mode all save or WAN side address only clear to NULL</param>
        ///     <returns>Success = 0/Failure = -1</returns>
        //==========================================================================================
        //
        private int SaveSetting(bool saveAll)
        {
            // Starts at 0 (success). The writes below reuse it for each status, and any nonzero
            // value throws.
            int ret = 0;
            try
            {
                #region Save to DB

                //////////////////////////////
                // Save to DB
                // StaticNAT mode
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/StaticNATSetting",
                                            GUIHelper.GetRadioButton(tableLayoutPanelStaticNAT));
                // Each write is checked on its own. A failure throws to the outer catch, so
                // settings written before it stay written, the rest are skipped and no restart is
                // requested.
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                
                // Get WAN Addr
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/GetWANAddr",
                                            GUIHelper.GetRadioButton(tableLayoutPanelWAN));
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // WAN side address
                if (saveAll == false)
                {
                    // saveAll is radioAutoWANSideYes.Checked from buttonSave_Click. With manual
                    // acquisition the box text is written; the other branch writes an empty
                    // string, clearing the stored address.
                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/IpAddr",
                                            this.textBoxWANSideAddress.Text);
                }
                else
                {
                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/IpAddr",
                                            "");
                }
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // SIP port
                string sTmpSipPort;
                // An empty SIP box falls back to 15060 in Tsunagaru mode and 5060 otherwise, the
                // same choice CheckCoincidenceData makes when it fills the box.
                if (this.textBoxSIPPort.Text != "")
                {
                    sTmpSipPort = this.textBoxSIPPort.Text;
                }
                else                                         // SIP port is null check
                {
                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                    {
                        sTmpSipPort = defaultTunagaruSIPPort;
                    }
                    else
                    {
                        sTmpSipPort = defaultSIPPort;
                    }
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/SipTcpPort", sTmpSipPort);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // AudioRTP port
                string sTmpAudioRtpPort;
                // Each remaining port follows the same rule: the box text if it is not empty,
                // otherwise its default constant.
                if (this.textBoxAudioRTPPort.Text != "")
                {
                    sTmpAudioRtpPort = this.textBoxAudioRTPPort.Text;
                }
                else                                         // AudioRTP port is null check
                {
                    sTmpAudioRtpPort = defaultAudioRTPPort;
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/AudioRtpPort", sTmpAudioRtpPort);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                
                // AudioRTCP port
                string sTmpAudioRtcpPort;
                if (this.textBoxAudioRTPCPort.Text != "")
                {
                    sTmpAudioRtcpPort = this.textBoxAudioRTPCPort.Text;
                }
                else                                         // AudioRTCP port is null check
                {
                    sTmpAudioRtcpPort = defaultAudioRTCPPort;
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/AudioRtcpPort", sTmpAudioRtcpPort);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // VideoSubRTP port
                string sTmpVideoSubRtpPort;
                // The write order differs from the load order: the sub video ports and BFCP are
                // written before the main video RTP and RTCP. A failure in those writes leaves the
                // main video ports unwritten.
                if (this.textBoxVideoRTPPortSub.Text != "")
                {
                    sTmpVideoSubRtpPort = this.textBoxVideoRTPPortSub.Text;
                }
                else
                {
                    sTmpVideoSubRtpPort = defaultVideoRTPPortSub;
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/SubVideoRtpPort", sTmpVideoSubRtpPort);

                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                
                // VideoSubRTCP port
                string sTmpVideoSubRtcpPort;
                if (this.textBoxVideoRTCPPortSub.Text != "")
                {
                    sTmpVideoSubRtcpPort = this.textBoxVideoRTCPPortSub.Text;
                }
                else
                {
                    sTmpVideoSubRtcpPort = defaultVideoRTCPPortSub;
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/SubVideoRtcpPort", sTmpVideoSubRtcpPort);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // BFCP port
                string sTmpBFCPPort;
                if (this.textBoxBFCPPort.Text != "")
                {
                    sTmpBFCPPort = this.textBoxBFCPPort.Text;
                }
                else
                {
                    sTmpBFCPPort = defaultBFCPPort;
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/BFCPPort", sTmpBFCPPort);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // VideoRTP port
                string sTmpVideoRtpPort;
                if (this.textBoxVideoRTPPort.Text != "")
                {
                    sTmpVideoRtpPort = this.textBoxVideoRTPPort.Text;
                }
                else                                         // VideoRTP port is null check
                {
                    sTmpVideoRtpPort = defaultVideoRTPPort;
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/VideoRtpPort", sTmpVideoRtpPort);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                
                // VideoRTCP port
                string sTmpVideoRtcpPort;
                if (this.textBoxVideoRTPCPort.Text != "")
                {
                    sTmpVideoRtcpPort = this.textBoxVideoRTPCPort.Text;
                }
                else                                         // VideoRTCP port is null check
                {
                    sTmpVideoRtcpPort = defaultVideoRTCPPort;
                }
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Wan/VideoRtcpPort", sTmpVideoRtcpPort);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                #endregion

                ////////////////////////////////
                // Restart VCC with param
                Cursor.Current = Cursors.WaitCursor;
                // The restart is wrapped separately, so a communication failure is reported
                // without skipping the event and the IP-mode update below.
                try
                {
                    // A nonzero restart status is not treated as an error. The value is reset to
                    // 0, so the save still reports success.
                    ret = ComManager.ReqVCCRestart();
                    if (ret != 0)
                    {
                        // Running status is busy. it should no changed exit to Dialer
                        ret = 0;
                    }
                }
                catch (Exception ex)
                {
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);
                    
                    // Shows GUI_COM_MESSAGE_ERROR and makes the method return -1. Execution still
                    // continues to the event and the settings update.
                    ErrorManager.ShowError((int)ErrorCode.GUI_COM_MESSAGE_ERROR);

                    ret = -1;
                }
                // Subscribers get the inverse of the static NAT choice: Yes raises false and No
                // raises true. This is skipped when nobody has subscribed through
                // EnableCallThroughNATSettingEvent.
                if (m_enableCallThroughNATSettingEvent != null)
                {
                    if (radioUseStaticNATYes.Checked == true) // ON
                    {
                        m_enableCallThroughNATSettingEvent(false);
                    }
                    else
                    {
                        m_enableCallThroughNATSettingEvent(true);
                    }
                }

                // WAN IP Setting 
                if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                {
                    // GUIDataManager is told that the static NAT setting changed only in IP mode.
                    GUIDataManager.ChangeStaticNATSetting();
                }

                // Reset on this path; the outer catch resets it as well, so the wait cursor is
                // cleared on both paths.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                      + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                      + MethodInfo.GetCurrentMethod().Name;

                GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                Cursor.Current = Cursors.Default;
                int errorCode = 0;
                // An SQLiteException maps to GUI_DB_GENERAL_ERROR here, unlike LoadSetting's
                // GUI_INVALID_CONFIG_FILE. Other exceptions show code 0.
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errorCode = (int)ErrorCode.GUI_DB_GENERAL_ERROR;
                }

                ErrorManager.ShowError(errorCode);

                // -1 tells buttonSave_Click to keep m_changeItem set and skip the success message.
                ret = -1;
            }
            return ret;
        }
        // 
        ///     <summary>
        ///     Control display item
        ///     </summary>
        ///     <param name="displayMode">(I)PARAM: ON(True) / OFF(False)</param>
        // 
        private void ShowRTPInfomration(bool displayMode)
        {
            // Only the WAN address box follows displayMode. The five main port boxes are always
            // enabled and given the normal background, while the sub video and BFCP boxes are left
            // as they are.
            textBoxWANSideAddress.Enabled = displayMode;
            textBoxSIPPort.Enabled    = true;
            textBoxAudioRTPPort.Enabled = true;
            textBoxAudioRTPCPort.Enabled = true;
            textBoxVideoRTPPort.Enabled = true;
            textBoxVideoRTPCPort.Enabled = true;

            if (displayMode)
            {
                // Switching back to manual restores the address stashed when automatic acquisition
                // was turned on. The assignment fires textBoxWANSideAddress_TextChanged, which
                // validates it and sets m_changeItem.
                textBoxWANSideAddress.Text = m_tmpWanAddr;
                textBoxWANSideAddress.BackColor = System.Drawing.SystemColors.Window;
            }
            else
            {
                // The text is stashed before clearing, so switching back to manual brings the
                // typed address back. buttonSave_Click empties the stash after saving with
                // automatic acquisition, so a later switch to manual starts blank.
                m_tmpWanAddr = textBoxWANSideAddress.Text;
                textBoxWANSideAddress.Text = "";
                textBoxWANSideAddress.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
            }
            textBoxSIPPort.BackColor = System.Drawing.SystemColors.Window;
            textBoxAudioRTPPort.BackColor = System.Drawing.SystemColors.Window;
            textBoxAudioRTPCPort.BackColor = System.Drawing.SystemColors.Window;
            textBoxVideoRTPPort.BackColor = System.Drawing.SystemColors.Window;
            textBoxVideoRTPCPort.BackColor = System.Drawing.SystemColors.Window;
        }

        #region Event Handler

        // 
        //==========================================================================================
        ///     <summary>
        ///     Back button event
        ///     </summary>
        //==========================================================================================
        // 
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Leaves without saving: the GUI status returns to the dialer, and pending edits are
            // dropped because nothing here writes settings.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            Close();
        }
        // 
        //==========================================================================================
        ///     <summary>
        ///     Save button event
        ///     </summary>
        //==========================================================================================
        // 
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // CheckData must pass first. When its range checks pass, it also fills empty port
            // boxes with defaults, which fires TextChanged and sets m_changeItem. So a form with
            // an empty port box gets saved even if nothing else was edited.
            if (CheckData())
            {
                int ret = 0;
                // With no pending change, ret stays 0 and the success message is still shown,
                // without touching the settings store.
                if (m_changeItem)
                {
                    // SIP invites are blocked before writing. A nonzero status skips saving and
                    // sets ret to -1, with no message from this method.
                    if (ComManager.Sipctl_block_invite() == 0)
                    {
                        // The automatic-WAN state doubles as SaveSetting's saveAll flag, which
                        // clears the stored address.
                        ret = SaveSetting(this.radioAutoWANSideYes.Checked);
                        if (ret == 0)
                        {
                            // Cleared only on success, so a failed save leaves the form dirty and
                            // the next Save tries again.
                            m_changeItem = false;
                        }
                        if (this.radioAutoWANSideYes.Checked)
                        {
                            // Drops the stashed address whenever automatic acquisition was on at
                            // save time, even if SaveSetting failed. A later switch to manual then
                            // shows an empty box.
                            m_tmpWanAddr = "";
                        }
                    }
                    else
                    {
                        ret = -1;
                    }
                }
               
                if (ret == 0)
                {
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    (int)DialogResult.None, // Pulldown menu's Timeout is no action. dummy
                    true,
                    false,
                    null);
                }
            }
        }
        
        // 
        //==========================================================================================
        ///     <summary>
        ///         Remove leading zeros from a number string
        ///     </summary>
        ///     <param name="numberText">(I)PARAM: target string</param>
        ///     <returns>string</returns>
        //==========================================================================================
        //
        public static String UtilTrimZeroStartNumber(String numberText)
        {
            // Strips one leading '0' per pass. Traces: "0050" becomes "050", then "50"; "00"
            // becomes "0", then "", which is turned into "0". "" returns "" at once, and text not
            // starting with '0', such as "abc", is returned unchanged.
            while (true)
            {
                if (numberText == "") { return numberText; }

                if (numberText.StartsWith("0"))
                {
                    numberText = numberText.Remove(0, 1);

                    // Keeps a single "0" when every character was a zero, so the result is empty
                    // only when the input was.
                    if (numberText == "")
                    {
                        numberText = "0";
                        break;
                    }
                }
                else
                {
                   break;
                }
            }

            return numberText;
        }

        /// <summary>
        /// Applies the trim to the five main port boxes; the sub video and BFCP boxes are not
        /// touched. Each assignment fires that box's TextChanged, which sets m_changeItem.
        /// </summary>
        private void trimZeroStartNumber()
        {
            this.textBoxSIPPort.Text = UtilTrimZeroStartNumber(this.textBoxSIPPort.Text);
            this.textBoxAudioRTPPort.Text = UtilTrimZeroStartNumber(this.textBoxAudioRTPPort.Text);
            this.textBoxAudioRTPCPort.Text = UtilTrimZeroStartNumber(this.textBoxAudioRTPCPort.Text);
            this.textBoxVideoRTPPort.Text = UtilTrimZeroStartNumber(this.textBoxVideoRTPPort.Text);
            this.textBoxVideoRTPCPort.Text = UtilTrimZeroStartNumber(this.textBoxVideoRTPCPort.Text);
        }

        private bool CheckData()
        {
            // Validation runs in stages: WAN address (manual mode only), then port ranges, then
            // duplicates. Each stage shows one warning and returns false, so later stages run only
            // when the earlier ones pass.
            bool ret = true;
            // With automatic acquisition on, the address is not checked, since ShowRTPInfomration
            // has cleared and disabled the box.
            if (this.radioAutoWANSideYes.Checked == false)
            {
                if (this.textBoxWANSideAddress.Text == "")
                {
                    // An empty address is an error only when static NAT is Yes; with static NAT
                    // No, an empty manual address passes and is saved empty.
                    if (this.radioUseStaticNATYes.Checked)
                    {
                        ret = false;
                        this.textBoxWANSideAddress.Focus();

                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_11_15_NO_WAN_SIDE_ADDR_SPECIFIED"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        (int)DialogResult.None, // Pulldown menu's Timeout is no action. dummy
                        true,
                        false,
                        null);

                        return ret;
                    }
                }
                else if (ComManager.CheckIPAddress(this.textBoxWANSideAddress.Text) != 1)
                {
                    // A non-empty address must make ComManager.CheckIPAddress return 1. The
                    // TextChanged filter lets partial addresses such as "192.168." through, so
                    // this call is what checks the whole address format.
                    ret = false;
                    this.textBoxWANSideAddress.Focus();

                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_popupWAN_SIDE_IPADDR_FORMAT_MISMATCH"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        (int)DialogResult.None, // Pulldown menu's Timeout is no action. dummy
                        true,
                        false,
                        null);

                    return ret;
                }
            }
            // Check Sip port and TcPort availability
            if ((this.textBoxSIPPort.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxSIPPort.Text)))
            {
                // The first four port checks form an else-if chain, so only the first out-of-range
                // box among SIP, audio RTP, audio RTCP and video RTP is focused. Empty boxes skip
                // the check, and CheckCoincidenceData later fills them with defaults. The
                // TextChanged guards keep each box to at most five characters that int.Parse
                // accepted, so Convert.ToInt32 cannot overflow.
                ret = false;
                this.textBoxSIPPort.Focus();
            }
            else if ((this.textBoxAudioRTPPort.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxAudioRTPPort.Text)))
            {
                ret = false;
                this.textBoxAudioRTPPort.Focus();
            }
            else if ((this.textBoxAudioRTPCPort.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxAudioRTPCPort.Text)))
            {
                ret = false;
                this.textBoxAudioRTPCPort.Focus();
            }
            else if ((this.textBoxVideoRTPPort.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxVideoRTPPort.Text)))
            {
                ret = false;
                this.textBoxVideoRTPPort.Focus();
            }
            else
            {
                // Once the first four pass, video RTCP and sub video RTP are both checked, so with
                // both out of range the focus ends on the sub box. Sub video RTCP and BFCP are
                // checked only when sub video RTP passes.
                if ((this.textBoxVideoRTPCPort.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxVideoRTPCPort.Text)))
                {
                    ret = false;
                    this.textBoxVideoRTPCPort.Focus();
                }

                if ((this.textBoxVideoRTPPortSub.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxVideoRTPPortSub.Text)))
                {
                    ret = false;
                    this.textBoxVideoRTPPortSub.Focus();
                }
                else
                {
                    if ((this.textBoxVideoRTCPPortSub.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxVideoRTCPPortSub.Text)))
                    {
                        ret = false;
                        this.textBoxVideoRTCPPortSub.Focus();
                    }

                    // Both the sub RTCP and BFCP checks run, so the later failing box keeps the
                    // focus.
                    if ((this.textBoxBFCPPort.Text != "") && !GUIHelper.CheckInRange(MIN_PORT, MAX_PORT, System.Convert.ToInt32(this.textBoxBFCPPort.Text)))
                    {
                        ret = false;
                        this.textBoxBFCPPort.Focus();
                    }
                }
            }

            // One shared invalid-port message covers every box; the focused box shows which one
            // failed.
            if (!ret)
            {
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_INVALID_PORT_SIP"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    (int)DialogResult.None, // Pulldown menu's Timeout is no action. dummy
                    true,
                    false,
                    null);
                return ret;
            }
            else
            {
                //Sip port和Rtp port重复性check
                if (CheckCoincidenceData())
                {
                    // Duplicates are checked only after every range test has passed. By the time
                    // this warning shows, CheckCoincidenceData has already written defaults into
                    // empty boxes, even though nothing is saved.
                    ret = false;
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAME_PORT_NUM_SPECIFIED"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        (int)DialogResult.None, // Pulldown menu's Timeout is no action. dummy
                        true,
                        false,
                        null);
                }
            }

            return ret;
        }

        private bool CheckCoincidenceData()
        {
            // Collects the eight port values in a fixed order that the switch cases below rely on:
            // 0 SIP, 1 audio RTP, 2 audio RTCP, 3 video RTP, 4 video RTCP, 5 sub video RTP, 6 sub
            // video RTCP, 7 BFCP.
            List<string> listSetdata = new List<string>();

            if (this.textBoxSIPPort.Text != "")
            {
                listSetdata.Add(this.textBoxSIPPort.Text);
            }
            else
            {
                // An empty SIP box takes the mode-dependent default, both in the list and in the
                // box. The duplicate test thus uses what SaveSetting will write, and the user sees
                // that value.
                if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                {
                    listSetdata.Add(defaultTunagaruSIPPort);
                    this.textBoxSIPPort.Text = defaultTunagaruSIPPort;
                }
                else
                {
                    listSetdata.Add(defaultSIPPort);
                    this.textBoxSIPPort.Text = defaultSIPPort;
                }
            }
            if (this.textBoxAudioRTPPort.Text != "")
            {
                listSetdata.Add(this.textBoxAudioRTPPort.Text);
            }
            else
            {
                // The same fill-in applies to each remaining box. Every assignment fires that
                // box's TextChanged, which sets m_changeItem.
                listSetdata.Add(defaultAudioRTPPort);
                this.textBoxAudioRTPPort.Text = defaultAudioRTPPort;
            }
            if (this.textBoxAudioRTPCPort.Text != "")
            {
                listSetdata.Add(this.textBoxAudioRTPCPort.Text);
            }
            else
            {
                listSetdata.Add(defaultAudioRTCPPort);
                this.textBoxAudioRTPCPort.Text = defaultAudioRTCPPort;
            }
            if (this.textBoxVideoRTPPort.Text != "")
            {
                listSetdata.Add(this.textBoxVideoRTPPort.Text);
            }
            else
            {
                listSetdata.Add(defaultVideoRTPPort);
                this.textBoxVideoRTPPort.Text = defaultVideoRTPPort;
            }
            if (this.textBoxVideoRTPCPort.Text != "")
            {
                listSetdata.Add(this.textBoxVideoRTPCPort.Text);
            }
            else
            {
                listSetdata.Add(defaultVideoRTCPPort);
                this.textBoxVideoRTPCPort.Text = defaultVideoRTCPPort;
            }
            if (this.textBoxVideoRTPPortSub.Text != "")
            {
                listSetdata.Add(this.textBoxVideoRTPPortSub.Text);
            }
            else
            {
                listSetdata.Add(defaultVideoRTPPortSub);
                this.textBoxVideoRTPPortSub.Text = defaultVideoRTPPortSub;
            }
            if (this.textBoxVideoRTCPPortSub.Text != "")
            {
                listSetdata.Add(this.textBoxVideoRTCPPortSub.Text);
            }
            else
            {
                listSetdata.Add(defaultVideoRTCPPortSub);
                this.textBoxVideoRTCPPortSub.Text = defaultVideoRTCPPortSub;
            }
            if (this.textBoxBFCPPort.Text != "")
            {
                listSetdata.Add(this.textBoxBFCPPort.Text);
            }
            else
            {
                listSetdata.Add(defaultBFCPPort);
                this.textBoxBFCPPort.Text = defaultBFCPPort;
            }
            
            bool ret = false;

            // get repeat data name by number
            for (int i = 0; i < listSetdata.Count - 1; i++)
            {
                // Compares every unordered pair once, 28 pairs for 8 values. Values are compared
                // with int.Parse, so "05100" and "5100" count as the same port. Example: audio RTP
                // "5200" with an empty video RTP box, which was filled with 5200, matches at i =
                // 1, j = 3.
                for (int j = i + 1; j < listSetdata.Count; j++)
                {
                    // Setting data coincidence check
                    if ((listSetdata[i] != "") && (listSetdata[j] != "") && (int.Parse(listSetdata[i]) == int.Parse(listSetdata[j])))
                    {
                        // One duplicate makes the result true, but the loops keep going, so every
                        // matching pair is visited.
                        ret = true;
                        // For both members of a matching pair, a box that is still empty receives
                        // its default. The cases are indexed by the list order above.
                        switch (i)
                        {
                            case 0:   // SIP port
                                if (this.textBoxSIPPort.Text == "")
                                {
                                    // The SIP default again depends on the connection mode: 15060
                                    // for Tsunagaru and 5060 otherwise.
                                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                                    {
                                        this.textBoxSIPPort.Text = defaultTunagaruSIPPort;
                                    }
                                    else
                                    {
                                        this.textBoxSIPPort.Text = defaultSIPPort;
                                    }
                                }

                                break;
                            case 1:   // AudioRTP port
                                if (this.textBoxAudioRTPPort.Text == "")
                                {
                                    this.textBoxAudioRTPPort.Text = defaultAudioRTPPort;
                                }
                                break;
                            case 2:   // AudioRTCP port
                                if (this.textBoxAudioRTPCPort.Text == "")
                                {
                                    this.textBoxAudioRTPCPort.Text = defaultAudioRTCPPort;
                                }
                                break;
                            case 3:   // VideoRTP port
                                if (this.textBoxVideoRTPPort.Text == "")
                                {
                                    this.textBoxVideoRTPPort.Text = defaultVideoRTPPort;
                                }
                                break;
                            case 4:   // VideoRTCP port
                                if (this.textBoxVideoRTPCPort.Text == "")
                                {
                                    this.textBoxVideoRTPCPort.Text = defaultVideoRTCPPort;
                                }
                                break;
                            case 5:   // VideoSubRTP port
                                if (this.textBoxVideoRTPPortSub.Text == "")
                                {
                                    this.textBoxVideoRTPPortSub.Text = defaultVideoRTPPortSub;
                                }
                                break;
                            case 6:   // VideoSubRTCP port
                                if (this.textBoxVideoRTCPPortSub.Text == "")
                                {
                                    this.textBoxVideoRTCPPortSub.Text = defaultVideoRTCPPortSub;
                                }
                                break;
                            case 7:   // BFCP port
                                if (this.textBoxBFCPPort.Text == "")
                                {
                                    this.textBoxBFCPPort.Text = defaultBFCPPort;
                                }
                                break;
                        }

                        // Same per-index fill for the second member of the pair.
                        switch (j)
                        {
                            case 0:   // SIP port
                                if (this.textBoxSIPPort.Text == "")
                                {
                                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                                    {
                                        this.textBoxSIPPort.Text = defaultTunagaruSIPPort;
                                    }
                                    else
                                    {
                                        this.textBoxSIPPort.Text = defaultSIPPort;
                                    }
                                }
                                break;
                            case 1:   // AudioRTP port
                                if (this.textBoxAudioRTPPort.Text == "")
                                {
                                    this.textBoxAudioRTPPort.Text = defaultAudioRTPPort;
                                }
                                break;
                            case 2:   // AudioRTCP port
                                if (this.textBoxAudioRTPCPort.Text == "")
                                {
                                    this.textBoxAudioRTPCPort.Text = defaultAudioRTCPPort;
                                }
                                break;
                            case 3:   // VideoRTP port
                                if (this.textBoxVideoRTPPort.Text == "")
                                {
                                    this.textBoxVideoRTPPort.Text = defaultVideoRTPPort;
                                }
                                break;
                            case 4:   // VideoRTCP port
                                if (this.textBoxVideoRTPCPort.Text == "")
                                {
                                    this.textBoxVideoRTPCPort.Text = defaultVideoRTCPPort;
                                }
                                break;
                            case 5:   // VideoSubRTP port
                                if (this.textBoxVideoRTPPortSub.Text == "")
                                {
                                    this.textBoxVideoRTPPortSub.Text = defaultVideoRTPPortSub;
                                }
                                break;
                            case 6:   // VideoSubRTCP port
                                if (this.textBoxVideoRTCPPortSub.Text == "")
                                {
                                    this.textBoxVideoRTCPPortSub.Text = defaultVideoRTCPPortSub;
                                }
                                break;
                            case 7:   // BFCP port
                                if (this.textBoxBFCPPort.Text == "")
                                {
                                    this.textBoxBFCPPort.Text = defaultBFCPPort;
                                }
                                break;
                        }
                    }
                }
            }

            // All eight boxes are set to black text whether or not duplicates were found.
            textBoxSIPPort.ForeColor = System.Drawing.Color.Black;
            textBoxAudioRTPPort.ForeColor = System.Drawing.Color.Black;
            textBoxAudioRTPCPort.ForeColor = System.Drawing.Color.Black;
            textBoxVideoRTPPort.ForeColor = System.Drawing.Color.Black;
            textBoxVideoRTPCPort.ForeColor = System.Drawing.Color.Black;
            textBoxBFCPPort.ForeColor = System.Drawing.Color.Black;
            textBoxVideoRTPPortSub.ForeColor = System.Drawing.Color.Black;
            textBoxVideoRTCPPortSub.ForeColor = System.Drawing.Color.Black;

            return ret;
        }

        private void EnableControls(bool displayMode)
        {
            // Passing false greys out and clears the WAN address box; passing true restores it.
            ShowRTPInfomration(displayMode);
        }
        // 
        //==========================================================================================
        ///     <summary>
        ///     Changed: Automatic acquisition of the WAN side address YES/NO
        ///     </summary>
        //==========================================================================================
        // 
        private void radioAutoWANSideYes_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when Yes becomes checked and when it becomes unchecked. So
            // the address box is disabled for automatic acquisition and re-enabled, with its
            // stashed text, for manual.
            EnableControls(!radioAutoWANSideYes.Checked);

            m_changeItem = true;
        }

        private void radioUseStaticNATYes_CheckedChanged(object sender, EventArgs e)
        {
            // Every radio and text handler sets the dirty flag, and buttonSave_Click writes only
            // when it is set.
            m_changeItem = true;
        }

        /// <summary>
        /// Passes the sender to GUIHelper.SetCursorPositionInTextBox as a MaskedTextBox, so the
        /// sender must be a MaskedTextBox for the cast to succeed.
        /// </summary>
        private void textBoxAudioRTPPort_Enter(object sender, EventArgs e)
        {
            // Moving the cursor
            GUIHelper.SetCursorPositionInTextBox(this, (MaskedTextBox)sender);
        }

        private void SettingStaticNAT_Resize(object sender, EventArgs e)
        {
            // Resize only redistributes column widths; panel positions, row heights and button
            // positions stay as SetupMainLayout set them.
            SetupColumnTableLayoutPanel();
        }

        private void textBoxSIPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // GUIHelper.ValidationDigit screens the key first. KeyPress runs before the character
            // is inserted, so this records the text as it was before the keystroke, and
            // TextChanged rolls back to it when the new text is rejected.
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxSIPPort = this.textBoxSIPPort.Text;
        }

        private void textBoxAudioRTPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxAudioRTPPort = this.textBoxAudioRTPPort.Text;
        }

        private void textBoxAudioRTPCPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxAudioRTPCPort = this.textBoxAudioRTPCPort.Text;
        }

        private void textBoxVideoRTPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxVideoRTPPort = this.textBoxVideoRTPPort.Text;
        }

        private void textBoxVideoRTPCPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxVideoRTPCPort = this.textBoxVideoRTPCPort.Text;
        }

        private void SettingStaticNAT_Load(object sender, EventArgs e)
        {
            // Runs after the constructor's LoadSetting, so the radio chosen here reflects the
            // stored static NAT setting; the checked radio gets the initial focus.
            this.Focus();
            if (this.radioUseStaticNATYes.Checked)
            {
                this.ActiveControl = radioUseStaticNATYes;
            }
            else
            {
                this.ActiveControl = radioUseStaticNATNo;
            }
        }

        private void textBoxWANSideAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // IP keystrokes go through GUIHelper.ValidationIPAddress. The snapshot lets
            // textBoxWANSideAddress_TextChanged undo edits that break the dotted format.
            GUIHelper.ValidationIPAddress(sender, e);
            prevTextBoxWANSideAddress = this.textBoxWANSideAddress.Text;
        }

        /// <summary>
        /// Last accepted text for each box, used as the rollback value by its TextChanged handler.
        /// They start empty, so a rejected first edit empties the box.
        /// </summary>
        private string prevTextBoxWANSideAddress = "";
        private string prevTextBoxSIPPort = "";
        private string prevTextBoxAudioRTPPort = "";
        private string prevTextBoxAudioRTPCPort = "";
        private string prevTextBoxVideoRTPPort = "";
        private string prevTextBoxVideoRTPCPort = "";
        private string prevTextBoxVideoRTPPortSub = "";
        private string prevTextBoxVideoRTPCPortSub = "";
        private string prevTextBoxBFCPPort = "";

        /// <summary>
        /// Allows partial IPv4 input while typing. It splits on '.', rejects more than four parts
        /// and requires each non-empty part to parse as an int from 0 to 255. Empty parts pass, so
        /// "192.168." and "" are accepted, while "1.2.3.4.5", "256" and "-1" are rejected.
        /// </summary>
        public static bool CheckIPAddressType(string ipString)
        {
            string[] s = ipString.Split(new Char[] { '.' });
            if (s.Length > 4)
            {
                return false;
            }
            
            int value;
            bool checkNumber = false;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != "")
                {
                    // TryParse guards the Convert.ToInt32 calls below, so a part such as "1a"
                    // returns false instead of throwing.
                    checkNumber = int.TryParse(s[i], out value);
                    if (checkNumber)
                    {
                        if (System.Convert.ToInt32(s[i]) > 255 || System.Convert.ToInt32(s[i]) < 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        private void textBoxWANSideAddress_TextChanged(object sender, EventArgs e)
        {
            // Empty text is accepted without updating the snapshot, so deleting everything is
            // allowed.
            if (this.textBoxWANSideAddress.Text != "")
            {
                // Text longer than 15 characters (the designer MaxLength is 16) reverts to the
                // last accepted text, with the caret at its end. The assignment re-enters this
                // handler, which accepts the old text.
                if (this.textBoxWANSideAddress.Text.Length > 15)
                {
                    this.textBoxWANSideAddress.Text = prevTextBoxWANSideAddress;

                    int pos = prevTextBoxWANSideAddress.Length;
                    this.textBoxWANSideAddress.Select(pos, 0);
                    this.textBoxWANSideAddress.Focus();
                }
                //判断IP address是否符合ip格式
                else if (!CheckIPAddressType(this.textBoxWANSideAddress.Text))
                {
                    this.textBoxWANSideAddress.Text = prevTextBoxWANSideAddress;

                    int pos = prevTextBoxWANSideAddress.Length;
                    this.textBoxWANSideAddress.Select(pos, 0);
                    this.textBoxWANSideAddress.Focus(); 
                }
                else
                {
                    // Only text passing both tests becomes the new rollback value.
                    prevTextBoxWANSideAddress = this.textBoxWANSideAddress.Text;
                }
            }

            // Set even when the edit was reverted, or when the text came from code such as
            // LoadSetting or ShowRTPInfomration.
            m_changeItem = true;
        }

        private void textBoxSIPPort_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxSIPPort.Text != "")
            {
                // Port boxes allow six characters (the designer MaxLength) but this caps them at
                // five. For example, with "50600" in the box, a sixth digit is inserted, and the
                // box then reverts to the "50600" that KeyPress recorded.
                if (this.textBoxSIPPort.Text.Length > 5)
                {
                    this.textBoxSIPPort.Text = prevTextBoxSIPPort; 
                    
                    int pos = prevTextBoxSIPPort.Length;
                    this.textBoxSIPPort.Select(pos, 0);
                    this.textBoxSIPPort.Focus(); 
                }

                // Runs even after a revert; the restored text normally parses and is recorded
                // again. Text that int.Parse rejects, such as a pasted "12a", is logged and rolled
                // back to the snapshot.
                try
                {
                    int tmp = int.Parse(this.textBoxSIPPort.Text);
                    prevTextBoxSIPPort = this.textBoxSIPPort.Text;
                }
                catch (Exception ex)
                {
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                    // Assigning Text here re-enters this handler with the old value, which parses
                    // and returns; the caret goes to the end.
                    this.textBoxSIPPort.Text = prevTextBoxSIPPort;
                    int pos = prevTextBoxSIPPort.Length;
                    this.textBoxSIPPort.Select(pos, 0);
                    this.textBoxSIPPort.Focus(); 
                }
            }

            m_changeItem = true;
        }

        private void textBoxAudioRTPPort_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxAudioRTPPort.Text != "")
            {
                // The audio RTP, audio RTCP, video RTP, video RTCP, sub video and BFCP handlers
                // follow the same five-character cap, parse check and rollback as the SIP handler,
                // each with its own snapshot field.
                if (this.textBoxAudioRTPPort.Text.Length > 5)
                {
                    this.textBoxAudioRTPPort.Text = prevTextBoxAudioRTPPort;
                    int pos = prevTextBoxAudioRTPPort.Length;
                    this.textBoxAudioRTPPort.Select(pos, 0);
                    this.textBoxAudioRTPPort.Focus(); 
                }

                try
                {
                    int tmp = int.Parse(this.textBoxAudioRTPPort.Text);
                    prevTextBoxAudioRTPPort = this.textBoxAudioRTPPort.Text;
                }
                catch (Exception ex)
                {
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                   this.textBoxAudioRTPPort.Text = prevTextBoxAudioRTPPort;
                    int pos = prevTextBoxAudioRTPPort.Length;
                    this.textBoxAudioRTPPort.Select(pos, 0);
                    this.textBoxAudioRTPPort.Focus(); 
                }
            }


            m_changeItem = true;
        }

        private void textBoxAudioRTPCPort_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxAudioRTPCPort.Text != "")
            {
                if (this.textBoxAudioRTPCPort.Text.Length > 5)
                {
                    this.textBoxAudioRTPCPort.Text = prevTextBoxAudioRTPCPort; 
                    int pos = prevTextBoxAudioRTPCPort.Length;
                    this.textBoxAudioRTPCPort.Select(pos, 0);
                    this.textBoxAudioRTPCPort.Focus(); 
                }

                try
                {
                    int tmp = int.Parse(this.textBoxAudioRTPCPort.Text);
                    prevTextBoxAudioRTPCPort = this.textBoxAudioRTPCPort.Text;
                }
                catch (Exception ex)
                {
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                    this.textBoxAudioRTPCPort.Text = prevTextBoxAudioRTPCPort;
                    int pos = prevTextBoxAudioRTPCPort.Length;
                    this.textBoxAudioRTPCPort.Select(pos, 0);
                    this.textBoxAudioRTPCPort.Focus(); 
                }
            }

            m_changeItem = true;
        }

        private void textBoxVideoRTPPort_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxVideoRTPPort.Text != "")
            {
                if (this.textBoxVideoRTPPort.Text.Length > 5)
                {
                    this.textBoxVideoRTPPort.Text = prevTextBoxVideoRTPPort; 
                    int pos = prevTextBoxVideoRTPPort.Length;
                    this.textBoxVideoRTPPort.Select(pos, 0);
                    this.textBoxVideoRTPPort.Focus(); 
                }

                try
                {
                    int tmp = int.Parse(this.textBoxVideoRTPPort.Text);
                    prevTextBoxVideoRTPPort = this.textBoxVideoRTPPort.Text;
                }
                catch (Exception ex)
                { 
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                    this.textBoxVideoRTPPort.Text = prevTextBoxVideoRTPPort;
                    int pos = prevTextBoxVideoRTPPort.Length;
                    this.textBoxVideoRTPPort.Select(pos, 0);
                    this.textBoxVideoRTPPort.Focus(); 
                }
            }

            m_changeItem = true;
        }

        private void textBoxVideoRTPCPort_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxVideoRTPCPort.Text != "")
            {
                if (this.textBoxVideoRTPCPort.Text.Length > 5)
                {
                    this.textBoxVideoRTPCPort.Text = prevTextBoxVideoRTPCPort; 
                    int pos = prevTextBoxVideoRTPCPort.Length;
                    this.textBoxVideoRTPCPort.Select(pos, 0);
                    this.textBoxVideoRTPCPort.Focus(); 
                } 
                try
                {
                    int tmp = int.Parse(this.textBoxVideoRTPCPort.Text);
                    prevTextBoxVideoRTPCPort = this.textBoxVideoRTPCPort.Text;
                }
                catch (Exception ex)
                { 
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                   this.textBoxVideoRTPCPort.Text = prevTextBoxVideoRTPCPort;
                    int pos = prevTextBoxVideoRTPCPort.Length;
                    this.textBoxVideoRTPCPort.Select(pos, 0);
                    this.textBoxVideoRTPCPort.Focus(); 
                }
            }

            m_changeItem = true;
        }

        private void radioUseStaticNATNo_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        /// <summary>
        /// The No handlers only mark the form dirty; the address box is toggled by the Yes handlers
        /// alone.
        /// </summary>
        private void radioAutoWANSideNo_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void textBoxVideoRTPPortSub_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxVideoRTPPortSub.Text != "")
            {
                if (this.textBoxVideoRTPPortSub.Text.Length > 5)
                {
                    this.textBoxVideoRTPPortSub.Text = prevTextBoxVideoRTPPortSub; 
                    int pos = prevTextBoxVideoRTPPortSub.Length;
                    this.textBoxVideoRTPPortSub.Select(pos, 0);
                    this.textBoxVideoRTPPortSub.Focus(); 
                }

                try
                {
                    int tmp = int.Parse(this.textBoxVideoRTPPortSub.Text);
                    prevTextBoxVideoRTPPortSub = this.textBoxVideoRTPPortSub.Text;
                }
                catch (Exception ex)
                { 
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                    this.textBoxVideoRTPPortSub.Text = prevTextBoxVideoRTPPortSub;
                    int pos = prevTextBoxVideoRTPPortSub.Length;
                    this.textBoxVideoRTPPortSub.Select(pos, 0);
                    this.textBoxVideoRTPPortSub.Focus(); 
                }
            }

            m_changeItem = true;
        }

        private void textBoxVideoRTCPPortSub_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxVideoRTCPPortSub.Text != "")
            {
                if (this.textBoxVideoRTCPPortSub.Text.Length > 5)
                {
                    // The sub RTCP box uses the prevTextBoxVideoRTPCPortSub snapshot, the same
                    // field its KeyPress handler fills.
                    this.textBoxVideoRTCPPortSub.Text = prevTextBoxVideoRTPCPortSub; 
                    int pos = prevTextBoxVideoRTPCPortSub.Length;
                    this.textBoxVideoRTCPPortSub.Select(pos, 0);
                    this.textBoxVideoRTCPPortSub.Focus(); 
                }
                try
                {
                    int tmp = int.Parse(this.textBoxVideoRTCPPortSub.Text);
                    prevTextBoxVideoRTPCPortSub = this.textBoxVideoRTCPPortSub.Text;
                }
                catch (Exception ex)
                { 
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                    this.textBoxVideoRTCPPortSub.Text = prevTextBoxVideoRTPCPortSub;
                    int pos = prevTextBoxVideoRTPCPortSub.Length;
                    this.textBoxVideoRTCPPortSub.Select(pos, 0);
                    this.textBoxVideoRTCPPortSub.Focus(); 
                }
            }

            m_changeItem = true;
        }

        private void textBoxBFCPPort_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxBFCPPort.Text != "")
            {
                if (this.textBoxBFCPPort.Text.Length > 5)
                {
                    this.textBoxBFCPPort.Text = prevTextBoxBFCPPort; 
                    int pos = prevTextBoxBFCPPort.Length;
                    this.textBoxBFCPPort.Select(pos, 0);
                    this.textBoxBFCPPort.Focus(); 
                }
                try
                {
                    int tmp = int.Parse(this.textBoxBFCPPort.Text);
                    prevTextBoxBFCPPort = this.textBoxBFCPPort.Text;
                }
                catch (Exception ex)
                { 
                    string funcName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                          + MethodInfo.GetCurrentMethod().Name;

                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);

                    this.textBoxBFCPPort.Text = prevTextBoxBFCPPort;
                    int pos = prevTextBoxBFCPPort.Length;
                    this.textBoxBFCPPort.Select(pos, 0);
                    this.textBoxBFCPPort.Focus(); 
                }
            }

            m_changeItem = true;
        }

        private void textBoxBFCPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxBFCPPort = this.textBoxBFCPPort.Text;
        }

        private void textBoxVideoRTPPortSub_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxVideoRTPPortSub = this.textBoxVideoRTPPortSub.Text;
        }

        private void textBoxVideoRTCPPortSub_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            prevTextBoxVideoRTPCPortSub = this.textBoxVideoRTCPPortSub.Text;
        }

        public event EnableCallThroughNATSettingEventHandler EnableCallThroughNATSettingEvent
        {
            // Handlers are kept in m_enableCallThroughNATSettingEvent, which SaveSetting invokes
            // after each save that gets past the writes.
            add { m_enableCallThroughNATSettingEvent += value; }
            remove { m_enableCallThroughNATSettingEvent -= value; }
        }
        /// <summary>
        /// Null until a handler subscribes. SaveSetting checks for null before invoking it with the
        /// inverse of the static NAT choice.
        /// </summary>
        private EnableCallThroughNATSettingEventHandler m_enableCallThroughNATSettingEvent = null;

        /// <summary>
        /// Dirty flag, set by every CheckedChanged and TextChanged handler. It is cleared at the
        /// end of LoadSetting and after a successful SaveSetting, and buttonSave_Click saves only
        /// while it is set.
        /// </summary>
        private bool m_changeItem;

        /// <summary>
        /// Holds the manual WAN address while automatic acquisition hides it. ShowRTPInfomration
        /// writes and reads it, and buttonSave_Click empties it after saving with automatic
        /// acquisition.
        /// </summary>
        private string m_tmpWanAddr = "";

        #endregion

    }
}
