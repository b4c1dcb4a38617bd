namespace HDVC.Forms.Tsunagaru
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;

    using HDVC.Business;
    using HDVC.Data;
    using HDVC.Forms.Common;

    /// <summary>
    /// Address screen: a new address (from the address book's "New" row or from a history entry)
    /// or a stored one to edit or delete. Name, kana and the number or address are kept in
    /// AddressBookManager's Old/New values while the screen is open.
    /// </summary>
    public partial class DisplayAddressBookAdd : Form
    {
        /// <summary>
        /// ID of the stored address being edited; empty while a new address is entered.
        /// </summary>
        private string m_itemID = string.Empty;

        private string previous_kana_value = string.Empty;

        public event UpdateHistoryItemEventHandler UpdateHistoryItemEvent;

        public event BackToMainAddressBookEventHandler BackToMainAddressBookEvent;

        public event UpdateAddressBookItemEventHandler UpdateAddressBookItemEvent;

        public event SortAddressBookModeEventHandler SortAddressItemEvent;

        public DisplayAddressBookAdd()
        {
            string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(method + " Info");

            this.InitializeComponent();
            this.LoadLocalizeString();
            this.SetupMainLayout();
        }

        private void SetupMainLayout()
        {
            this.tableLayoutPanelAddress.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            this.tableLayoutPanelAddress.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            this.tableLayoutPanelAddress.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            this.tableLayoutPanelAddress.ColumnStyles[1].Width = this.tableLayoutPanelAddress.Width - DesignInfo.FIRST_LABEL_WIDTH;
            for (int row = 0; row < this.tableLayoutPanelAddress.RowCount; row++)
            {
                this.tableLayoutPanelAddress.RowStyles[row].Height = DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;
            }
            this.tableLayoutPanelAddress.Height = (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE) * this.tableLayoutPanelAddress.RowCount;

            // The three buttons are laid out right to left from Back at the bottom-right corner.
            this.buttonSave.Size = this.buttonDelete.Size = this.buttonBack.Size = DesignInfo.BUTTON_SIZE;
            this.buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonBack.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonBack.Height);
            this.buttonDelete.Location = new Point(this.buttonBack.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - this.buttonDelete.Width, this.buttonBack.Top);
            this.buttonSave.Location = new Point(this.buttonDelete.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - this.buttonSave.Width, this.buttonBack.Top);
        }

        /// <summary>
        /// Load localized strings. The address label and the longest address follow the
        /// connection mode: a 7-digit terminal number in Tsunagaru mode, an IP address or URI in
        /// IP mode.
        /// </summary>
        public void LoadLocalizeString()
        {
            this.labelName.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_SITE_NAME");
            this.labelKana.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_KANA");
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                this.labelNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
                this.textBoxNumber.MaxLength = 7;
            }
            else
            {
                this.labelNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR");
                this.textBoxNumber.MaxLength = 189;
            }
            this.buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");
            this.buttonDelete.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_DELETE");
            this.buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");

            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Fills the screen. mode "Add" starts a new address whose number is the given one (empty
        /// from the address book, the called address from a history entry); "Edit" loads the
        /// stored address whose ID is given.
        /// </summary>
        public void SetAddressBookItem(string mode, string number)
        {
            try
            {
                string name = string.Empty;
                string kana = string.Empty;
                m_itemID = string.Empty;

                if (mode == "Edit")
                {
                    DataRow row = AddressBookManager.LoadAddressBookData(number);
                    if (row != null)
                    {
                        m_itemID = number;
                        name = row[DataAccess.AddressBookKeys[2]].ToString();
                        kana = row[DataAccess.AddressBookKeys[3]].ToString();
                        number = row[DataAccess.AddressBookKeys[4]].ToString();
                    }
                }

                AddressBookManager.OldName = AddressBookManager.NewName = name;
                AddressBookManager.OldKana = AddressBookManager.NewKana = kana;
                AddressBookManager.OldConnectNumber = AddressBookManager.NewConnectNumber = number;

                this.previous_kana_value = kana;
                this.textBoxName.Text = name;
                this.textBoxKana.Text = kana;
                this.textBoxNumber.Text = number;

                // Only a stored address can be deleted.
                this.buttonDelete.Visible = (m_itemID != string.Empty);
                this.ActiveControl = this.textBoxName;

                // The screen covers the display area, so the self view is hidden behind it.
                MainHDVC p = (MainHDVC)this.Parent.Parent.Parent;
                p.ShowSelfVideo(LayoutType.lsHide);
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(method + " Error message " + ex.Message);

                int errorID = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errorID = 10200;
                }
                ErrorManager.ShowError(errorID);
            }
        }

        /// <summary>
        /// Checks the entry; a refused entry is reported and focused. Name and address are
        /// required; in Tsunagaru mode the address is a 7-digit terminal number, in IP mode an
        /// address the call engine accepts.
        /// </summary>
        private bool CheckInput()
        {
            string messageID = string.Empty;
            Control focusControl = null;

            if (this.textBoxName.Text.Trim() == string.Empty)
            {
                messageID = "MSG_COM_NO_ADDR_SPECIFIED_ABOOK";
                focusControl = this.textBoxName;
            }
            else if (this.textBoxNumber.Text == string.Empty)
            {
                messageID = "MSG_COM_NO_ADDR_SPECIFIED_ABOOK";
                focusControl = this.textBoxNumber;
            }
            else if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                if (this.textBoxNumber.Text.Length != 7 || !GUIHelper.ValidationDigitString(this.textBoxNumber.Text))
                {
                    messageID = "MSG_popup_TERMINAL_ID_RE_INPUT";
                    focusControl = this.textBoxNumber;
                }
            }
            else if (!GUIHelper.ValidationUriForString(this.textBoxNumber.Text) ||
                     ComManager.VCC_CheckUri(this.textBoxNumber.Text) == 0 ||
                     ComManager.CheckIPAddress(this.textBoxNumber.Text) == 0)
            {
                messageID = "MSG_COM_ADDRESS_FORMAT_MISMATCH";
                focusControl = this.textBoxNumber;
            }

            if (messageID != string.Empty)
            {
                focusControl.Focus();
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(messageID), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// History entries show the address book name of their address, so every number whose
        /// addresses changed gets the first name still stored for it (or none).
        /// </summary>
        private void UpdateHistorySiteName(string number)
        {
            if (number != string.Empty)
            {
                HistoryManager.UpdateHistorySiteName(AddressBookManager.GetFirstAddressBookName(GUIDataManager.ConnectionMode, number), number);
            }
        }

        /// <summary>
        /// Saves the entry after a check and a confirmation. Returns true once it is stored.
        /// </summary>
        private bool SaveAddress()
        {
            if (!this.CheckInput())
            {
                return false;
            }

            if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_ADDR_SAVE_CONFIRM"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, 0, true, false, null) != DialogResult.Yes)
            {
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                List<string> addressBookData = new List<string>();
                addressBookData.Add(this.textBoxName.Text.Trim());
                addressBookData.Add(this.textBoxKana.Text);
                addressBookData.Add(this.textBoxNumber.Text);

                if (m_itemID == string.Empty)
                {
                    addressBookData.Add(Convert.ToInt32(GUIDataManager.ConnectionMode).ToString());
                    AddressBookManager.SaveAddressBookData(addressBookData);
                    m_itemID = AddressBookManager.GetAddressBookLastRowID();
                }
                else
                {
                    AddressBookManager.UpdateAddressBookData(m_itemID, addressBookData);
                }

                this.UpdateHistorySiteName(this.textBoxNumber.Text);
                if (AddressBookManager.OldConnectNumber != this.textBoxNumber.Text)
                {
                    this.UpdateHistorySiteName(AddressBookManager.OldConnectNumber);
                }

                AddressBookManager.OldName = AddressBookManager.NewName = this.textBoxName.Text.Trim();
                AddressBookManager.OldKana = AddressBookManager.NewKana = this.textBoxKana.Text;
                AddressBookManager.OldConnectNumber = AddressBookManager.NewConnectNumber = this.textBoxNumber.Text;
                this.textBoxName.Text = AddressBookManager.NewName;
                this.buttonDelete.Visible = true;

                if (this.UpdateHistoryItemEvent != null)
                {
                    this.UpdateHistoryItemEvent("Update");
                }

                // The saved address is the one the book reselects and returns to.
                GUIDataManager.AddressBookItemName = m_itemID;
                GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsDetailAddressBook;
                if (this.SortAddressItemEvent != null)
                {
                    this.SortAddressItemEvent();
                }
                Cursor.Current = Cursors.Default;

                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"), MessageBoxButtons.OK, MessageBoxIcon.Information, 0, true, false, null);
                return true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(method + " Error message " + ex.Message);

                if (ex is System.Data.SQLite.SQLiteException)
                {
                    ErrorManager.ShowError(10201);
                }
                else
                {
                    ErrorManager.ShowError(0);
                }
                return false;
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (GUIDataManager.ShowInfo == true)
            {
                return;
            }

            this.SaveAddress();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (GUIDataManager.ShowInfo == true)
            {
                return;
            }

            try
            {
                // Nothing changes unless the user answers Yes.
                if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_ADDRESS_DELETE_CONFIRM"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null) == DialogResult.Yes)
                {
                    this.Hide();

                    AddressBookManager.DeleteAddressBookData(m_itemID);
                    this.UpdateHistorySiteName(AddressBookManager.OldConnectNumber);

                    if (this.UpdateHistoryItemEvent != null)
                    {
                        this.UpdateHistoryItemEvent("Update");
                    }

                    // The book drops the row and closes this screen.
                    if (this.UpdateAddressBookItemEvent != null)
                    {
                        this.UpdateAddressBookItemEvent(m_itemID);
                    }
                    m_itemID = string.Empty;
                    GUIDataManager.AddressBookItemName = string.Empty;

                    MainHDVC p = (MainHDVC)this.Parent.Parent.Parent;
                    p.ShowSelfVideo(LayoutType.lsOnlySelf);

                    GUIDataManager.PrevDialStatus = GUIStatus.gsAddressBook;
                    GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsAddressBook;
                    GUIDataManager.MainGUIStatus = GUIStatus.gsAddressBook;
                }
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(method + " Error message " + ex.Message);

                if (ex is System.Data.SQLite.SQLiteException)
                {
                    ErrorManager.ShowError(10201);
                }
                else
                {
                    ErrorManager.ShowError(0);
                }
            }
        }

        /// <summary>
        /// Back returns to the address book. Unsaved changes are offered for saving first; when
        /// the save is refused or fails the screen stays.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (GUIDataManager.ShowInfo == true)
            {
                return;
            }

            if (AddressBookManager.NewName != AddressBookManager.OldName ||
                AddressBookManager.NewKana != AddressBookManager.OldKana ||
                AddressBookManager.NewConnectNumber != AddressBookManager.OldConnectNumber)
            {
                if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_CHANGES"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, 0, true, false, null) == DialogResult.Yes)
                {
                    if (!this.SaveAddress())
                    {
                        return;
                    }
                }
            }

            this.Hide();
            GUIDataManager.PrevDialStatus = GUIStatus.gsAddressBook;

            if (this.BackToMainAddressBookEvent != null)
            {
                this.BackToMainAddressBookEvent(0);
            }

            GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsAddressBook;
            GUIDataManager.MainGUIStatus = GUIStatus.gsAddressBook;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            AddressBookManager.NewName = this.textBoxName.Text;
        }

        /// <summary>
        /// The kana accepts what the address book import accepts (katakana, ASCII); any other
        /// entry is reverted to the last accepted text.
        /// </summary>
        private void textBoxKana_TextChanged(object sender, EventArgs e)
        {
            if (!GUIHelper.ValidationKatakanaForString(this.textBoxKana.Text))
            {
                this.textBoxKana.Text = this.previous_kana_value;
                this.textBoxKana.Select(this.previous_kana_value.Length, 0);
                return;
            }
            this.previous_kana_value = this.textBoxKana.Text;
            AddressBookManager.NewKana = this.textBoxKana.Text;
        }

        private void textBoxNumber_TextChanged(object sender, EventArgs e)
        {
            AddressBookManager.NewConnectNumber = this.textBoxNumber.Text;
        }

        /// <summary>
        /// Tsunagaru numbers take digits only; IP addresses and URIs take the URI characters.
        /// </summary>
        private void textBoxNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                GUIHelper.ValidationDigit(sender, e);
            }
            else
            {
                GUIHelper.ValidationUri(sender, e);
            }
        }

        private void DisplayAddressBookAdd_Resize(object sender, EventArgs e)
        {
            // The table is created in InitializeComponent, before this handler is attached.
            this.tableLayoutPanelAddress.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            this.tableLayoutPanelAddress.ColumnStyles[1].Width = this.tableLayoutPanelAddress.Width - DesignInfo.FIRST_LABEL_WIDTH;
        }
    }
}
