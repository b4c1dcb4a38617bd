using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using HDVC.Forms.Display;

namespace HDVC.Forms
{
    /// <summary>
    /// Main form: the screen dispatcher, the toolbar handlers and the timers of the main window.
    /// </summary>
    public partial class MainHDVC : Form
    {
        /// <summary>
        /// Help document opened by B2, looked up in the program folder.
        /// </summary>
        private const string HELP_FILE = "HDVC_Manual.pdf";

        #region Screen dispatcher

        /// <summary>
        /// Shows the screens of the current MainGUIStatus. UpdateMainGUI runs it on the UI thread
        /// after the toolbar statuses are applied, once per status change.
        /// </summary>
        private void ShowMainGUIScreen()
        {
            GUIStatus status = GUIDataManager.MainGUIStatus;
            DataBaseLog_Printf("[GUI] ShowMainGUIScreen : " + status.ToString());
            // A failure here is only logged: the dispatcher runs inside the MainGUIStatus setter,
            // which must get back to release its mutex.
            try
            {
                switch (status)
                {
                    case GUIStatus.gsDialer:
                    case GUIStatus.gsHistory:
                    case GUIStatus.gsDetailHistory:
                    case GUIStatus.gsAddressBook:
                    case GUIStatus.gsDetailAddressBook:
                        // Leaving the settings, a call or the disconnection screen for a Tsunagaru
                        // screen: the settings and call screens close and the remote video goes.
                        if (m_formSettingMenu != null)
                        {
                            ShowSettingMenu(DisplayMode.dmClose);
                            GUIDataManager.ShowSetting = false;
                        }
                        ForceInOutCallForm();
                        ShowDisconection(DisplayMode.dmClose);
                        ShowMainVideo(LayoutType.lsHide);
                        ShowSubVideo(LayoutType.lsHide);
                        panelTsunagaru.Enabled = true;

                        if (status == GUIStatus.gsDialer)
                        {
                            ShowDialer();
                        }
                        else if (status == GUIStatus.gsHistory || status == GUIStatus.gsDetailHistory)
                        {
                            ShowHistory();
                        }
                        else
                        {
                            ShowAddressBook();
                        }
                        ShowSelfVideo();
                        ShowIPAddressTimeStatus(DisplayMode.dmShowNormal);

                        // A call that has just ended still holds its record (the partner address
                        // is set): it is saved to the history, then its end message is shown
                        // without blocking this dispatcher.
                        if (GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_PARTNER_NUMBER] != "")
                        {
                            string messageID = GUIDataManager.MessageID;
                            SaveHistoryData();
                            if (messageID != "" && !isExitProgram)
                            {
                                CreateThreadShowDisconnectMsg(GUIDataManager.LocalizeManager.GetString(messageID));
                            }
                        }

                        // Reopens the history or address book detail the call was started from.
                        ShowDetailGUIScreen();
                        break;

                    case GUIStatus.gsSetDisplay:
                        panelTsunagaru.Enabled = true;
                        if (GUIDataManager.ShowSetting)
                        {
                            HideAllTsunagaruForm();
                            ShowSettingMenu(DisplayMode.dmShowNormal);
                        }
                        ShowIPAddressTimeStatus(DisplayMode.dmShowNormal);
                        break;

                    case GUIStatus.gsOutCall:
                    case GUIStatus.gsAutoInCall:
                    case GUIStatus.gsManInCal:
                        // A new call: the Tsunagaru screens stay visible but take no input until
                        // the call is over, and the next disconnection is handled again.
                        if (m_formSettingMenu != null)
                        {
                            ShowSettingMenu(DisplayMode.dmClose);
                            GUIDataManager.ShowSetting = false;
                        }
                        GUIDataManager.IsCallDisconnection = false;
                        panelTsunagaru.Enabled = false;
                        HideAllDisplayForm();
                        if (status == GUIStatus.gsOutCall)
                        {
                            if (m_formDisplayCallOut == null)
                            {
                                ShowOutCall(DisplayMode.dmShowNormal);
                            }
                        }
                        else if (m_formDisplayCallIn == null)
                        {
                            if (status == GUIStatus.gsAutoInCall)
                            {
                                ShowAutoInCall(DisplayMode.dmShowNormal);
                            }
                            else
                            {
                                ShowManInCall(DisplayMode.dmShowNormal);
                            }
                        }
                        break;

                    case GUIStatus.gsCommunicate:
                        // Also reached when document sharing ends; the duration keeps running then.
                        ForceInOutCallForm();
                        panelTsunagaru.Enabled = false;
                        HideAllDisplayForm();
                        // A sub-stream layout left from an earlier dual-stream call falls back to
                        // its main-stream form.
                        if (!IsDualStream)
                        {
                            switch (m_layoutType)
                            {
                                case LayoutType.lsOnlySub:
                                    m_layoutType = LayoutType.lsOnlyMain;
                                    break;
                                case LayoutType.lsSameSubMain:
                                case LayoutType.lsSameSubSelf:
                                    m_layoutType = LayoutType.lsSameMainSelf;
                                    break;
                                case LayoutType.lsNormalSubSelf:
                                case LayoutType.lsNormalSubMain:
                                    m_layoutType = LayoutType.lsNormalMainSelf;
                                    break;
                            }
                        }
                        ShowMainVideo(m_layoutType);
                        ShowSubVideo(m_layoutType);
                        ShowSelfVideo(m_layoutType);
                        if (!m_durationWatch.IsRunning)
                        {
                            m_durationWatch.Reset();
                            m_durationWatch.Start();
                        }
                        break;

                    case GUIStatus.gsDisCall:
                        // The call screens close (an unanswered call gets its record filled), the
                        // duration is taken, and the disconnection screen stays until the engine
                        // reports idle.
                        ForceInOutCallForm();
                        StopCountCommunicationDuration();
                        ShowMainVideo(LayoutType.lsHide);
                        ShowSubVideo(LayoutType.lsHide);
                        if (m_formDisplayDisconnect == null)
                        {
                            ShowDisconection(DisplayMode.dmShowNormal);
                        }
                        break;

                    case GUIStatus.gsClosing:
                        NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
                        m_screenTimer.Stop();
                        break;
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the own address and the clock (or the running call duration) in the bottom panel.
        /// </summary>
        private void ShowIPAddressTimeStatus(DisplayMode displayMode)
        {
            if (displayMode == DisplayMode.dmShowNormal)
            {
                SetAddressStatus();
                if (!m_durationWatch.IsRunning)
                {
                    UpdateDateTimeFormat();
                }
                labelIPAddress.Show();
                labelDurationTime.Show();
            }
        }

        /// <summary>
        /// Shows or hides the bottom panel (toolbar and status) for the auto-hide menu.
        /// </summary>
        private void ShowBottomPanel(DisplayMode displayMode)
        {
            if (displayMode == DisplayMode.dmHide)
            {
                panelBottom.Hide();
                m_menuBottomVisibleStatus = false;
            }
            else if (displayMode == DisplayMode.dmShowNormal)
            {
                // The display panel was stretched over the bottom area, so the panel comes back on
                // top of it.
                panelBottom.Show();
                panelBottom.BringToFront();
                m_menuBottomVisibleStatus = true;
            }
        }

        /// <summary>
        /// Goes to the status given with its message and history ID, the same way an engine
        /// notification does.
        /// </summary>
        private void DispCallMsgEvent(GUIStatus status, string messageID, string historyID)
        {
            ChangeLayout(status, messageID, historyID);
        }

        #endregion

        #region Call record

        /// <summary>
        /// Writes the record of the current call to the history with its result and reason, then
        /// empties it, so the same call is never written twice.
        /// </summary>
        private void SaveHistoryData()
        {
            try
            {
                if (GUIDataManager.ResultCall != "")
                {
                    GUIDataManager.CallHistory[(int)HistoryField.hfState] = GUIDataManager.ResultCall;
                }
                if (GUIDataManager.HistoryID != "")
                {
                    GUIDataManager.CallHistory[(int)HistoryField.hfID] = GUIDataManager.HistoryID;
                }
                HistoryManager.SaveHistoryData(GUIDataManager.CallHistory);
                GUIDataManager.RefreshCallHistory();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                ErrorManager.ShowError(10201);
            }
        }

        /// <summary>
        /// Stops the call-duration count and stores the duration in the call record; the label
        /// goes back to the clock.
        /// </summary>
        private void StopCountCommunicationDuration()
        {
            if (this.InvokeRequired)
            {
                // Synchronous, because the callers save the record right after.
                this.Invoke(new StopCountCommunicationDurationHandler(StopCountCommunicationDuration));
                return;
            }
            if (m_durationWatch.IsRunning)
            {
                m_durationWatch.Stop();
                GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_CALL_DURATION] = FormatDuration(m_durationWatch.Elapsed);
                m_durationWatch.Reset();
            }
            UpdateDateTimeFormat();
        }

        /// <summary>
        /// "hh:mm:ss"; hours go past 24 rather than wrapping.
        /// </summary>
        private static string FormatDuration(TimeSpan duration)
        {
            return String.Format("{0:00}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds);
        }

        #endregion

        #region Timers

        /// <summary>
        /// Watches the window state. When the window comes back from minimised during a call, the
        /// video layout is applied again, so a layout change made meanwhile (for example the
        /// dual-stream switch) is shown at the current size.
        /// </summary>
        private void InitScreenTimer()
        {
            m_previousWindowStateTemp = WindowState;
            m_screenTimer = new System.Windows.Forms.Timer(this.components);
            m_screenTimer.Tick += new EventHandler(ScreenTimer_Tick);
            m_screenTimer.Interval = 500;
            m_screenTimer.Start();
        }

        private void ScreenTimer_Tick(object sender, EventArgs e)
        {
            if (WindowState == m_previousWindowStateTemp)
            {
                return;
            }
            if (m_previousWindowStateTemp == FormWindowState.Minimized &&
                (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                 GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
            {
                ShowMainVideo(m_layoutType);
                ShowSubVideo(m_layoutType);
                ShowSelfVideo(m_layoutType);
            }
            m_previousWindowStateTemp = WindowState;
        }

        /// <summary>
        /// Every second the duration label shows the call duration during a call and the clock
        /// otherwise.
        /// </summary>
        private void SetupStatusTimer()
        {
            m_statusTimer = new System.Windows.Forms.Timer();
            m_statusTimer.Tick += new EventHandler(StatusTimer_Tick);
            m_statusTimer.Interval = 1000;
            m_statusTimer.Start();
        }

        private void StatusTimer_Tick(object sender, EventArgs e)
        {
            if (m_durationWatch.IsRunning)
            {
                labelDurationTime.Text = FormatDuration(m_durationWatch.Elapsed);
            }
            else
            {
                UpdateDateTimeFormat();
            }
        }

        /// <summary>
        /// Network availability changes go to NetworkChange_NetworkAvailabilityChanged; the timer
        /// catches a new own address while the network stays up.
        /// </summary>
        private void SetupCheckIPAddressTimer()
        {
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);

            m_checkIPAddressTimer = new System.Windows.Forms.Timer();
            m_checkIPAddressTimer.Tick += new EventHandler(CheckIPAddressTimer_Tick);
            m_checkIPAddressTimer.Interval = 5000;
            m_checkIPAddressTimer.Start();
        }

        private void CheckIPAddressTimer_Tick(object sender, EventArgs e)
        {
            // As on a network change, a call being set up, running or torn down is left alone.
            if (!GUIDataManager.NetworkStatus ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsDisCall ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsAutoInCall ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
            {
                return;
            }
            string currentIpAddress = InfoManager.GetOwnerIP();
            if (ComManager.IsValidIPAddress(currentIpAddress) && GUIDataManager.CurrentIPAddress != currentIpAddress)
            {
                DataBaseLog_Printf("[GUI] IP Address Changed : " + currentIpAddress);
                GUIDataManager.CurrentIPAddress = currentIpAddress;
                DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/IpAddr", GUIDataManager.CurrentIPAddress);
                SetAddressStatus();
                CreateThreadReStartVCC();
            }
        }

        #endregion

        #region Signal handlers

        private delegate void HideInviteHandler(int reason);

        /// <summary>
        /// Restarts the Tsunagaru retry when STUN or SIP did not come up at start.
        /// </summary>
        private RetryTsunagarutEventHandler RestoreConfigSignalOCXToTsunagaru
        {
            get { return new RetryTsunagarutEventHandler(RetryTsunagaru); }
        }

        /// <summary>
        /// Reports a STUN failure that arrived before the window was shown.
        /// </summary>
        private ShowSTUNMessageEventHandler showOcxSigToTsunagaru
        {
            get { return new ShowSTUNMessageEventHandler(ShowSTUNMessage); }
        }

        /// <summary>
        /// Closes an incoming-call screen when the network goes away.
        /// </summary>
        private HideInviteHandler hideInvite
        {
            get { return new HideInviteHandler(HideInvite); }
        }

        private void HideInvite(int reason)
        {
            DataBaseLog_Printf("[GUI] Hide Invite : " + reason.ToString());
            ShowManInCall(DisplayMode.dmClose);
        }

        #endregion

        #region Toolbar buttons

        /// <summary>
        /// While the info screen is open, info, setting/layout and menu/share cannot be used;
        /// afterwards every button gets its stored status back.
        /// </summary>
        public void SetInfoAppButtons(bool enable)
        {
            if (enable)
            {
                ShowToolbarButtons();
            }
            else
            {
                pictureBoxToolbarB3Info.Enabled = false;
                pictureBoxToolbarB8Setting.Enabled = false;
                pictureBoxToolbarB9Menu.Enabled = false;
            }
        }

        /// <summary>
        /// B7 (index 6). A hidden button stays hidden.
        /// </summary>
        private void EnableCamButtons(bool enable)
        {
            if ((ButtonStatus)GUIDataManager.ToolbarButton[6].Status != ButtonStatus.bsHide)
            {
                GUIDataManager.ToolbarButton[6].Status = enable ? ButtonStatus.bsNormal : ButtonStatus.bsGrayout;
                UpdateAToolbarButton(6);
            }
        }

        /// <summary>
        /// B4 mute and B5 volume (indexes 3 and 4). A hidden button stays hidden.
        /// </summary>
        private void EnableMicButtons(bool enable)
        {
            for (int index = 3; index <= 4; index++)
            {
                if ((ButtonStatus)GUIDataManager.ToolbarButton[index].Status != ButtonStatus.bsHide)
                {
                    GUIDataManager.ToolbarButton[index].Status = enable ? ButtonStatus.bsNormal : ButtonStatus.bsGrayout;
                    UpdateAToolbarButton(index);
                }
            }
        }

        /// <summary>
        /// B6 (index 5). A hidden button stays hidden.
        /// </summary>
        private void EnableSpeakerButtons(bool enable)
        {
            if ((ButtonStatus)GUIDataManager.ToolbarButton[5].Status != ButtonStatus.bsHide)
            {
                GUIDataManager.ToolbarButton[5].Status = enable ? ButtonStatus.bsNormal : ButtonStatus.bsGrayout;
                UpdateAToolbarButton(5);
            }
        }

        /// <summary>
        /// B1: switches between the window view and the full view, where the video takes the whole
        /// maximised window and the Tsunagaru panel is hidden.
        /// </summary>
        private void pixtureBoxToolbarB1ViewFull_MouseUp(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                if (!m_viewAll)
                {
                    // Set first, so Resize keeps the window state of before the full view in
                    // backupWindowState1.
                    isClickFullScreen = true;
                    m_viewAll = true;
                    m_isFullScreen = true;
                    SetToolbarButtonName(0, "ViewWindow");
                    ChangeToolbarB1Button();
                    SetToolbarB2Status();

                    ShowTsunagaruPanel(DisplayMode.dmSpecial);
                    WindowState = FormWindowState.Maximized;
                    ShowDisplayPanel(DisplayMode.dmShowFull);
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                    {
                        CheckConditionAutoHideMenu(true);
                    }
                }
                else
                {
                    // The auto-hide menu is undone while m_isFullScreen still says full view.
                    StopAutoHideMenu();
                    RestorePanelBottom();
                    m_viewAll = false;
                    m_isFullScreen = false;
                    SetToolbarButtonName(0, "ViewAll");
                    ChangeToolbarB1Button();
                    SetToolbarB2Status();

                    WindowState = backupWindowState1;
                    ShowTsunagaruPanel(DisplayMode.dmShowNormal);
                    ShowDisplayPanel(DisplayMode.dmShowNormal);
                    isClickFullScreen = false;
                }
            }
        }

        /// <summary>
        /// B2 cannot be used in the full view. The stored status follows too, so a later redraw of
        /// the toolbar keeps it.
        /// </summary>
        private void SetToolbarB2Status()
        {
            if ((ButtonStatus)GUIDataManager.ToolbarButton[1].Status != ButtonStatus.bsHide)
            {
                GUIDataManager.ToolbarButton[1].Status = m_isFullScreen ? ButtonStatus.bsGrayout : ButtonStatus.bsNormal;
            }
            UpdateToolbarB2Button(!m_isFullScreen);
        }

        /// <summary>
        /// B2: opens the help document with the program the system associates with it.
        /// </summary>
        private void pixtureBoxToolbarB2Help_MouseUp(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                try
                {
                    Process.Start(Path.Combine(Application.StartupPath, HELP_FILE));
                }
                catch (Exception ex)
                {
                    string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                        MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                }
            }
        }

        /// <summary>
        /// B3: opens the information screen over the main window. Click and MouseUp both lead
        /// here; ShowInfo lets only the first one open it.
        /// </summary>
        private void pictureBoxToolbarB3Info_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouse = e as MouseEventArgs;
            if ((mouse == null || MouseButtons.Left == mouse.Button) && !GUIDataManager.ShowInfo)
            {
                GUIDataManager.ShowInfo = true;
                // The info screen's Back sets MainGUIStatus to PreviousMainGUIStatus; pointing that
                // at the current screen makes Back return to the screen under the info.
                GUIDataManager.PreviousMainGUIStatus = GUIDataManager.MainGUIStatus;
                ShowInfoApp(DisplayMode.dmShowNormal);
                SetInfoAppButtons(false);
            }
        }

        private void pictureBoxToolbarB3Info_MouseUp(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxToolbarB3Info_Click(sender, e);
            }
        }

