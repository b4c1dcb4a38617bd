/*
 * Handles the main form's top tab bar, its context menu, address book import and export, the
 * header ready indicator and some toolbar mouse events. Tab clicks set the GUIDataManager status
 * fields. The Show methods swap the visible child form and track it with the m_clickedTsunagaru
 * flags. LoadContextMenu rebuilds m_contextMenu for the current status and wires its items to the
 * handlers here. Import and export store the chosen path in m_fileName and a display name in
 * m_fileNameDisplay, then run worker methods that report success through m_result, which the
 * callers read right after each call.
 */
namespace HDVC.Forms
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;
    
    using HDVC.Business;
    using HDVC.Forms.Common;

    public partial class MainHDVC : System.Windows.Forms.Form
    {
        #region Dialogs for Address Book
        /// <summary>
        /// AddressBookのインポート処理, Import処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportAddresssBook(object sender, DoWorkEventArgs e)
        {
            // m_result starts true and is set false only in the catch, so a caller reading it
            // after this call learns whether an exception occurred. The sender and DoWorkEventArgs
            // parameters are not read, and the shown callers pass null for both.
            m_result = true;
            try
            {
                // 指定したファイル情報をXMLデータから取得する。
                DataTable infoDataTable = AddressBookManager.CheckImportFile(m_fileName);
                // A null table from CheckImportFile skips the whole import without touching
                // existing entries, and m_result stays true in that case.
                if (infoDataTable != null)
                {                   
                    // 指定したモードのアドレス帳を全て削除する。
                    AddressBookManager.DeleteAllAddressBookData(GUIDataManager.ConnectionMode);

                    // Address Book画面のアドレス帳リストの再ロード
                    if (m_formAddressBook != null)
                    {
                        // This reload runs right after every entry of the current mode was deleted
                        // and before anything is imported, so the list is shown empty at this
                        // point.
                        m_formAddressBook.ReloadAddressBookListView();
                    }
                    // アドレス帳のインポート処理を実行する。
                    if (AddressBookManager.ImportAddressBook(infoDataTable))
                    {
                        // History画面の履歴データの再ロード
                        if (m_formHistory != null)
                        {
                            // The history list is reloaded only when ImportAddressBook returns
                            // true. A false return raises no message and leaves m_result true.
                            m_formHistory.ReloadHistoryListView();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Builds a "Namespace/Class/Method" prefix for the log line by reflecting on the
                // running method, e.g. "HDVC.Forms/MainHDVC/ImportAddresssBook".
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
                HDVC.Forms.Common.GUIEventLogger.Error(methodName + " Error message " + err.Message);

                // Signals failure to the caller, which then skips its second reload and the
                // completion message.
                m_result = false;

                // 共通のエラーハンドラ呼び出し
                int errorCode = 0;
                // 例外の判断
                if (err is System.Data.SQLite.SQLiteException)
                {
                    // DB例外の場合
                    errorCode = 10200;
                }
                else if (err is HDVCException)
                {
                    // Any HDVCException carries its own code. Exceptions of other types keep code
                    // 0 and take the generic ShowError path below.
                    errorCode = (int)((HDVCException)err).ErrorCode;
                }
                string msg2 = "";
                // Only these two codes get a message with the file name inserted, by replacing the
                // "XXXX" placeholder of the localized text with m_fileNameDisplay. Other codes,
                // including 10200 from SQLite, are shown by ErrorManager.ShowError.
                if (errorCode == 10202 ||
                    errorCode == 10203)
                {
                    msg2 = HDVC.Business.GUIDataManager.LocalizeManager.GetString(HDVC.Forms.Common.ErrorManager.GetErrorMessage(errorCode));
                    msg2 = msg2.Replace("XXXX", m_fileNameDisplay);
                    HDVC.Forms.Common.GUIHelper.ShowMessageBox(msg2,
                                         MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, null);
                }
                else
                {
                    HDVC.Forms.Common.ErrorManager.ShowError(errorCode);
                }
            }
        }
        /// <summary>
        ///  Address Book Import する前にチェックをする
        /// </summary>
        private bool CheckFileImport()
        {
            // Returns true only when the file yields a non-null table and CheckAddressBookData
            // accepts it for the current connection mode. A null table and any exception both fall
            // through to the final return false.
            m_result = true;
            try
            {
                // 指定したファイル情報をXMLデータから取得する。
                DataTable infoDataTable = AddressBookManager.CheckImportFile(m_fileName);
                if (infoDataTable != null)
                {
                    //入力可能かをチェックする
                    if (AddressBookManager.CheckAddressBookData(GUIDataManager.ConnectionMode, infoDataTable) == false)
                    {
                        //入力不可
                        string msg = "";
                        // The rejection is reported with the same code and file-name message that
                        // the catch uses for an HDVCException carrying 10202, so both paths look
                        // alike to the user.
                        int errorCode = 10202;
                        msg = HDVC.Business.GUIDataManager.LocalizeManager.GetString(HDVC.Forms.Common.ErrorManager.GetErrorMessage(errorCode));
                        // m_fileNameDisplay must already be set by the caller before this method
                        // runs, or the message shows whatever name was stored earlier.
                        msg = msg.Replace("XXXX", m_fileNameDisplay);
                        HDVC.Forms.Common.GUIHelper.ShowMessageBox(msg,
                                             MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, null);
                        //チェックを終了
                        return false;
                    }
                    //入力OK
                    return true;
                }
            }
            catch (Exception err)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
                HDVC.Forms.Common.GUIEventLogger.Error(methodName + " Error message " + err.Message);

                // Unlike the null-table case, an exception also sets m_result false, although the
                // caller decides only by the return value.
                m_result = false;

                // 共通のエラーハンドラ呼び出し
                int errorCode = 0;
                // 例外の判断
                if (err is System.Data.SQLite.SQLiteException)
                {
                    // DB例外の場合
                    errorCode = 10200;
                }
                else if (err is HDVCException)
                {
                    errorCode = (int)((HDVCException)err).ErrorCode;
                }
                string msg2 = "";
                if (errorCode == 10202 ||
                    errorCode == 10203)
                {
                    msg2 = HDVC.Business.GUIDataManager.LocalizeManager.GetString(HDVC.Forms.Common.ErrorManager.GetErrorMessage(errorCode));
                    // The five-character placeholder is replaced first. Replacing "XXXX" first
                    // would turn "XXXXX" into the file name followed by a stray "X".
                    msg2 = msg2.Replace("XXXXX", m_fileNameDisplay);
                    msg2 = msg2.Replace("XXXX", m_fileNameDisplay);
                    HDVC.Forms.Common.GUIHelper.ShowMessageBox(msg2,
                                         MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, null);
                }
                else
                {
                    HDVC.Forms.Common.ErrorManager.ShowError(errorCode);
                }
            }
            // Reached after a null table from CheckImportFile or after the catch.
            return false;
        }
        /// <summary>
        /// AddressBookのエクスポート処理, Export処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportAddresssBook(object sender, DoWorkEventArgs e)
        {
            // Same m_result contract as the import method: it stays true unless ExportAddressBook
            // throws.
            m_result = true;
            try
            {
                // アドレス帳のエクスポート処理を実行する。
                AddressBookManager.ExportAddressBook(m_fileName);
            }
            catch (Exception err)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
                HDVC.Forms.Common.GUIEventLogger.Error(methodName + " Error message " + err.Message);

                m_result = false;

                // 共通のエラーハンドラ呼び出し
                int errorCode = 0;
                // 例外の判断
                if (err is System.Data.SQLite.SQLiteException)
                {
                    // DB例外の場合
                    errorCode = 10200;
                }
                else if (err is System.UnauthorizedAccessException)
                {
                    // 例外の場合
                    // エラー内容: 書き込みのエラー 
                    errorCode = 10203;
                }
                else if (err is System.IO.IOException) 
                {
                    // IO例外の場合
                    // エラー内容: 書き込みのエラー
                    errorCode = 10203;
                }
                else if (err is System.InvalidOperationException)
                {
                    // エラー内容: 書き込みのエラー
                    errorCode = 10203;
                }
                string msg2 = "";
                // UnauthorizedAccessException, IOException and InvalidOperationException all map
                // to 10203 and get the file-name message. A SQLite error (10200) or any other
                // exception (0) goes to ShowError instead.
                if (errorCode == 10203)
                {
                    msg2 = HDVC.Business.GUIDataManager.LocalizeManager.GetString(HDVC.Forms.Common.ErrorManager.GetErrorMessage(errorCode));
                    // Same placeholder order as in CheckFileImport, so a five-X token is not
                    // split.
                    msg2 = msg2.Replace("XXXXX", m_fileNameDisplay);
                    msg2 = msg2.Replace("XXXX", m_fileNameDisplay);
                    HDVC.Forms.Common.GUIHelper.ShowMessageBox(msg2,
                                         MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, null);
                }
                else
                {
                    HDVC.Forms.Common.ErrorManager.ShowError(errorCode);
                }
            }
        }

        /// <summary>
        /// AddressBookインポート処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddressBookMenuItemImport_Click(object sender, MouseEventArgs e)
        {
            // The menu is closed whatever mouse button was pressed, before the button is checked.
            m_contextMenu.Close();
            
            // A null e lets code call the handler directly. From the mouse, only the left button
            // goes on.
            if (e == null || MouseButtons.Left == e.Button)
            {
                try
                {
                    // ファイルダイアログ表示
                    OpenFileDialog dlgOpen = new OpenFileDialog();      // ファイルを開くダイアログ
                    dlgOpen.InitialDirectory = "C:\\";                  // デフォルトで表示されるフォルダ
                    dlgOpen.Title = GUIDataManager.LocalizeManager.GetString("LBL_M_HDVC_WINDOW").ToString(); // ダイアログのタイトル
                    dlgOpen.DefaultExt = "xml";                          // デフォルトの拡張子
                    if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                    {
                        // The suggested file name depends on the connection mode: IP mode suggests
                        // the IP prefix, and any other mode the NAT prefix.
                        dlgOpen.FileName = "HDVCMW_AddressBook_IP*.xml";  // デフォルトのファイル名
                    }
                    else
                    {
                        dlgOpen.FileName = "HDVCMW_AddressBook_NAT*.xml";  // デフォルトのファイル名
                    }
                    dlgOpen.Filter = "(*.xml)|*.xml";                      // ファイルの種類を指定
                    dlgOpen.FilterIndex = 1;                              // はじめに選択される種類
                    dlgOpen.CheckPathExists = true;                        // "存在しないパスです" を表示する
                    dlgOpen.CheckFileExists = true;                        // "存在しないファイル名です" を表示する
                    dlgOpen.RestoreDirectory = true;                       // カレントディレクトリを復元する
                    dlgOpen.ReadOnlyChecked = true;                        // 読込み専用
                    dlgOpen.AutoUpgradeEnabled = false;                    // ファイルダイアログのデザインが古くする
                    // ファイルを選ぶときにダイアログをだす
                    bool isImportAddressBook = false;

                    // already exec import address book
                    if (AddressBookManager.GetAddressBookItemCount(GUIDataManager.ConnectionMode) == 0)
                    {
                        // With no entries for the current mode there is nothing to replace, so no
                        // confirmation is asked. Otherwise the user must answer Yes, because the
                        // import deletes all entries of this mode first.
                        isImportAddressBook = true;
                    }
                    else if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_IMP_EXEC"),
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null) == DialogResult.Yes)
                    {
                        isImportAddressBook = true;
                    }
                    if (isImportAddressBook)
                    {
                        if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                        {
                            // m_fileName and m_fileNameDisplay are form fields read by
                            // CheckFileImport and ImportAddresssBook, so both must be set before
                            // either call.
                            m_fileName = dlgOpen.FileName;

                            // For example, "C:\\data\\HDVCMW_AddressBook_IP1.xml" gives
                            // "HDVCMW_AddressBook_IP1", which ValidateFileName then processes for
                            // display in messages.
                            m_fileNameDisplay = GUIHelper.ValidateFileName(System.IO.Path.GetFileNameWithoutExtension(m_fileName));
                            //アドレス帳の入力チェック
                            if (CheckFileImport())
                            {
                                // The wait cursor covers the import, which runs synchronously on
                                // the UI thread here since ImportAddresssBook is called directly.
                                Cursor.Current = Cursors.WaitCursor;
                                //ファイルを読み込んで
                                ImportAddresssBook(null, null);
                                // When m_result is false, ImportAddresssBook has already shown its
                                // own error, so nothing more is shown here.
                                if (m_result)
                                {
                                    // Reloaded again so the list shows the imported entries. The
                                    // reload inside ImportAddresssBook ran while the list was
                                    // still empty.
                                    m_formAddressBook.ReloadAddressBookListView();
                                    Cursor.Current = Cursors.Default;
                                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_IMP_COMP"),
                                                              MessageBoxButtons.OK, MessageBoxIcon.Information, 0, true, false, null);//インポートが完了
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // UI操作可能にする)DIALOG
                    Cursor.Current = Cursors.Default;

                    // The helpers catch their own exceptions, so this catch sees failures from the
                    // dialog setup, the count query, the prompts and the final reload.
                    string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                        MethodBase.GetCurrentMethod().Name;
                    HDVC.Forms.Common.GUIEventLogger.Error(methodName + " Error message " + err.Message);

                    // 共通のエラーハンドラ呼び出し
                    int errorCode = 0;
                    // 例外の判断
                    if (err is System.Data.SQLite.SQLiteException)
                    {
                        // DB例外の場合
                        errorCode = 10200;
                    }
                    // Only a SQLite exception gets a specific code. Everything else is shown with
                    // code 0.
                    ErrorManager.ShowError(errorCode);

                }
            }
        }
        /// <summary>
        /// AddressBookのExport
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddressBookMenuItemExport_Click(object sender, MouseEventArgs e)
        {
            m_contextMenu.Close();

            if (e == null || MouseButtons.Left == e.Button)
            {
                try
                {
                    // ファイルダイアログ表示
                    SaveFileDialog dlgSave = new SaveFileDialog();               // ファイルを保存するダイアログ
                    dlgSave.InitialDirectory = "C:\\";                           // デフォルトで表示されるフォルダ
                    dlgSave.Title = GUIDataManager.LocalizeManager.GetString("LBL_M_HDVC_WINDOW").ToString(); // ダイアログのタイトル
                    if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                    {
                        // The name has no extension. AddExtension with DefaultExt ".xml" makes the
                        // dialog return e.g. "...\\HDVCMW_AddressBook_IP.xml".
                        dlgSave.FileName = "HDVCMW_AddressBook_IP";  // デフォルトのファイル名
                    }
                    else
                    {
                        dlgSave.FileName = "HDVCMW_AddressBook_NAT";  // デフォルトのファイル名
                    }
                    dlgSave.DefaultExt = ".xml";                                 // デフォルトの拡張子
                    dlgSave.Filter = "(*.xml)|*.xml";                            // ファイルの種類を指定
                    dlgSave.FilterIndex = 1;                                     // はじめに選択される種類
                    dlgSave.CheckPathExists = true;                              // "存在しないパスです" を表示する
                    // With OverwritePrompt the dialog asks before it returns a file that already
                    // exists.
                    dlgSave.OverwritePrompt = true;                              // 上書き確認を表示する
                    dlgSave.ShowHelp = true;                                     // ヘルプを表示する
                    dlgSave.RestoreDirectory = true;                             // カレントディレクトリを復元する
                    dlgSave.AddExtension = true;                                 // 拡張子をつける
                    dlgSave.AutoUpgradeEnabled = false;                          // ファイルダイアログのデザインが古くする

                    // ファイルを保存するダイアログを表示する
                    DialogResult result = dlgSave.ShowDialog(this);
                    // file save はOKの場合、処理する
                    if (result == DialogResult.OK)
                    {
                        // Same field contract as in the import handler: ExportAddresssBook reads
                        // m_fileName, and its write-error message uses m_fileNameDisplay.
                        m_fileName = dlgSave.FileName;

                        m_fileNameDisplay = GUIHelper.ValidateFileName(System.IO.Path.GetFileNameWithoutExtension(m_fileName));

                        // アドレス帳のエクスポート
                        ExportAddresssBook(null, null);
                        // The completion message appears only when ExportAddresssBook caught
                        // nothing. Its own error message has already been shown otherwise.
                        if (m_result)
                        {
                            // 正常終了の場合、エクスポート完了を表示
                            string msg = GUIDataManager.LocalizeManager.GetString("MSG_M_EXP_COMP");
                            GUIHelper.ShowMessageBox(msg,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Information, 0, true, false, null);
                        }
                    }
                }
                catch (Exception err)
                {
                    string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                        MethodBase.GetCurrentMethod().Name;
                    HDVC.Forms.Common.GUIEventLogger.Error(methodName + " Error message " + err.Message);

                    // 共通のエラーハンドラ呼び出し
                    int errorCode = 0;
                    // 例外の判断
                    if (err is System.Data.SQLite.SQLiteException)
                    {
                        // DB例外の場合
                        errorCode = 10200;
                    }
                    // As in the import handler, only a SQLite exception gets a specific code here.
                    ErrorManager.ShowError(errorCode);
                }
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Quit事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsunagaruMenuItemEnd_Click(object sender, MouseEventArgs e)
        {
            m_contextMenu.Close();

            // Only a left click, or a call with null e, closes the form. The menu is closed in
            // either case.
            if (e == null || MouseButtons.Left == e.Button)
            {
                // 画面を終了させる。
                Close();
            }
        }

        /// <summary>
        /// 履歴予約の全部削除処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HistoryMenuItemDeleteAll_Click(object sender, MouseEventArgs e)
        {
            m_contextMenu.Close();

            // Entries of the current connection mode are deleted only after a Yes answer. The list
            // view is then told to drop all rows with the "DeleteAll" command, so the screen
            // matches the stored data.
            if (e == null || MouseButtons.Left == e.Button)
            {
                // 全部削除しますますか？
                if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_CLEAR_ALL_HISOTRY"),
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null) == DialogResult.Yes)
                {
                    // History画面の履歴リストの全ての選択項目の削除を行う。
                    HistoryManager.DeleteAllHistoryData(GUIDataManager.ConnectionMode);

                    // History画面の履歴リストでデータの削除を行う。
                    m_formHistory.UpdateHistoryItem("DeleteAll");

                    //画面を非表示して
                    m_formDisplayHistoryOperation.Hide();

                    // All three status fields are moved to gsHistory together after the operation
                    // panel is hidden, so later status checks see the plain history screen.
                    GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsHistory;
                    GUIDataManager.PrevDialStatus = GUIStatus.gsHistory;
                    GUIDataManager.MainGUIStatus = GUIStatus.gsHistory;


                }
            }
        }

        #endregion

        #region Common Method

        /// <summary>
        /// pictureBoxTsunagaruMenuのContextMenuを表示する。
        /// </summary>
        private void LoadContextMenu()
        {
            // Clearing drops the old items. When the status matches none of the three branches
            // below, m_contextMenu keeps this emptied menu.
            if (m_contextMenu != null)
            {
                // 以前に表示していたContextMenuを消去する。
                m_contextMenu.Items.Clear();
            }

            // Each branch builds a new ContextMenuStrip for the screen in MainGUIStatus and stores
            // it in m_contextMenu. The detail screens share the menu of their list screen.
            if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer)
            {
                // Dialer画面表示中(通信可(PANEL更新可能))の場合

                // MENUメニュー用のContextMenuを作成する。
                ContextMenuStrip menu = new ContextMenuStrip();

                ToolStripMenuItem menuItem1 = new ToolStripMenuItem();
                menuItem1.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_QUIT");

                menuItem1.TextAlign = ContentAlignment.MiddleCenter;
                // The Dialer menu holds only Quit, so index 0 below is that item.
                menu.Items.Add(menuItem1);

                // TsunagaruMenuの"Quit"を追加する。
                menu.Items[0].MouseDown += new MouseEventHandler(TsunagaruMenuItemEnd_Click);
                menu.ShowCheckMargin = false;
                menu.ShowImageMargin = false;
                menu.ShowItemToolTips = false;

                // The field now points at the new strip, and the old one is no longer referenced
                // from here.
                m_contextMenu = menu;
            }
            else if ((GUIDataManager.MainGUIStatus == GUIStatus.gsHistory) || (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory))
            {
                // History画面表示中(通信可(PANEL更新可能))の場合

                // MENUメニュー用のContextMenuを作成する。
                ContextMenuStrip menu = new ContextMenuStrip();

                // TsunagaruMenuの"Delete All History"を追加する。
                ToolStripMenuItem menuItem1 = new ToolStripMenuItem();
                menuItem1.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_HISTORY_DELETE_ALL");

                // TsunagaruMenuの"Quit"を追加する。
                ToolStripMenuItem menuItem2 = new ToolStripMenuItem();
                menuItem2.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_QUIT");

                menuItem2.TextAlign = ContentAlignment.MiddleCenter;
                menuItem2.Width = menu.Width;
                menu.Items.Add(menuItem1);
                menu.Items.Add(menuItem2);



                // Handlers are bound by index, so index 0 must stay Delete All and index 1 Quit,
                // matching the Add order above. Delete All is disabled when the history list holds
                // no item.
                menu.Items[0].MouseDown += new MouseEventHandler(HistoryMenuItemDeleteAll_Click);
                menu.Items[1].MouseDown += new MouseEventHandler(TsunagaruMenuItemEnd_Click);
                menu.ShowCheckMargin = false;
                menu.ShowImageMargin = false;
                menu.ShowItemToolTips = false;

                // 履歴予約が一件もない場合は
                if (m_formHistory.GetHistoryItemNum() == 0)
                {
                    // Delete All Historyを2階調表示にする。
                    menu.Items[0].Enabled = false;
                }

                m_contextMenu = menu;
            }
            else if ((GUIDataManager.MainGUIStatus == GUIStatus.gsAddressBook) || (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook))
            {
                // AddressBook画面表示中(通信可(PANEL更新可能))の場合

                // MENUメニュー用のContextMenuを作成する。
                ContextMenuStrip menu = new ContextMenuStrip();

                // TsunagaruMenuの"Export"を追加する。
                ToolStripMenuItem menuItem1 = new ToolStripMenuItem();
                menuItem1.Text = GUIDataManager.LocalizeManager.GetString("LBL_11_19_DATA_EXPORT");

                menuItem1.TextAlign = ContentAlignment.MiddleCenter;

                // TsunagaruMenuの"Import"を追加する。
                ToolStripMenuItem menuItem2 = new ToolStripMenuItem();
                menuItem2.Text = GUIDataManager.LocalizeManager.GetString("LBL_11_19_DATA_IMPORT");

                menuItem2.TextAlign = ContentAlignment.MiddleCenter;

                // TsunagaruMenuの"Quit"を追加する。
                ToolStripMenuItem menuItem3 = new ToolStripMenuItem();
                menuItem3.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_QUIT");

                menuItem3.TextAlign = ContentAlignment.MiddleCenter;
                menuItem3.Width = menu.Width;

                menu.Items.Add(menuItem1);
                menu.Items.Add(menuItem2);
                menu.Items.Add(menuItem3);

                // The order Export, Import, Quit must match the Add order, because both these
                // bindings and the disabling loop below go by index.
                menu.Items[0].MouseDown += new MouseEventHandler(AddressBookMenuItemExport_Click);
                menu.Items[1].MouseDown += new MouseEventHandler(AddressBookMenuItemImport_Click);
                menu.Items[2].MouseDown += new MouseEventHandler(TsunagaruMenuItemEnd_Click);
                menu.ShowCheckMargin = false;
                menu.ShowImageMargin = false;
                menu.ShowItemToolTips = false;

                // セレクトされた項目有無の場合
                if (m_formAddressBook.ExistSelectedItem())
                {
                    // Indices 0 and 1 are Export and Import. While any address book row is
                    // selected, both are disabled and only Quit at index 2 stays usable.
                    for (int i = 0; i < 2; i++)
                    {
                        // Export, Import
                        menu.Items[i].Enabled = false;
                    }
                }

                m_contextMenu = menu;
            }
        }

        #endregion

        /// <summary>
        /// READYのイメージとランプを更新する
        /// </summary>
        /// <param name="readyStatus">readyの状態</param>
        private void UpdateReadyStatus(bool readyStatus)
        {
            // A call from another thread is posted to the UI thread with BeginInvoke and returns
            // at once. The readyStatus argument is only logged and passed on, since the UI-thread
            // branch recomputes readiness itself.
            if (this.InvokeRequired)
            {
                DataBaseLog_Printf("[GUI] invoke state: " + readyStatus.ToString());

                // GUI is Created and Created Handled
                if (m_loadGUI == false)
                {
                    DataBaseLog_Printf("[GUI] Update Request while GUI is UnLoaded");
                    // Even before the GUI is loaded, the update is posted rather than dropped;
                    // only the log line differs from the normal path.
                    this.BeginInvoke(new UpdateReadyStatusHandler(UpdateReadyStatus), new object[] { readyStatus });
                    return;
                }

                try {
                    // If BeginInvoke throws, it is tried once more. A second failure leaves the
                    // catch and reaches the caller.
                    this.BeginInvoke(new UpdateReadyStatusHandler(UpdateReadyStatus), new object[] { readyStatus });
                }
                catch
                {
                    DataBaseLog_Printf("[GUI] Update Request in try catch");
                    this.BeginInvoke(new UpdateReadyStatusHandler(UpdateReadyStatus), new object[] { readyStatus });
                }
            }
            else
            {
                DataBaseLog_Printf("[GUI] sync state: " + readyStatus.ToString());
                // These three values go into the notification at the end and stay 0 unless set
                // below. For example, a not-ready state sends 0, 0, 0.
                UInt16 netStatus = 0;
                //unreadyで使われる変数
                UInt16 matrixStatus = 0;
                // ネットワークシグナル
                UInt32 network_Signal = 0;

                // READYの状態を変更する
                bool ready = GUIDataManager.CheckReadyCondition();
                // Readiness is read from CheckReadyCondition when this runs on the UI thread, not
                // taken from the parameter, so a value posted earlier cannot decide the header.
                DataBaseLog_Printf("[GUI] ready check again: " + ready.ToString());
                if (ready == false)
                {
                    // In IP mode the mode icon is hidden. In any other mode it stays visible even
                    // when not ready.
                    if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                    {
                        pictureBoxModeIcon.Hide();
                    }
                    else
                    {
                        pictureBoxModeIcon.Show();
                    }
                    tableLayoutPanelHeaderStatus.BackgroundImage = HDVC.Properties.Resources.title_2;
                    pictureBoxReadyIcon.Image = HDVC.Properties.Resources.icon_5;
                    pictureBoxReadyIcon.Show();
                    DataBaseLog_Printf("[GUI] Change Ready Condition : Red");

                    network_Signal = 0;
                }
                else
                {
                    // matrixStatus is 1 whenever ready. netStatus and the signal level are filled
                    // only during communication or document sharing.
                    matrixStatus = 1;
                    // 通信中でかつRTSPとUDPPがConnectedの場合以外は
                    if ((GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate) ||
                        (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc))
                    {
                        netStatus = 1;

                        // アイコン変更をする
                        NetStatus networkStatus = (NetStatus)(GUIDataManager.StatusButton.GetButtonFromID(25)).Status;
                        // The status of button ID 25 maps level 1..4 to signal 0..3, and any other
                        // value gives 0. For example, ready in gsCommunicate with nsLevel2 sends
                        // 1, 1, 1.
                        switch (networkStatus)
                        {
                            case NetStatus.nsLevel1: network_Signal = 0;
                                break;
                            case NetStatus.nsLevel2: network_Signal = 1;
                                break;
                            case NetStatus.nsLevel3: network_Signal = 2;
                                break;
                            case NetStatus.nsLevel4: network_Signal = 3;
                                break;
                            default: network_Signal = 0;
                                break;
                        }
                    }

                    // Ready in IP mode splits on CheckStunReadyCondition. Not ready shows icon_6
                    // on title_4 (logged Yellow), and ready hides both icons on title_1 (logged
                    // Blue). Any other mode shows the mode icon on title_3 (logged Green).
                    if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                    {
                        // NAT未実行を確認する
                        bool stunReady = GUIDataManager.CheckStunReadyCondition();
                        if (stunReady == false)
                        {
                            pictureBoxModeIcon.Hide();
                            pictureBoxReadyIcon.Image = HDVC.Properties.Resources.icon_6;
                            pictureBoxReadyIcon.Show();
                            tableLayoutPanelHeaderStatus.BackgroundImage = HDVC.Properties.Resources.title_4;
                            DataBaseLog_Printf("[GUI] Change Ready Condition : Yellow");
                        }
                        else
                        {
                            pictureBoxReadyIcon.Hide();
                            pictureBoxModeIcon.Hide();
                            tableLayoutPanelHeaderStatus.BackgroundImage = HDVC.Properties.Resources.title_1;
                            DataBaseLog_Printf("[GUI] Change Ready Condition : Blue");
                        }
                    }
                    else
                    {
                        pictureBoxReadyIcon.Hide();
                        pictureBoxModeIcon.Show();
                        tableLayoutPanelHeaderStatus.BackgroundImage = HDVC.Properties.Resources.title_3;
                        DataBaseLog_Printf("[GUI] Change Ready Condition : Green");
                    }
                }
                // 通信中でかつRTSPとUDPPがConnectedの場合以外は
                // この処理は状態を元に戻すための処理になるので,
                // wanningを出さないように,
                // Dialing, Calling, Send MsgもここでSet Address Bookにする
                if ((GUIDataManager.MainGUIStatus != GUIStatus.gsCommunicate) &&
                    (GUIDataManager.MainGUIStatus != GUIStatus.gsShareDoc) &&
                    (GUIDataManager.MainGUIStatus != GUIStatus.gsDisCall) &&
                    (GUIDataManager.MainGUIStatus != GUIStatus.gsManInCal) &&
                    (GUIDataManager.MainGUIStatus != GUIStatus.gsAutoInCall) &&
                    (GUIDataManager.MainGUIStatus != GUIStatus.gsOutCall))
                {
                    // SetAddressStatus runs for every status except the six listed, so a ready
                    // change during those screens leaves their state as it is.
                    SetAddressStatus();
                }

                // The notification goes out only when m_ExtServer exists. It is sent after the
                // header update, whatever readiness was found.
                if (m_ExtServer != null)
                {
                    // 信号状態の変更を通知する
                    SendNotify((UInt16)NotifyCode.SIGNAL_CHANGE, (UInt16)matrixStatus, (UInt16)netStatus, (UInt32)network_Signal);
                }
            }
        }

        #region For WoWMessage

        /// <summary>
        /// DIALERクリック事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxTsunagaruDialer_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click, or null e, only sets MainGUIStatus and clears the dialer number. This
            // handler does not call ShowDialer.
            if (e == null || MouseButtons.Left == e.Button)
            {
                //変数の変更
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                //番号を削除
                m_formDialer.ClearConnectNumber();
            }
            else
            {
                // Any other button unselects the tab image unless the dialer is already the
                // current screen, keeping the tab highlight in line with MainGUIStatus.
                if (GUIStatus.gsDialer != GUIDataManager.MainGUIStatus)
                {
                    pictureBoxTsunagaruDialer.ForceUnSelect();
                }
            }
        }
        /// <summary>
        /// AddressBookタブを選択状態にする
        /// </summary>
        public void ForceSelectAddressBook()
        {
            pictureBoxTsunagaruAddressBook.ForceSelect();
        }

        /// <summary>
        /// Diler表示処理
        /// </summary>
        private void ShowDialer()
        {
            GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsDialer;

            // 上部タブのGUIを更新
            pictureBoxTsunagaruDialer.ForceSelect();

            // 表示時処理
            if (m_clickedTsunagaruHistory)
            {
                // Each Show method sets its own flag and clears the flag of the form it hides, so
                // with this pattern at most one flag is true. The else-if therefore hides at most
                // one form before HideAllDisplayForm runs.
                m_formHistory.Hide();
                m_clickedTsunagaruHistory = false;
                pictureBoxTsunagaruHistory.ForceUnSelect();
            }
            else if (m_clickedTsunagaruAddressBook)
            {
                m_formAddressBook.Hide();
                m_clickedTsunagaruAddressBook = false;
                pictureBoxTsunagaruAddressBook.ForceUnSelect();
            }

            HideAllDisplayForm();

            // Dialer画面表示
            m_formDialer.Show();
            // Focus is set after Show, since a control on a hidden form cannot take focus.
            m_formDialer.FocusDialerNumber();
            m_formDialer.EnableCallButton(true);

            // ナンバー登録フラグ
            if (m_isDeleteNumber)
            {
                // When m_isDeleteNumber is set, the number typed earlier is cleared each time the
                // dialer is shown.
                m_formDialer.ClearConnectNumber();
            }

            // 表示中フラグ
            m_clickedTsunagaruDialer = true;
        }

        /// <summary>
        /// HISTORYクリック事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxTsunagaruHistory_MouseDown(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                //変数の変更
                GUIDataManager.PrevDialStatus = GUIStatus.gsInitialize;
                // PrevDialStatus is reset to gsInitialize, and both MainGUIStatus and
                // BeforeCallGUIStatus point at history. The dialer number is cleared on every left
                // click.
                GUIDataManager.MainGUIStatus = GUIStatus.gsHistory;
                GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsHistory;
                //番号を削除
                m_formDialer.ClearConnectNumber();
            }
            else
            {
                // Same tab-highlight rule as the dialer handler, for the history tab.
                if (GUIStatus.gsHistory != GUIDataManager.MainGUIStatus)
                {
                    pictureBoxTsunagaruHistory.ForceUnSelect();
                }
            }
        }

        /// <summary>
        /// History表示処理
        /// </summary>
        private void ShowHistory()
        {
            // 表示時処理
            if (m_clickedTsunagaruDialer)
            {
                // Hides whichever of the dialer or address book forms was flagged as shown.
                m_formDialer.Hide();
                m_clickedTsunagaruDialer = false;
                pictureBoxTsunagaruDialer.ForceUnSelect();
            }
            else if (m_clickedTsunagaruAddressBook)
            {
                m_formAddressBook.Hide();
                m_clickedTsunagaruAddressBook = false;
                pictureBoxTsunagaruAddressBook.ForceUnSelect();
            }

            HideAllDisplayForm();

            // History画面表示
            m_formHistory.ClearSelection();
            m_formHistory.Show();
            m_formHistory.EnableCallButton(true);
            m_formHistory.EnableCallButton(false);

            // 表示中フラグ
            m_clickedTsunagaruHistory = true;
        }

        /// <summary>
        /// AddressBookクリック事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxTsunagaruAddressBook_MouseDown(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                // The New/Old name, kana and number pairs are reset to empty only when arriving
                // from another screen. Clicking the tab while already in the address book keeps
                // them.
                if (GUIDataManager.MainGUIStatus != GUIStatus.gsAddressBook)
                {
                    string data = "";
                    AddressBookManager.NewName = data;
                    AddressBookManager.OldName = data;
                    string data1 = "";
                    AddressBookManager.NewKana = data1;
                    AddressBookManager.OldKana = data1;
                    string data2 = "";
                    AddressBookManager.NewConnectNumber = data2;
                    AddressBookManager.OldConnectNumber = data2;
                }
                //変数の変更
                GUIDataManager.PrevDialStatus = GUIStatus.gsInitialize;
                GUIDataManager.MainGUIStatus = GUIStatus.gsAddressBook;
                //Addressbookの呼び出しGUIStatus
                GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsAddressBook;
                //番号を削除
                m_formDialer.ClearConnectNumber();
            }
            else
            {
                // Same tab-highlight rule as the dialer handler, for the address book tab.
                if (GUIStatus.gsAddressBook != GUIDataManager.MainGUIStatus)
                {
                    pictureBoxTsunagaruAddressBook.ForceUnSelect();
                }
            }
        }

        /// <summary>
        /// AddresssBook表示処理
        /// </summary>
        private void ShowAddressBook()
        {
            // 表示時処理
            if (m_clickedTsunagaruDialer)
            {
                // Follows ShowHistory, with the dialer and history forms as the ones that may need
                // hiding.
                m_formDialer.Hide();
                m_clickedTsunagaruDialer = false;
                pictureBoxTsunagaruDialer.ForceUnSelect();
            }
            else if (m_clickedTsunagaruHistory)
            {
                m_formHistory.Hide();
                m_clickedTsunagaruHistory = false;
                pictureBoxTsunagaruHistory.ForceUnSelect();
            }

            HideAllDisplayForm();

            // Address Book画面のアドレス帳リストの選択解除を行う。
            m_formAddressBook.ClearSelection(1);

            // Address Book画面表示
            m_formAddressBook.Show();
            m_formAddressBook.EnableCallButton(true);
            m_formAddressBook.EnableCallButton(false);

            // 表示中フラグ
            m_clickedTsunagaruAddressBook = true;
        }
        /// <summary>
        /// TsunagaruMenu PanelのON/OFF
        /// </summary>
        /// <param name="displayMode"></param>
        private void ShowTsunagaruPanel(DisplayMode displayMode)
        {
            // Only dmSpecial hides the panel and only dmShowNormal shows it. Any other mode leaves
            // it as it is.
            if (displayMode == DisplayMode.dmSpecial) // TopPanel非表示
            {
                panelTsunagaru.Hide();
            }
            else if (displayMode == DisplayMode.dmShowNormal) // TopPanel表示
            {
                panelTsunagaru.Show();
            }
        }
        /// <summary>
        /// DVCのB9メニュー（左右ナビゲーター）の展開・収縮処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxToolbarB9Menu_MouseDown(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                // IsB9Show flips on each left press, and only a flip to true opens the menu. From
                // false it becomes true and runs the Click handler; from true it becomes false and
                // nothing else happens here.
                IsB9Show = !IsB9Show;

                // The menu opens only if the control's Name equals this literal, so renaming the
                // control in the designer stops it from opening here.
                if (IsB9Show && pictureBoxToolbarB9Menu.Name == "pictureBoxToolbarB9Menu")
                {
                    // IsB9Showing marks that this press opened the menu. MouseUp reads the flag
                    // and then clears it.
                    IsB9Showing = true;

                    // チェンジしない
                    isNotchangeSource = false;
                    // isNotchangeSource is false only during the Click call and is left true
                    // afterwards, whatever it was before.
                    pictureBoxToolbarB9Menu_Click(sender, e);
                    // チェンジしない
                    isNotchangeSource = true;
                }

            }
        }
        /// <summary>
        /// DVCのB9メニュー（左右ナビゲーター）の展開・収縮処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxToolbarB9Menu_MouseUp(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {

                // When the B5 or B6 menu was open, the release reopens B9 unless this press
                // already did, then clears both flags. For example, with B5 open and a press that
                // flipped IsB9Show to false, the release forces IsB9Show true and calls Click.
                if (IsB5Showing || IsB6Showing)
                {
                    if (!IsB9Showing)
                    {
                        IsB9Show = true;

                        // チェンジしない
                        isNotchangeSource = false;
                        pictureBoxToolbarB9Menu_Click(sender, e);
                        // チェンジしない
                        isNotchangeSource = true;
                    }

                    IsB5Showing = false;
                    IsB6Showing = false;
                }
                // Cleared on every left release, so IsB9Showing only lasts from one press to its
                // release.
                IsB9Showing = false;
            }
        }
        /// <summary>
        /// DVCのB9メニュー（左右ナビゲーター）の展開・収縮処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxToolbarB9Menu_MouseEnter(object sender, EventArgs e)
        {

            // Resetting IsB9Show on entry makes the next press flip it back to true and open the
            // menu. For example, true becomes false on entry, and the press then makes it true and
            // runs Click.
            if (IsB9Show && pictureBoxToolbarB9Menu.Name == "pictureBoxToolbarB9Menu")
            {
                IsB9Show = false;
            }
        }
        /// <summary>
        /// マイクMuteメニューのClick処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxToolbarB4MicMute_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left release, or null e, is forwarded to the Click handler.
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxToolbarB4MicMute_Click(sender, e);
            }
        }

        /// <summary>
        /// マイク感度のメニューイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxToolbarB5MicVolume_MouseUp(object sender, MouseEventArgs e)
        {
            if (e == null || MouseButtons.Left == e.Button)
            {
                // IsB5ShowClick flips on each left release. True opens the volume menu and sets
                // IsB5Showing, which the B9 MouseUp handler reads; false clears IsB5Showing.
                IsB5ShowClick = !IsB5ShowClick;
                if (IsB5ShowClick)
                {
                    pictureBoxToolbarB5MicVolume_Click(sender, e);
                    IsB5Showing = true;
                    // On these five screens IsB9Showing is cleared, so the next B9 release reopens
                    // B9 through the IsB5Showing path.
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer
                    || GUIDataManager.MainGUIStatus == GUIStatus.gsHistory
                    || GUIDataManager.MainGUIStatus == GUIStatus.gsAddressBook
                    || GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory
                    || GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook)
                    {
                        // GUIStatus が上記の場合には、B9メニュー閉じる
                        IsB9Showing = false;
                    }
                }
                else
                {
                    IsB5Showing = false;
                }
            }
        }

        #endregion
    }
}
