/*
 * Confirmation step for re-registering the service: the constructor fills the value labels from
 * ServiceManager and localized strings, and Next runs the reactivation on a ProgressDialog worker.
 * The worker leaves its outcome in m_errorCode and m_registrationKey, which buttonNext_Click reads
 * after the dialog closes. On success it saves the encrypted settings and raises GoNextItemEvent
 * with "ServiceRereg1". On failure it shows an error and raises "ServiceReg1". A white separator
 * line under the header is painted from the m_X1/m_Y1/m_X2/m_Y2 fields, which SetupMainLayout and
 * the Resize handler both compute.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using TsunagaruNET;

#endregion

namespace HDVC.Forms.Setting
{
    public partial class SettingServiceReregistration : Form
    {
        /// <summary>
        /// Outcome of the last ReActivateKey run: -1 means success, any other value is an error
        /// code shown to the user; written on the worker and read by buttonNext_Click only after
        /// ShowDialog returns.
        /// </summary>
        private int m_errorCode = -1;
        /// <summary>
        /// Key returned by Reactivate; saved encrypted under ServiceKeys[0] on success.
        /// </summary>
        private string m_registrationKey = "";

        /// <summary>
        /// InitializeComponent must run first because the other three calls use its controls;
        /// LoadSetting runs last so the real values replace the designer sample text in the value
        /// labels.
        /// </summary>
        public SettingServiceReregistration()
        {
            InitializeComponent();
            LoadLocalizeString();
            SetupMainLayout();
            LoadSetting(LoadSettingMode.lsmNormal);
        }

        /// <summary>
        /// Buttons are placed right to left: Cancel sits at the bottom-right padding, Next sits one
        /// HOR_3BUTTONS_DISTANCE gap to its left, and Back sits the same gap further left, so
        /// changing BUTTON_SIZE keeps them evenly spaced. The table's Parent is this form, added in
        /// InitializeComponent, so its width follows the form's client width.
        /// </summary>
        private void SetupMainLayout()
        {
            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING*2;
            m_X1 = DesignInfo.FORM_VER_PADING/2;
            // The separator is horizontal (m_Y2 equals m_Y1), one VER_CONTROLS_DISTANCE below the
            // header, and the table starts one more distance below it.
            m_Y1 = (labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            m_X2 = ClientRectangle.Width - DesignInfo.FORM_VER_PADING/2;
            m_Y2 = m_Y1;
            buttonBack.Size = buttonCancel.Size = DesignInfo.BUTTON_SIZE;
            buttonNext.Size = DesignInfo.BUTTON_SIZE;
            buttonCancel.Location = new Point(ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonCancel.Width,
                                              ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            buttonNext.Location = new Point(buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonNext.Width,
                                            buttonCancel.Top);
            buttonBack.Location = new Point(buttonNext.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonBack.Width,
                                            buttonNext.Top);
            tableLayoutPanelServiceReregistration.Location = new Point(DesignInfo.FORM_VER_PADING,
                                                                       m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Height is four rows of TEXTBOX_HEIGHT + VER_CONTROLS_GROUPS_DISTANCE, matching the
            // four absolute row heights set below, so the rows exactly fill the panel.
            tableLayoutPanelServiceReregistration.Size = new Size(
                tableLayoutPanelServiceReregistration.Parent.Width - DesignInfo.FORM_VER_PADING*2,
                (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE)*4);
            tableLayoutPanelServiceReregistration.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // The second column takes whatever width the first leaves, so both columns together
            // equal the table width.
            tableLayoutPanelServiceReregistration.ColumnStyles[1].Width = (tableLayoutPanelServiceReregistration.
                                                                                Parent.Width - DesignInfo.FORM_VER_PADING*2 -
                                                                           DesignInfo.FIRST_LABEL_WIDTH);
            tableLayoutPanelServiceReregistration.RowStyles[0].Height =
                tableLayoutPanelServiceReregistration.RowStyles[1].Height =
                tableLayoutPanelServiceReregistration.RowStyles[2].Height =
                tableLayoutPanelServiceReregistration.RowStyles[3].Height = DesignInfo.TEXTBOX_HEIGHT +
                                                                            DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
        }

        private void LoadLocalizeString()
        {
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_CONFIRM_DATA_REGIST");
            labelConnectNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            labelActivateKey.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_ACTKEY");
            labelRegisterID.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_REGID");
            labelServiceType.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_CLASSIFICATION");
            labelServiceTypeValue.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_REREGISTRATION");

            buttonCancel.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_CANCEL");
            buttonNext.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_PREV");

            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// A terminal ID of exactly seven characters is shown with a hyphen after the third, e.g.
        /// "1234567" becomes "123-4567"; any other length is shown unchanged. buttonNext_Click
        /// strips the hyphen again before saving.
        /// </summary>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            labelConnectNumberValue.Text = ServiceManager.TerminalID;

            if (labelConnectNumberValue.Text != null && labelConnectNumberValue.Text.Length == 7)
            {
                labelConnectNumberValue.Text = labelConnectNumberValue.Text.Insert(3, "-");
            }

            labelActivateKeyValue.Text = ServiceManager.ActivationKeyNo;
            labelRegisterIDValue.Text = ServiceManager.RegistrationID;
            labelServiceTypeValue.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_REREGISTRATION");
        }

        #region event handler

        /// <summary>
        /// Nothing happens unless the user answers Yes; then the main status returns to the dialer
        /// before the form closes.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_QUIT_NAT_REGIST"),
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null) ==
                DialogResult.Yes)
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                Close();
            }
        }

        /// <summary>
        /// Runs as the ProgressDialog's DoWorkEvent. It resets m_errorCode to -1 so a retry after a
        /// failure starts clean. Hyphens are removed from the activation key before it is sent, and
        /// the key returned by Reactivate is passed straight to Regist. Any exception is caught
        /// here, so the result reaches the caller only through m_errorCode.
        /// </summary>
        private void ReActivateKey(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_errorCode = -1;
                string activateKey = ServiceManager.ActivationKeyNo.Replace("-", "");
                m_registrationKey = ServiceManager.TsunagaruNet.Reactivate(activateKey, ServiceManager.RegistrationID,
                                                                           ServiceManager.MACAddress,
                                                                           ServiceManager.TerminalID);
                ServiceManager.TsunagaruNet.Regist(m_registrationKey);
            }
            catch (Exception ex)
            {
                // Builds "Namespace/Class/Method" as the log prefix.
                string currenctMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + '/' +
                                            MethodBase.GetCurrentMethod().DeclaringType.Name + '/' +
                                            MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(currenctMethodName + " Error message " + ex.Message);
                m_errorCode = 0;

                // Exceptions map to codes in this order: parse or format errors give 10501,
                // NotLoginException gives 10504, FailureException passes on its own ErrorCode, a
                // WebException with ProtocolError gives 10502, and anything else gives 10501.
                if (ex is System.Web.HttpParseException || ex is FormatException)
                {
                    m_errorCode = 10501;
                }
                else if (ex is NotLoginException)
                {
                    m_errorCode = 10504;
                }
                else if (ex is FailureException)
                {
                    m_errorCode = (int) ((FailureException) ex).ErrorCode;
                }
                else
                {
                    var webEx = ex as System.Net.WebException;

                    if (webEx != null && webEx.Status == System.Net.WebExceptionStatus.ProtocolError)
                    {
                        m_errorCode = 10502;
                    }
                    else
                    {
                        m_errorCode = 10501;
                    }
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks until the worker finishes, so m_errorCode is final when it is tested
        /// below.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            var progressDialog = new ProgressDialog(this);
            progressDialog.DoWorkEvent += ReActivateKey;
            progressDialog.ShowDialog();
            if (m_errorCode == -1)
            {
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // Six items are always written; the connect number and activation key are
                    // saved without hyphens, while the register ID is saved as shown.
                    var settings = new System.Collections.Generic.List<SettingItem>();
                    settings.Add(new SettingItem(DataAccess.ServiceKeys[0], GUIHelper.EncryptData(m_registrationKey)));
                    settings.Add(
                        new SettingItem(DataAccess.ServiceKeys[1],
                                        GUIHelper.EncryptData(labelConnectNumberValue.Text.Replace("-", ""))));
                    settings.Add(
                        new SettingItem(DataAccess.ServiceKeys[2],
                                        GUIHelper.EncryptData(labelActivateKeyValue.Text.Replace("-", ""))));
                    settings.Add(new SettingItem(DataAccess.ServiceKeys[3],
                                                 GUIHelper.EncryptData(labelRegisterIDValue.Text)));
                    settings.Add(new SettingItem(DataAccess.ServiceKeys[4],
                                                 GUIHelper.EncryptData(ServiceManager.LiceseType)));
                    settings.Add(new SettingItem(DataAccess.ServiceKeys[5],
                                                 GUIHelper.EncryptData(ServiceManager.MACAddress)));
                    // The seventh key, ServiceKeys[6], is written only for license type "1".
                    if (ServiceManager.LiceseType == "1")
                    {
                        settings.Add(new SettingItem(DataAccess.ServiceKeys[6], GUIHelper.EncryptData("1")));
                    }
                    ServiceManager.SaveServiceSettings(settings);
                    ServiceManager.UpdateServiceState();

                    ServiceManager.ServiceRegister = true;

                    // Casts the form's third ancestor to MainHDVC, so this form must be hosted
                    // exactly three levels below the main window.
                    var gui = (MainHDVC) Parent.Parent.Parent;
                    gui.SetAddressStatus();
                    ComManager.ResetSipControl_org();

                    Cursor.Current = Cursors.Default;

                    if (GoNextItemEvent != null)
                    {
                        GoNextItemEvent("ServiceRereg1");
                    }
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;

                    string currenctMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + '/' +
                                                MethodBase.GetCurrentMethod().DeclaringType.Name + '/' +
                                                MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(currenctMethodName + " Error message " + ex.Message);
                    // Only SQLite failures are shown to the user; other exceptions are logged, and
                    // in both cases no navigation event is raised.
                    if (ex is System.Data.SQLite.SQLiteException)
                    {
                        ErrorManager.ShowError(10201);
                    }
                }
            }
            else
            {
                // Code 402 gets its own warning message; every other code, including the 1050x
                // values from ReActivateKey, goes to ErrorManager. Either way the flow returns to
                // "ServiceReg1".
                if (m_errorCode == 402)
                {
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_ALREADY_REGISTERD_ACTKEY"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                }
                else
                {
                    ErrorManager.ShowError(m_errorCode);
                }
                if (GoNextItemEvent != null)
                {
                    GoNextItemEvent("ServiceReg1");
                }
            }
        }

        /// <summary>
        /// Raises "ServiceReg2" and closes only when a handler is attached; with no subscriber the
        /// click does nothing.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (GoNextItemEvent != null)
            {
                GoNextItemEvent("ServiceReg2");
                Close();
            }
        }

        /// <summary>
        /// Gives Next the initial focus.
        /// </summary>
        private void SettingServiceReregistration_Load(object sender, EventArgs e)
        {
            Focus();
            ActiveControl = buttonNext;
        }

        /// <summary>
        /// A new pen is created and disposed on every paint, using the coordinates last computed by
        /// SetupMainLayout or the Resize handler.
        /// </summary>
        private void SettingServiceReregistration_Paint(object sender, PaintEventArgs e)
        {
            var pen1 = new Pen(Color.White);
            e.Graphics.DrawLine(pen1, m_X1, m_Y1, m_X2, m_Y2);
            pen1.Dispose();
        }

        /// <summary>
        /// Resizing recomputes only the separator coordinates; the button and table positions set
        /// in SetupMainLayout are left unchanged.
        /// </summary>
        private void SettingServiceReregistration_Resize(object sender, EventArgs e)
        {
            SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// Uses the same formulas as SetupMainLayout, so the line keeps spanning the client width
        /// minus half the padding on each side.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            m_X1 = DesignInfo.FORM_VER_PADING/2;
            m_Y1 = (labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            m_X2 = ClientRectangle.Width - DesignInfo.FORM_VER_PADING/2;
            m_Y2 = m_Y1;
        }

        #endregion
    }
}
