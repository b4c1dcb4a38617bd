/*
 * Stores and maintains communication history rows in the table tblHistory through DataAccess,
 * building each SQL statement as a string. Reads, inserts, counts and bulk deletes are scoped by a
 * ComMode column that holds the integer value of the current or given connection mode as text.
 * SaveHistoryData keeps a mode at 100 rows by deleting the smallest ID before inserting, then
 * raises AddHistoryItemEvent with the new row's ID. Most methods log failures through
 * GUIEventLogger with namespace/class/method and rethrow them. Text values are quoted with doubled
 * single quotes, and IDs are embedded only when they parse as integers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Data;
using HDVC.Forms.Common;


namespace HDVC.Business
{
    public class HistoryManager
    {
        // 履歴一覧の追加イベント
        public static event AddHistoryItemEventHandler AddHistoryItemEvent;

        
        // 現在、登録できる履歴の最大件数
        private const int MAX_HISTORY_ITEM = 100;


        /// <summary>
        /// 指定したIDの履歴データを取得
        /// </summary>
        /// <param name="keyID">ID</param>
        /// <returns>DataTable</returns>
        public static DataTable LoadHistoryData(string keyID)
        {
            // A non-numeric ID becomes NULL, and ID=NULL matches no row, so "abc" yields an empty
            // table while "42" selects row 42.
            string strSQL = "SELECT * FROM tblHistory WHERE ID=" + ToIdLiteral(keyID);
            try
            {
                return DataAccess.ExecuteQuery(strSQL);
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                // throw; rethrows with the original stack trace after logging, so callers still
                // see the failure.
                throw;
            }

        }

        /// <summary>
        /// 現在の通信モードの履歴データを取得
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable LoadHistoryData()
        {
            // Only the current mode's rows, newest first by descending ID; the mode is compared as
            // text, e.g. '0'.
            string strSQL = "SELECT * FROM tblHistory WHERE ComMode='" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "' ORDER BY ID DESC";

            try
            {

                return DataAccess.ExecuteQuery(strSQL);
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                throw;
            }

        }


        /// <summary>
        /// 履歴データの保存
        /// </summary>
        /// <param name="historyData">履歴データリスト</param>
        /// <returns>処理結果（１：成功）</returns>
        public static int SaveHistoryData(List<string> historyData)
        {
            // Stays 0 when nothing is inserted, which is also what is returned when the Address
            // field is empty.
            int retVal = 0;

            // 登録済みの履歴件数が最大件数の場合、最も古い履歴を削除する
            DataTable dataTable = LoadHistoryData();
            // Exact match: when the current mode already holds 100 rows, the smallest ID is
            // removed so the insert keeps the total at 100; a count above 100 triggers no
            // deletion.
            if (dataTable.Rows.Count == MAX_HISTORY_ITEM)
            {
                string _itemID = GetOldestHistoryItem();
                if (_itemID != "")
                {
                    DeleteHistoryData(_itemID);
                    // If the removed row is the one GUIDataManager currently names, that name is
                    // cleared so it no longer refers to a deleted row.
                    if (_itemID == GUIDataManager.HistoryItemName)
                    {
                        GUIDataManager.HistoryItemName = "";
                    }
                }
            }

            // A ComTime of "00:00:00" or empty is stored as the placeholder "--:--:--".
            if ((historyData[1].ToString() == "00:00:00") || (historyData[1].ToString() == ""))
            {
                historyData[1] = "--:--:--";
            }

            // INSERT文にシングル修飾子（'）が含まれている場合は再前文へ置換える（シングル修飾子を文字として扱うため)
            historyData[3] = historyData[3].Replace("'", "''");
            // SiteName (index 3) and Address (index 5) are escaped in the caller's list itself, so
            // the list holds escaped text afterwards; they are concatenated below without
            // EscapeSql, which keeps their quotes from being doubled a second time.
            historyData[5] = historyData[5].Replace("'", "''");
                

            // Columns follow historyData indices 0–9 in order: DateTime, ComTime, EquipName,
            // SiteName, ConNum, Address, MaxRate, Result, ComMode, HistoryMsg; every value is
            // inserted as quoted text.
            string strSQL = "INSERT INTO tblHistory (DateTime, ComTime, EquipName, SiteName, ConNum, Address, MaxRate, Result, ComMode, HistoryMsg) VALUES ('" 
                            + EscapeSql(historyData[0]) + "','" + EscapeSql(historyData[1]) + "','" + EscapeSql(historyData[2]) + "','"
                            + historyData[3] + "','" + EscapeSql(historyData[4]) + "','" + historyData[5] + "','"
                            + EscapeSql(historyData[6]) + "','" + EscapeSql(historyData[7]) + "','" + EscapeSql(historyData[8]) + "','"
                            + EscapeSql(historyData[9]) + "')";

            try
            {
                // The row is inserted only when Address is non-empty; the oldest-row deletion
                // above has already run by this point in either case.
                if (historyData[5] != "")
                {
                    retVal = DataAccess.ExecuteNonQuery(strSQL);

                    // An affected-row count of 1 counts as success; only then is the new row's ID
                    // fetched and passed to listeners.
                    if (retVal == 1)
                    {
                        if (AddHistoryItemEvent != null)
                        {
                            AddHistoryItemEvent(GetHistoryLastRowID());
                        }
                    }
                }

                return retVal;
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// 指定した端末アドレスの履歴参加地点名のみ更新する
        /// </summary>
        /// <param name="siteName">参加地点名</param>
        /// <param name="address">端末アドレス</param>
        /// <returns>処理結果（１：成功）</returns>
        public static int UpdateHistorySiteName(string siteName, string address)
        {
            string strSQL = "";
            
            // UPDATE文にシングル修飾子（'）が含まれている場合は再前文へ置換える（シングル修飾子を文字として扱うため)
            siteName = siteName.Replace("'", "''");
            address = address.Replace("'", "''");

            // Matches every row with this address in the current mode, so all of them receive the
            // new name.
            strSQL = "UPDATE tblHistory SET SiteName = '" + siteName
                     + "' WHERE (Address = '" + address + "') AND ( ComMode='" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "')";

            try
            {

                return DataAccess.ExecuteNonQuery(strSQL);
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);
                
                throw;
            }
        }

        /// <summary>
        /// 履歴参加地点の更新（ＣＳＶデータインポート後の処理）
        /// </summary>
        /// <param name="importData"></param>
        public static void UpdateHistorySiteNameAfterImport(DataTable importData)
        {
            // 参加地点プロパティから参加地点一覧を構築する
            string strSQL = "";
            // Mode as integer text, e.g. "0", used to scope the query to the current mode.
            string connectionMode = Convert.ToInt32(GUIDataManager.ConnectionMode).ToString();

            // 現在参加地点で登録されている情報を取得する
            strSQL = "SELECT SiteName, Address FROM tblHistory WHERE (ComMode='" + connectionMode + "')";

            try
            {
                
                DataTable dt = DataAccess.ExecuteQuery(strSQL);
                // Each stored row's column 1 (Address) is looked up in import column 4. A match
                // renames with import column 2, and no match blanks the site name, e.g. a stored
                // address absent from the import ends with SiteName ''.
                foreach (DataRow row in dt.Rows)
                {
                    bool f = true;
                    foreach (DataRow imRow in importData.Rows)
                    {
                        // The first matching import row wins; later import rows with the same
                        // address are not consulted.
                        if (row[1].ToString() == imRow[4].ToString())
                        {
                            f = false;
                            // インポートデータの参加地点名で更新する
                            UpdateHistorySiteName(imRow[2].ToString(), imRow[4].ToString());
                            break;
                        }
                    }
                    // Rows that share an address repeat the same update once per row, which
                    // changes nothing after the first.
                    if (f)
                    {
                        // 現在登録されている端末アドレスがインポートデータに存在しない場合
                        // 参加地点名にブランクを設定しておく
                        UpdateHistorySiteName("", row[1].ToString());
                    }
                }
            }
            catch
            {
                // Rethrows unchanged; failures inside UpdateHistorySiteName are already logged
                // there.
                throw;
            }
        }

        /// <summary>
        /// 指定した履歴の削除
        /// </summary>
        /// <param name="itemID">履歴情報のID</param>
        /// <returns>処理結果（１：成功）</returns>
        public static int DeleteHistoryData(string itemID)
        {
            // A non-numeric itemID becomes ID=NULL, which deletes nothing.
            string strSQL = "DELETE FROM tblHistory WHERE ID=" + ToIdLiteral(itemID);
            try
            {
                return DataAccess.ExecuteNonQuery(strSQL);
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Deletes every row of one mode: cmTsunagaruMode maps to '0' and any other ComMode value
        /// to '1'.
        /// </summary>
        public static int DeleteAllHistoryData(ComMode conMode)
        {
            string strSQL = "DELETE FROM tblHistory";
            if (conMode == ComMode.cmTsunagaruMode)
            {
                strSQL += " WHERE ComMode='0'";
            }
            else
            {
                strSQL += " WHERE ComMode='1'";
            }
            try
            {
                return DataAccess.ExecuteNonQuery(strSQL);

            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// 履歴データ保存ＤＢの最後に保存されたＩＤを取得する
        /// </summary>
        /// <returns>最後に保存されたＩＤ</returns>
        public static string GetHistoryLastRowID()
        {
            try
            {

                // SaveHistoryData calls this right after its insert to report the new row's ID.
                return DataAccess.GetLastRowID("tblHistory");
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// 履歴データの件数取得
        /// </summary>
        /// <param name="conMode">通信モードの指定</param>
        /// <returns>履歴データの件数</returns>
        public static int GetHistoryItemCount(ComMode conMode)
        {
            // COUNT() yields one row with one column; the row check below only returns 0 for an
            // empty result.
            string strSQL = "SELECT COUNT() FROM tblHistory";

            if (conMode == ComMode.cmTsunagaruMode)
            {
                strSQL += " WHERE ComMode='0'";
            }
            else
            {
                strSQL += " WHERE ComMode='1'";
            }

            try
            {
                DataTable dataTable = DataAccess.ExecuteQuery(strSQL);

                if (dataTable.Rows.Count > 0)
                {
                    return Convert.ToInt32(dataTable.Rows[0][0].ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Returns the smallest ID in the current mode as text, which SaveHistoryData deletes as
        /// the oldest entry, or "" when the mode has no rows.
        /// </summary>
        private static string GetOldestHistoryItem()
        {
            string strSQL = "SELECT ID FROM tblHistory WHERE ComMode='" + Convert.ToInt32(GUIDataManager.ConnectionMode).ToString() + "' ORDER BY ID ASC";

            try
            {
                DataTable dt = DataAccess.ExecuteQuery(strSQL);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + ex.Message);

                throw;
            }
        }

        // 文字列リテラル用にシングル修飾子（'）を2重にする
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, e.g. it's becomes it''s; null stays null, which
            // concatenates as empty text in the SQL string.
            return value == null ? null : value.Replace("'", "''");
        }

        // 数値以外のIDはSQL文に埋め込まない
        private static string ToIdLiteral(string id)
        {
            long value;
            // long.TryParse accepts an optional sign and surrounding whitespace, so " 42 " becomes
            // 42 and "007" becomes 7; anything else, including null or empty, becomes NULL.
            return long.TryParse(id, out value) ? value.ToString() : "NULL";
        }

   }

}
