/*
 * Builds the settings menu: a one-column list whose rows are created for the current connection
 * mode (12 rows in Tsunagaru mode, 15 in IP mode) and open a settings form in the main window when
 * clicked. ClickItem and GotoNextItemService send a row name or wizard step name to
 * SelectSettingForm. SelectSettingForm records the current, previous and last-visited names,
 * creates the new form, attaches it through MainHDVC and releases the previous one. The service
 * registration, extension and release wizards run their server calls (captcha, registrable
 * numbers, provisioning, deactivation) as ProgressDialog work handlers, and each reports back
 * through an error-code field where -1 means success. EnableServiceItem and the two gray-out
 * routines enable or gray rows from service state, network status and the stored NAT settings, and
 * SettingMenu_Load must run before any form switch because it finds the MainHDVC host.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SQLite;
using System.Web;
using System.Net;

using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms.Common;
using HDVC.Forms;
using HDVC.Properties;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// SettingMenu 
    /// </summary>
    public class SettingMenu : Form
    {	
        #region variable
        /// <summary>
        /// Fixed row positions used only by the two NAT toggle handlers, which act only in IP mode.
        /// They are not taken from SettingMenuItemIndexIPMode, so they have to match that row order
        /// by hand.
        /// </summary>
        private const int STATIC_NAT_SETTING_SEQ = 3;
        private const int DYNAMIC_NAT_SETTING_SEQ = 4;

		/// <summary>
		/// The menu list itself. LoadSettingMenu creates its rows, and every other method addresses
		/// a row by index through the enum of the active connection mode.
		/// </summary>
		private CustomListView m_listviewMenuSetting;

		/// <summary>
		/// Form shown for the current item. It stays null while Sound or Camera is shown, because
		/// those forms live in their own fields, and also when a service step stops before creating
		/// its form.
		/// </summary>
		private Form m_currentForm;
		/// <summary>
		/// The form that was current before the latest switch. It is kept only until
		/// SelectSettingForm or ClosePreviouseSettingForm detaches it from the host.
		/// </summary>
		private Form m_prevForm;
        /// <summary>
        /// Camera settings form. It is kept apart from m_currentForm because it subscribes to the
        /// language and self-view events, and those handlers must be removed when it closes.
        /// </summary>
        private SettingCamera m_cameraForm;
        /// <summary>
        /// Sound settings form. It is typed as Form and cast to SettingSound wherever its own
        /// members are called.
        /// </summary>
        private Form m_soundForm;

		/// <summary>
		/// Captcha image filled by GetCapchaImage and passed to the first registration, extension
		/// or release form when that form is created.
		/// </summary>
		private Image m_captchaImage;

		// NULLで初期化すること
		private string m_currentItemName;
		/// <summary>
		/// Name handled by the last SelectSettingForm pass that did not fail; it decides how the
		/// previous form is released on the next switch. It is null until the first switch, so that
		/// switch releases nothing.
		/// </summary>
		private string m_prevItemName;

        /// <summary>
        /// Result of GetCapchaImage: -1 on success, otherwise the code that ConnectToServer turns
        /// into a retry question.
        /// </summary>
        private int m_errorCode = -1;
		private MainHDVC m_mainHDVC;

		// 設定するアイテム名称
		// LastItemはサービス登録で次に遷移する画面であるるFirst画面がパスワード無効化の
		// エラーで戻る画面をすサーバから取得することで再現している。
		// 状態は１段階のみ保存可能
		private string m_lastItemName = "";
		/// <summary>
		/// Together with m_lastItemName this is a one-step history of visited items.
		/// GotoNextItemService falls back to this value when it is called with an empty name.
		/// </summary>
		private string m_last1StepItemName = "";

		// ネットワーク状態
		bool m_checkNetwork = false;

        // 登録可能番号
        private int m_getNumberErrorCode = -1;
        /// <summary>
        /// Registrable numbers returned by GetNumber and passed to SettingServiceRegistration3.
        /// This list is replaced only by a successful fetch.
        /// </summary>
        private List<string> m_listConnectNumber = new List<string>();



        // 登録情報の取得は記憶域にキャッシュして表示しており、
        // 記憶域の情報は常に正とは限らず、サーバ情報でレコードが削除されていると置換えられないことがあるため、
        // サーバ情報を再取得する条件となるフラグを保持しています。
        private TsunagaruNET.ProvisioningSetting m_provisionSettting;
        /// <summary>
        /// -1 after a successful GetProvisionSetting call; otherwise 0, 10501, 10502 or the failure
        /// code carried by the server exception.
        /// </summary>
        private int m_getProvisioningErrorCode = -1;
        /// <summary>
        /// Set by GetProvisionSetting when the service is not enabled or has no expiry.
        /// GetProvisionSettingData then deactivates the service and reports 10501. An exception
        /// during the fetch leaves this flag at its previous value.
        /// </summary>
        private bool m_bReGetProvisioning = false;

        /// <summary>
        /// Designer container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region public method
		/// <summary>
		/// SettingMenu(Constructor)
		/// </summary>
        public SettingMenu()
        {
            // ログ 開始
            string logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                + MethodBase.GetCurrentMethod().Name;
            // Writes an entry log as namespace/class/method; the other logging methods build the
            // same string.
            GUIEventLogger.Info(logInfo + " Info");

            // InitializeComponent runs first: it hooks Load and FormClosed, and SetupMainLayout
            // then replaces the designer size before the list is sized from ClientRectangle. The
            // menu rows therefore follow the connection mode that is active at construction, until
            // one of the reload methods runs.
            InitializeComponent();

			// メインレイアウト設定
			SetupMainLayout();
		}

        /// <summary>
        /// メインレイアウト設定
        /// </summary>
        private void SetupMainLayout()
        {
            // Set before the list view is built, because SetupSettingListView computes the column
            // and list sizes from ClientRectangle.
            Size = DesignInfo.TsunagaruArea.Body;

            // 設定メニュー一覧の設定
            SetupSettingListView();
        }

        /// <summary>
        /// 設定メニュー一覧の設定
        /// </summary>
        private void SetupSettingListView()
        {
            // The list has a single column. Each row carries one sub item whose Text1 is the
            // visible label and whose Name is the key that ClickItem and SelectSettingForm route
            // on.
            CustomColumn column = new CustomColumn();
            m_listviewMenuSetting = new CustomListView();

            // Layout is suspended while the list is configured and added, then resumed without
            // forcing an immediate layout pass.
            this.SuspendLayout();

            column.TextAlignment = ContentAlignment.MiddleLeft;
            column.TextIndent = 5;
            // Column width leaves one margin on each side; for example, with a margin of 10 and a
            // client width of 281 the column is 261 wide.
            column.Width = this.ClientRectangle.Width - DesignInfo.LISTVIEW_VER_MARGIN * 2;
            m_listviewMenuSetting.ColumnList.AddRange(new CustomColumn[] { column });

            // 設定メニュー読み込み
            LoadSettingMenu();

            // Anchored on all four sides so the list grows and shrinks with the form.
            m_listviewMenuSetting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_listviewMenuSetting.Location = new Point(DesignInfo.LISTVIEW_VER_MARGIN, 0);
            // The list starts one margin in from the left and is the client width minus one margin
            // wide, so it reaches the right edge while its column stops one margin short.
            m_listviewMenuSetting.Size = new Size(this.ClientRectangle.Width - DesignInfo.LISTVIEW_VER_MARGIN, this.ClientRectangle.Height);
            m_listviewMenuSetting.FontSizeText1 = DesignInfo.LISTVIEW_FONT2_SIZE;
            m_listviewMenuSetting.BackColor = Color.Black;
            m_listviewMenuSetting.ForeColor = Color.White;
            m_listviewMenuSetting.SelectedTextColor = Color.Black;
            m_listviewMenuSetting.HotTrackingColor = Color.BlueViolet;
            m_listviewMenuSetting.SelectionColor = Color.DeepSkyBlue;
            m_listviewMenuSetting.NormalImage = Resources.history_1;
            m_listviewMenuSetting.HotImage = Resources.history_2;
            m_listviewMenuSetting.SelectionImage = Resources.history_3;
            m_listviewMenuSetting.GrayoutTextColor = Color.DarkGray;
            m_listviewMenuSetting.GrayoutImage = Resources.history_2;
            m_listviewMenuSetting.AllowColumnResize = false;
            m_listviewMenuSetting.GridColor = Color.Gray;
            m_listviewMenuSetting.GridLineType = GridType.gridHorizontal;
            m_listviewMenuSetting.GridLineSize = 1;
            m_listviewMenuSetting.ItemHeight = DesignInfo.LISTVIEW_MENU_ROW_HEIGHT;
            m_listviewMenuSetting.Name = "m_listviewMenuSetting";
            m_listviewMenuSetting.Text = "m_listviewMenuSetting";
            m_listviewMenuSetting.Selectable = true;
            m_listviewMenuSetting.HotItemTracking = true;
            m_listviewMenuSetting.Mode = ListViewMode.lvmOperation;
            // This event is the only path from a user click on a row into the menu logic.
            m_listviewMenuSetting.ItemClickEvent += new ClickedEventHandler(ClickItem);

            this.Controls.Add(m_listviewMenuSetting);
            this.ResumeLayout(false);
        }

		/// <summary>
		///	設定メニュー リロード
		/// </summary>
		public void ReloadSettingMenu()
		{
			// サービスへの登録状態で再描画を行う
			m_listviewMenuSetting.ItemList.Clear();
			
			// Rows are rebuilt from scratch, so labels, names and gray-out state follow the
			// current connection mode and service state. Only the row highlight moves to the top;
			// no settings form is opened or closed.
			LoadSettingMenu();

			// 一番上を選択させる
			SelectMenuItem(0);
		}

        /// <summary>
        /// リロード
        /// </summary>
        public void ChangeServiceStateReloadSettingMenu()
        {
            // サービスへの登録状態で再描画を行う
            m_listviewMenuSetting.ItemList.Clear();

            // Same rebuild as ReloadSettingMenu, but the highlight lands on the service
            // registration row.
            LoadSettingMenu();

            // The registration row sits at different indexes in the two modes, so the enum of the
            // active mode is used.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                SelectMenuItem((int)SettingMenuItemIndexHybridTP.ServiceReg);
                return;
            }

            SelectMenuItem((int)SettingMenuItemIndexIPMode.ServiceReg);
        }
        
        /// <summary>
        /// 設定メニュー読み込み処理
        /// </summary>
        private void LoadSettingMenu()
        {
            // Creates blank rows, then LoadLocalizeString gives each row its label and name, then
            // GrayoutSettingMenuItem grays the service rows. This order matters: both later steps
            // index into the rows created here.
            int menuTotal;

            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                // 12 rows in Tsunagaru mode match the 12 names LoadLocalizeString sets for that
                // mode. IP mode adds static NAT, NAT traversal and SIP, for 15.
                menuTotal = 12;
            }
            else
            {
                menuTotal = 15;
            }

            for (int i = 0; i < menuTotal; i++)
            {
                // Each row gets one single-line sub item with empty text and an empty name.
                // ClickItem ignores a row while its name is empty.
                CustomItem item1 = new CustomItem();

                // サブアイテムをStaticで初期化
                CustomSubItem item2 = new CustomSubItem(TextCellStyle.tcsSingLine);
                item2.Text1 = "";
                item2.Name = "";
                
                item1.SubItemList.Add(item2);
                m_listviewMenuSetting.ItemList.Add(item1);
            }

            // 多言語対応
            LoadLocalizeString();

            // メニューのグレーアウト
            GrayoutSettingMenuItem();
        }

        /// <summary>
        /// 言語ローカライズ対応文字列読込
        /// </summary>
        public void LoadLocalizeString()
        {
            // Public so labels can be reloaded on a language change. It writes by enum index
            // without checking the row count, so it relies on rows built by LoadSettingMenu for
            // the same mode. It rewrites Name as well as the label, and Name is the routing key.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                //「接続方式設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ConnectionMode].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_11_2_CONN_MODE_SETTING");
                // This Name string has to match a case in SelectSettingForm and
                // GotoNextItemService; a name with no matching case opens no form and selects row
                // 0.
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ConnectionMode].SubItemList[0].Name = "ConnectionMode";

                //「通信設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Communication].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_10_6_COMM_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Communication].SubItemList[0].Name = "Communication";

                //「ポート設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Port].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_PORT_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Port].SubItemList[0].Name = "Port";

                //「音声機器設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Sound].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_10_5_SOUND_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Sound].SubItemList[0].Name = "Sound";

                //「カメラ設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Camera].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_10_1_CAMERA_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.Camera].SubItemList[0].Name = "Camera";

                //「GUI設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.GUI].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_11_18_GUI_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.GUI].SubItemList[0].Name = "GUI";

                //「メッセージ通知」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.NoticeInfo].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_NOTIFICATION");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.NoticeInfo].SubItemList[0].Name = "NoticeInfo";

                //「サービス登録」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ServiceReg].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_SERVICE_REGIST");
                // The names ServiceReg, ServiceExt and ServiceRelease also make ClickItem set
                // GUIDataManager.MenuService to true.
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ServiceReg].SubItemList[0].Name = "ServiceReg";

                //「サービス延長」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ServiceExt].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_SERVICE_EXTENSION");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ServiceExt].SubItemList[0].Name = "ServiceExt";

                //「サービス解除」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ServiceRelease].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_SERVICE_RELEASE");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.ServiceRelease].SubItemList[0].Name = "ServiceRelease";

                //「利用規約」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.TermDisplay].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_TERMS_OF_USE");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.TermDisplay].SubItemList[0].Name = "TermDisplay";

                //「OSSライセンス」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.OSSInfo].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_OPEN_SOFTWARE");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexHybridTP.OSSInfo].SubItemList[0].Name = "OSSInfo";
            }
            else
            {
                //「接続方式設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ConnectionMode].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_11_2_CONN_MODE_SETTING");
                // IP mode has its own index enum, so every label here is placed through
                // SettingMenuItemIndexIPMode instead of the Tsunagaru enum.
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ConnectionMode].SubItemList[0].Name = "ConnectionMode";

                //「通信設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Communication].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_10_6_COMM_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Communication].SubItemList[0].Name = "Communication";

                //「ポート設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Port].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_PORT_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Port].SubItemList[0].Name = "Port";

                //「静的NAT設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.StaticNAT].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_11_2_STATIC_NAT_SETTING");
                // StaticNAT, DynamicNAT and SIP rows exist only in IP mode. The two NAT rows are
                // also the rows the NAT toggle handlers and the gray-out routines change.
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.StaticNAT].SubItemList[0].Name = "StaticNAT"; 

                //「NAT越え通信設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.DynamicNAT].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_CALL_THROUGH_NAT_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.DynamicNAT].SubItemList[0].Name = "DynamicNAT";

                //「SIP設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.SIP].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_11_2_SIP_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.SIP].SubItemList[0].Name = "SIP";

                //「音声機器設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Sound].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_10_5_SOUND_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Sound].SubItemList[0].Name = "Sound";

                //「カメラ設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Camera].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_10_1_CAMERA_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.Camera].SubItemList[0].Name = "Camera";

                //「GUI設定」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.GUI].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_11_18_GUI_SETTING");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.GUI].SubItemList[0].Name = "GUI";

                //「メッセージ通知」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.NoticeInfo].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_NOTIFICATION");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.NoticeInfo].SubItemList[0].Name = "NoticeInfo";

                //「サービス登録」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ServiceReg].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_SERVICE_REGIST");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ServiceReg].SubItemList[0].Name = "ServiceReg";

                //「サービス延長」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ServiceExt].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_SERVICE_EXTENSION");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ServiceExt].SubItemList[0].Name = "ServiceExt";

                //「サービス解除」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ServiceRelease].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_SERVICE_RELEASE");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.ServiceRelease].SubItemList[0].Name = "ServiceRelease";

                //「利用規約」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.TermDisplay].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_TERMS_OF_USE");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.TermDisplay].SubItemList[0].Name = "TermDisplay";

                //「OSSライセンス」
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.OSSInfo].SubItemList[0].Text1 = GUIDataManager.LocalizeManager.GetString("LBL_M_OPEN_SOFTWARE");
                m_listviewMenuSetting.ItemList[(int)SettingMenuItemIndexIPMode.OSSInfo].SubItemList[0].Name = "OSSInfo";
            }

            // 各コントロールのフォント設定
            GUIHelper.SetFont(this);
        }
        #endregion
        
        #region private method

        /// <summary>
        /// 設定メニュー 選択処理
        /// </summary>
        /// <param name="index">選択位置</param>
        private void SelectMenuItem(int index)
        {
            // 選択状態を解除
            m_listviewMenuSetting.ItemList.ClearSelection();
            
            // インデックス指定の項目を選択状態とする
            m_listviewMenuSetting.ItemList[index].Selected = true;
        }

        /// <summary>
		/// 各設定メニュー 選択処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">EventArgs</param>
		private void ClickItem(object sender, ClickEventArgs e)
		{
			// アイテム名称
			string itemName = "";

            // サービス登録系処理の場合は、ネットワーク上のサービス登録情報
            // を読み込む。
            if (e.Item.SubItemList[e.SubItemIndex].Name == "ServiceReg" ||
                e.Item.SubItemList[e.SubItemIndex].Name == "ServiceRelease" ||
                e.Item.SubItemList[e.SubItemIndex].Name == "ServiceExt")
            {
                // サービス読み込みフラグに true
                GUIDataManager.MenuService = true;
            }
            else
            {
                // サービス読み込みフラグに false
                GUIDataManager.MenuService = false;
            }

			// MenuService has already been set above, even for an empty name. An unnamed row
			// returns here without switching anything.
			if (e.Item.SubItemList[e.SubItemIndex].Name != null && e.Item.SubItemList[e.SubItemIndex].Name != "")
			{
				// 選択された項目名を変数に格納
				itemName = e.Item.SubItemList[e.SubItemIndex].Name;
			}
            else
            {
                // 未定義の設定項目が選択されたため、処理を抜ける。
                return;
            }

			// 比較用の項目名
			string getItemName = itemName;

			// 再登録の項目はサービス登録として扱う
			switch (getItemName)
			{
				// Re-registration names are compared as ServiceReg, so while a re-registration
				// step is current a click on the registration row counts as the same menu.
				case "ServiceRereg":
				case "ServiceRereg1":
					{
						getItemName = "ServiceReg";
						break;
					}
				default:
					break;

			}

			// 現在選択中のメニューと異なるかをチェックする
			if (m_currentItemName.IndexOf(getItemName) == -1)
			{
				// 現在選択中のメニューを保存しておく。
				switch (m_currentItemName)
				{
					// Reached only when the current name does not contain the clicked name as a
					// substring. For example, current ServiceReg3 and clicked ServiceReg count as
					// the same menu and go to the focus branch below. m_currentItemName must
					// already be set, which the first switch in SettingMenu_Load does; on null,
					// IndexOf would throw. The switch is on the item being left, not the one
					// clicked.
					case "ServiceReg":
					case "ServiceReg1":
					case "ServiceReg2":
					case "ServiceReg3":
					case "ServiceReg4":
						{
							// Leaving a registration step asks for confirmation. Yes builds the
							// clicked form and releases the previous one. No puts the highlight
							// back on the current row and keeps the wizard as it is.
							if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_QUIT_NAT_REGIST"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null)
							   == DialogResult.Yes)
							{
								// SelectSettingForm may already have released m_prevForm and set
								// it to null, in which case the check below skips the second
								// release.
								SelectSettingForm(e.Item.SubItemList[e.SubItemIndex].Name);
								if (m_prevForm != null)
								{
									ClosePreviouseSettingForm();
								}
							}
							else
							{
								// 変更をキャンセルし、メニューを復元する
								SelectMenuItemByName(m_currentItemName);
								// 処理抜ける
								return;
							}
							break;
						}
					// Only ServiceRereg is confirmed here; ServiceRereg1 falls to the default
					// branch and switches without a question.
					case "ServiceRereg":
						{
							if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_QUIT_NAT_REGIST"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null)
							   == DialogResult.Yes)
							{
								SelectSettingForm(e.Item.SubItemList[e.SubItemIndex].Name);
								if (m_prevForm != null)
								{
									ClosePreviouseSettingForm();
								}
							}
							else
							{
								// 変更をキャンセルし、メニューを復元する
								SelectMenuItemByName(m_currentItemName);
								// 処理抜ける
								return;
							}
							break;
						}
					case "ServiceExt":
					case "ServiceExt1":
					case "ServiceExt2":
					case "ServiceExt3":
						{
							// Extension steps ask with their own message but handle Yes and No the
							// same way as registration.
							if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_CANCEL_NAT_REREGIST"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null)
							   == DialogResult.Yes)
							{
								SelectSettingForm(e.Item.SubItemList[e.SubItemIndex].Name);
								if (m_prevForm != null)
								{
									ClosePreviouseSettingForm();
								}
							}
							else
							{
								// 変更をキャンセルし、メニューを復元する
								SelectMenuItemByName(m_currentItemName);
								// 処理抜ける
								return;
							}
							break;
						}
					default:
						{
							// The same name means a repeat click on the row already shown, so
							// nothing is rebuilt.
							if (m_currentItemName == e.Item.SubItemList[e.SubItemIndex].Name)
							{
								// 同じ項目が選択されたため処理を抜ける
								return;
							}

							// Leaving Camera is refused while SettingCamera reports busy: no form
							// is switched and m_currentItemName keeps Camera.
							if (m_currentItemName == "Camera")
							{
								//CAMERA_SETTING_DISPOSED
								if (SettingCamera.Cursorbusy)
								{
									//Cursorbusy
									return;
								}
								else
								{
									SelectSettingForm(e.Item.SubItemList[e.SubItemIndex].Name);
									CloseCameraSettingForm();
								}
							}
							else if (m_currentItemName == "Sound")
							{
								//SOUND_SETTING_DISPOSED
								try
								{
									// The audio test is stopped before leaving Sound, with a wait
									// cursor shown meanwhile. Any exception is swallowed and only
									// restores the cursor, so the switch can still go ahead.
									Cursor.Current = Cursors.WaitCursor;
									DeviceManager.StopAudioTestWrapper();
									Cursor.Current = Cursors.Default;
								}
								catch
								{
									Cursor.Current = Cursors.Default;
								}
								// A busy sound form blocks the switch just as the camera case
								// does. Otherwise its test is force-stopped before the new form is
								// created and the sound form is closed.
								if (SettingSound.Cursorbusy)
								{
									//Cursorbusy
									return;
								}
								else
								{
									((SettingSound)m_soundForm).ForceStopTest();
									SelectSettingForm(e.Item.SubItemList[e.SubItemIndex].Name);
									CloseSoundSettingForm();
								}
							}
							else
							{
								// 現在選択中のメニューと異なる場合
								SelectSettingForm(e.Item.SubItemList[e.SubItemIndex].Name);
								// Ordinary forms are released here only if SelectSettingForm left
								// m_prevForm in place.
								if (m_prevForm != null)
								{
									ClosePreviouseSettingForm();
								}
							}
							break;
						}
				}
			}
			else
			{
				// 現在選択中のメニューをクリック
				if (m_currentForm != null)
				{
					// Clicking the current menu again, or one of its wizard steps, only gives
					// focus to the form on screen. Sound and Camera are held outside
					// m_currentForm, hence the two fallbacks.
					m_currentForm.Focus();
				}
				else
				{
					if (m_soundForm != null)
					{
						m_soundForm.Focus();
					}

					if (m_cameraForm != null)
					{
						m_cameraForm.Focus();
					}
				}
			}
		}
        #endregion

        #region サービスの登録処理
        /// <summary>
		/// 認証画像をサーバから取得する。
		/// </summary>
		/// <param name="sender">DoWorkイベント 発生元</param>
		/// <param name="e">DoWorkEventArgs</param>
		private void GetCapchaImage(object sender, DoWorkEventArgs e)
		{
			// ログ 開始
			string logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
				+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
				+ MethodBase.GetCurrentMethod().Name;
			// Entry log for the captcha fetch; the finally block writes the matching exit log
			// whichever way the fetch ends.
			GUIEventLogger.Info(logInfo + " Info");

			// エラーステータス 初期化
			m_errorCode = -1;

			// Runs as the ProgressDialog work handler. Its results go to m_captchaImage and
			// m_errorCode, which ConnectToServer reads as soon as ShowDialog returns.
			try
			{
                if (ServiceManager.TsunagaruNet == null)
                {
                    ServiceManager.TsunagaruNet.MacAddress = ServiceManager.MACAddress;
                }
                
                // 認証画像を取得
				m_captchaImage = ServiceManager.TsunagaruNet.GetCaptchaImage();
			}
			catch (Exception ex)
			{
				// ログ メッセージ編集
				logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
					+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
					+ MethodBase.GetCurrentMethod().Name;

				// ログ 出力
				GUIEventLogger.Error(logInfo + " Error message " + ex.Message);

				// エラーステータス 初期値
				m_errorCode = 0;

				// Exceptions map to codes in this order: parse or format errors give 10503,
				// NotLoginException gives 10501, FailureException gives its own code, a
				// WebException with ProtocolError gives 10502, and anything else gives 10501. The
				// checks form an if-else chain, so the first match wins.
				if (ex is HttpParseException || ex is FormatException)
				{
					// WebCamServerが返す変な文字列捕捉
					m_errorCode = 10503;
				}
				else if (ex is NotLoginException)
				{
					// WebCamServer ログイン必要
					m_errorCode = 10501;
				}
				else if (ex is FailureException)
				{
					// WebCamServer それ以外のエラー
					m_errorCode = (int)((FailureException)ex).ErrorCode;
				}
                else if ((ex as WebException) != null && (ex as WebException).Status == WebExceptionStatus.ProtocolError)
                {
                    // プロトコルエラー（サーバーの応答なし）
                    m_errorCode = 10502;
                }
                else
                {
                    // サーバーに接続できない
                    m_errorCode = 10501;
                }
			}
			finally
			{
				// ログ メッセージ編集			
				logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
					+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
					+ MethodBase.GetCurrentMethod().Name;

				// ログ 出力
				GUIEventLogger.Info( logInfo + " Info");			
			}
		}

		/// <summary>
		/// サーバに接続
		/// </summary>
		/// <returns>サーバ接続結果</returns>
		private bool ConnectToServer()
		{
			// The captcha fetch runs inside a modal progress dialog. The work handler is attached
			// before ShowDialog so that it runs while the dialog is shown.
			ProgressDialog progressDlg = new ProgressDialog( this );
			progressDlg.DoWorkEvent += new DoWorkBackgroundEventHandler(GetCapchaImage);
			// 認証画像の取得処理を行う
			progressDlg.ShowDialog( null );
			progressDlg = null;

            // サーバーに接続できない場合、リトライの有無を確認
            if (m_errorCode != -1)
            {
                // Message by code: 10503 asks about the network settings, 10501 reports that the
                // server could not be reached, and 10502 reports no response. Any other code
                // leaves the message as the empty string.
                string message = "";
                if (m_errorCode == 10503)
                {
                    // ネットワークに接続できませんでした。ネットワーク設定を変更しますか。
                    message = GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_NOT_CONNECT_NETWORK_RETRY");
                }
                else if (m_errorCode == 10501)
                {
                    // サーバーに接続できませんでした。
                    message = GUIDataManager.LocalizeManager.GetString("MSG_M_NOT_CONNECT_SERVER_RETRY");
                }
                else if (m_errorCode == 10502)
                {
                    // 応答がありません。
                    message = GUIDataManager.LocalizeManager.GetString("MSG_NOT_RESPONSE_SERVER_RETRY");
                }

                // Yes retries by calling this method again, and the inner call sets m_errorCode
                // and m_checkNetwork. For example, fail, Yes, then success leaves m_errorCode at
                // -1 and m_checkNetwork true, so this outer call falls through to the success
                // check. No sends the main GUI to the dialer state and returns false.
                if (GUIHelper.ShowMessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 0, true, false, null)
                    == DialogResult.Yes)
                {
                    m_checkNetwork = false;
                    // 再度接続試行
                    ConnectToServer();
                }
                else
                {
                    m_checkNetwork = false;
                    // ネットワークのチェックを行わず通常画面に遷移する(メニューを閉じる)
                    GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                    return false;
                }
            }

            // The callers in this class decide what to do by reading m_checkNetwork, not the
            // return value.
            if (m_errorCode == -1)
            {
                m_checkNetwork = true;
                // ネットワークに正しく接続できた場合のみフォーム毎にサーバからデータ取得
                return true;
            }
            return true;
		}
        #endregion

        #region 登録可能番号の最大件数を取得
        /// <summary>
        /// サーバーから登録可能番号リストを取得
        /// </summary>
        /// <param name="sender">DoWorkイベント 発生元</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void GetNumber(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reset inside the try, so a call that succeeds always reports -1 even after an
                // earlier failure.
                m_getNumberErrorCode = -1;

                // サーバから登録可能数取得
                m_listConnectNumber = ServiceManager.TsunagaruNet.GetNumber(null);
            }
            catch (Exception ex)
            {
                string p_logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                    + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                    + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(p_logInfo + " Error message " + ex.Message);

                m_getNumberErrorCode = 0;
                // Codes here: any WebException gives 10501, parse or format errors give 10502,
                // FailureException gives its own code, and any other exception leaves 0. On
                // failure the earlier number list is kept unchanged.
                if (ex is WebException)
                {
                    m_getNumberErrorCode = 10501;
                }
                else if (ex is HttpParseException || ex is FormatException)
                {
                    // WebCamServerが返す変な文字列捕捉
                    m_getNumberErrorCode = 10502;
                }
                else if (ex is FailureException)
                {
                    m_getNumberErrorCode = (int)((FailureException)ex).ErrorCode;
                }
            }
        }

        /// <summary>
        /// サーバーから登録可能番号リストを取得
        /// </summary>
        /// <returns>エラーコード</returns>
        private int GetListConnectNumber()
        {
            // Runs GetNumber in a progress dialog and returns its code. -1 means
            // m_listConnectNumber holds the newly fetched list.
            ProgressDialog progressDlg = new ProgressDialog(this);
            progressDlg.DoWorkEvent += new DoWorkBackgroundEventHandler(GetNumber);
            progressDlg.ShowDialog(null);
            return m_getNumberErrorCode;
        }
        #endregion

        #region プロビジョニングの情報の取得
        /// <summary>
        /// サーバーからプロビジョニング情報を取得
        /// </summary>
        /// <param name="sender">DoWorkイベント 発生元</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void GetProvisionSetting(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reset first so a successful fetch reports -1. The provisioning object replaces
                // the earlier one only when the call returns.
                m_getProvisioningErrorCode = -1;

                // サーバからプロビジョニング情報を取得する
                m_provisionSettting = ServiceManager.TsunagaruNet.GetProvisioningSetting(null);

                //利用可能な場合、期限都合の再取得を判定
                if (m_provisionSettting.ServiceEnable.ToString() == "Y" &&
                    m_provisionSettting.ServiceExpire != "")
                {
                    // The service counts as usable only when ServiceEnable is Y and ServiceExpire
                    // is not empty. Any other combination sets the flag that makes
                    // GetProvisionSettingData deactivate the service.
                    m_bReGetProvisioning = false;
                }
                else
                {
                    m_bReGetProvisioning = true;
                }
            }
            catch (Exception ex)
            {
                string p_logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                    + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                    + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(p_logInfo + " Error message " + ex.Message);

                m_getProvisioningErrorCode = 0;
                // Same code mapping as GetNumber: WebException 10501, parse or format 10502,
                // FailureException its own code, otherwise 0.
                if (ex is WebException)
                {
                    m_getProvisioningErrorCode = 10501;
                }
                else if (ex is HttpParseException || ex is FormatException)
                {
                    // WebCamServerが返す変な文字列捕捉
                    m_getProvisioningErrorCode = 10502;
                }
                else if (ex is FailureException)
                {
                    m_getProvisioningErrorCode = (int)((FailureException)ex).ErrorCode;
                }
            }
        }

        /// <summary>
        /// 登録解除
        /// </summary>
        /// <param name="sender">DoWorkイベント 発生元</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void DeactivateService(object sender, DoWorkEventArgs e)
        {
            // Errors here are only logged. The caller returns 10501 whether or not the
            // deactivation succeeded.
            try
            {
                // An empty MAC address on the service object is replaced with the one loaded by
                // ServiceManager before Deactivate is called. The terminal number and registration
                // key come from ServiceManager.
                String macAddress = ServiceManager.TsunagaruNet.MacAddress;
                if (macAddress == "")
                {
                    // MACアドレスのロード
                    macAddress = ServiceManager.LoadMACAddress();
                }

                // 端末移転の場合は、サーバ側に登録されているデータを引き継ぐ必要がある。
                String terminalNo = ServiceManager.StateService.TerminalNumber;

                // NAT越え通信機能登録解除
                ServiceManager.TsunagaruNet.Deactivate(macAddress,
                    terminalNo, ServiceManager.RegistrationKey);
            }
            catch (Exception ex)
            {
                string p_logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                    + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                    + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(p_logInfo + " Error message " + ex.Message);
            }
        }

        /// <summary>
        /// サーバーからプロビジョニング情報を取得
        /// </summary>
        /// <returns>エラーコード</returns>
        private int GetProvisionSettingData()
        {
            // First dialog fetches provisioning data; the flag it sets decides whether a second
            // dialog runs.
            ProgressDialog progressDlg = new ProgressDialog(this);
            progressDlg.DoWorkEvent += new DoWorkBackgroundEventHandler(GetProvisionSetting);
            progressDlg.ShowDialog(null);

            //利用不可の場合、有効期限切れで切替判定
            if (m_bReGetProvisioning)
            {
                // When the fetch marks the service as not usable, the registration is deactivated
                // in a second progress dialog and 10501 is returned. SelectSettingForm then shows
                // that error and retries at ServiceReg1 instead of opening the registered-service
                // form.
                ProgressDialog deactProgressDlg = new ProgressDialog(this);
                deactProgressDlg.DoWorkEvent += new DoWorkBackgroundEventHandler(DeactivateService);
                deactProgressDlg.ShowDialog(null);

                //サーバーに接続出来なかった際の返却と同じにした。
                return 10501;
            }

            // -1 here means m_provisionSettting is ready to be passed to
            // SettingServiceHasRegistered.
            return m_getProvisioningErrorCode;
        }
        #endregion

        #region 設定メニューの画面出力
        /// <summary>
		/// 設定フォーム選択処理
		/// </summary>
		/// <param name="formName">設定フォーム名称</param>
		private void SelectSettingForm(string formName)
		{
			// ログ メッセージ編集			
			string logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
				+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
				+ MethodBase.GetCurrentMethod().Name;

			// ログ 出力
			GUIEventLogger.Info(m_currentItemName);
			// Logs the item being left before the switch starts.
			GUIEventLogger.Info(logInfo + " Info");

			// Loops so that a failed step can move to retryFormName within the same call. Each
			// pass resets bReTry, so the loop ends after the first pass that does not fail.
			bool bReTry = true;
			// エラー時に遷移する項目名
			string retryFormName = null;
			do
			{
				bReTry = false;

				// メニュー選択 
				m_currentItemName = formName;

				// tempFormName maps re-registration and password-invalidation names to ServiceReg,
				// but only for the history below. Form creation still switches on formName.
				string tempFormName = formName;

				// 選択項目名の編集
				switch (formName)
				{
					case "ServiceRereg":
					case "ServiceRereg1":
						{
							// 再登録、続けて初期化を行う
							tempFormName = "ServiceReg";
							break;
						}
					case "ServiceHasReg":
						{
							//パスワード無効化による再登録の場合
							tempFormName = "ServiceReg";
							break;
						}
					default:
						break;

				}

				if (tempFormName != null)
				{
					// 直前の画面を保持する
					if (m_last1StepItemName != m_lastItemName)
					{
						// History update: when the two slots differ and the new name does not
						// contain the last one, the last name moves to the one-step slot. Example:
						// last ServiceReg, one-step empty. Going to ServiceReg1 changes nothing.
						// Going on to Port stores ServiceReg as one-step and Port as last, so
						// GotoNextItemService with an empty name returns to ServiceReg.
						if (!tempFormName.Contains(m_lastItemName))
						{
							// 状態を１段階前として保持する
							m_last1StepItemName = m_lastItemName;
						}
					}
					// 最後に表示していた画面を保持する（次に表示する画面選択するの場合を除く）
					if (!tempFormName.Contains(m_lastItemName) || m_lastItemName == "")
					{
						// An empty last name always takes the new one, since every string contains
						// the empty string. This is how the first switch seeds the history.
						m_lastItemName = tempFormName;
					}
				}

				// 画面遷移を跨ったデータの初期化処理
				switch (formName)
				{
					// Registration inputs survive moves between registration steps. Any other
					// destination, including plain ServiceReg, clears them through the static
					// helper.
					case "ServiceReg1":
					case "ServiceReg2":
					case "ServiceReg3":
					case "ServiceReg4":
					case "ServiceReg5":
					case "ServiceRereg":
					case "ServiceHasReg":
						{
							// サービス登録の画面間の遷移では入力内容を保持する
							break;
						}
					
					default:
						{
							// サービス登録以外の画面に遷移する場合はクリアする。
							SettingServiceRegistration1.ClearActivationKeyAndRegistrationIdForRedisplay();
							break;
						}
				}

				switch (formName)
				{
					// Extension inputs follow the same rule for ServiceExt1 to ServiceExt4; plain
					// ServiceExt and every other item clear them.
					case "ServiceExt1":
					case "ServiceExt2":
					case "ServiceExt3":
					case "ServiceExt4":
						{
							// サービス延長の画面間の遷移では入力内容を保持する
							break;
						}
					
					default:
						{
							// サービス延長以外の画面に遷移する場合はクリアする。
							SettingServiceExtension1.ClearActivationKeyAndRegistrationIdForRedisplay();
							break;
						}
				}

				// 前回選択中のフォームを保存
                m_prevForm = m_currentForm;
				
				// Set to null before building, so m_currentForm stays null for Sound, Camera,
				// unknown names and steps that stop early.
				m_currentForm = null;

				int listConnectNumberError = 0;

				// フォーム生成
				switch (formName)
				{
					case "ConnectionMode":
						{
							// 接続方式設定
							m_currentForm = new SettingConnectionMode();
							// Each created form is attached to the MainHDVC host that
							// SettingMenu_Load found. Without that host this call would fail.
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "Communication":
						{
							// 通信設定
							m_currentForm = new SettingCommunication();
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "Port":
						{
							// ポート設定
							m_currentForm = new SettingPort();
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					// The static NAT form reports changes to the NAT traversal row, and the NAT
					// traversal form reports to the static NAT row, so the two rows gray each
					// other out while either form is open.
					case "StaticNAT":
						{
							// 静的NAT設定
							m_currentForm = new SettingStaticNAT();
							((SettingStaticNAT)m_currentForm).EnableCallThroughNATSettingEvent
								+= new EnableCallThroughNATSettingEventHandler(EnableCallThroughNATSettingMenuItem);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "DynamicNAT":
						{
							// NAT越え通信設定
							m_currentForm = new SettingDynamicNAT();
							((SettingDynamicNAT)m_currentForm).EnableStaticNATSettingEvent
								+= new EnableStaticNATSettingEventHandler(EnableStaticNATSettingMenuItem);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "SIP":
						{
							// SIP設定
							m_currentForm = new SettingSIP();
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "Sound":
						{
							// 音声設定
							m_soundForm = new SettingSound();
                            // The sound form subscribes to language changes. CloseSoundSettingForm
                            // and SettingMenu_FormClosed remove this handler.
                            GUIDataManager.ChangeLanguageSettingEvent += ((SettingSound)m_soundForm).LoadLocalizeString;
							m_mainHDVC.AttachForm(m_soundForm);
							break;
						}
					case "Camera":
						{
							// カメラ設定
							m_cameraForm = new SettingCamera();
							// The camera form subscribes to language and self-view events. Both
							// handlers are removed in CloseCameraSettingForm and in
							// SettingMenu_FormClosed.
							GUIDataManager.ChangeLanguageSettingEvent += m_cameraForm.LoadLocalizeString;
							GUIDataManager.ChangeSelfViewWindowEvent += m_cameraForm.ShowPreviewVideo;
							m_mainHDVC.AttachForm(m_cameraForm);
							break;
						}
					case "GUI":
						{
							// GUI設定
							m_currentForm = new SettingGUI();
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "NoticeInfo":
						{
							// メッセージ通知
							m_currentForm = new SettingNoticeInfo();
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceReg":
						{
							// サーバに接続
							ConnectToServer();
							// m_checkNetwork is false only when the user declined a retry in
							// ConnectToServer. No form is created then, and the pass ends with
							// m_currentForm null.
							if (m_checkNetwork == false)
							{
								// ネットワーク確認の結果、接続を止めた場合のみ、処理にはいらないようにしている。
								break;
							}
							
							// The first registration step gets the captcha fetched by
							// ConnectToServer. GoNextItemEvent lets each step ask for the next
							// item by name through GotoNextItemService, which loops back into this
							// method.
							m_currentForm = new SettingServiceRegistration();
							((SettingServiceRegistration)m_currentForm).SetCaptchaImage(m_captchaImage);
							((SettingServiceRegistration)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceReg1":
						{
							m_currentForm = new SettingServiceRegistration1();
							((SettingServiceRegistration1)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
                            m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceReg2":
						{
							m_currentForm = new SettingServiceRegistration2();
							((SettingServiceRegistration2)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceReg3":
						{
                            //最大件数の取得
                            listConnectNumberError = GetListConnectNumber();

                            //エラーが無ければ設定画面へ
                            if (listConnectNumberError == -1)
                            {
                                // Built only when the number list was fetched. Otherwise the error
                                // is shown, retryFormName becomes ServiceReg1 and the loop runs
                                // again; for example, a 10501 failure at ServiceReg3 ends with
                                // ServiceReg1 on screen.
                                m_currentForm = new SettingServiceRegistration3(m_listConnectNumber);
                                ((SettingServiceRegistration3)m_currentForm).GoNextItemEvent
                                    += new GoNextItemEventHandler(GotoNextItemService);
                                m_mainHDVC.AttachForm(m_currentForm);
                                break;   
                            }

                            //上記以外が到達した場合はエラー対応を行う
                            ErrorManager.ShowError(listConnectNumberError);

                            //エラー時の遷移先
                            retryFormName = "ServiceReg1";
                            bReTry = true;
                            break;
						}
					case "ServiceReg4":
						{
							m_currentForm = new SettingServiceRegistration4();
							((SettingServiceRegistration4)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceReg5":
						{
							m_currentForm = new SettingServiceRegistration5();
							((SettingServiceRegistration5)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceRereg":
						{
							m_currentForm = new SettingServiceReregistration();
							((SettingServiceReregistration)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceRereg1":
						{
							m_currentForm = new SettingServiceReregistration1();
							((SettingServiceReregistration1)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceHasReg":
						{     
                            //プロビジョニングの情報の取得
                            int getProvisionSettingDataErrorCode = GetProvisionSettingData();

                            //エラーが無ければ設定画面へ
                            if (getProvisionSettingDataErrorCode == -1)
                            {
                                // Built with the provisioning data only when the code is -1. Any
                                // error, including the deactivation path that returns 10501, is
                                // shown and the flow retries at ServiceReg1 in the same way as
                                // ServiceReg3.
                                m_currentForm = new SettingServiceHasRegistered(m_provisionSettting);
                                ((SettingServiceHasRegistered)m_currentForm).GoNextItemEvent
                                    += new GoNextItemEventHandler(GotoNextItemService);
                                m_mainHDVC.AttachForm(m_currentForm);
                                break;
                            }

                            //上記以外が到達した場合はエラー対応を行う
                            ErrorManager.ShowError(getProvisionSettingDataErrorCode);
                            retryFormName = "ServiceReg1";
                            bReTry = true;
                            break;
						}
					case "ServiceExt":
						{
							// サーバに接続
							ConnectToServer();
							if (m_checkNetwork == false)
							{
								// ネットワーク確認の結果、接続を止めた場合のみ、処理にはいらないようにしている。
								break;
							}

							// Extension and release first steps go through the same server check
							// and captcha handover as registration.
							m_currentForm = new SettingServiceExtension();
							((SettingServiceExtension)m_currentForm).SetCaptchaImage(m_captchaImage);
							((SettingServiceExtension)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceExt1":
						{
							m_currentForm = new SettingServiceExtension1();
							((SettingServiceExtension1)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceExt2":
						{
							m_currentForm = new SettingServiceExtension2();
							((SettingServiceExtension2)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceExt3":
						{
							m_currentForm = new SettingServiceExtension3();
							((SettingServiceExtension3)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceExt4":
						{
							m_currentForm = new SettingServiceExtension4();
							((SettingServiceExtension4)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceRelease":
						{
							// サーバに接続
							ConnectToServer();
							if (m_checkNetwork == false)
							{
								// ネットワーク確認の結果、接続を止めた場合のみ、処理にはいらないようにしている。
								break;
							}
							
							m_currentForm = new SettingServiceRelease();
							((SettingServiceRelease)m_currentForm).SetCaptchaImage(m_captchaImage);
							((SettingServiceRelease)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceRelease1":
						{
							m_currentForm = new SettingServiceRelease1();
							((SettingServiceRelease1)m_currentForm).GoNextItemEvent
								+= new GoNextItemEventHandler(GotoNextItemService);
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "ServiceRelease2":
						{
							// The last release step gets no next-item handler, so the flow cannot
							// move on from it by event.
							m_currentForm = new SettingServiceRelease2();
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "TermDisplay":
						{
							m_currentForm = new SettingTermDisplay();
							m_mainHDVC.AttachForm(m_currentForm);
							break;
						}
					case "OSSInfo":
						{
                            // OSSライセンス
                            m_currentForm = new SettingOSSInfo();
                            m_mainHDVC.AttachForm(m_currentForm);
							break;
						}                           
					// Unknown names create no form. The previous form is still released below,
					// unless it was Camera or Sound.
					default:
						break;
				}

				// 前回設定を行っていた項目が次の画面と違う場合
				if (m_prevItemName != null )
				{
					// Camera and Sound are closed directly here instead of waiting for their
					// FormClosed events. The field is then set to null and a garbage collection is
					// forced.
					if (m_prevItemName == "Camera")
					{
                        // Cameraフォームのフリーズ時のFormClosedイベントの評価が最後になるため
                        // 明示的に終了させる。
                        CloseCameraSettingForm();
						m_cameraForm = null;

						// ガベージコレクション
						System.GC.Collect();
					}
					else if (m_prevItemName == "Sound")
					{
                        // Soundフォームのフリーズ時のFormClosedイベントの評価が最後になるため
                        // 明示的に終了させる。
                        CloseSoundSettingForm();
						m_soundForm = null;
						
						// ガベージコレクション
						System.GC.Collect();
					}
					else
					{
						// 前回のフォームを解放する
						if (formName != m_prevItemName && m_prevForm != null)
						{
							m_mainHDVC.DeAttachForm(m_prevForm);
							Program.ClearEvent(m_prevForm);
							m_prevForm = null;
							System.GC.Collect();
						}
					}
				}

				// A retry pass leaves m_prevItemName unchanged; only a pass that ends without
				// failure records its name.
				if (bReTry)
				{
					formName = retryFormName;
				}
				else
				{
					// 前回表示していた設定項目を保存
					m_prevItemName = formName;
				}
			} while (bReTry);
		}

		/// <summary>
		/// メニュー 静的NAT設定項目制御処理
		/// </summary>
		/// <param name="enableMode">オン オフ</param>
		private void EnableStaticNATSettingMenuItem(bool enableMode)
		{
            // Only IP mode has NAT rows, so this event is ignored in Tsunagaru mode. True clears
            // the gray state of the static NAT row; false sets it.
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                if (enableMode == true)
                {
                    // 静的NAT設定項目を有効に
					m_listviewMenuSetting.ItemList[STATIC_NAT_SETTING_SEQ].Grayouted = false;
                }
                else
                {
                    // 静的NAT設定項目を無効に
					m_listviewMenuSetting.ItemList[STATIC_NAT_SETTING_SEQ].Grayouted = true;
                }
            }
		}

		/// <summary>
		/// メニュー NAT越え通信設定項目制御処理
		/// </summary>
		/// <param name="enableMode">オン オフ</param>
		private void EnableCallThroughNATSettingMenuItem(bool enableMode)
		{
            // Mirror of EnableStaticNATSettingMenuItem for the NAT traversal row, driven by the
            // static NAT form.
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                if (enableMode == true)
                {
					m_listviewMenuSetting.ItemList[DYNAMIC_NAT_SETTING_SEQ].Grayouted = false;
                }
                else
                {
					m_listviewMenuSetting.ItemList[DYNAMIC_NAT_SETTING_SEQ].Grayouted = true;
                }
            }
		}

		/// <summary>
		/// 前回選択されていたメニューViewの解放
		/// </summary>
		public void ClosePreviouseSettingForm()
		{
            // Detaches the previous form and clears its events, but leaves m_prevForm set.
            if (m_prevForm != null)
            {
                m_mainHDVC.DeAttachForm(m_prevForm);
                Program.ClearEvent(m_prevForm);
            }
		}

		/// <summary>
		/// カメラ設定フォームを終了する。
		/// </summary>
		public void CloseCameraSettingForm()
		{
            // Reverses what SelectSettingForm set up for the camera form and clears
            // GUIDataManager.VideoSource. The caller is left to set the field to null.
            if (m_cameraForm != null)
            {
                m_mainHDVC.DeAttachForm(m_cameraForm);
                GUIDataManager.ChangeLanguageSettingEvent -= m_cameraForm.LoadLocalizeString;
                GUIDataManager.ChangeSelfViewWindowEvent -= m_cameraForm.ShowPreviewVideo;
                Program.ClearEvent(m_cameraForm);

                GUIDataManager.VideoSource = "";
            }
		}

		/// <summary>
		/// 音声設定フォームを終了する。
		/// </summary>
		public void CloseSoundSettingForm()
		{
            // Reverses the sound form's attach and its language subscription. The caller sets the
            // field to null.
            if (m_soundForm != null)
            {
                m_mainHDVC.DeAttachForm(m_soundForm);
                GUIDataManager.ChangeLanguageSettingEvent -= ((SettingSound)m_soundForm).LoadLocalizeString;
                Program.ClearEvent(m_soundForm);
            }
		}

		/// <summary>
		/// ログイン
		/// </summary>
		public void Login()
		{
			// Opens the registration flow from outside the menu, using the same row selection and
			// form switch as a wizard step.
			GotoNextItemService("ServiceReg");
		}

		/// <summary>
		/// 情報通知
		/// </summary>
		public void NoticeInfor()
		{
			// Opens the notice form from outside the menu through the same path.
			GotoNextItemService("NoticeInfo");
		}

		/// <summary>
		/// 設定メニュー バーチャルキーによる選択処理
		/// </summary>
		/// <param name="nextItemName">次に選択する項目名</param>
		public void GotoNextItemService(string nextItemName)
		{
			// 選択するアイテム名を設定
			int index = 0;

			// An empty name means go back one step, using the history kept by SelectSettingForm.
			if( nextItemName == "")
			{
				nextItemName = m_last1StepItemName;
			}

			// 選択するアイテム名を変更
			switch (nextItemName)
			{
				// Each name, including wizard step names, maps to its top-level row in the active
				// mode. Steps share their parent row; for example, ServiceReg4 selects the
				// registration row.
				case "ConnectionMode":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ConnectionMode;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ConnectionMode;
						}
						break;
					}
				case "Communication":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.Communication;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.Communication;
						}
						break;
					}
				case "Port":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.Port;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.Port;
						}
						break;
					}
				// StaticNAT, DynamicNAT and SIP rows exist only in IP mode. In Tsunagaru mode the
				// index stays 0, so the first row is highlighted while the form is still switched
				// by name.
				case "StaticNAT":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
						{
							index = (int)SettingMenuItemIndexIPMode.StaticNAT;
						}
						break;
					}
				case "DynamicNAT":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
						{
							index = (int)SettingMenuItemIndexIPMode.DynamicNAT;
						}
						break;
					}
				case "SIP":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
						{
							index = (int)SettingMenuItemIndexIPMode.SIP;
						}
						break;
					}
				case "Sound":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.Sound;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.Sound;
						}
						break;
					}
				case "Camera":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.Camera;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.Camera;
						}
						break;
					}
				case "GUI":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.GUI;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.GUI;
						}
						break;
					}
				case "NoticeInfo":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.NoticeInfo;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.NoticeInfo;
						}
						break;
					}
				case "ServiceReg":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg2":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg3":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg4":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg5":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceRereg":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceRereg1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceHasReg":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceExt":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceExt1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceExt2":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceExt3":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceExt4":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceRelease":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceRelease;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceRelease;
						}
						break;
					}
				case "ServiceRelease1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceRelease;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceRelease;
						}
						break;
					}
				case "ServiceRelease2":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceRelease;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceRelease;
						}
						break;
					}
				case "TermDisplay":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.TermDisplay;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.TermDisplay;
						}
						break;
					}
				case "OSSInfo":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.OSSInfo;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.OSSInfo;
						}
						break;
					}
				// Unlisted names leave the index at 0.
				default:
					break;
			}

			// 対象の設定メニュー展開
			SelectMenuItem(index);
			// The row is highlighted first, then the form is switched using the original name, so
			// a step name opens that step's form and not the top-level one.
			SelectSettingForm(nextItemName);
		}

		/// <summary>
		/// 設定メニュー 項目名による選択処理
		/// </summary>
		/// <param name="nextItemName">次に選択する項目名</param>
		private void SelectMenuItemByName(string nextItemName)
		{
			// 選択するアイテム名を設定
			int index = 0;

			// 選択するアイテム名を変更
			switch (nextItemName)
			{
				// Only restores the row highlight after a declined confirmation in ClickItem; no
				// form is switched. Names not listed here select row 0.
				case "NoticeInfo":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.NoticeInfo;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.NoticeInfo;
						}
						break;
					}
				case "ServiceReg":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg2":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg3":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg4":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceReg5":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceRereg":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceRereg1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceHasReg":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceReg;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceReg;
						}
						break;
					}
				case "ServiceExt":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceExt1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceExt2":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceExt;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceExt;
						}
						break;
					}
				case "ServiceRelease":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceRelease;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceRelease;
						}
						break;
					}
				case "ServiceRelease1":
					{
						if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							index = (int)SettingMenuItemIndexHybridTP.ServiceRelease;
						}
						else
						{
							index = (int)SettingMenuItemIndexIPMode.ServiceRelease;
						}
						break;
					}
				default:
					break;
			}

			// 対象の設定メニュー展開
			SelectMenuItem(index);
		}
		#endregion

		#region メニュー制御に係る処理
		/// <summary>
		/// 各サービスの設定項目の有効判定
		/// </summary>
		/// <param name="itemName">設定メニュー名称</param>
		/// <returns>対象の設定メニュー 有効有無</returns>
		public bool EnableServiceItem(string itemName)
		{
			// Starts as enabled, so any name other than NoticeInfo, ServiceReg, TermDisplay,
			// ServiceExt and ServiceRelease is reported as enabled.
			bool bEnabled = true;

			switch (itemName)
			{
				case "NoticeInfo":
					// A pending new version keeps notices enabled, whatever the registration or
					// network state.
					if (ServiceManager.HasNewVersion)
					{
						// 新しいバージョンがある場合は常に有効化しておく
						return true;
					}

					// NoticeInfo is disabled when SimpleRegister is set with an empty
					// RegistrationKey, when the service is not registered, when the network is
					// down, or when there is no notice text.
					if (ServiceManager.SimpleRegister && ServiceManager.RegistrationKey == "")
					{
						// 登録解除状態の場合は無効化
						bEnabled = false;
						break;
					}

					if (ServiceManager.ServiceRegister)
					{
						// 登録済みの場合は、
						if (GUIDataManager.NetworkStatus)
						{
							// サーバへの接続ができる場合は、
							if (ServiceManager.NoticeInfo == "")
							{
								// お知らせ内容がなければ無効化
								bEnabled = false;
							}
                            else
                            {   
                                // お知らせ内容があれば有効化
                                bEnabled = true;
                            }
						}
						else
						{
							// サーバへの接続ができなければ無効化
							bEnabled = false;
						}
					}
					else
					{
						// 登録されていない場合は無効化
						bEnabled = false;
					}
					break;
				case "ServiceReg":
					// ServiceReg works the opposite way from the other service rows. It is enabled
					// for a simple registration without a key, when not registered, or when the
					// status is neither ACTIVED nor TRIAL. It is grayed while active or in trial,
					// and when the network is down.
					if (ServiceManager.SimpleRegister && ServiceManager.RegistrationKey == "")
					{
						//登録解除状態の場合は、サービス登録できるように表示する
						bEnabled = true;	
						break;
					}
                    
					if (ServiceManager.ServiceRegister)
					{
						// 登録済みの場合は、
						if (GUIDataManager.NetworkStatus)
						{
							// サーバへの接続ができる場合は、”ACTIVED”:0(利用中)、”TRIALING”:1(トライアル中)⇒無効
							if (ServiceManager.ServiceExpired == Status.ACTIVED ||
               				    ServiceManager.ServiceExpired == Status.TRIAL) 
							{
								// 利用中の場合はグレーアウト
								bEnabled = false;
							}
							else
							{
								// 利用停止、利用期限切れの場合は有効化
								bEnabled = true;
							}
						}
						else
						{
							// サーバへの接続ができなければ無効化
							bEnabled = false;
						}
					}
					else
					{
						// 登録されていない場合はサービス登録するために有効化
						bEnabled = true;
					}
					break;
				// Terms, extension and release are enabled only when registered, online and
				// ACTIVED or TRIAL. For example, registered and online but expired gives false.
				case "TermDisplay":
				case "ServiceExt":
				case "ServiceRelease":
					if (ServiceManager.SimpleRegister && ServiceManager.RegistrationKey == "")
					{
						//登録解除状態の場合は無効化
						bEnabled = false;
						break;
					}
                    
					if (ServiceManager.ServiceRegister)
					{
						// 登録済みの場合は、
						if (GUIDataManager.NetworkStatus)
						{
							// サーバへの接続ができる場合は、”ACTIVED”:0(利用中)、”TRIALING”:1(トライアル中)⇒有効
							if (ServiceManager.ServiceExpired == Status.ACTIVED ||
               				    ServiceManager.ServiceExpired == Status.TRIAL) 
							{
								// 利用可能な場合は有効化
								bEnabled = true;
							}
							else
							{
								// 利用停止、利用期限切れの場合はグレーアウト
								bEnabled = false;
							}
						}
						else
						{
							// サーバへの接続ができなければ無効化
							bEnabled = false;
						}
					}
					else
					{
						// 登録されていない場合は無効化
						bEnabled = false;
					}
					break;
				default:
					break;
			}
			return bEnabled;
		}

		/// <summary>
		/// 設定メニュー グレーアウト処理
		/// </summary>
		private void GrayoutSettingMenuItem()
		{
			// ログ メッセージ編集			
			string logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
				+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
				+ MethodBase.GetCurrentMethod().Name;
			// ログ 出力
			GUIEventLogger.Info(logInfo + " Info");
			
			// Only sets Grayouted to true for the service rows and never back to false. It
			// therefore relies on the rows LoadSettingMenu has just created;
			// GrayoutSettingMenuItem2 is the variant that sets both ways.
			int index = 0;

			// 「通知確認」の場合
			if (EnableServiceItem("NoticeInfo"))
			{
				// 有効なので設定を行わない
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.NoticeInfo : (int)SettingMenuItemIndexIPMode.NoticeInfo;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「サービス登録」の場合
			if( EnableServiceItem("ServiceReg") )
			{
				// 有効なので設定を行わない
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceReg : (int)SettingMenuItemIndexIPMode.ServiceReg;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「サービス延長」の場合
			if (EnableServiceItem("ServiceExt"))
			{
				// 有効なので設定を行わない
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceExt : (int)SettingMenuItemIndexIPMode.ServiceExt;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「サービス解除」の場合
			if (EnableServiceItem("ServiceRelease"))
			{
				// 有効なので設定を行わない
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceRelease : (int)SettingMenuItemIndexIPMode.ServiceRelease;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「利用規約を確認」の場合
			if (EnableServiceItem("TermDisplay"))
			{
				// 有効なので設定を行わない
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.TermDisplay : (int)SettingMenuItemIndexIPMode.TermDisplay;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			

			try
			{
				// The NAT settings are read from the settings database on every call, not cached,
				// and only in IP mode.
				if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
				{
					// 静的NAT設定および動的NAT設定の値も処理毎に読んでおく
					StringBuilder tmpData = new StringBuilder(256);
					DeviceManager.DataBase_ReadSettingParam(
						"//GUI/StaticNATSetting", tmpData, 256);
					string staticNAT = tmpData.ToString();
					DeviceManager.DataBase_ReadSettingParam(
						"//GUI/OverNATSetting", tmpData, 256);
					string overNAT = tmpData.ToString();


                    // NAT越え通信設定をグレーアウト - 「静的NAT設定を使用する」が「はい」の場合
                    index = (int)SettingMenuItemIndexIPMode.DynamicNAT;
					// A stored 1 for static NAT grays the NAT traversal row, and a stored 1 for
					// NAT traversal grays the static NAT row. Any other value enables the row.
					// Unlike the service rows above, these two rows are set both ways.
					if ( staticNAT == "1")
					{
						// 無効化
						m_listviewMenuSetting.ItemList[index].Grayouted = true;
					}
					else
					{
						// 有効
						m_listviewMenuSetting.ItemList[index].Grayouted = false;
					}

					// 静的NAT設定をグレーアウト - 「NAT越え通信を使用する」が「はい」の場合
                    index = (int)SettingMenuItemIndexIPMode.StaticNAT;
                    if ( overNAT == "1" )
					{
						m_listviewMenuSetting.ItemList[index].Grayouted = true;
					}
					else
					{
						m_listviewMenuSetting.ItemList[index].Grayouted = false;
					}

				}
			}
			catch (Exception ex)
			{
				// ログ メッセージ編集			
				logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
					+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
					+ MethodBase.GetCurrentMethod().Name;
				// ログ 出力
				GUIEventLogger.Error(logInfo + " Error message " + ex.Message);
				// SQLiteException is reported as 10200 and any other failure as 0. Rows already
				// set before the failure keep their new state.
				int errCode = 0;
				if (ex is SQLiteException)
				{
					errCode = 10200;
				}
				// 共通エラー表示処理
				ErrorManager.ShowError(errCode);	
			}

			// ログ メッセージ編集			
			logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
				+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
				+ MethodBase.GetCurrentMethod().Name;
			// ログ 出力
			GUIEventLogger.Info(logInfo + " Info");										
		}

        /// <summary>
        /// 設定メニュー グレーアウト処理（ネットワーク状態変更時）
		/// </summary>
        public void ChangeNetWorkStatus()
        {
            // Called when the network status changes. The service rows depend on
            // GUIDataManager.NetworkStatus, so they are recomputed both ways on rows already on
            // screen.
            GrayoutSettingMenuItem2();
        }

		/// <summary>
        /// 設定メニュー グレーアウト処理（有効・無効を再設定）
		/// </summary>
        private void GrayoutSettingMenuItem2()
		{
			// ログ メッセージ編集			
			string logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
				+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
				+ MethodBase.GetCurrentMethod().Name;
			// ログ 出力
			GUIEventLogger.Info(logInfo + " Info");
			
			// Same checks as GrayoutSettingMenuItem, but every service row is set to enabled or
			// grayed explicitly, so a row can also go back to enabled.
			int index = 0;

			// 「通知確認」の場合
			if (EnableServiceItem("NoticeInfo"))
			{
				// 有効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.NoticeInfo : (int)SettingMenuItemIndexIPMode.NoticeInfo;
				m_listviewMenuSetting.ItemList[index].Grayouted = false;
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.NoticeInfo : (int)SettingMenuItemIndexIPMode.NoticeInfo;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「サービス登録」の場合
			if( EnableServiceItem("ServiceReg") )
			{
				// 有効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceReg : (int)SettingMenuItemIndexIPMode.ServiceReg;
				m_listviewMenuSetting.ItemList[index].Grayouted = false;
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceReg : (int)SettingMenuItemIndexIPMode.ServiceReg;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「サービス延長」の場合
			if (EnableServiceItem("ServiceExt"))
			{
				// 有効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceExt : (int)SettingMenuItemIndexIPMode.ServiceExt;
				m_listviewMenuSetting.ItemList[index].Grayouted = false;
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceExt : (int)SettingMenuItemIndexIPMode.ServiceExt;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「サービス解除」の場合
			if (EnableServiceItem("ServiceRelease"))
			{
				// 有効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceRelease : (int)SettingMenuItemIndexIPMode.ServiceRelease;
				m_listviewMenuSetting.ItemList[index].Grayouted = false;
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.ServiceRelease : (int)SettingMenuItemIndexIPMode.ServiceRelease;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}

			// 「利用規約を確認」の場合
			if (EnableServiceItem("TermDisplay"))
			{
				// 有効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.TermDisplay : (int)SettingMenuItemIndexIPMode.TermDisplay;
				m_listviewMenuSetting.ItemList[index].Grayouted = false;
			}
			else
			{
				// 無効化
				index = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) ?
					(int)SettingMenuItemIndexHybridTP.TermDisplay : (int)SettingMenuItemIndexIPMode.TermDisplay;
				m_listviewMenuSetting.ItemList[index].Grayouted = true;
			}
			

			try
			{
				// NAT rows are handled exactly as in GrayoutSettingMenuItem, read again from the
				// database.
				if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
				{
					// 静的NAT設定および動的NAT設定の値も処理毎に読んでおく
					StringBuilder tmpData = new StringBuilder(256);
					DeviceManager.DataBase_ReadSettingParam(
						"//GUI/StaticNATSetting", tmpData, 256);
					string staticNAT = tmpData.ToString();
					DeviceManager.DataBase_ReadSettingParam(
						"//GUI/OverNATSetting", tmpData, 256);
					string overNAT = tmpData.ToString();


                    // NAT越え通信設定をグレーアウト - 「静的NAT設定を使用する」が「はい」の場合
                    index = (int)SettingMenuItemIndexIPMode.DynamicNAT;
                    if (staticNAT == "1")
					{
						// 無効化
						m_listviewMenuSetting.ItemList[index].Grayouted = true;
					}
					else
					{
						// 有効
						m_listviewMenuSetting.ItemList[index].Grayouted = false;
					}

					// 静的NAT設定をグレーアウト　- 「NAT越え通信を使用する」が「はい」の場合
                    index = (int)SettingMenuItemIndexIPMode.StaticNAT;
                    if ( overNAT == "1")
					{
						m_listviewMenuSetting.ItemList[index].Grayouted = true;
					}
					else
					{
						m_listviewMenuSetting.ItemList[index].Grayouted = false;
					}

				}
			}
			catch (Exception ex)
			{
				// ログ メッセージ編集			
				logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
					+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
					+ MethodBase.GetCurrentMethod().Name;
				// ログ 出力
				GUIEventLogger.Error(logInfo + " Error message " + ex.Message);
				// Same error mapping as GrayoutSettingMenuItem: 10200 for SQLite errors, otherwise
				// 0.
				int errCode = 0;
				if (ex is SQLiteException)
				{
					errCode = 10200;
				}
				// 共通エラー表示処理
				ErrorManager.ShowError(errCode);	
			}

			// ログ 終了
			logInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
				+ MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
				+ MethodBase.GetCurrentMethod().Name;
			GUIEventLogger.Info(logInfo + " Info");										
		}
		#endregion

		#region event handling method
		/// <summary>
		/// Load 時に呼び出し
		/// 設定メニューを選択された項目で表示する。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">EventArgs</param>
		private void SettingMenu_Load(object sender, EventArgs e)
		{
            // The MainHDVC host is three parents up; the cast fails if the menu is placed anywhere
            // else. Every AttachForm and DeAttachForm call uses this field, so no form switch may
            // happen before Load. The first switch below also sets m_currentItemName, which
            // ClickItem needs.
            m_mainHDVC = (MainHDVC)this.Parent.Parent.Parent;
			// メニュー選択処理
			SelectMenuItem(0);

			// 内容選択処理
			SelectSettingForm("ConnectionMode");
		}

        /// <summary>
		/// FormClosed 発生時に呼び出し
		/// 復元する画面はなし。
		/// </summary>
        /// <param name="sender">イベント発生元</param>
		/// <param name="e">FormClosedEventArgs</param>
		private void SettingMenu_FormClosed(object sender, FormClosedEventArgs e)
		{
            // Releases the camera and sound forms directly and clears MenuService and the saved
            // registration and extension inputs, so the next time the menu opens these start
            // empty.
            GUIDataManager.ShowSetting = false;

			if (m_cameraForm != null)
			{
				m_mainHDVC.DeAttachForm(m_cameraForm);
				GUIDataManager.ChangeLanguageSettingEvent -= m_cameraForm.LoadLocalizeString;
				GUIDataManager.ChangeSelfViewWindowEvent -= m_cameraForm.ShowPreviewVideo;
				Program.ClearEvent(m_cameraForm);
				m_cameraForm = null;
			}

			if (m_soundForm != null )
			{
				m_mainHDVC.DeAttachForm( m_soundForm );
				GUIDataManager.ChangeLanguageSettingEvent -= ((SettingSound)m_soundForm).LoadLocalizeString;
				m_soundForm = null;
			}

			GUIDataManager.MenuService = false;

			// サービス登録の入力内容をクリアする。
			SettingServiceRegistration1.ClearActivationKeyAndRegistrationIdForRedisplay();
			// サービス延長の入力内容をクリアする。
			SettingServiceExtension1.ClearActivationKeyAndRegistrationIdForRedisplay();
		}

        #region カメラ・オーディオ設定から影響受けるイベント通知一覧
        /// <summary>
        /// カメラ設定一覧更新
        /// ※以下のイベントをウォッチ
        ///   ・ミュート・ミュート解除
        /// </summary>
        /// <param name="muteVideo">映像ミュート</param>
        /// <param name="isSet">設定有無</param>
        /// <param name="dev_name">デバイス名</param>
        /// <param name="dev_index">デバイス番号</param>
        public void ShowVideoMute(bool muteVideo, bool isSet, string dev_name, int dev_index)
        {
            // Device notifications reach the camera form only while it exists; otherwise they are
            // dropped.
            if (m_cameraForm != null)
            {
                m_cameraForm.ShowVideoMute(
                    muteVideo, isSet, dev_name, dev_index, false);
            }
        }

        /// <summary>
        /// カメラ設定一覧更新
        /// ※以下のイベントをウォッチ
        ///   ・CPUコアの割当状態に応じて表示カメラを切り替え
        /// </summary>
        /// <param name="curDevIndex">カレントのデバイス番号</param>
        public void UpdateCamDeviList(int curDevIndex)
        {
            // The current device index is set before the camera list is rebuilt from it.
            if (m_cameraForm != null)
            {
                m_cameraForm.SetCurrentDevIndex(curDevIndex);
                m_cameraForm.UpdateCamDevList(curDevIndex);
            }
        }

        /// <summary>
        /// マイク設定一覧更新
        /// ※以下のイベントをウォッチ
        ///   ・CPUコアの割当状態に応じて表示するMicを切り替え
        /// </summary>
        public void UpdateMicDevList()
        {
            // Microphone updates are forwarded only while the sound form exists.
            if (m_soundForm != null)
            {
                // CPUコアの割当状態のタイミングで、カレントのアサイン状態を見るように変更したため、
                //   引数で持ち回る必要がなくなった

                // マイクの情報を最新に
                ((SettingSound)m_soundForm).UpdateMicDevList();
            }
        }

        /// <summary>
        /// スピーカー設定一覧更新
        /// ※以下のイベントをウォッチ
        ///   ・CPUコアの割当状態に応じて表示するスピーカーを切り替え
        /// </summary>
        public void UpdateSpeakerDeviceList()
        {
            // Speaker updates are forwarded only while the sound form exists.
            if (m_soundForm != null)
            {
                // CPUコアの割当状態のタイミングで、カレントのアサイン状態を見るように変更したため、
                //   引数で持ち回る必要がなくなった

                // スピーカーの情報を最新に
                ((SettingSound)m_soundForm).UpdateSpeakerDevList();
            }
        }

        /// <summary>
        /// カレントのデバイス情報から設定画面のリストボックスを整合させる
        /// </summary>
        /// <param name="isSet">設定有無</param>
        /// <param name="dev_name">デバイス名</param>
        /// <param name="dev_index">デバイス番号</param>
        public void ShowMicList(bool isSet, string dev_name, int dev_index)
        {
            // List alignment requests reach the sound form only while it exists.
            if (m_soundForm != null)
            {
                ((SettingSound)m_soundForm).ShowMicList(isSet, dev_name, dev_index);
            }
        }

        /// <summary>
        /// カレントのデバイス情報から設定画面のリストボックスを整合させる
        /// </summary>
        /// <param name="isSet">設定有無</param>
        /// <param name="dev_name">デバイス名</param>
        /// <param name="dev_index">デバイス番号</param>
        public void ShowSpeakerList(bool isSet, string dev_name, int dev_index)
        {
            if (m_soundForm != null)
            {
                ((SettingSound)m_soundForm).ShowSpeakerList(isSet, dev_name, dev_index);
            }
        }
        #endregion
        #endregion

        #region designer
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal with a container present; the base
            // Form then does its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォームの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SettingMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(281, 534);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingMenu";
            this.ShowInTaskbar = false;
            this.Text = "InitMenu";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SettingMenu_FormClosed);
            this.Load += new System.EventHandler(this.SettingMenu_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
