/*
 * Shows the address book of the current connection mode as a list, opens the chosen address in the
 * main form's address screen, and places a call to the selected address. The list is built in code
 * and refilled from AddressBookManager whenever the owner asks for a reload, save, delete or
 * update. A call first runs the mode's checks on the UI thread, fills GUIDataManager.CallHistory2,
 * and then starts InitConference on a background thread. Its result is written to a static message
 * ID and handed back to the UI thread through a static event, where the outcome is saved to
 * history and reported.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Data;
using HDVC.Properties;
using HDVC.Forms.Common;

namespace HDVC.Forms.Tsunagaru
{
    /// <summary>
    /// Address book tab beside the dialer and the history: the addresses of the current connection
    /// mode, a "New" row that opens an empty address, and a call button for the selected address.
    /// Clicking an address opens it in DisplayAddressBookAdd for editing or deleting.
    /// </summary>
    public partial class TsunagaruAddressBook : Form
    {
        /// <summary>
        /// Upper limit checked against GetAddressBookItemCount for the current connection mode
        /// before the "New" row may open an empty address.
        /// </summary>
        private const int MAX_ADDRESS_ITEM = 300;

        /// <summary>
        /// Name of the first row, which opens an empty address instead of a stored one.
        /// </summary>
        private const string NEW_ITEM_NAME = "New";

        /// <summary>
        /// Created in SetupAddressBookListView rather than in InitializeComponent, so it is null
        /// until the constructor has run SetupMainLayout.
        /// </summary>
        private HDVC.CustomControl.CustomListView m_listviewAddressBook;

        /// <summary>
        /// Raised by ShowAddressBookAddItem with the mode "Add" or "Edit" and the address ID, which
        /// is empty for "Add"; without a subscriber no address screen is shown.
        /// </summary>
        public event SetAddressBookItemEventHandler SetAddressBookItemEvent;

        /// <summary>
        /// Raised in ShowMessageInMainGUI when an error message is about to be shown and no
        /// incoming call is in progress.
        /// </summary>
        public event StopRingingEventHandler StopRingingEvent;

        /// <summary>
        /// Static, so it is shared by every instance: each constructor adds its own handler, and
        /// InitConference raises it from the worker thread to reach all of them.
        /// </summary>
        private static event ShowMessageInMainGUIEventHandler ShowMessageInMainGUIEvent;

        /// <summary>
        /// Raised from the worker thread when the invite succeeded but
        /// GUIDataManager.IsUserCancelCall was set meanwhile.
        /// </summary>
        public event CallSendCancelEventHandler CallSendCancelEvent;

        public TsunagaruAddressBook()
        {
            // Must come first: SetupMainLayout resizes and moves pictureBoxAddressBookCall, which
            // InitializeComponent creates.
            InitializeComponent();

            // Builds the list after the call button has its final place, because the list's height
            // is taken from the button's Top.
            this.SetupMainLayout();

            // The handler is added to the static event and is never removed in this class, so it
            // stays attached for the form's lifetime.
            TsunagaruAddressBook.ShowMessageInMainGUIEvent += new ShowMessageInMainGUIEventHandler(this.ShowMessageInMainGUI);
        }

        private void SetupMainLayout()
        {
            // MainLayout
            this.Size = Forms.Common.DesignInfo.TsunagaruArea.Body;

            // pictureBoxAddressBookCall
            this.pictureBoxAddressBookCall.Size = Forms.Common.DesignInfo.TsunagaruArea.NumberButton;
            // Centres the button across the full tab width and puts its bottom on the client
            // bottom, e.g. a width of 281 and a button 111 wide give x = (281 - 111) / 2 = 85.
            this.pictureBoxAddressBookCall.Location = new Point((Forms.Common.DesignInfo.TsunagaruArea.FullSize.Width - this.pictureBoxAddressBookCall.Width) / 2, this.ClientRectangle.Height - this.pictureBoxAddressBookCall.Height);

            // listviewAddressBook
            this.SetupAddressBookListView();
        }

        /// <summary>
        /// Rebuilds the list: the "New" row, then the addresses of the current connection mode in
        /// the order AddressBookManager sorts them. Each row's Name is the address ID.
        /// </summary>
        private void LoadAddressBookListviewData()
        {
            // Any failure while reading or filling is logged and shown as an error; the list keeps
            // whatever rows were added before it.
            try
            {
                // Clearing first means a reload never duplicates rows, and index 0 is always the
                // "New" row afterwards, which LoadLocalizeString and SelectItem rely on.
                m_listviewAddressBook.ItemList.Clear();

                HDVC.CustomControl.CustomItem newItem = new HDVC.CustomControl.CustomItem();
                HDVC.CustomControl.CustomSubItem newSubItem = new HDVC.CustomControl.CustomSubItem(TextCellStyle.tcsSingLine);
                newSubItem.Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_NEW");
                newSubItem.Name = NEW_ITEM_NAME;
                newItem.SubItemList.Add(newSubItem);
                m_listviewAddressBook.ItemList.Add(newItem);

                // Returns the addresses for the current mode, already ordered by
                // AddressBookManager; an empty table leaves just the "New" row.
                DataTable dataTable = AddressBookManager.LoadAddressBookData();
                foreach (DataRow row in dataTable.Rows)
                {
                    HDVC.CustomControl.CustomItem customItem = new HDVC.CustomControl.CustomItem();
                    HDVC.CustomControl.CustomSubItem customSubItem = new HDVC.CustomControl.CustomSubItem(TextCellStyle.tcsDoubleLine);

                    // TextLine1: name, TextLine2: the address, with the Tsunagaru number shown as
                    // "123-4567".
                    customSubItem.Text1 = row[DataAccess.AddressBookKeys[2]].ToString();
                    customSubItem.Text2 = row[DataAccess.AddressBookKeys[4]].ToString();
                    // Only a value of exactly seven characters in Tsunagaru mode gets the dash,
                    // e.g. "1234567" becomes "123-4567"; IP addresses and other lengths are shown
                    // unchanged.
                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode && customSubItem.Text2.Length == 7)
                    {
                        // The dash is for display only: calls reload the number from the database
                        // by ID, so the dashed text never reaches the call code.
                        customSubItem.Text2 = customSubItem.Text2.Insert(3, "-");
                    }
                    // The row's Name holds the address ID, which ClickItem, SelectItem,
                    // UpdateAddressBookItem and the call button use to find the address again.
                    customSubItem.Name = row[DataAccess.AddressBookKeys[0]].ToString();

                    customItem.SubItemList.Add(customSubItem);
                    m_listviewAddressBook.ItemList.Add(customItem);
                }
                dataTable.Dispose();
            }
            catch (Exception ex)
            {
                string methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
                Forms.Common.GUIEventLogger.Error(methodName + " Error message " + ex.Message);

                int errorID = 0;
                // A SQLite failure is reported as error 10200; any other exception is reported
                // with error ID 0.
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errorID = 10200;
                }

                Forms.Common.ErrorManager.ShowError(errorID);
            }
        }

        /// <summary>
        /// Sets up the single column and the look of the list, fills it once, and wires clicks to
        /// ClickItem before adding it to the form.
        /// </summary>
        private void SetupAddressBookListView()
        {
            CustomColumn customColumn = new CustomColumn();

            m_listviewAddressBook = new HDVC.CustomControl.CustomListView();

            customColumn.Name = "TsunagaruAddressBook";
            customColumn.Text = "TsunagaruAddressBook";
            customColumn.TextAlignment = ContentAlignment.MiddleLeft;
            customColumn.TextIndent = 5;
            // One column filling the form's width less the left margin, so text never needs a
            // horizontal scroll.
            customColumn.Width = this.Width - Forms.Common.DesignInfo.LISTVIEW_VER_MARGIN;

            m_listviewAddressBook.ColumnList.AddRange(new[] { customColumn });

            this.LoadAddressBookListviewData();

            m_listviewAddressBook.Location = new Point(Forms.Common.DesignInfo.LISTVIEW_VER_MARGIN, 0);
            // The list starts at the left margin and ends at the call button's top, so the button
            // stays visible below the last row.
            m_listviewAddressBook.Size = new Size(this.ClientRectangle.Width - Forms.Common.DesignInfo.LISTVIEW_VER_MARGIN, pictureBoxAddressBookCall.Top);
            m_listviewAddressBook.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            m_listviewAddressBook.FontSizeText1 = Forms.Common.DesignInfo.LISTVIEW_FONT1_SIZE;
            m_listviewAddressBook.FontSizeText2 = Forms.Common.DesignInfo.LISTVIEW_FONT2_SIZE;
            m_listviewAddressBook.BackColor = Color.Black;
            m_listviewAddressBook.ForeColor = Color.White;
            m_listviewAddressBook.SelectedTextColor = Color.Black;
            m_listviewAddressBook.GrayoutTextColor = Color.DarkGray;
            m_listviewAddressBook.HotTrackingColor = Color.BlueViolet;
            m_listviewAddressBook.SelectionColor = Color.DeepSkyBlue;
            m_listviewAddressBook.NormalImage = Resources.history_1;
            m_listviewAddressBook.HotImage = Resources.history_2;
            m_listviewAddressBook.SelectionImage = Resources.history_3;
            m_listviewAddressBook.GrayoutImage = Resources.history_2;
            m_listviewAddressBook.AllowColumnResize = false;
            m_listviewAddressBook.GridColor = Forms.Common.DesignInfo.LISTVIEW_GRID_COLOR;
            m_listviewAddressBook.GridLineType = GridType.gridHorizontal;
            m_listviewAddressBook.GridLineSize = 1;
            m_listviewAddressBook.ItemHeight = Forms.Common.DesignInfo.LISTVIEW_HISTORY_ROW_HEIGHT;

            m_listviewAddressBook.Name = "m_listviewAddressBook";
            m_listviewAddressBook.Text = "m_listviewAddressBook";
            m_listviewAddressBook.Selectable = true;
            m_listviewAddressBook.HotItemTracking = true;

            // Operation mode with Selectable set lets a click both select a row and raise
            // ItemClickEvent.
            m_listviewAddressBook.Mode = ListViewMode.lvmOperation;

            m_listviewAddressBook.ItemClickEvent += new ClickedEventHandler(this.ClickItem);

            this.Controls.Add(m_listviewAddressBook);
        }

        /// <summary>
        /// Refreshes the localized "New" text in row 0 and the form's fonts after a language
        /// change; the stored addresses are left as they are.
        /// </summary>
        public void LoadLocalizeString()
        {
            m_listviewAddressBook.ItemList[0].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_NEW");
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Rebuilds the list without touching the selection or the call button.
        /// </summary>
        public void ReloadAddressBookListView()
        {
            this.LoadAddressBookListviewData();
        }

        /// <summary>
        /// After an address is saved the list is rebuilt in sorted order and the saved address,
        /// GUIDataManager.AddressBookItemName, is selected again, ready to be called.
        /// </summary>
        public void ReloadAddressBookListViewSave()
        {
            // The rebuild clears the selection, so SelectItem runs afterwards; the call button is
            // enabled only if the saved ID is found again.
            this.LoadAddressBookListviewData();
            this.EnableCallButton(this.SelectItem(GUIDataManager.AddressBookItemName));
        }

        /// <summary>
        /// Leaves the list with nothing selected and the self view shown. A resetScroll of 1 (the
        /// tab being shown) also scrolls back to the top; returning from an address keeps the
        /// position.
        /// </summary>
        public void ClearSelection(int resetScroll)
        {
            // Assumes the form sits three parent levels below the MainHDVC main form; otherwise
            // the cast throws.
            MainHDVC mforms = (MainHDVC)this.Parent.Parent.Parent;
            mforms.ShowSelfVideo(LayoutType.lsOnlySelf);
            m_listviewAddressBook.ItemList.ClearSelection();
            m_listviewAddressBook.SelectedItem = null;
            if (resetScroll == 1)
            {
                // Any other resetScroll value, such as the 0 passed when the address book is full,
                // keeps the scroll position.
                m_listviewAddressBook.ValueScrollBar = 0;
            }
            this.EnableCallButton(false);
        }

        /// <summary>
        /// Handles a row click: the "New" row starts an empty address, any other row opens that
        /// address for editing and enables the call button.
        /// </summary>
        private void ClickItem(object sender, ClickEventArgs e)
        {
            // Either NEW_ITEM_NAME or an address ID, as set in LoadAddressBookListviewData.
            string itemName = e.Item.SubItemList[e.SubItemIndex].Name;

            // The "New" row opens an empty address while the book still has room for one.
            if (itemName == NEW_ITEM_NAME)
            {
                this.EnableCallButton(false);
                // At 300 or more stored addresses for the current mode a warning is shown and the
                // selection is dropped without scrolling back to the top.
                if (AddressBookManager.GetAddressBookItemCount(GUIDataManager.ConnectionMode) >= MAX_ADDRESS_ITEM)
                {
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_NO_MORE_ADDR"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                    this.ClearSelection(0);
                    return;
                }
                // An empty AddressBookItemName marks a new address; SelectItem returns false for
                // it, so the call button stays off after a return.
                GUIDataManager.AddressBookItemName = "";
                // Records where the screen returns to after a call started from here.
                GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsAddressBook;
                this.ShowAddressBookAddItem("Add", "");
                return;
            }

            // A stored address can be called straight away, so the button is enabled before its
            // screen opens.
            this.EnableCallButton(true);
            GUIDataManager.AddressBookItemName = itemName;
            // Both statuses point to the address detail, so the screen returns there after a call
            // or a dial.
            GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsDetailAddressBook;
            GUIDataManager.PrevDialStatus = GUIStatus.gsDetailAddressBook;
            this.ShowAddressBookAddItem("Edit", itemName);
        }

        /// <summary>
        /// Shows the address screen again for the address it was showing, e.g. when the screen
        /// returns to the address detail after a call. Its fields keep what they held.
        /// </summary>
        public void ShowAddressBookAddItem()
        {
            // Same three-level parent assumption as ClearSelection; the self view is hidden while
            // the address screen is shown.
            MainHDVC mainForms = (MainHDVC)this.Parent.Parent.Parent;
            mainForms.ShowSelfVideo(LayoutType.lsHide);
            mainForms.ShowAddressBookAdd(DisplayMode.dmShowNormal);
            // If the address was deleted meanwhile, SelectItem finds no row and the call button is
            // disabled.
            this.EnableCallButton(this.SelectItem(GUIDataManager.AddressBookItemName));
        }

        /// <summary>
        /// Hides the self view, shows the address screen and passes mode and ID to the subscriber,
        /// in that order.
        /// </summary>
        private void ShowAddressBookAddItem(string mode, string itemName)
        {
            // With no SetAddressBookItemEvent subscriber the main form is left unchanged.
            if (this.SetAddressBookItemEvent != null)
            {
                MainHDVC mainForms = (MainHDVC)this.Parent.Parent.Parent;
                mainForms.ShowSelfVideo(LayoutType.lsHide);
                mainForms.ShowAddressBookAdd(DisplayMode.dmShowNormal);
                this.SetAddressBookItemEvent(mode, itemName);
            }
        }

        /// <summary>
        /// Called after an address was deleted ("Update" rebuilds the whole list instead): its row
        /// goes and the address screen closes.
        /// </summary>
        public void UpdateAddressBookItem(string itemID)
        {
            // "Update" is a sentinel value rather than an ID; it rebuilds the list from the
            // database without closing the address screen.
            if (itemID == "Update")
            {
                this.LoadAddressBookListviewData();
                return;
            }

            // Removes only the first row whose Name matches; if no row matches, the list stays as
            // it was but the screen is still closed.
            for (int i = 0; i < m_listviewAddressBook.ItemList.Count; i++)
            {
                if (m_listviewAddressBook.ItemList[i].SubItemList[0].Name == itemID)
                {
                    m_listviewAddressBook.ItemList.Remove(i);
                    break;
                }
            }
            // The deleted row may have been the selected one, so the selection and the call button
            // are cleared with it.
            m_listviewAddressBook.SelectedItem = null;
            MainHDVC mainForms = (MainHDVC)this.Parent.Parent.Parent;
            mainForms.ShowAddressBookAdd(DisplayMode.dmHide);
            this.EnableCallButton(false);
        }

        /// <summary>
        /// Static, so a new call from any instance replaces the reference held here.
        /// </summary>
        private static Thread m_initThread = null;
        /// <summary>
        /// Written by InitConference on the worker thread and read and cleared by
        /// ShowMessageInMainGUI on the UI thread; empty means no error to report.
        /// </summary>
        private static string m_messageID = "";

        /// <summary>
        /// Parameterless delegate used to marshal ShowMessageInMainGUI onto the UI thread.
        /// </summary>
        private delegate void ShowMessageInMainGUIHandler();

        /// <summary>
        /// Finishes a call attempt on the UI thread: with an error message it completes and saves
        /// the history record and shows the message, otherwise it hands the record on through
        /// CopyHistoryData.
        /// </summary>
        private void ShowMessageInMainGUI()
        {
            if (this.InvokeRequired)
            {
                // Called from the worker thread through the static event, so it re-queues itself
                // on the form's thread and returns; the rest runs only on the UI thread.
                this.BeginInvoke(new TsunagaruAddressBook.ShowMessageInMainGUIHandler(this.ShowMessageInMainGUI));
                return;
            }

            //Sleep because on event delay
            Thread.Sleep(50);

            if (m_messageID != "")
            {
                if (!GUIDataManager.IsCommingCall)
                {
                    if (this.StopRingingEvent != null)
                    {
                        this.StopRingingEvent();
                    }
                }

                string mess = "";
                string statusData = "";
                // Looks up, from the message ID, the text stored in the history and the status
                // code used below.
                Forms.Common.DesignInfo.GetHistoryMessage(m_messageID, false, false, out mess, out statusData);

                //Set blank call id
                if (statusData == "1" || statusData == "3")
                {
                    GUIDataManager.CallHistory2[6] = "-";
                }

                GUIDataManager.CallHistory2[7] = statusData;
                GUIDataManager.CallHistory2[9] = mess;
                // The record is saved before RefreshCallHistory2, so the next call starts from a
                // refreshed array instead of this one.
                HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
                GUIDataManager.RefreshCallHistory2();
                GUIDataManager.CallDuration = false;
                MainHDVC mf = (MainHDVC)(this.Parent.Parent.Parent);

                // An outgoing call returns to the screen stored in BeforeCallGUIStatus; an
                // incoming call closes the outgoing call screen instead.
                if (GUIDataManager.IsCommingCall == false)
                {
                    // MainGUIStatus is restored before ShowDetailGUIScreen so that the right
                    // detail screen is shown.
                    GUIDataManager.MainGUIStatus = GUIDataManager.BeforeCallGUIStatus;
                    mf.ShowDetailGUIScreen();

                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(m_messageID), MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, this);

                    GUIDataManager.PrevDialStatus = GUIDataManager.MainGUIStatus;
                }
                else
                {
                    // When m_returnEBusy is set, the message is skipped once and the flag is
                    // cleared.
                    if (m_returnEBusy == false)
                    {
                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(m_messageID), MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, this);
                    }
                    else
                    {
                        m_returnEBusy = false;
                    }

                    mf.ShowOutCall(DisplayMode.dmClose);

                    // The status changes to gsManInCal only while the incoming invite has not
                    // ended.
                    if (GUIDataManager.IncommingInviteEnd == false)
                    {
                        GUIDataManager.MainGUIStatus = GUIStatus.gsManInCal;
                    }
                }
                // Both IDs are cleared so that the next event without an error goes to the
                // CopyHistoryData branch.
                GUIDataManager.MessageID = "";
                m_messageID = "";

                GUIDataManager.IsUserCancelCall = false;
            }
            else
            {
                GUIDataManager.CopyHistoryData(true);
            }
        }

        /// <summary>
        /// Runs InitConference on a background STA thread, so the UI stays responsive and the
        /// thread does not keep the process alive on exit.
        /// </summary>
        public void CreateThreadInitConference()
        {
            m_initThread = new Thread(InitConference);
            m_initThread.IsBackground = true;
            m_initThread.SetApartmentState(ApartmentState.STA);
            m_initThread.Start();
        }

        static SemaphoreSlim sem = new SemaphoreSlim(1);
        static bool m_returnEBusy = false;

        /// <summary>
        /// Worker-thread body of a call: sends the invite for the number in CallHistory2[5],
        /// records whether it succeeded, maps failures to a message ID, notifies the UI, and asks
        /// the main form to send a bye on any failure.
        /// </summary>
        private void InitConference()
        {
            int intResult1 = -1;

            // Set before the call so other code can see that an invite is under way.
            GUIDataManager.IsSendInviteReturn = true;
            intResult1 = ComManager.ClientInitConference(GUIDataManager.CallHistory2[5]);
            // Waits for the static semaphore and releases it at once, so the thread goes on only
            // while no other holder has it taken.
            sem.Wait();
            sem.Release();

            if (intResult1 == 0)
            {
                GUIDataManager.IsSendInviteSuccess = true;
                // The user cancelled while the invite was pending, so the cancel is forwarded now
                // that the invite exists, and the flag is reset.
                if (GUIDataManager.IsUserCancelCall)
                {
                    if (this.CallSendCancelEvent != null)
                    {
                        this.CallSendCancelEvent();
                    }
                    GUIDataManager.IsUserCancelCall = false;
                }
            }
            else
            {
                GUIDataManager.IsSendInviteSuccess = false;
            }

            // Only these four results set a message; any other nonzero result leaves m_messageID
            // as it was, so the UI takes the CopyHistoryData branch unless an earlier ID remains.
            if (intResult1 == -1)
            {
                m_messageID = "MSG_COM_CONF_OTHER_ERR";
            }
            else if (intResult1 == -22)
            {
                m_messageID = "MSG_M_RESOLVE_ADDR_FAIL";
            }
            else if (intResult1 == 10051)
            {
                //Equipment does not support this function
                m_messageID = "MSG_COM_START_CALL_NONSUPPORT";
            }
            else if (intResult1 == -16)
            {
                m_messageID = "MSG_COM_REQUEST_TIMEOUT";
            }

            // Raised on this worker thread; every subscribed instance moves the work to its own UI
            // thread.
            if (ShowMessageInMainGUIEvent != null)
            {
                ShowMessageInMainGUIEvent();
            }

            // Every nonzero result, whether or not a message was set, ends the call duration and
            // posts a user request to send a bye.
            if (intResult1 != 0)
            {
                GUIDataManager.CallDuration = false;
                MainHDVC forms = (MainHDVC)(this.Parent.Parent.Parent);
                forms.SendNotify((ushort)ReceivingMessages.rmsUserRequest, (ushort)ReceivingMessagesSub.rmUserRequestMakeCallSendBye, (ushort)0, 0);
            }
        }

        /// <summary>
        /// Calls the selected address, after the same checks as the dialer and the history: the
        /// service state in Tsunagaru mode, the address format in IP mode, the network and the
        /// ready conditions.
        /// </summary>
        public void pictureBoxAddressBookCall_Click(object sender, EventArgs e)
        {
            // A null e lets code trigger the call directly; a mouse click goes on only for the
            // left button.
            if (e == null || ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                // With no row or the "New" row selected there is nothing to call.
                if (m_listviewAddressBook.SelectedItem == null || m_listviewAddressBook.SelectedItem.SubItemList[0].Name == NEW_ITEM_NAME)
                {
                    return;
                }

                try
                {
                    // A null row means the address was removed meanwhile; indexing it throws and
                    // the catch reports 10200.
                    DataRow addressRow = AddressBookManager.LoadAddressBookData(m_listviewAddressBook.SelectedItem.SubItemList[0].Name);
                    string name = addressRow[DataAccess.AddressBookKeys[2]].ToString();
                    string number = addressRow[DataAccess.AddressBookKeys[4]].ToString();
                    // Taken before the checks so that refused calls saved below also carry the
                    // time of the attempt.
                    GUIDataManager.CallHistory2[0] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                    {
                        bool exitCall = false;

                        // Without a service registration, or with ServiceExpired at 1 or 2, the
                        // call is refused and still written to history.
                        if (ServiceManager.ServiceRegister == false)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_START_CALL_NONSUPPORT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            exitCall = true;
                        }
                        else if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_SERVICE_EXPIRED"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            exitCall = true;
                        }

                        // A refused call is still recorded, with status "3", rate "-" and a
                        // not-supported reason.
                        if (exitCall)
                        {
                            GUIDataManager.CallHistory2[1] = "00:00:00";
                            GUIDataManager.CallHistory2[3] = name;
                            GUIDataManager.CallHistory2[4] = ServiceManager.TerminalID;
                            GUIDataManager.CallHistory2[5] = number;
                            GUIDataManager.CallHistory2[6] = "-";
                            GUIDataManager.CallHistory2[7] = "3";
                            GUIDataManager.CallHistory2[8] = "0";
                            GUIDataManager.CallHistory2[9] = "LBL_8_3_REASON_NOT_SUPPORTED";
                            HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
                            return;
                        }

                        // These two refusals show a message only; no history record is saved for
                        // them.
                        if (ServiceManager.ValidMACAddress == false)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_START_CALL_NONSUPPORT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }

                        // A call to this terminal's own number is refused.
                        if (number == ServiceManager.TerminalID)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS_NAT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }
                    }
                    else
                    {
                        // With one '@' the host is taken after it, e.g. "user@host:port" gives
                        // Address[0] = "host". Without '@' the whole string is split on ':'.
                        string[] Destination = number.Split('@');
                        string[] Address = number.Split(':');

                        // More than one '@' is rejected, e.g. "a@b@c" splits into three parts.
                        if (Destination.Length > 2)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }
                        else if (Destination.Length == 2)
                        {
                            Address = Destination[1].Split(':');
                        }

                        // A destination host that is one of this machine's own addresses is
                        // refused.
                        if (InfoManager.CheckLocalIPAddress(Address[0]))
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }
                        else if (ComManager.CheckIPAddress(number) == 1 && ComManager.IsValidIPAddress(Address[0]) == false)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }
                    }

                    //Check Network Connection
                    if (!GUIDataManager.NetworkStatus)
                    {
                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_NETWORK_NOT_CONNECTED"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                        return;
                    }

                    //Check Ready Condition
                    if (GUIDataManager.CheckReadyCondition() == false)
                    {
                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_REQUEST_TIMEOUT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                        GUIDataManager.CallHistory2[1] = "00:00:00";
                        GUIDataManager.CallHistory2[3] = name;
                        GUIDataManager.CallHistory2[4] = ServiceManager.TerminalID;
                        GUIDataManager.CallHistory2[5] = number;
                        GUIDataManager.CallHistory2[6] = "-";
                        GUIDataManager.CallHistory2[7] = "3";
                        GUIDataManager.CallHistory2[8] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ? "0" : "1";
                        GUIDataManager.CallHistory2[9] = "LBL_8_3_REASON_CONNECTION_FAILURE";
                        HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
                        return;
                    }

                    // Name of the called party for the rest of the call flow.
                    GUIDataManager.Destination = name;

                    // Slots are filled after RefreshCallHistory2, so the record starts from the
                    // refreshed array; slot 8 holds "0" for Tsunagaru mode and "1" otherwise.
                    GUIDataManager.RefreshCallHistory2();

                    GUIDataManager.CallHistory2[0] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    GUIDataManager.CallHistory2[1] = "00:00:00";
                    GUIDataManager.CallHistory2[3] = name;
                    GUIDataManager.CallHistory2[4] = ServiceManager.TerminalID;
                    GUIDataManager.CallHistory2[5] = number;
                    // The rate of a real call is the current maximum rate setting, where refused
                    // calls store "-".
                    GUIDataManager.CallHistory2[6] = SettingManager.CurrentMaxRate;
                    GUIDataManager.CallHistory2[8] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ? "0" : "1";

                    // Only when the block succeeds does the call thread start; the button is then
                    // disabled so a second click cannot start a second thread.
                    if (ComManager.Sipctl_block_invite() == 0)
                    {
                        this.CreateThreadInitConference();
                        this.EnableCallButton(false);
                    }
                }
                catch (Exception ex)
                {
                    // Every exception here, including a missing address row, is reported as error
                    // 10200.
                    string methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
                    Forms.Common.GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                    Forms.Common.ErrorManager.ShowError(10200);
                }
            }
        }

        /// <summary>
        /// Selects the row of the given address ID; false when no row has it.
        /// </summary>
        private bool SelectItem(string itemID)
        {
            // The selection is cleared first, so a false result also leaves no row selected.
            m_listviewAddressBook.ItemList.ClearSelection();
            m_listviewAddressBook.SelectedItem = null;
            if (itemID == "")
            {
                return false;
            }
            // Starts at 1 to skip the "New" row, which can never be selected this way.
            for (int i = 1; i < m_listviewAddressBook.ItemList.Count; i++)
            {
                if (m_listviewAddressBook.ItemList[i].SubItemList[0].Name == itemID)
                {
                    m_listviewAddressBook.ItemList[i].Selected = true;
                    m_listviewAddressBook.SelectedItem = m_listviewAddressBook.ItemList[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Switches the call button between its normal and grayed-out images; callers decide when a
        /// call is allowed.
        /// </summary>
        public void EnableCallButton(bool status)
        {
            this.pictureBoxAddressBookCall.Enabled = status;
        }

        /// <summary>
        /// True whenever the list has a SelectedItem, whichever row it is.
        /// </summary>
        public bool ExistSelectedItem()
        {
            return (this.m_listviewAddressBook.SelectedItem == null) ? false : true;
        }
    }
}
