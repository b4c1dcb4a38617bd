using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using HDVC.Business;
using TsunagaruNET;
using System.Reflection;

namespace HDVC.Forms.Setting
{
    public partial class SettingServiceRegistration1 : Form
    {
        /// <summary>
        /// Start an event to back to the main screen 
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent;
        private const int THISFORM_FIRTCOLUMN = 150;
        private const int THISFORM_EDITBOX_WIDTH = 60;
        private const int THISFORM_HYPHEN_WIDTH = 35;
        /// <summary>
        /// This is the number of characters per activation key part. Four parts make the 16
        /// characters checked in buttonNext_Click.
        /// </summary>
        private const int MAX_ACTIVATION_KEY = 4;
        private const int MAX_REGISTRATIONID = 8;
        private bool nettex1key = true;
        private bool nettex2key = true;
        private bool nettex3key = true;
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;
        /// <summary>
        /// A value of -1 means no error. Any other value is a code passed to
        /// ErrorManager.ShowError.
        /// </summary>
        private int m_errorCode = -1; //error code
        private string previous_text1_value = "";
        private string previous_text2_value = "";
        private string previous_text3_value = "";
        private string previous_text4_value = "";
        private string previous_textR_value = "";
        //Setting of form
        public SettingServiceRegistration1()
        {
            InitializeComponent();
            // This must run before SetupMainLayout, because the agreement box height there is
            // computed from this text.
            LoadLocalizeString();
            SetupMainLayout();
        }
        //Set Layout Form
        private void SetupMainLayout()
        {
            //Full screen display
            this.Size = HDVC.Forms.Common.DesignInfo.DisplayArea.FullSize;

            this.labelHeader.Location = new System.Drawing.Point(HDVC.Forms.Common.DesignInfo.FORM_VER_PADING, HDVC.Forms.Common.DesignInfo.FORM_HOR_PADING);
            this.labelHeader.Width = this.ClientRectangle.Width - HDVC.Forms.Common.DesignInfo.FORM_VER_PADING * 2;

            //Set the horizontal line coordinates
            this.m_X1 = HDVC.Forms.Common.DesignInfo.FORM_VER_PADING / 2;
            // The divider sits VER_CONTROLS_DISTANCE below the header, and the table sits the same
            // distance below the divider.
            this.m_Y1 = this.labelHeader.Bottom + HDVC.Forms.Common.DesignInfo.VER_CONTROLS_DISTANCE;
            this.m_X2 = this.ClientRectangle.Width - HDVC.Forms.Common.DesignInfo.FORM_VER_PADING / 2;
            this.m_Y2 = this.m_Y1;

            //Set the minimum height of the textbox
            textBoxKeyNo1.MinimumSize = textBoxKeyNo2.MinimumSize = textBoxKeyNo3.MinimumSize = textBoxKeyNo4.MinimumSize = textBoxRegisterID.MinimumSize = new System.Drawing.Size(0, HDVC.Forms.Common.DesignInfo.TEXTBOX_HEIGHT);
            //Tablelayout
            tableLayoutPanelActivation.Location = new System.Drawing.Point(HDVC.Forms.Common.DesignInfo.FORM_VER_PADING, this.m_Y1 + HDVC.Forms.Common.DesignInfo.VER_CONTROLS_DISTANCE);
            tableLayoutPanelActivation.Width = this.ClientRectangle.Width - HDVC.Forms.Common.DesignInfo.FORM_VER_PADING * 2;
            // This must be the same FIRST_LABEL_WIDTH that SetupColumnTableLayoutPanel subtracts
            // when it shares out the remaining width.
            tableLayoutPanelActivation.ColumnStyles[0].Width = HDVC.Forms.Common.DesignInfo.FIRST_LABEL_WIDTH;
            //Set the size of the column
            SetupColumnTableLayoutPanel();
            //Set the size of the line
            for (int row = 0; row < tableLayoutPanelActivation.RowCount; row++)
            {
                // Rows 0, 2 and 4 hold the key boxes, the registration ID and the agreement box.
                // Rows 1 and 3 are spacing, and row 5 keeps its designer height.
                switch (row)
                {
                    case 0:/* line 0*/
                    case 2:/* line 2*/
                    case 4:/* line 4*/
                        {
                            tableLayoutPanelActivation.RowStyles[row].Height = textBoxKeyNo1.Height;
                            break;
                        }
                    case 1:/* line 1*/
                    case 3:/* line 3*/
                        {
                            tableLayoutPanelActivation.RowStyles[row].Height = HDVC.Forms.Common.DesignInfo.VER_CONTROLS_DISTANCE;
                            break;
                        }
                }
            }
            checkboxAgree.Height = 20;
            if (checkboxAgree.Text != "")
            {
                int totalLineCount = checkboxAgree.Text.Split('\n').Length;
                //1 line contains the inadequate height, the height is recalculated
                if (totalLineCount > 1)
                {
                    // Each line gets 20 pixels, so a text with three lines gets 20 + 2 × 20 = 60.
                    checkboxAgree.Height = checkboxAgree.Height + (totalLineCount - 1) * 20;
                }
            }


            //Set the Size of the button
            buttonBack.Size = buttonCancel.Size = buttonNext.Size = HDVC.Forms.Common.DesignInfo.BUTTON_SIZE;

            //Form button "Cancel" placement fixing
            buttonCancel.Location = new System.Drawing.Point(ClientRectangle.Width - HDVC.Forms.Common.DesignInfo.FORM_VER_PADING - buttonCancel.Width, ClientRectangle.Height - HDVC.Forms.Common.DesignInfo.FORM_HOR_PADING - buttonCancel.Height);
            //buttonNext button position fixing
            buttonNext.Location = new System.Drawing.Point(buttonCancel.Left - HDVC.Forms.Common.DesignInfo.HOR_3BUTTONS_DISTANCE - buttonCancel.Width, buttonCancel.Top);
            //buttonBack button position fixing
            buttonBack.Location = new System.Drawing.Point(buttonNext.Left - HDVC.Forms.Common.DesignInfo.HOR_3BUTTONS_DISTANCE - buttonNext.Width, buttonNext.Top);

            // The limit is one above the four characters of a key part, overriding the designer's
            // value of 4, so a fifth character can reach a box. The "Length > MAX_ACTIVATION_KEY"
            // tests in the KeyPress handlers can only be true because of this extra room.
            textBoxKeyNo1.MaxLength = textBoxKeyNo2.MaxLength = textBoxKeyNo3.MaxLength = textBoxKeyNo4.MaxLength = MAX_ACTIVATION_KEY + 1;
            textBoxRegisterID.MaxLength = MAX_REGISTRATIONID;

            // Setting Text raises TextChanged, which uppercases and checks the value and moves
            // focus forward when a part is full.
            textBoxKeyNo1.Text = m_activationKey1ForRedisplay;
            textBoxKeyNo2.Text = m_activationKey2ForRedisplay;
            textBoxKeyNo3.Text = m_activationKey3ForRedisplay;
            textBoxKeyNo4.Text = m_activationKey4ForRedisplay;
            textBoxRegisterID.Text = m_registrationIDForRedisplay;
        }
        //Setting of column tablelayoutpanel
        private void SetupColumnTableLayoutPanel()
        {
            int editBoxWidth = 0;
            Rectangle clientRect = this.ClientRectangle;
            // (Line width - (30 x 2 ) margin - 1st column width - 3 dash widths (35)) / 4
            editBoxWidth = (clientRect.Width - HDVC.Forms.Common.DesignInfo.FORM_VER_PADING * 2 - HDVC.Forms.Common.DesignInfo.FIRST_LABEL_WIDTH - 35 * 3) / 4;
            //Change the size of the column
            if (editBoxWidth > 0)
            {
                // Odd columns hold the four key boxes, and columns 2, 4 and 6 hold the hyphen
                // images. Column 0 is set in SetupMainLayout, so the widths add up to about the
                // panel width set there.
                for (int column = 1; column < tableLayoutPanelActivation.ColumnCount; column++)
                {
                    switch (column)
                    {
                        case 1:/* 1.column */
                        case 3:/* 3.column */
                        case 5:/* 5.column */
                        case 7:/* 7.column */
                            {
                                tableLayoutPanelActivation.ColumnStyles[column].Width = editBoxWidth;
                                break;
                            }
                        case 2:/* 2.column */
                        case 4:/* 4.column */
                        case 6:/* 6.column */
                            {
                                tableLayoutPanelActivation.ColumnStyles[column].Width = THISFORM_HYPHEN_WIDTH;
                                break;
                            }
                    }
                }
            }

            //Set the coordinates of the horizontal line
            this.m_X1 = HDVC.Forms.Common.DesignInfo.FORM_VER_PADING / 2;
            // These are repeated here because Resize calls only this method, and Paint reads the
            // line's right end, which depends on the client width.
            this.m_Y1 = this.labelHeader.Bottom + HDVC.Forms.Common.DesignInfo.VER_CONTROLS_DISTANCE;
            this.m_X2 = this.ClientRectangle.Width - HDVC.Forms.Common.DesignInfo.FORM_VER_PADING / 2;
            this.m_Y2 = this.m_Y1;
        }

