/*
 * Shows one on/off choice for calling through NAT and stores it as the //GUI/OverNATSetting
 * parameter through DeviceManager. The constructor lays out the controls, loads localized
 * captions, then reads the stored value into the radio buttons and clears the change flag; the
 * radio CheckedChanged handlers set that flag again. Save runs SaveSetting only when the flag is
 * set, and SaveSetting writes only when the chosen value differs from the stored one. After
 * writing, it requests a restart and tells listeners whether static NAT settings should be
 * enabled. Errors are logged and reported through ErrorManager rather than thrown to the caller.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using HDVC.CustomControl;

namespace HDVC.Forms.Setting
{
    public partial class SettingDynamicNAT : Form
    {

        #region member variable

        /// <summary>
        /// True once either radio button's CheckedChanged has fired since the last load or
        /// successful save; buttonSave_Click skips SaveSetting while it is false.
        /// </summary>
        private bool m_changeItem;

        #endregion

        #region public event

        /// <summary>
        /// Raised after a save that changed the value, with false when dynamic NAT is turned on and
        /// true when it is turned off, so subscribers get the opposite of the new on state.
        /// </summary>
        public event EnableStaticNATSettingEventHandler EnableStaticNATSettingEvent;

        #endregion

        #region constructor

        public SettingDynamicNAT()
        {
            String strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(strLog + " Info");
            InitializeComponent();
            SetupMainLayout();
            LoadLocalizeString();
            // Loading runs after the layout and captions are in place; it ends by clearing
            // m_changeItem so the radio button set during loading does not count as a user change.
            LoadSetting(LoadSettingMode.lsmNormal);
        }

        #endregion

        #region private method

        private void SetupMainLayout()
        {
            String strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;

            GUIEventLogger.Info(strLog + " Info");
            // Places the panel at the top-left padding; FORM_VER_PADING serves as the x offset and
            // FORM_HOR_PADING as the y offset here and in the button placement below.
            this.tableLayoutPanelDynamicNAT.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);

            int width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING*2;
            this.tableLayoutPanelDynamicNAT.Size = new Size(width, DesignInfo.RADIO_HEIGHT);
            this.tableLayoutPanelDynamicNAT.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;
            SetupColumnTableLayoutPanel();

            this.buttonSave.Size = this.buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back sits in the bottom-right corner and Save to its left; for example with an
            // 800x600 client area, both paddings 10, 100x40 buttons and a gap of 10, Back lands at
            // (690, 550) and Save at (580, 550).
            this.buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonBack.Width,
                                                 this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonBack.Height);

            this.buttonSave.Location = new Point(this.buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - this.buttonSave.Width,
                                                 this.buttonBack.Top);
        }

        /// <summary>
        /// Splits the width left after padding and the fixed label column evenly between the two
        /// radio columns; with a client width of 800, padding 10 and a label width of 200, each
        /// radio column gets (800 - 20 - 200) / 2 = 290. When the result is zero or negative the
        /// column widths are left as they were. Resize calls this alone, so only the columns follow
        /// later size changes, not the buttons.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            int sRadioWidth = ((this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING*2) - DesignInfo.FIRST_LABEL_WIDTH)/2;
            if (sRadioWidth > 0)
            {
                this.tableLayoutPanelDynamicNAT.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
                this.tableLayoutPanelDynamicNAT.ColumnStyles[1].Width = this.tableLayoutPanelDynamicNAT.ColumnStyles[2].Width = sRadioWidth;
            }
        }

        private void LoadLocalizeString()
        {
            String strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;

            GUIEventLogger.Info(strLog + " Info");
            this.labelDynamicNAT.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_CALL_THROUGH_NAT");
            this.radioDynamicNATOn.Text = GUIDataManager.LocalizeManager.GetString("ITM_7_4_VALID");
            this.radioDynamicNATOff.Text = GUIDataManager.LocalizeManager.GetString("ITM_7_4_INVALID");
            this.buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            this.buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Reads the stored OverNATSetting into a 256-character buffer and checks the matching
        /// radio button from it. A nonzero read result becomes a SystemException, which reaches the
        /// catch and is shown with code 0, while an SQLiteException uses 10200.
        /// </summary>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            String strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;

            GUIEventLogger.Info(strLog + " Info");

            try
            {
                StringBuilder sOverNATSetting = new StringBuilder(256);
                int ret = DeviceManager.DataBase_ReadSettingParam("//GUI/OverNATSetting", sOverNATSetting, 256u);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                GUIHelper.SetRadioButton(this.tableLayoutPanelDynamicNAT, sOverNATSetting.ToString());
            }
            catch (Exception err)
            {
                strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(strLog + " Error message " + err.Message);
                int nokori = 0;
                if (err is SQLiteException)
                {
                    nokori = 10200;    //EC_GUI_LOAD_DAT
                }
                ErrorManager.ShowError(nokori);
            }

            // Cleared even after a failed read, because checking a radio button while loading can
            // raise the CheckedChanged handlers that set this flag.
            this.m_changeItem = false;
            strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(strLog + " Info");
        }

        /// <summary>
        /// Returns 0 when nothing needed saving or the save went through, and -1 when the user
        /// declined, invites could not be blocked, or an exception was caught.
        /// </summary>
        private int SaveSetting()
        {
            String strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(strLog + " Info");

            int ret = 0;
            try
            {
                StringBuilder sHDVCEnable = new StringBuilder(256);
                // The stored value is read again here rather than remembered from LoadSetting, so
                // the comparison is against what is currently persisted.
                ret = DeviceManager.DataBase_ReadSettingParam("//GUI/OverNATSetting", sHDVCEnable, 256u);
                if (ret != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                bool flagSave = true;

                String radioVal = GUIHelper.GetRadioButton(this.tableLayoutPanelDynamicNAT);
                // Nothing is written when the selection matches the stored value; ret is then
                // still 0 from the read, so the caller reports success.
                if (radioVal != sHDVCEnable.ToString())
                {
                    // Only switching on asks for confirmation, with the second button as default;
                    // any answer other than Yes cancels the save with -1. Switching off proceeds
                    // without asking.
                    if (this.radioDynamicNATOn.Checked && GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_CALLTHROUGH_NAT_ACT"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question,
                                       MSGBOX_DEFAULT.SECONDBUTTON,
                                       true,
                                       false,
                                       null) != DialogResult.Yes)
                    {
                        flagSave = false;
                        ret = -1;
                    }
                    if (flagSave)
                    {
                        ret = 0;
                        // Invites are blocked before anything is written; if that fails the method
                        // returns -1 at once, with no message and nothing changed.
                        if (ComManager.Sipctl_block_invite() != 0)
                        {
                            return -1;
                        }

                        // The wait cursor is reset to the default on every path after this point:
                        // in both catch blocks and at the end of this branch.
                        Cursor.Current = Cursors.WaitCursor;

                        ret = DeviceManager.DataBase_WriteSettingParam("//GUI/OverNATSetting",
                            GUIHelper.GetRadioButton(this.tableLayoutPanelDynamicNAT));
                        if (ret != 0)
                        {
                            throw new SystemException("VCCoreSetting.xml File I/O Error");
                        }

                        if (this.radioDynamicNATOn.Checked)
                        {
                            StringBuilder sSipProtocol = new StringBuilder(256);
                            ret = DeviceManager.DataBase_ReadSettingParam("//GUI/SipProtocol", sSipProtocol, 256u);
                            if (ret != 0)
                            {
                                throw new SystemException("VCCoreSetting.xml File I/O Error");
                            }
                            // When dynamic NAT is turned on the SIP port is also rewritten: 15060
                            // if the stored SipProtocol is exactly "1", otherwise 5060.
                            String sPort = ((sSipProtocol.ToString() == "1") ? "15060" : "5060");
                            ret = DeviceManager.DataBase_WriteSettingParam("//GUI/SipPort", sPort);
                            if (ret != 0)
                            {
                                throw new SystemException("VCCoreSetting.xml File I/O Error");
                            }
                        }

                        try
                        {
                            // Only an exception from the restart request counts as failure here: a
                            // nonzero return is turned into 0, while an exception shows an error
                            // and sets -1 but still lets the event and static NAT update below
                            // run.
                            ret = ComManager.ReqVCCRestart();
                            if (ret != 0)
                            {
                                ret = 0;
                            }
                        }
                        catch (Exception err)
                        {
                            Cursor.Current = Cursors.Default;
                            strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                            MethodBase.GetCurrentMethod().Name;
                            GUIEventLogger.Error(strLog + " Error message " + err.Message);
                            ErrorManager.ShowError(10400);          //EC_GUI_WRI_SET
                            ret = -1;
                        }

                        if (this.EnableStaticNATSettingEvent != null)
                        {
                            if (this.radioDynamicNATOn.Checked)
                            {
                                this.EnableStaticNATSettingEvent(false);
                            }
                            else
                            {
                                this.EnableStaticNATSettingEvent(true);
                            }
                        }

                        // In IP connection mode the static NAT setting is also applied through
                        // GUIDataManager, after listeners have been told.
                        if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                        {
                            GUIDataManager.ChangeStaticNATSetting();
                        }
                        Cursor.Current = Cursors.Default;
                    }

                }
            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(strLog + " Error message " + err.Message);
                // Read and write failures arrive here as SystemException and are shown with code
                // 0; only an SQLiteException uses 10201.
                int nokori = 0;
                if (err is SQLiteException)
                {
                    nokori = 10201;
                }
                ErrorManager.ShowError(nokori);
                ret = -1;
            }
            strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(strLog + " Info");
            return ret;
        }

        #endregion

        #region control event

        /// <summary>
        /// Sets the main GUI status back to the dialer before closing, without saving pending
        /// changes.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            String strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(strLog + " Info");
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            String strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(strLog + " Info");
            int ret = 0;
            // With no change flagged, ret stays 0, so the success message is shown without calling
            // SaveSetting. A declined confirmation or a failure returns nonzero, which skips the
            // message and keeps the flag set so a later Save tries again.
            if (this.m_changeItem)
            {
                ret = SaveSetting();
            }
            if (ret == 0)
            {
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information,
                                       MSGBOX_DEFAULT.FIRSTBUTTON,
                                       true,
                                       false,
                                       null);

                this.m_changeItem = false;
            }
        }
        #endregion

        #region form event

        private void SettingDynamicNAT_Resize(object sender, EventArgs e)
        {
            SetupColumnTableLayoutPanel();
        }

        private void SettingDynamicNAT_Load(object sender, EventArgs e)
        {
            this.Focus();    // 이벤트 핸들러에 의해 호출될때 랜더링의 타이밍을 맞추기 위해서 Load 이벤트에서 한다.
            // Focus goes to On if LoadSetting checked it, and to Off in every other case.
            if (this.radioDynamicNATOn.Checked)
            {
                this.ActiveControl = this.radioDynamicNATOn;
            }
            else
            {
                this.ActiveControl = this.radioDynamicNATOff;
            }

        }
        #endregion

        private void radioDynamicNATOn_CheckedChanged(object sender, EventArgs e)
        {
            this.m_changeItem = true;
        }

        private void radioDynamicNATOff_CheckedChanged(object sender, EventArgs e)
        {
            this.m_changeItem = true;
        }
    }
}
