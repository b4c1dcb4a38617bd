/*
 * Drives the history and address-book screens of the running program through the HistoryHost
 * fixture, which every test in the class shares. The constructor fetches the four private forms by
 * field name, opens the dialer, empties both modes' tables and reloads both lists, so each test
 * starts with an empty history and book. Tests seed rows through the managers, open a tab with
 * Tab, act on rows and buttons, and answer confirmations with h.Answer. They then check both the
 * stored rows and the rows the lists show. Calls are expected to be refused at the closed licence
 * gate and recorded as failed.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Tsunagaru;
using Xunit;

namespace HDVC.Tests.HistoryAddressBook
{
    /// <summary>
    /// The history and address-book jobs from the header tabs, the detail screens and the menu, on
    /// the shipped configdata.db schema. The licence gate stays closed: calls end at its refusal.
    /// </summary>
    public sealed class HistoryAddressBookTests : IClassFixture<HistoryHost>
    {
        private readonly HistoryHost h;
        private readonly TsunagaruHistory history;
        private readonly TsunagaruAddressBook book;
        private readonly DisplayHistoryOperation detail;
        private readonly DisplayAddressBookAdd address;

        public HistoryAddressBookTests(HistoryHost host)
        {
            h = host;
            history = h.Field<TsunagaruHistory>("m_formHistory");
            book = h.Field<TsunagaruAddressBook>("m_formAddressBook");
            detail = h.Field<DisplayHistoryOperation>("m_formDisplayHistoryOperation");
            address = h.Field<DisplayAddressBookAdd>("m_formDisplayAddressBookAdd");
            // The header tabs are reached from the dialer, so the dialer is opened first.
            h.Call("pictureBoxTsunagaruDialer_MouseDown");
            h.Run(() =>
            {
                foreach (ComMode mode in new[] { ComMode.cmTsunagaruMode, ComMode.cmIPMode })
                {
                    HistoryManager.DeleteAllHistoryData(mode);
                    AddressBookManager.DeleteAllAddressBookData(mode);
                }
                // Reloading makes the lists drop rows left on screen by the previous test.
                history.ReloadHistoryListView();
                book.ReloadAddressBookListView();
            });
        }

        private void Save(params System.Collections.Generic.List<string>[] calls) => h.Run(() =>
        {
            foreach (var call in calls)
                HistoryManager.SaveHistoryData(call);
        });

        private void AddAddress(string name, string number) => h.Run(() =>
        {
            AddressBookManager.SaveAddressBookData(new System.Collections.Generic.List<string> { name, "", number, "1" });
            // The book list is reloaded so the new row is on screen before the tab opens.
            book.ReloadAddressBookListView();
        });

        private void Tab(string handler, Form screen)
        {
            h.Call(handler);
            // The handler only starts the switch, so the wait holds until the screen is visible
            // and names the handler if it times out.
            HistoryHost.Wait(() => h.Run(() => screen.Visible), handler);
        }

        /// <summary>
        /// Each detail value is the second sub-item of its row; the tests read the duration at 1,
        /// the name at 3, the address at 4 and the result text at 6.
        /// </summary>
        private string[] Details() => h.Run(() => HistoryHost.List(detail).ItemList.Cast<CustomControl.CustomItem>().Select(i => i.SubItemList[1].Text1).ToArray());

        /// <summary>
        /// The click is handed to h.Post, and any dialog it raises is then read with h.Answer.
        /// </summary>
        private void Click(Form form, string button) => h.Post(() => h.Find<Button>(form, button).PerformClick());

        private void Fill(string name, string kana, string number) => h.Run(() =>
        {
            h.Find<TextBox>(address, "textBoxName").Text = name;
            h.Find<TextBox>(address, "textBoxKana").Text = kana;
            h.Find<TextBox>(address, "textBoxNumber").Text = number;
        });

        /// <summary>
        /// Reads the stored names directly, independent of what the list view shows.
        /// </summary>
        private static string[] Names() => AddressBookManager.LoadAddressBookData().Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToArray();

        [Fact]
        public void HistoryListsCallsNewestFirstWithTheirResultAndARowOpensItsDetails()
        {
            Save(HistoryHost.Call("2024/01/05 09:03:07", "00:01:05", "Alice", "127.0.3.5", "0", "LBL_8_3_REASON_NORMAL"),
                 HistoryHost.Call("2024/01/05 10:00:00", "00:00:00", "", "127.0.3.6", "3", "LBL_8_3_REASON_CONNECTION_FAILURE"));
            Tab("pictureBoxTsunagaruHistory_MouseDown", history);
            // The unnamed call at 10:00 is newer, so it is listed first under its address; the
            // named call shows its name.
            Assert.Equal(new[] { "127.0.3.6", "Alice" }, h.Rows(history));
            // The first sub-item's image index follows the stored Result, 3 and 0.
            Assert.Equal(new[] { 3, 0 }, h.Run(() => HistoryHost.List(history).ItemList.Cast<CustomControl.CustomItem>().Select(i => i.SubItemList[0].ImageIndex).ToArray()));

            // Row 1 is Alice's call, and selecting it opens the details.
            h.Select(history, 1);
            Assert.True(h.Run(() => detail.Visible));
            string[] values = Details();
            Assert.Equal("00:01:05", values[1]);
            Assert.Equal("Alice", values[3]);
            Assert.Equal("127.0.3.5", values[4]);
            Assert.Equal(HistoryHost.Localized("LBL_8_3_REASON_NORMAL"), values[6]);
            // A call whose peer has a name has nothing to add to the address book.
            Assert.False(h.Run(() => h.Find<Button>(detail, "buttonAdd").Visible));
            // The unnamed call at row 0 offers Add.
            h.Select(history, 0);
            Assert.True(h.Run(() => h.Find<Button>(detail, "buttonAdd").Visible));
        }

        [Fact]
        public void DeleteOnTheDetailsRemovesThatCallAfterConfirmation()
        {
            Save(HistoryHost.Call("2024/01/05 09:03:07", "00:01:05", "Alice", "127.0.3.5", "0", "LBL_8_3_REASON_NORMAL"),
                 HistoryHost.Call("2024/01/05 10:00:00", "00:00:00", "", "127.0.3.6", "3", "LBL_8_3_REASON_CONNECTION_FAILURE"));
            Tab("pictureBoxTsunagaruHistory_MouseDown", history);
            // Row 0 is the newer, unnamed call, so Alice's call is the one that remains.
            h.Select(history, 0);
            Click(detail, "buttonDelete");
            // The confirmation is answered Yes, and the list is then polled because the removal
            // happens after the dialog.
            Assert.Equal(HistoryHost.Localized("MSG_popup_HIST_DELETE_CONFIRM"), h.Answer(DialogResult.Yes));
            HistoryHost.Wait(() => h.Rows(history).Length == 1, "the row to go");
            Assert.Equal(new[] { "Alice" }, h.Rows(history));
            Assert.Equal("127.0.3.5", HistoryManager.LoadHistoryData().Rows.Cast<DataRow>().Single()["Address"]);
            Assert.False(h.Run(() => detail.Visible));
        }

        [Fact]
        public void AddOnTheDetailsOpensTheAddressFormWithTheCalledAddress()
        {
            Save(HistoryHost.Call("2024/01/05 10:00:00", "00:00:00", "", "127.0.3.6", "3", "LBL_8_3_REASON_CONNECTION_FAILURE"));
            Tab("pictureBoxTsunagaruHistory_MouseDown", history);
            h.Select(history, 0);
            Click(detail, "buttonAdd");
            HistoryHost.Wait(() => h.Run(() => address.Visible), "the address form");
            // The form opens with the call's address filled in and the name empty.
            Assert.Equal("127.0.3.6", h.Run(() => h.Find<TextBox>(address, "textBoxNumber").Text));
            Assert.Equal("", h.Run(() => h.Find<TextBox>(address, "textBoxName").Text));

            // Saving it names the call in the history.
            h.Run(() => h.Find<TextBox>(address, "textBoxName").Text = "Dave");
            // Saving asks for confirmation and then reports success.
            Click(address, "buttonSave");
            Assert.Equal(HistoryHost.Localized("MSG_popup_ADDR_SAVE_CONFIRM"), h.Answer(DialogResult.Yes));
            Assert.Equal(HistoryHost.Localized("MSG_popup_SAVE_SUCCESS"), h.Answer());
            Assert.Equal(new[] { "Dave" }, Names());
            // The new book name also appears on the history row that had no name.
            Assert.Equal(new[] { "Dave" }, h.Rows(history));
        }

        [Fact]
        public void CallOnAHistoryRowIsRefusedAtTheLicenceGateAndRecorded()
        {
            Save(HistoryHost.Call("2024/01/05 10:00:00", "00:00:00", "", "127.0.3.6", "3", "LBL_8_3_REASON_CONNECTION_FAILURE"));
            Tab("pictureBoxTsunagaruHistory_MouseDown", history);
            h.Select(history, 0);
            // The call handler is posted because its refusal opens a message.
            h.Post(() => history.pictureBoxHistoryCall_Click(null, null));
            Assert.Equal(HistoryHost.Localized("MSG_COM_REQUEST_TIMEOUT"), h.Answer());
            HistoryHost.Wait(() => h.Rows(history).Length == 2, "the refused call in the list");
            // Rows[0] is the newest row, which is the refused call with Result 3 and the failure
            // reason.
            DataRow last = HistoryManager.LoadHistoryData().Rows[0];
            Assert.Equal("127.0.3.6", last["Address"]);
            Assert.Equal("3", last["Result"]);
            Assert.Equal("LBL_8_3_REASON_CONNECTION_FAILURE", last["HistoryMsg"]);
        }

        [Fact]
        public void BackOnTheDetailsReturnsToTheList()
        {
            Save(HistoryHost.Call("2024/01/05 10:00:00", "00:00:00", "", "127.0.3.6", "3", "LBL_8_3_REASON_CONNECTION_FAILURE"));
            Tab("pictureBoxTsunagaruHistory_MouseDown", history);
            h.Select(history, 0);
            // The buttons follow the bottom-right corner of the display area the screen fills.
            Assert.All(new[] { "buttonAdd", "buttonDelete", "buttonBack" },
                b => Assert.True(h.Run(() => detail.ClientRectangle.Contains(h.Find<Button>(detail, b).Bounds)), b));
            // After Back, the details close, the main status returns to the history and no row
            // stays selected.
            Click(detail, "buttonBack");
            HistoryHost.Wait(() => !h.Run(() => detail.Visible), "the details to close");
            Assert.Equal(GUIStatus.gsHistory, GUIDataManager.MainGUIStatus);
            Assert.False(h.Run(() => history.ExistSelectedItem()));
        }

        [Fact]
        public void MenuDeleteAllHistoryAsksFirst()
        {
            Save(HistoryHost.Call("2024/01/05 09:03:07", "00:01:05", "Alice", "127.0.3.5", "0", "LBL_8_3_REASON_NORMAL"),
                 HistoryHost.Call("2024/01/05 10:00:00", "00:00:00", "", "127.0.3.6", "3", "LBL_8_3_REASON_CONNECTION_FAILURE"));
            Tab("pictureBoxTsunagaruHistory_MouseDown", history);
            // The menu is reopened for each pass. The No pass must keep both rows, and only the
            // Yes pass empties the history.
            foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                h.Call("pictureBoxToolbarB9Menu_Click", null, null);
                h.Post(() => h.Call("HistoryMenuItemDeleteAll_Click", null, null));
                Assert.Equal(HistoryHost.Localized("MSG_M_CONF_CLEAR_ALL_HISOTRY"), h.Answer(answer));
                HistoryHost.Wait(() => HistoryManager.LoadHistoryData().Rows.Count == (answer == DialogResult.No ? 2 : 0), "the history after " + answer);
            }
            // An empty history still shows one row, holding the no-history text.
            HistoryHost.Wait(() => h.Rows(history).Length == 1, "the list to empty");
            Assert.Equal(new[] { HistoryHost.Localized("MSG_M_NO_HISTORY") }, h.Rows(history));
        }

        [Fact]
        public void NewAddressIsSavedFromTheAddressForm()
        {
            Tab("pictureBoxTsunagaruAddressBook_MouseDown", book);
            // Row 0 of the book is the new-address entry, shown as LBL_M_NEW, and it opens an
            // empty form.
            h.Select(book, 0);
            Assert.True(h.Run(() => address.Visible));
            Fill("O'Neil", "ONEIL", "user@127.0.3.7:5060");
            Click(address, "buttonSave");
            Assert.Equal(HistoryHost.Localized("MSG_popup_ADDR_SAVE_CONFIRM"), h.Answer(DialogResult.Yes));
            Assert.Equal(HistoryHost.Localized("MSG_popup_SAVE_SUCCESS"), h.Answer());
            DataRow row = AddressBookManager.LoadAddressBookData().Rows.Cast<DataRow>().Single();
            // The apostrophe is kept, and the mode column is stored as "1".
            Assert.Equal(new object[] { "O'Neil", "ONEIL", "user@127.0.3.7:5060", "1" }, new[] { row["Name"], row["KanaName"], row["ConnectNumber"], row["ComMode"] });
            // The list keeps the new-address row first, followed by the saved name.
            Assert.Equal(new[] { HistoryHost.Localized("LBL_M_NEW"), "O'Neil" }, h.Rows(book));
        }

        [Fact]
        public void AddressFormReportsAnEmptyNameOrAnAddressTheEngineRefusesAndSavesNothing()
        {
            Tab("pictureBoxTsunagaruAddressBook_MouseDown", book);
            h.Select(book, 0);
            // An empty name and then port 99999 each give their own message, and neither attempt
            // stores anything.
            Fill("", "", "127.0.3.7");
            Click(address, "buttonSave");
            Assert.Equal(HistoryHost.Localized("MSG_COM_NO_ADDR_SPECIFIED_ABOOK"), h.Answer());
            Fill("Eve", "", "host:99999");
            Click(address, "buttonSave");
            Assert.Equal(HistoryHost.Localized("MSG_COM_ADDRESS_FORMAT_MISMATCH"), h.Answer());
            Assert.Empty(Names());
        }

        [Fact]
        public void AnAddressOpensForEditingAndSavesTheChange()
        {
            AddAddress("Bob", "127.0.3.8");
            Tab("pictureBoxTsunagaruAddressBook_MouseDown", book);
            // Row 1 is the first stored address, since it comes after the new-address row.
            h.Select(book, 1);
            Assert.Equal("127.0.3.8", h.Run(() => h.Find<TextBox>(address, "textBoxNumber").Text));
            Fill("Bob O'Hara", "BOB", "127.0.3.8");
            Click(address, "buttonSave");
            Assert.Equal(HistoryHost.Localized("MSG_popup_ADDR_SAVE_CONFIRM"), h.Answer(DialogResult.Yes));
            // The success message is dismissed without checking its text.
            h.Answer();
            Assert.Equal(new[] { "Bob O'Hara" }, Names());
            Assert.Equal("Bob O'Hara", h.Rows(book)[1]);
        }

        [Fact]
        public void AnAddressIsDeletedAfterConfirmation()
        {
            AddAddress("Bob", "127.0.3.8");
            Tab("pictureBoxTsunagaruAddressBook_MouseDown", book);
            h.Select(book, 1);
            // Delete, answered Yes, removes the stored address and closes the form; the list then
            // holds only the new-address row.
            Click(address, "buttonDelete");
            Assert.Equal(HistoryHost.Localized("MSG_popup_ADDRESS_DELETE_CONFIRM"), h.Answer(DialogResult.Yes));
            HistoryHost.Wait(() => h.Rows(book).Length == 1, "the row to go");
            Assert.Empty(Names());
            Assert.False(h.Run(() => address.Visible));
        }

        [Fact]
        public void CallFromTheAddressBookIsRefusedAtTheLicenceGateAndRecordedWithTheName()
        {
            AddAddress("Bob", "127.0.3.8");
            Tab("pictureBoxTsunagaruAddressBook_MouseDown", book);
            h.Select(book, 1);
            // A call from the book is refused like one from the history, but its record carries
            // the book's name.
            h.Post(() => book.pictureBoxAddressBookCall_Click(null, null));
            Assert.Equal(HistoryHost.Localized("MSG_COM_REQUEST_TIMEOUT"), h.Answer());
            HistoryHost.Wait(() => HistoryManager.LoadHistoryData().Rows.Count == 1, "the refused call");
            DataRow call = HistoryManager.LoadHistoryData().Rows[0];
            Assert.Equal(new object[] { "Bob", "127.0.3.8", "3" }, new[] { call["SiteName"], call["Address"], call["Result"] });
        }

        [Fact]
        public void ExportedAddressBookImportsBackAndAMalformedFileIsRefused()
        {
            AddAddress("Bob", "127.0.3.8");
            AddAddress("Carol", "127.0.3.9");
            string file = Path.Combine(Path.GetTempPath(), "HDVCMW_AddressBook_IP_h7.xml");
            h.Run(() =>
            {
                // The export and import handlers read these private fields for the file path and
                // display name, so both are pointed at the temp file.
                typeof(Forms.MainHDVC).GetField("m_fileName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(h.Main, file);
                typeof(Forms.MainHDVC).GetField("m_fileNameDisplay", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(h.Main, "HDVCMW_AddressBook_IP_h7");
            });
            try
            {
                h.Call("ExportAddresssBook", null, null);
                // m_result holds the outcome of the export.
                Assert.True(h.Field<bool>("m_result"));
                // The book is emptied so the import must bring Bob and Carol back from the file.
                h.Run(() => AddressBookManager.DeleteAllAddressBookData(ComMode.cmIPMode));

                Assert.True((bool)h.Call("CheckFileImport"));
                h.Call("ImportAddresssBook", null, null);
                Assert.Equal(new[] { "Bob", "Carol" }, Names());

                File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<AddressBook><Entry>broken\n");
                // CheckFileImport is posted because the broken file raises a message. A false
                // m_result and the unchanged book show that nothing was imported.
                h.Post(() => h.Call("CheckFileImport"));
                Assert.Equal(HistoryHost.Localized("MSG_M_ADDRFILE_INCORRECT"), h.Answer());
                Assert.False(h.Field<bool>("m_result"));
                Assert.Equal(new[] { "Bob", "Carol" }, Names());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFullAddressBookTakesNoNewAddress()
        {
            // Builds 300 entries as one flat list of four values each; the addresses cycle through
            // .1 to .9 (i % 9 + 1), so several entries share an address.
            var entries = Enumerable.Range(0, 300).SelectMany(i => new[] { "N" + i, "", "127.0.3." + (i % 9 + 1), "1" }).ToList();
            h.Run(() => AddressBookManager.SaveAllAddressBookData(entries));
            Save(HistoryHost.Call("2024/01/05 10:00:00", "00:00:00", "", "127.0.3.6", "3", "LBL_8_3_REASON_CONNECTION_FAILURE"));
            h.Run(() => book.ReloadAddressBookListView());
            Tab("pictureBoxTsunagaruAddressBook_MouseDown", book);
            // With the book full, selecting the new-address row raises MSG_NO_MORE_ADDR instead of
            // opening the form, so the select is posted.
            h.Post(() => h.Select(book, 0));
            Assert.Equal(HistoryHost.Localized("MSG_NO_MORE_ADDR"), h.Answer());
            Assert.False(h.Run(() => address.Visible));

            Tab("pictureBoxTsunagaruHistory_MouseDown", history);
            h.Select(history, 0);
            // The details of the unnamed history call show Add disabled as well.
            Assert.False(h.Run(() => h.Find<Button>(detail, "buttonAdd").Enabled));
        }
    }
}
