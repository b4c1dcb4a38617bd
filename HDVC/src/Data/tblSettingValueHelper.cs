/*
 * Reads and writes application settings and a few other tables in a local SQLite database file
 * under the common application data folder. Each public operation builds its SQL text and passes
 * it to the private ExecuteQuery or ExecuteNonQuery helper, which opens a new connection from the
 * shared connection string for that one call. On an exception, every method logs its own
 * namespace, type and method name with the message through GUIEventLogger and then rethrows.
 * Settings are rows of tblSetting keyed by Section and Key, each holding a Value and a
 * DefaultValue, and LoadSettingMode picks which of the two is read. SettingItem carries the
 * name/value pairs for the batch update in SaveSettingValues, and the key-list properties hand out
 * named lists per settings group.
 */
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using System.Data.SQLite;

using HDVC.Forms.Common;
using HDVC.Business;

namespace HDVC.Data
{
    /// <summary>
    /// Name/value pair consumed by SaveSettingValues, where Name is matched against the Key column
    /// of tblSetting; ToString returns only the name, never the value.
    /// </summary>
    public class SettingItem
    {
        public SettingItem(string name, string value)
        {
            m_name = name;
            m_value = value;
        }
        private string m_name;
        private string m_value;
        public override string ToString()
        {
            return m_name;
        }
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
    }
    
    /// <summary>
    /// All members are static and share only the connection string fields at the end of the class;
    /// no connection is kept open between calls.
    /// </summary>
    public static class DataAccess
    {
        
        /// <summary>
        /// Public form that runs the SQL text exactly as given, passing an empty parameter array to
        /// the private overload.
        /// </summary>
        public static DataTable ExecuteQuery(string sqlText)
        {
            return ExecuteQuery(sqlText, new SQLiteParameter[0]);
        }

