/*
 * Keeps the main form's bottom toolbar and status strip in step with the shared button tables in
 * GUIDataManager. SetToolbarButtons writes a Status, and for slots 7 and 8 a Name, into
 * GUIDataManager.ToolbarButton from MainGUIStatus and the device flags. ShowToolbarButtons and
 * UpdateAToolbarButton then apply those statuses to the CustomToolbarButton controls matched by
 * Tag, and UpdateToolbarButtons runs the two steps in that order. The ChangeToolbarB*Button
 * methods choose image sets from the stored Name, so a name must be written before they run. The
 * B9 handler opens the context menu or switches between communicate and shared-desktop modes,
 * changing the outgoing video source under the vccResource lock; the B10 handler ends the call on
 * a worker thread.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms.Common;
using HDVC.Forms.Display;
using HDVC.Properties;

namespace HDVC.Forms
{
    /// <summary>
    /// Main form
    /// </summary>
    public partial class MainHDVC : Form
    {
        /// <summary>
        /// What this handler does depends on MainGUIStatus: on the dialer, history and address-book
        /// screens it opens the context menu; in gsCommunicate it enters shared-desktop mode; in
        /// gsShareDoc it goes back to gsCommunicate. The mute check at the end reads the status
        /// again after these branches, so the self-video mute overlay is shown again only on the
        /// way back to gsCommunicate, not when sharing starts.
        /// </summary>
        private void pictureBoxToolbarB9Menu_Click(object sender, EventArgs e)
        {
            // These five screens are the only states that open the context menu; any status not
            // covered by the three branches leaves the click without effect apart from the final
            // mute check.
            if ((GUIDataManager.MainGUIStatus == GUIStatus.gsDialer) ||
                (GUIDataManager.MainGUIStatus == GUIStatus.gsHistory) ||
                (GUIDataManager.MainGUIStatus == GUIStatus.gsAddressBook) ||
                (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory) ||
                (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook))
            {
                // Update menu before showing
                this.LoadContextMenu();
                // Show menu
                Control controlMenu = tableLayoutPanelToolbar.GetControlFromPosition(19, 1);
                // Each of the five screens matches one of the three branches below, so rowPosition
                // is always replaced before use.
                int rowPosition = 0;

                // For Dialer
                if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer)
                {
                    // Y is measured up from the bottom of panelDisplay, with the offset growing by
                    // a factor of 1, 2 or 3 per screen group. With MenuHeight 20 and
                    // panelDisplay.Bottom 600, the dialer gives 600-(20+10)=570, history gives
                    // 600-(26*2)=548 and the address book gives 600-(25*3)=525.
                    rowPosition = panelDisplay.Bottom -
                    (SystemInformation.MenuHeight + 10);
                }
                // For History
                else if ((GUIDataManager.MainGUIStatus == GUIStatus.gsHistory) ||
                        (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory))
                {
                    rowPosition = panelDisplay.Bottom -
                        ((SystemInformation.MenuHeight + 6) * 2);
                }
                // For Address book
                else if ((GUIDataManager.MainGUIStatus == GUIStatus.gsAddressBook) ||
                         (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook))
                {
                    rowPosition = panelDisplay.Bottom -
                        ((SystemInformation.MenuHeight + 5) * 3);
                }

                // ContextMenuStrip.Show(Control, Point) takes client coordinates of panelDisplay.
                // The X value is the B9 cell's Left inside the toolbar table minus
                // panelTsunagaru's width.
                Point locationMousePosition = new Point((controlMenu.Left - panelTsunagaru.Width),
                                                          rowPosition);
                // show menu
                this.m_contextMenu.Show(this.panelDisplay, locationMousePosition);
            }
            else if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
            {
                // Both flags are set before the window state is changed below.
                isPreventChangeWindowState = true;
                IsB9Showing = true;
                // The full-screen flag is saved here and written back at the restore step further
                // down, so shared-desktop mode starts with the value it had before, whatever the
                // view and window-state calls in between do to it.
                bool backupValue = m_isFullScreen;
                // If view-all is active, it is left through the B1 handler called with null
                // arguments. Otherwise, a maximized window is made Normal and backupWindowState
                // records Maximized for a later restore.
                if (m_viewAll)
                {
                    // Backup Window State in Full screen
                    pixtureBoxToolbarB1ViewFull_MouseUp(null, null);
                }
                else if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                    backupWindowState = FormWindowState.Maximized;
                }

                m_isFullScreen = backupValue;
                // The status becomes gsShareDoc before SwitchPresentationMode. On the way back the
                // status is reset only after that call, so SwitchPresentationMode runs while the
                // status is gsShareDoc in both directions.
                GUIDataManager.MainGUIStatus = GUIStatus.gsShareDoc;
                SwitchPresentationMode();
                try
                {
                    // ComManager.vccResource is the lock object for calls into the VCC wrapper,
                    // and the outgoing video switches to the screen source. The status and
                    // presentation mode have already changed, so a failure here is only logged and
                    // the UI stays in shared-desktop mode.
                    lock (ComManager.vccResource)
                    {
                        ComManager.VCC_ChangeOutputVideoWrapper(ComManager.VccSourceId.VCC_OUTPUT_VIDEO_SOURCE_SCREEN);
                    }
                    StopAutoHideMenu();
                }
                catch (Exception ex)
                {
                    // The log prefix is built as Namespace/Type/Method, for example
                    // HDVC.Forms/MainHDVC/pictureBoxToolbarB9Menu_Click.
                    string functionName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                            MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(functionName + " Error message " + ex.Message + "");
                }
            }
            else if (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
            {
                // On the way back the steps run in this order: camera source restored,
                // SwitchPresentationMode while the status is still gsShareDoc, status set to
                // gsCommunicate, then menu auto-hide checked again. A failure to change the source
                // is logged and the mode switch still goes ahead.
                IsB9Showing = true;
                try
                {
                    lock (ComManager.vccResource)
                    {
                        ComManager.VCC_ChangeOutputVideoWrapper(ComManager.VccSourceId.VCC_OUTPUT_VIDEO_SOURCE_CAMERA);
                    }
                }
                catch (Exception ex)
                {
                    string functionName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                            MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(functionName + " Error message " + ex.Message + "");
                }

                SwitchPresentationMode();
                GUIDataManager.MainGUIStatus = GUIStatus.gsCommunicate;
                CheckConditionAutoHideMenu(true);
            }

            if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate && IsMuteVideo && m_formDisplaySelfVideo != null)
            {
                m_formDisplaySelfVideo.ShowVideoMute(true);
            }
        }

        /// <summary>
        /// Runs on the thread started by CreateThreadEndCall, passing the current
        /// GUIDataManager.CallType to ComManager.
        /// </summary>
        private static void EndConference()
        {
            ComManager.ClientTerminateConference(GUIDataManager.CallType);
        }

        /// <summary>
        /// The conference ends off the UI thread on an STA background thread, which does not keep
        /// the process alive at exit. Each call replaces the static m_EndCallThread reference and
        /// does not wait for any earlier thread.
        /// </summary>
        private static void CreateThreadEndCall()
        {
            m_EndCallThread = new Thread(EndConference);
            m_EndCallThread.IsBackground = true;
            m_EndCallThread.SetApartmentState(ApartmentState.STA);
            m_EndCallThread.Start();
        }

        /// <summary>
        /// A null e is accepted so the handler can be called from code as well as by a left-button
        /// release; other mouse buttons are ignored.
        /// </summary>
        private void pictureBoxToolbarB10TalkOff_MouseUp(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                // During desktop sharing the outgoing video is switched back to the camera, under
                // the same lock, before the call is ended.
                if (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                {
                    lock (ComManager.vccResource)
                    {
                        ComManager.VCC_ChangeOutputVideoWrapper(ComManager.VccSourceId.VCC_OUTPUT_VIDEO_SOURCE_CAMERA);
                    }
                }

                try
                {
                    // Ending the call starts asynchronously and m_ReqDiscon is set right after the
                    // thread starts. The open info and settings panels are then closed and their
                    // GUIDataManager flags cleared. Any exception is logged and reported through
                    // ErrorManager with code 10400.
                    CreateThreadEndCall();
                    m_ReqDiscon = true;

                    if (GUIDataManager.ShowInfo)
                    {
                        GUIDataManager.ShowInfo = false;
                        ShowInfoApp(DisplayMode.dmClose);
                    }

                    if (GUIDataManager.ShowSetting)
                    {
                        ShowSettingMenu(DisplayMode.dmClose);
                        GUIDataManager.ShowSetting = false;
                    }
                }
                catch (Exception ex)
                {
                    string functionName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                            MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                            MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(functionName + " Error message " + ex.Message + "");
                    ErrorManager.ShowError(10400);
                }
            }
        }

        /// <summary>
        /// Shows or hides a toolbar button together with the divider in the column to its left.
        /// GetControlFromPosition returns null for an empty cell, which is why the divider is
        /// checked before use.
        /// </summary>
        private void ShowToolbarButton(Control button, bool displayMode)
        {
            //set status for button
            button.Visible = displayMode;
            // Get position of button in table
            TableLayoutPanelCellPosition position = tableLayoutPanelToolbar.GetCellPosition(button);
            // Get left divided line of this button
            CustomToolbarButton dividedLine = (CustomToolbarButton)
                        tableLayoutPanelToolbar.GetControlFromPosition(position.Column - 1, position.Row);

            if (dividedLine != null)
                dividedLine.Visible = displayMode;

            // The button in column 17 also collapses its own column and the gap column 16 when
            // hidden (both widths set to 0), so no empty slot remains. Both widths are restored
            // when it is shown again.
            if (position.Column == 17)
            {
                if (displayMode)
                {
                    tableLayoutPanelToolbar.ColumnStyles[16].Width = DesignInfo.BottomArea.ToolbarArea.SmallDistance;
                    tableLayoutPanelToolbar.ColumnStyles[17].Width = DesignInfo.BottomArea.ToolbarArea.Button.Width;
                }
                else
                {
                    tableLayoutPanelToolbar.ColumnStyles[16].Width = 0;
                    tableLayoutPanelToolbar.ColumnStyles[17].Width = 0;
                }
            }
        }

        /// <summary>
        /// Applies every ButtonData status to the CustomToolbarButton whose Tag string equals the
        /// data ID; each such control needs a non-null Tag. bsHide hides the button and leaves
        /// Enabled alone. Any other status first makes the button visible again, then bsNormal
        /// enables it and bsGrayout disables it. Any other value leaves Enabled unchanged.
        /// </summary>
        private void ShowToolbarButtons()
        {
            foreach (Control control in tableLayoutPanelToolbar.Controls)
            {
                if (control is CustomToolbarButton)
                {
                    foreach (ButtonData button in GUIDataManager.ToolbarButton)
                    {
                        if (control.Tag.ToString() == button.ID)
                        {
                            ButtonStatus statusButton = (ButtonStatus)button.Status;

                            if (statusButton == ButtonStatus.bsHide)
                            {
                                ShowToolbarButton(control, false);
                                break;
                            }
                            else if (!control.Visible)
                            {
                                ShowToolbarButton(control, true);
                            }
                            if (statusButton == ButtonStatus.bsNormal)
                            {
                                control.Enabled = true;
                                break;
                            }
                            else if (statusButton == ButtonStatus.bsGrayout)
                            {
                                control.Enabled = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes every status image from GUIDataManager.StatusButton, matching the control Tag
        /// to the data ID as strings. SetImage receives the status enum value cast to int.
        /// </summary>
        private void ShowStatusButtons()
        {
            foreach (Control control in tableLayoutPanelStatus.Controls)
            {
                if (control is CustomStatusImage)
                {
                    foreach (ButtonData button in GUIDataManager.StatusButton)
                    {
                        if (control.Tag.ToString() == button.ID)
                        {
                            CustomStatusImage statusImage = (CustomStatusImage)control;

                            switch (Convert.ToInt32(button.ID))
                            {
                                // Microphone, speaker and camera icons appear only when the device
                                // is not dsOn, so the normal state shows no icon.
                                case (int)StatusButtonID.MicroID:
                                case (int)StatusButtonID.SpeakerID:
                                case (int)StatusButtonID.CameraID:
                                    DeviceStatus deviceStatus = (DeviceStatus)button.Status;
                                    if (deviceStatus == DeviceStatus.dsOn)
                                    {
                                        statusImage.Hide();
                                    }
                                    else
                                    {
                                        statusImage.SetImage((int)deviceStatus);
                                        statusImage.Show();
                                    }
                                    break;
                                // The lock image is always updated to the crypto status, but its
                                // visibility is not changed here.
                                case (int)StatusButtonID.LockID:
                                    CryptoStatus cryptoStatus = (CryptoStatus)button.Status;
                                    statusImage.SetImage((int)cryptoStatus);
                                    break;
                                // The dual-stream icon is visible only for dsXGA, and the network
                                // icon is hidden at nsLevel0.
                                case (int)StatusButtonID.DualstreamID:
                                    DualStreamStatus dualStreamStatus = (DualStreamStatus)button.Status;
                                    if (dualStreamStatus == DualStreamStatus.dsXGA)
                                    {
                                        statusImage.SetImage((int)dualStreamStatus);
                                        statusImage.Show();
                                    }
                                    else
                                    {
                                        statusImage.Hide();
                                    }
                                    break;
                                case (int)StatusButtonID.NetworkID:
                                    NetStatus netStatus = (NetStatus)button.Status;
                                    if (netStatus == NetStatus.nsLevel0)
                                    {
                                        statusImage.Hide();
                                    }
                                    else
                                    {
                                        statusImage.SetImage((int)netStatus);
                                        statusImage.Show();
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes a single status image with the same rules as ShowStatusButtons. The Tag is
        /// compared here as an integer, and the status is read through GetButtonFromID. The outer
        /// break stops at the first matching control.
        /// </summary>
        private void ShowStatusButton(StatusButtonID buttonID)
        {
            foreach (Control control in tableLayoutPanelStatus.Controls)
            {
                if (control is CustomStatusImage && Convert.ToInt32(control.Tag) == (int)buttonID)
                {
                    CustomStatusImage statusImage = (CustomStatusImage)control;

                    switch (buttonID)
                    {
                        case StatusButtonID.MicroID:
                        case StatusButtonID.SpeakerID:
                        case StatusButtonID.CameraID:
                            DeviceStatus deviceStatus = (DeviceStatus)GUIDataManager.StatusButton.GetButtonFromID((int)buttonID).Status;
                            if (deviceStatus == DeviceStatus.dsOn)
                            {
                                statusImage.Hide();
                            }
                            else
                            {
                                statusImage.SetImage((int)deviceStatus);
                                statusImage.Show();
                            }
                            break;
                        case StatusButtonID.LockID:
                            CryptoStatus cryptoStatus = (CryptoStatus)GUIDataManager.StatusButton.GetButtonFromID((int)buttonID).Status;
                            statusImage.SetImage((int)cryptoStatus);
                            break;
                        case StatusButtonID.DualstreamID:
                            DualStreamStatus dualStreamStatus = (DualStreamStatus)GUIDataManager.StatusButton.GetButtonFromID((int)buttonID).Status;
                            if (dualStreamStatus == DualStreamStatus.dsXGA)
                            {
                                statusImage.SetImage((int)dualStreamStatus);
                                statusImage.Show();
                            }
                            else
                            {
                                statusImage.Hide();
                            }
                            break;
                        case StatusButtonID.NetworkID:
                            NetStatus netStatus = (NetStatus)GUIDataManager.StatusButton.GetButtonFromID((int)buttonID).Status;
                            if (netStatus == NetStatus.nsLevel0)
                            {
                                statusImage.Hide();
                            }
                            else
                            {
                                statusImage.SetImage((int)netStatus);
                                statusImage.Show();
                            }
                            break;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// buttonID is used as the list index. An ID of Count or more, or an empty name, leaves the
        /// table unchanged.
        /// </summary>
        private void SetToolbarButtonName(int buttonID, string buttonName)
        {
            if (buttonID < GUIDataManager.ToolbarButton.Count && buttonName != "")
            {
                GUIDataManager.ToolbarButton[buttonID].Name = buttonName;
            }
        }

        /// <summary>
        /// Slot 0 is drawn in cell (1,1) of the toolbar. Any name other than the two handled here
        /// leaves the images as they were. Image is set to the key-off picture so the button
        /// redraws at once in its normal look.
        /// </summary>
        private void ChangeToolbarB1Button()
        {
            ButtonData button = (ButtonData)GUIDataManager.ToolbarButton[0];

            CustomToolbarButton controlToolbarButton = (CustomToolbarButton)
                        tableLayoutPanelToolbar.GetControlFromPosition(1, 1);

            if (button.Name == "ViewAll")
            {
                controlToolbarButton.FocusImage = Resources.icon_view_all_focus;
                controlToolbarButton.NormalImage = Resources.icon_view_all_keyoff;
                controlToolbarButton.SelectImage = Resources.icon_view_all_keyon;
                controlToolbarButton.GrayoutImage = Resources.icon_view_all_grayout;
                controlToolbarButton.Image = Resources.icon_view_all_keyoff;
            }
            else if (button.Name == "ViewWindow")
            {
                controlToolbarButton.FocusImage = Resources.icon_view_window_focus;
                controlToolbarButton.NormalImage = Resources.icon_view_window_keyoff;
                controlToolbarButton.SelectImage = Resources.icon_view_window_keyon;
                controlToolbarButton.GrayoutImage = Resources.icon_view_window_grayout;
                controlToolbarButton.Image = Resources.icon_view_window_keyoff;
            }
        }

        /// <summary>
        /// This sets Enabled directly without changing ToolbarButton[1].Status, so the next
        /// ShowToolbarButtons or UpdateAToolbarButton for that slot replaces it with the state that
        /// Status gives.
        /// </summary>
        private void UpdateToolbarB2Button(bool displayMode)
        {
            CustomToolbarButton controlToolbarButton = (CustomToolbarButton)
                        tableLayoutPanelToolbar.GetControlFromPosition(3, 1);
            controlToolbarButton.Enabled = displayMode;
        }

        /// <summary>
        /// Slot 7 is drawn in column 15. Its images follow the Name that SetToolbarButtons writes,
        /// Setting or Layout, and any other name changes nothing.
        /// </summary>
        private void ChangeToolbarB8Button()
        {
            ButtonData button = (ButtonData)GUIDataManager.ToolbarButton[7];

            CustomToolbarButton controlToolbarButton = (CustomToolbarButton)
                        tableLayoutPanelToolbar.GetControlFromPosition(15, 1);

            if (button.Name == "Setting")
            {
                controlToolbarButton.FocusImage = Resources.icon_setting_focus;
                controlToolbarButton.NormalImage = Resources.icon_setting_keyoff;
                controlToolbarButton.SelectImage = Resources.icon_setting_keyon;
                controlToolbarButton.GrayoutImage = Resources.icon_setting_grayout;
                controlToolbarButton.Image = Resources.icon_setting_keyoff;
            }
            else if (button.Name == "Layout")
            {
                controlToolbarButton.FocusImage = Resources.icon_layout_focus;
                controlToolbarButton.NormalImage = Resources.icon_layout_keyoff;
                controlToolbarButton.SelectImage = Resources.icon_layout_keyon;
                controlToolbarButton.GrayoutImage = Resources.icon_layout_grayout;
                controlToolbarButton.Image = Resources.icon_layout_keyoff;
            }
        }

        /// <summary>
        /// Slot 8 is drawn in column 19. The three names give the menu, share and end-share image
        /// sets.
        /// </summary>
        private void ChangeToolbarB9Button()
        {
            ButtonData button = (ButtonData)GUIDataManager.ToolbarButton[8];

            CustomToolbarButton controlToolbarButton = (CustomToolbarButton)
                        tableLayoutPanelToolbar.GetControlFromPosition(19, 1);

            if (button.Name == "Menu")
            {
                controlToolbarButton.FocusImage = Resources.icon_menu_focus;
                controlToolbarButton.NormalImage = Resources.icon_menu_keyoff;
                controlToolbarButton.SelectImage = Resources.icon_menu_keyon;
                controlToolbarButton.GrayoutImage = Resources.icon_menu_grayout;
                controlToolbarButton.Image = Resources.icon_menu_keyoff;
            }
            else if (button.Name == "ShareDesktop")
            {
                controlToolbarButton.FocusImage = Resources.icon_share_focus;
                controlToolbarButton.NormalImage = Resources.icon_share_keyoff;
                controlToolbarButton.SelectImage = Resources.icon_share_keyon;
                controlToolbarButton.GrayoutImage = Resources.icon_share_grayout;
                controlToolbarButton.Image = Resources.icon_share_keyoff;
            }
            else if (button.Name == "EndShareDesktop")
            {
                controlToolbarButton.FocusImage = Resources.icon_share_cancell_focus;
                controlToolbarButton.NormalImage = Resources.icon_share_cancell_keyoff;
                controlToolbarButton.SelectImage = Resources.icon_share_cancell_keyon;
                controlToolbarButton.GrayoutImage = Resources.icon_share_cancell_grayout;
                controlToolbarButton.Image = Resources.icon_share_cancell_keyoff;
            }
        }

        /// <summary>
        /// Fills statuses for table slots 0–10 from MainGUIStatus, and only for the states listed.
        /// For example, gsOutCall gives slots 0–1 Normal (slot 1 grayed out in full screen), slot 2
        /// grayed out, slots 3–6 Normal, slots 7–8 grayed out and slots 9–10 hidden. Any state
        /// without a case keeps the previous statuses, apart from the device overrides at the end.
        /// </summary>
        private void SetToolbarButtons()
        {

            // show/Enabled some button and set styles
            int indexToolbarButton = 0;
            switch (GUIDataManager.MainGUIStatus)
            {
                case GUIStatus.gsInitialize:
                    // During initialization slots 0–8 are visible but disabled, and the extra
                    // slots 9 and 10 stay hidden.
                    for (indexToolbarButton = 0; indexToolbarButton < 9; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsGrayout;
                    }
                    GUIDataManager.ToolbarButton[9].Status = ButtonStatus.bsHide;
                    GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsHide;
                    break;
                case GUIStatus.gsDialer:
                case GUIStatus.gsHistory:
                case GUIStatus.gsDetailHistory:
                case GUIStatus.gsAddressBook:
                case GUIStatus.gsDetailAddressBook:
                    for (indexToolbarButton = 0; indexToolbarButton < 9; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    // In full screen slot 1 is grayed out after the loop has set it Normal, so
                    // this check has to come after the loop. The same pattern repeats in the later
                    // cases.
                    if (m_isFullScreen)
                    {
                        GUIDataManager.ToolbarButton[1].Status = ButtonStatus.bsGrayout;
                    }
                    GUIDataManager.ToolbarButton[9].Status = ButtonStatus.bsHide;
                    GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsHide;
                    break;
                // On the display-settings screen only slots 0 and 1 stay usable.
                case GUIStatus.gsSetDisplay:
                    for (indexToolbarButton = 0; indexToolbarButton < 2; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    if (m_isFullScreen)
                    {
                        GUIDataManager.ToolbarButton[1].Status = ButtonStatus.bsGrayout;
                    }
                    for (indexToolbarButton = 2; indexToolbarButton < 9; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsGrayout;
                    }
                    GUIDataManager.ToolbarButton[9].Status = ButtonStatus.bsHide;
                    GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsHide;
                    break;
                case GUIStatus.gsOutCall:
                case GUIStatus.gsAutoInCall:
                case GUIStatus.gsManInCal:
                    for (indexToolbarButton = 0; indexToolbarButton < 2; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    if (m_isFullScreen)
                    {
                        GUIDataManager.ToolbarButton[1].Status = ButtonStatus.bsGrayout;
                    }
                    GUIDataManager.ToolbarButton[2].Status = ButtonStatus.bsGrayout;
                    for (indexToolbarButton = 3; indexToolbarButton < 7; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    for (indexToolbarButton = 7; indexToolbarButton < 9; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsGrayout;
                    }
                    GUIDataManager.ToolbarButton[9].Status = ButtonStatus.bsHide;
                    GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsHide;

                    // Hide the context menu on an incoming call
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsAutoInCall ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal)
                    {
                        if (m_contextMenu != null)
                        {
                            m_contextMenu.Hide();
                        }
                    }
                    break;
                case GUIStatus.gsDisCall:
                    // Slots 7 and 8 are renamed back to Setting and Menu only when leaving
                    // gsCommunicate or gsShareDoc, the states that gave them other names.
                    if (GUIDataManager.PreviousMainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.PreviousMainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        GUIDataManager.ToolbarButton[7].Name = "Setting";
                        this.ChangeToolbarB8Button();
                        GUIDataManager.ToolbarButton[8].Name = "Menu";
                        this.ChangeToolbarB9Button();
                    }

                    for (indexToolbarButton = 0; indexToolbarButton < 2; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    if (m_isFullScreen)
                    {
                        GUIDataManager.ToolbarButton[1].Status = ButtonStatus.bsGrayout;
                    }
                    GUIDataManager.ToolbarButton[2].Status = ButtonStatus.bsGrayout;
                    for (indexToolbarButton = 3; indexToolbarButton < 7; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    for (indexToolbarButton = 7; indexToolbarButton < 9; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsGrayout;
                    }
                    GUIDataManager.ToolbarButton[9].Status = ButtonStatus.bsHide;
                    GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsHide;
                    break;
                case GUIStatus.gsCommunicate:
                    // Fix bug: Setting button will change to Layout button when PC open call
                    GUIDataManager.ToolbarButton[7].Name = "Layout";
                    // The name has to be stored before ChangeToolbarB8Button, because that method
                    // picks the image set from it.
                    this.ChangeToolbarB8Button();

                    // Fix bug: Menu Button will change to Share Desktop when PC open call
                    GUIDataManager.ToolbarButton[8].Name = "ShareDesktop";
                    this.ChangeToolbarB9Button();

                    // In a call, slots 0–9 are enabled, slot 10 depends on IsDualStream, and the
                    // full-screen rule for slot 1 is applied last.
                    for (indexToolbarButton = 0; indexToolbarButton < 10; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    if (!IsDualStream)
                    {
                        GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsGrayout;
                    }
                    else
                    {
                        GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsNormal;
                    }
                    if (m_isFullScreen)
                    {
                        GUIDataManager.ToolbarButton[1].Status = ButtonStatus.bsGrayout;
                    }
                    break;
                case GUIStatus.gsShareDoc:
                    // While sharing, slot 8 becomes the end-share button. Slot 7 keeps its Layout
                    // name but is hidden, together with slots 0–2 and 6; slots 3–5, 8 and 9 stay
                    // usable.
                    GUIDataManager.ToolbarButton[8].Name = "EndShareDesktop";
                    this.ChangeToolbarB9Button();
                    for (indexToolbarButton = 0; indexToolbarButton < 3; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsHide;
                    }
                    for (indexToolbarButton = 3; indexToolbarButton < 6; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsNormal;
                    }
                    for (indexToolbarButton = 6; indexToolbarButton < 8; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsHide;
                    }
                    GUIDataManager.ToolbarButton[8].Status = ButtonStatus.bsNormal;
                    GUIDataManager.ToolbarButton[9].Status = ButtonStatus.bsNormal;
                    GUIDataManager.ToolbarButton[10].Status = ButtonStatus.bsHide;
                    break;
                case GUIStatus.gsClosing:
                    // Closing hides every slot, using Count rather than the fixed 11 that the
                    // other cases assume.
                    for (indexToolbarButton = 0; indexToolbarButton < GUIDataManager.ToolbarButton.Count; indexToolbarButton++)
                    {
                        GUIDataManager.ToolbarButton[indexToolbarButton].Status = ButtonStatus.bsHide;
                    }
                    break;
            }
            // The device overrides run after the switch in every state and replace whatever status
            // the case set, hidden included. Camera affects slot 6, microphone slots 3 and 4, and
            // speaker slot 5. Each one is triggered either by its DisplaySelfVideo selection flag
            // or by its unplug flag.
            if ((DisplaySelfVideo.select_no_cam_sts == true)  || (unplug_cam_sts != false))
            {
                GUIDataManager.ToolbarButton[6].Status = ButtonStatus.bsGrayout;
            }
            if ((DisplaySelfVideo.select_no_mic_sts == true) || (unplug_mic_sts != false))
            {
                GUIDataManager.ToolbarButton[4].Status = ButtonStatus.bsGrayout;
                GUIDataManager.ToolbarButton[3].Status = ButtonStatus.bsGrayout;
            }
            if ((DisplaySelfVideo.select_no_speak_sts == true) || (unplug_speak_sts != false))
            {
                GUIDataManager.ToolbarButton[5].Status = ButtonStatus.bsGrayout;
            }

        }

        /// <summary>
        /// Statuses are computed first and then applied to the controls, so this order matters.
        /// </summary>
        private void UpdateToolbarButtons()
        {
            SetToolbarButtons();
            ShowToolbarButtons();
        }

        /// <summary>
        /// buttonID is both compared to the control Tag and used as the index into ToolbarButton,
        /// so the slot index has to equal the Tag value. The first matching control is updated with
        /// the same hide, show and enable rules as ShowToolbarButtons.
        /// </summary>
        private void UpdateAToolbarButton(int buttonID)
        {
            foreach (Control control in tableLayoutPanelToolbar.Controls)
            {
                if (control is CustomToolbarButton && control.Tag.ToString() == buttonID.ToString())
                {
                    ButtonStatus buttonStatus = (ButtonStatus)GUIDataManager.ToolbarButton[buttonID].Status;

                    if (buttonStatus == ButtonStatus.bsHide)
                    {
                        ShowToolbarButton(control, false);
                        break;
                    }
                    else if (!control.Visible)
                    {
                        ShowToolbarButton(control, true);
                    }

                    if (buttonStatus == ButtonStatus.bsNormal)
                    {
                        control.Enabled = true;
                        break;
                    }
                    else if (buttonStatus == ButtonStatus.bsGrayout)
                    {
                        control.Enabled = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Formats the current time with DateFormat plus a space plus HourFormat, then upper-cases
        /// the text.
        /// </summary>
        private void UpdateDateTimeFormat()
        {
            string formatDateTime = GUIDataManager.DateFormat + " " + GUIDataManager.HourFormat;
            labelDurationTime.Text = DateTime.Now.ToString(formatDateTime).ToUpper();
            // Fix bug PC: format Date-Hour for China
            // Fix customer request: HDVCJPN-404
            if (SettingManager.CurrentCulture == "zh-CN")
            {
                labelDurationTime.Text = labelDurationTime.Text.Replace("下午", "PM");
                labelDurationTime.Text = labelDurationTime.Text.Replace("上午", "AM");
            }
            else if (SettingManager.CurrentCulture == "ja-JP")
            {
                labelDurationTime.Text = labelDurationTime.Text.Replace("午後", "PM");
                labelDurationTime.Text = labelDurationTime.Text.Replace("午前", "AM");
            }
        }
    }
}