        /// <summary>
        /// B4: microphone mute on/off. Mute sends no microphone to the engine; unmute selects the
        /// microphone saved in the settings again.
        /// </summary>
        private void pictureBoxToolbarB4MicMute_Click(object sender, EventArgs e)
        {
            // Busy flag, so a click during a switch is ignored.
            if (!isMuteMicAvailable)
            {
                return;
            }
            isMuteMicAvailable = false;
            try
            {
                if (IsMuteMic)
                {
                    IsMuteMic = false;
                    String micName = DataAccess.LoadSettingValue("Sound", "MicroName", LoadSettingMode.lsmNormal);
                    String micPath = DataAccess.LoadSettingValue("Sound", "MicroPath", LoadSettingMode.lsmNormal);
                    String micIndex = DataAccess.LoadSettingValue("Sound", "Micro", LoadSettingMode.lsmNormal);
                    DeviceManager.microphoneListManager.SelectDevice(new DevInfo(Convert.ToInt32(micIndex), micName, micPath));
                    GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOn);
                    GUIDataManager.GUIUpdateMicIcon(true);
                }
                else
                {
                    IsMuteMic = true;
                    DeviceManager.microphoneListManager.SelectMuteDevice();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOff);
                    GUIDataManager.GUIUpdateMicIcon(false);
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
            }
            isMuteMicAvailable = true;
        }

