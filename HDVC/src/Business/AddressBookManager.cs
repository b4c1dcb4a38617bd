/*
 * Reads and writes address book entries in the tblAddressBook table by building SQL strings and
 * running them through DataAccess. It also moves the whole book to and from an XML file that
 * XmlSerializer reads and writes as a DataTable, and validates imported rows. Listing and lookup
 * filter by the current GUIDataManager.ConnectionMode, and under Japanese culture they order rows
 * with a kana reading before rows without one. Text fields are quote-doubled before they are
 * spliced into each statement. Most methods log a failure through GUIEventLogger under a
 * "Namespace/Class/Method" tag and then rethrow, map it to an HDVCException, or return a fallback
 * value.
 */
using HDVC.Data;
using HDVC.Forms.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace HDVC.Business
{
    public class AddressBookManager
    {
        private static string m_oldName = "";
        private static string m_oldKana = "";
        private static string m_oldConnectNumber = "";
        private static string m_newName = "";
        private static string m_newKana = "";
        private static string m_newConnectNumber = "";

        /// <summary>
        /// The data before edit through UI( used to find the data which need to be modified )
        /// </summary>
        public static string OldName
        {
            get
            {
                return m_oldName;
            }
            set
            {
                m_oldName = value;
            }
        }
        public static string OldKana
        {
            get
            {
                return m_oldKana;
            }
            set
            {
                m_oldKana = value;
            }
        }
        public static string OldConnectNumber
        {
            get
            {
                return m_oldConnectNumber;
            }
            set
            {
                m_oldConnectNumber = value;
            }
        }

        /// <summary>
        /// The data after edit through UI
        /// </summary>
        public static string NewName
        {
            get
            {
                return m_newName;
            }
            set
            {
                m_newName = value;
            }
        }
        public static string NewKana
        {
            get
            {
                return m_newKana;
            }
            set
            {
                m_newKana = value;
            }
        }
        public static string NewConnectNumber
        {
            get
            {
                return m_newConnectNumber;
            }
            set
            {
                m_newConnectNumber = value;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// "O'Neil" becomes "O''Neil"; null becomes an empty string rather than throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Looks up one entry by its ID column and returns its first row, or null when no row
        /// matches.
        /// </summary>
        public static DataRow LoadAddressBookData(string keyID)
        {
            string query = "SELECT * FROM tblAddressBook WHERE ID='" + EscapeSql(keyID) + "'";

            DataTable addressBookDataBase;

            string errorMsg = "";

            try
            {
                addressBookDataBase = DataAccess.ExecuteQuery(query);
                // Only the first row is returned, so if several rows shared an ID the rest would
                // be ignored.
                if (addressBookDataBase.Rows.Count > 0)
                {
                    return addressBookDataBase.Rows[0];
                }

                return null;
            }
            catch (Exception e)
            {
                // Builds a "Namespace/Class/Method" tag for the log line; the same pattern appears
                // in every catch block of this class.
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                   MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                   MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Returns all entries of the current connection mode in display order. The mode enum is
        /// sent as its integer value inside a quoted literal to match the ComMode column.
        /// </summary>
        public static DataTable LoadAddressBookData()
        {
            string query = "";

            string errorMsg = "";

            try
            {
                // Under Japanese culture, two queries are needed: entries with a kana reading sort
                // by kana first, and entries without kana sort by name after them.
                if (GUIDataManager.JapaneseCulture)
                {
                    // A row whose KanaName is NULL satisfies neither "!= ''" nor "= ''" in SQL, so
                    // it appears in neither result.
                    query = "SELECT * FROM tblAddressBook WHERE ComMode='" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "' AND KanaName !='' ORDER BY KanaName ASC, Name ASC, ConnectNumber ASC";
                    DataTable retTable = DataAccess.ExecuteQuery(query);

                    query = "SELECT * FROM tblAddressBook WHERE ComMode='" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "' AND KanaName ='' ORDER BY Name ASC, ConnectNumber ASC";
                    DataTable retTable1 = DataAccess.ExecuteQuery(query);

                    // The two result sets cannot share a row because their KanaName conditions
                    // exclude each other, so the merge adds the no-kana rows after the kana-sorted
                    // ones.
                    retTable.Merge(retTable1);

                    return retTable;

                }
                else
                {
                    // Outside Japanese culture, one query sorts by Name and then ConnectNumber,
                    // ignoring kana.
                    query = "SELECT * FROM tblAddressBook " +
                            " WHERE ComMode='" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "' ORDER BY Name ASC, ConnectNumber ASC";
                    return DataAccess.ExecuteQuery(query);
                }

            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Inserts one entry from a list ordered name, kana, connect number, mode, stamping the
        /// current local time as "yyyy/MM/dd HH:mm:ss". The list needs at least four non-null
        /// elements and is changed in place.
        /// </summary>
        public static int SaveAddressBookData(List<string> addressBookData)
        {
            // Escaping writes back into the caller's list, so passing the same list twice doubles
            // quotes again: "a'b" is stored as "a''b" the second time. The mode element at index 3
            // is not escaped.
            addressBookData[0] = addressBookData[0].Replace("'", "''");
            addressBookData[1] = addressBookData[1].Replace("'", "''");
            addressBookData[2] = addressBookData[2].Replace("'", "''");

            string query = "INSERT INTO tblAddressBook " +
                "(DateTime, Name, KanaName, ConnectNumber, ComMode) " +
                "VALUES ('" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "','" + addressBookData[0] + "','" + addressBookData[1] + "','" + addressBookData[2] + "','" + addressBookData[3] + "')";
            string errorMsg = "";

            int ret;
            try
            {
                ret = DataAccess.ExecuteNonQuery(query);
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
            return ret;
        }
        /// <summary>
        /// Inserts many entries from one flat list in groups of four (name, kana, number, mode),
        /// one statement per group. It returns only the last statement's result, or 0 for an empty
        /// list.
        /// </summary>
        public static int SaveAllAddressBookData(List<string> addressBookData)
        {
            string query = "";
            int ret = 0;

            // The count must be a multiple of four; for 8 elements, i takes the values 0 and 4,
            // and a leftover partial group would index past the end.
            for (int i = 0; i < addressBookData.Count; i += 4)
            {
                addressBookData[i] = addressBookData[i].Replace("'", "''");
                addressBookData[i + 1] = addressBookData[i + 1].Replace("'", "''");
                addressBookData[i + 2] = addressBookData[i + 2].Replace("'", "''");

                query = "INSERT INTO tblAddressBook " +
                "(DateTime, Name, KanaName, ConnectNumber, ComMode) " +
                    "VALUES ('" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "','" + addressBookData[i] + "','" + addressBookData[i + 1] + "','" + addressBookData[i + 2] + "','" + addressBookData[i + 3] + "')";
                string errorMsg = "";
                try
                {
                    // Each insert runs on its own, so an exception stops the loop with earlier
                    // groups already stored.
                    ret = DataAccess.ExecuteNonQuery(query);
                }
                catch (Exception e)
                {
                    errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                        MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                        MethodInfo.GetCurrentMethod().Name;
                    GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                    throw;
                }
            }
            return ret;
        }

        /// <summary>
        /// Rewrites name, kana, connect number and timestamp of the row with the given ID. The mode
        /// at index 3, if present, is not used, so an entry keeps its ComMode; the first three list
        /// elements are escaped in place as in SaveAddressBookData.
        /// </summary>
        public static int UpdateAddressBookData(string itemID, List<string> addressBookData)
        {
            addressBookData[0] = addressBookData[0].Replace("'", "''");
            addressBookData[1] = addressBookData[1].Replace("'", "''");
            addressBookData[2] = addressBookData[2].Replace("'", "''");

            string query = "UPDATE tblAddressBook " +
                "SET Datetime='" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") +
                "',Name='" + addressBookData[0] +
                "',KanaName='" + addressBookData[1] +
                "',ConnectNumber='" + addressBookData[2] +
                "' WHERE ID='" + EscapeSql(itemID) + "'";

            string errorMsg = "";

            int ret;
            try
            {
                ret = DataAccess.ExecuteNonQuery(query);
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Passes straight through to DataAccess.GetLastRowID for tblAddressBook, adding only
        /// logging before the rethrow.
        /// </summary>
        public static string GetAddressBookLastRowID()
        {
            string errorMsg = "";

            try
            {
                return DataAccess.GetLastRowID("tblAddressBook");
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Deletes the row with the given ID and returns DataAccess.ExecuteNonQuery's result.
        /// </summary>
        public static int DeleteAddressBookData(string keyID)
        {
            string query = "DELETE FROM tblAddressBook WHERE ID ='" + EscapeSql(keyID) + "'";

            string errorMsg = "";
            try
            {
                return DataAccess.ExecuteNonQuery(query);
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Clears the entries of one mode only; any value other than cmTsunagaruMode deletes the
        /// cmIPMode rows.
        /// </summary>
        public static int DeleteAllAddressBookData(ComMode conMode)
        {
            string query = "DELETE FROM tblAddressBook";
            if (conMode == ComMode.cmTsunagaruMode)
            {
                query = query + " WHERE ComMode='" + (int)ComMode.cmTsunagaruMode + "'";
            }
            else
            {
                query = query + " WHERE ComMode='" + (int)ComMode.cmIPMode + "'";
            }

            string errorMsg = "";
            try
            {
                return DataAccess.ExecuteNonQuery(query);
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns the Name of the first entry in the current mode whose connect number matches, or
        /// an empty string when none does. A null number throws inside the try, so it is logged and
        /// rethrown.
        /// </summary>
        public static string GetAddressNameFromNumber(string connectNumber)
        {
            string query;

            string errorMsg = "";
            try
            {
                connectNumber = connectNumber.Replace("'", "''");
                // Japanese culture uses the same two-query split as LoadAddressBookData, so a name
                // that has kana wins over one that does not when a number has several entries.
                if (GUIDataManager.JapaneseCulture)
                {
                    query = "SELECT Name FROM tblAddressBook WHERE (ConnectNumber='" + connectNumber + "') AND ( ComMode = '" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "') AND KanaName !=''   ORDER BY KanaName ASC,  Name ASC";
                    DataTable retTable = DataAccess.ExecuteQuery(query);

                    query = "SELECT Name FROM tblAddressBook WHERE (ConnectNumber='" + connectNumber + "') AND ( ComMode = '" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "') AND KanaName =''   ORDER BY Name ASC, ConnectNumber ASC";
                    DataTable retTable1 = DataAccess.ExecuteQuery(query);

                    retTable.Merge(retTable1);

                    // With two kana entries for one number, the one with the smaller KanaName is
                    // returned.
                    if (retTable.Rows.Count > 0)
                    {
                        return retTable.Rows[0][0].ToString();
                    }

                    return "";
                }

                // Otherwise the alphabetically first Name among the matching entries is returned.
                query = "SELECT Name FROM tblAddressBook WHERE (ConnectNumber='" + connectNumber + "') AND ( ComMode = '" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "') ORDER BY Name ASC";

                DataTable GUIAddressbookTable;
                GUIAddressbookTable = DataAccess.ExecuteQuery(query);

                if (GUIAddressbookTable.Rows.Count > 0)
                {
                    return GUIAddressbookTable.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }

        }

        /// <summary>
        /// Returns the connect number column (AddressBookKeys[4]) of the entry with the given ID,
        /// or an empty string when the ID is missing.
        /// </summary>
        public static string GetAddressNumberFromID(string keyID)
        {
            DataRow addressBookDataBase;

            string errorMsg = "";

            try
            {
                addressBookDataBase = LoadAddressBookData(keyID);
                if (addressBookDataBase != null)
                {
                    return addressBookDataBase[DataAccess.AddressBookKeys[4]].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                // Unlike its neighbours, this method swallows the error and returns an empty
                // string. A failure inside LoadAddressBookData is therefore logged twice, once
                // there and once here.
                return "";
            }

        }

        /// <summary>
        /// TAKT-25-022-044 API can not response rapidly after use API get each value in list box in turn
        /// </summary>
        public static int GetAddressBookItemCount(ComMode conMode)
        {
            // Counts the entries of one mode, with the same mode selection as
            // DeleteAllAddressBookData. It returns 0 when the query yields no row, and the first
            // cell is parsed as an Int32.
            string query = "SELECT COUNT() FROM tblAddressBook";
            if (conMode == ComMode.cmTsunagaruMode)
            {
                query = query + " WHERE ComMode='" + (int)ComMode.cmTsunagaruMode + "'";
            }
            else
            {
                query = query + " WHERE ComMode='" + (int)ComMode.cmIPMode + "'";
            }

            DataTable GUIAddressbookTable;

            string errorMsg = "";

            try
            {
                GUIAddressbookTable = DataAccess.ExecuteQuery(query);
                if (GUIAddressbookTable.Rows.Count > 0)
                {
                    return Convert.ToInt32(GUIAddressbookTable.Rows[0][0].ToString());
                }

                return 0;
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }

        }

        /// <summary>
        /// Parse address book from xml file
        /// </summary>
        /// <param name="importFile"></param>
        /// <returns></returns>
        public static DataTable CheckImportFile(string importFile)
        {
            // Deserializes a DataTable from the XML file at importFile without touching the
            // database; the caller passes the result to CheckAddressBookData and
            // ImportAddressBook.
            DataTable retTable = null;

            StreamReader reader = null;

            try
            {
                // Read Xml file to address book register
                XmlSerializer serializer = new XmlSerializer(typeof(DataTable));
                reader = new StreamReader(importFile);
                XmlReaderSettings settings = new XmlReaderSettings();
                // With DTDs prohibited, a file that declares one fails in Deserialize, which
                // XmlSerializer reports as InvalidOperationException, and that ends up as
                // FAULT_ADDRESSBOOK_FILE below.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                retTable = new DataTable();
                // An XmlReader built over a TextReader leaves it open by default, so the
                // StreamReader is still closed in the finally block.
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    retTable = (DataTable)serializer.Deserialize(xmlReader);
                }
            }
            catch (Exception e)
            {
 		        string errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                retTable = null;

                // Only these two exception types become HDVCException codes. Any other failure,
                // such as a missing file, is logged and the method falls through to return null,
                // so callers must check for null.
                if (e is InvalidOperationException)
                    throw new HDVCException(ErrorCodes.FAULT_ADDRESSBOOK_FILE);
                else if (e is UnauthorizedAccessException)
                    throw new HDVCException(ErrorCodes.FAULT_ACCESS_ADDRESSBOOK_FILE);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return retTable;
        }

        public static bool ImportAddressBook(DataTable importData)
        {
            string errorMessage;
            bool existedData = false;

            try
            {
                // Each row is saved immediately, so an exception partway leaves the earlier rows
                // in the database.
                if (importData.Rows.Count > 0)
                {
                    List<string> connectNumberList = new List<string>();
                    List<string> addressBookData = new List<string>();

                    for (int i = 0; i < importData.Rows.Count; i++)
                    {
                        addressBookData.Clear();

                        // Tabs are stripped from name and kana before saving. The history update
                        // below receives the raw name with tabs.
                        addressBookData.Add(importData.Rows[i][DataAccess.AddressBookKeys[2]].ToString().Replace("\t", string.Empty));
                        addressBookData.Add(importData.Rows[i][DataAccess.AddressBookKeys[3]].ToString().Replace("\t", string.Empty));
                        // The row's own mode value (AddressBookKeys[5]) is stored, not the current
                        // connection mode, so validate with CheckAddressBookData first.
                        addressBookData.Add(importData.Rows[i][DataAccess.AddressBookKeys[4]].ToString());
                        addressBookData.Add(importData.Rows[i][DataAccess.AddressBookKeys[5]].ToString());
                        // A fresh list after Clear avoids the in-place escaping from doubling
                        // quotes on the next row.
                        SaveAddressBookData(addressBookData);

                        // A linear search over the numbers already handled in this import; j
                        // equals the list count only when the number was not found.
                        int j = 0;
                        for (j = 0; j < connectNumberList.Count; j++)
                        {
                            if (connectNumberList[j] == importData.Rows[i][DataAccess.AddressBookKeys[4]].ToString())
                            {
                                break;
                            }
                        }
                        // History is renamed only for the first row carrying each number. For
                        // example, rows (A, 123) and (B, 123) update history with A only. The
                        // first row is never in the list, so the method returns true whenever at
                        // least one row exists.
                        if (j == connectNumberList.Count)
                        {
                            existedData = true;
                            // Update histories when importing address
                            HistoryManager.UpdateHistorySiteName(importData.Rows[i][DataAccess.AddressBookKeys[2]].ToString(),
                                                                    importData.Rows[i][DataAccess.AddressBookKeys[4]].ToString());

                            // Add connect number to list
                            connectNumberList.Add(importData.Rows[i][DataAccess.AddressBookKeys[4]].ToString());
                        }
                    }

                    // Update similar histories when importing address
                    HistoryManager.UpdateHistorySiteNameAfterImport(importData);
                }

                // False only for an empty table.
                return existedData;
            }
            catch (Exception e)
            {
                errorMessage = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMessage + " Error message " + e.Message);

                // IOException is mapped here too, unlike in CheckImportFile. Anything else,
                // including a null table, is rethrown unchanged.
                if (e is InvalidOperationException)
                    throw new HDVCException(ErrorCodes.FAULT_ADDRESSBOOK_FILE);
                else if (e is UnauthorizedAccessException || e is IOException)
                    throw new HDVCException(ErrorCodes.FAULT_ACCESS_ADDRESSBOOK_FILE);

                throw;
            }
        }

        /// <summary>
        /// Returns true when every row fits the rules of the given mode, true for an empty table,
        /// and false for more than 300 rows or on any failed rule or exception. It stops at the
        /// first failing row.
        /// </summary>
        public static bool CheckAddressBookData(ComMode conMode, DataTable importData)
        {
            string errorMessage;

            try
            {
                if ((importData.Rows.Count > 0) && (importData.Rows.Count <= 300))
                {
                    List<string> importDataList = new List<string>();

                    for (int i = 0; i < importData.Rows.Count; i++)
                    {
                        string name = importData.Rows[i][DataAccess.AddressBookKeys[2]].ToString();
                        string connectNumber = importData.Rows[i][DataAccess.AddressBookKeys[4]].ToString();
                        string kanaName = importData.Rows[i][DataAccess.AddressBookKeys[3]].ToString();
                        string callMode = importData.Rows[i][DataAccess.AddressBookKeys[5]].ToString();

                        // The cmTsunagaruMode rules have their own try block, so a parse failure
                        // logs and rejects the file rather than reaching the outer catch.
                        if (conMode == ComMode.cmTsunagaruMode)
                        {
                            try
                            {
                                // Kana may be empty here, while name, number and mode must not be.
                                if ((name.Length == 0) || (connectNumber.Length == 0) || (callMode.Length == 0))
                                    return false;
                                // The number must be exactly 7 characters and must also parse as
                                // an Int32 at the end of this block. The mode must parse as 0; "0"
                                // passes, while "x" throws and is rejected.
                                if (connectNumber.Length != 7)
                                    return false;
                                if (int.Parse(callMode) != 0)
                                    return false;
                                if (!GUIHelper.ValidationKatakanaForString(kanaName))
                                    return false;
                                if (kanaName.Length > 24)
                                    return false;
                                if (name.Length > 24)
                                    return false;
                                if (name.Contains("\r\n") || name.Contains("\r") || name.Contains("\n"))
                                    return false;
                                if (kanaName.Contains("\r\n") || kanaName.Contains("\r") || kanaName.Contains("\n"))
                                    return false;

                                // Check connect number is digit
                                int number = int.Parse(connectNumber);
                            }
                            catch (Exception e)
                            {
                                errorMessage = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                   MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                                   MethodInfo.GetCurrentMethod().Name;
                                GUIEventLogger.Error(errorMessage + " Error message " + e.Message);
                                return false;
                            }
                            // Skips the IP-mode rules that follow.
                            continue;
                        }

                        // Every other mode is checked by the IP rules: a call mode of 1, a number
                        // of at most 189 characters that passes ValidationUriForString, and the
                        // same 24-character and newline limits for name and kana.
                        if ((name.Length == 0) || (connectNumber.Length == 0) || (callMode.Length == 0))
                            return false;
                        if (!GUIHelper.ValidationUriForString(connectNumber))
                            return false;
                        // A non-numeric mode throws here, and the outer catch logs it and returns
                        // false.
                        if (int.Parse(callMode) != 1)
                            // CC700と違う方式
                            return false;
                        if (connectNumber.Length > 189)
                            return false;
                        if (!GUIHelper.ValidationKatakanaForString(kanaName))
                            return false;
                        if (kanaName.Length > 24)
                            return false;
                        if (name.Length > 24)
                            return false;
                        if (name.Contains("\r\n") || name.Contains("\r") || name.Contains("\n"))
                            return false;
                        if (kanaName.Contains("\r\n") || kanaName.Contains("\r") || kanaName.Contains("\n"))
                            return false;

                        string locaIpAddress = connectNumber;
                        // A row is accepted only when both VCC_CheckUri and CheckIPAddress return
                        // nonzero. A zero from either one rejects the whole file.
                        if (ComManager.VCC_CheckUri(locaIpAddress) != 0)
                        {
                            if (ComManager.CheckIPAddress(connectNumber) != 0)
                            {
                                continue;
                            }
                            return false;
                        }
                        return false;
                    }

                    // Reached only after every row hit a continue.
                    return true;
                }

                // Empty data file
                else if (importData.Rows.Count == 0)
                    return true;

                // Data out of range
                else
                    return false;
            }
            catch (Exception e)
            {
                errorMessage = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                      MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                      MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMessage + " Error message " + e.Message);

                return false;
            }
        }

        /// <summary>
        /// Writes the current mode's entries, in the same order LoadAddressBookData lists them, to
        /// exportFile as serialized DataTable XML.
        /// </summary>
        public static void ExportAddressBook(string exportFile)
        {
            // The writer is opened before the data is loaded, so an existing file is already
            // truncated if the load then fails.
            StreamWriter writer = null;

            try
            {
                //Get address book data have been saved in DB
                writer = new StreamWriter(exportFile);
                DataTable addressBookData = AddressBookManager.LoadAddressBookData();

                // Write addressbook info to a xml file
                XmlSerializer serializer = new XmlSerializer(typeof(DataTable));
                // The whole table, schema included, is written in the format that CheckImportFile
                // reads back.
                serializer.Serialize(writer, addressBookData);
            }
            catch (Exception e)
            {
                string errorMessage = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMessage + " Error message " + e.Message);
                throw;
            }
            finally
            {
                // Closing here flushes the XML to disk on both the success and the failure path.
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Get name of a specific connectNumber and not with given name
        /// </summary>
        /// <param name="connectNum">specific connectNumber</param>
        /// <param name="name">Address Name</param>
        /// <returns>DataRow that match with given connectNum and not with given name</returns>
        public static string GetFirstAddressBookName(ComMode conMode, string connectNum, string name = null)
        {
            // This runs before the try, so a null connectNum throws without being logged. The
            // result is the alphabetically first Name with this number in the given mode, or an
            // empty string.
            connectNum = connectNum.Replace("'", "''");
            string query = "SELECT Name FROM tblAddressBook WHERE (ConnectNumber='" + connectNum + "')";
            if (conMode == ComMode.cmTsunagaruMode)
            {
                query = query + " AND (ComMode='" + (int)ComMode.cmTsunagaruMode + "')";
            }
            else
            {
                query = query + " AND (ComMode='" + (int)ComMode.cmIPMode + "')";
            }

            // Passing a name excludes entries with exactly that name. For example, for number 123
            // with entries A and B and name A, the result is B.
            if (name != null)
            {

                name = name.Replace("'", "''");
                //@comment: modify for additional feature 29-Feb-14     
                query = query + " AND (Name <> '" + name + "')";
            }
            // LIMIT 1 together with the ordering returns one deterministic match.
            query = query + " ORDER BY Name ASC LIMIT 1";
            
            string errorMsg = "";
            try
            {
                // A failed query is logged and rethrown, while an empty result gives an empty
                // string.
                DataTable addressTable = DataAccess.ExecuteQuery(query);
                if (addressTable.Rows.Count > 0)
                {
                    return addressTable.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception e)
            {
                errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
                throw;
            }
        }
    }
}