        //Set the character string of the resource file
        private void LoadLocalizeString()
        {
            labelHeader.Text = HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_ENTER_ACTKEY");
            labelKeyNo.Text = HDVC.Business.GUIDataManager.LocalizeManager.GetString("LBL_M_ACTKEY");
            labelRegisterID.Text = HDVC.Business.GUIDataManager.LocalizeManager.GetString("LBL_M_REGID");
            checkboxAgree.Text = HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_SEND_MACADDR");

            buttonNext.Text = HDVC.Business.GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT");
            buttonCancel.Text = HDVC.Business.GUIDataManager.LocalizeManager.GetString("BTN_M_CANCEL");
            buttonBack.Text = HDVC.Business.GUIDataManager.LocalizeManager.GetString("BTN_M_PREV");

            HDVC.Forms.Common.GUIHelper.SetFont(this);
        }

        #region Get activation information

        /// <summary>
        /// Get activation information
        /// </summary>
        private void GetServiceState(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This is reset on every attempt. A value of -1 means the call succeeded, and
                // buttonNext_Click then takes the success branch.
                m_errorCode = -1;
                // The server takes the key without separators: "ABCD-EF01-2345-6789" becomes
                // "ABCDEF0123456789".
                string keyNo = HDVC.Business.ServiceManager.ActivationKeyNo.Replace("-", "");
                // The result is kept in ServiceManager.StateService. buttonNext_Click later reads
                // RegistrationKey from it.
                HDVC.Business.ServiceManager.StateService = HDVC.Business.ServiceManager.TsunagaruNet.GetServiceState(keyNo,
                    HDVC.Business.ServiceManager.RegistrationID, HDVC.Business.ServiceManager.MACAddress);
            }
            catch (Exception ex)
            {
                //List the current namespace/class/method name in the log for the convenience of debugging
                string currentMethodInfo = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                HDVC.Forms.Common.GUIEventLogger.Error(currentMethodInfo + " Error message " + ex.Message);
                // Parse and format failures map to 10502, the same code as an HTTP error status
                // below.
                if (ex is HttpParseException || ex is FormatException)
                {
                    //  Parameter is invalid
                    m_errorCode = 10502;
                }
                else if (ex is NotLoginException)
                {
                    //  Server call（NotLoginException）
                    m_errorCode = 10504;
                }
                else if (ex is FailureException)
                {
                    //  Failed at the time of the server call（FailureException）
                    m_errorCode = (int)((FailureException)ex).ErrorCode;
                }
                else
                {
                    // Only an HTTP error status (ProtocolError) counts as 10502. Every other
                    // WebException, such as a timeout or a failed name lookup, and any other
                    // exception become 10501.
                    WebException wex = ex as WebException;
                    if (wex != null && wex.Status == WebExceptionStatus.ProtocolError)
                    {
                        m_errorCode = 10502;
                    }
                    else
                    {
                        //   Other server access error
                        m_errorCode = 10501;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Processing when [next] button clicked
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            //Set the MAC address get by access InfoManager library.
            HDVC.Business.ServiceManager.MACAddress = HDVC.Business.InfoManager.GetMACAddress("").ToString();
            //Register ID set
            HDVC.Business.ServiceManager.RegistrationID = textBoxRegisterID.Text;
            //Activation Key set
            HDVC.Business.ServiceManager.ActivationKeyNo = textBoxKeyNo1.Text + "-" + textBoxKeyNo2.Text + "-" + textBoxKeyNo3.Text + "-" + textBoxKeyNo4.Text;

            //textBox check
            string actKeyTemp = textBoxKeyNo1.Text + textBoxKeyNo2.Text + textBoxKeyNo3.Text + textBoxKeyNo4.Text;
            // The ServiceManager fields were already overwritten above, even when the checks below
            // reject the entry.
            bool judge = true;
            // The required 16 is four parts of MAX_ACTIVATION_KEY characters. Focus goes to the
            // first part that is short.
            if (actKeyTemp.Length != 16)
            {
                judge = false;
                if (textBoxKeyNo1.Text.Length < 4)
                {
                    textBoxKeyNo1.Focus();
                }
                else if (textBoxKeyNo2.Text.Length < 4)
                {
                    textBoxKeyNo2.Focus();
                }
                else if (textBoxKeyNo3.Text.Length < 4)
                {
                    textBoxKeyNo3.Focus();
                }
                else if (textBoxKeyNo4.Text.Length < 4)
                {
                    textBoxKeyNo4.Focus();
                }
                // Unchecking disables Next through checkboxAgree_CheckedChanged, so the user must
                // agree again after each rejected attempt.
                checkboxAgree.Checked = false;
                HDVC.Forms.Common.GUIHelper.ShowMessageBox(HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_WRONG_ACTKEY"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation,0);
            }
            else if (HDVC.Business.ServiceManager.RegistrationID.Length != MAX_REGISTRATIONID)
            {
                // The registration ID must have exactly MAX_REGISTRATIONID characters. The box's
                // MaxLength stops longer input.
                judge = false;
                textBoxRegisterID.Focus();
                checkboxAgree.Checked = false;
                HDVC.Forms.Common.GUIHelper.ShowMessageBox(HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_WRONG_REGID"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation,0);
            }


            // When the checks pass, the entry is copied to the static redisplay fields before the
            // server call. It therefore reappears when this step is opened again, even after a
            // server error.
            if (judge)
            {
                //for redisplay
                m_activationKey1ForRedisplay = textBoxKeyNo1.Text;
                m_activationKey2ForRedisplay = textBoxKeyNo2.Text;
                m_activationKey3ForRedisplay = textBoxKeyNo3.Text;
                m_activationKey4ForRedisplay = textBoxKeyNo4.Text;
                m_registrationIDForRedisplay = textBoxRegisterID.Text;

                HDVC.Forms.Common.ProgressDialog progressDialog = new HDVC.Forms.Common.ProgressDialog(this);
                //Activation the activation process here.
                progressDialog.DoWorkEvent += new HDVC.Forms.Common.DoWorkBackgroundEventHandler(GetServiceState);
                // ShowDialog does not return until the dialog closes, so m_errorCode is read below
                // only after that.
                progressDialog.ShowDialog();

                if (m_errorCode == -1)
                {
                    //購入済も再登問い合わせ済もインストール済 登録情報引継も
                    if (HDVC.Business.ServiceManager.Classification == ServiceType.Active)
                    {
                        // Only this branch copies the registration key from the server state
                        // before moving on.
                        HDVC.Business.ServiceManager.RegistrationKey = HDVC.Business.ServiceManager.StateService.RegistrationKey;
                        //Register
                        if (null != GoNextItemEvent)
                        {
                            GoNextItemEvent("ServiceReg2");
                            // Close runs only when a handler is subscribed. With no subscriber the
                            // form stays open.
                            Close();
                        }
                    }
                    else
                    {
                        //The case where the Client management number of the client management service state search result and client management number of "service information to be stored in the device" is different
                        //Activation The key has already been registered,Please Confirm
                        if (HDVC.Business.ServiceManager.Classification == ServiceType.Update)
                        {
                            checkboxAgree.Checked = false;
                            HDVC.Forms.Common.GUIHelper.ShowMessageBox(HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_ALREADY_REGISTERD_ACTKEY"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation,0);
                        }
                        //If Customer accept incomplete, proceeding to "reregistration confirmation" screen
                        else if (HDVC.Business.ServiceManager.Classification == ServiceType.Reregist)
                        {

                            string messageWithConvertedTerminalID = HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_NAT_REREGIST");
                            // The terminal ID is shown with a hyphen after its third character, so
                            // 1234567 becomes 123-4567. This text replaces the XXXXXXX placeholder
                            // in the localized message.
                            messageWithConvertedTerminalID = messageWithConvertedTerminalID.Replace("XXXXXXX",
                                HDVC.Business.ServiceManager.TerminalID.ToString().Insert(3, "-"));
                            DialogResult dialogResult = HDVC.Forms.Common.GUIHelper.ShowMessageBox(
                                messageWithConvertedTerminalID,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1);
                            // Answering No leaves the form open with the agreement still checked.
                            if (DialogResult.Yes == dialogResult && null != GoNextItemEvent)
                            {
                                GoNextItemEvent("ServiceReg2");
                                Close();
                            }

                        }
                        else
                        {
                            //Register
                            if (null != GoNextItemEvent)
                            {
                                GoNextItemEvent("ServiceReg2");
                                Close();
                            }
                        }
                    }
                }
                else
                {
                    // Both codes send the wizard back to the "ServiceReg" step after the network
                    // message. The return keeps ErrorManager.ShowError from showing a second
                    // error.
                    if (m_errorCode == 10504 || m_errorCode == 1011 )//10504: internet not connect
                    {
                        //Network error
                        HDVC.Forms.Common.GUIHelper.ShowMessageBox(HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_NETOWORK_NOT_RESPONDING"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation,0);

                        //Register
                        if (null != GoNextItemEvent)
                        {
                            GoNextItemEvent("ServiceReg");
                            Close();
                        }
                        return;
                    }
                    //InitActivation is failed, proceeding to "Failure information" screen
                    if (m_errorCode == 100 || m_errorCode == 101)
                    {
                        textBoxKeyNo1.Focus();
                    }
                    else if (m_errorCode == 200)
                    {
                        textBoxRegisterID.Focus();
                    }
                    // The agreement is cleared for every server error, as it is for local check
                    // failures.
                    checkboxAgree.Checked = false;
                    HDVC.Forms.Common.ErrorManager.ShowError(m_errorCode);
                }
            }
        }

        /// <summary>
        /// Processing when [cancel] button clicked
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            //do you wish to quit the service registration？
            DialogResult ret = HDVC.Forms.Common.GUIHelper.ShowMessageBox(
                HDVC.Business.GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_QUIT_NAT_REGIST"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1);

            if (ret == DialogResult.Yes)
            {
                // Cancel switches straight to the dialer status without raising GoNextItemEvent.
                HDVC.Business.GUIDataManager.MainGUIStatus = HDVC.Business.GUIStatus.gsDialer;
                Close();
            }
        }

        private void SettingServiceRegistration1_Load(object sender, EventArgs e)
        {
            this.Focus();
            // This gives the first key part focus when the form appears, whatever the redisplay
            // assignments did to focus.
            ActiveControl = textBoxKeyNo1;
        }

        /// <summary>
        /// Event handler for KeyPress event (2rd line textbox)
        /// </summary>
        private void textBoxKeyNo1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow some key press
            // when the key prohibited 、 keypress event on  Handled is set to true by the processing of ValidationHex
            HDVC.Forms.Common.GUIHelper.ValidationHex(sender, e);
            char keyChar = e.KeyChar;
            // Backspace, Ctrl+V, Ctrl+A, Ctrl+C and Ctrl+X do not move the cursor
            if (!e.Handled && e.KeyChar != (char)Keys.Back && keyChar != (char)22 && keyChar != (char)1 && keyChar != (char)3 && keyChar != (char)24)
            {
                // KeyPress runs before the character is added, so a length of MAX_ACTIVATION_KEY
                // means the box was already full when this key came.
                if (textBoxKeyNo1.Text.Length >= MAX_ACTIVATION_KEY)
                {
                    textBoxKeyNo2.Focus();
                    // A SelectionStart past the end of the text puts the caret at the end.
                    textBoxKeyNo2.SelectionStart = textBoxKeyNo2.TextLength + 1;
                }
            }
            //2014/09/01 UT-PTM-140617-001 set black box issue fix.
            previous_text1_value = textBoxKeyNo1.Text;
            //Network password block
            if (keyChar == (char)22 || keyChar == (char)1 || keyChar == (char)3 || (keyChar == (char)24 && textBoxKeyNo1.Text.Length > MAX_ACTIVATION_KEY))
            {
                nettex1key = false;
            }
            else
            {
                nettex1key = true;
            }
        }

        /// <summary>
        /// Event handler for KeyPress event (3rd line textbox)
        /// </summary>
        private void textBoxKeyNo2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow some key press
            // when the key prohibited 、 keypress event on Handled is set to true by the processing of ValidationHex
            HDVC.Forms.Common.GUIHelper.ValidationHex(sender, e);
            char keyChar = e.KeyChar;
            // Backspace, Ctrl+V, Ctrl+A, Ctrl+C and Ctrl+X do not move the cursor
            if (!e.Handled && e.KeyChar != (char)Keys.Back && keyChar != (char)22 && keyChar != (char)1 && keyChar != (char)3 && keyChar != (char)24)
            {
                // If the input character count is limited, go to the next column
                if (textBoxKeyNo2.Text.Length >= MAX_ACTIVATION_KEY)
                {
                    textBoxKeyNo3.Focus();
                    textBoxKeyNo3.SelectionStart = textBoxKeyNo3.TextLength + 1;
                }
            }
            //2014/09/01 UT-PTM-140617-001 set black box issue fix.
            previous_text2_value = textBoxKeyNo2.Text;
            //if blank and push back key,set cursor to the back texbox
            if (!e.Handled)
            {
                if (e.KeyChar == (char)Keys.Back && keyChar != (char)22 && keyChar != (char)1 && keyChar != (char)3 && keyChar != (char)24)
                {
                    // Backspace in an empty box moves focus to the previous box with the caret at
                    // its end, so deleting can continue across parts.
                    if (textBoxKeyNo2.Text.Length == 0)
                    {
                        textBoxKeyNo1.Focus();
                        textBoxKeyNo1.SelectionStart = textBoxKeyNo1.TextLength + 1;
                    }
                }
            }
            //Network password block
            if (keyChar == (char)22 || keyChar == (char)1 || keyChar == (char)3 || (keyChar == (char)24 && textBoxKeyNo2.Text.Length > MAX_ACTIVATION_KEY))
            {
                nettex2key = false;
            }
            else
            {
                nettex2key = true;
            }
        }

        /// <summary>
        /// Event handler for KeyPress event (4rd line textbox)
        /// </summary>
        private void textBoxKeyNo3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow some key press
            // when the key prohibited 、 keypress event on  Handled is set to true by the processing of ValidationHex
            HDVC.Forms.Common.GUIHelper.ValidationHex(sender, e);
            char keyChar = e.KeyChar;
            // Backspace, Ctrl+V, Ctrl+A, Ctrl+C and Ctrl+X do not move the cursor
            if (!e.Handled && e.KeyChar != (char)Keys.Back && keyChar != (char)22 && keyChar != (char)1 && keyChar != (char)3 && keyChar != (char)24)
            {
                // If the input character count is limited, go to the next column
                if (textBoxKeyNo3.Text.Length >= MAX_ACTIVATION_KEY)
                {
                    textBoxKeyNo4.Focus();
                    textBoxKeyNo4.SelectionStart = textBoxKeyNo4.TextLength + 1;
                }
            }
            //2014/09/01 UT-PTM-140617-001 set black box issue fix.
            previous_text3_value = textBoxKeyNo3.Text;
            //if blank and push back key,set cursor to the back texbox
            if (!e.Handled)
            {
                if (e.KeyChar == (char)Keys.Back && keyChar != (char)22 && keyChar != (char)1 && keyChar != (char)3 && keyChar != (char)24)
                {
                    if (textBoxKeyNo3.Text.Length == 0)
                    {
                        textBoxKeyNo2.Focus();
                        textBoxKeyNo2.SelectionStart = textBoxKeyNo2.TextLength + 1;
                    }
                }
            }
            //Network password block
            if (keyChar == (char)22 || keyChar == (char)1 || keyChar == (char)3 || (keyChar == (char)24 && textBoxKeyNo3.Text.Length > MAX_ACTIVATION_KEY))
            {
                nettex3key = false;
            }
            else
            {
                nettex3key = true;
            }
        }

        /// <summary>
        /// Event handler for KeyPress event (5th line textbox)
        /// </summary>
        private void textBoxKeyNo4_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow some key press
            // when the key prohibited 、 keypress event on  Handled is set to true by the processing of ValidationHex
            HDVC.Forms.Common.GUIHelper.ValidationHex(sender, e);
            // As the last part, this box has no forward move, only the backward move on Backspace.
            char keyChar = e.KeyChar;
            //if blank and push back key,set cursor to the back texbox
            if (!e.Handled)
            {
                if (e.KeyChar == (char)Keys.Back && keyChar != (char)22 && keyChar != (char)1 && keyChar != (char)3 && keyChar != (char)24)
                {
                    if (textBoxKeyNo4.Text.Length == 0)
                    {
                        textBoxKeyNo3.Focus();
                        textBoxKeyNo3.SelectionStart = textBoxKeyNo3.TextLength + 1;
                    }
                }
            }
            //2014/09/01 UT-PTM-140617-001 set black box issue fix.
            previous_text4_value = textBoxKeyNo4.Text;
        }

        /// <summary>
        /// Event handler for KeyPress event (1st line textbox)
        /// </summary>
        private void textBoxRegisterID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow some key press
            // when the key prohibited 、 keypress event on  Handled is set to true by the processing of ValidationHex
            HDVC.Forms.Common.GUIHelper.ValidationHex(sender, e);
            //2014/09/01 UT-PTM-140617-001 set black box issue fix.
            previous_textR_value = textBoxRegisterID.Text;
        }

        /// <summary>
        /// Event handler for Resize event
        /// </summary>
        private void SettingServiceRegistration1_Resize(object sender, EventArgs e)
        {
            // Only the column widths and the line coordinates are recomputed. The header, the
            // buttons and the row heights keep the values set in SetupMainLayout.
            SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// Event handler for CheckChanged event (checkboxAgree)
        /// </summary>
        private void checkboxAgree_CheckedChanged(object sender, EventArgs e)
        {
            // Next stays disabled until the MAC address agreement is checked. The designer also
            // starts it disabled.
            if (checkboxAgree.Checked)
            {
                buttonNext.Enabled = true;
            }
            else
            {
                buttonNext.Enabled = false;
            }
        }

        /// <summary>
        /// Click event processing of the button buttonBack
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            //Register
            if(null != GoNextItemEvent)
            {
                // "ServiceReg" is the step before this one. The same target is used after a
                // network failure.
                GoNextItemEvent("ServiceReg");
                Close();
            }
        }

        /// <summary>
        ///Processing when the character Change event
        /// </summary>
        private void textBoxKeyNo1_TextChanged(object sender, EventArgs e)
        {
            int CursorPos = 0;
            if (textBoxKeyNo1.Text != "")
            {
                // The caret is captured before Text is reassigned, because assigning Text moves
                // the caret to the start. It is restored below so that uppercasing does not make
                // the caret jump.
                CursorPos = textBoxKeyNo1.SelectionStart;
                //The variable text change
                textBoxKeyNo1.Text = textBoxKeyNo1.Text.ToUpper();
                //Copy, Paste character string determination processing
                if (HDVC.Forms.Common.GUIHelper.ValidationHexString(textBoxKeyNo1.Text, 4) == false)
                {
                    // Rejected text, for example a pasted non-hex string, is replaced by the last
                    // accepted value with the caret at its end. This assignment re-enters the
                    // handler, which checks the restored value again.
                    textBoxKeyNo1.Text = previous_text1_value;
                    int select_num = previous_text1_value.Length;
                    textBoxKeyNo1.Select(select_num, 0);
                    textBoxKeyNo1.Focus();
                }
                else
                {
                    previous_text1_value = textBoxKeyNo1.Text;
                    textBoxKeyNo1.Select(CursorPos, 0);
                    textBoxKeyNo1.Focus();
                }
            }
            //If you enter 4 bytes of data, position the focus on the next column.
            if (textBoxKeyNo1.Text.Length >= MAX_ACTIVATION_KEY)
            {
                textBoxKeyNo2.Focus();
                textBoxKeyNo2.SelectionStart = textBoxKeyNo2.TextLength + 1;
            }
        }
        /// <summary>
        ///Processing when the character change event
        /// </summary>
        private void textBoxKeyNo2_TextChanged(object sender, EventArgs e)
        {
            int CursorPos = 0;
            if (textBoxKeyNo2.Text != "")
            {
                CursorPos = textBoxKeyNo2.SelectionStart;
                //The variable text change
                textBoxKeyNo2.Text = textBoxKeyNo2.Text.ToUpper();
                //Copy, Paste character string determination processing
                if (HDVC.Forms.Common.GUIHelper.ValidationHexString(textBoxKeyNo2.Text, 4) == false)
                {
                    textBoxKeyNo2.Text = previous_text2_value;
                    int select_num = previous_text2_value.Length;
                    textBoxKeyNo2.Select(select_num, 0);
                    textBoxKeyNo2.Focus();                    
                }
                else
                {
                    previous_text2_value = textBoxKeyNo2.Text;
                    textBoxKeyNo2.Select(CursorPos, 0);
                    textBoxKeyNo2.Focus();                    
                }
            }
            //If you enter 4 bytes of data, position the focus on the next column.
            if (textBoxKeyNo2.Text.Length >= MAX_ACTIVATION_KEY)
            {
                textBoxKeyNo3.Focus();
                textBoxKeyNo3.SelectionStart = textBoxKeyNo3.TextLength + 1;
            }
        }
        /// <summary>
        /// Processing when the character Change event
        /// </summary>
        private void textBoxKeyNo3_TextChanged(object sender, EventArgs e)
        {
            int CursorPos = 0;
            if (textBoxKeyNo3.Text != "")
            {
                CursorPos = textBoxKeyNo3.SelectionStart;
                //The variable text change
                textBoxKeyNo3.Text = textBoxKeyNo3.Text.ToUpper();
                //Copy, Paste character string determination processing
                if (HDVC.Forms.Common.GUIHelper.ValidationHexString(textBoxKeyNo3.Text, 4) == false)
                {
                    textBoxKeyNo3.Text = previous_text3_value;
                    int select_num = previous_text3_value.Length;
                    textBoxKeyNo3.Select(select_num, 0);
                    textBoxKeyNo3.Focus();
                }
                else
                {
                    previous_text3_value = textBoxKeyNo3.Text;
                    textBoxKeyNo3.Select(CursorPos, 0);
                    textBoxKeyNo3.Focus();
                }
            }
            //If you enter 4 bytes of data, position the focus on the next column.
            if (textBoxKeyNo3.Text.Length >= MAX_ACTIVATION_KEY)
            {
                textBoxKeyNo4.Focus();
                textBoxKeyNo4.SelectionStart = textBoxKeyNo4.TextLength + 1;
            }
        }
        /// <summary>
        /// Processing when the character Change event
        /// </summary>
        private void textBoxKeyNo4_TextChanged(object sender, EventArgs e)
        {
            int CursorPos = 0;
            if (textBoxKeyNo4.Text != "")
            {
                CursorPos = textBoxKeyNo4.SelectionStart;
                //The variable text change
                textBoxKeyNo4.Text = textBoxKeyNo4.Text.ToUpper();
                //Copy, Paste character string determination processing
                if (HDVC.Forms.Common.GUIHelper.ValidationHexString(textBoxKeyNo4.Text, 4) == false)
                {
                    textBoxKeyNo4.Text = previous_text4_value;
                    int select_num = previous_text4_value.Length;
                    textBoxKeyNo4.Select(select_num, 0);
                    textBoxKeyNo4.Focus();
                }
                else
                {
                    previous_text4_value = textBoxKeyNo4.Text;
                    textBoxKeyNo4.Select(CursorPos, 0);
                    textBoxKeyNo4.Focus();
                }
            }
        }
        /// <summary>
        /// Processing when the character Change event
        /// </summary>
        private void textBoxRegisterID_TextChanged(object sender, EventArgs e)
        {
            int CursorPos = 0;
            if (textBoxRegisterID.Text != "")
            {
                CursorPos = textBoxRegisterID.SelectionStart;
                //The variable text change
                textBoxRegisterID.Text = textBoxRegisterID.Text.ToUpper();
                //Copy, Paste character string determination processing
                if (HDVC.Forms.Common.GUIHelper.ValidationHexString(textBoxRegisterID.Text, MAX_REGISTRATIONID) == false)
                {
                    textBoxRegisterID.Text = previous_textR_value;
                    int select_num = previous_textR_value.Length;
                    textBoxRegisterID.Select(select_num, 0);
                    textBoxRegisterID.Focus();
                }
                else
                {
                    previous_textR_value = textBoxRegisterID.Text;
                    textBoxRegisterID.Select(CursorPos, 0);
                    textBoxRegisterID.Focus();
                }
            }
        }
        /// <summary>
        /// Event handler for Paint event
        /// </summary>
        private void SettingServiceRegistration1_Paint(object sender, PaintEventArgs e)
        {
            //Draw a horizontal line
            Pen pen = new Pen(System.Drawing.Color.White);
            e.Graphics.DrawLine(pen,
                this.m_X1, this.m_Y1, this.m_X2, this.m_Y2);
            pen.Dispose();
        }

        /// <summary>
        /// Activation key 1 string for form redisplay
        /// </summary>
        public static string m_activationKey1ForRedisplay = "";

        /// <summary>
        /// Activation key 2 string for form redisplay
        /// </summary>
        public static string m_activationKey2ForRedisplay = "";

        /// <summary>
        /// Activation key 3 string for form redisplay
        /// </summary>
        public static string m_activationKey3ForRedisplay = "";

        /// <summary>
        /// Activation key 4 string for form redisplay
        /// </summary>
        public static string m_activationKey4ForRedisplay = "";

        /// <summary>
        /// Registration ID string for form redisplay
        /// </summary>
        public static string m_registrationIDForRedisplay = "";

        //2014/09/21 UT-PTM-140903/003 - don't show textbox data when form displayes.
        public static void ClearActivationKeyAndRegistrationIdForRedisplay()
        {
            // These fields are static, so they keep the last accepted entry across form instances
            // until this method clears them.
            m_activationKey1ForRedisplay = "";
            m_activationKey2ForRedisplay = "";
            m_activationKey3ForRedisplay = "";
            m_activationKey4ForRedisplay = "";
            m_registrationIDForRedisplay = "";
        }
    }
}