        /// <summary>
        /// B5: the microphone volume pop-up, just above the button. It closes itself when it loses
        /// focus.
        /// </summary>
        private void pictureBoxToolbarB5MicVolume_Click(object sender, EventArgs e)
        {
            volumnMicForm = new DisplayMicVolumn();
            volumnMicForm.Owner = this;
            volumnMicForm.StartPosition = FormStartPosition.Manual;
            Point buttonLocation = pictureBoxToolbarB5MicVolume.PointToScreen(Point.Empty);
            volumnMicForm.Location = new Point(buttonLocation.X + (pictureBoxToolbarB5MicVolume.Width - volumnMicForm.Width) / 2,
                                               buttonLocation.Y - volumnMicForm.Height);
            GUIDataManager.ShowMicVolumn = true;
            volumnMicForm.Show();
        }

        /// <summary>
        /// B6: the speaker volume pop-up, just above the button.
        /// </summary>
        private void pictureBoxToolbarB6Speaker_Click(object sender, EventArgs e)
        {
            volumnSpkForm = new DisplaySpeakerVolumn();
            volumnSpkForm.Owner = this;
            volumnSpkForm.StartPosition = FormStartPosition.Manual;
            Point buttonLocation = pictureBoxToolbarB6Speaker.PointToScreen(Point.Empty);
            volumnSpkForm.Location = new Point(buttonLocation.X + (pictureBoxToolbarB6Speaker.Width - volumnSpkForm.Width) / 2,
                                               buttonLocation.Y - volumnSpkForm.Height);
            GUIDataManager.ShowSpeakerVolumn = true;
            volumnSpkForm.Show();
        }

