/*
 * Shows a full-screen page where the user picks one of two connection modes, then applies that
 * choice to the stored settings and to the running communication stack. The constructor sizes the
 * controls, loads the localized texts and passes the stored "//GUI/ConnectMode" value to a helper
 * that sets the radios. The two CheckedChanged handlers then mark the page as edited through
 * m_changeItem. Save runs SaveSetting only while that flag is set. SaveSetting blocks SIP invites,
 * selects the settings file, stores the mode, then restarts or stops communication and updates the
 * ready conditions in GUIDataManager. Back closes the form and sets the main GUI status to the
 * dialer.
 */
using System;
using System.Threading;
using System.Text;
using System.Data;
using System.Reflection; //for error logging
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite; //DB
using HDVC.Data;
using HDVC.Business;
using static HDVC.Business.GUIDataManager;
using HDVC.CustomControl;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// This form is setting connection mode.
    /// </summary>
    public partial class SettingConnectionMode : Form
    {
        //Indicates connection mode have changed or unchanged.
        private bool m_modeChange = false;
        //Indicates has any setting item changed or not.
        private bool m_changeItem = false;
        //File name used for ready condition logging
        private static string FILENAME = "SettingConnectionMode";
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingConnectionMode()
        {
            // FUNCNAME is built by reflection as namespace/type/method, for example
            // "HDVC.Forms.Setting/SettingConnectionMode/.ctor" here in the constructor, and it
            // prefixes every log line written by this class.
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");
            // InitializeComponent has to run first because every later step reads or changes the
            // designer-created controls.
            InitializeComponent();
            SetupMainLayout();
            LoadLocalizeString();
            // LoadSetting runs after the texts are set and clears m_changeItem itself, so a newly
            // opened page starts with no pending edit.
            LoadSetting(LoadSettingMode.lsmNormal);
            // Text alignment is adjusted last, once the radio texts and the form font are in
            // place.
            GUIHelper.AlignRadioText(tableLayoutPanelConnectionMode); //adjust text alignment of radio button
        }
        #region Form processing related all functions

        /// <summary>
        /// Setup the control main size and layout on load event
        /// </summary>
        private void SetupMainLayout()
        {
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            //set form full size.
            this.Size = DesignInfo.DisplayArea.FullSize;

            //  |---|---|---|---|---| printRange.Left
            //  |
            //  |---|****************************|---|
            //  |   *[save][back]               *   |
            //  |---|****************************|---|
            //  |
            //  | printRange.Top
            //
            //            HOR_DISTANCE
            //     |--------------------------|
            //
            //     ****************************
            //     * :               ^          *
            //     * :  VER_DISTANCE v          *
            //     * [save] <-> [back]         *
            //     ****************************

            //calculate the control bound
            tableLayoutPanelConnectionMode.Location = new Point(
                DesignInfo.FORM_VER_PADING,
                DesignInfo.FORM_HOR_PADING);

            // The height fits exactly the three rows configured below (radio, gap, radio), and the
            // width leaves the form padding on both sides.
            tableLayoutPanelConnectionMode.Size = new Size(
                this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2,
                DesignInfo.RADIO_HEIGHT * 2 + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE);

            // Column 0 holds the caption label and column 1 holds both radios.
            tableLayoutPanelConnectionMode.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // Rows 0 and 2 hold the Standard and Tsunagaru radios and row 1 is an empty spacer,
            // which is why the designer puts Tsunagaru in row 2.
            tableLayoutPanelConnectionMode.RowStyles[0].Height =
            tableLayoutPanelConnectionMode.RowStyles[2].Height = DesignInfo.RADIO_HEIGHT;
            tableLayoutPanelConnectionMode.RowStyles[1].Height = DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;

            buttonSave.Size = buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back is pinned to the bottom-right corner inside the padding, and Save is positioned
            // from Back, so Back must be placed first. For example, with padding 12, 85x26 buttons
            // and a 530x389 client area, Back lands at (433, 351).
            buttonBack.Location = new Point(
                this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonSave.Width,
                this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonSave.Height);
            // Save shares Back's top edge and sits HOR_2BUTTONS_DISTANCE pixels to its left.
            buttonSave.Location = new Point(
                buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - buttonSave.Width,
                buttonBack.Top);
        }

        /// <summary>
        /// Load the label strings
        /// </summary>
        private void LoadLocalizeString()
        {
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            //get text from DB base on language key
            labelConnectMode.Text          = LocalizeManager.GetString("LBL_9_1_CONN_MODE");
            radioTsunagaruMode.Text        = LocalizeManager.GetString("LBL_4_1_MODE_NAT");
            radioStandardMode.Text         = LocalizeManager.GetString("LBL_4_1_MODE");
            buttonBack.Text                = LocalizeManager.GetString("BTN_M_BACK");
            buttonSave.Text                = LocalizeManager.GetString("BTN_COM_SAVE");

            // Fonts are applied to the whole form after all texts have been assigned.
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Load setting value do GUI screen on load event
        /// </summary>
        /// <param name="loadMode">Load mode</param>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            try
            {
                // The value is read into a 256-character buffer, and any nonzero status from the
                // read is turned into an exception so the catch below logs it and shows an error.
                StringBuilder sb = new StringBuilder(256);
                int retVal = DeviceManager.DataBase_ReadSettingParam(
                    "//GUI/ConnectMode", sb, 256);
                if(retVal != 0)
                {
                   throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }
                // The stored string goes to the helper together with the panel; the radios carry
                // Tag "1" for Standard and "0" for Tsunagaru.
                GUIHelper.SetRadioButton(tableLayoutPanelConnectionMode, sb.ToString());
                // m_modeChange is true when the loaded value left the Tsunagaru radio checked.
                m_modeChange = radioTsunagaruMode.Checked;
            }
            catch (Exception ex)
            {
                 // Recomputed here with the same value it had at entry.
                 FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FUNCNAME + " Error message " + ex.Message);

                // Only SQLite failures get a specific code; every other exception, including the
                // file I/O one thrown above, is shown with code 0.
                int errCode = 0;
                if (ex is SQLiteException){ errCode = 10200; }

                //display error message
                ErrorManager.ShowError(errCode);
            }
            //set item changed flag to false
            m_changeItem = false;

            FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                        MethodBase.GetCurrentMethod().Name;
            // The exit is logged with the same tag as the entry.
            GUIEventLogger.Info(FUNCNAME + " Info");
        }

        /// <summary>
        /// Save setting value from GUI screen to database
        /// </summary>
        /// <returns>Result of saving</returns>
        private int SaveSetting()
        {
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            //init value
            int retVal = 0;

            // The outer try covers every step up to and including the mode write. Failures after
            // the wait cursor appears are caught by the inner try instead and never reach the
            // outer catch.
            try
            {
                //Checking connection mode has any changed done first
                StringBuilder sb = new StringBuilder(256);
                // The mode is read once before anything changes; a nonzero status aborts into the
                // outer catch before SIP blocking or any write.
                retVal = DeviceManager.DataBase_ReadSettingParam(
                    "//GUI/ConnectMode", sb, 256);
                if (retVal != 0)
                {
                    throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }

                //sip send block
                int result = ComManager.Sipctl_block_invite();
                // If blocking SIP invites fails, the method returns -1 at once, shows no error and
                // leaves the settings untouched.
                if (result != 0)
                {
                    return -1;
                }

                //set value for request
                int connectMode = (GUIHelper.GetRadioButton(tableLayoutPanelConnectionMode) == "1") ? 1 : 0;

                //connectMode:GUI -> IP(0), NAT(1) to DB -> NAT(1), IP(0)
                int reqMode = (GUIHelper.GetRadioButton(tableLayoutPanelConnectionMode) == "1") ? 1 : 2;
                //databaseリソースの開放し SelectNetworkXML
                retVal = DeviceManager.DataBase_SelectSettingXML(reqMode);
                // With the radio value "1", connectMode and reqMode are both 1; any other value
                // gives connectMode 0 and reqMode 2. A failed selection throws with a message
                // naming the file that matches reqMode.
                if (retVal != 0)
                {
                    if (reqMode == 1)
                    {
                        throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    else
                    {
                        throw new System.SystemException("VCCoreSettingSub.xml File I/O Error");
                    }
                }
                // SaveModeSetting reports success with 1, unlike the other calls in this method,
                // which use 0.
                retVal = ServiceManager.SaveModeSetting(connectMode);
                if (retVal != 1)
                {
                    // The file named in the message follows connectMode, just as the previous
                    // check follows reqMode.
                    if (connectMode == 1)
                    {
                        throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    else
                    {
                        throw new System.SystemException("VCCoreSettingSub.xml File I/O Error");
                    }
                }

                //save connection mode , next move to VCCTSP :start
                retVal = DeviceManager.DataBase_WriteSettingParam(
                    "//GUI/ConnectMode",
                    GUIHelper.GetRadioButton(tableLayoutPanelConnectionMode));
                // From here on the new mode is stored, and later failures do not restore the
                // previous value.
                if (retVal != 0)
                {
                    throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                }

                //change mode is wait cursor
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // The inner try runs while the wait cursor is shown. Its catch always reports code
                // 10400 and sets -1, then control falls through to restore the cursor.
                try //if error
                {
                    //get connectMode
                    retVal = DeviceManager.DataBase_ReadSettingParam(
                        "//GUI/ConnectMode", sb, 256);
                    // The mode is read back from storage rather than taken from the radio, so
                    // GUIDataManager.ConnectionMode follows the stored value.
                    if (retVal != 0)
                    {
                        throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                    }

                    //change mode is tsunagaru mode
                    if (sb.ToString() == "0")
                    {
                        // Only the exact string "0" selects Tsunagaru; any other stored value
                        // selects IP mode.
                        GUIDataManager.ConnectionMode = ComMode.cmTsunagaruMode;
                    }
                    //change mode is ip mode
                    else
                    {
                        GUIDataManager.ConnectionMode = ComMode.cmIPMode;
                        //get overNAT experience
                        StringBuilder overNATSetting = new StringBuilder(256);
                        // In IP mode both the OverNAT and SIP protocol settings must be readable;
                        // a failed read aborts into the inner catch.
                        retVal = DeviceManager.DataBase_ReadSettingParam(
                            "//GUI/OverNATSetting", overNATSetting, 256);
                        if (retVal != 0)
                        {
                            throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                        }

                        //get SIP
                        StringBuilder SIPProtocol = new StringBuilder(256);
                        retVal = DeviceManager.DataBase_ReadSettingParam(
                            "//GUI/SipProtocol", SIPProtocol, 256);
                        if (retVal != 0)
                        {
                            throw new System.SystemException("VCCoreSetting.xml File I/O Error");
                        }
                    }

                    //save to ComManager current encryption
                    GUIDataManager.CurrentEncryption = SettingManager.CurrentEncryption;

                    if (GUIDataManager.ConnectionMode == ComMode.cmIPMode) //IP mode
                    {
                        // A nonzero restart result is replaced by 0, so a failed restart does not
                        // on its own make the save report failure.
                        retVal = ComManager.ReqVCCRestart();
                        if (retVal != 0)
                        {
                            retVal = 0;
                        }
                    }
                    else //NAT mode = Tsunagaru mode
                    {
                        //startup registration needed
                        if (MainHDVC.RegistrationCheckatStartup() == false)
                        {
                            // When RegistrationCheckatStartup returns false, the rcReg and rcStun
                            // ready conditions are cleared and network communication is stopped
                            // instead of restarted.
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, false, FILENAME, 279);
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, false, FILENAME, 280);
                            ComManager.StopNetCom(); //socket close
                        }
                        else
                        {
                            // Restart result is handled the same way as in the IP branch.
                            retVal = ComManager.ReqVCCRestart();
                            if (retVal != 0)
                            {
                                retVal = 0;
                            }
                        }
                    }
                    //stop retrying tsunagaru
                    MainHDVC.StopRetryTsunagaru();

                    if (retVal != 0)
                    {
                        return -1;
                    }

                    //change event
                    GUIDataManager.RaiseChangeConnectionModeEvent();

                    //checking service expired then check for tsunagarucheck result
                    if (ServiceManager.ServiceExpired == (int)ServiceLifeState.slsNoExpiration)
                    {
                        // rcNoExpire follows the service state. No expiration sets it ready.
                        // Not-yet-checked or before-expiry sets it ready only in Tsunagaru mode
                        // with a license type other than "0". Any other state leaves it unchanged.
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 313);
                    }
                    else if ((ServiceManager.ServiceExpired == (int)ServiceLifeState.slsCheckNotYet) ||
                            (ServiceManager.ServiceExpired == (int)ServiceLifeState.slsBefExpiredTime))
                    {
                        if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                        {
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 317);
                        }
                        else
                        {
                            if (ServiceManager.LiceseType == "0") //trial
                            {
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 322);
                            }
                            else
                            {
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 325);
                            }
                        }
                    }

                    //change mode is ip mode
                    if (GUIDataManager.ConnectionMode == ComMode.cmIPMode) //IP mode
                    {
                        //set network status
                        string ownerIP = InfoManager.GetOwnerIP();
                        // Network status and the rcNetwork and rcNWCard conditions are only raised
                        // here, and only for a valid owner IP; an invalid address leaves all three
                        // as they were.
                        if (ComManager.IsValidIPAddress(ownerIP))
                        {
                            GUIDataManager.NetworkStatus = true;
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNetwork, true, FILENAME, 338);
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNWCard, true, FILENAME, 339);
                        }
                    }

                }
                catch (Exception ex)
                {
                    //change mode is wait cursor off
                    System.Windows.Forms.Cursor.Current = Cursors.Default;

                    FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                        MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(FUNCNAME + " Error message " + ex.Message);

                    //display error message
                    ErrorManager.ShowError(10400);

                    retVal = -1;
                }

                //change mode is wait cursor off
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                //change mode is wait cursor off
                System.Windows.Forms.Cursor.Current = Cursors.Default;

                FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FUNCNAME + " Error message " + ex.Message);

                // Outer failures use code 10201 only for SQLite exceptions and 0 for everything
                // else.
                int errCode = 0;
                if (ex is SQLiteException){ errCode = 10201; }

                //display error message
                ErrorManager.ShowError(errCode);

                retVal = -1;
            }

            FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                        MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            // Returns 0 on success and -1 on any failure, including the early return when SIP
            // blocking fails.
            return retVal;
        }

        // ver3.1.6.1 シーケンス変更
        private void WaitVCCReady(object sender, DoWorkEventArgs e)
        {
            // Polls MainHDVC.m_isInitSipComp every 100 ms and returns only once it is true; the
            // signature matches a BackgroundWorker DoWork handler, and the loop blocks whichever
            // thread runs it for as long as the flag stays false.
            while (MainHDVC.m_isInitSipComp == false)	// 送信処理完了(MainHDVC.m_isInitSipCompがTrueになるまで待つ)
            {
                // 100ms周期でポーリング
                Thread.Sleep(100);
            }
        }

        #endregion

        #region Event Function

        /// <summary>
        /// Back to dialer screen
        /// </summary>
        /// <param name="sender">The button object</param>
        /// <param name="e">Clicking event information</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            //back to top screen
            Close();
            // The dialer status is set after Close has been called on this form.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
        }

        /// <summary>
        /// Save setting
        /// </summary>
        /// <param name="sender">The button object</param>
        /// <param name="e">Clicking event information</param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            //init value
            int retVal = 0;

            // When there has been no edit since loading or since the last successful save,
            // SaveSetting is skipped and retVal stays 0, so the success message is still shown.
            if (m_changeItem)
            {
                retVal = SaveSetting();
                // Cleared only after a successful save, so a failed save can be retried.
                if (retVal == 0)
                    m_changeItem = false;
            }
            // A failed save shows no success message; SaveSetting has already shown an error
            // dialog in every failure case except a failed SIP block.
            if (retVal == 0)
            {
                GUIHelper.ShowMessageBox(
                                LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                0, true, false, null);
            }

            // The ready-status event is raised whether or not the save ran or succeeded.
            GUIDataManager.RaiseChangeReadyStatusEvent();
        }

        /// <summary>
        /// Fire when this form load
        /// </summary>
        /// <param name="sender">This form</param>
        /// <param name="e">Loading event</param>
        private void SettingConnectionMode_Load(object sender, EventArgs e)
        {
            String FUNCNAME = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                              MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(FUNCNAME + " Info");

            this.Focus(); //give focus to form

            // Focus goes to whichever radio is checked; if neither is checked, for example after a
            // failed load, the Tsunagaru radio gets it.
            if (radioStandardMode.Checked)
            {
                this.ActiveControl = radioStandardMode; //radio button
            }
            else
            {
                this.ActiveControl = radioTsunagaruMode; //radio button
            }
        }

        /// <summary>
        /// Change connection mode to standard mode
        /// </summary>
        /// <param name="sender">The radio button object</param>
        /// <param name="e">Changed event information</param>
        private void radioStandardMode_CheckedChanged(object sender, EventArgs e)
        {
            // Either radio's CheckedChanged marks the page as edited, and the flag stays set even
            // if the user switches back to the loaded mode.
            m_changeItem = true;
        }

        /// <summary>
        /// Change connection mode to tsunagaru mode
        /// </summary>
        /// <param name="sender">The radio button object</param>
        /// <param name="e">Changed event information</param>
        private void radioTsunagaruMode_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the same flag as the Standard handler; buttonSave_Click reads it to decide
            // whether to call SaveSetting.
            m_changeItem = true;
        }
        #endregion
    }//end class
}//end namespace
