/*
 * Calls HistoryManager and AddressBookManager directly, with no form, to pin down import checks,
 * limits, ordering, per-mode separation and quote handling in the stored data. Field initializers
 * capture configdata.db, the static handlers, the connection mode and the culture. The constructor
 * then empties both modes' tables and sets IP mode and en-US, and Dispose writes everything back.
 * File_ builds the table an import reads, while Add and Column shorten saving and reading rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using HDVC.Business;
using HDVC.Forms.Common;
using Xunit;

namespace HDVC.Tests.HistoryAddressBook
{
    /// <summary>
    /// The rules under the history and the address book, through HistoryManager and
    /// AddressBookManager on the shipped schema. configdata.db, the connection mode, the culture
    /// and the managers' static handlers are put back afterwards.
    /// </summary>
    public sealed class HistoryAddressBookRulesTests : IDisposable
    {
        private static readonly string Db = Path.Combine(HistoryHost.Dir, "configdata.db");
        /// <summary>
        /// Field initializers run before the constructor body, so these bytes are the database as
        /// found, before any rows are deleted.
        /// </summary>
        private readonly byte[] saved = File.ReadAllBytes(Db);
        private readonly Dictionary<FieldInfo, object> handlers = HistoryHost.StaticHandlers();
        private readonly ComMode mode = GUIDataManager.ConnectionMode;
        private readonly string culture = GUIDataManager.CurrentCulture;

        public HistoryAddressBookRulesTests()
        {
            foreach (ComMode m in new[] { ComMode.cmTsunagaruMode, ComMode.cmIPMode })
            {
                HistoryManager.DeleteAllHistoryData(m);
                AddressBookManager.DeleteAllAddressBookData(m);
            }
            // Every test starts in IP mode and en-US, so loads are filtered and sorted the same
            // way unless a test changes them.
            GUIDataManager.ConnectionMode = ComMode.cmIPMode;
            GUIDataManager.CurrentCulture = "en-US";
        }

        public void Dispose()
        {
            File.WriteAllBytes(Db, saved);
            HistoryHost.Restore(handlers);
            GUIDataManager.ConnectionMode = mode;
            GUIDataManager.CurrentCulture = culture;
        }

        /// <summary>An address-book file's table: ID, DateTime, Name, KanaName, ConnectNumber, ComMode.</summary>
        private static DataTable File_(params string[][] rows)
        {
            DataTable t = new DataTable("Result");
            foreach (string c in new[] { "ID", "DateTime", "Name", "KanaName", "ConnectNumber", "ComMode" })
                t.Columns.Add(c);
            foreach (string[] r in rows)
                t.Rows.Add(new object[] { "1", "2024/01/05 09:03:07" }.Concat(r).ToArray());
            return t;
        }

        private static string[] Entry(string name, string kana, string number, string mode) => new[] { name, kana, number, mode };

        /// <summary>
        /// These tests pair mode "1" with cmIPMode and "0" with cmTsunagaruMode; a "1" row is
        /// refused in Tsunagaru mode.
        /// </summary>
        private static void Add(string name, string kana, string number, string mode = "1") =>
            AddressBookManager.SaveAddressBookData(Entry(name, kana, number, mode).ToList());

        private static string[] Column(DataTable t, string column) => t.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();

        [Fact]
        public void ImportCheckTakesOnlyRowsTheConnectionModeCanCall()
        {
            Assert.True(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(Entry("Bob", "BOB", "user@127.0.3.8:5060", "1"))));
            // An empty table passes the check.
            Assert.True(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_()));
            // Each failing IP row differs from the passing one in one way: mode "0", port 99999,
            // an empty name, a 25-character name, or a line break in the name.
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(Entry("Bob", "", "127.0.3.8", "0"))));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(Entry("Bob", "", "host:99999", "1"))));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(Entry("", "", "127.0.3.8", "1"))));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(Entry(new string('x', 25), "", "127.0.3.8", "1"))));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(Entry("Bob\nB", "", "127.0.3.8", "1"))));

            // In Tsunagaru mode, seven digits pass, while six digits, a letter or a mode "1" row
            // fail.
            Assert.True(AddressBookManager.CheckAddressBookData(ComMode.cmTsunagaruMode, File_(Entry("Bob", "", "1234567", "0"))));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmTsunagaruMode, File_(Entry("Bob", "", "123456", "0"))));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmTsunagaruMode, File_(Entry("Bob", "", "12a4567", "0"))));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmTsunagaruMode, File_(Entry("Bob", "", "1234567", "1"))));
        }

        [Fact]
        public void ImportCheckTakesAtMostThreeHundredAddresses()
        {
            string[][] rows = Enumerable.Range(0, 301).Select(i => Entry("N" + i, "", "127.0.3.8", "1")).ToArray();
            // 300 rows pass, and adding the 301st makes the check reject the whole table.
            Assert.True(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(rows.Take(300).ToArray())));
            Assert.False(AddressBookManager.CheckAddressBookData(ComMode.cmIPMode, File_(rows)));
        }

        [Fact]
        public void ImportFileThatIsNotAnAddressBookIsRefusedWithItsCode()
        {
            string file = Path.GetTempFileName();
            try
            {
                // One text is broken XML, and the other is well formed but declares an entity in a
                // DTD. Both must raise HDVCException with FAULT_ADDRESSBOOK_FILE.
                foreach (string text in new[] { "<AddressBook><Entry>broken", "<!DOCTYPE DataTable [<!ENTITY e \"x\">]><DataTable>&e;</DataTable>" })
                {
                    File.WriteAllText(file, text);
                    HDVCException e = Assert.Throws<HDVCException>(() => AddressBookManager.CheckImportFile(file));
                    Assert.Equal(ErrorCodes.FAULT_ADDRESSBOOK_FILE, e.ErrorCode);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportAddsTheRowsAndNamesTheHistoryAfterTheFirstRowOfEachAddress()
        {
            // Trace: the .9 call has no book entry after the import, so "Gone" is cleared. The .8
            // call takes "Bob", the first imported row for that address, in place of "Old". Newest
            // first, the history reads "" then "Bob". The tab in "Bob\tby" is removed, so the
            // second name is "Bobby".
            HistoryManager.SaveHistoryData(HistoryHost.Call("2024/01/05 09:03:07", "00:01:05", "Old", "127.0.3.8", "2", "LBL_8_3_REASON_NORMAL"));
            HistoryManager.SaveHistoryData(HistoryHost.Call("2024/01/05 09:04:07", "00:01:05", "Gone", "127.0.3.9", "2", "LBL_8_3_REASON_NORMAL"));
            Assert.True(AddressBookManager.ImportAddressBook(File_(Entry("Bob", "", "127.0.3.8", "1"), Entry("Bob\tby", "", "127.0.3.8", "1"))));
            Assert.Equal(new[] { "Bob", "Bobby" }, Column(AddressBookManager.LoadAddressBookData(), "Name"));
            Assert.Equal(new[] { "", "Bob" }, Column(HistoryManager.LoadHistoryData(), "SiteName"));
        }

        [Fact]
        public void AddressBookIsSortedByNameAndInJapaneseReadingsComeFirst()
        {
            // Under en-US the rows sort by Name alone. Under the Japanese culture, rows with a
            // reading come first in reading order (ア before イ, so Zed then Bob), followed by Abe
            // and Amy by name.
            Add("Zed", "ア", "127.0.3.1");
            Add("Amy", "", "127.0.3.2");
            Add("Bob", "イ", "127.0.3.3");
            Add("Abe", "", "127.0.3.4");
            Assert.Equal(new[] { "Abe", "Amy", "Bob", "Zed" }, Column(AddressBookManager.LoadAddressBookData(), "Name"));
            GUIDataManager.CurrentCulture = GUIDataManager.JAPANESE_CULTURE;
            Assert.Equal(new[] { "Zed", "Bob", "Abe", "Amy" }, Column(AddressBookManager.LoadAddressBookData(), "Name"));
        }

        [Fact]
        public void HistoryIsNewestFirstAndKeepsTheLatestHundredPerMode()
        {
            // One Tsunagaru call is saved, then 101 IP calls with the same timestamp. The IP list
            // keeps 100, newest first from .100 down to .1, so .0, saved first, is gone. The
            // Tsunagaru row still counts as 1.
            HistoryManager.SaveHistoryData(HistoryHost.Call("2024/01/05 09:00:00", "00:00:00", "", "127.0.3.9", "3", "LBL_8_3_REASON_BUSY", "0"));
            for (int i = 0; i <= 100; i++)
                HistoryManager.SaveHistoryData(HistoryHost.Call("2024/01/05 10:00:00", "00:00:10", "", "127.0.3." + i, "2", "LBL_8_3_REASON_NORMAL"));
            string[] addresses = Column(HistoryManager.LoadHistoryData(), "Address");
            Assert.Equal(100, addresses.Length);
            Assert.Equal("127.0.3.100", addresses.First());
            Assert.Equal("127.0.3.1", addresses.Last());
            Assert.Equal(1, HistoryManager.GetHistoryItemCount(ComMode.cmTsunagaruMode));
            // A call that never connected has no duration.
            string id = HDVC.Data.DataAccess.ExecuteQuery("SELECT ID FROM tblHistory WHERE ComMode='0'").Rows[0]["ID"].ToString();
            // The busy call, stored with 00:00:00, is shown as --:--:--.
            Assert.Equal("--:--:--", HistoryManager.LoadHistoryData(id).Rows[0]["ComTime"]);
        }

        [Fact]
        public void EachConnectionModeSeesAndClearsOnlyItsOwnRows()
        {
            // Each mode's load shows only that mode's rows. Deleting all rows in Tsunagaru mode
            // leaves the single IP address and the single IP history row.
            Add("Ip", "", "127.0.3.8", "1");
            Add("Nat", "", "1234567", "0");
            HistoryManager.SaveHistoryData(HistoryHost.Call("2024/01/05 10:00:00", "00:00:10", "", "127.0.3.8", "2", "LBL_8_3_REASON_NORMAL", "1"));
            HistoryManager.SaveHistoryData(HistoryHost.Call("2024/01/05 10:00:00", "00:00:10", "", "1234567", "2", "LBL_8_3_REASON_NORMAL", "0"));

            Assert.Equal(new[] { "Ip" }, Column(AddressBookManager.LoadAddressBookData(), "Name"));
            Assert.Equal(new[] { "127.0.3.8" }, Column(HistoryManager.LoadHistoryData(), "Address"));
            GUIDataManager.ConnectionMode = ComMode.cmTsunagaruMode;
            Assert.Equal(new[] { "Nat" }, Column(AddressBookManager.LoadAddressBookData(), "Name"));
            Assert.Equal(new[] { "1234567" }, Column(HistoryManager.LoadHistoryData(), "Address"));

            HistoryManager.DeleteAllHistoryData(ComMode.cmTsunagaruMode);
            AddressBookManager.DeleteAllAddressBookData(ComMode.cmTsunagaruMode);
            Assert.Equal(0, HistoryManager.GetHistoryItemCount(ComMode.cmTsunagaruMode) + AddressBookManager.GetAddressBookItemCount(ComMode.cmTsunagaruMode));
            Assert.Equal(1, HistoryManager.GetHistoryItemCount(ComMode.cmIPMode));
            Assert.Equal(1, AddressBookManager.GetAddressBookItemCount(ComMode.cmIPMode));
        }

        [Fact]
        public void NamesWithQuotesAreStoredAndFoundAsTyped()
        {
            // Apostrophes in names, readings and addresses are stored and matched as typed.
            Add("O'Neil", "'", "127.0.3.8");
            Assert.Equal("O'Neil", AddressBookManager.GetAddressNameFromNumber("127.0.3.8"));
            string id = AddressBookManager.GetAddressBookLastRowID();
            AddressBookManager.UpdateAddressBookData(id, new List<string> { "D'Arcy", "", "127.0.3.8" });
            Assert.Equal("D'Arcy", AddressBookManager.GetFirstAddressBookName(ComMode.cmIPMode, "127.0.3.8", "x'y"));
            // An ID with SQL text appended matches no row, so the load returns null instead of
            // every row.
            Assert.Null(AddressBookManager.LoadAddressBookData(id + "' OR '1'='1"));

            HistoryManager.SaveHistoryData(HistoryHost.Call("2024/01/05 10:00:00", "00:00:10", "O'Neil", "it's", "2", "LBL_8_3_REASON_NORMAL"));
            // 1 is the number of history rows renamed for the address "it's".
            Assert.Equal(1, HistoryManager.UpdateHistorySiteName("Mc'Coy", "it's"));
            Assert.Equal("Mc'Coy", HistoryManager.LoadHistoryData().Rows[0]["SiteName"]);
            // A delete behaves the same way: "1 OR 1=1" removes nothing.
            Assert.Equal(0, HistoryManager.DeleteHistoryData("1 OR 1=1"));
        }
    }
}