        /// <summary>
        /// Opens a fresh connection, fills a new DataSet under the table name Result and returns
        /// that first table, so a query that matches nothing yields an empty table rather than
        /// null. The params array lets callers pass CreateParameter results inline.
        /// </summary>
        private static DataTable ExecuteQuery(string sqlText, params SQLiteParameter[] parameters)
        {
            try
            {

                SQLiteConnection conn = new SQLiteConnection(m_sqlConnectionString);
                conn.Open();
                SQLiteDataAdapter _dataAdapter = new SQLiteDataAdapter(sqlText, conn);
                // Parameters are bound by name, so the order in which callers list them does not
                // have to follow their order in the SQL text.
                _dataAdapter.SelectCommand.Parameters.AddRange(parameters);
                DataSet ds = new DataSet();
                _dataAdapter.Fill(ds, "Result");
                conn.Close();

                return ds.Tables[0];
            }
            catch (Exception e)
            {
                // Reflection builds a prefix such as HDVC.Data/DataAccess/ExecuteQuery so the log
                // line names the failing method; the bare throw keeps the original stack trace.
                // Because public methods catch too, one failure inside a helper is logged twice,
                // once per level.
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Returns the row count SQLite reports for the statement.
        /// </summary>
        public static int ExecuteNonQuery(string sqlText)
        {
            return ExecuteNonQuery(sqlText, new SQLiteParameter[0]);
        }

        /// <summary>
        /// Same connection pattern as ExecuteQuery, but runs a command and returns the number of
        /// rows changed, which is 0 when a WHERE clause matches nothing.
        /// </summary>
        private static int ExecuteNonQuery(string sqlText, params SQLiteParameter[] parameters)
        {
            int result = 0;
            try
            {
                SQLiteConnection conn = new SQLiteConnection(m_sqlConnectionString);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlText, conn);
                cmd.Parameters.AddRange(parameters);
                result = cmd.ExecuteNonQuery();
                conn.Close();

                return result;
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }

        private static SQLiteParameter CreateParameter(string name, string value)
        {
            // A null value is bound as an empty string, so a null passed for a column value stores
            // '' rather than NULL, and a null section or key is compared as ''.
            return new SQLiteParameter(name, value ?? string.Empty);
        }
        
        /// <summary>
        /// Returns 1 when some row of tbl has exactly this Section and Key, otherwise 0, including
        /// for an empty table. The table name is joined into the SQL text, so it must name an
        /// existing table with Section and Key columns.
        /// </summary>
        public static int checkExistRow(string tbl, string section, string key)
        {
            string query = "SELECT Section, Key FROM " + tbl;
            DataTable dt;
            try
            {
                dt = ExecuteQuery(query);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The comparison is done in memory on the ToString of each cell with ordinal
                    // string equality, so case and surrounding spaces must match exactly; a DBNull
                    // cell reads as an empty string.
                    if ((dt.Rows[i]["Section"].ToString() == section) && (dt.Rows[i]["Key"].ToString() == key))
                    {
                        return 1;
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Returns every row and column of tbl as stored, with no filtering or ordering.
        /// </summary>
        public static DataTable GetTableSettingValues(string tbl)
        {
            string query = "SELECT * FROM " + tbl;
            try
            {
                return ExecuteQuery(query);
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }

        }

        /// <summary>
        /// True only when the first row with this Section and Key has a Value equal to value; an
        /// absent pair gives false.
        /// </summary>
        public static bool cmpRowValue(string tbl, string section, string key, string value)
        {
            string query = "SELECT Section, Key, Value FROM " + tbl;
            DataTable dt;
            try
            {
                dt = ExecuteQuery(query);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if ((dt.Rows[i]["Section"].ToString() == section) && (dt.Rows[i]["Key"].ToString() == key))
                    {
                        // The loop returns on the first matching pair, so a later duplicate pair
                        // is never checked. A DBNull Value reads as an empty string and therefore
                        // equals value only when value is empty.
                        if (dt.Rows[i]["Value"].ToString() == value)
                            return true;
                        else
                            return false;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }            
        }

        /// <summary>
        /// Reads the AUTOINCREMENT counter SQLite keeps in sqlite_sequence for tableName, which is
        /// the largest ID ever handed out rather than the current row count.
        /// </summary>
        public static string GetLastRowID(string tableName)
        {
            string query = "SELECT seq as ID FROM sqlite_sequence WHERE name=@name";

            DataTable dt;
            try
            {
                dt = ExecuteQuery(query, CreateParameter("@name", tableName));
                // A table with no sqlite_sequence entry, because it has never had a row inserted,
                // leaves the result empty; Rows[0] then throws, and the error is logged and
                // rethrown.
                return dt.Rows[0]["ID"].ToString();
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }

        public static string GetFirstRowID(string tableName)
        {
            // GUIDataManager.ConnectionMode is converted to its integer value and compared as text
            // against the ComMode column.
            string query = "SELECT ID FROM " + tableName + " WHERE ComMode ='" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "'";

            DataTable dt;
            try
            {
                dt = ExecuteQuery(query);
                // Rows[0] throws when no row has this mode, and that exception is logged and
                // rethrown.
                string firstCollogedID = dt.Rows[0]["ID"].ToString();
                if (dt.Rows.Count > 1)
                {
                    // An ID comes back only when at least two rows share the mode: IDs 5 and 7
                    // give "5", while a single row with ID 5 gives an empty string. First means
                    // first as returned, since the query has no ORDER BY.
                    return firstCollogedID;
                }
                else
                    return "";
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// The mode selects the column: DefaultValue for LoadSettingMode.lsmDefault, otherwise Value.
        /// A missing section/key pair throws on Rows[0] and is rethrown.
        /// </summary>
        public static string LoadSettingValue(string section, string key, LoadSettingMode mode)
        {
            string strQuery = "";
            if (mode == LoadSettingMode.lsmDefault)
            {
                strQuery = "SELECT DefaultValue FROM tblSetting WHERE Section = @section and Key = @key";
            }
            else
            {
                strQuery = "SELECT Value FROM tblSetting WHERE Section = @section and Key = @key";
            }
            try
            {
                // Section and key are bound as parameters and compared exactly as given.
                DataTable dt = ExecuteQuery(strQuery, CreateParameter("@section", section), CreateParameter("@key", key));
                // Column 0 is whichever of DefaultValue or Value the mode selected.
                return dt.Rows[0][0].ToString();
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Looks up a Section/Key pair in a table that is already loaded, without touching the
        /// database, using DataTable.Select expression syntax. It returns column index 3 of the
        /// first match, taken by position rather than by name, and null when nothing matches.
        /// </summary>
        public static string LoadDataTableSettingValue(DataTable tbl, string section, string key)
        {
            string filterSection = "Section = '" + section + "' and Key = '" + key + "'";
            try
            {
                DataTable dtMainTable = new DataTable(); 
                // CopyToDataTable throws on an empty row set, hence the Length check before
                // copying; with no match dtMainTable stays an empty table and the method returns
                // null.
                if (tbl.Select(filterSection).Length>0)
                    dtMainTable = tbl.Select(filterSection).CopyToDataTable();
                if (dtMainTable.Rows.Count > 0)
                    return dtMainTable.Rows[0][3].ToString();
                else
                    return null;
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns Key plus either Value or DefaultValue for every row of one section, with the
        /// chosen value in column 1. An unknown section gives an empty table.
        /// </summary>
        public static DataTable LoadSettingValues(string section, LoadSettingMode mode)
        {
            string strQuery = "";
            if (mode == LoadSettingMode.lsmDefault)
            {
                strQuery = "SELECT Key, DefaultValue FROM tblSetting WHERE Section = @section";
            }
            else
            {
                strQuery = "SELECT Key, Value FROM tblSetting WHERE Section = @section";
            }
            try
            {
                return ExecuteQuery(strQuery, CreateParameter("@section", section));
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Only updates an existing row. When the Section/Key pair is absent nothing is inserted
        /// and 0 is returned; a new key needs AddSettingValue or AddSettingValueWithDefault.
        /// </summary>
        public static int SaveSettingValue(string section, string key, string value)
        {
            string strQuery = "UPDATE tblSetting SET Value = @value WHERE  Section = @section and Key = @key";
            try
            {
                return ExecuteNonQuery(strQuery, CreateParameter("@value", value), CreateParameter("@section", section), CreateParameter("@key", key));
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// The table name is joined into the text while section and key are bound. Returns the
        /// number of deleted rows, 0 when the pair is absent.
        /// </summary>
        public static int DeleteRow(string tbl, string section, string key)
        {
            string strQuery = "DELETE FROM " + tbl + " WHERE Section = @section and Key = @key";
            try
            {
                return ExecuteNonQuery(strQuery, CreateParameter("@section", section), CreateParameter("@key", key));
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Same as SaveSettingValue but writes DefaultValue, leaving Value unchanged.
        /// </summary>
        public static int SaveSettingDefaultValue(string section, string key, string value)
        {
            string strQuery = "UPDATE tblSetting SET DefaultValue = @value WHERE  Section = @section and Key = @key";
            try
            {
                return ExecuteNonQuery(strQuery, CreateParameter("@value", value), CreateParameter("@section", section), CreateParameter("@key", key));
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Inserts Section, Key and Value only, so DefaultValue takes the column default of
        /// tblSetting. Whether a duplicate pair is rejected depends on the constraints of that
        /// table.
        /// </summary>
        public static int AddSettingValue(string section, string key, string value)
        {
            string strQuery = "INSERT INTO tblSetting (Section, Key, Value) values(@section, @key, @value)";

            try
            {
                return ExecuteNonQuery(strQuery, CreateParameter("@section", section), CreateParameter("@key", key), CreateParameter("@value", value));
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        //this function carefully build based on the specific table setting
        public static int ImportValue(DataTable dt, string tableName)
        {
            // Builds one multi-row INSERT from dt, skipping column 0 in both the column list and
            // the values. Every remaining column name of dt must exist in tableName.
            string strQueryCommand = "insert into " + tableName + "(";
            int colCount = dt.Columns.Count;

            for (int iColumn = 1; iColumn < colCount; iColumn++)
                strQueryCommand = strQueryCommand + dt.Columns[iColumn].ColumnName + ",";
            // Cuts the trailing comma after the last column name: columns ID, Section, Key on
            // table T give "insert into T(Section,Key) values ".
            strQueryCommand = strQueryCommand.Substring(0, strQueryCommand.Length - 1) + ") values ";

            for (int rowCount = 0; rowCount < dt.Rows.Count; rowCount++)
            {
                // Every value is written as a quoted text literal with its single quotes doubled,
                // so numbers and dates are inserted as text too.
                strQueryCommand = strQueryCommand + "('";
                for (int iColumn1 = 1; iColumn1 < colCount; iColumn1++)
                {

                    strQueryCommand = strQueryCommand + dt.Rows[rowCount][iColumn1].ToString().Replace("'", "''") + "','";

                }
                // After the last value the text ends with a quote, comma and quote; dropping two
                // characters leaves the closing quote. For values a and b, ('a','b',' becomes
                // ('a','b' before ")," is added.
                strQueryCommand = strQueryCommand.Substring(0, strQueryCommand.Length - 2);
                strQueryCommand = strQueryCommand + "),";
            }
            // Removes the comma after the last row group. With no rows in dt the text ends at
            // "values" with no row groups, SQLite rejects it, and the exception is logged and
            // rethrown.
            strQueryCommand = strQueryCommand.Substring(0, strQueryCommand.Length - 1);

            try
            {
                return ExecuteNonQuery(strQueryCommand);
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }

        }

        /// <summary>
        /// Like AddSettingValue but also sets DefaultValue; any null argument is stored as an empty
        /// string.
        /// </summary>
        public static int AddSettingValueWithDefault(string section, string key, string defaultv, string value)
        {
            string strQuery = "INSERT INTO tblSetting (Section, Key, DefaultValue, Value) values(@section, @key, @defaultv, @value)";

            try
            {
                return ExecuteNonQuery(strQuery, CreateParameter("@section", section), CreateParameter("@key", key), CreateParameter("@defaultv", defaultv), CreateParameter("@value", value));
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Adds one row to tblLanguage and returns the inserted row count.
        /// </summary>
        public static int AddLanguageValue(string language, string culture)
        {
            string strQuery = "INSERT INTO tblLanguage (Language, Culture) values(@language, @culture)";

            try
            {
                return ExecuteNonQuery(strQuery, CreateParameter("@language", language), CreateParameter("@culture", culture));
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// Updates Value for each item's Name within one section over a single connection opened
        /// before the loop. The result is the count from the last update only, not a total: for
        /// three items whose last key is absent it is 0. The updates are not wrapped in a
        /// transaction, so earlier ones stay applied if a later one throws.
        /// </summary>
        public static int SaveSettingValues(string section, List<SettingItem> itemList)
        {
            int result = 0;
            SQLiteConnection conn = new SQLiteConnection(m_sqlConnectionString);
            conn.Open();

            try
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    // A new command is built per item while all of them reuse the same open
                    // connection.
                    SQLiteCommand cmd = new SQLiteCommand("UPDATE tblSetting SET Value = @value WHERE Section = @section and Key = @name", conn);
                    cmd.Parameters.Add(new SQLiteParameter("@value", itemList[i].Value));
                    cmd.Parameters.Add(new SQLiteParameter("@section", section));
                    cmd.Parameters.Add(new SQLiteParameter("@name", itemList[i].Name));

                    result = cmd.ExecuteNonQuery();
                    if (result < 0)
                    {
                        break;
                    }
                }
                conn.Close();
                return result;
            }
            catch (Exception e)
            {
                string message = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name
                    + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(message + " Error message " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Like every key list below, the getter builds a new list on each call, so a caller can
        /// change the result without affecting later calls.
        /// </summary>
        public static List<string> HistoryKeys
        {
            get
            {
                return new List<string>()   
                {
                    "ID",
                    "DateTime",
                    "ComTime",
                    "EquipName",
                    "SiteName",
                    "ConNum",
                    "Address",
                    "MaxRate",
                    "Result",
                    "ComMode",
                    "HistoryMsg",
                };
            }
        }

        /// <summary>
        /// Address book field names, ID first.
        /// </summary>
        public static List<string> AddressBookKeys
        {
            get
            {
                return new List<string>()
                {
                    "ID",
                    "DateTime",
                    "Name",
                    "KanaName",
                    "ConnectNumber",
                    "ComMode",
                };
            }
        }
        /// <summary>
        /// Names in the communication group.
        /// </summary>
        public static List<string> CommunicationKeys
        {
            get
            {
                return new List<string>()
                {
                    "MaxRate",
                    "720pCom",
                    "CodeCom",
                    "CodeKey",
                    "PacketSize",
                };
            }
        }

        /// <summary>
        /// Names in the GUI group.
        /// </summary>
        public static List<string> GUIKeys
        {
            get
            {
                return new List<string>()
                {
                    "Language",
                    "DateFormat",
                    "HourFormat",
                };
            }
        }

        /// <summary>
        /// Names in the sound group.
        /// </summary>
        public static List<string> SoundKeys
        {
            get
            {
                return new List<string>()
                {
                    "Micro",
                    "Speaker",
                };
            }
        }

        /// <summary>
        /// Names in the service group.
        /// </summary>
        public static List<string> ServiceKeys
        {
            get
            {
                return new List<string>()
                {
                    "RegistrationKey",
                    "TerminalID",
                    "ActivationKeyNo",
                    "RegistrationID",
                    "LicenseType",
                    "MACAddress",
                    "ComKeyRegister",
                    "ExpiredDate",
                    "Expire3Months",
                    "StunAddressDefault1",
                    "StunAddressDefault2",
                    "StunServer_1_Port_1",
                    "StunServer_1_Port_2",
                    "StunServer_2_Port_1",
                    "StunServer_2_Port_2",
                    "magicId_1",
                    "magicId_2",
                    "magicId_3",
                };
            }
        }

        /// <summary>
        /// Six of the ServiceKeys names; every entry here also appears in ServiceKeys.
        /// </summary>
        public static List<string> ServiceKeys_20_NotEncode
        {
            get
            {
                return new List<string>()
                {
                    "TerminalID",
                    "LicenseType",
                    "MACAddress",
                    "ComKeyRegister",
                    "ExpiredDate",
                    "Expire3Months",
                };
            }
        }

        /// <summary>
        /// Names in the NAT group.
        /// </summary>
        public static List<string> NATKeys
        {
            get
            {
                return new List<string>()
                {
                    "MinRetry",
                    "MaxRetry",
                };
            }
        }
        /// <summary>
        /// Path under the machine-wide common application data folder, so every user of the machine
        /// shares the one database file.
        /// </summary>
        private static string fileName = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                "\\Lorvolin\\HD Visual Communication\\configdata.db";
        /// <summary>
        /// New=False asks the driver not to create a database, and Version=3 selects the SQLite 3
        /// format. Static initialisers run in declaration order, so fileName must stay above this
        /// field or it would read null.
        /// </summary>
        private static string m_sqlConnectionString = "Data Source=" + fileName + ";Version=3;New=False;Compress=True;";
    }
}
