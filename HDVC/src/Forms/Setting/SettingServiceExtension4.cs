/*
 * Shows the last step of the service extension flow: on Load it fetches provisioning settings
 * through a background worker run by a ProgressDialog, then fills the terminal number and expiry
 * labels, saves an encrypted expiry date and updates the ready conditions. GetProvisionSetting
 * writes m_provisionSettting and m_errorCode on the worker, and LoadSetting reads them only after
 * the dialog returns. The constructor localizes the texts before laying out, because label heights
 * are computed from their line counts. Paint draws a white horizontal separator whose endpoints
 * are kept in m_X1..m_Y2 and recomputed on Resize; Finish sets the main status to the dialer and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HDVC.Forms.Common;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Form for service extension step4
    /// </summary>
    public partial class SettingServiceExtension4 : Form
    {
        #region Fields
        /// <summary>
        /// Passed to every UpdateReadyCondition call in this form as its identifier.
        /// </summary>
        private static string FILENAME = "SettingServiceExtension4";

        /// <summary>
        /// Set by GetProvisionSetting; LoadSetting reads it only while m_errorCode is still -1.
        /// </summary>
        private TsunagaruNET.ProvisioningSetting m_provisionSettting;

        /// <summary>
        /// -1 means the fetch succeeded; GetProvisionSetting replaces it with 0 or a specific code
        /// on failure.
        /// </summary>
        private int m_errorCode = -1;

        #endregion

        #region Variables

        /// <summary>
        /// Endpoints of the separator line drawn in Paint; m_Y2 always equals m_Y1, so the line is
        /// horizontal.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;
        #endregion

        #region Constructors
        /// <summary>
        /// Create a new instance of the SettingServiceExtension4 form
        /// </summary>
        public SettingServiceExtension4()
        {
            // Creates the controls that the next two calls fill and position.
            InitializeComponent();
            // Must run before SetupMainLayout, which sizes the header labels from the localized
            // text.
            LoadLocalizeString();
            SetupMainLayout();
        }
        /// <summary>
        /// Setup control on main layout
        /// </summary>
        private void SetupMainLayout()
        {
            // Top label
            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            // Stretches the header across the client width less padding on both sides.
            labelHeader.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Top label
            labelHeader2.Location = new Point(DesignInfo.FORM_VER_PADING, labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            labelHeader2.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Each text line gets 20 pixels: a text with one '\n' splits into 2 pieces, giving 20
            // + 1 * 20 = 40.
            labelHeader.Height = 20;
            if (labelHeader.Text != "")
            {
                int iNumOfRow = labelHeader.Text.Split(new char[] { '\n' }).Length;
                if (iNumOfRow > 1)
                {
                    labelHeader.Height += (iNumOfRow - 1) * 20;
                }
            }

            // Same line-count sizing as labelHeader; an empty text keeps the single 20-pixel row.
            labelHeader2.Height = 20;
            if (labelHeader2.Text != "")
            {
                int iNumOfRow = labelHeader2.Text.Split(new char[] { '\n' }).Length;
                if (iNumOfRow > 1)
                {
                    labelHeader2.Height += (iNumOfRow - 1) * 20;
                }
            }

            // The separator spans the client width less half the padding at each end, just below
            // labelHeader2; SetupColumnTableLayoutPanel repeats this calculation.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;

            // Finish button
            buttonFinish.Size = DesignInfo.BUTTON_SIZE;
            // Pins the Finish button to the bottom-right corner inside the form padding.
            buttonFinish.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonFinish.Width,
                                              this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonFinish.Height);

            // Places the table one control distance below the separator.
            tableLayoutPanelServiceExtension4.Location = new Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Parent is the form itself, as the table is added to this.Controls; height fits two
            // rows of TEXTBOX_HEIGHT + VER_CONTROLS_GROUPS_DISTANCE.
            tableLayoutPanelServiceExtension4.Size = new Size(tableLayoutPanelServiceExtension4.Parent.Width - DesignInfo.FORM_VER_PADING * 2,
                                                             (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE) * 2);

            // Column 0 holds the caption labels at a fixed width; column 1 takes the rest, so both
            // columns together match the table width.
            tableLayoutPanelServiceExtension4.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            tableLayoutPanelServiceExtension4.ColumnStyles[1].Width = tableLayoutPanelServiceExtension4.Parent.Width - DesignInfo.FORM_VER_PADING * 2
                                                                     - DesignInfo.FIRST_LABEL_WIDTH;
            tableLayoutPanelServiceExtension4.RowStyles[0].Height = tableLayoutPanelServiceExtension4.RowStyles[1].Height =
            DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
        }

        #endregion

        #region Event delegates
        /// <summary>
        /// Backing delegate for GoNextItemEvent; the custom add and remove accessors combine
        /// handlers into it.
        /// </summary>
        private Business.GoNextItemEventHandler m_goNextItemEvent;
        /// <summary>
        /// Event raise when click Next button
        /// </summary>
        public event Business.GoNextItemEventHandler GoNextItemEvent
        {
            add { m_goNextItemEvent += value; }
            remove { m_goNextItemEvent -= value; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Load the translations and display the translations
        /// from the translation file.
        /// </summary>
        private void LoadLocalizeString()
        {
            // Load the header
            labelHeader.Text = Business.GUIDataManager.LocalizeManager.GetString("MSG_M_REGIST_COMP");
            // Replaces the text set in InitializeComponent, so the layout heights depend on this
            // localized string.
            labelHeader2.Text = Business.GUIDataManager.LocalizeManager.GetString("MSG_M_KEEP_TERMID_ACTKEY");
            // Load the text
            labelConnectNumber.Text = Business.GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            // Caption for the expiry value label in the second table row.
            labelExpiredDate.Text = Business.GUIDataManager.LocalizeManager.GetString("LBL_M_NAT_TS_DISP_EXP_DATE");

            // Load the buttons
            buttonFinish.Text = Business.GUIDataManager.LocalizeManager.GetString("BTN_M_FINISH");

            // Applied after all texts are assigned, to every control of the form.
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Background worker DoWork event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetProvisionSetting(object sender, DoWorkEventArgs e)
        {
            // Runs on the ProgressDialog worker; every exception is caught here so LoadSetting can
            // inspect m_errorCode after the dialog closes.
            try
            {
                m_provisionSettting = Business.ServiceManager.TsunagaruNet.GetProvisioningSetting(Business.ServiceManager.RegistrationKey);
            }
            catch (Exception ex)
            {
                // Builds a "Namespace/Type/Method" prefix for the log entry.
                string currentMethod = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/"
                                                       + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name + "/"
                                                       + System.Reflection.MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(currentMethod + " Error message " + ex.Message);
                // 0 is the fallback for unrecognized exceptions; WebException becomes 10501,
                // HttpParseException or FormatException 10502, and FailureException its own
                // ErrorCode.
                m_errorCode = 0;
                if (ex is System.Net.WebException)
                {
                    m_errorCode = 10501;
                }
                else if (ex is System.Web.HttpParseException || ex is FormatException)
                {
                    m_errorCode = 10502;
                }
                else if (ex is TsunagaruNET.FailureException)
                {
                    m_errorCode = (int)((TsunagaruNET.FailureException)ex).ErrorCode;
                }
            }
        }

        /// <summary>
        /// Load the groups and save them in the configuration file.
        /// </summary>
        private void LoadSetting(Data.LoadSettingMode loadMode)
        {
            // ShowDialog blocks until the worker finishes, so both fields are final when checked
            // below.
            ProgressDialog dlg = new ProgressDialog(this);
            dlg.DoWorkEvent += new DoWorkBackgroundEventHandler(GetProvisionSetting);
            dlg.ShowDialog();   

            if (m_errorCode == -1)
            {
                // An empty TerminalId1 falls back to the terminal number held by StateService.
                if (m_provisionSettting.TerminalId1 == "")
                {
                    labelConnectNumberValue.Text = Business.ServiceManager.StateService.TerminalNumber;
                }
                else
                {
                    labelConnectNumberValue.Text = m_provisionSettting.TerminalId1;
                }
                // A seven-character value gets a hyphen after the third character, e.g. "1234567"
                // becomes "123-4567".
                if ((labelConnectNumberValue.Text != null) && (labelConnectNumberValue.Text.Length == 7))
                {
                    labelConnectNumberValue.Text = labelConnectNumberValue.Text.Insert(3, "-");
                }

                // Collects the single setting saved below.
                List <Data.SettingItem> SettingItem1 = new List <Data.SettingItem>();
                // An expiry is shown only when ServiceEnable is "Y" and ServiceExpire is
                // non-empty; the value must be eight digits of year, month and day.
                if (m_provisionSettting.ServiceEnable.ToString() == "Y" && m_provisionSettting.ServiceExpire != "")
                {
                    DateTime expireDate = DateTime.ParseExact(m_provisionSettting.ServiceExpire, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    // Displayed in the GUI date format, upper-cased and suffixed with " (GMT)".
                    labelExpiredDateValue.Text = expireDate.ToString(Business.GUIDataManager.DateFormat).ToUpper() + " (GMT)";
                    // Stored encrypted under ServiceKeys[7] in the yyyyMMdd form it was read in.
                    SettingItem1.Add(new Data.SettingItem(Data.DataAccess.ServiceKeys[7], GUIHelper.EncryptData(expireDate.ToString("yyyyMMdd"))));
                }
                else
                {
                    labelExpiredDateValue.Text = "";
                    // Without an expiry, the current local date is stored under the same key.
                    SettingItem1.Add(new Data.SettingItem(Data.DataAccess.ServiceKeys[7], GUIHelper.EncryptData(DateTime.Now.ToString("yyyMMdd"))));
                }

                // A save failure shows error 10201 but the ready conditions below are still
                // updated.
                try
                {
                    Business.ServiceManager.SaveServiceSettings(SettingItem1);
                }
                catch (Exception)
                {
                    ErrorManager.ShowError(10201);
                }

                // rcService is set true whether or not the fetch succeeded.
                Business.GUIDataManager.UpdateReadyCondition
                    (Business.ReadyCondition.rcService, true, FILENAME, 207);
                // In Tsunagaru mode rcNoExpire is false exactly when no expiry is shown; other
                // modes also require PayingFlag to be false.
                if (Business.GUIDataManager.ConnectionMode == Business.ComMode.cmTsunagaruMode)
                {
                    if (labelExpiredDateValue.Text == "")
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                        (Business.ReadyCondition.rcNoExpire, false, FILENAME, 212);
                    }
                    else
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                            (Business.ReadyCondition.rcNoExpire, true, FILENAME, 216);
                    }
                }
                else
                {
                    if ((labelExpiredDateValue.Text == "") && !Business.ServiceManager.StateService.PayingFlag)
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                        (Business.ReadyCondition.rcNoExpire, false, FILENAME, 223);
                    }
                    else
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                            (Business.ReadyCondition.rcNoExpire, true, FILENAME, 227);
                    }
                }

                // The fetched settings are published only on success.
                Business.ServiceManager.ProvisionSetting = m_provisionSettting;
            }
            else
            {
                // On failure the label takes ServiceManager.TerminalID and the expiry is cleared,
                // so in Tsunagaru mode rcNoExpire always ends false here.
                labelConnectNumberValue.Text = Business.ServiceManager.TerminalID;
                labelExpiredDateValue.Text = "";
                Business.GUIDataManager.UpdateReadyCondition
                            (Business.ReadyCondition.rcService, true, FILENAME, 236);
                if (Business.GUIDataManager.ConnectionMode == Business.ComMode.cmTsunagaruMode)
                {
                    if (labelExpiredDateValue.Text == "")
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                        (Business.ReadyCondition.rcNoExpire, false, FILENAME, 241);
                    }
                    else
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                            (Business.ReadyCondition.rcNoExpire, true, FILENAME, 245);
                    }

                }
                else
                {
                    // Outside Tsunagaru mode the result depends only on PayingFlag, since the
                    // expiry text was just cleared.
                    if ((labelExpiredDateValue.Text == "") && !Business.ServiceManager.StateService.PayingFlag)
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                        (Business.ReadyCondition.rcNoExpire, false, FILENAME, 252);
                    }
                    else
                    {
                        Business.GUIDataManager.UpdateReadyCondition
                            (Business.ReadyCondition.rcNoExpire, true, FILENAME, 256);
                    }
                }
                // The error is shown after the ready conditions are already updated.
                ErrorManager.ShowError(m_errorCode);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Finish form and go to dialer form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // The main status is set to the dialer before the form closes.
            Business.GUIDataManager.MainGUIStatus = Business.GUIStatus.gsDialer;

            Close();
        }
        /// <summary>
        /// Load the settings when the form is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingServiceExtension4_Load(object sender, System.EventArgs e)
        {
            // LoadSetting blocks behind the progress dialog, then Finish becomes the active
            // control.
            this.Focus();
            LoadSetting(Data.LoadSettingMode.lsmNormal);

            this.ActiveControl = buttonFinish;
        }
        private void SettingServiceExtension4_Resize(object sender, EventArgs e)
        {
            // Only the separator endpoints are recomputed; the other controls keep the positions
            // set in SetupMainLayout.
            SetupColumnTableLayoutPanel();
        }

        private void SettingServiceExtension4_Paint(object sender, PaintEventArgs e)
        {
            // A fresh pen is created for each paint and disposed after drawing.
            Pen pen = new Pen(Color.White);

            e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);

            pen.Dispose();
        }
        #endregion

        /// <summary>
        /// Must stay in step with the endpoint calculation in SetupMainLayout so the line lands in
        /// the same place after a resize.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;
        }
    }
}
