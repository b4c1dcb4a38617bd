/*
 * Shows a confirmation screen that releases this terminal's service registration, first loading
 * the stored service settings into ServiceManager and showing the decrypted terminal ID. When the
 * user confirms Release, DeactivateService runs inside a ProgressDialog and reports its outcome
 * only through m_errorCode, which buttonNext_Click reads after the dialog returns. A value of -1
 * means no error. In that case the stored service keys are overwritten with encrypted empty
 * strings, ready conditions and the communication layer are updated, and GoNextItemEvent is raised
 * with "ServiceRelease2". Any other value is shown as an error and "ServiceRelease" is requested
 * instead. A white horizontal separator is painted between the header and the table from
 * coordinates kept in m_X1 to m_Y2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Web;

using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    public partial class SettingServiceRelease1 : Form
    {
        /// <summary>
        /// Passed as the source tag, together with a number, to every UpdateReadyCondition call in
        /// buttonNext_Click.
        /// </summary>
        private static string FILENAME = "SettingServiceRelease1";
        /// <summary>
        /// Raised with the name of the next setting screen. Close only follows when a handler is
        /// attached, so without a subscriber the form stays open.
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent;

        // View size.
        int m_X1;
        /// <summary>
        /// m_X1 to m_Y2 are the separator line's endpoints. They are set in SetupMainLayout and
        /// recomputed on every resize, and Paint reads them. m_Y1 always equals m_Y2, so the line
        /// is horizontal.
        /// </summary>
        int m_Y1;
        int m_X2;
        int m_Y2;
        /// <summary>
        /// Written by DeactivateService and read in buttonNext_Click once the progress dialog has
        /// closed. -1 means no error; any other value is handed to ErrorManager.ShowError.
        /// </summary>
        private int m_errorCode = -1;

        /// <summary>
        /// Script Initialize.
        /// </summary>
        public SettingServiceRelease1()
        {
            // InitializeComponent must run first because every later step sets properties on the
            // controls it creates. Localizing before layout matters because labelHeader is
            // AutoSize, so its text and font decide the Bottom that m_Y1 is computed from.
            InitializeComponent();

            // Localize.
            LoadLocalizeString();

            // Setup main layout.
            SetupMainLayout();

            // normal mode.
            LoadSetting(LoadSettingMode.lsmNormal);
        }

        /// <summary>
        /// Setup layout.
        /// </summary>
        private void SetupMainLayout()
        {
            // FORM_VER_PADING is used as the horizontal offset and FORM_HOR_PADING as the vertical
            // one, as the constants stand.
            labelHeader.Location = new Point(
               DesignInfo.FORM_VER_PADING,
               DesignInfo.FORM_HOR_PADING);
            // The header spans the client width minus one padding on each side.
            labelHeader.Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Initialize the start and end points of the parting line.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // The separator sits VER_CONTROLS_DISTANCE below the header and reaches to within half
            // a padding of each edge. For example, with a padding of 20 on the 800-wide client, it
            // runs from x=10 to x=790.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;
            
            // Set button size.
            buttonRelease.Size = buttonCancel.Size = DesignInfo.BUTTON_SIZE;

            // Cancnel button is fixed to bottom right.
            buttonCancel.Location = new Point(
               ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonCancel.Width,
               ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonCancel.Height);
            // OK button is fixed to left of Cancel button.
            buttonRelease.Location = new Point(
               buttonCancel.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - buttonCancel.Width,
               buttonCancel.Top);

            // The table is placed another VER_CONTROLS_DISTANCE below the separator, so m_Y1 must
            // already be set above.
            tableLayoutPanelServiceRelease1.Location = new Point(
                DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Parent here is this form, so the width comes from the form's Width rather than from
            // ClientRectangle.
            tableLayoutPanelServiceRelease1.Size = new Size(
                tableLayoutPanelServiceRelease1.Parent.Width - DesignInfo.FORM_VER_PADING * 2 ,
                DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE);
            tableLayoutPanelServiceRelease1.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // The value column takes whatever width the label column leaves, so the two columns
            // together fill the table's width exactly.
            tableLayoutPanelServiceRelease1.ColumnStyles[1].Width = tableLayoutPanelServiceRelease1.Parent.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH;
            tableLayoutPanelServiceRelease1.RowStyles[0].Height =
                    DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
            
        }

        /// <summary>
        /// Localize string resource.
        /// </summary>
        private void LoadLocalizeString()
        {
            // Localized strings replace the texts assigned in InitializeComponent.
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_NAT_RELEASE_KEEP_TERMID");
            labelTerminalID.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            buttonRelease.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_RELEASE");
            buttonCancel.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_CANCEL");
        
            // Localze font setting of all control.
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Each row holds a key name in column 0 and an encrypted value in column 1. Keys that
        /// match none of the checked ServiceKeys entries are ignored. A failure is logged and
        /// shown, with 10200 for SQLite exceptions and 0 otherwise, and the constructor then
        /// carries on with whatever values were already set.
        /// </summary>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            try
            {
                string key;
                string strValue;

                // Inquire the table of database.
                DataTable dataTable = ServiceManager.LoadServiceSettings(loadMode);

                // Set setting item of service table to control.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    key = dataRow[0].ToString();
                    strValue = dataRow[1].ToString();

                    // Keys are compared against the same ServiceKeys array, indexed by
                    // ServiceKeyNumber, that buttonNext_Click uses when it overwrites the
                    // settings.
                    if (key == DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntRegistrationKey])
                    {
                        // The decrypted values are kept on ServiceManager so that
                        // DeactivateService can read them later.
                        ServiceManager.RegistrationKey = GUIHelper.DecryptData(strValue);
                    }
                    else if (key == DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntTerminalId])
                    {
                        // Fist, set to ServiceManager ,then set to control string The reason is to avoid error in MVSIP stack.
                        ServiceManager.TerminalID = labelTerminalIDValue.Text = GUIHelper.DecryptData(strValue);
                        // A 7-character ID is displayed with a hyphen after its third character;
                        // for example, "1234567" becomes "123-4567". ServiceManager.TerminalID
                        // keeps the unhyphenated value because it was assigned before the Insert.
                        if (labelTerminalIDValue.Text != null && labelTerminalIDValue.Text.Length == 7)
                        {
                            labelTerminalIDValue.Text = labelTerminalIDValue.Text.Insert(3, "-");
                        }
                        
                    }
                    else if (key == DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntActivationKeyNo])
                    {
                        // Not display control.
                        ServiceManager.ActivationKeyNo = GUIHelper.DecryptData(strValue);
                    }
                    else if (key == DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntRegistrationId])
                    {
                        // Not display control.
                        ServiceManager.RegistrationID = GUIHelper.DecryptData(strValue);
                    }
                    else if (key == DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntMacAddress])
                    {
                        // DeactivateService reads TsunagaruNet.MacAddress first and only calls
                        // LoadMACAddress when that is empty.
                        ServiceManager.MACAddress = GUIHelper.DecryptData(strValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds a "namespace/class/method" prefix for the log entry.
                String sign = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sign + " Error message " + ex.Message);

                int errorCode = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errorCode = 10200;
                }
                ErrorManager.ShowError(errorCode);
            }
        }

        /// <summary>
        /// Cancel button Click.     
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Sets the main GUI status to gsDialer and closes the form without saving anything.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            Close();
        }

        /// <summary>
        /// Registered as the ProgressDialog's work handler. It returns nothing directly; callers
        /// learn the outcome only through m_errorCode.
        /// </summary>
        private void DeactivateService(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Reset on every run so that the code from an earlier attempt does not decide this
                // one.
                m_errorCode = -1;

                string macAddress = ServiceManager.TsunagaruNet.MacAddress;
                // An empty MAC address from TsunagaruNet is replaced by the one ServiceManager
                // loads.
                if (macAddress == "")
                {
                    macAddress = ServiceManager.LoadMACAddress();
                }
                string terminalId = ServiceManager.TsunagaruNet.GetProvisioningSetting(ServiceManager.RegistrationKey).TerminalId1;
                // When the provisioning settings for the registration key give no terminal ID, the
                // terminal number is taken from a service-state query instead. That query result
                // is also stored in ServiceManager.StateService.
                if (terminalId == "")
                {
                    ServiceManager.StateService = ServiceManager.TsunagaruNet.GetServiceState(ServiceManager.ActivationKeyNo, ServiceManager.RegistrationID, macAddress);
                    ServiceManager.TsunagaruNet.Deactivate(macAddress, ServiceManager.StateService.TerminalNumber, ServiceManager.RegistrationKey);
                }
                else
                {
                    ServiceManager.TsunagaruNet.Deactivate(macAddress, terminalId, ServiceManager.RegistrationKey);
                }
            }
            catch (Exception ex)
            {
                #region Exception handle.

                String sign = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sign + " Error message " + ex.Message);

                m_errorCode = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    m_errorCode = 10200;
                }

                // HttpParseException and FormatException map to 10502, NotLoginException to 10504,
                // and FailureException to its own ErrorCode.
                if (ex is HttpParseException ||
                    ex is FormatException)
                {
                    m_errorCode = 10502;
                }
                else if (ex is TsunagaruNET.NotLoginException)
                {
                    m_errorCode = 10504;
                }
                else if (ex is TsunagaruNET.FailureException)
                {
                    m_errorCode = (int)((TsunagaruNET.FailureException)ex).ErrorCode;
                }
                else
                {
                    System.Net.WebException exWeb = ex as System.Net.WebException;
                    // For a protocol-level WebException, a 404 reply sets -1, so buttonNext_Click
                    // proceeds exactly as on success and clears the local settings. Any other
                    // status gives 10502, and every remaining exception gives 10501.
                    if (exWeb != null && exWeb.Status == System.Net.WebExceptionStatus.ProtocolError)
                    {
                        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)exWeb.Response;
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            m_errorCode = -1;
                        }
                        else
                        {
                            m_errorCode = 10502;
                        }
                    }
                    else
                    {
                        m_errorCode = 10501;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Next button Click.    
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {

            // 確認ダイアログを表示する。
            DialogResult dialogResult = GUIHelper.ShowMessageBox(
                 GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_NAT_RELEASE"),
                 MessageBoxButtons.YesNo,MessageBoxIcon.Question,1,true,false,null);

            // Any answer other than Yes leaves the form unchanged.
            if (dialogResult == DialogResult.Yes)
            {
                ProgressDialog pro = new ProgressDialog(this);
                pro.DoWorkEvent += new DoWorkBackgroundEventHandler(DeactivateService);
                // ShowDialog returns only after the dialog closes, and m_errorCode is read right
                // after it.
                pro.ShowDialog(null);

                if (m_errorCode == -1)
                // Save to database after release
                {
                    // Cursor whirling.
                    Cursor.Current = Cursors.WaitCursor;

                    try
                    {
                        // All six service keys are overwritten with an encrypted empty string,
                        // including the licence type, which LoadSetting never reads.
                        ServiceManager.SaveServiceSettings(new List<SettingItem>() { 
                            new SettingItem(DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntRegistrationKey], GUIHelper.EncryptData("")),
                            new SettingItem(DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntTerminalId],      GUIHelper.EncryptData("")),
                            new SettingItem(DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntActivationKeyNo], GUIHelper.EncryptData("")),
                            new SettingItem(DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntRegistrationId],  GUIHelper.EncryptData("")),
                            new SettingItem(DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntLicenceType],     GUIHelper.EncryptData("")),
                            new SettingItem(DataAccess.ServiceKeys[(int)ServiceKeyNumber.skntMacAddress],     GUIHelper.EncryptData("")) });

                        // UpdateServiceState runs after this assignment, so the following
                        // ServiceRegister check sees whatever value that call leaves.
                        ServiceManager.ServiceRegister = false;

                        // To acquire the parent form.
                        MainHDVC frmMain = (MainHDVC)this.Parent.Parent.Parent;
                        // The cast and the call are inside the try, so an exception here is logged
                        // and skips the remaining steps.
                        frmMain.SetAddressStatus();

                        // Update service state.
                        ServiceManager.UpdateServiceState();

                        // Update ready condition.
                        if (ServiceManager.ServiceRegister)
                        {
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, FILENAME, 280);
                        }
                        else
                        {
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, false, FILENAME, 282);
                        } 
                        // ServiceExpired 0 sets rcNoExpire to true. A value of 1 or 2 sets it to
                        // false in cmTsunagaruMode or when the licence type is "0", and to true
                        // otherwise. Any other value leaves rcNoExpire untouched.
                        if (ServiceManager.ServiceExpired == 0)
                        {
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 285);
                        }
                        else if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
                        {
                            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                            {
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 289);
                            }
                            else if (ServiceManager.LiceseType == "0")
                            {
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 294);
                            }
                            else
                            {
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 297);
                            }
                        }

                        // Clear service_ext table.
                        for (int i = 0; i < ComManager.SERVICE_EXT.Length / 2; i++)
                        {
                            // SERVICE_EXT is a two-column array of key and value pairs, so Length
                            // / 2 is its row count; for example, 3 rows give a Length of 6 and 3
                            // iterations. Each key is written with its paired value under
                            // "Service".
                            DataAccess.SaveSettingValue("Service", ComManager.SERVICE_EXT[i, 0], ComManager.SERVICE_EXT[i, 1]);
                        }

                        // Stop tunnel connection if free P2P mode.
                        if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                        {
                            // cmTsunagaruMode stops network communication; every other mode resets
                            // the SIP control instead.
                            ComManager.StopNetCom();
                        }
                        else
                        {
                            ComManager.ResetSipControl_org();
                        }

                        // Cursor default.
                        Cursor.Current = Cursors.Default;

                        // Setting screen Service Release end next screen call.
                        if (GoNextItemEvent != null)
                        {
                            // After a successful release, the host is asked to show
                            // "ServiceRelease2".
                            GoNextItemEvent("ServiceRelease2");
                            Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        //Cursor default.
                        Cursor.Current = Cursors.Default;

                        String sign = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                        GUIEventLogger.Error(sign + " Error message " + ex.Message);

                        // Only SQLite failures produce a message, 10201. Any other exception is
                        // only logged, and the form stays open.
                        if (ex is System.Data.SQLite.SQLiteException)
                        {
                            ErrorManager.ShowError(10201);
                        }
                    }
                }
                else
                {
                    // On failure the error is shown first, and then "ServiceRelease" is requested.
                    ErrorManager.ShowError(m_errorCode);

                    // Setting screen Service Release end next screen call.
                    if (GoNextItemEvent != null)
                    {
                        GoNextItemEvent("ServiceRelease");
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Form Load.
        /// </summary>
        private void SettingServiceRelease1_Load(object sender, EventArgs e)
        {
            // Set control focus.
            Focus();
            // Gives the Release button initial focus once the form loads.
            ActiveControl = buttonRelease;
        }

        /// <summary>
        /// Form Resize.
        /// </summary>
        private void SettingServiceRelease1_Resize(object sender, EventArgs e)
        {
            // Only the separator endpoints are recomputed on resize; the controls keep the
            // positions set in SetupMainLayout.
            SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// Form Paint.
        /// </summary>
        private void SettingServiceRelease1_Paint(object sender, PaintEventArgs e)
        {
            // A new pen is created and disposed on each paint.
            using (Pen pen = new Pen(Color.White))
            {
                e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);
            }
        }

        /// <summary>
        /// Column size acquisition.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            // Initialize the start and end points of the parting line.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // Uses the same formula as SetupMainLayout, so a resize moves the line with the
            // header's current Bottom and the new client width.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;
        }
    }
}
