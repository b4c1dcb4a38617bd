/*
 * Shows the summary page after service registration and stores the registration data when the form
 * loads. The constructor lays out the controls after loading the localized text, and keeps the
 * provisioning data it is given. On Load, LoadSetting picks the terminal number and expiry date,
 * encrypts and saves the service settings through ServiceManager, updates the ready conditions and
 * tells the main window to refresh. The Paint handler draws a white line under the second header,
 * using endpoints that SetupMainLayout and the Resize handler recompute. The Finish button sets
 * the main status to the dialer and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Web;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    public partial class SettingServiceHasRegistered : Form
    {
        /// <summary>
        /// Raised to move the setting flow on; no code here raises it.
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent;
        private static string FILENAME = "SettingServiceHasRegistered";
        /// <summary>
        /// Stays -1 after a successful GetProvisionSetting and gets an error code when that call
        /// throws.
        /// </summary>
        private int m_errorCode = -1;
        private ProvisioningSetting m_provisionSettting;

        /// <summary>
        /// Endpoints of the separator line drawn in Paint; m_Y2 always equals m_Y1, so the line is
        /// horizontal.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;

        public SettingServiceHasRegistered(ProvisioningSetting provisioningData)
        {
            InitializeComponent();

            // The localized text must be set before SetupMainLayout, because the header heights
            // are worked out from the number of lines in that text.
            LoadLocalizeString();
            SetupMainLayout();
            m_provisionSettting = provisioningData;
        }

        private void SetupMainLayout()
        {
            // Position the header labels.
            this.labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            // Spans the client width minus the padding on both sides.
            this.labelHeader.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            this.labelHeader2.Location = new Point(DesignInfo.FORM_VER_PADING, labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.labelHeader2.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Each line gets 20 pixels: three lines separated by two '\n' give 20 + 2 * 20 = 60.
            labelHeader.Height = 20;
            if (labelHeader.Text != "")
            {
                int labelLines = labelHeader.Text.Split('\n').Length;
                if (labelLines > 1)
                {
                    // Setup height of labelHeader.
                    labelHeader.Height += (labelLines - 1) * 20;
                }
            }

            labelHeader2.Height = 20;
            if (labelHeader2.Text != "")
            {
                int labelLines = labelHeader2.Text.Split('\n').Length;
                if (labelLines > 1)
                {
                    // Setup height of labelHeader2.
                    labelHeader2.Height += (labelLines - 1) * 20;
                }
            }

            // The separator runs from half the padding at the left to half the padding short of
            // the right edge, just below labelHeader2.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;

            // Setup buttonFinish.
            this.buttonFinish.Size = DesignInfo.BUTTON_SIZE;
            this.buttonFinish.Location =
                new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonFinish.Width,
                          this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonFinish.Height);

            // The table sits one control distance below the separator line.
            this.tableLayoutPanelServiceHasRegisted.Location =
                new Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Parent is the form itself, so the table is as wide as the form minus the padding on
            // both sides, with room for two rows.
            this.tableLayoutPanelServiceHasRegisted.Size =
                new Size(this.tableLayoutPanelServiceHasRegisted.Parent.Width - DesignInfo.FORM_VER_PADING * 2,
                         (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE) * 2);
            this.tableLayoutPanelServiceHasRegisted.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // The second column takes whatever width the fixed first column leaves, so the two
            // columns exactly fill the table.
            this.tableLayoutPanelServiceHasRegisted.ColumnStyles[1].Width =
                this.tableLayoutPanelServiceHasRegisted.Parent.Width - DesignInfo.FORM_VER_PADING*2 -
                DesignInfo.FIRST_LABEL_WIDTH;
            // Both rows get the same height, which is half of the table height set above.
            this.tableLayoutPanelServiceHasRegisted.RowStyles[0].Height = this.tableLayoutPanelServiceHasRegisted.RowStyles[1].Height = DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
        }

        private void LoadLocalizeString()
        {
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_REGIST_COMP");
            labelHeader2.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_KEEP_TERMID_ACTKEY");
            labelConnectNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            labelExpiredDate.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_NAT_TS_DISP_EXP_DATE");
            buttonFinish.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_FINISH");

            // Runs after all texts are set, so the font covers the localized strings.
            GUIHelper.SetFont(this);
        }

        private void GetProvisionSetting(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reset first, so a value other than -1 always means the last call failed.
                m_errorCode = -1;
                m_provisionSettting = ServiceManager.TsunagaruNet.GetProvisioningSetting(null);
                var tmpProcessedActivationKeyNo = ServiceManager.ActivationKeyNo.Replace("-", "");
            }
            catch (Exception ex)
            {
                String methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                // Any exception not listed below keeps the code 0.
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
                    // FailureException carries its own error code, which is stored as an int.
                    m_errorCode = (int)((FailureException)ex).ErrorCode;
                }
            }
        }

        private void LoadSetting(LoadSettingMode loadMode)
        {
            // If the provisioning data has no terminal ID, the terminal number from the state
            // service is shown instead.
            if (m_provisionSettting.TerminalId1 == "")
            {
                labelConnectNumberValue.Text = ServiceManager.StateService.TerminalNumber;
            }
            else
            {
                labelConnectNumberValue.Text = m_provisionSettting.TerminalId1;
            }

            // A seven-character number is shown as 3 + 4 digits, e.g. "1234567" becomes
            // "123-4567"; the dash is removed again before saving.
            if (labelConnectNumberValue.Text != null && labelConnectNumberValue.Text.Length == 7)
            {
                labelConnectNumberValue.Text = labelConnectNumberValue.Text.Insert(3, "-");
            }

            List<SettingItem> serviceSettings = new List<SettingItem>();

            DateTime tmpDate;
            // The expiry date is shown only when the service flag is "Y" and an expiry string
            // exists; ParseExact throws a FormatException unless that string is an eight-digit
            // year, month and day.
            if (m_provisionSettting.ServiceEnable.ToString() == "Y" && m_provisionSettting.ServiceExpire != "")
            {
                tmpDate = DateTime.ParseExact(m_provisionSettting.ServiceExpire, "yyyyMMdd", CultureInfo.InvariantCulture);
                labelExpiredDateValue.Text = tmpDate.ToString(GUIDataManager.DateFormat).ToUpper() + " (GMT)";
                serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[7],
                                                    GUIHelper.EncryptData(tmpDate.ToString("yyyyMMdd"))));
            }
            else
            {
                // With no expiry the label stays blank, and the current local date is stored under
                // the same key instead.
                labelExpiredDateValue.Text = "";
                serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[7],
                                                    GUIHelper.EncryptData(DateTime.Now.ToString("yyyMMdd"))));
            }

            // Each value is encrypted before it goes into the list, keyed by a fixed index into
            // DataAccess.ServiceKeys.
            serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[0],
                                                GUIHelper.EncryptData(ServiceManager.RegistrationKey)));
            serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[1],
                                                GUIHelper.EncryptData(
                                                    labelConnectNumberValue.Text.Replace("-", ""))));
            serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[2],
                                                GUIHelper.EncryptData(
                                                    ServiceManager.ActivationKeyNo.Replace("-", ""))));
            serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[3],
                                                GUIHelper.EncryptData(ServiceManager.RegistrationID)));
            serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[4],
                                                GUIHelper.EncryptData(ServiceManager.LiceseType)));
            serviceSettings.Add(new SettingItem(DataAccess.ServiceKeys[5],
                                                GUIHelper.EncryptData(ServiceManager.MACAddress)));
            // Key 6 is written only for license type "1".
            if (ServiceManager.LiceseType == "1")
            {
                serviceSettings.Add(new SettingItem(
                                        DataAccess.ServiceKeys[6],
                                        GUIHelper.EncryptData("1")));
            }

            // The settings are saved first, then the service state is updated, and only then is
            // the service marked as registered.
            Cursor.Current = Cursors.WaitCursor;
            ServiceManager.SaveServiceSettings(serviceSettings);
            ServiceManager.UpdateServiceState();
            ServiceManager.ServiceRegister = true;

            // The form must be hosted three levels below MainHDVC; otherwise the cast throws an
            // InvalidCastException.
            MainHDVC mainF = (MainHDVC)this.Parent.Parent.Parent;
            mainF.SetAddressStatus();

            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, SettingServiceHasRegistered.FILENAME, 320);
            // In Tsunagaru mode the no-expire condition depends only on whether an expiry date is
            // shown; in other modes it is also met when the paying flag is set.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                if (labelExpiredDateValue.Text == "")
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, SettingServiceHasRegistered.FILENAME, 325);
                }
                else
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, SettingServiceHasRegistered.FILENAME, 329);
                }
            }
            else
            {
                if (labelExpiredDateValue.Text == "" && ServiceManager.StateService.PayingFlag == false)
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, SettingServiceHasRegistered.FILENAME, 337);
                }
                else
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, SettingServiceHasRegistered.FILENAME, 341);
                }
            }
            // The provisioning data is handed back to ServiceManager only after the ready
            // conditions are updated.
            ServiceManager.ProvisionSetting = m_provisionSettting;
            ComManager.ResetSipControl_org();
            Cursor.Current = Cursors.Default;
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // The main window status is set before the form closes.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            this.Close();
        }

        #region * SettingServiceHasRegistered_Load *

        /// <summary>
        /// The settings are saved when the form loads, not when it is built, so the parent chain
        /// used in LoadSetting is already in place.
        /// </summary>
        private void SettingServiceHasRegistered_Load(object sender, EventArgs e)
        {
            this.Focus();

             LoadSetting(LoadSettingMode.lsmNormal);

            // Keyboard focus goes to Finish once loading is done.
            this.ActiveControl = buttonFinish;
        }

        #endregion * SettingServiceHasRegistered_Load *

        #region * SettingServiceHasRegistered_Resize *

        /// <summary>
        /// Only the separator line is recalculated; the other controls keep the layout from
        /// SetupMainLayout.
        /// </summary>
        private void SettingServiceHasRegistered_Resize(object sender, EventArgs e)
        {
            SetupColumnTableLayoutPanel();
        }

        #endregion * SettingServiceHasRegistered_Resize *

        #region * SettingServiceHasRegistered_Paint *

        private void SettingServiceHasRegistered_Paint(object sender, PaintEventArgs e)
        {
            // The pen is created for each paint and disposed right after the line is drawn.
            Pen linePen = new Pen(Color.White);
            e.Graphics.DrawLine(linePen, m_X1, m_Y1, m_X2, m_Y2);
            linePen.Dispose();
        }

        #endregion * SettingServiceHasRegistered_Paint *

        #region * SetupColumnTableLayoutPanel *

        /// <summary>
        /// Repeats the separator calculation from SetupMainLayout so the line follows the current
        /// client width.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;
        }

        #endregion * SetupColumnTableLayoutPanel *
    }
}
