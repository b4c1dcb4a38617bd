/*
 * Fills a seven-row, two-column read-only list with the details of one communication history
 * record and offers buttons to add its address to the address book, delete the record, or go back.
 * The constructor builds the buttons, then the list, then lays them out; SetHistoryItem then loads
 * the record through HistoryManager and writes each value into column 1. Row indices 0 to 6 are
 * fixed and shared by LoadLocalizeString, SetHistoryItem and ClearText, so a new row means
 * changing all three. Results reach the hosting screens through three events and shared
 * GUIDataManager status fields. Every click handler does nothing while GUIDataManager.ShowInfo is
 * true.
 */
namespace HDVC.Forms.Tsunagaru 
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using System.Reflection;

    using HDVC.Business;
    using HDVC.CustomControl;
    using HDVC.Data;
    using HDVC.Forms.Common;

    /// <summary>
    /// Display History Screen
    /// </summary>
    public partial class DisplayHistoryOperation : Form
    {
        /// <summary>
        /// Max Address Item
        /// </summary>
        private const int MAX_ADDRESS_ITEM = 300;

        /// <summary>
        /// Enable Registration Item Flag
        /// </summary>
        private bool m_registerItem;

        /// <summary>
        /// Update History Item Event Handler
        /// </summary>
        private UpdateHistoryItemEventHandler m_updateHistoryItemEvent;

        /// <summary>
        /// Back To MainHistory Event Handler
        /// </summary>
        private BackToMainHistoryEventHandler m_backToMainHistoryEvent;

        /// <summary>
        /// Set Address Book Item Event Handler
        /// </summary>
        private SetAddressBookItemEventHandler m_setAddressBookItemEvent;

        /// <summary>
        /// History detail list
        /// </summary>
        private CustomListView m_listviewHistoryOperation;

        /// <summary>
        /// Item ID
        /// </summary>
        private string m_itemID = string.Empty;

        /// <summary>
        /// Initializes a new instance of the DisplayHistoryOperation class.
        /// </summary>
        public DisplayHistoryOperation()
        {
            /// Output log for method start
            string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            // Logs the fully qualified constructor name as Namespace/Type/Method; the same pattern
            // recurs in the handlers below.
            GUIEventLogger.Info(method + " Info");

            // InitializeComponent must run first, because SetupMainLayout sizes and places the
            // buttons it creates and reads the client size applied from resources.
            this.InitializeComponent();
            this.SetupMainLayout();
        }

        /// <summary>
        /// Add UpdateHistoryItemEvent Event
        /// </summary>
        public event UpdateHistoryItemEventHandler UpdateHistoryItemEvent
        {
            // Handlers are kept in private delegate fields so this class can test them for null
            // and invoke them directly.
            add
            {
                this.m_updateHistoryItemEvent += value;
            }

            remove
            {
                this.m_updateHistoryItemEvent -= value;
            }
        }

        /// <summary>
        /// Add BackToMainHistoryEvent Event
        /// </summary>
        public event BackToMainHistoryEventHandler BackToMainHistoryEvent
        {
            add
            {
                this.m_backToMainHistoryEvent += value;
            }

            remove
            {
                this.m_backToMainHistoryEvent -= value;
            }
        }

        /// <summary>
        /// Add SetAddressBookItemEvent Event
        /// </summary>
        public event SetAddressBookItemEventHandler SetAddressBookItemEvent
        {
            add
            {
                this.m_setAddressBookItemEvent += value;
            }

            remove
            {
                this.m_setAddressBookItemEvent -= value;
            }
        }

        /// <summary>
        /// SetupMainLayout
        /// </summary>
        private void SetupMainLayout()
        {
            /// Set up listView layout
            this.SetupListViewLayout();
            // Anchoring left and right lets the list stretch with the form width; its height stays
            // fixed at seven rows.
            this.m_listviewHistoryOperation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Add and Delete are made this many pixels wider than the standard button size, while
            // Back keeps the standard size.
            int width = 30;
            this.buttonAdd.Size = this.buttonDelete.Size = new Size(DesignInfo.BUTTON_SIZE.Width + width, DesignInfo.BUTTON_SIZE.Height);
            this.buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back sits in the bottom-right corner, inset by the padding constants; the other two
            // buttons are lined up leftward from it on the same top edge.
            this.buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonBack.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonBack.Height);
            // Each button's left edge is the left edge of the one to its right, minus the gap and
            // its own width, so this order of assignments matters.
            this.buttonDelete.Location = new Point(this.buttonBack.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - this.buttonDelete.Width, this.buttonBack.Top);
            this.buttonAdd.Location = new Point(this.buttonDelete.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - this.buttonAdd.Width, this.buttonBack.Top);
        }

        /// <summary>
        /// SetupButton
        /// </summary>
        private void SetupButtons()
        {
            // Add is shown only when the record has no peer name (m_registerItem false), which
            // SetHistoryItem decides.
            if (this.m_registerItem == false)
            {
                this.buttonAdd.Visible = true;
            }
            else
            {
                this.buttonAdd.Visible = false;
            }
        }

        /// <summary>
        /// Load localized strings for buttons and list labels.
        /// </summary>
        public void LoadLocalizeString()
        {
            // Public so the texts can be refreshed after a language change; it needs the list
            // items to exist, which SetupListViewLayout ensures before calling it.
            this.buttonAdd.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_ADD_CONTACT_LIST");
            this.buttonDelete.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_CLEAR_HISTORY");
            this.buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");

            // Column 0 of each row holds its label; column 1 is filled by SetHistoryItem.
            this.m_listviewHistoryOperation.ItemList[0].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_COM_DATE_TIME");
            this.m_listviewHistoryOperation.ItemList[1].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_COM_COMM_TIME");
            this.m_listviewHistoryOperation.ItemList[2].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_8_3_DEV_NAME");
            this.m_listviewHistoryOperation.ItemList[3].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_COM_DEST");

            // In Tsunagaru mode row 4 takes a different address label, matching the dashed address
            // format SetHistoryItem uses in that mode.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                this.m_listviewHistoryOperation.ItemList[4].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            }
            else
            {
                this.m_listviewHistoryOperation.ItemList[4].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR");
            }

            this.m_listviewHistoryOperation.ItemList[5].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_COM_RATE");
            this.m_listviewHistoryOperation.ItemList[6].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_COM_HIST_RESULTS");

            // Fonts are applied after all texts are set, so the whole form, list included, gets
            // them in one pass.
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Set history data list to dialog.
        /// </summary>
        /// <param name="itemID">Item ID</param>
        public void SetHistoryItem(string itemID)
        {
            // Any exception in loading or formatting, such as a bad date, duration or bit rate, is
            // logged and shown as an error instead of propagating.
            try
            {
                // Load history data.
                DataTable dataTable = HistoryManager.LoadHistoryData(itemID);

                // With no rows, the fields and m_itemID keep what they held before and only the
                // address book limit check below runs.
                if (dataTable.Rows.Count > 0)
                {
                    DataRow dr = dataTable.Rows[0];

                    string history = string.Empty;

                    // The type column adds a direction suffix to the date: "0" or "1" gives the
                    // receive label, any other non-empty value gives the send label, and an empty
                    // value adds nothing.
                    if (dr[DataAccess.HistoryKeys[8]].ToString() != string.Empty)
                    {
                        if (dr[DataAccess.HistoryKeys[8]].ToString() == "0" || dr[DataAccess.HistoryKeys[8]].ToString() == "1")
                        {
                            history = GUIDataManager.LocalizeManager.GetString("LBL_8_3_TYPE_RECV");
                        }
                        else
                        {
                            history = GUIDataManager.LocalizeManager.GetString("LBL_8_3_TYPE_SEND");
                        }
                    }

                    // The stored timestamp must match the fixed invariant pattern exactly or
                    // ParseExact throws; it is then reformatted with the user's date and hour
                    // formats and upper-cased.
                    string format = GUIDataManager.DateFormat + " " + GUIDataManager.HourFormat;

                    DateTime dt = DateTime.ParseExact(dr[DataAccess.HistoryKeys[1]].ToString(), "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                    this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1 = dt.ToString(format).ToUpper() + " " + history;

                    // For zh-CN and ja-JP, the culture's morning and afternoon markers that
                    // formatting may produce are replaced by AM and PM.
                    if (SettingManager.CurrentCulture == "zh-CN")
                    {
                        this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1 = this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1.Replace("下午", "PM");
                        this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1 = this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1.Replace("上午", "AM");
                    }
                    else if (SettingManager.CurrentCulture == "ja-JP")
                    {
                        this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1 = this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1.Replace("午後", "PM");
                        this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1 = this.m_listviewHistoryOperation.ItemList[0].SubItemList[1].Text1.Replace("午前", "AM");
                    }

                    // Communication duration
                    this.m_listviewHistoryOperation.ItemList[1].SubItemList[1].Text1 = dr[DataAccess.HistoryKeys[2]].ToString();
                    
                    // In case of "--:--:--", it's sure no communication is valid.
                    // In case of "*99:59:59", the time is invalid.
                    if (dr[DataAccess.HistoryKeys[2]].ToString() != "--:--:--" && dr[DataAccess.HistoryKeys[2]].ToString() != "*99:59:59")
                    {
                        // Duration is expected as hours:minutes:seconds; an hour of 100 or more is
                        // shown as the overflow marker, so "123:04:05" becomes "*99:59:59" while
                        // "12:04:05" is shown as stored.
                        string[] parsedTime = dr[DataAccess.HistoryKeys[2]].ToString().Split(new char[] { ':' });

                        // Values without exactly three parts, or with an empty hour part, are
                        // shown unchanged.
                        if (parsedTime[0].Length > 0 && parsedTime.Length == 3)
                        {
                            // Hour is invalid
                            if (Convert.ToInt32(parsedTime[0]) >= 100)
                            {
                                this.m_listviewHistoryOperation.ItemList[1].SubItemList[1].Text1 = "*99:59:59";
                            }
                        }
                    }

                    // Local media number
                    this.m_listviewHistoryOperation.ItemList[2].SubItemList[1].Text1 = dr[DataAccess.HistoryKeys[3]].ToString();

                    // Peer.
                    if (dr[DataAccess.HistoryKeys[4]].ToString() == string.Empty)
                    {
                        // No peer name means the address can still be registered, so the Add
                        // button will be shown; a known peer hides it.
                        this.m_registerItem = false;

                        // If there is no peer, display the address
                        this.m_listviewHistoryOperation.ItemList[3].SubItemList[1].Text1 = dr[DataAccess.HistoryKeys[6]].ToString();
                    }
                    else
                    {
                        this.m_registerItem = true;
                        this.m_listviewHistoryOperation.ItemList[3].SubItemList[1].Text1 = dr[DataAccess.HistoryKeys[4]].ToString();
                    }

                    // Dest
                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                    {
                        // If ISDN has no Peer, indicate specific marks.
                        if (dr[DataAccess.HistoryKeys[4]].ToString() == string.Empty)
                        {
                            // Insert at index 3 puts a dash after the third character, e.g.
                            // "0312345678" becomes "031-2345678"; a value shorter than three
                            // characters makes Insert throw, which the catch below reports as
                            // error 0.
                            this.m_listviewHistoryOperation.ItemList[3].SubItemList[1].Text1 = this.m_listviewHistoryOperation.ItemList[3].SubItemList[1].Text1.Insert(3, "-");
                        }

                        // Destination address
                        if (dr[DataAccess.HistoryKeys[6]].ToString() != string.Empty)
                        {
                            // When the address is empty in Tsunagaru mode, row 4 is left
                            // unchanged.
                            this.m_listviewHistoryOperation.ItemList[4].SubItemList[1].Text1 = dr[DataAccess.HistoryKeys[6]].ToString().Insert(3, "-");
                        }
                    }
                    else
                    {
                        // Destination address
                        this.m_listviewHistoryOperation.ItemList[4].SubItemList[1].Text1 = dr[DataAccess.HistoryKeys[6]].ToString();
                    }

                    // Bit rate.
                    string bitRate = dr[DataAccess.HistoryKeys[7]].ToString();

                    // "-" marks a missing rate and is shown as is; otherwise the value must parse
                    // as a number in the current culture or the catch below handles it.
                    if (bitRate != "-")
                    {
                        double speed = Convert.ToDouble(bitRate);

                        // Values above 10 are taken as kbps and the rest as Mbps: "384" becomes
                        // "384 kbps", "1.5" becomes "1.5 Mbps", and exactly "10" becomes "10
                        // Mbps".
                        if (speed > 10)
                        {
                            bitRate += " kbps";
                        }
                        else
                        {
                            bitRate += " Mbps";
                        }
                    }

                    // The result column holds a localization key, so the shown text comes from
                    // LocalizeManager.
                    this.m_listviewHistoryOperation.ItemList[5].SubItemList[1].Text1 = bitRate;

                    // Connection result.
                    this.m_listviewHistoryOperation.ItemList[6].SubItemList[1].Text1 = GUIDataManager.LocalizeManager.GetString(dr[DataAccess.HistoryKeys[10]].ToString());

                    // The ID is stored only after a row loaded; the Delete handler later uses it.
                    this.m_itemID = itemID;
                    // SetupButtons runs after m_registerItem was set above for this record.
                    this.SetupButtons();

                    // No more add 300+ 1 records
                    if(AddressBookManager.GetAddressBookItemCount(GUIDataManager.ConnectionMode) >= MAX_ADDRESS_ITEM)
                    {
                        this.buttonAdd.Enabled = false;
                    }
                    else
                    {
                        this.buttonAdd.Enabled = true;
                    }
                }

                // Add is disabled once the address book for the current connection mode holds
                // MAX_ADDRESS_ITEM entries: at 300 it is disabled, at 299 enabled.
                if (AddressBookManager.GetAddressBookItemCount(GUIDataManager.ConnectionMode) >= MAX_ADDRESS_ITEM)
                {
                    this.buttonAdd.Enabled = false;
                }
                else
                {
                    this.buttonAdd.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                /// Output log for method Exception
                string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(method + " Error message " + ex.Message);

                // Error 0 is the generic code; SQLite failures during load map to 10200.
                int errorID = 0;

                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errorID = 10200;
                }

                ErrorManager.ShowError(errorID);
            }
        }

        /// <summary>
        /// buttonHistory_Delete_Click is called when 'Delte button' is clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void buttonHistory_Delete_Click(object sender, System.EventArgs e)
        {
            // While an info display is up, the click is ignored.
            if (GUIDataManager.ShowInfo == true)
            {
                return;
            }

            /// Output log for method start
            string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(method + " Info");

            try
            {
                // Nothing is deleted unless the user answers Yes to the localized confirmation.
                if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_HIST_DELETE_CONFIRM"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null) == DialogResult.Yes)
                {
                    // The form hides before the delete, so a database failure is reported while it
                    // is already hidden.
                    GUIDataManager.PrevDialStatus = GUIStatus.gsHistory;
                    this.Hide();

                    /// Delete history.
                    HistoryManager.DeleteHistoryData(this.m_itemID);
                    
                    // The update event fires after the deletion, so a handler that reloads the
                    // history no longer finds the record; the deleted ID is passed along.
                    if (this.m_updateHistoryItemEvent != null)
                    {
                        this.m_updateHistoryItemEvent(this.m_itemID);
                    }

                    // The form must be nested exactly three parents below MainHDVC; otherwise the
                    // cast or a null Parent throws and the catch shows error 0.
                    MainHDVC p = (MainHDVC)this.Parent.Parent.Parent;
                    p.ShowSelfVideo(LayoutType.lsOnlySelf);
                    GUIDataManager.VideoSource = string.Empty;

                    // Both status fields are set back to the history screen after the self-video
                    // layout is restored.
                    GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsHistory;
                    GUIDataManager.MainGUIStatus = GUIStatus.gsHistory;
                }
            }
            catch (Exception ex)
            {
                /// Output log for method Exception
                method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(method + " Error message " + ex.Message);

                // SQLite failures in deletion map to 10201, all others to the generic 0.
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    ErrorManager.ShowError(10201);
                }
                else
                {
                    ErrorManager.ShowError(0);
                }
            }

            /// Output log for method end
            method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            // The end log runs whether the user confirmed, declined or the delete failed.
            GUIEventLogger.Info(method + " Info");
        }

        /// <summary>
        /// ClearText
        /// </summary>
        private void ClearText()
        {
            // Only column 1 is emptied, so the row labels stay.
            foreach (CustomItem item in this.m_listviewHistoryOperation.ItemList)
            {
                item.SubItemList[1].Text1 = string.Empty;
            }
        }

        /// <summary>
        /// buttonHistoryAdd_Click is called when 'Add button' is clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void buttonHistoryAdd_Click(object sender, System.EventArgs e)
        {
            // Like the other handlers, the click is ignored while an info display is up.
            if (GUIDataManager.ShowInfo == true)
            {
                return;
            }

            // The wait cursor is reset both in the catch and at the end, so it is restored on
            // failure and success alike.
            Cursor.Current = Cursors.WaitCursor;

            /// Output log for method start
            string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(method + " Info");

            try
            {
                // Nothing happens without a SetAddressBookItemEvent subscriber, because the screen
                // cannot be filled without one.
                if (this.m_setAddressBookItemEvent != null)
                {
                    // The main status switches to the address book before the add screen is shown.
                    GUIDataManager.MainGUIStatus = GUIStatus.gsAddressBook;

                    /// Show address book registration screen.
                    MainHDVC p = (MainHDVC)this.Parent.Parent.Parent;
                    // The address book add screen is shown on MainHDVC, found three parents up,
                    // before it is filled.
                    p.ShowAddressBookAdd(DisplayMode.dmShowNormal);

                    /// Regist settings forcedly
                    p.ForceSelectAddressBook();

                    /// Set necessary information to address book screen's fields.
                    this.m_setAddressBookItemEvent("Add", this.m_listviewHistoryOperation.ItemList[4].SubItemList[1].Text1.Replace("-", string.Empty));
                    // Status fields are set only after the address book screen is shown and
                    // filled.
                    GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsDetailAddressBook;
                    GUIDataManager.PrevDialStatus = GUIStatus.gsDetailAddressBook;
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the error dialog is shown.
                Cursor.Current = Cursors.Default;

                /// Output log for method Exception
                method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(method + " Error message " + ex.Message);

                // SQLite failures map to 10201, others to 0, the same codes as Delete.
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    ErrorManager.ShowError(10201);
                }
                else
                {
                    ErrorManager.ShowError(0);
                }
            }

            // The end log also runs after a caught error or when no subscriber exists.
            method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(method + " Info");

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// buttonBack_Click is called when 'Back button' is clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            if (GUIDataManager.ShowInfo == true)
            {
                return;
            }

            /// Output log for method start
            string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(method + " Info");

            // The form hides before the back event, so the history screen is shown with this
            // detail view already gone.
            this.Hide();
            GUIDataManager.PrevDialStatus = GUIStatus.gsHistory;

            // The back event fires only when a handler is subscribed; the status fields below are
            // set either way.
            if (this.m_backToMainHistoryEvent != null)
            {
                this.m_backToMainHistoryEvent();
            }

            GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsHistory;
            GUIDataManager.MainGUIStatus = GUIStatus.gsHistory;
        }

        /// <summary>
        /// DisplayHistoryOperation_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void DisplayHistoryOperation_Load(object sender, EventArgs e)
        {
            /// Forcedly change dialog to an activity window to avoid the control for the local area
            this.Focus();

            /// Forcedly set initial focus to "BACK" button to avoid editing history data
            this.ActiveControl = this.buttonBack;
        }

        /// <summary>
        /// buttonAdd_PreviewKeyDown
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">PreviewKeyDownEventArgs</param>
        private void buttonAdd_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // While an info display is up, these navigation and activation keys are marked as
            // input keys, so they go to the button's own key handling instead of moving focus
            // between controls.
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Space:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    if (GUIDataManager.ShowInfo == true)
                    {
                        e.IsInputKey = true;
                    }

                    break;
                // The paging keys keep default processing.
                case Keys.PageUp:
                    break;
                case Keys.PageDown:
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
            }
        }

        /// <summary>
        /// buttonDelete_PreviewKeyDown
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">PreviewKeyDownEventArgs</param>
        private void buttonDelete_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Same handling as the Add button: while ShowInfo is true these keys become input keys
            // so focus does not move.
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Space:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    if (GUIDataManager.ShowInfo == true)
                    {
                        e.IsInputKey = true;
                    }

                    break;
                // The paging keys keep default processing.
                case Keys.PageUp:
                    break;
                case Keys.PageDown:
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
            }
        }

        /// <summary>
        /// buttonBack_PreviewKeyDown
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">PreviewKeyDownEventArgs</param>
        private void buttonBack_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Same handling for Back, which holds the initial focus from the Load handler.
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Space:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    if (GUIDataManager.ShowInfo == true)
                    {
                        e.IsInputKey = true;
                    }

                    break;
                // The paging keys keep default processing.
                case Keys.PageUp:
                    break;
                case Keys.PageDown:
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
            }
        }

        /// <summary>
        /// SetupListViewLayout.
        /// </summary>
        private void SetupListViewLayout()
        {
            // The list is built in code, not by the designer, so the Resize handler must test it
            // for null.
            this.m_listviewHistoryOperation = new CustomListView();

            ////Create columun list
            CustomColumn column0 = new CustomColumn();
            column0.TextAlignment = ContentAlignment.MiddleLeft;
            column0.TextIndent = DesignInfo.LISTVIEW_TEXT_INDENT;
            column0.Width = DesignInfo.LISTVIEW_FIRST_COL_WIDTH;

            CustomColumn column1 = new CustomColumn();
            column1.TextAlignment = ContentAlignment.MiddleLeft;
            column1.TextIndent = DesignInfo.LISTVIEW_TEXT_INDENT;
            // Column 1 takes the width left after both paddings, column 0 and three grid lines
            // (left edge, divider, right edge); e.g. a 800 px client, 10 px padding, 200 px first
            // column and 1 px grid give 800 - 20 - 200 - 3 = 577.
            column1.Width = this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2) - DesignInfo.LISTVIEW_FIRST_COL_WIDTH - (DesignInfo.LISTVIEW_GRID_SIZE * 3);

            this.m_listviewHistoryOperation.ColumnList.AddRange(new CustomColumn[] { column0, column1 });

            ////Create history listview item list
            for (int i = 0; i < 7; i++)
            {
                // Exactly seven rows are created, one per detail shown, and every later access
                // uses indices 0 to 6.
                CustomItem item = new CustomItem();

                // Each row holds two single-line cells: the label cell with its own background,
                // and the value cell.
                CustomSubItem itemDetail = new CustomSubItem(TextCellStyle.tcsSingLine);

                CustomSubItem itemValue = new CustomSubItem(TextCellStyle.tcsSingLine);
                itemDetail.BackColor = DesignInfo.LISTVIEW_BACK_COLOR;

                itemDetail.Text1 = string.Empty;
                itemValue.Text1 = string.Empty;

                item.SubItemList.AddRange(new CustomSubItem[] { itemDetail, itemValue });

                this.m_listviewHistoryOperation.ItemList.Add(item);
            }

            // Labels can only be written after the items exist, so localization runs here and not
            // earlier.
            this.LoadLocalizeString();

            /// Set listview properties
            this.m_listviewHistoryOperation.AllowColumnResize = false;
            this.m_listviewHistoryOperation.BackColor = Color.Black;
            this.m_listviewHistoryOperation.GridLineSize = DesignInfo.LISTVIEW_GRID_SIZE;
            this.m_listviewHistoryOperation.GridColor = DesignInfo.LISTVIEW_GRID_COLOR;
            this.m_listviewHistoryOperation.ItemHeight = DesignInfo.LISTVIEW_ROW_HEIGHT;
            // View mode keeps the list display-only.
            this.m_listviewHistoryOperation.Mode = ListViewMode.lvmView;
            this.m_listviewHistoryOperation.Name = "m_listviewHistoryOperation";
            this.m_listviewHistoryOperation.ForeColor = DesignInfo.LISTVIEW_TEXT_COLOR;
            this.m_listviewHistoryOperation.Location = new Point(DesignInfo.FORM_HOR_PADING, DesignInfo.FORM_VER_PADING);
            // Height fits seven rows plus eight grid lines; e.g. 40 px rows and 1 px grid give 7 *
            // 40 + 8 = 288.
            this.m_listviewHistoryOperation.Size = new Size(this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2), (DesignInfo.LISTVIEW_ROW_HEIGHT * 7) + (DesignInfo.LISTVIEW_GRID_SIZE * 8));
            this.m_listviewHistoryOperation.Text = "m_listviewHistoryOperation";
            this.Controls.Add(this.m_listviewHistoryOperation);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// HistoryOperation_Resize.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void HistoryOperation_Resize(object sender, EventArgs e)
        {
            // Resize can fire before SetupListViewLayout has created the list, so it is skipped
            // until then.
            if (this.m_listviewHistoryOperation != null)
            {
                // The same formulas as SetupListViewLayout keep the list and its value column
                // matched to the new client width.
                this.m_listviewHistoryOperation.Size = new Size(this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2), (DesignInfo.LISTVIEW_ROW_HEIGHT * 7) + (DesignInfo.LISTVIEW_GRID_SIZE * 8));
                this.m_listviewHistoryOperation.ColumnList[1].Width = this.ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2) - DesignInfo.LISTVIEW_FIRST_COL_WIDTH - (DesignInfo.LISTVIEW_GRID_SIZE * 3);
            }
        }
    }
}
