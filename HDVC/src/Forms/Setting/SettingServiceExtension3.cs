/*
 * Shows a read-only confirmation page of a multi-step wizard and, on Next, runs an activation
 * update before saving the service settings. The constructor fills four labeled rows from stored
 * settings and ServiceManager values. buttonNext_Click runs UpdateActivateKey through a
 * ProgressDialog, and the two share results only through m_errorCode and m_registrationKey, which
 * the click handler reads after ShowDialog returns. On success the settings are encrypted and
 * saved, then GoNextItemEvent moves the wizard on. Failures route back to earlier pages. The paint
 * handler draws a white separator under the header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using TsunagaruNET;
using System.Web;
using static HDVC.Business.GUIDataManager;
using HDVC.Forms.Common;


namespace HDVC.Forms.Setting
{
    public partial class SettingServiceExtension3 : Form
    {
        /// <summary>
        /// Raised with the name of the wizard page to show next. Every raise is null-checked, so
        /// with no subscriber Back does nothing and the error branches of Next navigate nowhere.
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent;

        /// <summary>
        /// m_X1, m_Y1, m_X2 and m_Y2 are the endpoints of the separator line. m_Y2 is always set
        /// equal to m_Y1, so the line is horizontal.
        /// </summary>
        int m_X1;

        int m_Y1;

        int m_X2;

        int m_Y2;

        /// <summary>
        /// -1 means the last UpdateActivateKey run finished without an exception; any other value
        /// comes from its catch block. It is reset to -1 at the start of each run.
        /// </summary>
        private int m_errorCode = -1;
        /// <summary>
        /// Set by UpdateActivation, passed to Regist, and saved encrypted under ServiceKeys[0]
        /// after success.
        /// </summary>
        private string m_registrationKey = "";

        public SettingServiceExtension3()
        {
            InitializeComponent();
            LoadLocalizeString();
            SetupMainLayout();
            // Must follow LoadLocalizeString: it overwrites the service type value set there with
            // LBL_M_EXTENSION, unless an exception stops it first.
            LoadSetting(LoadSettingMode.lsmNormal);
        }

        /// <summary>
        /// Overrides the designer positions using DesignInfo constants. The buttons are placed
        /// right to left, and each uses the Left of the button placed before it, so the three
        /// assignments must stay in this order.
        /// </summary>
        private void SetupMainLayout()
        {
            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2);

            // The line starts and ends half a padding from each form edge, so it reaches past the
            // header by half a padding on both sides.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - (DesignInfo.FORM_VER_PADING / 2);
            m_Y2 = m_Y1;

            buttonBack.Size = buttonCancel.Size = DesignInfo.BUTTON_SIZE;
            buttonNext.Size = DesignInfo.BUTTON_SIZE;

            // For example, with a client width of 800, padding 25 and button width 100,
            // Cancel.Left is 800 - 25 - 100 = 675.
            buttonCancel.Location = new Point(ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonCancel.Width,
                ClientRectangle.Height - DesignInfo.FORM_HOR_PADING -
                buttonBack.Height);
            buttonNext.Location = new Point(buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonNext.Width,
                buttonCancel.Top);
            buttonBack.Location = new Point(buttonNext.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonBack.Width,
                buttonNext.Top);

            tableLayoutPanelServiceExtension3.Location = new Point(DesignInfo.FORM_VER_PADING,
                m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Parent is the form, because InitializeComponent already added the table to Controls.
            // The height is four rows of TEXTBOX_HEIGHT + VER_CONTROLS_GROUPS_DISTANCE each.
            tableLayoutPanelServiceExtension3.Size =
                new Size(tableLayoutPanelServiceExtension3.Parent.Width - (DesignInfo.FORM_VER_PADING * 2),
                    (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE) * 4);
            tableLayoutPanelServiceExtension3.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // Column 1 takes the table width minus column 0, so the two columns fill the table
            // exactly.
            tableLayoutPanelServiceExtension3.ColumnStyles[1].Width =
                tableLayoutPanelServiceExtension3.Parent.Width - (DesignInfo.FORM_VER_PADING * 2) -
                DesignInfo.FIRST_LABEL_WIDTH;
            tableLayoutPanelServiceExtension3.RowStyles[0].Height = tableLayoutPanelServiceExtension3.RowStyles[1].Height =
                tableLayoutPanelServiceExtension3.RowStyles[2].Height =
                    tableLayoutPanelServiceExtension3.RowStyles[3].Height = DesignInfo.TEXTBOX_HEIGHT +
                                                                            DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
        }

        /// <summary>
        /// Replaces the designer texts with localized strings looked up by key.
        /// </summary>
        private void LoadLocalizeString()
        {
            labelHeader.Text = LocalizeManager.GetString("MSG_M_CONFIRM_DATA_REGIST");
            labelConnectNumber.Text = LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            labelActivateKey.Text = LocalizeManager.GetString("LBL_M_ACTKEY");
            labelRegisterID.Text = LocalizeManager.GetString("LBL_M_REGID");
            labelServiceType.Text = LocalizeManager.GetString("LBL_M_CLASSIFICATION");
            labelServiceTypeValue.Text = LocalizeManager.GetString("LBL_M_REREGISTRATION");
            buttonCancel.Text = LocalizeManager.GetString("BTN_M_CANCEL");
            buttonNext.Text = LocalizeManager.GetString("BTN_M_NEXT");
            buttonBack.Text = LocalizeManager.GetString("BTN_M_PREV");

            //globalize
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Scans the settings rows for the first whose column 0 equals ServiceKeys[1]. It decrypts
        /// column 1 into both TerminalID and the displayed connect number. If no row matches, the
        /// label keeps its designer text and TerminalID is left unchanged.
        /// </summary>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            try
            {
                DataTable dt = ServiceManager.LoadServiceSettings(loadMode);
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr[0].ToString() == DataAccess.ServiceKeys[1])
                    {
                        ServiceManager.TerminalID = labelConnectNumberValue.Text =
                            GUIHelper.DecryptData(dr[1].ToString());
                        break;
                    }
                }

                // Only a seven-character value is formatted, e.g. "5550100" becomes "555-0100".
                // Other lengths are shown as stored. The hyphen is stripped again before saving.
                if (labelConnectNumberValue.Text != null && labelConnectNumberValue.Text.Length == 7)
                {
                    labelConnectNumberValue.Text = labelConnectNumberValue.Text.Insert(3, "-");
                }

                labelActivateKeyValue.Text = ServiceManager.ActivationKeyNo;
                labelRegisterIDValue.Text = ServiceManager.RegistrationID;
                labelServiceTypeValue.Text = LocalizeManager.GetString("LBL_M_EXTENSION");
            }
            catch (Exception x)
            {
                var methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + 
                                "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + 
                                "/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + x.Message);
                var errorCode = 0;
                if (x is SQLiteException)
                {
                    errorCode = 10200;
                }
                ErrorManager.ShowError(errorCode);
            }
        }

        /// <summary>
        /// Only a Yes answer switches MainGUIStatus to the dialer and closes the form; No leaves
        /// the page unchanged.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (GUIHelper.ShowMessageBox(LocalizeManager.GetString("MSG_M_CONF_CANCEL_NAT_REREGIST"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null) ==
                DialogResult.Yes)
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                Close();
            }
        }

        /// <summary>
        /// Runs as the ProgressDialog's DoWorkEvent handler. It reads only ServiceManager values,
        /// never the labels. Regist is reached only when UpdateActivation returns without throwing.
        /// </summary>
        private void UpdateActivateKey(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_errorCode = -1;

                // Hyphens are removed before the call, e.g. "1234-5678-0123-4567" becomes
                // "1234567801234567".
                var ActivationKeyNo = ServiceManager.ActivationKeyNo.Replace("-", "");
                m_registrationKey = ServiceManager.TsunagaruNet.UpdateActivation(ActivationKeyNo,
                    ServiceManager.RegistrationID,
                    ServiceManager.MACAddress, ServiceManager.TerminalID);

                //Regist
                ServiceManager.TsunagaruNet.Regist(m_registrationKey);
            }
            catch (Exception x)
            {
                var methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + 
                                "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + 
                                "/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + x.Message);
                //Set error code
                m_errorCode = 0;
                // The tests run in order, and every branch overwrites the 0 set above. A
                // FailureException passes its own ErrorCode through, so m_errorCode may hold codes
                // outside the fixed values here.
                if (x is HttpParseException || x is FormatException)
                {
                    m_errorCode = 10502;
                }
                else if (x is NotLoginException)
                {
                    m_errorCode = 10504;
                }
                else if (x is FailureException)
                {
                    m_errorCode = (int)((TsunagaruNET.FailureException)x).ErrorCode;
                }

                else if (x is WebException && ((WebException)x).Status == WebExceptionStatus.ProtocolError)
                {
                    m_errorCode = 10502;
                }
                else
                {
                    m_errorCode = 10501;
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks until the work finishes, so m_errorCode reflects this run.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            var progressDialog = new ProgressDialog(this);
            progressDialog.DoWorkEvent += UpdateActivateKey;
            progressDialog.ShowDialog();

            if (m_errorCode == -1)
            {
                //No error -> save settings
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // Writes ServiceKeys 0 to 4. ServiceKeys[6] is added only when LiceseType is
                    // "1", and ServiceKeys[5] is never written here. The connect number and the
                    // activation key are stored without hyphens.
                    var itemList = new List<SettingItem>();
                    itemList.Add(new SettingItem(DataAccess.ServiceKeys[0],
                        GUIHelper.EncryptData(m_registrationKey)));
                    itemList.Add(new SettingItem(DataAccess.ServiceKeys[1],
                        GUIHelper.EncryptData(labelConnectNumberValue.Text.Replace("-", ""))));
                    itemList.Add(new SettingItem(DataAccess.ServiceKeys[2],
                        GUIHelper.EncryptData(labelActivateKeyValue.Text.Replace("-", ""))));
                    itemList.Add(new SettingItem(DataAccess.ServiceKeys[3],
                        GUIHelper.EncryptData(labelRegisterIDValue.Text)));
                    itemList.Add(new SettingItem(DataAccess.ServiceKeys[4], 
                        GUIHelper.EncryptData(ServiceManager.LiceseType)));

                    if (ServiceManager.LiceseType == "1")
                        itemList.Add(new SettingItem(DataAccess.ServiceKeys[6], 
                            GUIHelper.EncryptData("1")));

                    //Save settting
                    ServiceManager.SaveServiceSettings(itemList);
                    //update
                    ServiceManager.UpdateServiceState();
                    // The settings are already saved at this point, so a later exception does not
                    // undo them.
                    ServiceManager.ServiceRegister = true;
                    //Set address display
                    var mainHDVC = (MainHDVC)Parent.Parent.Parent;
                    mainHDVC.SetAddressStatus();
                    //SIP re-connect
                    ComManager.ResetSipControl_org();
                    Cursor.Current = Cursors.Default;
                    //Go next
                    if (GoNextItemEvent != null)
                    {
                        GoNextItemEvent("ServiceExt4");
                    }
                }
                catch (Exception x)
                {
                    // Only a SQLiteException shows an error (10201); other exceptions are only
                    // logged, and the page stays open.
                    Cursor.Current = Cursors.Default;
                    var methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + 
                                    "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + 
                                    "/" + MethodInfo.GetCurrentMethod().Name;
                    GUIEventLogger.Error(methodName + " Error message " + x.Message);
                    if (x is SQLiteException)
                    {
                        ErrorManager.ShowError(10201);
                    }
                }
            }
            else if (m_errorCode == 10504 || m_errorCode == 1011)
            {
                GUIHelper.ShowMessageBox(LocalizeManager.GetString("MSG_M_NETOWORK_NOT_RESPONDING"), MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, 0, true, false, null);
                //Close dialog
                if (GoNextItemEvent != null)
                {
                    GoNextItemEvent("ServiceExt");
                    Close();
                }
            }
            else
            {
                // Shows the code and sends the wizard to "ServiceExt1" without closing this form.
                ErrorManager.ShowError(m_errorCode);
                //On error -> call parent's method
                if (GoNextItemEvent != null)
                {
                    GoNextItemEvent("ServiceExt1");
                }
            }
        }

        /// <summary>
        /// Goes to "ServiceExt2" and closes, but only when a handler is attached.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (GoNextItemEvent != null)
            {
                GoNextItemEvent("ServiceExt2");
                Close();
            }
        }

        /// <summary>
        /// Making Next the active control lets Enter press it at once.
        /// </summary>
        private void SettingServiceExtension3_Load(object sender, EventArgs e)
        {
            Focus();
            ActiveControl = buttonNext;
        }

        private void SettingServiceExtension3_Paint(object sender, PaintEventArgs e)
        {
            // A new pen is created and disposed on every paint.
            var pen = new Pen(Color.White);
            e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);
            pen.Dispose();
        }

        private void SettingServiceExtension3_Resize(object sender, EventArgs e)
        {
            SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// Recomputes only the separator endpoints from the current width; the table and buttons
        /// keep the layout set in the constructor.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - (DesignInfo.FORM_VER_PADING / 2);
            m_Y2 = m_Y1;
        }
    }
}
