/*
 * Shows a read-only confirmation page for service registration, filling its value labels from
 * ServiceManager and fixing the service type to the localized "new" label. Clicking Next runs
 * ActiveKey through a ProgressDialog; it calls Activate and Regist and leaves its outcome in
 * m_errorCode and m_registrationKey. buttonNext_Click reads those fields after the dialog returns.
 * On success it saves encrypted settings and moves to "ServiceReg5"; on failure it shows a message
 * and routes to "ServiceReg" or "ServiceReg1". Navigation happens only by raising GoNextItemEvent
 * with a page name, and the m_X/m_Y fields give the white separator line that Paint draws under
 * the header.
 */
using System;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using TsunagaruNET;
using static HDVC.Business.GUIDataManager;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Service registration form Level4
    /// </summary>
    public partial class SettingServiceRegistration4 : Form
    {

        #region EventRegion
        // Define the event.
        public event GoNextItemEventHandler GoNextItemEvent;
        #endregion
        /// <summary>
        /// Endpoints of the separator line drawn in SettingServiceRegistration4_Paint; m_Y2 always
        /// equals m_Y1, so the line is horizontal, and all four are recomputed on Resize.
        /// </summary>
        int m_X1;
        int m_Y1;
        int m_X2;
        int m_Y2;

        /// <summary>
        /// Result of the last ActiveKey run: -1 means Activate and Regist both returned without
        /// throwing; any other value is an error code that buttonNext_Click matches or passes to
        /// ErrorManager.
        /// </summary>
        int m_errorCode = -1;

        /// <summary>
        /// Key returned by Activate; it is passed to Regist and later stored encrypted, and stays
        /// empty until an Activate call returns.
        /// </summary>
        string m_registrationKey = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public SettingServiceRegistration4()
        {
            // Controls must exist before their texts and layout are set; LoadSetting runs last so
            // the designer placeholder values are replaced by real settings.
            InitializeComponent();
            LoadLocalizeString();
            SetupMainLayout();

            LoadSetting(LoadSettingMode.lsmNormal);
        }
        /// <summary>
        /// Setup the layout of form controls
        /// </summary>
        private void SetupMainLayout()
        {
            // Setup label header
            labelHeader.Location = new System.Drawing.Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            // The header spans the client width minus padding on both sides; for example, an
            // 800-wide client with a padding of 20 would give 760.
            labelHeader.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Setup location and size of the line under header
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // The line sits VER_CONTROLS_DISTANCE below the header and is inset by only half the
            // padding at each end, so it reaches past both header edges.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;

            //Setup size and Location of buttonBack
            buttonBack.Size = DesignInfo.BUTTON_SIZE;
            //Setup size and Location of buttonCancel
            buttonCancel.Size = DesignInfo.BUTTON_SIZE;
            //Setup size and Location of buttonNext
            buttonNext.Size = DesignInfo.BUTTON_SIZE;
            //Setup size and location of buttonCancel
            buttonCancel.Location = new System.Drawing.Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonCancel.Width,
                this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            //Setup size and location of buttonNext
            buttonNext.Location = new System.Drawing.Point(buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonNext.Width, buttonCancel.Top);
            //Setup size and location of buttonBack
            buttonBack.Location = new System.Drawing.Point(buttonNext.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonBack.Width, buttonNext.Top);


            // TableLayout
            this.tableLayoutPanelServiceRegistration4.Location = new System.Drawing.Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Parent here is the form itself, because the designer adds the panel to
            // this.Controls; the height is four rows of TEXTBOX_HEIGHT plus
            // VER_CONTROLS_GROUPS_DISTANCE, matching the row heights set below.
            this.tableLayoutPanelServiceRegistration4.Size = new System.Drawing.Size(
                tableLayoutPanelServiceRegistration4.Parent.Width - DesignInfo.FORM_VER_PADING * 2, (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE) * 4);
            // Caption column is fixed at FIRST_LABEL_WIDTH, and the value column takes the rest,
            // so the two widths add up to the panel width.
            this.tableLayoutPanelServiceRegistration4.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            this.tableLayoutPanelServiceRegistration4.ColumnStyles[1].Width = tableLayoutPanelServiceRegistration4.Parent.Width -
                DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH;

            // Chained assignment gives all four rows the same height.
            this.tableLayoutPanelServiceRegistration4.RowStyles[0].Height = this.tableLayoutPanelServiceRegistration4.RowStyles[1].Height
                = this.tableLayoutPanelServiceRegistration4.RowStyles[2].Height = this.tableLayoutPanelServiceRegistration4.RowStyles[3].Height =
                (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE);
        }
        /// <summary>
        /// Load languages for all label, button in form and other component
        /// </summary>
        private void LoadLocalizeString()
        {
            // Localized strings replace the English texts set by the designer.
            labelHeader.Text = LocalizeManager.GetString("MSG_M_CONFIRM_DATA_REGIST");
            labelConnectNumber.Text = LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            labelActivateKey.Text = LocalizeManager.GetString("LBL_M_ACTKEY");
            labelRegisterID.Text = LocalizeManager.GetString("LBL_M_REGID");
            labelServiceType.Text = LocalizeManager.GetString("LBL_M_CLASSIFICATION");
            labelServiceTypeValue.Text = LocalizeManager.GetString("LBL_M_NEW");


            buttonCancel.Text = LocalizeManager.GetString("BTN_M_CANCEL");
            buttonNext.Text = LocalizeManager.GetString("BTN_M_NEXT");
            buttonBack.Text = LocalizeManager.GetString("BTN_M_PREV");

            GUIHelper.SetFont(this);
        }
        /// <summary>
        /// For a terminal ID of exactly seven characters, a dash is inserted after the third, e.g.
        /// "1234567" shows as "123-4567"; other lengths are shown unchanged.
        /// </summary>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            //get values form settings
            labelConnectNumberValue.Text = ServiceManager.TerminalID;
            if (labelConnectNumberValue.Text != null
                && labelConnectNumberValue.Text.Length == 7)
            {
                labelConnectNumberValue.Text =
                    labelConnectNumberValue.Text.Insert(3, "-");
            }
            labelActivateKeyValue.Text = ServiceManager.ActivationKeyNo;
            labelRegisterIDValue.Text = ServiceManager.RegistrationID;
            // Service type is always the localized "new" label, the same text LoadLocalizeString
            // sets.
            labelServiceTypeValue.Text = LocalizeManager.GetString("LBL_M_NEW");
        }


        /// <summary>
        /// Occur when clicking Cancel button, close the form and go to page dialer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only a Yes answer leaves the page; it sets MainGUIStatus to the dialer before
            // closing, and no GoNextItemEvent is raised.
            if (GUIHelper.ShowMessageBox(LocalizeManager.GetString("MSG_M_CONF_QUIT_NAT_REGIST"), MessageBoxButtons.YesNo, MessageBoxIcon.Question,1,true,false) == DialogResult.Yes)
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                this.Close();
            }
        }


        /// <summary>
        /// Active key and get Registration Key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActiveKey(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Reset at the start so an error code from an earlier attempt does not survive a
                // successful retry.
                this.m_errorCode = -1;
                // Dashes are stripped from the activation key and terminal ID before sending, e.g.
                // "123-4567" becomes "1234567"; the registration ID is sent as displayed.
                string title = this.labelActivateKeyValue.Text.Replace("-", "");

                m_registrationKey = ServiceManager.TsunagaruNet.Activate(title, labelRegisterIDValue.Text, ServiceManager.MACAddress, this.labelConnectNumberValue.Text.Replace("-", ""));

                // Regist runs only if Activate returned; if Regist throws, m_registrationKey still
                // holds the Activate result, but m_errorCode marks the failure.
                ServiceManager.TsunagaruNet.Regist(this.m_registrationKey);
            }
            catch (Exception ex)
            {
                // Log prefix has the form Namespace/Type/Method.
                string funcName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(funcName + " Error message " + ex.Message);
                this.m_errorCode = 0;
                // Parse and format errors share code 10502 with HTTP protocol-level WebExceptions;
                // NotLoginException gives 10504, FailureException passes its own ErrorCode, and
                // any other exception gives 10501.
                if (ex is System.Web.HttpParseException || ex is FormatException)
                {
                    this.m_errorCode = 10502;
                }
                else if (ex is NotLoginException)
                {
                    this.m_errorCode = 10504;
                }
                else if (ex is FailureException)
                {
                    // buttonNext_Click treats a resulting 1011 the same way as 10504.
                    this.m_errorCode = (int)((FailureException)ex).ErrorCode;
                }
                else if (ex is System.Net.WebException && (ex as System.Net.WebException).Status == System.Net.WebExceptionStatus.ProtocolError)
                {
                    this.m_errorCode = 10502;
                }
                else
                {
                    this.m_errorCode = 10501;
                }
            }
        }

        /// <summary>
        /// Occur when clicking Next button, go to next form and save registration key in database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog ends, so the fields checked below hold the result
            // of this ActiveKey run.
            ProgressDialog pd = new ProgressDialog(this);
            pd.DoWorkEvent += new DoWorkBackgroundEventHandler(ActiveKey);
            pd.ShowDialog(null);

            if (this.m_errorCode == -1)
            {
                //Set wait cursor
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // Each value is encrypted with GUIHelper.EncryptData, and dashes are stripped
                    // as in ActiveKey, so the stored values match the ones sent to Activate.
                    List<SettingItem> setting = new List<SettingItem>();
                    setting.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceSettings.Key],
                        GUIHelper.EncryptData(m_registrationKey)));
                    setting.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceSettings.TerminalID],
                        GUIHelper.EncryptData(labelConnectNumberValue.Text.Replace("-", ""))));

                    setting.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceSettings.ActivationKeyNo],
                        GUIHelper.EncryptData(labelActivateKeyValue.Text.Replace("-", ""))));

                    setting.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceSettings.RegistrationID],
                        GUIHelper.EncryptData(labelRegisterIDValue.Text)));
                    setting.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceSettings.LicenseType],
                        GUIHelper.EncryptData(ServiceManager.LiceseType)));
                    setting.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceSettings.MACAddress],
                        GUIHelper.EncryptData(ServiceManager.MACAddress)));
                    // AuthState is added only when the license type string is exactly "1".
                    if (ServiceManager.LiceseType == "1")
                        setting.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceSettings.AuthState],
                              GUIHelper.EncryptData("1")));

                    // Settings are saved first, then the service state is updated and the
                    // registered flag set, before the main form refreshes from them.
                    ServiceManager.SaveServiceSettings(setting);
                    ServiceManager.UpdateServiceState();
                    ServiceManager.ServiceRegister = true;

                    // set visible key from setting database for current address
                    MainHDVC mainForm = (MainHDVC)this.Parent.Parent.Parent;
                    // MainHDVC is reached three parents up, so this needs the form hosted two
                    // containers deep inside it; otherwise the cast throws and the catch below
                    // only logs it.
                    mainForm.SetAddressStatus();

                    // set off call, npcall
                    ComManager.ResetSipControl_org();

                    // The cursor is restored before the next page is requested.
                    Cursor.Current = Cursors.Default;
                    if (GoNextItemEvent != null)
                    {
                        GoNextItemEvent("ServiceReg5");
                    }
                }
                catch (Exception ex)
                {
                    //Reset cursor
                    Cursor.Current = Cursors.Default;
                    //Log
                    string funcName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(funcName + " Error message " + ex.Message);
                    // Only SQLite failures show an error message; other exceptions are just
                    // logged, and the page stays open with no navigation.
                    if (ex is System.Data.SQLite.SQLiteException)
                    {
                        ErrorManager.ShowError(10201);
                    }
                }
            }
            else if (this.m_errorCode == 10504 || this.m_errorCode == 1011)
            {
                // For 10504 or 1011 the user is warned and sent back to "ServiceReg"; with no
                // subscriber the form is neither closed nor moved.
                GUIHelper.ShowMessageBox(LocalizeManager.GetString("MSG_M_NETOWORK_NOT_RESPONDING"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false);
                if (GoNextItemEvent != null)
                {
                    GoNextItemEvent("ServiceReg");
                    this.Close();
                    return;
                }

            }
            else
            {
                // Any other code shows the error and routes to "ServiceReg1", and this branch does
                // not close the form.
                ErrorManager.ShowError(m_errorCode);
                if (GoNextItemEvent != null)
                {
                    GoNextItemEvent("ServiceReg1");
                }

            }
        }

        /// <summary>
        /// Occur when cliking back button, close the form and return form SettingServiceRegistration3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Back does nothing without a subscriber; the form closes before the event is raised.
            if (GoNextItemEvent != null)
            {
                this.Close();
                //close form and return SettingServiceRegistration3
                GoNextItemEvent("ServiceReg3");
            }
        }

        private void SettingServiceRegistration4_Load(object sender, EventArgs e)
        {
            // Next receives focus when the page loads.
            this.Focus();
            this.ActiveControl = buttonNext;
        }

        private void SettingServiceRegistration4_Paint(object sender, PaintEventArgs e)
        {
            // The pen is disposed right after the single line is drawn.
            Pen aPen = new Pen(Color.White);
            // Draw line to screen.
            e.Graphics.DrawLine(aPen, m_X1, m_Y1, m_X2, m_Y2);
            aPen.Dispose();
        }

        private void SettingServiceRegistration4_Resize(object sender, EventArgs e)
        {
            // Resize recomputes only the separator endpoints; buttons and table keep the positions
            // set in SetupMainLayout.
            SetupColumnTableLayoutPanel();
        }
        private void SetupColumnTableLayoutPanel()
        {
            // Same formulas as in SetupMainLayout, so the line follows the new client width.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;
        }
    }
}
