// InfoApp.cs
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Business;
using System.Runtime.InteropServices;
using System.Text;

#endregion

namespace HDVC.Forms.Info
{
    /// <summary>
    /// A borderless, semi-transparent form that lists terminal and network details and, outside
    /// status mode 1, call statistics. The constructor builds and lays out the controls and puts a
    /// placeholder in every value. Load gathers data into pTerminalInformation through
    /// GetSourceInfor and copies it to the labels through ShowSourceInfor. A three-second timer
    /// then keeps the statistics labels current. Next Page switches between the status panels and
    /// the two statistics tables, and Paint draws separator lines from coordinates that
    /// SetupColumnTableLayoutPanel computes.
    /// </summary>
    public class InfoApp : Form
    {
        #region Declarations
        /// <summary>
        /// Only SetupUpdateTimer creates this, and Load calls that only when statusdispmode is not
        /// 1. In mode 1 it stays null, so any code that touches it must check the mode first, as
        /// InfoApp_FormClosed does.
        /// </summary>
        private System.Windows.Forms.Timer m_updateTimer;
        /// <summary>
        /// Holds the mode passed to the constructor, stored by SetupMainLayout. Mode 1 shows only
        /// terminal status: the call panel and Next Page are hidden, and no statistics are read or
        /// polled. Mode 2 also sets isConnected for the extra lines. Any other value reads
        /// statistics but draws no call-panel lines.
        /// </summary>
        private int statusdispmode;
        /// <summary>
        /// InfoApp_Load sets this to true and the Back button handler sets it to false.
        /// getActiveState returns it.
        /// </summary>
        private bool isActived = false;
        /// <summary>
        /// True only when the mode is 2. InfoApp_Paint reads it to draw the call-panel separators
        /// and the centre divider. Later calls to SetupMainLayout pass the same stored mode, so it
        /// keeps its first value.
        /// </summary>
        private bool isConnected = false;
        /// <summary>
        /// False while page one, the two status panels, is shown, and true on page two, the
        /// transmission and reception tables. buttonNextPage_MouseUp flips it, and InfoApp_Paint
        /// uses it to choose which separator lines to draw.
        /// </summary>
        private bool changeNameNextButton = false;
        /// <summary>
        /// True only for the SetupMainLayout call made when going back from page two. The page
        /// handler sets it to false again straight after.
        /// </summary>
        private bool isFromNexButton = false;

        /// <summary>
        /// Staging area for the displayed values. InitializeInfo puts a placeholder in every field,
        /// GetSourceInfor overwrites fields with fresh data, and ShowSourceInfor copies them to the
        /// labels. Because this is a struct field, its members are assigned in place. The timer
        /// refresh writes labels directly and does not update this struct.
        /// </summary>
        private TerminalInformation pTerminalInformation;
        #endregion

        #region Structs
        /// <summary>
        /// Holds each value as text ready for display, units such as " kbps" included. All members
        /// are strings, and they are null until InitializeInfo sets them, which happens before
        /// ShowSourceInfor reads them.
        /// </summary>
        public struct TerminalInformation
        {
            public string version;
            /// <summary>
            /// Holds the expiry date with a " (GMT)" suffix, a localised expired or unregistered
            /// text, or "-" while the network is down.
            /// </summary>
            public string usetimelimit;
            public string macaddress;
            /// <summary>
            /// Holds the address from InfoManager.GetOwnerIP, or "-" when that call returns empty.
            /// </summary>
            public string ipaddress;
            public string subnet;
            public string gateway;
            /// <summary>
            /// Filled only in direct (IP) mode, from the WAN address setting, with ":5060" added
            /// when the address is valid. It has no label of its own. In IP mode ShowSourceInfor
            /// shows it in the SIP domain row.
            /// </summary>
            public string staticnat;
            public string sipdomain;
            /// <summary>
            /// SetNetworkEnvironment copies labelNetEnvValue's text into this, so it holds whatever
            /// that label showed at the time.
            /// </summary>
            public string netenv;
            /// <summary>
            /// Holds the terminal ID with a dash inserted, a localised text for an unset or
            /// unregistered state, or "-".
            /// </summary>
            public string connectnum;
            /// <summary>
            /// Holds the localised on or off text, chosen from the "//GUI/Encryption" setting.
            /// </summary>
            public string encrypt;
            /// <summary>
            /// Holds the dialled destination for an outgoing call, or the calling source for an
            /// incoming one.
            /// </summary>
            public string condest;
            public string equipname;

            public string recvmaxbw;        // 最大受信帯域
            public string recvmaxbwsub;        // 最大受信帯域(副視)
            public string transresol;       // 送信解像度
            public string receiveresol;     // 受信解像度
            public string receiveresolsub;     // 受信解像度(副視)
            public string recvframerate;    // 受信フレームレート
            public string recvframeratesub;    // 受信フレームレート(副視)
            public string recvlostrate;     // 受信パケットロス率
            public string recvlostratesub;     // 受信パケットロス率(副視)

            public string sendmaxbw;        // 最大送信帯域
            public string sendframerate;    // 送信フレームレート
            public string sendlostrate;     // 送信パケットロス率
        }
        #endregion
        #region Position declarations

		/// <summary>
		/// End points of the first page-one separator, under the second text row of the status
		/// panel. Every coordinate in this region is 0 until SetupColumnTableLayoutPanel runs, and
		/// InfoApp_Paint draws from whatever the fields hold. A pair with equal Y values gives a
		/// horizontal line.
		/// </summary>
		private int m_X11 = 0;
		private int m_Y11 = 0;
		private int m_X12 = 0;
        private int m_Y12 = 0;

        /// <summary>
        /// End points of the second page-one separator, five text rows plus spacing below the top
        /// of the status panel.
        /// </summary>
        private int m_X21 = 0;
		private int m_Y21 = 0;
		private int m_X22 = 0;
        private int m_Y22 = 0;

		/// <summary>
		/// End points of the third status-panel separator. It is drawn only in SIP mode, because
		/// its rows collapse in IP mode.
		/// </summary>
		private int m_X31 = 0;
		private int m_Y31 = 0;
		private int m_X32 = 0;
        private int m_Y32 = 0;

		/// <summary>
		/// End points of a line that starts at the status panel's left edge and ends at the call
		/// panel's right edge, just above the About panel. It is drawn on both pages.
		/// </summary>
		private int m_X41 = 0;
		private int m_Y41 = 0;
		private int m_X42 = 0;
        private int m_Y42 = 0;

		/// <summary>
		/// A vertical line at the horizontal centre of the client area. It runs from the top
		/// padding down to the height of the line above the About panel.
		/// </summary>
		private int m_X51 = 0;
		private int m_Y51 = 0;
		private int m_X52 = 0;
        private int m_Y52 = 0;

        /// <summary>
        /// End points of two separators inside the call panel, drawn only when connected. The X
        /// pairs span the call panel, stopping LINE_PADDING short of its right edge.
        /// </summary>
        private int m_X61 = 0;
        private int m_Y61 = 0;
        private int m_X62 = 0;
        private int m_Y62 = 0;
        private int m_X71 = 0;
        private int m_Y71 = 0;
        private int m_X72 = 0;
        private int m_Y72 = 0;

        /// <summary>
        /// End points of the centre divider, which Paint draws when connected. Both X values are
        /// half the client width, so the line is vertical.
        /// </summary>
        private int m_LSX01 = 0;
        private int m_LSX02 = 0;
        private int m_LSY01 = 0;
        private int m_LSY02 = 0;
        
        /// <summary>
        /// Left and right ends shared by the three transmission-table lines on page two.
        /// </summary>
        private int m_X1_00 = 0;
        private int m_X1_01 = 0;
        
        /// <summary>
        /// Left and right ends shared by the four reception-table lines on page two.
        /// </summary>
        private int m_X2_00 = 0;
        private int m_X2_01 = 0;

        /// <summary>
        /// Horizontal extent of the line under the sub video codec row. It spans the call panel.
        /// </summary>
        private int m_X200 = 0;
        private int m_X201 = 0;

        /// <summary>
        /// Y values of the transmission-table lines after the first, second and third rows. The two
        /// values in each pair are equal.
        /// </summary>
        private int m_Y1_00 = 0;
        private int m_Y1_01 = 0;
        private int m_Y1_10 = 0;
        private int m_Y1_11 = 0;
        /// <summary>
        /// Both ends of the line under the sub video codec row share this Y.
        /// </summary>
        private int m_Y200 = 0;
        private int m_Y201 = 0;
        private int m_Y1_20 = 0;
        private int m_Y1_21 = 0;

        /// <summary>
        /// Y values of the four reception-table lines. The fourth line is for the loss-rate row,
        /// which only this table has.
        /// </summary>
        private int m_Y2_00 = 0;
        private int m_Y2_01 = 0;
        private int m_Y2_10 = 0;
        private int m_Y2_11 = 0;
        private int m_Y2_20 = 0;
        private int m_Y2_21 = 0;
        private int m_Y2_30 = 0;
        private int m_Y2_31 = 0;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The page-one status panel, with 19 rows. Captions sit in column 0 and values in column
        /// 1, always on even rows from 0 to 18. The odd rows are spacers.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNormalStatus;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelUseTimeLimit;
        private System.Windows.Forms.Label labelMACAddress;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.Label labelSubnetMask;
        private System.Windows.Forms.Label labelDefaultGateway;
        private System.Windows.Forms.Label labelSipDomain;
        private System.Windows.Forms.Label labelNetEnv;
        private System.Windows.Forms.Label labelVersionValue;
        private System.Windows.Forms.Label labelUseTimeLimitValue;
        private System.Windows.Forms.Label labelMACAddressValue;
        private System.Windows.Forms.Label labelIPAddressValue;
        private System.Windows.Forms.Label labelSubnetMaskValue;
        private System.Windows.Forms.Label labelDefaultGatewayValue;
        private System.Windows.Forms.Label labelSipDomainValue;
        private System.Windows.Forms.Label labelNetEnvValue;
        /// <summary>
        /// The call panel to the right of the status panel, with seven rows. It is hidden in mode 1
        /// and on page two.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActiveStatus;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.Label labelDestinationValue;
        private System.Windows.Forms.Label labelConnectNumberValue;
        private System.Windows.Forms.Label labelConnectNumber;
        private System.Windows.Forms.Label labelCodeComValue;
        private System.Windows.Forms.Label labelCodeCom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAbout;
        private System.Windows.Forms.Label labelMSCopyright;
        private System.Windows.Forms.Label labelGARVAROCopyright;
        private System.Windows.Forms.Label labelAppName;
        private System.Windows.Forms.Button buttonBack;
        /// <summary>
        /// A marker label, shown only when ServiceManager reports a staging server and the main
        /// screen is not in a call.
        /// </summary>
        private System.Windows.Forms.Label labelConnectStagingServer;
        private System.Windows.Forms.Label labelG7221;
        private System.Windows.Forms.Button buttonNextPage;
        /// <summary>
        /// The page-two transmission table, with a caption column and one value column.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableTransmission;
        private System.Windows.Forms.Label labelTraBand;
        private System.Windows.Forms.Label labelTraBandValue;
        private System.Windows.Forms.Label labelTraResolution;
        private System.Windows.Forms.Label labelTraResolutionValue;
        private System.Windows.Forms.Label labelTraFrameRate;
        private System.Windows.Forms.Label labelTraFrameRateValue;
        private System.Windows.Forms.Label labelTransText;
        private System.Windows.Forms.Label labelRecText;
        /// <summary>
        /// The page-two reception table, with caption, main and sub columns.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableReception;
        private System.Windows.Forms.Label labelRecMain;
        private System.Windows.Forms.Label labelRecSub;
        private System.Windows.Forms.Label labelRecBand;
        private System.Windows.Forms.Label labelRecMainBandValue;
        private System.Windows.Forms.Label labelRecSubBandValue;
        private System.Windows.Forms.Label labelRecResolution;
        private System.Windows.Forms.Label labelRecMainResolutionValue;
        private System.Windows.Forms.Label labelRecSubResolutionValue;
        private System.Windows.Forms.Label labelRecFrameRate;
        private System.Windows.Forms.Label labelRecMainFrameRateValue;
        private System.Windows.Forms.Label labelRecSubFrameRateValue;
        private System.Windows.Forms.Label labelRecLossRate;
        private System.Windows.Forms.Label labelRecMainLossRateValue;
        private System.Windows.Forms.Label labelRecSubLossRateValue;
        private System.Windows.Forms.Label labelTraMain;
        private System.Windows.Forms.Label labelAudioCodec;
        private System.Windows.Forms.Label labelAudioCodecValue;
        private System.Windows.Forms.Label labelVideoCodec;
        private System.Windows.Forms.Label labelVideoCodecValue;
        private System.Windows.Forms.Label labelSubVideoCodec;
        private System.Windows.Forms.Label labelSubVideoCodecValue;
        private System.Windows.Forms.Label labelMediationBand;
        private System.Windows.Forms.Label labelMediationBandValue;
        private System.Windows.Forms.Label labelEquipmentName;
        private System.Windows.Forms.Label labelEquipmentNameValue;
        private System.Windows.Forms.Label labelDualStream;
        private System.Windows.Forms.Label labelDualStreamValue;
        #endregion

        #region C++ class library integration

        /// <summary>
        /// Calls the same function name C++ in DataBase.dll
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DataBaseLog_Printf(string format);

        #endregion