        /// <summary>
        /// B8: "Setting" opens the settings menu; in a call it is "Layout", which steps the video
        /// layout from the inset form to side by side to one stream alone. B11 chooses the
        /// streams within a form.
        /// </summary>
        private void pictureBoxToolbarB8Setting_MouseUp(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                ButtonData button = (ButtonData)GUIDataManager.ToolbarButton[7];
                if (button.Name == "Setting")
                {
                    GUIDataManager.ShowSetting = true;
                    GUIDataManager.MainGUIStatus = GUIStatus.gsSetDisplay;
                }
                else if (button.Name == "Layout")
                {
                    switch (m_layoutType)
                    {
                        case LayoutType.lsNormalMainSelf:
                            m_layoutType = LayoutType.lsSameMainSelf;
                            break;
                        case LayoutType.lsSameMainSelf:
                            m_layoutType = LayoutType.lsOnlyMain;
                            break;
                        case LayoutType.lsNormalSubSelf:
                            m_layoutType = LayoutType.lsSameSubSelf;
                            break;
                        case LayoutType.lsNormalSubMain:
                            m_layoutType = LayoutType.lsSameSubMain;
                            break;
                        case LayoutType.lsSameSubSelf:
                        case LayoutType.lsSameSubMain:
                            m_layoutType = LayoutType.lsOnlySub;
                            break;
                        case LayoutType.lsOnlySub:
                            m_layoutType = LayoutType.lsNormalSubSelf;
                            break;
                        default:
                            m_layoutType = IsDualStream ? LayoutType.lsNormalSubSelf : LayoutType.lsNormalMainSelf;
                            break;
                    }
                    ShowMainVideo(m_layoutType);
                    ShowSubVideo(m_layoutType);
                    ShowSelfVideo(m_layoutType);
                }
            }
        }

        #endregion
    }
}
