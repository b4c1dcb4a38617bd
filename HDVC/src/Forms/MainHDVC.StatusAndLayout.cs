/*
 * Builds the main window's embedded screens and runs its screen-state machine.
 * SetupTsunagaruLayout and SetupDisplayLayout create the dialer, history, address book and display
 * forms and size them from DesignInfo. RegisterDelegates must run after both, because it
 * subscribes those same instances to each other, to GUIDataManager and HistoryManager, and to this
 * form's own events. Worker threads reach the GUI through UpdateStatusBar and ChangeLayout, which
 * move themselves onto the UI thread before changing GUIDataManager state. The static events keep
 * their handlers with a lock-free compare-and-swap loop, so static code such as DevctlInformGUI
 * can reach the form without a reference to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using HDVC.Business;
using HDVC.Forms.Common;
using HDVC.Forms.Tsunagaru;

namespace HDVC.Forms
{
    /// <summary>
    /// Main HDVC window class, this form define method for support for every layers
    /// </summary>
    public partial class MainHDVC : Form
    {
        #region Protected Method

        #region GUI Assembly

        /// <summary>
        /// Setup GUI layout for Tsunagaru area
        /// </summary>
        private void SetupTsunagaruLayout()
        {
            //Header Status
            tableLayoutPanelHeaderStatus.Location = new Point(0, 0);
            // The header status table is pinned at the top-left corner and given the full design
            // size; its rows and columns are then set to fixed pixel sizes from the same design
            // record.
            tableLayoutPanelHeaderStatus.Size = DesignInfo.TsunagaruArea.HeaderStatus.FullSize;
            // Rows 0 and 2 take the vertical margin and row 1 takes the icon height, so the icon
            // row sits between equal top and bottom margins.
            tableLayoutPanelHeaderStatus.RowStyles[0].Height
                = tableLayoutPanelHeaderStatus.RowStyles[2].Height
                = DesignInfo.TsunagaruArea.HeaderStatus.Margin.Height;
            tableLayoutPanelHeaderStatus.RowStyles[1].Height
                = DesignInfo.TsunagaruArea.HeaderStatus.Icon.Height;

            // Columns 0 and 2 take the horizontal margin.
            tableLayoutPanelHeaderStatus.ColumnStyles[0].Width
                = tableLayoutPanelHeaderStatus.ColumnStyles[2].Width
                = DesignInfo.TsunagaruArea.HeaderStatus.Margin.Width;

            // Columns 1, 3 and 5 each hold one icon of the design icon width.
            tableLayoutPanelHeaderStatus.ColumnStyles[1].Width
                = tableLayoutPanelHeaderStatus.ColumnStyles[3].Width
                = tableLayoutPanelHeaderStatus.ColumnStyles[5].Width
                = DesignInfo.TsunagaruArea.HeaderStatus.Icon.Width;

            // Column 4 gets the width that is left after three margins and three icons. For
            // example, a full width of 300, a margin width of 5 and an icon width of 20 give 300 -
            // 15 = 285, and then 285 - 60 = 225 pixels.
            int tableLayoutPanelHeaderStatus_totalWidth = DesignInfo.TsunagaruArea.HeaderStatus.FullSize.Width - DesignInfo.TsunagaruArea.HeaderStatus.Margin.Width * 3;
            int tableLayoutPanelHeaderStatus_width = tableLayoutPanelHeaderStatus_totalWidth - DesignInfo.TsunagaruArea.HeaderStatus.Icon.Width * 3;
            tableLayoutPanelHeaderStatus.ColumnStyles[4].Width = tableLayoutPanelHeaderStatus_width;

            //Button
            tableLayoutPanelTsunagaruHeaderButton.Location = new Point(0, tableLayoutPanelHeaderStatus.Bottom);
            // The button strip is placed directly under the header table by using its Bottom,
            // which already reflects the size set above. It spans the whole Tsunagaru area width.
            tableLayoutPanelTsunagaruHeaderButton.Height = DesignInfo.TsunagaruArea.HeaderButton.Height;
            tableLayoutPanelTsunagaruHeaderButton.Width = DesignInfo.TsunagaruArea.FullSize.Width;

            // Every button column gets the same design width, however many columns the table has.
            for (int i = 0; i < tableLayoutPanelTsunagaruHeaderButton.ColumnCount; i++ )
            {
                tableLayoutPanelTsunagaruHeaderButton.ColumnStyles[i].Width = DesignInfo.TsunagaruArea.HeaderButton.Width;
            }

            tableLayoutPanelTsunagaruHeaderButton.RowStyles[0].Height = DesignInfo.TsunagaruArea.HeaderButton.Height;

            // This is read after the strip's height is set, so the body forms start exactly where
            // the button strip ends.
            int bodyHeaderButton = tableLayoutPanelTsunagaruHeaderButton.Bottom;

            // The three Tsunagaru screens are created here and kept in fields. RegisterDelegates
            // later subscribes these same instances, so it needs this method to have run first.
            m_formDialer = new TsunagaruDialer();
            m_formHistory = new TsunagaruHistory();
            m_formAddressBook = new TsunagaruAddressBook();
            // A Form must be non-top-level before it can be added to another control's collection,
            // because Windows Forms rejects adding a top-level control.
            m_formDialer.TopLevel = m_formHistory.TopLevel = m_formAddressBook.TopLevel = false;
            panelTsunagaru.Controls.AddRange(new Form[] { m_formDialer, m_formHistory, m_formAddressBook });

            // All three screens share one position and size, so they are stacked over each other
            // in panelTsunagaru below the button strip.
            m_formDialer.Location = m_formHistory.Location = m_formAddressBook.Location = new Point(0, bodyHeaderButton);
            m_formDialer.Size = m_formHistory.Size = m_formAddressBook.Size = DesignInfo.TsunagaruArea.Body;
            // The dialer keeps its designed size when the panel is resized, while history and
            // address book stretch with the panel on all four sides.
            m_formDialer.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            m_formHistory.Anchor = m_formAddressBook.Anchor
                = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        }

        /// <summary>
        /// Setup GUI layout for Display area
        /// </summary>
        private void SetupDisplayLayout()
        {
            // Creates the five display-area forms. Like the Tsunagaru screens, they are kept in
            // fields that RegisterDelegates subscribes to later.
            m_formDisplaySubVideo = new HDVC.Forms.Display.DisplaySubVideo();
            m_formDisplayMainVideo = new HDVC.Forms.Display.DisplayMainVideo();
            m_formDisplaySelfVideo = new Forms.Display.DisplaySelfVideo();
            m_formDisplayHistoryOperation = new DisplayHistoryOperation();
            m_formDisplayAddressBookAdd = new DisplayAddressBookAdd();
            // TopLevel is cleared before AddRange for the same reason as in SetupTsunagaruLayout:
            // a top-level form cannot be a child control.
            m_formDisplaySubVideo.TopLevel
                = m_formDisplayMainVideo.TopLevel
                = m_formDisplaySelfVideo.TopLevel
                = m_formDisplayHistoryOperation.TopLevel
                = m_formDisplayAddressBookAdd.TopLevel
                = false;
            panelDisplay.Controls.AddRange(new Form[] { m_formDisplayAddressBookAdd, m_formDisplayHistoryOperation, m_formDisplaySelfVideo, m_formDisplayMainVideo, m_formDisplaySubVideo });

            // Only the history operation and address book add forms fill the display panel. The
            // three video forms keep their own bounds, which this method does not set.
            m_formDisplayHistoryOperation.Dock = m_formDisplayAddressBookAdd.Dock = DockStyle.Fill;
            // Reading Handle creates the native window if it does not exist yet, and this happens
            // after the forms are parented inside panelDisplay. The main and sub video handles go
            // to GUIDataManager and also to DeviceManager as render parents. The self video handle
            // is only stored in GUIDataManager.
            GUIDataManager.MainVideoHandle = m_formDisplayMainVideo.Handle;
            GUIDataManager.SelfVideoHandle = m_formDisplaySelfVideo.Handle;
            GUIDataManager.SubVideoHandle = m_formDisplaySubVideo.Handle;
            DeviceManager.SetRenderWindowParentWrapper(m_formDisplayMainVideo.Handle);
            DeviceManager.SetRenderWindowParentSubWrapper(m_formDisplaySubVideo.Handle);
        }

        /// <summary>
        /// Close HDVC application when call thick exit function
        /// </summary>
        private void CloseHDVCApplication()
        {
            // The flag is set before Close so that code running while the form closes can tell
            // this is a forced exit. ChangeLayout also reads it, so it stops using the blocking
            // Invoke path once closing has begun.
            m_forceClose = true;
            // Any open message box is dismissed first so it does not stay up over a closing
            // window.
            GUIHelper.CloseMessageBox();
            Close();
        }
        #endregion

        #region Event

        /// <summary>
        /// Register data delegate when load application
        /// </summary>
        private void RegisterDelegates()
        {
            // Every line here dereferences forms created by SetupTsunagaruLayout and
            // SetupDisplayLayout, so both must have run first. Calling this method twice would
            // subscribe each handler twice. This first group links the history list and the
            // history operation panel in both directions: a selection in one fills the other, and
            // going back clears the selection.
            m_formHistory.SetHistoryItemEvent += new SetHistoryItemEventHandler(m_formDisplayHistoryOperation.SetHistoryItem);
            m_formDisplayHistoryOperation.BackToMainHistoryEvent += new BackToMainHistoryEventHandler(m_formHistory.ClearSelection);
            // New history items reported by HistoryManager are appended to the history list view.
            HistoryManager.AddHistoryItemEvent += new AddHistoryItemEventHandler(m_formHistory.AddHistoryListviewItem);
            m_formDisplayHistoryOperation.UpdateHistoryItemEvent += new UpdateHistoryItemEventHandler(m_formHistory.UpdateHistoryItem);
            m_formDisplayAddressBookAdd.UpdateHistoryItemEvent += new UpdateHistoryItemEventHandler(m_formHistory.UpdateHistoryItem);

            // Both the history operation panel and the address book list feed items into the
            // address book add panel. That panel reports its updates, its sorting and its back
            // action to the address book list.
            m_formDisplayHistoryOperation.SetAddressBookItemEvent += new SetAddressBookItemEventHandler(m_formDisplayAddressBookAdd.SetAddressBookItem);
            m_formAddressBook.SetAddressBookItemEvent += new SetAddressBookItemEventHandler(m_formDisplayAddressBookAdd.SetAddressBookItem);
            m_formDisplayAddressBookAdd.BackToMainAddressBookEvent += new BackToMainAddressBookEventHandler(m_formAddressBook.ClearSelection);
            m_formDisplayAddressBookAdd.UpdateAddressBookItemEvent += new UpdateAddressBookItemEventHandler(m_formAddressBook.UpdateAddressBookItem);
            m_formDisplayAddressBookAdd.SortAddressItemEvent += new SortAddressBookModeEventHandler(m_formAddressBook.ReloadAddressBookListViewSave);

            // GUIDataManager notifications fan out to several screens. Handlers on one event run
            // in the order they are added here, so on a language change the two panels and the
            // address book strings reload before the address book list and the address status.
            GUIDataManager.ChangeGUIScreenEvent += new ChangeGUIStatusEventHandler(UpdateMainGUI);
            GUIDataManager.ChangeReadyStatusEvent += new ChangeReadyStatusEventHandler(UpdateReadyStatus);
            GUIDataManager.ChangeButtonStatusbarEvent += new ChangeButtonStatusbarEventHandler(ShowStatusButton);
            GUIDataManager.ChangeLanguageSettingEvent += new ChangeLanguageSettingEventHandler(m_formDisplayHistoryOperation.LoadLocalizeString);
            GUIDataManager.ChangeLanguageSettingEvent += new ChangeLanguageSettingEventHandler(m_formDisplayAddressBookAdd.LoadLocalizeString);
            GUIDataManager.ChangeLanguageSettingEvent += new ChangeLanguageSettingEventHandler(m_formAddressBook.LoadLocalizeString);
            GUIDataManager.ChangeLanguageSettingEvent += new ChangeLanguageSettingEventHandler(m_formAddressBook.ReloadAddressBookListView);
            GUIDataManager.ChangeLanguageSettingEvent += new ChangeLanguageSettingEventHandler(SetAddressStatus);
            GUIDataManager.ChangeDateTimeFormatEvent += new ChangeDateTimeFormatEventHandler(UpdateDateTimeFormat);
            GUIDataManager.ChangeDateTimeFormatEvent += new ChangeDateTimeFormatEventHandler(m_formHistory.ReloadHistoryListView);
            GUIDataManager.ChangeConnectionModeEvent += new ChangeConnectionModeEventHandler(m_formAddressBook.ReloadAddressBookListView);
            GUIDataManager.ChangeConnectionModeEvent += new ChangeConnectionModeEventHandler(m_formHistory.ReloadHistoryListView);
            GUIDataManager.ChangeConnectionModeEvent += new ChangeConnectionModeEventHandler(m_formDialer.ReloadDialerTable);
            GUIDataManager.ChangeConnectionModeEvent += new ChangeConnectionModeEventHandler(m_formDisplayAddressBookAdd.LoadLocalizeString);
            GUIDataManager.ChangeConnectionModeEvent += new ChangeConnectionModeEventHandler(m_formDisplayHistoryOperation.LoadLocalizeString);
            GUIDataManager.ChangeConnectionModeEvent += new ChangeConnectionModeEventHandler(SetAddressStatus);
            GUIDataManager.ChangeVideoSourceEvent += new ChangeVideoSourceEventHandler(m_formDisplaySelfVideo.ResetSelfView);
            GUIDataManager.ChangeSelfViewWindowEvent += new ChangeSelfViewWindowEventHandler(ShowSelfVideo);
            GUIDataManager.ChangeRenderWindowEvent += new ChangeRenderWindowEventHandler(ShowMainVideo);
            GUIDataManager.ChangeSubRenderWindowEvent += new ChangeSubRenderWindowEventHandler(ShowSubVideo);
            GUIDataManager.CloseHDVCApplicationEvent += new CloseHDVCApplicationEventHandler(CloseHDVCApplication);
            GUIDataManager.ChangeStaticNATSIPPortEvent += new ChangeStaticNATSIPPortEventHandler(SetAddressStatus);
            // An incoming call dismisses any open message box.
            GUIDataManager.IncomingCallEvent += new IncomingCallEventHandler(GUIHelper.CloseMessageBox);

            // These events are bound to this form's instance methods. The ones declared in this
            // file are static, so code without a reference to the form can still reach it through
            // them.
            UpdateDevicesEvent += new UpdateDevicesEventHandle(UpdateDevices);
            ChangeLayoutEvent += new ChangeLayoutEventHandle(ChangeLayout);
            UpdateStatusBarEvent += new UpdateStatusBarEventHandler(UpdateStatusBar);
            ShowInfoAppEvent += new ShowInfoAppEventHandle(ShowInfoApp);
            SetNetworkEnvironmentEvent += new SetNetworkEnvironmentEventHandler(SetNetworkEnvironment);
            // ShowDisconectionEvent is bound to HideDisconection. SendNotifyEvent and
            // SendNotifySEvent both route to SendNotify, through different delegate types.
            ShowDisconectionEvent += new ShowDisconectionEventHandler(HideDisconection);
            RetryTsunagarutEvent += new RetryTsunagarutEventHandler(RetryTsunagaru);
            ShowSTUNMessageEvent += new ShowSTUNMessageEventHandler(ShowSTUNMessage);
            CallExitProgramEvent += new CallExitProgramEventHandle(CallExitProgram);
            UpdateToolbarButtonEvent += new UpdateToolbarButtonHandle(UpdateToolbarButton);
            ResetSubStreamInformationEvent += new ReleaseSubStreamInformationHandle(ReleaseSubStreamInfor);
            ChangeRenderWindowEvent += new ChangeRenderWindowHandle(ChangeRenderWindow);
            SendNotifyEvent += new SendNotifyHandle1(SendNotify);
            SendNotifySEvent += new SendNotifyHandleS(SendNotify);
            ReqEndCallEvent += new ReqEndCallHandle(ReqEndCall);
        }

        /// <summary>
        /// Change status bar string when data was changed
        /// </summary>
        /// <param name="buttonID">Button ID is status id</param>
        /// <param name="status">New status of button</param>
        public void UpdateStatusBar(StatusButtonID buttonID, object status)
        {
            // Callers may be on any thread. Off the UI thread, BeginInvoke queues a call back into
            // this same method on the UI thread, where InvokeRequired is false; the caller does
            // not wait for the update.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateStatusBarHandle
                    (UpdateStatusBar), new object[] { buttonID, status });
            }
            else
            {
                GUIDataManager.UpdateStatusBar(buttonID, status);
            }
        }

        /// <summary>
        /// Delegate to change status bar content
        /// </summary>
        public static event UpdateStatusBarEventHandler UpdateStatusBarEvent
        {
            // The add accessor stores handlers without a lock. It reads the current delegate,
            // builds a combined delegate, and swaps it in with CompareExchange only if the field
            // still holds the value it read. If another thread changed the field in the meantime,
            // CompareExchange returns that newer value and the loop retries from it, so no
            // concurrent subscription is lost.
            add
            {
                UpdateStatusBarEventHandler handler = m_updateStatusBarEventHandler;
                UpdateStatusBarEventHandler h;
                do
                {
                    h = handler;
                    UpdateStatusBarEventHandler value2
                     = (UpdateStatusBarEventHandler)
                          Delegate.Combine(h, value);
                    handler = Interlocked.CompareExchange<UpdateStatusBarEventHandler>(
                        ref m_updateStatusBarEventHandler, value2, h);
                }
                while (handler != h);
            }

            // Removal uses the same compare-and-swap retry. Removing a handler that is not
            // subscribed leaves the list unchanged, and removing the last handler leaves the field
            // null.
            remove
            {
                UpdateStatusBarEventHandler handler = m_updateStatusBarEventHandler;
                UpdateStatusBarEventHandler h;
                do
                {
                    h = handler;
                    UpdateStatusBarEventHandler value2
                        = (UpdateStatusBarEventHandler)
                            Delegate.Remove(h, value);
                    handler
                     = Interlocked.CompareExchange<UpdateStatusBarEventHandler>(
                        ref m_updateStatusBarEventHandler, value2, h);
                }
                while (handler != h);
            }
        }

        /// <summary>
        /// Update device is camera or microphone when this device changed or have a new
        /// </summary>
        /// <param name="sts"> device status </param>
        /// <param name="devtype">device type</param>
        public void UpdateDeviceButtons( bool sts, int devtype )
        {
            // Only the status flag is used; it enables or disables the camera buttons whatever the
            // device type.
            EnableCamButtons(sts);
        }

        /// <summary>
        /// Called when a device was changed; no action is taken
        /// </summary>
        /// <param name="devname">Name of device</param>
        /// <param name="devindex">Index of device</param>
        /// <param name="devtype">Type of device</param>
        public void UpdateDevices(string devname, int devindex, int devtype)
        {
           
        }

        /// <summary>
        /// Delegate to update device when it changed or have a new
        /// </summary>
        public static event UpdateDevicesEventHandle UpdateDevicesEvent
        {
            // Uses the same lock-free compare-and-swap loop as UpdateStatusBarEvent, over
            // m_updateDevicesEventHandle, which DevctlInformGUI invokes directly.
            add
            {
                UpdateDevicesEventHandle handler = m_updateDevicesEventHandle;
                UpdateDevicesEventHandle h;
                do
                {
                    h = handler;
                    UpdateDevicesEventHandle value2
                     = (UpdateDevicesEventHandle)
                          Delegate.Combine(h, value);
                    handler = Interlocked.CompareExchange<UpdateDevicesEventHandle>(
                        ref m_updateDevicesEventHandle, value2, h);
                }
                while (handler != h);
            }
            // Retries the removal until no other thread has changed the field between the read and
            // the swap.
            remove
            {
                UpdateDevicesEventHandle handler = m_updateDevicesEventHandle;
                UpdateDevicesEventHandle h;
                do
                {
                    h = handler;
                    UpdateDevicesEventHandle value2
                        = (UpdateDevicesEventHandle)
                            Delegate.Remove(h, value);
                    handler
                     = Interlocked.CompareExchange<UpdateDevicesEventHandle>(
                        ref m_updateDevicesEventHandle, value2, h);
                }
                while (handler != h);
            }
        }

        /// <summary>
        /// Inform the GUI about a changed device
        /// </summary>
        /// <param name="devinfo">Device information</param>
        /// <param name="devtype">Device type</param>
        public static unsafe void DevctlInformGUI(DeviceManager.dev_info *devinfo, int devtype)
        {
            // The method tests the backing field rather than the event, so it can be called
            // statically, and it reads the native device record only when a handler is subscribed.
            // The handler runs on the caller's thread; nothing here moves it to the UI thread.
            if (m_updateDevicesEventHandle != null)
            {
                // Builds a managed string from the device name pointer by reading characters up to
                // the first null, so the name must be null-terminated.
                string s = new string(devinfo->dev_name);
                m_updateDevicesEventHandle(s, devinfo->dev_index, devtype);
                
            }
        }

        /// <summary>
        /// Create a thread to decline an incoming invite
        /// </summary>
        public static void CreateThreadRejectInvite()
        {
            // Each call starts a new thread and overwrites m_rejectInviteThread, so the field
            // refers only to the most recent thread.
            m_rejectInviteThread = new Thread(
                new ThreadStart(RejectInvite));
            // A background thread does not keep the process alive if the application exits before
            // the decline finishes. The apartment state must be set before Start, because it
            // cannot be changed once the thread runs.
            m_rejectInviteThread.IsBackground = true;
            m_rejectInviteThread.SetApartmentState(ApartmentState.STA);
            m_rejectInviteThread.Start();
        }

        /// <summary>
        /// Decline an incoming invite
        /// </summary>
        private static void RejectInvite()
        {
            string funcName;
            // Holding ComManager.vccResource serializes this call into the VCC wrapper with the
            // other locked calls, such as the output-video switch in ChangeLayout.
            lock( ComManager.vccResource ) {
                ComManager.VCC_AnswerCallWrapper(ComManager.VccAnswerCall.VCC_ANSWER_CALL_DECLINE);
            }
            // Builds a namespace/class/method prefix by reflection, giving
            // HDVC.Forms/MainHDVC/RejectInvite here. It is logged after the lock is released.
            funcName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(funcName + " VCC_IncommingCall(VCC_ANSWER_CALL_DECLIN)");
        }

        /// <summary>
        /// Delegate for change GUI layout
        /// </summary>
        private static event ChangeLayoutEventHandle ChangeLayoutEvent
        {
            // A private event with the same compare-and-swap add and remove loop, over
            // m_changeLayoutEventHandle.
            add
            {
                ChangeLayoutEventHandle handler = m_changeLayoutEventHandle;
                ChangeLayoutEventHandle h;
                do
                {
                    h = handler;
                    ChangeLayoutEventHandle value2
                     = (ChangeLayoutEventHandle)
                          Delegate.Combine(h, value);
                    handler = Interlocked.CompareExchange<ChangeLayoutEventHandle>(
                        ref m_changeLayoutEventHandle, value2, h);
                }
                while (handler != h);
            }
            remove
            {
                ChangeLayoutEventHandle handler = m_changeLayoutEventHandle;
                ChangeLayoutEventHandle h;
                do
                {
                    h = handler;
                    ChangeLayoutEventHandle value2
                     = (ChangeLayoutEventHandle)
                          Delegate.Remove(h, value);
                    handler = Interlocked.CompareExchange<ChangeLayoutEventHandle>(
                        ref m_changeLayoutEventHandle, value2, h);
                }
                while (handler != h);
            }
        }

        /// <summary>
        /// Change GUI layout
        /// </summary>
        /// <param name="sts">Which screen need to go?</param>
        /// <param name="messageID">Wanning mesage to alert to user</param>
        /// <param name="historyID">Add new history item</param>
        private void ChangeLayout(GUIStatus sts, string messageID, string historyID)
        {
            // Worker-thread callers are moved to the UI thread. Invoke blocks the caller until the
            // change has run, and it is used only when m_fDoneIdle and m_forceClose are both
            // false, the current screen is gsDisCall, and the target is one of the listed screens.
            // Every other case is queued with BeginInvoke, and the caller continues at once.
            if (this.InvokeRequired)
            {
                //旧：HistoryDetailで通話した結果Disconnectionされる場合に短交換されてしうまう。
                //新：BeginInvokeからInvokeへ変更するのはまずいので、ひと工夫する。
                if (! m_fDoneIdle && ! m_forceClose
                    && GUIStatus.gsDisCall == GUIDataManager.MainGUIStatus
                    && ( GUIStatus.gsDialer == sts
                        || GUIStatus.gsHistory == sts
                        || GUIStatus.gsDetailHistory == sts
                        || GUIStatus.gsAddressBook == sts
                        || GUIStatus.gsAddressBook == sts ) ) {
                    DataBaseLog_Printf("[GUI] ChangeLayout delegate Sync : " + "from " + GUIDataManager.MainGUIStatus.ToString() + " goto " + sts.ToString());
                    this.Invoke(new ChangeLayoutEventHandle
                        (ChangeLayout), new object[] { sts, messageID, historyID });
                }
                else {
                    DataBaseLog_Printf("[GUI] ChangeLayout delegate ASync : " + "from " + GUIDataManager.MainGUIStatus.ToString() + " goto " + sts.ToString());
                    this.BeginInvoke(new ChangeLayoutEventHandle
                        (ChangeLayout), new object[] { sts, messageID, historyID });
                }
            }
            else
            {
                // This branch runs on the UI thread. CallDuration is cleared on every layout
                // change before anything else.
                DataBaseLog_Printf("[GUI] ChangeLayout : " + "from " + GUIDataManager.MainGUIStatus.ToString() + " goto " + sts.ToString());
                GUIDataManager.CallDuration = false;
                // A non-empty messageID makes this call stop ringing, write the current call to
                // history and show the localized message before the screen changes. An empty
                // string skips all of this.
                if(messageID != "")
                {
                    if(StopRingingEvent != null) {
                        StopRingingEvent();
                    }
                    // OpenMessage counts this message as open; its value is checked again after
                    // the message box returns.
                    GUIDataManager.OpenMessage++;
                    m_oldGUIStatus = GUIDataManager.MainGUIStatus;
                    //Xử lý Trạng thái cuộc gọi
                    //0 : Cuộc gọi nhỡ, 1 : Cuộc gọi thu, 2 : Cuộc gọi gửi, 3 : Cuộc gọi lỡ.
                    string pstr = "";
                    // The state written to history is 1 when GUIDataManager reports an incoming
                    // call and 3 otherwise.
                    if (GUIDataManager.IsCommingCall)
                    {
                        pstr = "1";
                    }
                    else
                    {
                        pstr = "3";
                    }
                    
                    // The current call record is completed in place, with the caller's historyID
                    // as its ID.
                    GUIDataManager.CallHistory[(int)HistoryField.hfEquipTime] = "-";
                    GUIDataManager.CallHistory[(int)HistoryField.hfState] = pstr;
                    GUIDataManager.CallHistory[(int)HistoryField.hfID] = historyID;

                    string strAddressName = "";
                    // The peer is looked up in the address book by IP address in IP mode, and by
                    // phone number in any other mode.
                    if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                    {
                        strAddressName = AddressBookManager.GetAddressNameFromNumber(GUIDataManager.CallHistory[(int)HistoryField.hfIPAddress]);
                    }
                    else
                    {
                        strAddressName = AddressBookManager.GetAddressNameFromNumber(GUIDataManager.CallHistory[(int)HistoryField.hfPhoneNumber]);
                    }
                    // An empty lookup result keeps whatever address name the record already had.
                    if(strAddressName != "")
                    {
                        GUIDataManager.CallHistory[(int)HistoryField.hfAddressName] = strAddressName;
                    }
                    // The record is saved and the history refreshed before the message box is
                    // shown.
                    HistoryManager.SaveHistoryData(GUIDataManager.CallHistory);
                    GUIDataManager.RefreshCallHistory();
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(messageID),
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true,false,this);
                    // A 0 here means another ChangeLayout call ran to completion while the message
                    // box was shown and reset the counter at its end. Setting it to 3 makes the
                    // check below return without switching, so the newer screen stays. Otherwise
                    // the counter is incremented: starting from 0, a single call goes to 1 and
                    // then 2, which passes the check.
                    if (GUIDataManager.OpenMessage == 0)
                    {
                        GUIDataManager.OpenMessage = 3;
                    }
                    else
                    {
                        GUIDataManager.OpenMessage++;
                    }
                }
                
                // A counter above 2 abandons this change and clears the counter. A call without a
                // message only returns here when the counter already exceeds 2.
                if (GUIDataManager.OpenMessage > 2)
                {
                    GUIDataManager.OpenMessage = 0;
                    return;
                }

                // Call-related screens are applied only from the current states each case checks.
                // OpenMessage is reset to 0 after the switch.
                switch (sts)
                {
                    // Call-setup screens are ignored while a call or a document share is active,
                    // so they never replace the active call screen.
                    case GUIStatus.gsOutCall:
                    case GUIStatus.gsAutoInCall:
                    case GUIStatus.gsManInCal:

                        if ((GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                        {
                            //Ignore
                        }
                        else
                        {
                            GUIDataManager.MainGUIStatus = sts;
                        }
                        break;

                    // Disconnection is handled only from an active call state. The
                    // IsCallDisconnection flag makes the teardown run once, so a second gsDisCall
                    // while the flag is set leaves the state unchanged. The menu and bottom panel
                    // are restored in every gsDisCall case.
                    case GUIStatus.gsDisCall:
                        if((GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsAutoInCall)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                        {
                            DataBaseLog_Printf("[GUI] IsCallDisconnection flag : " + GUIDataManager.IsCallDisconnection.ToString());
                            
                            // Dual stream is turned off in the status bar and the flag is cleared,
                            // so the change is reported only once.
                            if (IsDualStream == true)
                            {
                                GUIDataManager.UpdateStatusBar(StatusButtonID.DualstreamID, DualStreamStatus.dsOff);
                                IsDualStream = false;
                            }
                            if (GUIDataManager.IsCallDisconnection == false)
                            {
                                GUIDataManager.IsCallDisconnection = true;
                                // When leaving document sharing, output video goes back to the
                                // camera under the VCC lock. The status is set to gsCommunicate
                                // before SwitchPresentationMode, so that call sees the plain call
                                // state. isPreventChangeWindowState stays true throughout and is
                                // cleared after the final status is set.
                                if ((GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                                {
                                    isPreventChangeWindowState = true;
                                    lock (ComManager.vccResource)
                                    {
                                        ComManager.VCC_ChangeOutputVideoWrapper(ComManager.VccSourceId.VCC_OUTPUT_VIDEO_SOURCE_CAMERA);
                                    }
                                    GUIDataManager.MainGUIStatus = GUIStatus.gsCommunicate;
                                    SwitchPresentationMode();
                                }
                                GUIDataManager.MainGUIStatus = sts;
                                isPreventChangeWindowState = false;
                            }
                        }
                        StopAutoHideMenu();
                        RestorePanelBottom();
                        break;

                    // The call screen is entered only from a call-setup state or from document
                    // sharing. The auto-hide menu check runs before the status changes.
                    case GUIStatus.gsCommunicate:
                        if ((GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsAutoInCall) 
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                        {
                            CheckConditionAutoHideMenu(true);
                            GUIDataManager.MainGUIStatus = sts;
                        }
                        break;
                    // Document sharing can start only from gsManInCal, gsOutCall or gsCommunicate;
                    // from any other state the request is ignored.
                    case GUIStatus.gsShareDoc:
                        if ((GUIDataManager.MainGUIStatus == GUIStatus.gsManInCal)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsOutCall)
                            || (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate))
                        {
                            GUIDataManager.MainGUIStatus = sts;
                        }
                        break;
                    // gsSetOperate does not change MainGUIStatus. It stops the auto-hide menu,
                    // turns dual stream off and closes the manual incoming-call display.
                    case GUIStatus.gsSetOperate:
                        StopAutoHideMenu();
                        if (IsDualStream == true)
                        {
                            GUIDataManager.UpdateStatusBar(StatusButtonID.DualstreamID, DualStreamStatus.dsOff);
                            IsDualStream = false;
                        }
                        ShowManInCall(DisplayMode.dmClose);
                        break;

                    // These screens are allowed from any state. From an active call or document
                    // share, a nested ChangeLayout to gsDisCall runs first on this thread with no
                    // message, so the call is torn down before the new screen is set. For example,
                    // going from gsCommunicate to gsHistory passes through gsDisCall and ends at
                    // gsHistory.
                    case GUIStatus.gsDialer:
                    case GUIStatus.gsHistory:
                    case GUIStatus.gsDetailHistory:
                    case GUIStatus.gsAddressBook:
                    case GUIStatus.gsDetailAddressBook:
                        //gsMainTable
                        if(GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate
                            || GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                        {
                            ChangeLayout(GUIStatus.gsDisCall, "", "");
                        }
                        GUIDataManager.MainGUIStatus = sts;
                        break;

                    // Any other screen is applied unconditionally, after stopping the auto-hide
                    // menu and turning dual stream off.
                    default:
                        StopAutoHideMenu();
                        if (IsDualStream == true)
                        {
                            GUIDataManager.UpdateStatusBar(StatusButtonID.DualstreamID, DualStreamStatus.dsOff);
                            IsDualStream = false;
                        }
                        GUIDataManager.MainGUIStatus = sts;
                        break;
                }
                // The counter is cleared after every applied change. A ChangeLayout call still
                // waiting on its message box then reads this 0 and abandons its own switch.
                GUIDataManager.OpenMessage = 0;
            }
        }
        #endregion

        /// <summary>
        /// Uses the same compare-and-swap add and remove loop as the other events here, storing
        /// handlers in m_updateToolbarButtonHandle; RegisterDelegates binds UpdateToolbarButton to
        /// it.
        /// </summary>
        private static event UpdateToolbarButtonHandle UpdateToolbarButtonEvent
        {
            add {
                UpdateToolbarButtonHandle handler = m_updateToolbarButtonHandle;
                UpdateToolbarButtonHandle h;
                do {
                    h = handler;
                    UpdateToolbarButtonHandle handler2 = (UpdateToolbarButtonHandle) Delegate.Combine(h, value);
                    handler = Interlocked.CompareExchange<UpdateToolbarButtonHandle>(ref m_updateToolbarButtonHandle, handler2, h);
                }
                while (handler != h);
            }
            remove {
                UpdateToolbarButtonHandle handler = m_updateToolbarButtonHandle;
                UpdateToolbarButtonHandle h;
                do {
                    h = handler;
                    UpdateToolbarButtonHandle handler2 = (UpdateToolbarButtonHandle) Delegate.Remove(h, value);
                    handler = Interlocked.CompareExchange<UpdateToolbarButtonHandle>(ref m_updateToolbarButtonHandle, handler2, h);
                }
                while (handler != h);
            }
        }
        #endregion
    }
}