        /// <summary>
        /// Takes the status mode that decides which panels, buttons and statistics are used. No
        /// terminal or call data is read here; that waits for the Load event.
        /// </summary>
        public InfoApp(int statusMode)
        {
            // The log prefix is "Namespace/Class/Method", read from the current method.
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Each method here logs its entry the same way, through GUIEventLogger with the
            // Namespace/Class/Method prefix.
            GUIEventLogger.Info(className + " Info");

            // The form always opens on page one, and this flag also tells Paint which lines to
            // draw.
            changeNameNextButton = false;

            // The controls must exist before layout, text and placeholders are applied to them.
            InitializeComponent();

            // This layout works from the designer's client size. Column widths and line positions
            // are set separately, by SetupColumnTableLayoutPanel from the Resize handler.
            SetupMainLayout(statusMode);

            // Besides the captions, this also sets the Next Page button text, which the page
            // toggle later swaps.
            LoadLocalizeString();

            // This runs last, so every field and value label starts at a dash or the kbps, fps or
            // % placeholder.
            InitializeInfo();
        }
        #region Private & Public User defined functions
        /// <summary>
        /// Public, so it can reset the display at any time. Calling it again also wipes values that
        /// GetSourceInfor or the timer wrote, though a running timer keeps refreshing the
        /// statistics labels.
        /// </summary>
        public void InitializeInfo()
        {
            // Each chained assignment sets the field and the label to the same placeholder. Fields
            // are never null afterwards, which ShowSourceInfor relies on.
            this.pTerminalInformation.condest = this.labelDestinationValue.Text = "-";
            this.pTerminalInformation.connectnum = this.labelConnectNumberValue.Text = "-";
            this.pTerminalInformation.encrypt = this.labelCodeComValue.Text = "-";
            this.pTerminalInformation.equipname = this.labelEquipmentNameValue.Text = "-";
            this.pTerminalInformation.gateway = this.labelDefaultGatewayValue.Text = "-";
            this.pTerminalInformation.ipaddress = this.labelIPAddressValue.Text = "-";
            this.pTerminalInformation.macaddress = this.labelMACAddressValue.Text = "-";
            this.pTerminalInformation.netenv = this.labelNetEnvValue.Text = "-";
            this.pTerminalInformation.sipdomain = this.labelSipDomainValue.Text = "-";
            // Only the field is reset here, because the static NAT value is shown through
            // labelSipDomainValue.
            this.pTerminalInformation.staticnat = "-";
            this.pTerminalInformation.subnet = this.labelSubnetMaskValue.Text = "-";
            this.pTerminalInformation.usetimelimit = this.labelUseTimeLimitValue.Text = "-";
            // The version label gets its dash further down, so the version field and its label are
            // reset in two places.
            this.pTerminalInformation.version = "-";

            this.pTerminalInformation.sendmaxbw = this.labelTraBandValue.Text = "- kbps";
            this.pTerminalInformation.transresol = this.labelTraResolutionValue.Text = "-";
            this.pTerminalInformation.sendframerate = this.labelTraFrameRateValue.Text = "- fps";

            this.pTerminalInformation.recvmaxbw = this.labelRecMainBandValue.Text = "- kbps";
            this.pTerminalInformation.recvmaxbwsub = this.labelRecSubBandValue.Text = "- kbps";
            this.pTerminalInformation.receiveresol = this.labelRecMainResolutionValue.Text = "-";
            this.pTerminalInformation.receiveresolsub = this.labelRecSubResolutionValue.Text = "-";
            this.pTerminalInformation.recvframerate = this.labelRecMainFrameRateValue.Text = "- fps";
            this.pTerminalInformation.recvframeratesub = this.labelRecSubFrameRateValue.Text = "- fps";
            this.pTerminalInformation.recvlostrate = this.labelRecMainLossRateValue.Text = "- %";
            this.pTerminalInformation.recvlostratesub = this.labelRecSubLossRateValue.Text = "- %";

            // The sub video codec and mediation band labels have no struct field. The statistics
            // code writes them directly.
            this.labelSubVideoCodecValue.Text = "-";
            this.labelMediationBandValue.Text = "- kbps";
            // The dual stream state stays blank until the first statistics read sets it on or off.
            this.labelDualStreamValue.Text = "";

            // The version, audio codec and video codec labels get their dash here. The two codec
            // labels are filled straight from statistics and never through the struct.
            this.labelVersionValue.Text = "-";
            this.labelAudioCodecValue.Text = "-";
            this.labelVideoCodecValue.Text = "-";

        }

        /// <summary>
        /// Sub-stream labels are updated only while dual stream is on. This clears them so the last
        /// values do not stay on screen after it ends.
        /// </summary>
        public void ReleaseSubStreamInformation()
        {
            // This forces the localised off text. The next timer tick sets the label again from
            // MainHDVC.IsDualStream.
            this.labelDualStreamValue.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
            // These values match the placeholders InitializeInfo uses, so the sub columns look as
            // they did before the first read.
            this.pTerminalInformation.recvmaxbwsub = this.labelRecSubBandValue.Text = "- kbps";
            this.pTerminalInformation.receiveresolsub = this.labelRecSubResolutionValue.Text = "-";
            this.pTerminalInformation.recvframeratesub = this.labelRecSubFrameRateValue.Text = "- fps";
            this.pTerminalInformation.recvlostratesub = this.labelRecSubLossRateValue.Text = "- %";
            this.labelSubVideoCodecValue.Text = "-";
        }

