/*
 * Reacts to the main window's lifecycle and to outside changes, turning them into ready conditions
 * and screen states held in GUIDataManager. A network-availability handler, a timer-driven service
 * check and the load handler each re-evaluate the same ready conditions (system time, service,
 * expiry, network, STUN, SIP), so the same expiry rules appear in both the timer check and the
 * load path. Load decides the first screen (dialer, settings or a new-version prompt) from service
 * and notice state, then restores audio volumes and ring-tone flags from stored settings. Closing
 * goes through ExitHDVC, which may cancel the close while it tears down a live call. Child forms
 * are docked into panels as non-top-level forms, and their events are wired on creation and
 * unwired on close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Threading;
using HDVC.Business;
using HDVC.Forms.Common;
using HDVC.Forms.Display;
using HDVC.Forms.Setting;
using HDVC.Forms.Misc;
using HDVC.API;

namespace HDVC.Forms
{
    public partial class MainHDVC : Form
    {
        #region NetworkChange_NetworkAvailabilityChanged
       
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // Stored before the try block, so the new availability is recorded even if a later
            // step throws.
            GUIDataManager.NetworkStatus = e.IsAvailable;
            try
            {
                // Losing the network clears the cached address, so a later reconnect always finds
                // the address changed and restarts the stack.
                if (!e.IsAvailable)
                {
                    GUIDataManager.CurrentIPAddress = "";
                }
                else
                {
                    // The network card condition passes only when InfoManager accepts
                    // ServiceManager.MACAddress; ValidMACAddress mirrors that result for other
                    // code.
                    if (InfoManager.CheckMacAddress(ServiceManager.MACAddress))
                    {
                        ServiceManager.UpdateServiceState();
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNWCard, true, FILENAME, 4449);
                        ServiceManager.ValidMACAddress = true;
                    }
                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNWCard, false, FILENAME, 4454);
                        ServiceManager.ValidMACAddress = false;
                    }
                }

                // During any call-related screen only the network condition is updated and the
                // handler returns, so the network stack is neither stopped nor restarted while a
                // call is in progress.
                if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                   GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc         ||
                   GUIDataManager.MainGUIStatus == GUIStatus.gsDisCall          ||
                   GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal         ||
                   GUIDataManager.MainGUIStatus == GUIStatus.gsAutoInCall       ||
                   GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNetwork, e.IsAvailable, FILENAME, 4464);
                    return;
                }
            
                if (!e.IsAvailable)
                {
                    // Going offline hides any invite popup via hideInvite (passing -1) and stops
                    // network communication, with a wait cursor shown meanwhile.
                    Cursor.Current = Cursors.WaitCursor;
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNetwork, e.IsAvailable, FILENAME, 4471);
                    if (hideInvite != null)
                    {
                        hideInvite(-1);
                    }
                    ComManager.StopNetCom();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // The handler pauses for 100 ms before asking for the owner IP, then proceeds
                    // only if ComManager judges that address valid.
                    System.Threading.Thread.Sleep(100);

                    string currentIpAddress = InfoManager.GetOwnerIP();
                    if (ComManager.IsValidIPAddress(currentIpAddress))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // Network is enable, so we recreate new socket and start network again
                        {
                            // A restart happens only when the address differs from the cached one;
                            // an unchanged valid address leaves the network condition and the
                            // stack as they are.
                            if (GUIDataManager.CurrentIPAddress != currentIpAddress)
                            {
                                GUIDataManager.CurrentIPAddress = currentIpAddress;
                                // The new address is persisted under //GUI/Lan/IpAddr before the
                                // restart thread is created.
                                DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/IpAddr", GUIDataManager.CurrentIPAddress);
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNetwork, e.IsAvailable, FILENAME, 4493);
                                CreateThreadReStartVCC();
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                // The log prefix is namespace/type/method, e.g.
                // "HDVC.Forms/MainHDVC/NetworkChange_NetworkAvailabilityChanged", followed by the
                // exception message; error 10400 is then shown to the user.
                string strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                              + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                              + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(strLog + " Error message " + ex.Message);
                ErrorManager.ShowError(10400/*System Fail*/);
            }
        }
         #endregion
        #region CheckStatus
        
        //Network Changes from Connected to Disconnnected
        private void CheckNetworkStatus()
        {
            // Polls the current availability instead of waiting for an event, and records it both
            // as NetworkStatus and as the network ready condition.
            bool status = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();

            GUIDataManager.NetworkStatus = status;
            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNetwork, status, FILENAME, 4519);
        }
        // Service Register or Service Expired
        private void CheckServiceStatus(object sender, EventArgs e)
        {   
             //check date time again 
            if (DateTime.Today.Year < YEAR2038)
            {
                // Runs on every timer tick, so the system-time condition is re-checked against
                // YEAR2038 while the program stays open.
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSysTime, true, FILENAME, 4535);
            }
            else
            {
                // Once the year reaches YEAR2038 the system-time condition fails, ringing stops
                // and any active or pending call is ended below.
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSysTime, false, FILENAME, 4539);
                DeviceManager.StopRingSoundWrapper();
                if (GUIDataManager.IsSendInviteSuccess || GUIDataManager.IsCommingCall)
                {
                    if ((GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate) ||
                            (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                    {
                        // An established call is closed the same way as a normal hang-up: the
                        // duration counter stops, ResultCall is "0" for an incoming call or "2"
                        // otherwise, history is saved with the normal reason, then the conference
                        // is terminated.
                        StopCountCommunicationDuration();
                        if (GUIDataManager.IsCommingCall)
                        {
                            GUIDataManager.ResultCall = "0"; //RESULTCALL_END
                        }
                        else
                        {
                            GUIDataManager.ResultCall = "2"; //RESULTCALL_OUTGOING
                        }

                        GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                        SaveHistoryData();
                        ComManager.ClientTerminateConference(GUIDataManager.CallType);
                    }
                    else if (GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal)
                    {
                        // VCC calls are made under the vccResource lock, serializing them with any
                        // other code that locks the same object.
                        lock (ComManager.vccResource)
                        {
                            ComManager.VCC_AnswerCallWrapper(ComManager.VccAnswerCall.VCC_ANSWER_CALL_DECLINE);
                        }
                    }
                    else if (GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
                    {
                        lock (ComManager.vccResource)
                        {
                            ComManager.VCC_EndCallWrapper();
                        }
                    }
                }
            }

            // Refreshes ServiceManager first so that ServiceRegister and ServiceExpired read below
            // reflect the current state.
            ServiceManager.UpdateServiceState();

            if (ServiceManager.ServiceRegister)
            {
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, FILENAME, 4576);
            }
            else
            {
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, false, FILENAME, 4578);
            }

            // ServiceExpired 0 passes the expiry condition; 1 or 2 fails it in cmTsunagaruMode or
            // when LiceseType is "0", and passes otherwise. Any other value leaves the condition
            // unchanged.
            if (ServiceManager.ServiceExpired == 0)
            {
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 4581);
            }
            else if (ServiceManager.ServiceExpired == 1 || 
                     ServiceManager.ServiceExpired == 2)
            {
                if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 4585);
                }
                else if (ServiceManager.LiceseType == "0")
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 4590);
                }
                else
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 4593);
                }
            }
        }

        private void SetupServiceStatusTimer()
        {
            // setup a timer to update service status
            m_serviceStatusTimer = new System.Windows.Forms.Timer();
            m_serviceStatusTimer.Tick += new EventHandler(CheckServiceStatus);
            // Interval is in milliseconds, so 8,640,000 ms is 8,640 s, i.e. a check every 2.4
            // hours; the Windows Forms timer raises Tick on the UI thread.
            m_serviceStatusTimer.Interval = 8640000;
            m_serviceStatusTimer.Start();
        }

        #endregion
        #region Form Events & Methods
        
        private void MainHDVC_Load(object sender, EventArgs e)
        {
            // Spins until Program.m_durationWatch reports at least 2000 ms, keeping the splash
            // screen up for a minimum time before it is stopped and this window is brought to the
            // front.
            do 
            { 
            } while(Program.m_durationWatch.ElapsedMilliseconds < 2000); //2s
            m_durationWatch.Stop();
            MiscSplash.StopSplashScreen();
            Win32API.SetForegroundWindow(this.Handle);
            if (DateTime.Today.Year < YEAR2038)
            {
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSysTime, true, FILENAME, 4630);
            }
            else
            {
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSysTime, false, FILENAME, 4634);
            }

            // Opaque tells Windows Forms not to paint the form background itself.
            this.SetStyle(ControlStyles.Opaque, true); //extend form redraw range

            // Keeping this false means ShowSettingMenu will not call Login when the settings menu
            // opens from this load path.
            m_serviceRegister = false;
            // The new-version check runs only with internet access; otherwise HasNewVersion keeps
            // whatever value ServiceManager already held.
            if (ServiceManager.InternetIsAvailable())
            {
                ServiceManager.HasNewVersion = GUIDataManager.HasNewVersion();
            }

            // An unregistered service skips the expiry and notice checks; the user gets either the
            // new-version prompt or the dialer.
            if (!ServiceManager.ServiceRegister)
            {
                if (ServiceManager.HasNewVersion)
                {
                    ShowPopupNewVersion();
                }
                else
                {
                    GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                }
            }
            else
            {
                // The expiry rules here match those in CheckServiceStatus, so load and the
                // periodic timer reach the same result.
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, FILENAME, 4691);
                if (ServiceManager.ServiceExpired == 0)
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 4694);
                }

                else if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
                {
                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 4698);
                    }

                    else if (ServiceManager.LiceseType == "0")
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 4703);
                    }

                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 4706);
                    }
                }

                if (ServiceManager.HasNewVersion)
                {
                    ShowPopupNewVersion();
                }
                else if (ServiceManager.NoticeInfo != "")
                {
                    // The flag marks the notice confirmation as open for the duration of the modal
                    // dialog and is cleared once the user answers.
                    m_display_notification_popup = true;
                    DialogResult confirm = GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_NOTIFICATION_NAT"), MessageBoxButtons.YesNo, MessageBoxIcon.Question,/*MSG_M_CONF_NOTIFICATION_NAT*/0, true, false);
                    if (confirm == DialogResult.Yes)
                    {
                        // In ext mode a confirmed notice still leads to the dialer; otherwise the
                        // settings display opens with m_informNotice set, so ShowSettingMenu shows
                        // the notice.
                        if (m_isExtMode)
                        {
                            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                        }
                        else
                        {
                            GUIDataManager.ShowSetting = true;
                            m_informNotice = true;
                            GUIDataManager.MainGUIStatus = GUIStatus.gsSetDisplay;
                        }
                    }
                    else
                    {
                        GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                    }
                    m_display_notification_popup = false;
                }
                else
                {
                    GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                }
            }
            // Status buttons are drawn after MainGUIStatus is chosen on every branch above.
            ShowStatusButtons();

            try
            {
                // A failure to apply stored volumes is logged and does not stop the load.
                DeviceManager.SetMicrophoneVolumeWrapper(GUIDataManager.MicVolumn);
                DeviceManager.SetSpeakersVolumeWrapper(GUIDataManager.SpeakerVolumn);
            }
            catch (Exception ex)
            {
                string strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                              + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                              + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(strLog + " Error message " + ex.Message);
                Cursor.Current = Cursors.Default;
            }

            // Both tones default to on and are turned off only when a read returns 0 and the
            // stored text is exactly "0"; any exception leaves them on.
            fRingBackTone = true;
            fRingTone = true;
            try
            {
                StringBuilder sbR = new StringBuilder(256);

                int nRet = HDVC.Business.DeviceManager.DataBase_ReadSettingParam("//GUI/DialTone", sbR, 256);
                if (nRet == 0 && "0" == sbR.ToString())
                {
                    fRingBackTone = false;
                }

                nRet = HDVC.Business.DeviceManager.DataBase_ReadSettingParam("//GUI/SoundOfReceipt", sbR, 256);
                if (nRet == 0 && "0" == sbR.ToString())
                {
                    fRingTone = false;
                }
            }
            catch
            {
            }
            // The ready-status event is raised after all conditions above are set, so listeners
            // see the complete state at once.
            GUIDataManager.RaiseChangeReadyStatusEvent();
            // m_loadGUI marks that load has finished.
            m_loadGUI = true;
            DataBaseLog_Printf("[GUI] Form Load Complete");

            // Check SIP registered
            if (m_isInitSipErr == false)
            {
                // The SIP condition is set to passing only when SIP initialization reported no
                // error.
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSip, true, FILENAME, 4806);
            }


            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                // In cmTsunagaruMode, a STUN or SIP state other than 1 stops any pending retry
                // timer and invokes RestoreConfigSignalOCXToTsunagaru; each state equal to 1
                // passes its own ready condition.
                if (GUIDataManager.STUNState != 1 || GUIDataManager.SIPState != 1)
                {
                    if (m_retryTsunagaruTimer != null)
                    {
                        StopRetryTsunagaru();
                    }

                    RestoreConfigSignalOCXToTsunagaru.Invoke();
                }
                if (GUIDataManager.STUNState == 1)
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, true, FILENAME, 4824);
                }

                if (GUIDataManager.SIPState == 1)
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, true, FILENAME, 4828);
                }
            }
            else // E_NAT
            {
                // The same StringBuilder is reused for the three reads, and each result is taken
                // with ToString right after its read.
                StringBuilder sbVal = new StringBuilder(256);
                DeviceManager.DataBase_ReadSettingParam("//GUI/OverNATSetting", sbVal, 256);
                string rc3NAT = sbVal.ToString();

                DeviceManager.DataBase_ReadSettingParam("//GUI/StaticNATSetting", sbVal, 256);
                string rcStaticNAT = sbVal.ToString();

                DeviceManager.DataBase_ReadSettingParam("//GUI/GetWANAddr", sbVal, 256);
                string rcGetWanAddr = sbVal.ToString();

                // STUN is handled only when over-NAT is "1", or static NAT and WAN-address lookup
                // are both "1"; e.g. "0", "1", "0" skips this block entirely.
                if ((rc3NAT == "1" || (rcStaticNAT == "1" && rcGetWanAddr == "1")))
                {
                    if (GUIDataManager.STUNState == 1)
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, true, FILENAME, 4851);
                    }
                    if (GUIDataManager.STUNState != 1)
                    {
                        if (m_retryTsunagaruTimer != null)
                        {
                            StopRetryTsunagaru();
                        }

                        RestoreConfigSignalOCXToTsunagaru.Invoke();
                    }
                }
            }
        }

        private void ShowPopupNewVersion()
        {
            // The localized text contains literal backslash-n pairs, which are replaced with real
            // line breaks before display.
            DialogResult confirm = GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_NEW_VERSION").Replace("\\n", System.Environment.NewLine),
                                                                                    MessageBoxButtons.YesNo,
                                                                                    MessageBoxIcon.Question,
                                                                                    0, true, false);
            // Yes opens the settings display with m_informNotice set; No returns to the dialer.
            if (confirm == DialogResult.Yes)
            {
                GUIDataManager.ShowSetting = true;
                m_informNotice = true;
                GUIDataManager.MainGUIStatus = GUIStatus.gsSetDisplay;
            }
            else
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            }

        }

        private void MainHDVC_Shown(object sender, EventArgs e)
        {
            // isShowFirst ensures the ready-status event is raised only on the first Shown.
            if (isShowFirst)
            {
                isShowFirst = false;
                GUIDataManager.RaiseChangeReadyStatusEvent();
            }

            // A negative m_errorCode, set before the window was shown, is reported now that the
            // window is visible.
            if (m_errorCode < 0)
            {
                ShowSTUNMessage(m_errorCode);
            }

            // When m_stunStatus is false, RetryTsunagaru is started.
            if (!m_stunStatus)
            {
                RetryTsunagaru();
            }

            // The deferred SIP initialization error is shown once, owned by this form, with the
            // text from GUIDataManager.MessageID; the flag is cleared first.
            if (m_isInitSipErr)
            {
                m_isInitSipErr = false;
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(GUIDataManager.MessageID), 
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, 
                                        0, true, false, this);
            }

            // A pending STUN error is cleared and handed to showOcxSigToTsunagaru with -1, if that
            // delegate is set.
            if (m_isStunErr)
            {
                m_isStunErr = false;
                if (showOcxSigToTsunagaru != null)
                {
                    showOcxSigToTsunagaru.Invoke(-1);
                }
            }
        }

        public void AttachForm(Form newForm)
        {
            // Other display forms are hidden first, so only the attached form is visible in
            // panelDisplay.
            this.HideAllDisplayForm();
            // A Form must stop being top-level before Windows Forms allows it to be added to
            // another control's Controls collection.
            newForm.TopLevel = false;

            panelDisplay.Controls.Add(newForm);
            newForm.BringToFront();
            newForm.Dock = DockStyle.Fill;
            newForm.Show();
        }

        public void DeAttachForm(Form newForm)
        {
            // DeAttachForm only closes the form; it does not hide the other display forms or
            // remove anything from panelDisplay.
            newForm.Close();
        }

        private void ResizeIPAddressAndDurationTime()
        {
            // Both labels take the space right of the toolbar minus two gaps; e.g. a 800 px panel,
            // 500 px toolbar and SmallDistance 10 give 280 px.
            labelIPAddress.Width = panelBottom.Width - tableLayoutPanelToolbar.Width -
                                   DesignInfo.BottomArea.ToolbarArea.SmallDistance -
                                   DesignInfo.BottomArea.ToolbarArea.SmallDistance;
            labelDurationTime.Width = labelIPAddress.Width;

            // The IP label starts one gap after the toolbar's right edge; the duration label sits
            // under it, raised by TextDistance.
            labelIPAddress.Location = new System.Drawing.Point(tableLayoutPanelToolbar.Right + DesignInfo.BottomArea.ToolbarArea.SmallDistance,
                    DesignInfo.BottomArea.Margin.Height);
            labelDurationTime.Location = new System.Drawing.Point(labelIPAddress.Left,
                labelIPAddress.Bottom - DesignInfo.BottomArea.StatusArea.TextDistance);

        }

        private void MainHDVC_Resize(object sender, EventArgs e)
        {
            this.Refresh(); //Auto redraw when maximize form caus display as normal, have to call this function to redraw all
            // The info-app window is re-attached on resize so it follows this window while it is
            // active.
            if ((m_formInfoApp != null) && (m_formInfoApp.getActiveState()))
            {
                AttachInfoApp();
            }

            if (WindowState != FormWindowState.Minimized)
            {
                // None of the layout below runs while minimized, so the saved window state and
                // size never record a minimized window.
                if (m_needReSizeDisplayPanel)
                {
                    ShowDisplayPanel(DisplayMode.dmShowNormal);
                }
                m_previousMinimize = WindowState;

                // backupWindowState1 follows the current state unless isPreventChangeWindowState
                // is set; in full-screen it also requires isNotchangeSource to be false.
                if (isClickFullScreen == false)
                {
                    if (isPreventChangeWindowState == false)
                        backupWindowState1 = m_previousMinimize;
                }
                else
                {
                    if ((isNotchangeSource == false) && (isPreventChangeWindowState == false))
                    {
                        backupWindowState1 = m_previousMinimize;
                    }
                }

                if (m_shareDocument == false)
                {
                    // Outside document sharing the bottom panel is pinned directly under
                    // panelTsunagaru.
                    panelBottom.Location = new Point(panelTsunagaru.Left, panelTsunagaru.Bottom);
                }

                if (WindowState == FormWindowState.Normal)
                {
                    // Size and location are saved only in the Normal state, so they hold the last
                    // non-maximized geometry.
                    m_sizeOrginal = Size;
                    m_locatedOrginal = Location;
                }
            }

            ResizeIPAddressAndDurationTime();

        }

        private void MainHDVC_LocationChanged(object sender, EventArgs e)
        {
            if ((m_formInfoApp != null) && (m_formInfoApp.getActiveState()))
            {
                AttachInfoApp();
            }
        }

        private bool ExitHDVC()
        {
            // m_forceClose skips both the confirmation dialog and the call teardown and goes
            // straight to shutting down devices and network.
            bool ret = m_forceClose;
            if (ret == false)
            {
                // The flag is set while the exit confirmation is shown; it is reset only on the
                // path where exit is declined.
                m_display_endcheck_popup = true;
                if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_EXIT"), //Show Confirm
                                             MessageBoxButtons.YesNo, 
                                             MessageBoxIcon.Question, 
                                             /*MSG_M_CONF_EXIT*/1, true, false)
                    == DialogResult.Yes)
                {
                    ret = true;
                }
            }

            if (ret == true)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // With a live call, each branch starts ending it, sets isExitProgram and
                    // returns false, so FormClosing cancels this close instead of shutting down.
                    if (m_forceClose == false)
                    {
                        DeviceManager.StopRingSoundWrapper();
                        if (GUIDataManager.IsSendInviteSuccess || GUIDataManager.IsCommingCall)
                        {
                            if ((GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate) ||
                                (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                            {
                                isExitProgram = true;
                                StopCountCommunicationDuration();
                                if (GUIDataManager.IsCommingCall)
                                {
                                    GUIDataManager.ResultCall = "0"; //RESULTCALL_END
                                }
                                else
                                {
                                    GUIDataManager.ResultCall = "2"; //RESULTCALL_OUTGOING
                                }

                                GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                                SaveHistoryData();//add for can't save record when exit conference by windows's cross button.
                                ComManager.ClientTerminateConference(GUIDataManager.CallType);
                                // Returning false here cancels the close; devices and network stay
                                // running after the conference is terminated.
                                return false;
                            }
                            else if ((GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal) ||
                                     (GUIDataManager.MainGUIStatus == GUIStatus.gsAutoInCall))
                            {
                                isExitProgram = true;
                                lock (ComManager.vccResource)
                                {
                                    ComManager.VCC_AnswerCallWrapper(ComManager.VccAnswerCall.VCC_ANSWER_CALL_DECLINE);
                                }

                                // Without internet access, the disconnected-call screen is shown
                                // directly after the decline, and the audio test is stopped first.
                                if (!ServiceManager.InternetIsAvailable())
                                {
                                    DeviceManager.StopAudioTestWrapper();
                                    DispCallMsgEvent(GUIStatus.gsDisCall, "", "");
                                }

                                return false;
                            }
                            else if ((GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall))
                            {
                                isExitProgram = true;
                                lock (ComManager.vccResource)
                                {
                                    ComManager.VCC_EndCallWrapper();
                                }
                                return false;
                            }
                        }
                    }
                    // Reached only when no call needed ending, so isExitProgram is cleared before
                    // the full shutdown.
                    isExitProgram = false;
                    try
                    {
                        // Shutdown order is device control, network communication, both timers,
                        // then self view; an exception stops the remaining steps, is logged, and
                        // shows error 10400.
                        DeviceManager.StopDevCtlWrapper();
                        ComManager.StopNetCom();
                        m_statusTimer.Stop();
                        m_checkIPAddressTimer.Stop();
                        DeviceManager.StopSelfViewWrapper();
                    }
                    catch (Exception ex)
                    {
                        string strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                      + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                      + MethodBase.GetCurrentMethod().Name;
                        GUIEventLogger.Error(strLog + " Error message = " + ex.Message);
                        Cursor.Current = Cursors.Default;
                        ErrorManager.ShowError(10400 /*System Error*/);
                    }
                }
                catch (Exception ex)
                {
                    string strLog = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                      + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                      + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(strLog + " Error message = " + ex.Message);
                    Cursor.Current = Cursors.Default;
                    ErrorManager.ShowError(10400 /*System Error*/);
                }

                Cursor.Current = Cursors.Default;
                // The external server is stopped and released together with SendData, so later
                // code finds both null.
                if (m_ExtServer != null)
                {
                    m_ExtServer.StopListen();
                    m_ExtServer = null;
                    SendData = null;
                }

                // gsClosing is set just before true is returned, so the form then closes.
                GUIDataManager.MainGUIStatus = GUIStatus.gsClosing;
                return true;
            }
            m_display_endcheck_popup = false;
            return false;
        }

        private void FreeDevResource()
        {
            // Only self view is stopped here; no other device is released.
            DeviceManager.StopSelfViewWrapper();
        }

        private void MainHDVC_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled whenever ExitHDVC returns false, for example when the user
            // declines or a live call is being ended.
            e.Cancel = !ExitHDVC();
        }

        #endregion

        #region Other private method

        public delegate void UpdateMainGUIHandler();
        private void UpdateMainGUI()
        {
            // Calls from other threads are re-posted with BeginInvoke, so the body always runs on
            // the UI thread and the caller does not wait.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateMainGUIHandler(UpdateMainGUI));
                return;
            }

            // m_mutex is held while the toolbar and main screen are rebuilt and released at the
            // end.
            m_mutex.WaitOne();

            UpdateToolbarButtons();
            ShowMainGUIScreen();
            GC.Collect();

             //Mantis 9501
             if (m_formSettingMenu == null)
             {
                 // Done only while the settings menu is closed: each unplugged device has its
                 // buttons enabled and then disabled, ending disabled.
                 if (unplug_cam_sts)
                 {
                     EnableCamButtons(true);
                     EnableCamButtons(false);
                 }

                 if (unplug_mic_sts)
                 {
                     EnableMicButtons(true);
                     EnableMicButtons(false);
                 }

                 if (unplug_speak_sts)
                 {
                     EnableSpeakerButtons(true);
                     EnableSpeakerButtons(false);
                 }
             }
            

            m_mutex.ReleaseMutex();
        }

        private void ShowSettingMenu(DisplayMode displayMode)
        {
            // don't check for DisplayMode.dmShowForce because setting menu can only have one instance
            if (displayMode == DisplayMode.dmShowNormal)
            {
                // The settings menu is created once and reused; its three event handlers are
                // subscribed only at creation, so repeated shows do not add duplicates.
                if (m_formSettingMenu == null)
                {
                    m_formSettingMenu = new SettingMenu();
                    GUIDataManager.ChangeLanguageSettingEvent += new ChangeLanguageSettingEventHandler(m_formSettingMenu.LoadLocalizeString);
                    GUIDataManager.ChangeConnectionModeEvent += new ChangeConnectionModeEventHandler(m_formSettingMenu.ReloadSettingMenu);
                    ServiceManager.ChangeServiceStateEvent += new ChangeServiceStateEventHandler(m_formSettingMenu.ChangeServiceStateReloadSettingMenu);

                    m_formSettingMenu.TopLevel = false;
                    panelTsunagaru.Controls.Add(m_formSettingMenu);
                    m_formSettingMenu.Dock = DockStyle.Fill;
                    m_formSettingMenu.BringToFront();
                }
                m_formSettingMenu.Show();
                if (m_serviceRegister)
                {
                    m_formSettingMenu.Login();
                }
                else if (m_informNotice)
                {
                    m_informNotice = false;
                    m_formSettingMenu.NoticeInfor();
                }
            }

            else if (displayMode == DisplayMode.dmClose)
            {
                if (m_formSettingMenu != null)
                {
                    m_formSettingMenu.ClosePreviouseSettingForm();
                    m_formSettingMenu.Close();

                    // Unsubscribing with new delegate instances works because delegate equality
                    // compares target and method; this must run before the field is set to null.
                    GUIDataManager.ChangeLanguageSettingEvent -= new ChangeLanguageSettingEventHandler(m_formSettingMenu.LoadLocalizeString);
                    GUIDataManager.ChangeConnectionModeEvent -= new ChangeConnectionModeEventHandler(m_formSettingMenu.ReloadSettingMenu);
                    ServiceManager.ChangeServiceStateEvent -= new ChangeServiceStateEventHandler(m_formSettingMenu.ChangeServiceStateReloadSettingMenu);
                    m_formSettingMenu = null;
                }
            }
        }

        public void ShowOutCall(DisplayMode displayMode)
        {
            if (displayMode == DisplayMode.dmShowNormal)
            {
                // Each show creates a new call-out form using the stored ring-back flag; its
                // StopRinging is subscribed to this form and three child forms, and its close
                // event calls CloseOutCall.
                m_formDisplayCallOut = new DisplayCallOut(fRingBackTone);
                this.StopRingingEvent += new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
                m_formDialer.StopRingingEvent += new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
                m_formHistory.StopRingingEvent += new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
                m_formAddressBook.StopRingingEvent += new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
                m_formDisplayCallOut.CloseOutCallEvent += new CloseCallEventHandler(CloseOutCall);

                m_formDisplayCallOut.TopLevel = false;
                panelDisplay.Controls.Add(m_formDisplayCallOut);
                m_formDisplayCallOut.Dock = DockStyle.Fill;
                m_formDisplayCallOut.BringToFront();
                m_formDisplayCallOut.Show();
            }

            else if (displayMode == DisplayMode.dmClose && m_formDisplayCallOut != null)
            {
                // CloseOutCall must run before the field is cleared, because it reads
                // m_formDisplayCallOut to build the delegates it removes.
                m_formDisplayCallOut.Close();
                CloseOutCall();
                m_formDisplayCallOut = null;
            }
        }

        public void CloseOutCall()
        {
            // Removes the StopRinging handlers from all four sources; removing a handler that is
            // no longer subscribed has no effect, so running this twice is harmless.
            this.StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
            m_formDialer.StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
            m_formHistory.StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
            m_formAddressBook.StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallOut.StopRinging);
        }
        #endregion
    }
}
