/*
 * Runs the last step of service registration: when the form loads, it fetches the provisioning
 * setting through a progress dialog, then shows the connect number and expiry date, saves the
 * expiry to the service settings and updates the ready conditions. GetProvisionSetting hands its
 * outcome to LoadSetting only through the m_provisionSettting and m_errorCode fields, which
 * LoadSetting reads after the dialog closes. SetupMainLayout and SetupColumnTableLayoutPanel
 * compute the splitter-line endpoints that the Paint handler draws. Finish sets the main GUI
 * status to the dialer and closes the form.
 */
namespace HDVC.Forms.Setting
{

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using HDVC.Business;
    using HDVC.Forms.Common;
    using HDVC.Data;
    using System.Globalization;
    using System.ComponentModel;
    using TsunagaruNET;
    using System.Net;
    using System.Web;
    using System.Reflection;

    /// <summary>
    /// Setting form for service registration step 5
    /// </summary>
    public partial class SettingServiceRegistration5 : Form
    {
        /// <summary>
        /// Event on the form
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent;
        /// <summary>
        /// Passed with a numeric argument to every UpdateReadyCondition call in LoadSetting.
        /// </summary>
        private static string FILENAME = "SettingServiceRegistration5";
        private ProvisioningSetting m_provisionSettting;
        /// <summary>
        /// -1 means the provisioning fetch succeeded; GetProvisionSetting overwrites it only inside
        /// its catch, and LoadSetting takes the error branch for any other value.
        /// </summary>
        private int m_errorCode = -1;
        /// <summary>
        /// Endpoints of the splitter line drawn in the Paint handler; m_Y2 is always set equal to
        /// m_Y1, so the line is horizontal.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingServiceRegistration5()
        {
            // Localized text must be in place before SetupMainLayout runs, because the header
            // heights are computed by counting the lines of their current text.
            InitializeComponent();
            LoadLocalizeString();
            this.SetupMainLayout();
        }

        /// <summary>
        /// Set up layout for the form
        /// </summary>
        private void SetupMainLayout()
        {
            this.labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            this.labelHeader.Width = this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2);

            this.labelHeader2.Location = new Point(DesignInfo.FORM_VER_PADING, this.labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.labelHeader2.Width = this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2);

            // Each label gets 20 pixels per line of text, e.g. a text "a\nb\nc" splits into 3
            // pieces, giving 20 + 2 * 20 = 60.
            this.labelHeader.Height = 20;
            if (this.labelHeader.Text != "")
            {
                int lineLabelCount = this.labelHeader.Text.Split('\n').Length;
                if (lineLabelCount > 1)
                    this.labelHeader.Height += (lineLabelCount - 1) * 20;
            }
            this.labelHeader2.Height = 20;
            if (this.labelHeader2.Text != "")
            {
                int lineLabelCount = this.labelHeader2.Text.Split('\n').Length;
                if (lineLabelCount > 1)
                    this.labelHeader2.Height += (lineLabelCount - 1) * 20;
            }


            // The line runs from half the padding to the form width minus half the padding, one
            // VER_CONTROLS_DISTANCE below labelHeader2, and the table is placed a further distance
            // below it.
            this.m_X1 = DesignInfo.FORM_VER_PADING / 2;
            this.m_Y1 = this.labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            this.m_X2 = this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING / 2);
            this.m_Y2 = this.m_Y1;