        /// <summary>
        /// Puts the form on page one: it shows the status panels, sizes their rows, places the
        /// buttons and the About panel, and hides every page-two control. It runs from the
        /// constructor and again when the user comes back from page two.
        /// </summary>
        private void SetupMainLayout(int statusMode)
        {
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(className + " Info");
            // These four are shown first because SetupMainLayout2 hides them. For mode 1 the call
            // panel is hidden again further down.
            this.tableLayoutPanelNormalStatus.Show();
            this.tableLayoutPanelActiveStatus.Show();
            this.labelCodeCom.Show();
            this.labelCodeComValue.Show();
            // Stored here so that later handlers, such as Load, FormClosed and the page toggle,
            // use the same mode.
            statusdispmode = statusMode;
            // Initialize tableLayoutPanelNormalStatus
            int i = 0;
            // Text rows sit at even indexes and spacers at odd ones, which matches where the
            // designer places the labels.
            for (i = 0; i < this.tableLayoutPanelNormalStatus.RowCount; i++)
            {
                // Even rows get one text height. The designer must keep labels on even rows for
                // this sizing to fit them.
                if (i % 2 == 0)
                {
                    this.tableLayoutPanelNormalStatus.RowStyles[i].Height = DesignInfo.TEXTBOX_HEIGHT;
                }
                else
                {
                    // This is integer division, so a VER_CONTROLS_GROUPS_DISTANCE of 21 gives
                    // spacers of 10.
                    this.tableLayoutPanelNormalStatus.RowStyles[i].Height = DesignInfo.VER_CONTROLS_GROUPS_DISTANCE / 2;
                }
            }
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                // Rows 14 to 18 hold network environment, connection number and encryption state
                // with their spacers. In IP mode they are collapsed to zero height.
                for (i = 14; i < 19; i++)
                {
                    // A zero height keeps the labels in the panel but leaves them no space.
                    // ShowSourceInfor still writes the encryption state into its row.
                    this.tableLayoutPanelNormalStatus.RowStyles[i].Height = 0;
                }
            }
            // Initialize tableLayoutPanelActiveStatus
            this.tableLayoutPanelActiveStatus.RowStyles[0].Height = DesignInfo.TEXTBOX_HEIGHT;
            // Rows 0, 1, 3, 4 and 5 get one text height each. The dual stream row gets three text
            // heights and the mediation band row two.
            this.tableLayoutPanelActiveStatus.RowStyles[1].Height = DesignInfo.TEXTBOX_HEIGHT;
            this.tableLayoutPanelActiveStatus.RowStyles[2].Height = DesignInfo.TEXTBOX_HEIGHT * 3;
            this.tableLayoutPanelActiveStatus.RowStyles[3].Height = DesignInfo.TEXTBOX_HEIGHT;
            this.tableLayoutPanelActiveStatus.RowStyles[4].Height = DesignInfo.TEXTBOX_HEIGHT;
            this.tableLayoutPanelActiveStatus.RowStyles[5].Height = DesignInfo.TEXTBOX_HEIGHT;
            this.tableLayoutPanelActiveStatus.RowStyles[6].Height = DesignInfo.TEXTBOX_HEIGHT * 2;
            // Initialize buttonBack
            this.buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // When returning from the second page, the buttons and the About panel keep their
            // current positions. This way any offset applied by UpdateLocationAbout is not undone.
            if (isFromNexButton == false)
            {
                // Back sits at the right edge, inset by FORM_VER_PADING, with its bottom three
                // text heights above the client bottom. For example, an 800-wide client, a padding
                // of 21 and an 85-wide button give x = 800 - 21 - 85 = 694.
                this.buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonBack.Width,
                    this.ClientRectangle.Height - this.buttonBack.Height - DesignInfo.TEXTBOX_HEIGHT * 3);
            }
            // Initialize buttonNextPage
            this.buttonNextPage.Size = DesignInfo.BUTTON_SIZE;
            if (isFromNexButton == false)
            {
                // Next Page sits one button width plus BUTTON_HOR_PADING to the left of Back, at
                // the same height, because both buttons have the same size.
                this.buttonNextPage.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - 2 * this.buttonNextPage.Width - DesignInfo.BUTTON_HOR_PADING,
                    this.ClientRectangle.Height - this.buttonNextPage.Height - DesignInfo.TEXTBOX_HEIGHT * 3);
            }
            // Initialize tableLayoutPanelAbout
            this.tableLayoutPanelAbout.Size = new System.Drawing.Size(
                this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2,
                DesignInfo.TEXTBOX_HEIGHT * 4 + DesignInfo.VER_CONTROLS_DISTANCE);
            if (isFromNexButton == false)
            {
                // The About panel is bottom-aligned. Its Top is the client height minus its own
                // height, and that height was just set to four text heights plus one
                // VER_CONTROLS_DISTANCE.
                this.tableLayoutPanelAbout.Location = new Point(
                DesignInfo.FORM_VER_PADING, this.ClientRectangle.Height - this.tableLayoutPanelAbout.Height);
            }

            // The About panel uses the same pattern as the status panel, with text on even rows
            // and spacers on odd rows.
            for (i = 0; i < this.tableLayoutPanelAbout.RowCount; i++)
            {
                if (i % 2 == 0)
                {
                    this.tableLayoutPanelAbout.RowStyles[i].Height = DesignInfo.TEXTBOX_HEIGHT;
                }
                else
                {
                    this.tableLayoutPanelAbout.RowStyles[i].Height = DesignInfo.VER_CONTROLS_GROUPS_DISTANCE / 2;
                }
            }
            // Only mode 2 counts as connected. The Paint handler uses this to draw the
            // call-section lines. Mode 1 also hides the whole call panel.
            isConnected = ((statusMode == 2) ? true : false);
            if (statusMode == 1)
            {
                // Later layout calls pass the same mode, so in mode 1 the call panel stays hidden
                // for the life of the form.
                this.tableLayoutPanelActiveStatus.Hide();
            }
            // Initialize labelConnectStagingServer
            this.labelConnectStagingServer.Location = new System.Drawing.Point(
                DesignInfo.FORM_VER_PADING, this.tableLayoutPanelAbout.Top - DesignInfo.VER_CONTROLS_DISTANCE * 2);
            // The staging marker is shown only outside a call.
            if (ServiceManager.IsConnectStagingServer &&
                GUIDataManager.MainGUIStatus != GUIStatus.gsCommunicate)
            {
                // The label's position, set just above from the About panel's Top, puts it two
                // VER_CONTROLS_DISTANCE above that panel. It must therefore be set after the About
                // panel is placed.
                this.labelConnectStagingServer.Show();
            }
            else
            {
                this.labelConnectStagingServer.Hide();
            }
            // Every page-two control is hidden here, and SetupMainLayout2 shows exactly this set.
            // A control added to one list must also be added to the other.
            labelTransText.Hide();
            labelTraMain.Hide();
            labelTraBand.Hide();
            labelTraBandValue.Hide();
            labelTraResolution.Hide();
            labelTraResolutionValue.Hide();
            labelTraFrameRate.Hide();
            labelTraFrameRateValue.Hide();
            labelRecText.Hide();
            labelRecMain.Hide();
            labelRecSub.Hide();
            labelRecBand.Hide();
            labelRecMainBandValue.Hide();
            labelRecSubBandValue.Hide();
            labelRecResolution.Hide();
            labelRecMainResolutionValue.Hide();
            labelRecSubResolutionValue.Hide();
            labelRecFrameRate.Hide();
            labelRecMainFrameRateValue.Hide();
            labelRecSubFrameRateValue.Hide();
            labelRecLossRate.Hide();
            labelRecMainLossRateValue.Hide();
            labelRecSubLossRateValue.Hide();
            tableTransmission.Hide();
            tableReception.Hide();
            // Mode 1 has no statistics page, so paging is offered only in the other modes.
            if (statusdispmode != 1)
            {
                this.buttonNextPage.Show();
            }
            else
            {
                this.buttonNextPage.Hide();
            }
        }
        /// <summary>
        /// This shows the statistics page and hides both status panels and the encryption row.
        /// SetupMainLayout reverses these steps.
        /// </summary>
        private void SetupMainLayout2(int statusMode)
        {
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(className + " Info");
            labelCodeCom.Hide();
            labelCodeComValue.Hide();

            // Both status panels are hidden whatever the mode. Mode 1 never gets here, because its
            // Next Page button is hidden.
            tableLayoutPanelNormalStatus.Hide();
            tableLayoutPanelActiveStatus.Hide();


            // SetupMainLayout hid these child labels one by one, and a hidden child stays hidden
            // when its parent is shown. Showing only the two tables would therefore leave the
            // labels invisible.
            labelTransText.Show();
            labelTraMain.Show();
            labelTraBand.Show();
            labelTraBandValue.Show();
            labelTraResolution.Show();
            labelTraResolutionValue.Show();
            labelTraFrameRate.Show();
            labelTraFrameRateValue.Show();
            labelRecText.Show();
            labelRecMain.Show();
            labelRecSub.Show();
            labelRecBand.Show();
            labelRecMainBandValue.Show();
            labelRecSubBandValue.Show();
            labelRecResolution.Show();
            labelRecMainResolutionValue.Show();
            labelRecSubResolutionValue.Show();
            labelRecFrameRate.Show();
            labelRecMainFrameRateValue.Show();
            labelRecSubFrameRateValue.Show();
            labelRecLossRate.Show();
            labelRecMainLossRateValue.Show();
            labelRecSubLossRateValue.Show();

            tableTransmission.Show();
            tableReception.Show();
        }
        /// <summary>
        /// Sizes the columns on both pages, places the page-two captions and tables, and recomputes
        /// every coordinate InfoApp_Paint uses. It is public and also runs on every Resize. It does
        /// not invalidate the form itself.
        /// </summary>
        public void SetupColumnTableLayoutPanel()
        {
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(className + " Info");
            // Initialize tableLayoutPanelNormalStatus and tableLayoutPanelActiveStatus
            int labelsWidth;
            // Two equal columns fit between the outer paddings with a double gap between them:
            // (client width - 2 x padding - 2 x gap) / 2.
            labelsWidth = ((this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.VER_CONTROLS_DISTANCE * 2) / 2);

            // For example, an 800-wide client with a padding of 16 and a distance of 20 gives (800
            // - 32 - 40) / 2 = 364 for each column.
            labelTransText.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            // Both page-two tables get the same width as the page-one panels.
            tableTransmission.Width = tableReception.Width = labelsWidth;
            // The tables start TABLE_VER_PADING below the top padding, which leaves room for their
            // captions placed at the top padding.
            tableTransmission.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING + DesignInfo.TABLE_VER_PADING);
            // The right-hand caption and table start two VER_CONTROLS_DISTANCE past the left
            // table's right edge. The call panel uses the same gap.
            labelRecText.Location = new Point(tableTransmission.Right + DesignInfo.VER_CONTROLS_DISTANCE * 2,
                DesignInfo.FORM_HOR_PADING);
            tableReception.Location = new Point(tableTransmission.Right + DesignInfo.VER_CONTROLS_DISTANCE * 2,
                DesignInfo.FORM_HOR_PADING + DesignInfo.TABLE_VER_PADING);

            // The vertical divider runs down the centre of the client area, from the top padding
            // to just above the About panel.
            m_LSX01 = m_LSX02 = (this.ClientRectangle.Width / 2);
            m_LSY01 = (DesignInfo.FORM_HOR_PADING);
            // This bottom equals m_Y41, so the divider meets the line above the About panel.
            m_LSY02 = (this.tableLayoutPanelAbout.Top - DesignInfo.VER_CONTROLS_DISTANCE / 2);

            // The row lines start at each table's left edge and stop LINE_PADDING short of its
            // right edge.
            m_X1_00 = tableTransmission.Left;
            m_X1_01 = tableTransmission.Right - DesignInfo.LINE_PADDING;
            m_X2_00 = tableReception.Left;
            m_X2_01 = tableReception.Right - DesignInfo.LINE_PADDING;

            // For example, with the table top at 398 and a TEXTBOX_HEIGHT of 24, the three lines
            // sit at 422, 446 and 470.
            m_Y1_00 = m_Y1_01 = tableTransmission.Top + DesignInfo.TEXTBOX_HEIGHT;
            m_Y1_10 = m_Y1_11 = tableTransmission.Top + 2 * DesignInfo.TEXTBOX_HEIGHT;
            m_Y1_20 = m_Y1_21 = tableTransmission.Top + 3 * DesignInfo.TEXTBOX_HEIGHT;
            // The reception table gets a fourth line at four text heights, for its loss-rate row.
            m_Y2_00 = m_Y2_01 = tableReception.Top + DesignInfo.TEXTBOX_HEIGHT;
            m_Y2_10 = m_Y2_11 = tableReception.Top + 2 * DesignInfo.TEXTBOX_HEIGHT;
            m_Y2_20 = m_Y2_21 = tableReception.Top + 3 * DesignInfo.TEXTBOX_HEIGHT;
            m_Y2_30 = m_Y2_31 = tableReception.Top + 4 * DesignInfo.TEXTBOX_HEIGHT;

            // The page-one panels get the same column width, and the call panel starts the same
            // gap to the right.
            this.tableLayoutPanelNormalStatus.Width =
            this.tableLayoutPanelActiveStatus.Width = labelsWidth;
            this.tableLayoutPanelNormalStatus.Location = new Point(
                DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            this.tableLayoutPanelActiveStatus.Location = new Point(
                this.tableLayoutPanelNormalStatus.Right + DesignInfo.VER_CONTROLS_DISTANCE * 2, DesignInfo.FORM_HOR_PADING);
            // The column widths are set only for a positive width, so a very small client area
            // never gives a negative width.
            if (labelsWidth > 0)
            {
                // The first column gets FIRST_LABEL_WIDTH less 20 and the second gets labelsWidth
                // less FIRST_LABEL_WIDTH, so together they come to 20 less than labelsWidth. For
                // example, FIRST_LABEL_WIDTH 170 and labelsWidth 364 give 150 and 194.
                this.tableLayoutPanelNormalStatus.ColumnStyles[0].Width =
                this.tableLayoutPanelActiveStatus.ColumnStyles[0].Width = (DesignInfo.FIRST_LABEL_WIDTH - 20);
                this.tableLayoutPanelNormalStatus.ColumnStyles[1].Width =
                this.tableLayoutPanelActiveStatus.ColumnStyles[1].Width = (labelsWidth - DesignInfo.FIRST_LABEL_WIDTH);
            }
            // All line positions are derived from the current layout and used by InfoApp_Paint.
            // They stay 0 until this method runs.
            m_X11 = m_X21 = m_X31 = m_X41 = this.tableLayoutPanelNormalStatus.Left;
            m_X12 = m_X22 = m_X32 = this.tableLayoutPanelNormalStatus.Right - DesignInfo.LINE_PADDING;
            m_X42 = this.tableLayoutPanelActiveStatus.Right;
            // For example, with the panel top at 25, TEXTBOX_HEIGHT 20 and VER_CONTROLS_DISTANCE
            // 10, the three separators sit at 25 + 40 + 5 = 70, 25 + 100 + 35 = 160 and 25 + 140 +
            // 55 = 220.
            m_Y11 = m_Y12 = tableLayoutPanelNormalStatus.Top + 2 * DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE / 2;
            m_Y21 = m_Y22 = tableLayoutPanelNormalStatus.Top + 5 * DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE * 7 / 2;
            m_Y31 = m_Y32 = tableLayoutPanelNormalStatus.Top + 7 * DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE * 11 / 2;
            m_Y41 = m_Y42 = this.tableLayoutPanelAbout.Top - DesignInfo.VER_CONTROLS_DISTANCE / 2;
            m_X51 = m_X52 = (this.ClientRectangle.Width / 2);
            m_Y51 = (DesignInfo.FORM_HOR_PADING);
            // The centre line ends at the same Y as the line above the About panel.
            m_Y52 = m_Y41;
            // The call-panel lines use VER_CONTROLS_GROUPS_DISTANCE. The multiply happens before
            // the divide, so 7 / 4 is not cut to 1. For example, a distance of 20 adds 140 / 4 =
            // 35 to the second line.
            m_X61 = m_X71 = this.tableLayoutPanelActiveStatus.Left;
            m_X62 = m_X72 = this.tableLayoutPanelActiveStatus.Right - DesignInfo.LINE_PADDING;
            m_Y61 = m_Y62 = tableLayoutPanelActiveStatus.Top + 2 * DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
            m_Y71 = m_Y72 = tableLayoutPanelActiveStatus.Top + 4 * DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE * 7 / 4;
            m_X200 = tableLayoutPanelActiveStatus.Left;
            m_X201 = tableLayoutPanelActiveStatus.Right - DesignInfo.LINE_PADDING;
            // This line sits under the sub video codec row, a little below the bottom of the
            // label.
            m_Y200 = m_Y201 = labelSubVideoCodec.Top + DesignInfo.TEXTBOX_HEIGHT * 7 / 4;

            if ((this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2) > 0)
            {
                // The designer makes the About panel's single column absolute, so this width is in
                // pixels and fills the panel between the paddings.
                this.tableLayoutPanelAbout.ColumnStyles[0].Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            }
        }

        /// <summary>
        /// Gathers terminal, network and service data and, outside mode 1, call data into
        /// pTerminalInformation. The codec labels are written directly, and so is the network
        /// environment label through SetNetworkEnvironment. A failed statistics read ends the
        /// method early.
        /// </summary>
        private void GetSourceInfor()
        {
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(className + " Info");
            string[] arr;

            // HD Visual Communication for Windows バージョン
            if (System.Reflection.Assembly.GetExecutingAssembly().GetName().Version != null)
            {
                arr = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');

                // A version with only major and minor parts keeps its full text, such as "1.2".
                if (arr.Length > 2)
                {
                    this.pTerminalInformation.version = arr[0] + '.' + arr[1] + '.' + arr[2];
                }
                else
                {
                    this.pTerminalInformation.version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
            }

            // IP Address
            string strIP = "";
            // The raw result, empty or not, is passed on to the subnet and gateway lookups below.
            strIP = InfoManager.GetOwnerIP();
            if (strIP == "")
            {
                pTerminalInformation.ipaddress = "-";
            }
            else
            {
                pTerminalInformation.ipaddress = strIP;
            }

            // use time limit
            if (GUIDataManager.NetworkStatus == false)
            {
                // With the network down, the service state is not checked at all.
                this.pTerminalInformation.usetimelimit = "-";
            }
            else if (ServiceManager.ServiceRegister == true)
            {
                // The MAC address is filled only when it is empty, and an existing value is never
                // overwritten.
                if (ServiceManager.TsunagaruNet.MacAddress == "")
                {
                    ServiceManager.TsunagaruNet.MacAddress = ServiceManager.MACAddress;
                }
                // ServiceExpired 0 means in use, so the expiry date is shown in GMT. Any other
                // value shows the expired text.
                if (ServiceManager.ServiceExpired == 0)
                {
                    // The formatted date is upper-cased before the " (GMT)" suffix is added.
                    pTerminalInformation.usetimelimit = ServiceManager.ExpiredDate.ToString(GUIDataManager.DateFormat).ToUpper() + " (GMT)";
                }
                else
                {
                    // Every nonzero ServiceExpired value shows the same expired text here. The
                    // connection-number branch below tells 1 and 2 apart.
                    pTerminalInformation.usetimelimit = GUIDataManager.LocalizeManager.GetString("LBL_15_1_NAT_TS_EXPIRED");
                }
            }
            else
            {
                this.pTerminalInformation.usetimelimit = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNREGISTERED_SERVICE");
            }
            // Any exception here is swallowed. Fields assigned before the failure keep their new
            // values, and the rest keep "-".
            try
            {
                // MAC address
                pTerminalInformation.macaddress = ServiceManager.MACAddress;

                // Subnet mask
                pTerminalInformation.subnet = InfoManager.GetSubNetMask(strIP);
                // Only an empty mask is replaced. An empty gateway stays empty, and
                // ShowSourceInfor then leaves that label at its previous text.
                if (pTerminalInformation.subnet == "")
                {
                    pTerminalInformation.subnet = "-";
                }

                // Default gateway
                pTerminalInformation.gateway = InfoManager.GetGateway(strIP);
                // An all-zero gateway means none is set, so a dash is shown.
                if (pTerminalInformation.gateway == "0.0.0.0")
                {
                    pTerminalInformation.gateway = "-";
                }
            }
            catch
            {

            }

            StringBuilder sbEncryption = new StringBuilder(256);
            // The setting is read into a 256-character buffer. Only the exact text "1" counts as
            // on, and anything else, including an empty read, shows off.
            DeviceManager.DataBase_ReadSettingParam("//GUI/Encryption", sbEncryption, 256);
            String strEncryption = sbEncryption.ToString();
            if (strEncryption == "1")
            {
                this.pTerminalInformation.encrypt = GUIDataManager.LocalizeManager.GetString("LBL_COM_ON");
            }
            else
            {
                this.pTerminalInformation.encrypt = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
            }
            // SIP mode fills the connection number, SIP domain and network environment. Direct
            // (IP) mode fills only the static NAT address.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {  // 通常接続時
                // The dash is set first, so a ServiceExpired value other than 0, 1 or 2 still
                // shows "-".
                this.pTerminalInformation.connectnum = "-";
                if (ServiceManager.ServiceRegister == false)
                {// 端末IDが取得されていないサービスの状態
                    pTerminalInformation.connectnum = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNSETTING_TERMINAL_ID");
                }
                else
                {
                    if (ServiceManager.ServiceExpired == 0)
                    {// 端末IDが取得され、かつ利用中の場合表示される。
                        // The terminal ID is shown with a dash after its third character. For
                        // example, "5550100" becomes "555-0100". Insert throws if the ID has fewer
                        // than 3 characters.
                        pTerminalInformation.connectnum = ServiceManager.TerminalID.Insert(3, "-");
                    }
                    else if (ServiceManager.ServiceExpired == 1)
                    {// 端末IDが取得され、かつ利用中でない場合表示される。
                        // Code 1 shows the same text as an unset terminal ID.
                        pTerminalInformation.connectnum = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNSETTING_TERMINAL_ID");
                    }
                    else if (ServiceManager.ServiceExpired == 2)
                    {// サービス登録できない状態の場合
                        pTerminalInformation.connectnum = GUIDataManager.LocalizeManager.GetString("LBL_COM_UNREGISTERED_SERVICE");
                    }
                }
                // sip domain

                pTerminalInformation.sipdomain = ServiceManager.SIPDomain;

                // nat tarvel information
                SetNetworkEnvironment(ServiceManager.NATTravelTest);
            }
            else
            {   // ダイレクト接続時
                try
                {
                    string strWanIP = SettingManager.GetWANIPAddressFromSetting();
                    if (ComManager.IsValidIPAddress(strWanIP))
                    {
                        // The default port is added only to a valid address. Any other setting
                        // text is shown as it is.
                        strWanIP += ":5060";
                    }
                    this.pTerminalInformation.staticnat = strWanIP;
                }
                catch (Exception ex)
                {
                    className =
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                    System.Reflection.MethodBase.GetCurrentMethod().Name;
                    // Failing to read the WAN address shows error 10200. The static NAT field then
                    // keeps "-".
                    GUIEventLogger.Error(className + " Error message " + ex.Message);
                    ErrorManager.ShowError(10200);
                }
            }
            // Mode 1 skips the statistics read, so destination, equipment, rates and resolutions
            // keep their placeholders.
            if (statusdispmode != 1)
            {
                // The pointer starts at zero so the finally block can tell whether the allocation
                // took place.
                IntPtr Staticspoint = (IntPtr)0;
                // A default instance supplies both the size of the buffer and the type for
                // PtrToStructure.
                ComManager.vccStatistics_t vccstatistics = new ComManager.vccStatistics_t();
                try
                {

                    // The buffer is sized to the managed struct and filled by native code, then
                    // copied out. It is freed in finally, so it is released on the early return as
                    // well.
                    Staticspoint = Marshal.AllocCoTaskMem(Marshal.SizeOf(vccstatistics));
                    // 通信統計情報取得
                    lock (ComManager.vccResource)
                    {
                        // SetFrameRateLostRate takes the same lock around its read, so the two
                        // statistics reads in this form never run at the same time.
                        ComManager.VCC_GetStatisticsWrapper(Staticspoint);
                    }

                    vccstatistics = (ComManager.vccStatistics_t)Marshal.PtrToStructure(Staticspoint, vccstatistics.GetType());
                }
                catch
                {
                    // If reading the statistics fails, the whole call-data part is skipped.
                    // Destination, equipment name, rates and resolutions then keep their previous
                    // values, which are "-" after InitializeInfo, and the closing log entry is not
                    // written.
                    return;
                }
                finally
                {
                    if (Staticspoint != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(Staticspoint);
                    }
                }

                // The codec number indexes AudioCodecName, so only values from vcAudioCodecG7221
                // up to vcAudioCodecMax minus 1 are looked up. Anything else shows "UnKnown", and
                // the name table must cover that whole range.
                if (vccstatistics.audio_codec < ComManager.VccAudioMedia.VCC_AMEDIA_G722 || vccstatistics.audio_codec >= ComManager.VccAudioMedia.VCC_AMEDIA_MAX)
                {
                    labelAudioCodecValue.Text = "UnKnown";
                }
                else
                {
                    labelAudioCodecValue.Text = ComManager.AudioCodecName[(int)vccstatistics.audio_codec];
                }

                // The same range rule applies to VideoCodecName, from vcVideoCodecH263 up to
                // vcVideoCodecMax minus 1.
                if (vccstatistics.video_codec < ComManager.VccVideoMedia.VCC_VMEDIA_H264BL || vccstatistics.video_codec >= ComManager.VccVideoMedia.VCC_VMEDIA_MAX)
                {
                    labelVideoCodecValue.Text = "UnKnown";

                }
                else
                {
                    labelVideoCodecValue.Text = ComManager.VideoCodecName[(int)vccstatistics.video_codec];
                }

                // The sub codec label is written only during dual stream. Otherwise it keeps its
                // dash or its last value.
                if (MainHDVC.IsDualStream)
                {
                    if (vccstatistics.video_codec_sub < ComManager.VccVideoMedia.VCC_VMEDIA_H264BL || vccstatistics.video_codec_sub >= ComManager.VccVideoMedia.VCC_VMEDIA_MAX)
                    {
                        labelSubVideoCodecValue.Text = "UnKnown";

                    }
                    else
                    {
                        labelSubVideoCodecValue.Text = ComManager.VideoCodecName[(int)vccstatistics.video_codec_sub];
                    }
                }

                // For an incoming call the calling side is shown. Otherwise the dialled
                // destination is shown.
                if (GUIDataManager.IsCommingCall == false)
                {
                    pTerminalInformation.condest = GUIDataManager.Destination;
                }
                else
                {
                    pTerminalInformation.condest = GUIDataManager.Source;
                }
                // The equipment name is copied as it is, with no empty check.
                pTerminalInformation.equipname = GUIDataManager.Equipment;

                // A zero rate or a 0 x 0 resolution leaves the placeholder in place.
                if (vccstatistics.send_rate != 0)
                {
                    // The raw rate gets the kbps suffix as it is, so 512 becomes "512 kbps".
                    // ShowFrameRateLostRate, reached later through ShowSourceInfor, divides the
                    // same statistic by 1000 and overwrites the label when the result is at least
                    // 1.
                    pTerminalInformation.sendmaxbw = vccstatistics.send_rate.ToString() + " kbps";
                }
                if (vccstatistics.recv_rate != 0)
                {
                    pTerminalInformation.recvmaxbw = vccstatistics.recv_rate.ToString() + " kbps";
                }
                // Sub-stream values are written only while dual stream is on.
                // ReleaseSubStreamInformation puts the placeholders back when it ends.
                if (MainHDVC.IsDualStream)
                {
                    if (vccstatistics.recv_rate_sub != 0)
                    {
                        pTerminalInformation.recvmaxbwsub = vccstatistics.recv_rate_sub.ToString() + " kbps";
                    }
                }

                // One nonzero dimension is enough. For example, 1280 and 720 give "1280 x 720",
                // while 0 and 0 keep "-".
                if ((vccstatistics.send_video_width != 0) || (vccstatistics.send_video_height != 0))
                {
                    pTerminalInformation.transresol = vccstatistics.send_video_width.ToString() + " x " + vccstatistics.send_video_height.ToString();
                }
                if ((vccstatistics.recv_video_width != 0) || (vccstatistics.recv_video_height != 0))
                {
                    pTerminalInformation.receiveresol = vccstatistics.recv_video_width.ToString() + " x " + vccstatistics.recv_video_height.ToString();
                }

                if (MainHDVC.IsDualStream)
                {
                    if ((vccstatistics.recv_video_width_sub != 0) || (vccstatistics.recv_video_height_sub != 0))
                    {
                        pTerminalInformation.receiveresolsub = vccstatistics.recv_video_width_sub.ToString() + " x " + vccstatistics.recv_video_height_sub.ToString();
                    }
                }
            }
            // This closing entry is written only when the method runs to its end.
            className =
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(className + " Info");
        }

        /// <summary>
        /// Writes the localised state straight to the label and copies it into the struct.
        /// ShowSourceInfor later writes the same text back into the label.
        /// </summary>
        public void SetNetworkEnvironment(int status)
        {
            // Codes 1, -1, 0 and -2 map to the localised states. Any other code leaves the label
            // text unchanged, and the field copies whatever the label shows.
            switch (status)
            {
                case 1:
                    this.labelNetEnvValue.Text = GUIDataManager.LocalizeManager.GetString("ITM_10_7_NETWORK_ENV_CONFORMITY");
                    break;
                case -1:
                    this.labelNetEnvValue.Text = GUIDataManager.LocalizeManager.GetString("ITM_10_7_NETWORK_ENV_NONCONFORMITY");
                    break;
                case 0:
                    this.labelNetEnvValue.Text = GUIDataManager.LocalizeManager.GetString("ITM_10_7_NETWORK_ENV_UNINVESTIGATED");
                    break;
                case -2:
                    this.labelNetEnvValue.Text = GUIDataManager.LocalizeManager.GetString("ITM_10_7_NETWORK_ENV_RESTRICTED");
                    break;
                default:
                    break;
            }
            this.pTerminalInformation.netenv = this.labelNetEnvValue.Text;
        }

        /// <summary>
        /// Copies the gathered fields into their labels and skips the empty ones. Outside mode 1 it
        /// then takes a second statistics snapshot through SetFrameRateLostRate.
        /// </summary>
        private void ShowSourceInfor()
        {
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(className + " Info");

            // The version is copied with no empty check. If the assembly version was null, the
            // field still holds "-".
            this.labelVersionValue.Text = this.pTerminalInformation.version;
            // An empty field leaves the label at its current text. Every field must be non-null
            // before this runs, and InitializeInfo guarantees that.
            if (!this.pTerminalInformation.usetimelimit.Equals(""))
            {
                this.labelUseTimeLimitValue.Text = this.pTerminalInformation.usetimelimit;
            }
            if (!this.pTerminalInformation.macaddress.Equals(""))
            {
                this.labelMACAddressValue.Text = this.pTerminalInformation.macaddress;
            }
            if (!this.pTerminalInformation.ipaddress.Equals(""))
            {
                this.labelIPAddressValue.Text = this.pTerminalInformation.ipaddress;
            }
            if (!this.pTerminalInformation.subnet.Equals(""))
            {
                this.labelSubnetMaskValue.Text = this.pTerminalInformation.subnet;
            }
            if (!this.pTerminalInformation.gateway.Equals(""))
            {
                this.labelDefaultGatewayValue.Text = this.pTerminalInformation.gateway;
            }
            // In IP mode the SIP domain row shows the static NAT address, and LoadLocalizeString
            // gives it the matching caption. The rows for network environment and connection
            // number are collapsed in IP mode, so they are not written.
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                // The static NAT text is shown even when empty, unlike the SIP domain below.
                this.labelSipDomainValue.Text = this.pTerminalInformation.staticnat;
            }
            else
            {
                if (!this.pTerminalInformation.sipdomain.Equals(""))
                {
                    this.labelSipDomainValue.Text = this.pTerminalInformation.sipdomain;
                }
                // These two are copied with no empty check.
                this.labelNetEnvValue.Text = this.pTerminalInformation.netenv;
                this.labelConnectNumberValue.Text = this.pTerminalInformation.connectnum;
            }
            this.labelCodeComValue.Text = this.pTerminalInformation.encrypt;
            if (statusdispmode != 1)
            {
                this.labelDestinationValue.Text = this.pTerminalInformation.condest;
                this.labelEquipmentNameValue.Text = this.pTerminalInformation.equipname;
                this.labelRecMainBandValue.Text = this.pTerminalInformation.recvmaxbw;
                this.labelTraBandValue.Text = this.pTerminalInformation.sendmaxbw;
                this.labelTraResolutionValue.Text = this.pTerminalInformation.transresol;
                this.labelRecMainResolutionValue.Text = this.pTerminalInformation.receiveresol;

                // Sub values are copied only during dual stream, the same condition under which
                // GetSourceInfor filled them.
                if (MainHDVC.IsDualStream)
                {
                    this.labelRecSubBandValue.Text = this.pTerminalInformation.recvmaxbwsub;
                    this.labelRecSubResolutionValue.Text = this.pTerminalInformation.receiveresolsub;
                }

                // This reads a second statistics snapshot. Its formatting may replace the band and
                // resolution labels set just above.
                this.SetFrameRateLostRate();
            }
        }

        // Load localized strings of this window
        private void LoadLocalizeString()
        {
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(className + " Info");

            // Label
            labelVersion.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_VER_INFO");
            // Each caption comes from GUIDataManager.LocalizeManager by a fixed key and replaces
            // the designer text.
            labelUseTimeLimit.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_NAT_TS_DISP_EXP_DATE");
            labelMACAddress.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_MAC_ADDR");
            labelIPAddress.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_IP_ADDR");
            labelSubnetMask.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_SUBNET");
            labelDefaultGateway.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_GATEWAY");
            // Only SIP mode gets the SIP domain caption. Every other mode gets the static NAT
            // caption.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                labelSipDomain.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_SIP_DOMAIN");
            }
            else
            {
                labelSipDomain.Text = GUIDataManager.LocalizeManager.GetString("LBL_10_7_STATIC_NAT_ADDR");
            }
            // These captions are set in every mode, even when SetupMainLayout collapses their
            // rows.
            labelNetEnv.Text = GUIDataManager.LocalizeManager.GetString("LBL_10_7_NETWORK_ENV");
            labelConnectNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            labelCodeCom.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_CRYPT_STAT");

            labelAudioCodec.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_AUDIO_CODEC");
            labelVideoCodec.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_VIDEO_CODEC_MAIN");
            labelSubVideoCodec.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_VIDEO_CODEC_SUB");
            labelDualStream.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_DUAL_STREAM_INFO");
            labelMediationBand.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_MEDIATION_BAND");

            labelDestination.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_DEST");
            labelEquipmentName.Text = GUIDataManager.LocalizeManager.GetString("LBL_8_3_DEV_NAME");
            labelAppName.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_HDVCMW");
            labelGARVAROCopyright.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_COPYRIGHT_GARVARO");
            labelMSCopyright.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_COPYRIGHT_MS");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");

            labelTransText.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_TRANSMISSION");
            labelTraMain.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_MAIN");
            labelTraBand.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_RATE");
            labelTraResolution.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_RESOLUTION");
            labelTraFrameRate.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_V_FRATE");

            labelRecText.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_RECEPTION");
            // The main and sub captions use the same keys on both tables.
            labelRecMain.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_MAIN");
            labelRecSub.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_SUB");
            labelRecBand.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_RATE");
            labelRecResolution.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_RESOLUTION");
            labelRecFrameRate.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_V_FRATE");
            labelRecLossRate.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_LOSS_RATE");

            // buttonNextPage_MouseUp swaps this text with the previous-page text on each click.
            buttonNextPage.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT_PAGE");

            //Set Font
            GUIHelper.SetFont(this);
        }
        #endregion

        #region Delegate for some events
        /// <summary>
        /// Runs when the form is first loaded. All data is read once here, and afterwards only the
        /// statistics labels are refreshed.
        /// </summary>
        private void InfoApp_Load(object sender, EventArgs e)
        {
            string className =
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
            System.Reflection.MethodBase.GetCurrentMethod().Name;

            GUIEventLogger.Info(className + " Info");
            // This is reported by getActiveState and cleared when the Back button closes the form.
            this.isActived = true;

            // Only connected modes poll statistics.
            if (statusdispmode != 1)
            {
                // The timer starts before the first read, so its first tick comes about three
                // seconds later. In mode 1 m_updateTimer stays null.
                SetupUpdateTimer();
            }

            // Values are gathered into pTerminalInformation first, then copied to the labels.
            GetSourceInfor();

            // This runs after GetSourceInfor because it only copies what that method stored.
            ShowSourceInfor();
        }

        private void InfoApp_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Gets active state value of window
        /// </summary>
        public bool getActiveState()
        {
            return this.isActived;
        }

        public void setToFront()
        {
        }

        private void InfoApp_LocationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resizes table layout when resize form
        /// </summary>
        private void InfoApp_Resize(object sender, EventArgs e)
        {
            // The layout and the line coordinates follow the new client size.
            this.SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// Releases resource when closed
        /// </summary>
        private void InfoApp_FormClosed(object sender, FormClosedEventArgs e)
        {
            // GUIDataManager.ShowInfo is cleared on every close, whatever caused the close.
            GUIDataManager.ShowInfo = false;
            if (this.statusdispmode != 1)
            {
                // The timer exists only when statistics mode started it. The same condition keeps
                // this from touching a null timer.
                this.m_updateTimer.Stop();
            }
        }

        private void InfoApp_MinimumSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws the separator lines of the form
        /// </summary>
        private void InfoApp_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Pen aPen = new System.Drawing.Pen( System.Drawing.Color.White );
            // Page one draws the status separators, and page two draws the row lines of the two
            // statistics tables.
            if (this.changeNameNextButton == false)
            {
                // The first two status-panel separators are drawn on page one in every mode.
                e.Graphics.DrawLine(aPen, m_X11, m_Y11, m_X12, m_Y12);
                e.Graphics.DrawLine(aPen, m_X21, m_Y21, m_X22, m_Y22);
                if (this.isConnected == true)
                {
                    // These are the two call-panel separators and the line under the sub video
                    // codec row.
                    e.Graphics.DrawLine(aPen, m_X61, m_Y61, m_X62, m_Y62);
                    e.Graphics.DrawLine(aPen, m_X71, m_Y71, m_X72, m_Y72);
                    e.Graphics.DrawLine(aPen, m_X200, m_Y200, m_X201, m_Y201);
                }
                // The third separator belongs to the rows that are collapsed in IP mode, so it is
                // drawn only in SIP mode.
                if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                {
                    e.Graphics.DrawLine(aPen, m_X31, m_Y31, m_X32, m_Y32);
                }
            }
            else
            {
                // The three transmission lines share the X ends m_X1_00 and m_X1_01, and the four
                // reception lines share m_X2_00 and m_X2_01.
                e.Graphics.DrawLine(aPen, m_X1_00, m_Y1_00, m_X1_01, m_Y1_01);
                e.Graphics.DrawLine(aPen, m_X1_00, m_Y1_10, m_X1_01, m_Y1_11);
                e.Graphics.DrawLine(aPen, m_X1_00, m_Y1_20, m_X1_01, m_Y1_21);
                e.Graphics.DrawLine(aPen, m_X2_00, m_Y2_00, m_X2_01, m_Y2_01);
                e.Graphics.DrawLine(aPen, m_X2_00, m_Y2_10, m_X2_01, m_Y2_11);
                e.Graphics.DrawLine(aPen, m_X2_00, m_Y2_20, m_X2_01, m_Y2_21);
                e.Graphics.DrawLine(aPen, m_X2_00, m_Y2_30, m_X2_01, m_Y2_31);

            }

            // The centre divider separates the call panel, which exists only when connected.
            if (this.isConnected == true)
            {
                e.Graphics.DrawLine(aPen,
                               m_LSX01, m_LSY01,
                               m_LSX02, m_LSY02);
            }

            // The line above the About panel is drawn on both pages and in every mode.
            e.Graphics.DrawLine(aPen, m_X41, m_Y41, m_X42, m_Y42);

            // A new pen is created on every paint, so it is released here each time to avoid
            // holding a GDI handle.
            aPen.Dispose();
        }

        /// <summary>
        /// Initializes timer object
        /// </summary>
        private void SetupUpdateTimer()
        {
            // Each tick calls UpdateTimer_Tick, which reads a fresh statistics snapshot.
            this.m_updateTimer = new System.Windows.Forms.Timer();
            this.m_updateTimer.Tick += new EventHandler(UpdateTimer_Tick);
            // A Windows Forms timer ticks on the UI thread, so the tick handler can set label text
            // directly.
            this.m_updateTimer.Interval = 3000; // 3000ms
            // Started here and stopped only in InfoApp_FormClosed.
            this.m_updateTimer.Start();
        }

        /// <summary>
        /// Sets FrameRateLostRate
        /// </summary>
        private void SetFrameRateLostRate()
        {
            IntPtr Staticspoint = (IntPtr)0;
            // 通信統計情報取得
            ComManager.vccStatistics_t vccstatistics = new ComManager.vccStatistics_t();
            try
            {

                Staticspoint = Marshal.AllocCoTaskMem(Marshal.SizeOf(vccstatistics));
                // 通信統計情報取得
                lock (ComManager.vccResource)
                {
                    ComManager.VCC_GetStatisticsWrapper(Staticspoint);
                }
                vccstatistics = (ComManager.vccStatistics_t)Marshal.PtrToStructure(Staticspoint, vccstatistics.GetType());
            }
            catch
            {
                // If reading fails, every label on this tick keeps its last text. The next timer
                // tick tries again.
                return;
            }
            finally
            {
                if (Staticspoint != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(Staticspoint);
                }
            }
            // The snapshot is passed by value. ShowFrameRateLostRate writes the labels directly,
            // and pTerminalInformation is not updated.
            ShowFrameRateLostRate(vccstatistics);

            // The dual stream state is refreshed on every tick, not only when the form loads.
            labelDualStreamValue.Text = MainHDVC.IsDualStream ? GUIDataManager.LocalizeManager.GetString("LBL_COM_ON") : GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
            if (MainHDVC.MaxMediationBandwidth >= 1000)
            {
                // The mediation bandwidth is in kbps. At 1000 and above it is shown in Mbps,
                // rounded to one decimal by Math.Round on a decimal, which rounds halves to even.
                // For example, 1536 becomes 1.5 and 1250 becomes 1.2.
                System.Decimal mediationBandFloat = System.Math.Round(((decimal)MainHDVC.MaxMediationBandwidth / 1000), 1);
                // A whole result prints with no decimal point. For example, 2000 / 1000 gives "2",
                // so ".0" is added and the label shows "2.0 Mbps".
                if (mediationBandFloat.ToString().IndexOf('.') == -1)
                {
                    labelMediationBandValue.Text = mediationBandFloat.ToString() + ".0 Mbps";
                }
                else
                {
                    labelMediationBandValue.Text = mediationBandFloat.ToString() + " Mbps";
                }
            }
            else if (MainHDVC.MaxMediationBandwidth == 0)
            {
                // A zero bandwidth shows the placeholder.
                labelMediationBandValue.Text = "- kbps";
            }
            else
            {
                // Any other value, such as 512, is shown in kbps as it is, giving "512 kbps".
                labelMediationBandValue.Text = MainHDVC.MaxMediationBandwidth.ToString() + " kbps";
            }
        }

        /// <summary>
        /// Formats one statistics snapshot straight into the page-two labels and the call-panel
        /// labels. Zero values mostly leave the previous text in place, so a label keeps its last
        /// nonzero value across ticks.
        /// </summary>
        public void ShowFrameRateLostRate(ComManager.vccStatistics_t stat_data)
        {
            #region Frame-resolution
            if ((stat_data.send_video_width != 0) || (stat_data.send_video_height != 0))
            {
                labelTraResolutionValue.Text = stat_data.send_video_width.ToString() + " x " + stat_data.send_video_height.ToString();
            }

            if ((stat_data.recv_video_width != 0) || (stat_data.recv_video_height != 0))
            {
                labelRecMainResolutionValue.Text = stat_data.recv_video_width.ToString() + " x " + stat_data.recv_video_height.ToString();
            }
            // Sub-stream resolution and codec are written only during dual stream, and the same
            // range rules apply.
            if (MainHDVC.IsDualStream)
            {
                if ((stat_data.recv_video_width_sub != 0) || (stat_data.recv_video_height_sub != 0))
                {
                    labelRecSubResolutionValue.Text = stat_data.recv_video_width_sub.ToString() + " x " + stat_data.recv_video_height_sub.ToString();
                }
            }

            // The codec lookups use the same range checks as GetSourceInfor and are repeated on
            // every tick.
            if (stat_data.audio_codec < ComManager.VccAudioMedia.VCC_AMEDIA_G722 || stat_data.audio_codec >= ComManager.VccAudioMedia.VCC_AMEDIA_MAX)
            {
                labelAudioCodecValue.Text = "UnKnown";
            }
            else
            {
                labelAudioCodecValue.Text = ComManager.AudioCodecName[(int)stat_data.audio_codec];
            }

            if (stat_data.video_codec < ComManager.VccVideoMedia.VCC_VMEDIA_H264BL || stat_data.video_codec >= ComManager.VccVideoMedia.VCC_VMEDIA_MAX)
            {
                labelVideoCodecValue.Text = "UnKnown";
            }
            else
            {
                labelVideoCodecValue.Text = ComManager.VideoCodecName[(int)stat_data.video_codec];
            }
            if (MainHDVC.IsDualStream)
            {
                if (stat_data.video_codec_sub < ComManager.VccVideoMedia.VCC_VMEDIA_H264BL || stat_data.video_codec_sub >= ComManager.VccVideoMedia.VCC_VMEDIA_MAX)
                {
                    labelSubVideoCodecValue.Text = "UnKnown";
                }
                else
                {
                    labelSubVideoCodecValue.Text = ComManager.VideoCodecName[(int)stat_data.video_codec_sub];
                }
            }
            #endregion Frame-resolution

            #region Frame-loss
            // These counts feed both the loss rate and the "- fps" check at the end of this
            // method.
            int lossCnt = (int)stat_data.recv_loss_cnt;
            int receiveCnt = (int)stat_data.recv_paket_cnt;
            int lossCntSub = (int)stat_data.recv_loss_cnt_sub;
            int receiveCntSub = (int)stat_data.recv_packet_cnt_sub;

            // The whole message is passed as the native format argument, so it must not contain a
            // '%' character.
            DataBaseLog_Printf("[GUI] loss cnt : " + lossCnt);
            DataBaseLog_Printf("[GUI] recv paket : " + receiveCnt);
            if (MainHDVC.IsDualStream)
            {
                DataBaseLog_Printf("[GUI] loss cnt sub : " + lossCntSub);
                DataBaseLog_Printf("[GUI] recv paket sub : " + receiveCntSub);
            }
            // With no packets received, no rate can be shown, so the dash is used even if losses
            // were counted. With packets but no losses, "0.0 %" is shown without doing the
            // division.
            if (receiveCnt == 0)
            {
                labelRecMainLossRateValue.Text = "- %";
            }
            else if (lossCnt == 0)
            {
                labelRecMainLossRateValue.Text = "0.0 %";
            }
            else
            {
                // Loss is taken over all expected packets, lost plus received, as a percentage.
                // For example, 1 lost and 399 received gives 100 / 400 = 0.25 %.
                double lostRate = lossCnt * 100.0 / (receiveCnt + lossCnt);
                // The unrounded rate is also written to the native log.
                DataBaseLog_Printf("[GUI] lostRate : " + lostRate);
                // This rounds up to one decimal, so any nonzero loss shows at least 0.1. For
                // example, 0.25 becomes ceil(2.5) / 10 = 0.3, and 1 lost in 9,999 received becomes
                // 0.01, which shows as 0.1.
                double lr_1frac = (Math.Ceiling(lostRate * 10) / 10);
                DataBaseLog_Printf("[GUI] lr_1frac : " + lr_1frac);
                // This is the tenths digit of the rounded rate. It is zero when the rate is a
                // whole number. For example, 2 lost and 98 received gives 2.0, so the fraction is
                // 0.
                int fraction = (int)((lr_1frac - (int)lr_1frac) * 10);
                DataBaseLog_Printf("[GUI] fraction : " + fraction);
                // A whole-number double prints with no decimals ("2"), so ".0" is added by hand to
                // keep every value at one decimal.
                if (fraction == 0)
                {
                    int fps_round = ((int)lr_1frac);
                    DataBaseLog_Printf("[GUI] fps_round : " + fps_round);
                    if (fps_round > 0)
                    {
                        // For example, 2.0 is shown as "2.0 %".
                        labelRecMainLossRateValue.Text = fps_round.ToString() + ".0 %";
                    }
                    else
                    {
                        // A whole-number rate of 0 shows "0.0 %".
                        labelRecMainLossRateValue.Text = "0.0 %";
                    }
                }
                else if (lr_1frac > 0.0)
                {
                    // A rate with a tenths digit already prints with one decimal. For example, 0.3
                    // is shown as "0.3 %".
                    labelRecMainLossRateValue.Text = lr_1frac.ToString() + " %";
                }
                else
                {
                    labelRecMainLossRateValue.Text = "0.0 %";
                }
                string className =
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                    System.Reflection.MethodBase.GetCurrentMethod().Name;
                // The resulting text goes to GUIEventLogger only on this division path.
                GUIEventLogger.Info(className + " labelRecMainLossRateValue = " + labelRecMainLossRateValue.Text);
            }

            if (MainHDVC.IsDualStream)
            {
                // The sub stream follows the same rules as the main stream: a dash with no
                // packets, "0.0 %" with no losses, and otherwise the rounded-up rate with one
                // decimal.
                if (receiveCntSub == 0)
                {
                    labelRecSubLossRateValue.Text = "- %";
                }
                else if (lossCntSub == 0)
                {
                    labelRecSubLossRateValue.Text = "0.0 %";
                }
                else
                {
                    // For example, 3 lost and 97 received give 300 / 100 = 3.0. Rounding up leaves
                    // 3.0, so the label shows "3.0 %".
                    double lostRateSub = lossCntSub * 100.0 / (receiveCntSub + lossCntSub);
                    DataBaseLog_Printf("[GUI] lostRate sub : " + lostRateSub);
                    double lr_1fracSub = (Math.Ceiling(lostRateSub * 10) / 10);
                    DataBaseLog_Printf("[GUI] lr_1frac sub : " + lr_1fracSub);
                    int fractionSub = (int)((lr_1fracSub - (int)lr_1fracSub) * 10);
                    DataBaseLog_Printf("[GUI] fraction sub : " + fractionSub);
                    if (fractionSub == 0)
                    {
                        int fps_roundSub = ((int)lr_1fracSub);
                        DataBaseLog_Printf("[GUI] fps_round sub : " + fps_roundSub);
                        if (fps_roundSub > 0)
                        {
                            labelRecSubLossRateValue.Text = fps_roundSub.ToString() + ".0 %";
                        }
                        else
                        {
                            labelRecSubLossRateValue.Text = "0.0 %";
                        }
                    }
                    else if (lr_1fracSub > 0.0)
                    {
                        labelRecSubLossRateValue.Text = lr_1fracSub.ToString() + " %";
                    }
                    else
                    {
                        labelRecSubLossRateValue.Text = "0.0 %";
                    }
                    string className =
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                        System.Reflection.MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Info(className + " labelRecSubLossRateValue = " + labelRecSubLossRateValue.Text);
                }
            }
            #endregion // Frame-loss

            #region Frame-rate
            // This path treats the rate as bits per second. From 1,000,000 upward it shows Mbps
            // with one truncated decimal. For example, 1,536,000 gives 1536 k and 1 M, so 536 /
            // 100 = 5 and the label shows "1.5 Mbps". A value of 1,599,000 also shows "1.5".
            uint KiroBitFullCount = stat_data.send_rate / 1000;
            uint RestbitCount = stat_data.send_rate - (KiroBitFullCount * 1000);
            uint MegaBitFullCount = KiroBitFullCount / 1000;
            if (MegaBitFullCount != 0)
            {
                // The leftover is recomputed in kbps, so the tenth comes from the kilobit
                // remainder and not from the bit remainder on the line above.
                RestbitCount = KiroBitFullCount - (MegaBitFullCount * 1000);
                RestbitCount = RestbitCount / 100;
                labelTraBandValue.Text = MegaBitFullCount.ToString() + "." + RestbitCount.ToString() + " Mbps";
            }
            else if (KiroBitFullCount != 0)
            {
                // Below one megabit the whole kilobits are shown, so 512,000 gives "512 kbps".
                // Under 1000 both counts are zero and the label keeps its text.
                labelTraBandValue.Text = KiroBitFullCount.ToString() + " kbps";
            }

            // The receive rate reuses the same variables and steps as the send rate.
            KiroBitFullCount = stat_data.recv_rate / 1000;
            RestbitCount = stat_data.recv_rate - (KiroBitFullCount * 1000);
            MegaBitFullCount = KiroBitFullCount / 1000;
            if (MegaBitFullCount != 0)
            {
                RestbitCount = KiroBitFullCount - (MegaBitFullCount * 1000);
                RestbitCount = RestbitCount / 100;
                labelRecMainBandValue.Text = MegaBitFullCount.ToString() + "." + RestbitCount.ToString() + " Mbps";
            }
            else if (KiroBitFullCount != 0)
            {
                labelRecMainBandValue.Text = KiroBitFullCount.ToString() + " kbps";
            }

            // The sub-stream band uses the same bit, kbps and Mbps formatting as the main stream.
            if (MainHDVC.IsDualStream)
            {
                uint KiroBitFullCountSub = stat_data.recv_rate_sub / 1000;
                uint RestbitCountSub = stat_data.recv_rate_sub - (KiroBitFullCountSub * 1000);
                uint MegaBitFullCountSub = KiroBitFullCountSub / 1000;
                if (MegaBitFullCountSub != 0)
                {
                    RestbitCountSub = KiroBitFullCountSub - (MegaBitFullCountSub * 1000);
                    RestbitCountSub = RestbitCountSub / 100;
                    labelRecSubBandValue.Text = MegaBitFullCountSub.ToString() + "." + RestbitCountSub.ToString() + " Mbps";
                }
                else if (KiroBitFullCountSub != 0)
                {
                    labelRecSubBandValue.Text = KiroBitFullCountSub.ToString() + " kbps";
                }

            }

            // 送信フレームレート
            KiroBitFullCount = stat_data.send_video_fps / 10;
            RestbitCount = stat_data.send_video_fps - (KiroBitFullCount * 10);
            if (KiroBitFullCount != 0 || RestbitCount != 0)
            {
                labelTraFrameRateValue.Text = KiroBitFullCount.ToString() + "." + RestbitCount.ToString() + " fps";
            }

            KiroBitFullCount = stat_data.recv_video_fps / 10;
            RestbitCount = stat_data.recv_video_fps - (KiroBitFullCount * 10);
            if (KiroBitFullCount != 0 || RestbitCount != 0)
            {
                labelRecMainFrameRateValue.Text = KiroBitFullCount.ToString() + "." + RestbitCount.ToString() + " fps";
            }
            if (MainHDVC.IsDualStream)
            {
                uint KiroBitFullCountSub = stat_data.recv_video_fps_sub / 10;
                uint RestbitCountSub = stat_data.recv_video_fps_sub - (KiroBitFullCountSub * 10);
                if (KiroBitFullCountSub != 0 || RestbitCountSub != 0)
                {
                    labelRecSubFrameRateValue.Text = KiroBitFullCountSub.ToString() + "." + RestbitCountSub.ToString() + " fps";
                }
            }

            // This must run after the frame rate labels are written. With no received packets it
            // replaces any rate with a dash, so a stale rate does not stay on screen.
            receiveCnt = (int)stat_data.recv_paket_cnt;
            if (receiveCnt == 0)
            {
                labelRecMainFrameRateValue.Text = "- fps";
            }
            if (MainHDVC.IsDualStream)
            {
                receiveCntSub = (int)stat_data.recv_packet_cnt_sub;
                if (receiveCntSub == 0)
                {
                    labelRecSubFrameRateValue.Text = "- fps";
                }
            }
            #endregion // Frame-rate
        }

        /// <summary>
        /// Calls by Timer periodically
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // Each tick refreshes only the statistics labels, the dual stream state and the
            // mediation band. Terminal and network values stay as they were read at Load.
            this.SetFrameRateLostRate();
        }
        /// <summary>
        /// Determines Focus
        /// </summary>
        private void mainHDVCFocus(object sender, MouseEventArgs e)
        {
            // The owner must be the MainHDVC form. Any other owner fails the cast.
            MainHDVC mainHdvc = (MainHDVC)this.Owner;
            // The designer registers this on the form, the status, call and About panels and many
            // of their labels. A press of any mouse button there gives focus back to the main
            // window.
            mainHdvc.Focus();
        }

        /// <summary>
        /// Buttons that move to the menu screen
        /// </summary>
        private void buttonBack_MouseDown(object sender, MouseEventArgs e)
        {
            // A null argument is treated as a left click, so the handler can be called directly in
            // code.
            if ((e == null) || (e.Button == MouseButtons.Left))
            {
                // A left press on Back first gives focus to the main window. The form closes on
                // release.
                MainHDVC mainHdvc = (MainHDVC)this.Owner;
                mainHdvc.Focus();
            }
        }

        private void buttonBack_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e == null) || (e.Button == MouseButtons.Left))
            {
                string className =
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Info(className + " Info");

                // The main screen state is restored before the owner re-enables its buttons and
                // this form closes.
                GUIDataManager.MainGUIStatus = GUIDataManager.PreviousMainGUIStatus;

                MainHDVC mainHdvc = (MainHDVC)this.Owner;
                // The owner's info buttons are re-enabled before this form closes.
                mainHdvc.SetInfoAppButtons(true);
                this.Close();
                // The flag is cleared after Close returns.
                this.isActived = false;
            }
        }

        private void buttonNextPage_MouseUp(object sender, MouseEventArgs e)
        {
            // Each click flips between the two pages. The flag also tells Paint which set of
            // separator lines to draw.
            this.changeNameNextButton = !this.changeNameNextButton;
            if (this.changeNameNextButton)
            {
                // On page two the button offers the previous page, and the tables replace the
                // status panels.
                this.buttonNextPage.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_PREVIOUS_PAGE");
                this.SetupMainLayout2(statusdispmode);

            }
            else
            {
                // The flag is set only for this call, so SetupMainLayout keeps the current
                // positions of the buttons and the About panel.
                isFromNexButton = true;
                // Back on page one, the button offers the next page again.
                this.buttonNextPage.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT_PAGE");
                this.SetupMainLayout(statusdispmode);
                isFromNexButton = false;
            }
        }

        /// <summary>
        /// Moves tableLayoutPanelAbout and the buttons vertically.
        /// </summary>
        /// <param name="value">Vertical offset.</param>
        public void UpdateLocationAbout(int value)
        {
            // This moves the About panel and both buttons by the same vertical offset, so they
            // stay aligned with each other.
            this.tableLayoutPanelAbout.Location = new System.Drawing.Point(
                this.tableLayoutPanelAbout.Location.X,
                this.tableLayoutPanelAbout.Location.Y + value);
            // For example, an offset of 30 moves Back from y 623 to 653. A negative offset moves
            // all three controls up.
            this.buttonBack.Location = new System.Drawing.Point(
                this.buttonBack.Location.X,
                this.buttonBack.Location.Y + value);
            this.buttonNextPage.Location = new System.Drawing.Point(
                this.buttonNextPage.Location.X,
                this.buttonNextPage.Location.Y + value);
        }

        /// <summary>
        /// Temporarily sets the anchor property of some components.
        /// </summary>
        public void SetTempAnchor()
        {
            // Top-left anchors keep the three controls still while the form is resized.
            // SetDefaultAnchor pins them to the bottom again.
            this.tableLayoutPanelAbout.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.buttonBack.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.buttonNextPage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        }

        /// <summary>
        /// Restores the anchor property of some components to default.
        /// </summary>
        public void SetDefaultAnchor()
        {
            // These are the anchors set in the designer: the About panel to the bottom, left and
            // right, and both buttons to the bottom right.
            this.tableLayoutPanelAbout.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNextPage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        }
        #endregion

        #region Dispose()
        /// <summary>
        /// The designer container is disposed only when disposing is true, that is, on a Dispose
        /// call rather than from a finalizer. The Form base then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and places every control. SetupMainLayout indexes rows 0 to 18 of the status
        /// panel and rows 0 to 6 of the call panel, and its sizing assumes the labels sit on even
        /// rows, so the row counts and positions set here must stay in step with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelNormalStatus = new System.Windows.Forms.TableLayoutPanel();
            this.labelCodeComValue = new System.Windows.Forms.Label();
            this.labelConnectNumberValue = new System.Windows.Forms.Label();
            this.labelCodeCom = new System.Windows.Forms.Label();
            this.labelConnectNumber = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelUseTimeLimit = new System.Windows.Forms.Label();
            this.labelMACAddress = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.labelSubnetMask = new System.Windows.Forms.Label();
            this.labelDefaultGateway = new System.Windows.Forms.Label();
            this.labelSipDomain = new System.Windows.Forms.Label();
            this.labelNetEnv = new System.Windows.Forms.Label();
            this.labelVersionValue = new System.Windows.Forms.Label();
            this.labelUseTimeLimitValue = new System.Windows.Forms.Label();
            this.labelMACAddressValue = new System.Windows.Forms.Label();
            this.labelIPAddressValue = new System.Windows.Forms.Label();
            this.labelSubnetMaskValue = new System.Windows.Forms.Label();
            this.labelDefaultGatewayValue = new System.Windows.Forms.Label();
            this.labelSipDomainValue = new System.Windows.Forms.Label();
            this.labelNetEnvValue = new System.Windows.Forms.Label();
            this.tableLayoutPanelActiveStatus = new System.Windows.Forms.TableLayoutPanel();
            this.labelDestination = new System.Windows.Forms.Label();
            this.labelEquipmentName = new System.Windows.Forms.Label();
            this.labelDestinationValue = new System.Windows.Forms.Label();
            this.labelEquipmentNameValue = new System.Windows.Forms.Label();
            this.labelDualStream = new System.Windows.Forms.Label();
            this.labelDualStreamValue = new System.Windows.Forms.Label();
            this.labelAudioCodec = new System.Windows.Forms.Label();
            this.labelAudioCodecValue = new System.Windows.Forms.Label();
            this.labelVideoCodec = new System.Windows.Forms.Label();
            this.labelVideoCodecValue = new System.Windows.Forms.Label();
            this.labelSubVideoCodec = new System.Windows.Forms.Label();
            this.labelSubVideoCodecValue = new System.Windows.Forms.Label();
            this.labelMediationBand = new System.Windows.Forms.Label();
            this.labelMediationBandValue = new System.Windows.Forms.Label();
            this.tableLayoutPanelAbout = new System.Windows.Forms.TableLayoutPanel();
            this.labelG7221 = new System.Windows.Forms.Label();
            this.labelMSCopyright = new System.Windows.Forms.Label();
            this.labelGARVAROCopyright = new System.Windows.Forms.Label();
            this.labelAppName = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.labelConnectStagingServer = new System.Windows.Forms.Label();
            this.buttonNextPage = new System.Windows.Forms.Button();
            this.tableTransmission = new System.Windows.Forms.TableLayoutPanel();
            this.labelTraBand = new System.Windows.Forms.Label();
            this.labelTraBandValue = new System.Windows.Forms.Label();
            this.labelTraResolution = new System.Windows.Forms.Label();
            this.labelTraResolutionValue = new System.Windows.Forms.Label();
            this.labelTraFrameRate = new System.Windows.Forms.Label();
            this.labelTraFrameRateValue = new System.Windows.Forms.Label();
            this.labelTraMain = new System.Windows.Forms.Label();
            this.labelTransText = new System.Windows.Forms.Label();
            this.labelRecText = new System.Windows.Forms.Label();
            this.tableReception = new System.Windows.Forms.TableLayoutPanel();
            this.labelRecMain = new System.Windows.Forms.Label();
            this.labelRecSub = new System.Windows.Forms.Label();
            this.labelRecBand = new System.Windows.Forms.Label();
            this.labelRecMainBandValue = new System.Windows.Forms.Label();
            this.labelRecSubBandValue = new System.Windows.Forms.Label();
            this.labelRecResolution = new System.Windows.Forms.Label();
            this.labelRecMainResolutionValue = new System.Windows.Forms.Label();
            this.labelRecSubResolutionValue = new System.Windows.Forms.Label();
            this.labelRecFrameRate = new System.Windows.Forms.Label();
            this.labelRecMainFrameRateValue = new System.Windows.Forms.Label();
            this.labelRecSubFrameRateValue = new System.Windows.Forms.Label();
            this.labelRecLossRate = new System.Windows.Forms.Label();
            this.labelRecMainLossRateValue = new System.Windows.Forms.Label();
            this.labelRecSubLossRateValue = new System.Windows.Forms.Label();
            this.tableLayoutPanelNormalStatus.SuspendLayout();
            this.tableLayoutPanelActiveStatus.SuspendLayout();
            this.tableLayoutPanelAbout.SuspendLayout();
            this.tableTransmission.SuspendLayout();
            this.tableReception.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelNormalStatus
            // 
            this.tableLayoutPanelNormalStatus.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelNormalStatus.ColumnCount = 2;
            this.tableLayoutPanelNormalStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.29412F));
            this.tableLayoutPanelNormalStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.70588F));
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelCodeComValue, 1, 18);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelConnectNumberValue, 1, 16);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelCodeCom, 0, 18);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelConnectNumber, 0, 16);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelVersion, 0, 0);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelUseTimeLimit, 0, 2);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelMACAddress, 0, 4);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelIPAddress, 0, 6);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelSubnetMask, 0, 8);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelDefaultGateway, 0, 10);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelSipDomain, 0, 12);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelNetEnv, 0, 14);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelVersionValue, 1, 0);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelUseTimeLimitValue, 1, 2);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelMACAddressValue, 1, 4);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelIPAddressValue, 1, 6);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelSubnetMaskValue, 1, 8);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelDefaultGatewayValue, 1, 10);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelSipDomainValue, 1, 12);
            this.tableLayoutPanelNormalStatus.Controls.Add(this.labelNetEnvValue, 1, 14);
            this.tableLayoutPanelNormalStatus.ForeColor = System.Drawing.Color.White;
            this.tableLayoutPanelNormalStatus.Location = new System.Drawing.Point(16, 25);
            this.tableLayoutPanelNormalStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelNormalStatus.Name = "tableLayoutPanelNormalStatus";
            this.tableLayoutPanelNormalStatus.RowCount = 19;
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelNormalStatus.Size = new System.Drawing.Size(340, 293);
            this.tableLayoutPanelNormalStatus.TabIndex = 0;
            this.tableLayoutPanelNormalStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelCodeComValue
            // 
            this.labelCodeComValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCodeComValue.Location = new System.Drawing.Point(171, 269);
            this.labelCodeComValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelCodeComValue.Name = "labelCodeComValue";
            this.labelCodeComValue.Size = new System.Drawing.Size(169, 24);
            this.labelCodeComValue.TabIndex = 10;
            this.labelCodeComValue.Text = "On";
            this.labelCodeComValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelConnectNumberValue
            // 
            this.labelConnectNumberValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConnectNumberValue.Location = new System.Drawing.Point(171, 239);
            this.labelConnectNumberValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelConnectNumberValue.Name = "labelConnectNumberValue";
            this.labelConnectNumberValue.Size = new System.Drawing.Size(169, 20);
            this.labelConnectNumberValue.TabIndex = 10;
            this.labelConnectNumberValue.Text = "555-0100";
            this.labelConnectNumberValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelCodeCom
            // 
            this.labelCodeCom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCodeCom.Location = new System.Drawing.Point(0, 269);
            this.labelCodeCom.Margin = new System.Windows.Forms.Padding(0);
            this.labelCodeCom.Name = "labelCodeCom";
            this.labelCodeCom.Size = new System.Drawing.Size(171, 24);
            this.labelCodeCom.TabIndex = 9;
            this.labelCodeCom.Text = "Code Communication";
            this.labelCodeCom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelConnectNumber
            // 
            this.labelConnectNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConnectNumber.Location = new System.Drawing.Point(0, 239);
            this.labelConnectNumber.Margin = new System.Windows.Forms.Padding(0);
            this.labelConnectNumber.Name = "labelConnectNumber";
            this.labelConnectNumber.Size = new System.Drawing.Size(171, 20);
            this.labelConnectNumber.TabIndex = 9;
            this.labelConnectNumber.Text = "Connect Number";
            this.labelConnectNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelVersion
            // 
            this.labelVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVersion.Location = new System.Drawing.Point(0, 0);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(171, 20);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Product version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVersion.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelUseTimeLimit
            // 
            this.labelUseTimeLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUseTimeLimit.Location = new System.Drawing.Point(0, 30);
            this.labelUseTimeLimit.Margin = new System.Windows.Forms.Padding(0);
            this.labelUseTimeLimit.Name = "labelUseTimeLimit";
            this.labelUseTimeLimit.Size = new System.Drawing.Size(171, 20);
            this.labelUseTimeLimit.TabIndex = 1;
            this.labelUseTimeLimit.Text = "Use time limit";
            this.labelUseTimeLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelUseTimeLimit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelMACAddress
            // 
            this.labelMACAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMACAddress.Location = new System.Drawing.Point(0, 60);
            this.labelMACAddress.Margin = new System.Windows.Forms.Padding(0);
            this.labelMACAddress.Name = "labelMACAddress";
            this.labelMACAddress.Size = new System.Drawing.Size(171, 20);
            this.labelMACAddress.TabIndex = 2;
            this.labelMACAddress.Text = "MAC Address";
            this.labelMACAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMACAddress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelIPAddress.Location = new System.Drawing.Point(0, 90);
            this.labelIPAddress.Margin = new System.Windows.Forms.Padding(0);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(171, 20);
            this.labelIPAddress.TabIndex = 3;
            this.labelIPAddress.Text = "IP Address";
            this.labelIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelIPAddress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelSubnetMask
            // 
            this.labelSubnetMask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSubnetMask.Location = new System.Drawing.Point(0, 120);
            this.labelSubnetMask.Margin = new System.Windows.Forms.Padding(0);
            this.labelSubnetMask.Name = "labelSubnetMask";
            this.labelSubnetMask.Size = new System.Drawing.Size(171, 20);
            this.labelSubnetMask.TabIndex = 4;
            this.labelSubnetMask.Text = "Subnet mask";
            this.labelSubnetMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSubnetMask.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelDefaultGateway
            // 
            this.labelDefaultGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDefaultGateway.Location = new System.Drawing.Point(0, 150);
            this.labelDefaultGateway.Margin = new System.Windows.Forms.Padding(0);
            this.labelDefaultGateway.Name = "labelDefaultGateway";
            this.labelDefaultGateway.Size = new System.Drawing.Size(171, 20);
            this.labelDefaultGateway.TabIndex = 5;
            this.labelDefaultGateway.Text = "Default gateway";
            this.labelDefaultGateway.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDefaultGateway.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelSipDomain
            // 
            this.labelSipDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSipDomain.Location = new System.Drawing.Point(0, 180);
            this.labelSipDomain.Margin = new System.Windows.Forms.Padding(0);
            this.labelSipDomain.Name = "labelSipDomain";
            this.labelSipDomain.Size = new System.Drawing.Size(171, 20);
            this.labelSipDomain.TabIndex = 7;
            this.labelSipDomain.Text = "SIP Domain Name";
            this.labelSipDomain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSipDomain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelNetEnv
            // 
            this.labelNetEnv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetEnv.Location = new System.Drawing.Point(0, 210);
            this.labelNetEnv.Margin = new System.Windows.Forms.Padding(0);
            this.labelNetEnv.Name = "labelNetEnv";
            this.labelNetEnv.Size = new System.Drawing.Size(171, 20);
            this.labelNetEnv.TabIndex = 8;
            this.labelNetEnv.Text = "Network Environment";
            this.labelNetEnv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNetEnv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelVersionValue
            // 
            this.labelVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVersionValue.Location = new System.Drawing.Point(171, 0);
            this.labelVersionValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelVersionValue.Name = "labelVersionValue";
            this.labelVersionValue.Size = new System.Drawing.Size(169, 20);
            this.labelVersionValue.TabIndex = 9;
            this.labelVersionValue.Text = "1.00";
            this.labelVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVersionValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelUseTimeLimitValue
            // 
            this.labelUseTimeLimitValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUseTimeLimitValue.Location = new System.Drawing.Point(171, 30);
            this.labelUseTimeLimitValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelUseTimeLimitValue.Name = "labelUseTimeLimitValue";
            this.labelUseTimeLimitValue.Size = new System.Drawing.Size(169, 20);
            this.labelUseTimeLimitValue.TabIndex = 10;
            this.labelUseTimeLimitValue.Text = "2019/1/3(GMT)";
            this.labelUseTimeLimitValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelUseTimeLimitValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelMACAddressValue
            // 
            this.labelMACAddressValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMACAddressValue.Location = new System.Drawing.Point(171, 60);
            this.labelMACAddressValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelMACAddressValue.Name = "labelMACAddressValue";
            this.labelMACAddressValue.Size = new System.Drawing.Size(169, 20);
            this.labelMACAddressValue.TabIndex = 11;
            this.labelMACAddressValue.Text = "12:34:34:65";
            this.labelMACAddressValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMACAddressValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelIPAddressValue
            // 
            this.labelIPAddressValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelIPAddressValue.Location = new System.Drawing.Point(171, 90);
            this.labelIPAddressValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelIPAddressValue.Name = "labelIPAddressValue";
            this.labelIPAddressValue.Size = new System.Drawing.Size(169, 20);
            this.labelIPAddressValue.TabIndex = 12;
            this.labelIPAddressValue.Text = "203.0.113.200";
            this.labelIPAddressValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelIPAddressValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelSubnetMaskValue
            // 
            this.labelSubnetMaskValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSubnetMaskValue.Location = new System.Drawing.Point(171, 120);
            this.labelSubnetMaskValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelSubnetMaskValue.Name = "labelSubnetMaskValue";
            this.labelSubnetMaskValue.Size = new System.Drawing.Size(169, 20);
            this.labelSubnetMaskValue.TabIndex = 13;
            this.labelSubnetMaskValue.Text = "255.255.255.0";
            this.labelSubnetMaskValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSubnetMaskValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelDefaultGatewayValue
            // 
            this.labelDefaultGatewayValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDefaultGatewayValue.Location = new System.Drawing.Point(171, 150);
            this.labelDefaultGatewayValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelDefaultGatewayValue.Name = "labelDefaultGatewayValue";
            this.labelDefaultGatewayValue.Size = new System.Drawing.Size(169, 20);
            this.labelDefaultGatewayValue.TabIndex = 14;
            this.labelDefaultGatewayValue.Text = "203.0.113.1";
            this.labelDefaultGatewayValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDefaultGatewayValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelSipDomainValue
            // 
            this.labelSipDomainValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSipDomainValue.Location = new System.Drawing.Point(171, 180);
            this.labelSipDomainValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelSipDomainValue.Name = "labelSipDomainValue";
            this.labelSipDomainValue.Size = new System.Drawing.Size(169, 20);
            this.labelSipDomainValue.TabIndex = 16;
            this.labelSipDomainValue.Text = "sip.example";
            this.labelSipDomainValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSipDomainValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelNetEnvValue
            // 
            this.labelNetEnvValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetEnvValue.Location = new System.Drawing.Point(171, 210);
            this.labelNetEnvValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelNetEnvValue.Name = "labelNetEnvValue";
            this.labelNetEnvValue.Size = new System.Drawing.Size(169, 20);
            this.labelNetEnvValue.TabIndex = 17;
            this.labelNetEnvValue.Text = "Pass";
            this.labelNetEnvValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNetEnvValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // tableLayoutPanelActiveStatus
            // 
            this.tableLayoutPanelActiveStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelActiveStatus.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelActiveStatus.ColumnCount = 2;
            this.tableLayoutPanelActiveStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelActiveStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelDestination, 0, 0);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelEquipmentName, 0, 1);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelDestinationValue, 1, 0);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelEquipmentNameValue, 1, 1);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelDualStream, 0, 2);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelDualStreamValue, 1, 2);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelAudioCodec, 0, 3);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelAudioCodecValue, 1, 3);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelVideoCodec, 0, 4);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelVideoCodecValue, 1, 4);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelSubVideoCodec, 0, 5);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelSubVideoCodecValue, 1, 5);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelMediationBand, 0, 6);
            this.tableLayoutPanelActiveStatus.Controls.Add(this.labelMediationBandValue, 1, 6);
            this.tableLayoutPanelActiveStatus.ForeColor = System.Drawing.Color.White;
            this.tableLayoutPanelActiveStatus.Location = new System.Drawing.Point(408, 25);
            this.tableLayoutPanelActiveStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelActiveStatus.Name = "tableLayoutPanelActiveStatus";
            this.tableLayoutPanelActiveStatus.RowCount = 7;
            this.tableLayoutPanelActiveStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelActiveStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelActiveStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.43478F));
            this.tableLayoutPanelActiveStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.565217F));
            this.tableLayoutPanelActiveStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelActiveStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelActiveStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelActiveStatus.Size = new System.Drawing.Size(340, 230);
            this.tableLayoutPanelActiveStatus.TabIndex = 1;
            this.tableLayoutPanelActiveStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelDestination
            // 
            this.labelDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestination.Location = new System.Drawing.Point(0, 0);
            this.labelDestination.Margin = new System.Windows.Forms.Padding(0);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(170, 23);
            this.labelDestination.TabIndex = 0;
            this.labelDestination.Text = "Connection destination";
            this.labelDestination.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDestination.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelEquipmentName
            // 
            this.labelEquipmentName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEquipmentName.Location = new System.Drawing.Point(0, 23);
            this.labelEquipmentName.Margin = new System.Windows.Forms.Padding(0);
            this.labelEquipmentName.Name = "labelEquipmentName";
            this.labelEquipmentName.Size = new System.Drawing.Size(170, 23);
            this.labelEquipmentName.TabIndex = 1;
            this.labelEquipmentName.Text = "Equipment name";
            this.labelEquipmentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEquipmentName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelDestinationValue
            // 
            this.labelDestinationValue.AutoEllipsis = true;
            this.labelDestinationValue.BackColor = System.Drawing.Color.Transparent;
            this.labelDestinationValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestinationValue.Location = new System.Drawing.Point(170, 0);
            this.labelDestinationValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelDestinationValue.Name = "labelDestinationValue";
            this.labelDestinationValue.Size = new System.Drawing.Size(170, 23);
            this.labelDestinationValue.TabIndex = 9;
            this.labelDestinationValue.Text = "Vietnamese branch";
            this.labelDestinationValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDestinationValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelEquipmentNameValue
            // 
            this.labelEquipmentNameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEquipmentNameValue.Location = new System.Drawing.Point(170, 23);
            this.labelEquipmentNameValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelEquipmentNameValue.Name = "labelEquipmentNameValue";
            this.labelEquipmentNameValue.Size = new System.Drawing.Size(170, 23);
            this.labelEquipmentNameValue.TabIndex = 10;
            this.labelEquipmentNameValue.Text = "Lorvolin KX-VC600 V3.10";
            this.labelEquipmentNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEquipmentNameValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelDualStream
            // 
            this.labelDualStream.Location = new System.Drawing.Point(3, 46);
            this.labelDualStream.Name = "labelDualStream";
            this.labelDualStream.Size = new System.Drawing.Size(164, 69);
            this.labelDualStream.TabIndex = 17;
            this.labelDualStream.Text = "Dual stream";
            this.labelDualStream.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDualStreamValue
            // 
            this.labelDualStreamValue.Location = new System.Drawing.Point(173, 46);
            this.labelDualStreamValue.Name = "labelDualStreamValue";
            this.labelDualStreamValue.Size = new System.Drawing.Size(164, 69);
            this.labelDualStreamValue.TabIndex = 18;
            this.labelDualStreamValue.Text = "Enable";
            this.labelDualStreamValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAudioCodec
            // 
            this.labelAudioCodec.Location = new System.Drawing.Point(3, 115);
            this.labelAudioCodec.Name = "labelAudioCodec";
            this.labelAudioCodec.Size = new System.Drawing.Size(164, 21);
            this.labelAudioCodec.TabIndex = 19;
            this.labelAudioCodec.Text = "Audio Codec";
            this.labelAudioCodec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAudioCodecValue
            // 
            this.labelAudioCodecValue.Location = new System.Drawing.Point(173, 115);
            this.labelAudioCodecValue.Name = "labelAudioCodecValue";
            this.labelAudioCodecValue.Size = new System.Drawing.Size(164, 21);
            this.labelAudioCodecValue.TabIndex = 20;
            this.labelAudioCodecValue.Text = "G.722.1C (48 kbps)";
            this.labelAudioCodecValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVideoCodec
            // 
            this.labelVideoCodec.Location = new System.Drawing.Point(3, 136);
            this.labelVideoCodec.Name = "labelVideoCodec";
            this.labelVideoCodec.Size = new System.Drawing.Size(164, 23);
            this.labelVideoCodec.TabIndex = 21;
            this.labelVideoCodec.Text = "Video Codec (main)";
            this.labelVideoCodec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVideoCodecValue
            // 
            this.labelVideoCodecValue.Location = new System.Drawing.Point(173, 136);
            this.labelVideoCodecValue.Name = "labelVideoCodecValue";
            this.labelVideoCodecValue.Size = new System.Drawing.Size(164, 23);
            this.labelVideoCodecValue.TabIndex = 22;
            this.labelVideoCodecValue.Text = "H.264 (High Profile)";
            this.labelVideoCodecValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSubVideoCodec
            // 
            this.labelSubVideoCodec.Location = new System.Drawing.Point(3, 159);
            this.labelSubVideoCodec.Name = "labelSubVideoCodec";
            this.labelSubVideoCodec.Size = new System.Drawing.Size(164, 23);
            this.labelSubVideoCodec.TabIndex = 23;
            this.labelSubVideoCodec.Text = "Video Codec (sub)";
            this.labelSubVideoCodec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSubVideoCodecValue
            // 
            this.labelSubVideoCodecValue.Location = new System.Drawing.Point(173, 159);
            this.labelSubVideoCodecValue.Name = "labelSubVideoCodecValue";
            this.labelSubVideoCodecValue.Size = new System.Drawing.Size(164, 23);
            this.labelSubVideoCodecValue.TabIndex = 24;
            this.labelSubVideoCodecValue.Text = "H.264 (High Profile)";
            this.labelSubVideoCodecValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMediationBand
            // 
            this.labelMediationBand.Location = new System.Drawing.Point(3, 182);
            this.labelMediationBand.Name = "labelMediationBand";
            this.labelMediationBand.Size = new System.Drawing.Size(164, 48);
            this.labelMediationBand.TabIndex = 25;
            this.labelMediationBand.Text = "Mediation band";
            this.labelMediationBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMediationBandValue
            // 
            this.labelMediationBandValue.Location = new System.Drawing.Point(173, 182);
            this.labelMediationBandValue.Name = "labelMediationBandValue";
            this.labelMediationBandValue.Size = new System.Drawing.Size(164, 48);
            this.labelMediationBandValue.TabIndex = 26;
            this.labelMediationBandValue.Text = "512 kbps";
            this.labelMediationBandValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelAbout
            // 
            this.tableLayoutPanelAbout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelAbout.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanelAbout.ColumnCount = 1;
            this.tableLayoutPanelAbout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelAbout.Controls.Add(this.labelG7221, 0, 6);
            this.tableLayoutPanelAbout.Controls.Add(this.labelMSCopyright, 0, 4);
            this.tableLayoutPanelAbout.Controls.Add(this.labelGARVAROCopyright, 0, 2);
            this.tableLayoutPanelAbout.Controls.Add(this.labelAppName, 0, 0);
            this.tableLayoutPanelAbout.Location = new System.Drawing.Point(16, 588);
            this.tableLayoutPanelAbout.Name = "tableLayoutPanelAbout";
            this.tableLayoutPanelAbout.RowCount = 7;
            this.tableLayoutPanelAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelAbout.Size = new System.Drawing.Size(662, 76);
            this.tableLayoutPanelAbout.TabIndex = 10;
            this.tableLayoutPanelAbout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelG7221
            // 
            this.labelG7221.AutoSize = true;
            this.labelG7221.Location = new System.Drawing.Point(3, 60);
            this.labelG7221.Name = "labelG7221";
            this.labelG7221.Size = new System.Drawing.Size(278, 15);
            this.labelG7221.TabIndex = 13;
            this.labelG7221.Text = "ITU-T G.722.1 Annex C, licensed from Polycom(R)";
            // 
            // labelMSCopyright
            // 
            this.labelMSCopyright.AutoSize = true;
            this.labelMSCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMSCopyright.Location = new System.Drawing.Point(3, 40);
            this.labelMSCopyright.Name = "labelMSCopyright";
            this.labelMSCopyright.Size = new System.Drawing.Size(656, 15);
            this.labelMSCopyright.TabIndex = 11;
            this.labelMSCopyright.Text = "Portions utilize Microsoft Windows Media Technologies.  Copyright (c) 2006 Microsoft Corporation.  All Rights Reserved";
            this.labelMSCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMSCopyright.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelGARVAROCopyright
            // 
            this.labelGARVAROCopyright.AutoSize = true;
            this.labelGARVAROCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGARVAROCopyright.Location = new System.Drawing.Point(3, 20);
            this.labelGARVAROCopyright.Name = "labelGARVAROCopyright";
            this.labelGARVAROCopyright.Size = new System.Drawing.Size(656, 15);
            this.labelGARVAROCopyright.TabIndex = 11;
            this.labelGARVAROCopyright.Text = "Copyright (C) Lorvolin Corporation 2017";
            this.labelGARVAROCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelGARVAROCopyright.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // labelAppName
            // 
            this.labelAppName.AutoSize = true;
            this.labelAppName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAppName.Location = new System.Drawing.Point(3, 0);
            this.labelAppName.Name = "labelAppName";
            this.labelAppName.Size = new System.Drawing.Size(656, 15);
            this.labelAppName.TabIndex = 11;
            this.labelAppName.Text = "HD Visual Communication for Windows";
            this.labelAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAppName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(125, 192, 192, 192);
            this.buttonBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonBack.Location = new System.Drawing.Point(694, 623);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 26);
            this.buttonBack.TabIndex = 8;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonBack_MouseDown);
            this.buttonBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonBack_MouseUp);
            // 
            // labelConnectStagingServer
            // 
            this.labelConnectStagingServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelConnectStagingServer.AutoSize = true;
            this.labelConnectStagingServer.Location = new System.Drawing.Point(19, 570);
            this.labelConnectStagingServer.Name = "labelConnectStagingServer";
            this.labelConnectStagingServer.Size = new System.Drawing.Size(23, 15);
            this.labelConnectStagingServer.TabIndex = 11;
            this.labelConnectStagingServer.Text = "stg";
            // 
            // buttonNextPage
            // 
            this.buttonNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNextPage.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonNextPage.FlatAppearance.BorderSize = 0;
            this.buttonNextPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.buttonNextPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(125, 192, 192, 192);
            this.buttonNextPage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonNextPage.Location = new System.Drawing.Point(694, 588);
            this.buttonNextPage.Name = "buttonNextPage";
            this.buttonNextPage.Size = new System.Drawing.Size(85, 26);
            this.buttonNextPage.TabIndex = 8;
            this.buttonNextPage.Text = "NextPage";
            this.buttonNextPage.UseVisualStyleBackColor = false;
            this.buttonNextPage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonNextPage_MouseUp);
            // 
            // tableTransmission
            // 
            this.tableTransmission.BackColor = System.Drawing.Color.Transparent;
            this.tableTransmission.ColumnCount = 2;
            this.tableTransmission.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTransmission.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTransmission.Controls.Add(this.labelTraBand, 0, 1);
            this.tableTransmission.Controls.Add(this.labelTraBandValue, 1, 1);
            this.tableTransmission.Controls.Add(this.labelTraResolution, 0, 2);
            this.tableTransmission.Controls.Add(this.labelTraResolutionValue, 1, 2);
            this.tableTransmission.Controls.Add(this.labelTraFrameRate, 0, 3);
            this.tableTransmission.Controls.Add(this.labelTraFrameRateValue, 1, 3);
            this.tableTransmission.Controls.Add(this.labelTraMain, 1, 0);
            this.tableTransmission.Location = new System.Drawing.Point(16, 398);
            this.tableTransmission.Name = "tableTransmission";
            this.tableTransmission.RowCount = 5;
            this.tableTransmission.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableTransmission.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableTransmission.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableTransmission.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableTransmission.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableTransmission.Size = new System.Drawing.Size(337, 124);
            this.tableTransmission.TabIndex = 13;
            // 
            // labelTraBand
            // 
            this.labelTraBand.BackColor = System.Drawing.Color.Transparent;
            this.labelTraBand.Location = new System.Drawing.Point(3, 24);
            this.labelTraBand.Name = "labelTraBand";
            this.labelTraBand.Size = new System.Drawing.Size(162, 20);
            this.labelTraBand.TabIndex = 1;
            this.labelTraBand.Text = "Band";
            this.labelTraBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTraBandValue
            // 
            this.labelTraBandValue.BackColor = System.Drawing.Color.Transparent;
            this.labelTraBandValue.Location = new System.Drawing.Point(171, 24);
            this.labelTraBandValue.Name = "labelTraBandValue";
            this.labelTraBandValue.Size = new System.Drawing.Size(163, 20);
            this.labelTraBandValue.TabIndex = 2;
            this.labelTraBandValue.Text = "512 kbps";
            this.labelTraBandValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTraResolution
            // 
            this.labelTraResolution.BackColor = System.Drawing.Color.Transparent;
            this.labelTraResolution.Location = new System.Drawing.Point(3, 48);
            this.labelTraResolution.Name = "labelTraResolution";
            this.labelTraResolution.Size = new System.Drawing.Size(162, 20);
            this.labelTraResolution.TabIndex = 3;
            this.labelTraResolution.Text = "Resolution";
            this.labelTraResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTraResolutionValue
            // 
            this.labelTraResolutionValue.BackColor = System.Drawing.Color.Transparent;
            this.labelTraResolutionValue.Location = new System.Drawing.Point(171, 48);
            this.labelTraResolutionValue.Name = "labelTraResolutionValue";
            this.labelTraResolutionValue.Size = new System.Drawing.Size(163, 20);
            this.labelTraResolutionValue.TabIndex = 4;
            this.labelTraResolutionValue.Text = "1280 x 720";
            this.labelTraResolutionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTraFrameRate
            // 
            this.labelTraFrameRate.BackColor = System.Drawing.Color.Transparent;
            this.labelTraFrameRate.Location = new System.Drawing.Point(3, 72);
            this.labelTraFrameRate.Name = "labelTraFrameRate";
            this.labelTraFrameRate.Size = new System.Drawing.Size(162, 20);
            this.labelTraFrameRate.TabIndex = 5;
            this.labelTraFrameRate.Text = "Frame rate";
            this.labelTraFrameRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTraFrameRateValue
            // 
            this.labelTraFrameRateValue.BackColor = System.Drawing.Color.Transparent;
            this.labelTraFrameRateValue.Location = new System.Drawing.Point(171, 72);
            this.labelTraFrameRateValue.Name = "labelTraFrameRateValue";
            this.labelTraFrameRateValue.Size = new System.Drawing.Size(163, 20);
            this.labelTraFrameRateValue.TabIndex = 6;
            this.labelTraFrameRateValue.Text = "30 fps";
            this.labelTraFrameRateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTraMain
            // 
            this.labelTraMain.Location = new System.Drawing.Point(171, 0);
            this.labelTraMain.Name = "labelTraMain";
            this.labelTraMain.Size = new System.Drawing.Size(163, 20);
            this.labelTraMain.TabIndex = 7;
            this.labelTraMain.Text = "Main";
            // 
            // labelTransText
            // 
            this.labelTransText.AutoSize = true;
            this.labelTransText.BackColor = System.Drawing.Color.Transparent;
            this.labelTransText.Location = new System.Drawing.Point(16, 353);
            this.labelTransText.Name = "labelTransText";
            this.labelTransText.Size = new System.Drawing.Size(81, 15);
            this.labelTransText.TabIndex = 14;
            this.labelTransText.Text = "Transmission";
            // 
            // labelRecText
            // 
            this.labelRecText.AutoSize = true;
            this.labelRecText.BackColor = System.Drawing.Color.Transparent;
            this.labelRecText.Location = new System.Drawing.Point(405, 353);
            this.labelRecText.Name = "labelRecText";
            this.labelRecText.Size = new System.Drawing.Size(63, 15);
            this.labelRecText.TabIndex = 15;
            this.labelRecText.Text = "Reception";
            // 
            // tableReception
            // 
            this.tableReception.BackColor = System.Drawing.Color.Transparent;
            this.tableReception.ColumnCount = 3;
            this.tableReception.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.15254F));
            this.tableReception.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.84746F));
            this.tableReception.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableReception.Controls.Add(this.labelRecMain, 1, 0);
            this.tableReception.Controls.Add(this.labelRecSub, 2, 0);
            this.tableReception.Controls.Add(this.labelRecBand, 0, 1);
            this.tableReception.Controls.Add(this.labelRecMainBandValue, 1, 1);
            this.tableReception.Controls.Add(this.labelRecSubBandValue, 2, 1);
            this.tableReception.Controls.Add(this.labelRecResolution, 0, 2);
            this.tableReception.Controls.Add(this.labelRecMainResolutionValue, 1, 2);
            this.tableReception.Controls.Add(this.labelRecSubResolutionValue, 2, 2);
            this.tableReception.Controls.Add(this.labelRecFrameRate, 0, 3);
            this.tableReception.Controls.Add(this.labelRecMainFrameRateValue, 1, 3);
            this.tableReception.Controls.Add(this.labelRecSubFrameRateValue, 2, 3);
            this.tableReception.Controls.Add(this.labelRecLossRate, 0, 4);
            this.tableReception.Controls.Add(this.labelRecMainLossRateValue, 1, 4);
            this.tableReception.Controls.Add(this.labelRecSubLossRateValue, 2, 4);
            this.tableReception.Location = new System.Drawing.Point(408, 398);
            this.tableReception.Name = "tableReception";
            this.tableReception.RowCount = 5;
            this.tableReception.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableReception.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableReception.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableReception.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableReception.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableReception.Size = new System.Drawing.Size(340, 124);
            this.tableReception.TabIndex = 16;
            // 
            // labelRecMain
            // 
            this.labelRecMain.BackColor = System.Drawing.Color.Transparent;
            this.labelRecMain.Location = new System.Drawing.Point(116, 0);
            this.labelRecMain.Name = "labelRecMain";
            this.labelRecMain.Size = new System.Drawing.Size(110, 20);
            this.labelRecMain.TabIndex = 0;
            this.labelRecMain.Text = "Main";
            this.labelRecMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecSub
            // 
            this.labelRecSub.BackColor = System.Drawing.Color.Transparent;
            this.labelRecSub.Location = new System.Drawing.Point(232, 0);
            this.labelRecSub.Name = "labelRecSub";
            this.labelRecSub.Size = new System.Drawing.Size(105, 20);
            this.labelRecSub.TabIndex = 1;
            this.labelRecSub.Text = "Sub";
            this.labelRecSub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecBand
            // 
            this.labelRecBand.BackColor = System.Drawing.Color.Transparent;
            this.labelRecBand.Location = new System.Drawing.Point(3, 24);
            this.labelRecBand.Name = "labelRecBand";
            this.labelRecBand.Size = new System.Drawing.Size(107, 20);
            this.labelRecBand.TabIndex = 2;
            this.labelRecBand.Text = "Band";
            this.labelRecBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecMainBandValue
            // 
            this.labelRecMainBandValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecMainBandValue.Location = new System.Drawing.Point(116, 24);
            this.labelRecMainBandValue.Name = "labelRecMainBandValue";
            this.labelRecMainBandValue.Size = new System.Drawing.Size(110, 20);
            this.labelRecMainBandValue.TabIndex = 3;
            this.labelRecMainBandValue.Text = "512 kbps";
            this.labelRecMainBandValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecSubBandValue
            // 
            this.labelRecSubBandValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecSubBandValue.Location = new System.Drawing.Point(232, 24);
            this.labelRecSubBandValue.Name = "labelRecSubBandValue";
            this.labelRecSubBandValue.Size = new System.Drawing.Size(105, 20);
            this.labelRecSubBandValue.TabIndex = 4;
            this.labelRecSubBandValue.Text = "512 kbps";
            this.labelRecSubBandValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecResolution
            // 
            this.labelRecResolution.BackColor = System.Drawing.Color.Transparent;
            this.labelRecResolution.Location = new System.Drawing.Point(3, 48);
            this.labelRecResolution.Name = "labelRecResolution";
            this.labelRecResolution.Size = new System.Drawing.Size(107, 20);
            this.labelRecResolution.TabIndex = 5;
            this.labelRecResolution.Text = "Resolution";
            this.labelRecResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecMainResolutionValue
            // 
            this.labelRecMainResolutionValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecMainResolutionValue.Location = new System.Drawing.Point(116, 48);
            this.labelRecMainResolutionValue.Name = "labelRecMainResolutionValue";
            this.labelRecMainResolutionValue.Size = new System.Drawing.Size(110, 20);
            this.labelRecMainResolutionValue.TabIndex = 6;
            this.labelRecMainResolutionValue.Text = "1280 x 720";
            this.labelRecMainResolutionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecSubResolutionValue
            // 
            this.labelRecSubResolutionValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecSubResolutionValue.Location = new System.Drawing.Point(232, 48);
            this.labelRecSubResolutionValue.Name = "labelRecSubResolutionValue";
            this.labelRecSubResolutionValue.Size = new System.Drawing.Size(105, 20);
            this.labelRecSubResolutionValue.TabIndex = 7;
            this.labelRecSubResolutionValue.Text = "1280 x 720";
            this.labelRecSubResolutionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecFrameRate
            // 
            this.labelRecFrameRate.BackColor = System.Drawing.Color.Transparent;
            this.labelRecFrameRate.Location = new System.Drawing.Point(3, 72);
            this.labelRecFrameRate.Name = "labelRecFrameRate";
            this.labelRecFrameRate.Size = new System.Drawing.Size(107, 20);
            this.labelRecFrameRate.TabIndex = 8;
            this.labelRecFrameRate.Text = "Frame rate";
            this.labelRecFrameRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecMainFrameRateValue
            // 
            this.labelRecMainFrameRateValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecMainFrameRateValue.Location = new System.Drawing.Point(116, 72);
            this.labelRecMainFrameRateValue.Name = "labelRecMainFrameRateValue";
            this.labelRecMainFrameRateValue.Size = new System.Drawing.Size(110, 20);
            this.labelRecMainFrameRateValue.TabIndex = 9;
            this.labelRecMainFrameRateValue.Text = "512 kbps";
            this.labelRecMainFrameRateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecSubFrameRateValue
            // 
            this.labelRecSubFrameRateValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecSubFrameRateValue.Location = new System.Drawing.Point(232, 72);
            this.labelRecSubFrameRateValue.Name = "labelRecSubFrameRateValue";
            this.labelRecSubFrameRateValue.Size = new System.Drawing.Size(105, 20);
            this.labelRecSubFrameRateValue.TabIndex = 10;
            this.labelRecSubFrameRateValue.Text = "512 kbps";
            this.labelRecSubFrameRateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecLossRate
            // 
            this.labelRecLossRate.BackColor = System.Drawing.Color.Transparent;
            this.labelRecLossRate.Location = new System.Drawing.Point(3, 96);
            this.labelRecLossRate.Name = "labelRecLossRate";
            this.labelRecLossRate.Size = new System.Drawing.Size(107, 20);
            this.labelRecLossRate.TabIndex = 11;
            this.labelRecLossRate.Text = "Loss rate";
            this.labelRecLossRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecMainLossRateValue
            // 
            this.labelRecMainLossRateValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecMainLossRateValue.Location = new System.Drawing.Point(116, 96);
            this.labelRecMainLossRateValue.Name = "labelRecMainLossRateValue";
            this.labelRecMainLossRateValue.Size = new System.Drawing.Size(110, 20);
            this.labelRecMainLossRateValue.TabIndex = 12;
            this.labelRecMainLossRateValue.Text = "0.0 %";
            this.labelRecMainLossRateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecSubLossRateValue
            // 
            this.labelRecSubLossRateValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecSubLossRateValue.Location = new System.Drawing.Point(232, 96);
            this.labelRecSubLossRateValue.Name = "labelRecSubLossRateValue";
            this.labelRecSubLossRateValue.Size = new System.Drawing.Size(105, 20);
            this.labelRecSubLossRateValue.TabIndex = 13;
            this.labelRecSubLossRateValue.Text = "0.0 %";
            this.labelRecSubLossRateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InfoApp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 676);
            this.ControlBox = false;
            this.Controls.Add(this.tableReception);
            this.Controls.Add(this.labelRecText);
            this.Controls.Add(this.labelTransText);
            this.Controls.Add(this.tableTransmission);
            this.Controls.Add(this.labelConnectStagingServer);
            this.Controls.Add(this.buttonNextPage);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tableLayoutPanelAbout);
            this.Controls.Add(this.tableLayoutPanelActiveStatus);
            this.Controls.Add(this.tableLayoutPanelNormalStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InfoApp";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InfoApp";
            this.MinimumSizeChanged += new System.EventHandler(this.InfoApp_MinimumSizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InfoApp_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InfoApp_FormClosed);
            this.Load += new System.EventHandler(this.InfoApp_Load);
            this.LocationChanged += new System.EventHandler(this.InfoApp_LocationChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.InfoApp_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainHDVCFocus);
            this.Resize += new System.EventHandler(this.InfoApp_Resize);
            this.tableLayoutPanelNormalStatus.ResumeLayout(false);
            this.tableLayoutPanelActiveStatus.ResumeLayout(false);
            this.tableLayoutPanelAbout.ResumeLayout(false);
            this.tableLayoutPanelAbout.PerformLayout();
            this.tableTransmission.ResumeLayout(false);
            this.tableReception.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
