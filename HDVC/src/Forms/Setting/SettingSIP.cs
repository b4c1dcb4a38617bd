/*
 * Shows and edits three device settings: the SIP transport, the SIP port and the BFCP port. Each
 * is set through a pair of radios whose Tag values "0" and "1" match the values stored under the
 * //GUI setting paths. The constructor builds the controls, sizes them from DesignInfo, fills in
 * localized text and then loads the stored values; selecting a radio during that load can refill
 * its port box. KeyPress and TextChanged share the prev-text fields so that rejected input rolls
 * back. Save checks the ports, SaveSetting writes them through DeviceManager, and only a
 * successful write is followed by a core restart request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Business;
using HDVC.CustomControl;
using System.Text;
using SF = HDVC.Forms.Setting.SettingStaticNAT;
using DM = HDVC.Business.DeviceManager;
using GUIDM = HDVC.Business.GUIDataManager;
using System.Reflection;
using HDVC.Data;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Settings screen for the SIP transport, the SIP port and the BFCP port. Save validates the
    /// input, writes it to the device settings and restarts the communication core.
    /// </summary>
    public class SettingSIP : Form
    {
        /// <summary>
        /// Set by every edit handler; cleared after loading and after a successful save.
        /// </summary>
        private bool m_changeItem = false;

        /// <summary>
        /// Dispose releases this container when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanelSIPSetting;
        private Label labelSIPProtocol;
        /// <summary>
        /// Tag "0"; with radioUDP's Tag "1", this is the value matched against the stored
        /// SipProtocol.
        /// </summary>
        private CustomRadio radioTCP;
        /// <summary>
        /// Tag "1", which textBoxSIPPortNumber_Leave compares with the stored SipProtocol to pick
        /// the UDP-over-NAT default.
        /// </summary>
        private CustomRadio radioUDP;
        private Label labelSIPPortNumber;
        private Button buttonSave;
        private Button buttonBack;
        private TextBox textBoxSIPPortNumber;
        private TableLayoutPanel tableLayoutPanelSipPortSetting;
        /// <summary>
        /// Tag "0", the stored SipPortSetting value for default mode, in which the SIP box is
        /// greyed out and disabled.
        /// </summary>
        private CustomRadio radioAuto;
        /// <summary>
        /// Tag "1", the stored SipPortSetting value that makes LoadSetting read SipPort into the
        /// box and SaveSetting write the box text.
        /// </summary>
        private CustomRadio radioManual;
        private TableLayoutPanel tableLayoutPanelBfcpPortSetting;
        private TextBox textBoxBFCPPortNumber;
        private Label labelBFCPortNumber;
        /// <summary>
        /// Tag "0": default BFCP mode, saved as 5800 whatever the box shows.
        /// </summary>
        private CustomRadio radioBFCPAuto;
        /// <summary>
        /// Tag "1": manual BFCP mode, in which the box text is saved to //GUI/Lan/BFCPPort.
        /// </summary>
        private CustomRadio radioBFCPManual;

        /// <summary>
        /// Last accepted SIP box text. KeyPress records it before each keystroke and TextChanged
        /// after each text that parses. It is put back when new text is too long or does not parse,
        /// and it starts empty, so a first rejection clears the box.
        /// </summary>
        string prevTextBoxSIPPortNumber = "";
        /// <summary>
        /// Last accepted BFCP box text, kept by the BFCP KeyPress and TextChanged handlers in the
        /// same way as the SIP one.
        /// </summary>
        string prevTextBoxBFCPPortNumber = "";
        /// <summary>
        /// Default BFCP port, used on load, on save and when the box is left empty.
        /// </summary>
        string defaultBFCPPortNumber = "5800";

        /// <summary>
        /// LoadSetting comes last because InitializeComponent creates the controls and wires the
        /// handlers that loading runs.
        /// </summary>
        public SettingSIP()
        {
            InitializeComponent();
            SetupMainLayout();
            // Besides the label texts, this also applies GUIHelper.SetFont to the whole form,
            // after the layout sizes are set.
            LoadLocalizeString();
            LoadSetting(LoadSettingMode.lsmNormal);
        }

        #region LayoutUI
        // Setup size and position for this screen.
        private void SetupMainLayout()
        {
            // With FormBorderStyle None the client rectangle matches this size, and every width
            // and position below is taken from it.
            this.Size = DesignInfo.DisplayArea.FullSize;
            // The SIP transport panel is inset from the left and top by the DesignInfo paddings
            // and spans the width less both side paddings.
            this.tableLayoutPanelSIPSetting.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            this.tableLayoutPanelSIPSetting.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, DesignInfo.RADIO_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE);
            // Rows not listed in the switch keep their designer style; this panel has RowCount 2,
            // so both of its rows are set.
            for (int i = 0; i < tableLayoutPanelSIPSetting.RowCount; i++)
            {
                switch (i)
                {
                    case 0:
                        // Row 0 holds the radios; row 1 is empty spacing. The panel height set
                        // above equals these two rows.
                        tableLayoutPanelSIPSetting.RowStyles[i].Height = DesignInfo.RADIO_HEIGHT;
                        break;
                    case 1:
                        tableLayoutPanelSIPSetting.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                        break;
                }

            }
            // Starts exactly at the SIP panel's Bottom, because that panel's second row already
            // supplies the gap.
            this.tableLayoutPanelSipPortSetting.Location = new Point(DesignInfo.FORM_VER_PADING, tableLayoutPanelSIPSetting.Bottom);
            this.tableLayoutPanelSipPortSetting.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, DesignInfo.RADIO_HEIGHT * 2 + DesignInfo.VER_CONTROLS_DISTANCE);
            // RowCount is 3, so the fourth row style added by the designer is past the loop and
            // keeps its designer height.
            for (int i = 0; i < tableLayoutPanelSipPortSetting.RowCount; i++)
            {
                switch (i)
                {
                    // Rows 0 and 2 hold the radios and the text box, and row 1 is the gap between
                    // them; the height set above is the sum of the three.
                    case 0:
                    case 2:
                        tableLayoutPanelSipPortSetting.RowStyles[i].Height = DesignInfo.RADIO_HEIGHT;
                        break;
                    case 1:
                        tableLayoutPanelSipPortSetting.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                        break;
                }
            }
            // The SIP port panel ends with a radio row and has no spacing row of its own, so the
            // gap is added here. The SIP panel above needs none, because its second row is the
            // spacing.
            this.tableLayoutPanelBfcpPortSetting.Location = new Point(DesignInfo.FORM_VER_PADING, tableLayoutPanelSipPortSetting.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.tableLayoutPanelBfcpPortSetting.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, DesignInfo.RADIO_HEIGHT * 2 + DesignInfo.VER_CONTROLS_DISTANCE);
            for (int i = 0; i < tableLayoutPanelBfcpPortSetting.RowCount; i++)
            {
                switch (i)
                {
                    case 0:
                    case 2:
                        tableLayoutPanelBfcpPortSetting.RowStyles[i].Height = DesignInfo.RADIO_HEIGHT;
                        break;
                    case 1:
                        tableLayoutPanelBfcpPortSetting.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                        break;
                }
            }
            // Runs after all three panels have their widths, since the column widths fill the
            // space the panels span.
            SetupColumnTableLayoutPanel();
            // Both buttons get the same size, so Back's position below also fixes the row they
            // share.
            buttonSave.Size = buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back sits in the bottom-right corner and Save to its left. Both are anchored
            // bottom-right, so they follow a resize without being placed again.
            buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonBack.Width,
                                                 this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            // Save's right edge sits HOR_2BUTTONS_DISTANCE left of Back, and its top matches
            // Back's.
            buttonSave.Location = new Point(buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - buttonSave.Width, buttonBack.Top);
        }

        // Setup size for LayoutColumn for TableLayoutPanelSetting. 
        private void SetupColumnTableLayoutPanel()
        {
            // For example, width 530, padding 21 and a first label width of 158 give (530 - 42 -
            // 158) / 2 = 165, so the columns are 158, 165 and 165. Integer division drops an odd
            // remainder.
            int columnSize = (this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH) / 2;
            // On a form too narrow for the label column, the styles keep their previous widths.
            if (columnSize > 0)
            {
                // Column 0 is the fixed label width and columns 1 and 2 share the rest equally.
                // The three panels use the same widths, so labels, radios and boxes line up from
                // panel to panel.
                for (int i = 0; i < tableLayoutPanelSIPSetting.ColumnCount; i++)
                {
                    if (i == 0)
                        tableLayoutPanelSIPSetting.ColumnStyles[i].Width = DesignInfo.FIRST_LABEL_WIDTH;
                    else
                        tableLayoutPanelSIPSetting.ColumnStyles[i].Width = columnSize;
                }
                for (int i = 0; i < tableLayoutPanelSipPortSetting.ColumnCount; i++)
                {
                    if (i == 0)
                        tableLayoutPanelSipPortSetting.ColumnStyles[i].Width = DesignInfo.FIRST_LABEL_WIDTH;
                    else
                        tableLayoutPanelSipPortSetting.ColumnStyles[i].Width = columnSize;
                }
                for (int i = 0; i < tableLayoutPanelBfcpPortSetting.ColumnCount; i++)
                {
                    if (i == 0)
                        tableLayoutPanelBfcpPortSetting.ColumnStyles[i].Width = DesignInfo.FIRST_LABEL_WIDTH;
                    else
                        tableLayoutPanelBfcpPortSetting.ColumnStyles[i].Width = columnSize;
                }
            }
        }
        #endregion LayoutUI


        #region DataProcessor
        // Load Control name from Xml file.
        private void LoadLocalizeString()
        {
            // Each control text is looked up by key from the localization data, replacing the
            // designer's English text.
            labelSIPProtocol.Text = GUIDataManager.LocalizeManager.GetString("LBL_11_10_SIP_TRANSPORT_PROTOCOL");
            labelSIPPortNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_SIP_PORT"); 
            this.radioTCP.Text = GUIDataManager.LocalizeManager.GetString("ITM_11_10_SIP_TP_TCP");
            this.radioUDP.Text = GUIDataManager.LocalizeManager.GetString("ITM_11_10_SIP_TP_UDP");
            this.radioAuto.Text = GUIDataManager.LocalizeManager.GetString("ITM_COM_DEFAULT");
            this.radioManual.Text = GUIDataManager.LocalizeManager.GetString("ITM_COM_MANUAL");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");
            // Add BFCP port
            this.labelBFCPortNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_BFCP_PORT_SETTING");
            // The BFCP radios reuse the same keys as the SIP Auto and Manual radios, so the two
            // pairs always read the same.
            this.radioBFCPAuto.Text = GUIDataManager.LocalizeManager.GetString("ITM_COM_DEFAULT");
            this.radioBFCPManual.Text = GUIDataManager.LocalizeManager.GetString("ITM_COM_MANUAL");

            // Set Font.
            GUIHelper.SetFont(this);
        }

        // Load current setting and show on GUI.
        private void LoadSetting(LoadSettingMode loadMode)
        {
            try
            {
                // The 256 passed to every read matches this capacity; change them together.
                StringBuilder RetValue = new StringBuilder(256);
                int retDB;

                //Read OverNatSetting
                retDB = DM.DataBase_ReadSettingParam("//GUI/OverNATSetting", RetValue, 256);
                // Any nonzero read result throws, which skips the remaining reads, so controls not
                // yet reached keep their designer values.
                if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");

                //read SIP protocol
                retDB = DM.DataBase_ReadSettingParam("//GUI/SipProtocol", RetValue, 256);
                if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                // Selecting a radio here can run its CheckedChanged handler, which reads the
                // stored port into the box and enables it or greys it out.
                GUIHelper.SetRadioButton(tableLayoutPanelSIPSetting, RetValue.ToString());
                        
                // get value of SIP Port setting
                retDB = DM.DataBase_ReadSettingParam("//GUI/SipPortSetting", RetValue, 256);
                if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                // In default mode the branch below is skipped, so the SIP box keeps whatever
                // radioAuto_CheckedChanged loaded into it.
                GUIHelper.SetRadioButton(tableLayoutPanelSipPortSetting, RetValue.ToString());

                // "1" is the Tag of radioManual; the stored port is read into the box only in
                // manual mode. RetValue must be compared before the next read reuses it.
                if (RetValue.ToString() == "1")
                {
                    // Reads into the same buffer, which is why the mode value has to be tested
                    // before this call.
                    retDB = DM.DataBase_ReadSettingParam("//GUI/SipPort", RetValue, 256);
                    if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                    textBoxSIPPortNumber.Text = RetValue.ToString();
                }

                // Read BFCP Port
                retDB = DM.DataBase_ReadSettingParam("//GUI/BfcpPortSetting", RetValue, 256);
                if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                GUIHelper.SetRadioButton(tableLayoutPanelBfcpPortSetting, RetValue.ToString());

                // "1" is the Tag of radioBFCPManual, so the stored port is shown only in manual
                // mode.
                if (RetValue.ToString() == "1")
                {
                    retDB = DM.DataBase_ReadSettingParam("//GUI/Lan/BFCPPort", RetValue, 256);
                    if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                    textBoxBFCPPortNumber.Text = RetValue.ToString();
                }
                else
                {
                    // Assigned after the radio is set, so in default mode the box shows 5800
                    // whatever radioBFCPAuto_CheckedChanged loaded.
                    textBoxBFCPPortNumber.Text = defaultBFCPPortNumber;
                }
            }
            catch (Exception ex)
            {
                // Builds a log prefix of the form namespace/class/method, for example
                // HDVC.Forms.Setting/SettingSIP/LoadSetting.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                                    + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                                    + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                int errorCode = 0;

                // Only SQLite exceptions get a specific code; others, including the
                // SystemException thrown for a nonzero read result, show code 0.
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    // Load failures use 10200 and save failures 10201, so the shown code tells
                    // which step failed.
                    errorCode = 10200;
                }
                ErrorManager.ShowError(errorCode);
            }
            
            // Filling the text boxes above runs their TextChanged handlers, which set the flag; it
            // is cleared here so loaded values do not count as user edits.
            m_changeItem = false;
        }

        // Save current data to be function.
        private int SaveSetting()
        {
            try
            {
                // Values are written one at a time; an exception partway leaves the earlier writes
                // stored.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Write SIP protocol value.
                int retDB = DM.DataBase_WriteSettingParam("//GUI/SipProtocol", GUIHelper.GetRadioButton(this.tableLayoutPanelSIPSetting));
                // A nonzero write result throws, and the catch below logs it, shows the error and
                // returns -1.
                if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");

                // Set SIP Port setting
                String setSipType = GUIHelper.GetRadioButton(tableLayoutPanelSipPortSetting);
                retDB = DM.DataBase_WriteSettingParam("//GUI/SipPortSetting", setSipType);
                
                // radioManual carries Tag "1", so this branch matches the SipPortSetting value
                // written just above.
                if (radioManual.Checked)
                {
                    // Stores the box text as typed; buttonSave_Click has already checked that it
                    // parses and lies in 1 to 65535.
                    retDB = DM.DataBase_WriteSettingParam("//GUI/SipPort", textBoxSIPPortNumber.Text);
                    if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }
                else
                {
                    //Auto
                    //Setting default SIP Port = 5060
                    String setSipPort = "5060";

                    // Outside cmIPMode nothing is written in default mode and the stored SipPort
                    // stays as it was.
                    if (ComMode.cmIPMode == GUIDataManager.ConnectionMode)
                    {
                        // If Connection is OverNat and Transco UDP default port value is 15060
                        StringBuilder RetValue = new StringBuilder(256);
                        retDB = DM.DataBase_ReadSettingParam("//GUI/OverNATSetting", RetValue, 256);
                        if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");

                        // Uses the transport radio as currently selected, not the stored protocol;
                        // UDP over NAT gives 15060, every other case keeps 5060.
                        if (this.radioUDP.Checked && RetValue.ToString() == "1")
                        {
                            setSipPort = "15060";
                        }
                        retDB = DM.DataBase_WriteSettingParam("//GUI/SipPort", setSipPort);
                        if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                    }
                }

                // Set BFCP port setting
                setSipType = GUIHelper.GetRadioButton(tableLayoutPanelBfcpPortSetting);
                // Written the same way as the SIP mode, from the Tag of the checked BFCP radio.
                retDB = DM.DataBase_WriteSettingParam("//GUI/BfcpPortSetting", setSipType);

                if (radioBFCPManual.Checked)
                {
                    // Stores the BFCP text as typed; the range and clash checks have already
                    // passed in buttonSave_Click.
                    retDB = DM.DataBase_WriteSettingParam("//GUI/Lan/BFCPPort", textBoxBFCPPortNumber.Text);
                    if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }
                else
                {
                    //Auto
                    //Setting default BFCP Port
                    String setSipPort = defaultBFCPPortNumber;

                    // Default mode always stores 5800, even when the box showed another stored
                    // port.
                    retDB = DM.DataBase_WriteSettingParam("//GUI/Lan/BFCPPort", setSipPort);
                    if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }

                // The wait cursor is reset on the success path here and on the failure path in the
                // catch.
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // Returns 0 on success and -1 after the error has been shown; the caller restarts
                // the core only on 0.
                return 0;
            }
            catch (Exception ex)
            {
                // Reset first, so the error dialog below does not appear under a wait cursor.
                Cursor.Current = System.Windows.Forms.Cursors.Default;

                string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                                          + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                int errorCode = 0;

                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errorCode = 10201;
                }
                ErrorManager.ShowError(errorCode);
                // Tells buttonSave_Click to stop without restarting the core or showing the
                // success message.
                return -1;
            }
        }

        /// <summary>
        /// Passes the SIP box text through SF.UtilTrimZeroStartNumber and writes back the result;
        /// assigning Text runs textBoxSIPPortNumber_TextChanged.
        /// </summary>
        private void trimZeroStartNumber()
        {
            textBoxSIPPortNumber.Text = SF.UtilTrimZeroStartNumber(textBoxSIPPortNumber.Text);
        }
        #endregion DataProcessor


        #region EventProcessor
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Returns to the dialer without saving.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            // Closing drops any unsaved edits; the next opening reloads from the stored settings.
            this.Close();
        }

        // Validate data before save setting.
        private void buttonSave_Click(object sender, EventArgs e)
        {
            bool valid = true;

            // Checks run in the order SIP range, BFCP range, clash, and stop at the first failure,
            // which takes the focus. Clicking Save moves focus off a text box first, so its Leave
            // handler has already replaced empty text with a default.
            if (!GUIHelper.CheckInRange(1, 65535, Convert.ToInt32(textBoxSIPPortNumber.Text)))
            {
                valid = false;
                textBoxSIPPortNumber.Focus();
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_INVALID_PORT_SIP"),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (!GUIHelper.CheckInRange(1, 65535, Convert.ToInt32(textBoxBFCPPortNumber.Text)))
            {
                valid = false;
                textBoxBFCPPortNumber.Focus();
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_INVALID_PORT_SIP"),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (textBoxBFCPPortNumber.Text == textBoxSIPPortNumber.Text)
            {
                valid = false;
                textBoxBFCPPortNumber.Focus();
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAME_PORT_NUM_SPECIFIED"),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            if (valid)
            {
                int Result = 0;
                bool Return = true;

                int saveResult = SaveSetting();
                if (0 == saveResult)
                {
                    m_changeItem = false;

                    // Restart VCC to apply the new setting.
                    if (Return)
                    {
                        try
                        {
                            // The core is restarted only after every value has been saved, so it
                            // starts with the new settings.
                            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            // Any return code is reset to 0, so the success message below appears
                            // whenever the call returns without throwing.
                            Result = ComManager.ReqVCCRestart();
                            if (Result != 0)
                                Result = 0;
                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                            string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                                              + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                                              + System.Reflection.MethodBase.GetCurrentMethod().Name;
                            GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                            // The restart failed but the settings stay saved and the change flag
                            // stays cleared; 10400 is shown and the success message is skipped.
                            ErrorManager.ShowError(10400);
                            return;
                        }
                    }
                }
                else
                {
                    // A failed save has shown its error; no success message follows.
                    return;
                }

                // Result is 0 here after a save and a restart request that did not throw.
                if (Result == 0)
                {
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"), 
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }
            }
        }

        private void SettingSIP_Resize(object sender, EventArgs e)
        {
            // Panels and buttons follow their anchors; only the column widths need computing
            // again.
            SetupColumnTableLayoutPanel();
        }

        private void textBoxSIPPortNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The keystroke filtering itself is done by GUIHelper.ValidationDigit, which is given
            // the same sender and event args.
            GUIHelper.ValidationDigit(sender, e);
            // KeyPress fires before the character is inserted, so this keeps the text from before
            // the keystroke, which TextChanged restores if the new text is rejected.
            prevTextBoxSIPPortNumber = this.textBoxSIPPortNumber.Text;
        }

        private void SettingSIP_Load(object sender, EventArgs e)
        {
            // Runs after the constructor has loaded the settings, so the transport radios already
            // show the stored choice.
            this.Focus();
            // Starts focus on the selected transport radio, and on UDP when neither is checked.
            if (radioTCP.Checked == true)
            {
                this.ActiveControl = radioTCP;
            }
            else
                this.ActiveControl = radioUDP;
        }

        private void textBoxSIPPortNumber_Leave(object sender, EventArgs e)
        {
            // Manual mode has no default of its own, so an empty box gets the same default that
            // default mode would use.
            if (this.textBoxSIPPortNumber.Text == "")
            {
                //Auto have default value 5060 but manual do not have default SIP port ,so have 5060 on textbox
                StringBuilder RetValue = new StringBuilder(256);
                // Both reads below throw on a nonzero result, which leaves the box empty.
                int retDB;

                //Read OverNatSetting
                retDB = DM.DataBase_ReadSettingParam("//GUI/OverNATSetting", RetValue, 256);
                if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");

                StringBuilder RetValue1 = new StringBuilder(256);
                // Uses its own buffer because the NAT flag from the first read is still needed for
                // the test below.
                retDB = DM.DataBase_ReadSettingParam("//GUI/SipProtocol", RetValue1, 256);
                if (retDB != 0) throw new System.SystemException("VCCoreSetting.xml File I/O Error");

                // "1" is the Tag of radioUDP. This reads the saved protocol and NAT values, so an
                // unsaved TCP/UDP change does not affect the default offered here: saved UDP with
                // NAT "1" gives 15060, anything else 5060.
                if (RetValue1.ToString() == "1")
                {
                    if (RetValue.ToString() == "1")
                    {
                        this.textBoxSIPPortNumber.Text = "15060";
                        return;
                    }
                }
                // Reached for stored TCP, or for stored UDP when the NAT flag is not "1".
                this.textBoxSIPPortNumber.Text = "5060";
            }
        }

        private void textBoxSIPPortNumber_TextChanged(object sender, EventArgs e)
        {
            // Empty text skips every check and leaves the prev value as it was; Leave fills it in
            // when the box loses focus.
            if (this.textBoxSIPPortNumber.Text != "")
            {
                if ((this.textBoxSIPPortNumber.Text.Length) > 5)
                {
                    // Reached when a sixth character gets in, which MaxLength 6 allows. For
                    // example, typing "1" after "65535" gives "655351", so the box goes back to
                    // "65535" with the caret at its end. Assigning Text here runs this handler
                    // again, but the restored text has at most five digits, so it stops there.
                    this.textBoxSIPPortNumber.Text = prevTextBoxSIPPortNumber;
                    int publen = prevTextBoxSIPPortNumber.Length;
                    this.textBoxSIPPortNumber.Select(publen, 0);
                    this.textBoxSIPPortNumber.Focus();
                    return;
                }
                try
                {
                    // Only checks that the text parses as an int; text that does not, such as
                    // "12a", goes to the catch and is replaced by the last accepted value. The
                    // range 1 to 65535 is checked only on Save.
                    int.Parse(this.textBoxSIPPortNumber.Text);
                    // Only text that parses becomes the value to restore, so a later rejection
                    // goes back to it.
                    prevTextBoxSIPPortNumber = this.textBoxSIPPortNumber.Text;
                }
                catch (Exception ex)
                {
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                                          + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                    // Assigning the saved text runs this handler again; that text parsed before,
                    // so the second pass accepts it and stops.
                    this.textBoxSIPPortNumber.Text = prevTextBoxSIPPortNumber;
                    int publen = prevTextBoxSIPPortNumber.Length;
                    this.textBoxSIPPortNumber.Select(publen, 0);
                    this.textBoxSIPPortNumber.Focus();
                }
            }
            // Set on every text change, including changes made by the code itself, which is why
            // LoadSetting clears it at the end.
            m_changeItem = true;
        }

        private void radioAuto_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the radio being cleared and the one being set, hence
            // the Checked test. Default mode shows the stored SipPort greyed out and disabled.
            if (radioAuto.Checked)
            {
                StringBuilder RetValue = new StringBuilder(256);
                DM.DataBase_ReadSettingParam("//GUI/SipPort", RetValue, 256);
                // Puts the stored port into the box before disabling it, so default mode shows the
                // stored value rather than the last one typed.
                textBoxSIPPortNumber.Text = RetValue.ToString();
                textBoxSIPPortNumber.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
                textBoxSIPPortNumber.Enabled = false;
            }
            m_changeItem = true;
        }

        private void radioManual_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to manual reloads the stored port, replacing any text typed before.
            if (radioManual.Checked)
            {
                StringBuilder RetValue = new StringBuilder(256);
                DM.DataBase_ReadSettingParam("//GUI/SipPort", RetValue, 256);
                textBoxSIPPortNumber.Text = RetValue.ToString();
                // SystemColors.Window brings back the normal text box background that the
                // default-mode handler replaced with the grey-out colour.
                textBoxSIPPortNumber.BackColor = SystemColors.Window;
                textBoxSIPPortNumber.Enabled = true;
            }
            m_changeItem = true;
        }

        /// <summary>
        /// The chosen transport is read from the radios only at Save, so this handler only marks
        /// the change.
        /// </summary>
        private void radioTCP_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        /// <summary>
        /// UDP is also read directly in SaveSetting, where UDP with NAT "1" gives 15060 in default
        /// mode.
        /// </summary>
        private void radioUDP_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioBFCPAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the stored BFCP port greyed out; Save still writes 5800 in this mode.
            if (radioBFCPAuto.Checked)
            {
                StringBuilder RetValue = new StringBuilder(256);
                // Reads the stored BFCP port so the greyed box shows it; in LoadSetting the box is
                // then overwritten with 5800.
                DM.DataBase_ReadSettingParam("//GUI/Lan/BFCPPort", RetValue, 256);
                textBoxBFCPPortNumber.Text = RetValue.ToString();
                textBoxBFCPPortNumber.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
                textBoxBFCPPortNumber.Enabled = false;
            }
            m_changeItem = true;
        }

        private void radioBFCPManual_CheckedChanged(object sender, EventArgs e)
        {
            // Like the SIP manual handler, this reloads the stored BFCP port and enables the box,
            // dropping any text typed before.
            if (radioBFCPManual.Checked)
            {
                StringBuilder RetValue = new StringBuilder(256);
                DM.DataBase_ReadSettingParam("//GUI/Lan/BFCPPort", RetValue, 256);
                textBoxBFCPPortNumber.Text = RetValue.ToString();
                textBoxBFCPPortNumber.BackColor = SystemColors.Window;
                textBoxBFCPPortNumber.Enabled = true;
            }
            m_changeItem = true;
        }

        private void textBoxBFCPPortNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationDigit(sender, e);
            // As for the SIP box, this keeps the text from before the keystroke for TextChanged to
            // restore.
            prevTextBoxBFCPPortNumber = this.textBoxBFCPPortNumber.Text;
        }

        private void textBoxBFCPPortNumber_Leave(object sender, EventArgs e)
        {
            // An empty box gets 5800 back when it loses focus.
            if (this.textBoxBFCPPortNumber.Text == "")
            {
                this.textBoxBFCPPortNumber.Text = defaultBFCPPortNumber;
            }
        }

        /// <summary>
        /// Works like the SIP handler: text longer than five characters or text that does not parse
        /// is replaced by the last accepted value.
        /// </summary>
        private void textBoxBFCPPortNumber_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxBFCPPortNumber.Text != "")
            {
                if ((this.textBoxBFCPPortNumber.Text.Length) > 5)
                {
                    // For example, typing "9" after "58000" gives "580009", and the box goes back
                    // to "58000" with the caret at its end.
                    this.textBoxBFCPPortNumber.Text = prevTextBoxBFCPPortNumber;
                    int publen = prevTextBoxBFCPPortNumber.Length;
                    this.textBoxBFCPPortNumber.Select(publen, 0);
                    this.textBoxBFCPPortNumber.Focus();
                    return;
                }
                try
                {
                    // Only checks that the text parses; the range 1 to 65535 and the clash with
                    // the SIP port are checked on Save.
                    int.Parse(this.textBoxBFCPPortNumber.Text);
                    prevTextBoxBFCPPortNumber = this.textBoxBFCPPortNumber.Text;
                }
                catch (Exception ex)
                {
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                                          + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                                          + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                    this.textBoxBFCPPortNumber.Text = prevTextBoxBFCPPortNumber;
                    int publen = prevTextBoxBFCPPortNumber.Length;
                    this.textBoxBFCPPortNumber.Select(publen, 0);
                    this.textBoxBFCPPortNumber.Focus();
                }
            }
            m_changeItem = true;
        }

        #endregion EventProcessor

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the components container when disposing, then lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets the radio Tags that map to stored values, and wires every
        /// handler that LoadSetting and the edit logic depend on. The sizes, positions and percent
        /// styles set here are replaced by SetupMainLayout at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelSIPSetting = new System.Windows.Forms.TableLayoutPanel();
            this.labelSIPProtocol = new System.Windows.Forms.Label();
            this.radioUDP = new HDVC.CustomControl.CustomRadio();
            this.radioTCP = new HDVC.CustomControl.CustomRadio();
            this.textBoxSIPPortNumber = new System.Windows.Forms.TextBox();
            this.labelSIPPortNumber = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelSipPortSetting = new System.Windows.Forms.TableLayoutPanel();
            this.radioAuto = new HDVC.CustomControl.CustomRadio();
            this.radioManual = new HDVC.CustomControl.CustomRadio();
            this.tableLayoutPanelBfcpPortSetting = new System.Windows.Forms.TableLayoutPanel();
            this.labelBFCPortNumber = new System.Windows.Forms.Label();
            this.radioBFCPAuto = new HDVC.CustomControl.CustomRadio();
            this.radioBFCPManual = new HDVC.CustomControl.CustomRadio();
            this.textBoxBFCPPortNumber = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelSIPSetting.SuspendLayout();
            this.tableLayoutPanelSipPortSetting.SuspendLayout();
            this.tableLayoutPanelBfcpPortSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSIPSetting
            // 
            this.tableLayoutPanelSIPSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelSIPSetting.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanelSIPSetting.ColumnCount = 3;
            this.tableLayoutPanelSIPSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelSIPSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelSIPSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanelSIPSetting.Controls.Add(this.labelSIPProtocol, 0, 0);
            this.tableLayoutPanelSIPSetting.Controls.Add(this.radioUDP, 2, 0);
            this.tableLayoutPanelSIPSetting.Controls.Add(this.radioTCP, 1, 0);
            this.tableLayoutPanelSIPSetting.Location = new System.Drawing.Point(21, 24);
            this.tableLayoutPanelSIPSetting.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSIPSetting.Name = "tableLayoutPanelSIPSetting";
            this.tableLayoutPanelSIPSetting.RowCount = 2;
            this.tableLayoutPanelSIPSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSIPSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSIPSetting.Size = new System.Drawing.Size(481, 40);
            this.tableLayoutPanelSIPSetting.TabIndex = 0;
            // 
            // labelSIPProtocol
            // 
            this.labelSIPProtocol.AutoSize = true;
            this.labelSIPProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSIPProtocol.ForeColor = System.Drawing.Color.White;
            this.labelSIPProtocol.Location = new System.Drawing.Point(0, 0);
            this.labelSIPProtocol.Margin = new System.Windows.Forms.Padding(0);
            this.labelSIPProtocol.Name = "labelSIPProtocol";
            this.labelSIPProtocol.Size = new System.Drawing.Size(158, 20);
            this.labelSIPProtocol.TabIndex = 0;
            this.labelSIPProtocol.Text = "SIP transport protocol";
            this.labelSIPProtocol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioUDP
            // 
            this.radioUDP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioUDP.ForeColor = System.Drawing.Color.White;
            this.radioUDP.Location = new System.Drawing.Point(316, 0);
            this.radioUDP.Margin = new System.Windows.Forms.Padding(0);
            this.radioUDP.Name = "radioUDP";
            this.radioUDP.Size = new System.Drawing.Size(165, 20);
            this.radioUDP.TabIndex = 1;
            this.radioUDP.TabStop = true;
            this.radioUDP.Tag = "1";
            this.radioUDP.Text = " UDP";
            this.radioUDP.UseVisualStyleBackColor = true;
            this.radioUDP.CheckedChanged += new System.EventHandler(this.radioUDP_CheckedChanged);
            // 
            // radioTCP
            // 
            this.radioTCP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioTCP.ForeColor = System.Drawing.Color.White;
            this.radioTCP.Location = new System.Drawing.Point(158, 0);
            this.radioTCP.Margin = new System.Windows.Forms.Padding(0);
            this.radioTCP.Name = "radioTCP";
            this.radioTCP.Size = new System.Drawing.Size(158, 20);
            this.radioTCP.TabIndex = 0;
            this.radioTCP.TabStop = true;
            this.radioTCP.Tag = "0";
            this.radioTCP.Text = "TCP";
            this.radioTCP.UseVisualStyleBackColor = true;
            this.radioTCP.CheckedChanged += new System.EventHandler(this.radioTCP_CheckedChanged);
            // 
            // textBoxSIPPortNumber
            // 
            this.textBoxSIPPortNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelSipPortSetting.SetColumnSpan(this.textBoxSIPPortNumber, 2);
            this.textBoxSIPPortNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSIPPortNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSIPPortNumber.Location = new System.Drawing.Point(158, 40);
            this.textBoxSIPPortNumber.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxSIPPortNumber.MaxLength = 6;
            this.textBoxSIPPortNumber.Name = "textBoxSIPPortNumber";
            this.textBoxSIPPortNumber.Size = new System.Drawing.Size(323, 21);
            this.textBoxSIPPortNumber.TabIndex = 4;
            this.textBoxSIPPortNumber.TextChanged += new System.EventHandler(this.textBoxSIPPortNumber_TextChanged);
            this.textBoxSIPPortNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSIPPortNumber_KeyPress);
            this.textBoxSIPPortNumber.Leave += new System.EventHandler(this.textBoxSIPPortNumber_Leave);
            // 
            // labelSIPPortNumber
            // 
            this.labelSIPPortNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSIPPortNumber.ForeColor = System.Drawing.Color.White;
            this.labelSIPPortNumber.Location = new System.Drawing.Point(0, 0);
            this.labelSIPPortNumber.Margin = new System.Windows.Forms.Padding(0);
            this.labelSIPPortNumber.Name = "labelSIPPortNumber";
            this.labelSIPPortNumber.Size = new System.Drawing.Size(158, 20);
            this.labelSIPPortNumber.TabIndex = 0;
            this.labelSIPPortNumber.Text = "SIP port number";
            this.labelSIPPortNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.buttonSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.buttonSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(125, 192, 192, 192);
            this.buttonSave.Location = new System.Drawing.Point(314, 351);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 26);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(125, 192, 192, 192);
            this.buttonBack.Location = new System.Drawing.Point(417, 351);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 26);
            this.buttonBack.TabIndex = 9;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // tableLayoutPanelSipPortSetting
            // 
            this.tableLayoutPanelSipPortSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelSipPortSetting.ColumnCount = 3;
            this.tableLayoutPanelSipPortSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelSipPortSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelSipPortSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanelSipPortSetting.Controls.Add(this.textBoxSIPPortNumber, 1, 2);
            this.tableLayoutPanelSipPortSetting.Controls.Add(this.labelSIPPortNumber, 0, 0);
            this.tableLayoutPanelSipPortSetting.Controls.Add(this.radioAuto, 1, 0);
            this.tableLayoutPanelSipPortSetting.Controls.Add(this.radioManual, 2, 0);
            this.tableLayoutPanelSipPortSetting.Location = new System.Drawing.Point(21, 67);
            this.tableLayoutPanelSipPortSetting.Name = "tableLayoutPanelSipPortSetting";
            this.tableLayoutPanelSipPortSetting.RowCount = 3;
            this.tableLayoutPanelSipPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelSipPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelSipPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelSipPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSipPortSetting.Size = new System.Drawing.Size(481, 62);
            this.tableLayoutPanelSipPortSetting.TabIndex = 1;
            // 
            // radioAuto
            // 
            this.radioAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioAuto.ForeColor = System.Drawing.Color.White;
            this.radioAuto.Location = new System.Drawing.Point(158, 0);
            this.radioAuto.Margin = new System.Windows.Forms.Padding(0);
            this.radioAuto.Name = "radioAuto";
            this.radioAuto.Size = new System.Drawing.Size(158, 20);
            this.radioAuto.TabIndex = 2;
            this.radioAuto.TabStop = true;
            this.radioAuto.Tag = "0";
            this.radioAuto.Text = "Auto";
            this.radioAuto.UseVisualStyleBackColor = true;
            this.radioAuto.CheckedChanged += new System.EventHandler(this.radioAuto_CheckedChanged);
            // 
            // radioManual
            // 
            this.radioManual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioManual.ForeColor = System.Drawing.Color.White;
            this.radioManual.Location = new System.Drawing.Point(316, 0);
            this.radioManual.Margin = new System.Windows.Forms.Padding(0);
            this.radioManual.Name = "radioManual";
            this.radioManual.Size = new System.Drawing.Size(165, 20);
            this.radioManual.TabIndex = 3;
            this.radioManual.TabStop = true;
            this.radioManual.Tag = "1";
            this.radioManual.Text = "Manual";
            this.radioManual.UseVisualStyleBackColor = true;
            this.radioManual.CheckedChanged += new System.EventHandler(this.radioManual_CheckedChanged);
            // 
            // tableLayoutPanelBfcpPortSetting
            // 
            this.tableLayoutPanelBfcpPortSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelBfcpPortSetting.ColumnCount = 3;
            this.tableLayoutPanelBfcpPortSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelBfcpPortSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelBfcpPortSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanelBfcpPortSetting.Controls.Add(this.labelBFCPortNumber, 0, 0);
            this.tableLayoutPanelBfcpPortSetting.Controls.Add(this.radioBFCPAuto, 1, 0);
            this.tableLayoutPanelBfcpPortSetting.Controls.Add(this.radioBFCPManual, 2, 0);
            this.tableLayoutPanelBfcpPortSetting.Controls.Add(this.textBoxBFCPPortNumber, 1, 2);
            this.tableLayoutPanelBfcpPortSetting.Location = new System.Drawing.Point(21, 135);
            this.tableLayoutPanelBfcpPortSetting.Name = "tableLayoutPanelBfcpPortSetting";
            this.tableLayoutPanelBfcpPortSetting.RowCount = 3;
            this.tableLayoutPanelBfcpPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelBfcpPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelBfcpPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelBfcpPortSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBfcpPortSetting.Size = new System.Drawing.Size(481, 63);
            this.tableLayoutPanelBfcpPortSetting.TabIndex = 4;
            // 
            // labelBFCPortNumber
            // 
            this.labelBFCPortNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBFCPortNumber.ForeColor = System.Drawing.Color.White;
            this.labelBFCPortNumber.Location = new System.Drawing.Point(0, 0);
            this.labelBFCPortNumber.Margin = new System.Windows.Forms.Padding(0);
            this.labelBFCPortNumber.Name = "labelBFCPortNumber";
            this.labelBFCPortNumber.Size = new System.Drawing.Size(158, 21);
            this.labelBFCPortNumber.TabIndex = 0;
            this.labelBFCPortNumber.Text = "BFCP port number";
            this.labelBFCPortNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioBFCPAuto
            // 
            this.radioBFCPAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioBFCPAuto.ForeColor = System.Drawing.Color.White;
            this.radioBFCPAuto.Location = new System.Drawing.Point(158, 0);
            this.radioBFCPAuto.Margin = new System.Windows.Forms.Padding(0);
            this.radioBFCPAuto.Name = "radioBFCPAuto";
            this.radioBFCPAuto.Size = new System.Drawing.Size(158, 21);
            this.radioBFCPAuto.TabIndex = 5;
            this.radioBFCPAuto.TabStop = true;
            this.radioBFCPAuto.Tag = "0";
            this.radioBFCPAuto.Text = "Auto";
            this.radioBFCPAuto.UseVisualStyleBackColor = true;
            this.radioBFCPAuto.CheckedChanged += new System.EventHandler(this.radioBFCPAuto_CheckedChanged);
            // 
            // radioBFCPManual
            // 
            this.radioBFCPManual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioBFCPManual.ForeColor = System.Drawing.Color.White;
            this.radioBFCPManual.Location = new System.Drawing.Point(316, 0);
            this.radioBFCPManual.Margin = new System.Windows.Forms.Padding(0);
            this.radioBFCPManual.Name = "radioBFCPManual";
            this.radioBFCPManual.Size = new System.Drawing.Size(165, 21);
            this.radioBFCPManual.TabIndex = 6;
            this.radioBFCPManual.TabStop = true;
            this.radioBFCPManual.Tag = "1";
            this.radioBFCPManual.Text = "Manual";
            this.radioBFCPManual.UseVisualStyleBackColor = true;
            this.radioBFCPManual.CheckedChanged += new System.EventHandler(this.radioBFCPManual_CheckedChanged);
            // 
            // textBoxBFCPPortNumber
            // 
            this.textBoxBFCPPortNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelBfcpPortSetting.SetColumnSpan(this.textBoxBFCPPortNumber, 2);
            this.textBoxBFCPPortNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBFCPPortNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxBFCPPortNumber.Location = new System.Drawing.Point(158, 42);
            this.textBoxBFCPPortNumber.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxBFCPPortNumber.MaxLength = 6;
            this.textBoxBFCPPortNumber.Name = "textBoxBFCPPortNumber";
            this.textBoxBFCPPortNumber.Size = new System.Drawing.Size(323, 21);
            this.textBoxBFCPPortNumber.TabIndex = 7;
            this.textBoxBFCPPortNumber.TextChanged += new System.EventHandler(this.textBoxBFCPPortNumber_TextChanged);
            this.textBoxBFCPPortNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxBFCPPortNumber_KeyPress);
            this.textBoxBFCPPortNumber.Leave += new System.EventHandler(this.textBoxBFCPPortNumber_Leave);
            // 
            // SettingSIP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(530, 389);
            this.Controls.Add(this.tableLayoutPanelBfcpPortSetting);
            this.Controls.Add(this.tableLayoutPanelSipPortSetting);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tableLayoutPanelSIPSetting);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingSIP";
            this.Text = "SettingSIP";
            this.Load += new System.EventHandler(this.SettingSIP_Load);
            this.Resize += new System.EventHandler(this.SettingSIP_Resize);
            this.tableLayoutPanelSIPSetting.ResumeLayout(false);
            this.tableLayoutPanelSIPSetting.PerformLayout();
            this.tableLayoutPanelSipPortSetting.ResumeLayout(false);
            this.tableLayoutPanelSipPortSetting.PerformLayout();
            this.tableLayoutPanelBfcpPortSetting.ResumeLayout(false);
            this.tableLayoutPanelBfcpPortSetting.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