            // Set up bottom buttons
            this.buttonFinish.Size = DesignInfo.BUTTON_SIZE;
            // Places the button in the bottom-right corner, inset by the form padding on both
            // sides.
            this.buttonFinish.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonFinish.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonFinish.Height);

            this.tableLayoutPanelServiceRegistration5.Location = new Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Parent is the form, which InitializeComponent has already set by adding the panel to
            // the form's Controls; the height fits exactly two rows of TEXTBOX_HEIGHT +
            // VER_CONTROLS_GROUPS_DISTANCE.
            this.tableLayoutPanelServiceRegistration5.Size = new Size(tableLayoutPanelServiceRegistration5.Parent.Width - DesignInfo.FORM_VER_PADING * 2, (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE) * 2);
            this.tableLayoutPanelServiceRegistration5.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // The second column takes whatever width remains after the first label column, so the
            // two columns together span the panel's width.
            this.tableLayoutPanelServiceRegistration5.ColumnStyles[1].Width = tableLayoutPanelServiceRegistration5.Parent.Width - (DesignInfo.FORM_VER_PADING * 2) - DesignInfo.FIRST_LABEL_WIDTH;

            this.tableLayoutPanelServiceRegistration5.RowStyles[0].Height = this.tableLayoutPanelServiceRegistration5.RowStyles[1].Height = DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;


        }

        /// <summary>
        /// Load localize text
        /// </summary>
        private void LoadLocalizeString()
        {
            this.labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_REGIST_COMP");
            this.labelHeader2.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_KEEP_TERMID_ACTKEY");
            this.labelConnectNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            this.labelExpireDate.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_NAT_TS_DISP_EXP_DATE");
            this.buttonFinish.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_FINISH");
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Get provisioning setting
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the agrument</param>
        private void GetProvisionSetting(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs as the progress dialog's work; every exception is caught here and turned
                // into an error code, so none reaches LoadSetting.
                m_provisionSettting = ServiceManager.TsunagaruNet.GetProvisioningSetting(null);
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                         MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);

                // Mapping: WebException gives 10501, HttpParseException or FormatException gives
                // 10502, FailureException gives its own ErrorCode, and any other exception leaves
                // 0.
                m_errorCode = 0;
                if (ex is WebException)
                {
                    m_errorCode = 10501;
                }
                else if (ex is HttpParseException || ex is FormatException)
                {
                    m_errorCode = 10502;
                }
                else if (ex is FailureException)
                {
                    m_errorCode = (int)((FailureException)ex).ErrorCode;
                }
            }
        }

        /// <summary>
        /// Load service settings
        /// </summary>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            // ShowDialog returns only when the dialog closes, so the fields written by
            // GetProvisionSetting are read after the work is done.
            ProgressDialog provisioningDialog = new ProgressDialog(this);
            provisioningDialog.DoWorkEvent += new DoWorkBackgroundEventHandler(this.GetProvisionSetting);
            provisioningDialog.ShowDialog(null);

            if (m_errorCode == -1)
            {
                // Connect number display
                if (m_provisionSettting.TerminalId1 == "")
                {
                    labelConnectNumberValue.Text = ServiceManager.TerminalID;

                }
                else
                {
                    labelConnectNumberValue.Text = m_provisionSettting.TerminalId1;
                }
                // Only a 7-character ID is reformatted, with a hyphen after the third character,
                // e.g. "1234567" becomes "123-4567"; other lengths are shown unchanged.
                if (labelConnectNumberValue.Text != null && labelConnectNumberValue.Text.Length == 7)
                {
                    labelConnectNumberValue.Text = labelConnectNumberValue.Text.Insert(3, "-");
                }

                List<SettingItem> listSetting = new List<SettingItem>();
                // An expiry is shown only when ServiceEnable's string form is "Y" and
                // ServiceExpire is non-empty; ParseExact then requires ServiceExpire to be in
                // yyyyMMdd form.
                if (m_provisionSettting.ServiceEnable.ToString() == "Y" &&
                        m_provisionSettting.ServiceExpire != "")
                {
                    DateTime dt = DateTime.ParseExact(m_provisionSettting.ServiceExpire,
                        "yyyyMMdd", CultureInfo.InvariantCulture);
                    // Shown in GUIDataManager.DateFormat, upper-cased and suffixed " (GMT)", while
                    // the stored value is re-formatted as yyyyMMdd and passed through
                    // GUIHelper.EncryptData under the ServiceExpire key.
                    labelExpiredDateValue.Text = dt.ToString(GUIDataManager.DateFormat).ToUpper() + " (GMT)";
                    listSetting.Add(new SettingItem(
                                            DataAccess.ServiceKeys[ServiceSetting.ServiceExpire],
                                            GUIHelper.EncryptData(dt.ToString("yyyyMMdd"))));
                }
                else
                {
                    // With no usable expiry, the label is cleared and the current local date is
                    // stored instead, encrypted the same way.
                    labelExpiredDateValue.Text = "";
                    listSetting.Add(new SettingItem(
                                            DataAccess.ServiceKeys[ServiceSetting.ServiceExpire],
                                            GUIHelper.EncryptData(DateTime.Now.ToString("yyyMMdd"))));

                }
                // save service settings
                try
                {
                    // A failed save only shows error 10201; the ready conditions and the
                    // provisioning setting are still updated afterwards.
                    ServiceManager.SaveServiceSettings(listSetting);
                }
                catch
                {
                    ErrorManager.ShowError(10201);
                }

                // rcService is set true on success; rcNoExpire follows the empty expiry label,
                // true only with an expiry in Tsunagaru mode, while other modes also set it true
                // when PayingFlag is set.
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, FILENAME, 205);
                if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                {
                    if (labelExpiredDateValue.Text == "")
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 210);
                    }
                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 214);
                    }
                }
                else
                {
                    if (labelExpiredDateValue.Text == "" && !ServiceManager.StateService.PayingFlag)
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 221);
                    }
                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 225);
                    }
                }

                // The fetched setting is published to ServiceManager only after the settings have
                // been saved, and then ResetSipControl_org is called.
                ServiceManager.ProvisionSetting = m_provisionSettting;
                ComManager.ResetSipControl_org();
            }
            else
            {
                labelConnectNumberValue.Text = ServiceManager.TerminalID;
                // The label is cleared just before the mode checks, so in Tsunagaru mode
                // rcNoExpire is always set false here, and in other modes it depends only on
                // PayingFlag.
                labelExpiredDateValue.Text = "";
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, FILENAME, 240);
                if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                {
                    if (labelExpiredDateValue.Text == "")
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 245);
                    }
                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 249);
                    }
                }
                else
                {
                    if (labelExpiredDateValue.Text == "" && !ServiceManager.StateService.PayingFlag)
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 256);
                    }
                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 260);
                    }
                }
                // The error is shown only after the ready conditions are updated; for an
                // unclassified exception the code is 0.
                ErrorManager.ShowError(m_errorCode);
            }
        }

        /// <summary>
        /// Quit button
        /// </summary>
        /// <param name="sender">the button</param>
        /// <param name="e">the argument</param>
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // The main GUI status is switched to the dialer before the form closes.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;

            this.Close();
        }

        /// <summary>
        /// Form is loaded
        /// </summary>
        /// <param name="sender">the form</param>
        /// <param name="e">the argument</param>
        private void SettingServiceRegistration5_Load(object sender, EventArgs e)
        {
            this.Focus();
            // LoadSetting blocks in the progress dialog while loading; focus is then put on
            // Finish.
            this.LoadSetting(LoadSettingMode.lsmNormal);
            this.ActiveControl = this.buttonFinish;
        }

        private void SettingServiceRegistration5_Resize(object sender, EventArgs e)
        {
            // Only the splitter-line endpoints are recomputed on resize; the labels, the button
            // and the table are not repositioned here.
            SetupColumnTableLayoutPanel();
        }

        private void SettingServiceRegistration5_Paint(object sender, PaintEventArgs e)
        {
            // Draw splitter line
            Pen linePen = new Pen(Color.White);
            // The pen is created and disposed on every paint.
            e.Graphics.DrawLine(linePen, this.m_X1, this.m_Y1, this.m_X2, this.m_Y2);
            linePen.Dispose();
        }
        private void SetupColumnTableLayoutPanel()
        {
            // Uses the same formulas as SetupMainLayout, so the line keeps spanning the current
            // client width after a resize.
            this.m_X1 = DesignInfo.FORM_VER_PADING / 2;
            this.m_Y1 = this.labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            this.m_X2 = this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING / 2);
            this.m_Y2 = this.m_Y1;
        }

    }
}
