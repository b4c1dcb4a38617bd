/*
 * Shows the call history as a scrollable custom list view with a call button beneath it, and
 * places calls to the selected entry. Rows come from HistoryManager and are turned into three-line
 * items. Clicking a row stores its name in GUIDataManager and asks the main form to show the
 * detail panel. The call button checks service, address, network and readiness, fills
 * GUIDataManager.CallHistory2 and starts InitConference on a background thread; its outcome goes
 * through a static event and the static m_messageID to ShowMessageInMainGUI on the UI thread.
 * Several methods cast Parent.Parent.Parent to MainHDVC, so the form must be hosted three levels
 * below that window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Reflection;

using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Data;
using HDVC.Properties;
using HDVC.Forms.Common;

namespace HDVC.Forms.Tsunagaru
{
    public partial class TsunagaruHistory : Form
    {
		/// <summary>
		/// Caps the number of rows kept when single items are added at the top.
		/// LoadHistoryListviewData also uses it as the hour limit for durations: 100 hours or more
		/// show as "*99:59:59".
		/// </summary>
		private const int MAX_HISTORY_ITEM = 100;

		private HDVC.CustomControl.CustomListView m_listviewHistory;

		public event SetHistoryItemEventHandler SetHistoryItemEvent;

		public event StopRingingEventHandler StopRingingEvent;

		/// <summary>
		/// Static, so every instance's constructor adds its handler here, and InitConference raises
		/// it from the worker thread to reach each of them.
		/// </summary>
		private static event ShowMessageInMainGUIEventHandler ShowMessageInMainGUIEvent;

		public event CallSendCancelEventHandler CallSendCancelEvent;

		public TsunagaruHistory()
        {
            InitializeComponent();

			// Must run after InitializeComponent, because the layout sizes the designer-created
			// button and adds the list view beside it.
			this.SetupMainLayout();

			TsunagaruHistory.ShowMessageInMainGUIEvent += new ShowMessageInMainGUIEventHandler(this.ShowMessageInMainGUI);
		}

		private void SetupMainLayout()
		{
			// MainLayout
			this.Size = Forms.Common.DesignInfo.TsunagaruArea.Body;

			// pictureBoxHistoryCall
			this.pictureBoxHistoryCall.Size = Forms.Common.DesignInfo.TsunagaruArea.NumberButton;
			// Centres the button across the full area width and puts it on the bottom edge.
			// SetupHistoryListView reads the button's Top for the list height, so this has to be
			// set first.
			this.pictureBoxHistoryCall.Location = new Point((Forms.Common.DesignInfo.TsunagaruArea.FullSize.Width - this.pictureBoxHistoryCall.Width) / 2, this.ClientRectangle.Height - this.pictureBoxHistoryCall.Height);

			// listviewHistory
			this.SetupHistoryListView();
		}

		/// <summary>
		/// With "All" the list is rebuilt from every stored row in the order the query returns. Any
		/// other value is a single item ID: its rows are pushed on top, and the bottom row is
		/// dropped whenever the count goes past MAX_HISTORY_ITEM. An empty result adds the
		/// "NoHistory" placeholder instead.
		/// </summary>
		private void LoadHistoryListviewData(string itemID)
		{
			DataTable dataTable;
			try
			{
				if (itemID == "All")
				{
					m_listviewHistory.ItemList.Clear();
					dataTable = HistoryManager.LoadHistoryData();
				}
				else
				{
					dataTable = HistoryManager.LoadHistoryData(itemID);
				}
				if (dataTable.Rows.Count > 0)
				{
					foreach (DataRow row in dataTable.Rows)
					{
						HDVC.CustomControl.CustomItem customItem = new HDVC.CustomControl.CustomItem();
						HDVC.CustomControl.CustomSubItem customSubItem = new HDVC.CustomControl.CustomSubItem(TextCellStyle.tcsTripleLine);

						//Icon
						customSubItem.ImageIndex = 0;

						// TextLine1
						if (row[DataAccess.HistoryKeys[4]].ToString() != "")
						{
							// A stored name, when there is one, is shown in place of the number.
							customSubItem.Text1 = row[DataAccess.HistoryKeys[4]].ToString();
						}
						else if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
						{
							customSubItem.Text1 = row[DataAccess.HistoryKeys[6]].ToString();

							if (Regex.IsMatch(customSubItem.Text1, @"\d"))
							{
								// Tsunagaru numbers get a dash after the third character, for
								// example "0312345678" becomes "031-2345678". Strings shorter than
								// three characters make Insert throw, and the catch below handles
								// that.
								customSubItem.Text1 = customSubItem.Text1.Insert(3, "-");
							}
						}
						else
						{
							customSubItem.Text1 = row[DataAccess.HistoryKeys[6]].ToString();
						}

						// TextLine2
						DateTime dateTime = Convert.ToDateTime(row[DataAccess.HistoryKeys[1]].ToString());
						string dateValue = dateTime.ToString(GUIDataManager.DateFormat + " " + GUIDataManager.HourFormat);
						// The date is formatted with the configured date and hour patterns and
						// upper-cased. For Chinese and Japanese cultures, the localized afternoon
						// and morning markers are then replaced, so every culture shows AM/PM.
						customSubItem.Text2 = dateValue.ToString().ToUpper();
						if (SettingManager.CurrentCulture == "zh-CN")
						{
							customSubItem.Text2 = customSubItem.Text2.Replace("下午", "PM");
							customSubItem.Text2 = customSubItem.Text2.Replace("上午", "AM");
						}
						else if (SettingManager.CurrentCulture == "ja-JP")
						{
							customSubItem.Text2 = customSubItem.Text2.Replace("午後", "PM");
							customSubItem.Text2 = customSubItem.Text2.Replace("午前", "AM");
						}

						// TextLine3
						customSubItem.Text3 = row[DataAccess.HistoryKeys[2]].ToString();

						//Duration time check and over 99:59:59 set value *99:59:59
						if (row[DataAccess.HistoryKeys[2]].ToString() != "--:--:--" && row[DataAccess.HistoryKeys[2]].ToString() != "*99:59:59")
						{
							// For example "123:04:05" splits into three parts, and 123 >=
							// MAX_HISTORY_ITEM, so the cell shows "*99:59:59". An empty hour part
							// or a value that doesn't have three parts is left as stored.
							string[] durationTime = row[DataAccess.HistoryKeys[2]].ToString().Split(':');

							if (durationTime[0].Length > 0 && (durationTime.Length == 3 && Convert.ToInt32(durationTime[0]) >= MAX_HISTORY_ITEM))
							{
								customSubItem.Text3 = "*99:59:59";
							}
						}

						// The sub-item name carries the row key. Selection, deletion and the call
						// button all use it to find the row again.
						customSubItem.Name = row[DataAccess.HistoryKeys[0]].ToString();

						if (row[DataAccess.HistoryKeys[8]].ToString() != "")
						{
							// A non-empty icon column replaces the default icon 0, picking an
							// image from the normal and select image lists set up in
							// SetupHistoryListView.
							customSubItem.ImageIndex = Convert.ToInt32(row[DataAccess.HistoryKeys[8]].ToString());
						}

						customItem.SubItemList.Add(customSubItem);
						if (itemID == "All")
						{
							m_listviewHistory.ItemList.Add(customItem);
						}
						else
						{
							m_listviewHistory.ItemList.AddTop(customItem);
							if (m_listviewHistory.ItemList.Count > MAX_HISTORY_ITEM)
							{
								// Trims from the end, so the newest entries stay when the limit is
								// exceeded.
								m_listviewHistory.ItemList.Remove(m_listviewHistory.ItemList.Count - 1);
							}
						}
					}
				}
				else
				{
					this.AddNoHistoryItem();
				}
				// Disposed only on the success path; if an exception is thrown, the table is left
				// to the collector.
				dataTable.Dispose();
			}
			catch (Exception ex)
			{
				string methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
				Forms.Common.GUIEventLogger.Error(methodName + " Error message " + ex.Message);

				int errorID = 0;
				// SQLite failures map to error 10200; any other exception shows error 0.
				if (ex is System.Data.SQLite.SQLiteException)
				{
					errorID = 10200;
				}

				Forms.Common.ErrorManager.ShowError(errorID);
			}
		}

		private void SetupHistoryListView()
		{
			CustomColumn customColumn = new CustomColumn();

			m_listviewHistory = new HDVC.CustomControl.CustomListView();

			customColumn.Name = "TsunagaruHistory";
			customColumn.Text = "TsunagaruHistory";
			customColumn.TextAlignment = ContentAlignment.MiddleLeft;
			customColumn.TextIndent = 5;
			// The single column spans the form width less the left margin, so each row is one wide
			// cell.
			customColumn.Width = this.Width - Forms.Common.DesignInfo.LISTVIEW_VER_MARGIN;

			m_listviewHistory.ColumnList.AddRange(new[] { customColumn });

			// Rows are loaded before the control is positioned and added to Controls.
			this.LoadHistoryListviewData("All");

			m_listviewHistory.Location = new Point(Forms.Common.DesignInfo.LISTVIEW_VER_MARGIN, 0);
			// The height stops at the call button's top, which SetupMainLayout has already placed.
			m_listviewHistory.Size = new Size(this.ClientRectangle.Width - Forms.Common.DesignInfo.LISTVIEW_VER_MARGIN, pictureBoxHistoryCall.Top);
			m_listviewHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			m_listviewHistory.FontSizeText1 = Forms.Common.DesignInfo.LISTVIEW_FONT1_SIZE;
			m_listviewHistory.FontSizeText2 = Forms.Common.DesignInfo.LISTVIEW_FONT2_SIZE;
			m_listviewHistory.FontSizeText3 = Forms.Common.DesignInfo.LISTVIEW_FONT2_SIZE;
			m_listviewHistory.BackColor = Color.Black;
			m_listviewHistory.ForeColor = Color.White;
			m_listviewHistory.SelectedTextColor = Color.Black;
			m_listviewHistory.GrayoutTextColor = Color.DarkGray;
			m_listviewHistory.HotTrackingColor = Color.BlueViolet;
			m_listviewHistory.SelectionColor = Color.DeepSkyBlue;
			m_listviewHistory.NormalImage = Resources.history_1;
			m_listviewHistory.HotImage = Resources.history_2;
			m_listviewHistory.SelectionImage = Resources.history_3;
			m_listviewHistory.GrayoutImage = Resources.history_2;
			m_listviewHistory.AllowColumnResize = false;
			m_listviewHistory.GridColor = Forms.Common.DesignInfo.LISTVIEW_GRID_COLOR;
			m_listviewHistory.GridLineType = GridType.gridHorizontal;
			m_listviewHistory.GridLineSize = 1;
			m_listviewHistory.NormalIconList = this.imageListNormalHistory;
			m_listviewHistory.SelectIconList = this.imageListSelectHistory;
			m_listviewHistory.ItemHeight = Forms.Common.DesignInfo.LISTVIEW_HISTORY_ROW_HEIGHT;

			m_listviewHistory.Name = "m_listviewHistory";
			m_listviewHistory.Text = "m_listviewHistory";
			m_listviewHistory.Selectable = true;
			m_listviewHistory.HotItemTracking = true;

			m_listviewHistory.Mode = ListViewMode.lvmOperation;

			// Row clicks go to ClickItem, which drives selection, the detail panel and the call
			// button.
			m_listviewHistory.ItemClickEvent += new ClickedEventHandler(this.ClickItem);

			this.Controls.Add(m_listviewHistory);
		}

		public void ReloadHistoryListView()
		{
			// Clears first, then loads everything again.
			m_listviewHistory.ItemList.Clear();
			this.LoadHistoryListviewData("All");
		}

		public void ClearSelection()
		{
			// Restores the full self-video layout, drops the selection and disables calling,
			// because no entry is chosen any more.
			MainHDVC mforms = (MainHDVC)this.Parent.Parent.Parent;
			mforms.ShowSelfVideo(LayoutType.lsOnlySelf);
			m_listviewHistory.ItemList.ClearSelection();
			m_listviewHistory.SelectedItem = null;
			this.EnableCallButton(false);
		}

		private void ClickItem(object sender, ClickEventArgs e)
		{
			// Stores the clicked row's name and sets both status fields to the detail history
			// screen, so the GUI comes back to this entry after a call.
			this.EnableCallButton(true);
			this.ShowHistoryOperation(e.Item.SubItemList[e.SubItemIndex].Name);
			GUIDataManager.HistoryItemName = e.Item.SubItemList[e.SubItemIndex].Name;
			GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsDetailHistory;
			GUIDataManager.PrevDialStatus = GUIStatus.gsDetailHistory;
		}

		/// <summary>
		/// Used when the history screen returns, for example after a call. A list longer than
		/// MAX_HISTORY_ITEM is first reloaded in full. If a remembered item exists, it is
		/// reselected. Otherwise, for an incoming call the GUI statuses fall back to gsHistory, and
		/// for an outgoing one the first row is shown. The call button is enabled in every case.
		/// </summary>
		public void ShowHistoryOperation(bool inComingCall)
		{
			if (m_listviewHistory.ItemList.Count > MAX_HISTORY_ITEM)
			{
				this.UpdateHistoryItem("Update");
			}

			if (inComingCall)
			{
				if (GUIDataManager.HistoryItemName != "")
				{
					this.ShowSelectedItem(GUIDataManager.HistoryItemName);
				}
				else
				{
					GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsHistory;
					GUIDataManager.PrevDialStatus = GUIStatus.gsHistory;
					GUIDataManager.MainGUIStatus = GUIStatus.gsHistory;
				}
			}
			else
			{
				if (GUIDataManager.HistoryItemName != "")
				{
					this.ShowSelectedItem(GUIDataManager.HistoryItemName);
				}
				else
				{
					this.ShowHistoryItem(0);
				}
			}
			this.EnableCallButton(true);
		}

		/// <summary>
		/// Raises the detail panel before the search, so the panel is shown even when no row has
		/// that name. The first matching row is then selected.
		/// </summary>
		private void ShowSelectedItem(string item)
		{
			if (item != "")
			{
				this.ShowHistoryOperation(item);
				for (int i = 0; i < m_listviewHistory.ItemList.Count; i++)
				{
					if (m_listviewHistory.ItemList[i].SubItemList[0].Name == item)
					{
						this.SelectMenuItem(i);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing unless SetHistoryItemEvent has a subscriber. Otherwise it hides self video,
		/// shows the detail panel in the main form and passes the item name on.
		/// </summary>
		private void ShowHistoryOperation(string itemName)
		{
			if (this.SetHistoryItemEvent != null)
			{
				MainHDVC mainForms = (MainHDVC)this.Parent.Parent.Parent;
				mainForms.ShowSelfVideo(LayoutType.lsHide);
				mainForms.ShowHistoryOperation(DisplayMode.dmShowNormal);
				this.SetHistoryItemEvent(itemName);
			}
		}

		/// <summary>
		/// Accepts "DeleteAll", "Update" or a single item name. "DeleteAll" empties the list, shows
		/// the placeholder, disables calling and restores self video. "Update" reloads all rows. A
		/// name removes the first row with that key, adds the placeholder if the list is then
		/// empty, hides the detail panel and disables calling.
		/// </summary>
		public void UpdateHistoryItem(string itemID)
		{
			if (itemID == "DeleteAll")
			{
				m_listviewHistory.ItemList.Clear();
				this.pictureBoxHistoryCall.Enabled = false;
				this.AddNoHistoryItem();
				MainHDVC mainForms = (MainHDVC)this.Parent.Parent.Parent;
				mainForms.ShowSelfVideo(LayoutType.lsOnlySelf);
				return;
			}
			if (itemID == "Update")
			{
				m_listviewHistory.ItemList.Clear();
				this.LoadHistoryListviewData("All");
				return;
			}

			for (int i = 0; i < m_listviewHistory.ItemList.Count; i++)
			{
				if (m_listviewHistory.ItemList[i].SubItemList[0].Name == itemID)
				{
					m_listviewHistory.ItemList.Remove(i);
					if (m_listviewHistory.ItemList.Count == 0)
					{
						this.AddNoHistoryItem();
					}
					MainHDVC mainForms = (MainHDVC)this.Parent.Parent.Parent;
					mainForms.ShowHistoryOperation(DisplayMode.dmHide);
					this.pictureBoxHistoryCall.Enabled = false;
					return;
				}
			}
		}

		/// <summary>
		/// Builds a single-line, icon-less, grayed row named "NoHistory". AddHistoryListviewItem
		/// removes it by that name, and GetHistoryItemNum counts it as zero through its grayed
		/// state.
		/// </summary>
		private void AddNoHistoryItem()
		{
			HDVC.CustomControl.CustomItem customItem = new HDVC.CustomControl.CustomItem();
			HDVC.CustomControl.CustomSubItem customSubItem = new HDVC.CustomControl.CustomSubItem(TextCellStyle.tcsSingLine);

			customSubItem.Text1 = GUIDataManager.LocalizeManager.GetString("MSG_M_NO_HISTORY");
			customSubItem.Name = "NoHistory";
			customSubItem.ImageIndex = -1;
			customItem.SubItemList.Add(customSubItem);
			m_listviewHistory.ItemList.Add(customItem);
			m_listviewHistory.ItemList[0].Grayouted = true;
		}

		/// <summary>
		/// Shared by all instances: InitConference writes m_messageID and ShowMessageInMainGUI
		/// reads and clears it.
		/// </summary>
		private static Thread m_initThread = null;
		private static string m_messageID = "";

		private delegate void ShowMessageInMainGUIHandler();

		/// <summary>
		/// Runs the outcome of InitConference. A call from the worker thread is re-posted to the UI
		/// thread with BeginInvoke. An empty m_messageID means there was no error, and only
		/// CopyHistoryData(true) runs. Otherwise the failure is written to history, the UI is
		/// returned and the message is shown.
		/// </summary>
		private void ShowMessageInMainGUI()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new TsunagaruHistory.ShowMessageInMainGUIHandler(this.ShowMessageInMainGUI));
				return;
			}

			//Sleep because on event delay
			Thread.Sleep(50);

			if (m_messageID != "")
			{
				// Ringing is stopped only when the failure isn't on an incoming call.
				if (!GUIDataManager.IsCommingCall)
				{
					if (this.StopRingingEvent != null)
					{
						this.StopRingingEvent();
					}
				}

				string mess = "";
				string statusData = "";
				// Turns the message key into the stored reason text and a status code.
				Forms.Common.DesignInfo.GetHistoryMessage(m_messageID, false, false, out mess, out statusData);

				//Set blank call id
				if (statusData == "1" || statusData == "3")
				{
					// Status "1" or "3" stores "-" in slot 6, the slot that holds the max rate on
					// a started call.
					GUIDataManager.CallHistory2[6] = "-";
				}

				GUIDataManager.CallHistory2[7] = statusData;
				GUIDataManager.CallHistory2[9] = mess;
				// Saves the failed attempt, then resets the shared record so the next call starts
				// clean.
				HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
				GUIDataManager.RefreshCallHistory2();
				GUIDataManager.CallDuration = false;
				MainHDVC mf = (MainHDVC)(this.Parent.Parent.Parent);

				if (GUIDataManager.IsCommingCall == false)
				{
					// For an outgoing call, the screen goes back to the one in use before the call
					// started, the error is shown, and that status becomes the previous dial
					// status.
					GUIDataManager.MainGUIStatus = GUIDataManager.BeforeCallGUIStatus;
					mf.ShowDetailGUIScreen();

					GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(m_messageID), MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, this);

					GUIDataManager.PrevDialStatus = GUIDataManager.MainGUIStatus;
				}
				else
				{
					// When m_returnEBusy is set, the dialog is skipped once and the flag is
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

					if (GUIDataManager.IncommingInviteEnd == false)
					{
						// Unless the incoming invite has already ended, the GUI status moves to
						// gsManInCal.
						GUIDataManager.MainGUIStatus = GUIStatus.gsManInCal;
					}
				}
				GUIDataManager.MessageID = "";
				// Both the shared and the local message IDs are cleared, so a later event with no
				// new error takes the success branch.
				m_messageID = "";

				GUIDataManager.IsUserCancelCall = false;
			}
			else
			{
				GUIDataManager.CopyHistoryData(true);
			}
		}

        /// <summary>
        /// A background thread, so it won't keep the process alive on exit. It uses an STA
        /// apartment because InitConference calls back into form code.
        /// </summary>
        public void CreateThreadInitConference()
        {
            m_initThread = new Thread(InitConference);
            m_initThread.IsBackground = true;
            m_initThread.SetApartmentState(ApartmentState.STA);
            m_initThread.Start();
        }

		/// <summary>
		/// One-slot semaphore. InitConference takes it and releases it at once, so it only waits
		/// while some other holder has it.
		/// </summary>
		static SemaphoreSlim sem = new SemaphoreSlim(1);
		static bool m_returnEBusy = false;

		/// <summary>
		/// Starts the conference to the number in CallHistory2[5] and blocks until the result comes
		/// back. On success it sends a pending user cancel at once. Known error codes become
		/// message keys; any other nonzero code leaves m_messageID as it was. The static event then
		/// hands off to ShowMessageInMainGUI, and a failed result also tells the main form to send
		/// the make-call bye request.
		/// </summary>
		private void InitConference()
		{
            int intResult1 = -1;

			GUIDataManager.IsSendInviteReturn = true;
			intResult1 = ComManager.ClientInitConference(GUIDataManager.CallHistory2[5]);
			sem.Wait();
			sem.Release();

			if (intResult1 == 0)
			{
				GUIDataManager.IsSendInviteSuccess = true;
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

			if (ShowMessageInMainGUIEvent != null)
			{
				ShowMessageInMainGUIEvent();
			}

            if (intResult1 != 0)
            {
				GUIDataManager.CallDuration = false;
                MainHDVC forms = (MainHDVC)(this.Parent.Parent.Parent);
				forms.SendNotify((ushort)ReceivingMessages.rmsUserRequest, (ushort)ReceivingMessagesSub.rmUserRequestMakeCallSendBye, (ushort)0, 0);
            }
		}

		/// <summary>
		/// A null EventArgs lets code trigger a call directly. A mouse click must use the left
		/// button. Checks run in order, and the first failure shows a warning and stops. In
		/// Tsunagaru mode these are service registration or expiry, then a valid MAC, then not
		/// calling this terminal's own number. In IP mode the address must parse and must not be
		/// local or invalid. In both modes the network must be up and the ready condition met.
		/// </summary>
		public void pictureBoxHistoryCall_Click(object sender, EventArgs e)
		{
			if (e == null || ((MouseEventArgs)e).Button == MouseButtons.Left)
			{
				try
				{
					if (m_listviewHistory.SelectedItem != null && m_listviewHistory.ItemList.Count > 0)
					{
						try
						{
							// Reads the stored row again by the selected item's key. The row
							// supplies the name ([4]) and the number or address ([6]) used below.
							DataRow historyRow = HistoryManager.LoadHistoryData(m_listviewHistory.SelectedItem.SubItemList[0].Name).Rows[0];
							GUIDataManager.CallHistory2[0] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

							if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
							{
								bool exitCall = false;

								if (ServiceManager.ServiceRegister == false)
								{
									GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_START_CALL_NONSUPPORT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
									exitCall = true;
								}
								else if (ServiceManager.LiceseType == "0")
								{
									// In either license branch, ServiceExpired values 1 and 2
									// block the call.
									if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
									{
										GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_SERVICE_EXPIRED"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
										exitCall = true;
									}
								}
								else
								{
									if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
									{
										GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_SERVICE_EXPIRED"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
										exitCall = true;
									}
								}

								if (exitCall)
								{
									// A blocked call is still logged, with zero duration, status
									// "3" and a not-supported reason, and the detail panel is
									// refreshed.
									GUIDataManager.CallHistory2[1] = "00:00:00";
									GUIDataManager.CallHistory2[3] = historyRow[DataAccess.HistoryKeys[4]].ToString();
									GUIDataManager.CallHistory2[4] = ServiceManager.TerminalID;
									GUIDataManager.CallHistory2[5] = historyRow[DataAccess.HistoryKeys[6]].ToString();
									GUIDataManager.CallHistory2[6] = "-";
									GUIDataManager.CallHistory2[7] = "3";
									GUIDataManager.CallHistory2[8] = "0";
									GUIDataManager.CallHistory2[9] = "LBL_8_3_REASON_NOT_SUPPORTED";
									HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
									ShowHistoryOperation(false);
									return;
								}
							}

							if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode && ServiceManager.ValidMACAddress == false)
							{
								GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_START_CALL_NONSUPPORT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
								return;
							}

							if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
							{
								if (AddressBookManager.GetAddressNumberFromID(m_listviewHistory.SelectedItem.SubItemList[0].Name) == ServiceManager.TerminalID)
								{
									GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS_NAT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
									return;
								}
							}
							else
							{
								string[] Destination = historyRow[DataAccess.HistoryKeys[6]].ToString().Split('@');
								string[] Address = historyRow[DataAccess.HistoryKeys[6]].ToString().Split(':');

								if (Destination.Length > 2)
								{
									GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
									return;
								}
								else if (Destination.Length == 2)
								{
									Address = Destination[1].Split(':');
								}

								if (InfoManager.CheckLocalIPAddress(Address[0]))
								{
									GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
									return;
								}
								else if (ComManager.CheckIPAddress(historyRow[DataAccess.HistoryKeys[6]].ToString()) == 1 && ComManager.IsValidIPAddress(Address[0]) == false)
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
							bool ready = GUIDataManager.CheckReadyCondition();
							if (ready == false)
							{
                                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_REQUEST_TIMEOUT"), MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
								// An attempt that fails the readiness check is logged as a
								// connection failure. Slot 8 is "0" in Tsunagaru mode and "1"
								// otherwise.
								GUIDataManager.CallHistory2[1] = "00:00:00";
								GUIDataManager.CallHistory2[3] = "";
								GUIDataManager.CallHistory2[4] = ServiceManager.TerminalID;
								GUIDataManager.CallHistory2[5] = historyRow[DataAccess.HistoryKeys[6]].ToString();
								GUIDataManager.CallHistory2[6] = "-";
								GUIDataManager.CallHistory2[7] = "3";
								GUIDataManager.CallHistory2[8] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) == true ? "0" : "1";
								GUIDataManager.CallHistory2[9] = "LBL_8_3_REASON_CONNECTION_FAILURE";
								HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
								ShowHistoryOperation(false);
								return;
							}

							if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
							{
								if (historyRow[DataAccess.HistoryKeys[4]].ToString() != "")
								{
									GUIDataManager.Destination = historyRow[DataAccess.HistoryKeys[4]].ToString();
								}
								else
								{
									// The number gets the same dash after its third character as
									// in the list display.
									GUIDataManager.Destination = historyRow[DataAccess.HistoryKeys[6]].ToString().Insert(3, "-");
								}
							}
							else
							{
								if (historyRow[DataAccess.HistoryKeys[4]].ToString() != "")
								{
									GUIDataManager.Destination = historyRow[DataAccess.HistoryKeys[4]].ToString();
								}
								else
								{
									GUIDataManager.Destination = historyRow[DataAccess.HistoryKeys[6]].ToString();
								}
							}

							GUIDataManager.RefreshCallHistory2();

							// Slot 0 is written again after RefreshCallHistory2, so the stored
							// time doesn't depend on what that call leaves there. Slot 5 is the
							// target InitConference dials.
							GUIDataManager.CallHistory2[0] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
							GUIDataManager.CallHistory2[1] = "00:00:00";
							GUIDataManager.CallHistory2[3] = historyRow[DataAccess.HistoryKeys[4]].ToString();
							GUIDataManager.CallHistory2[4] = ServiceManager.TerminalID;
							GUIDataManager.CallHistory2[5] = historyRow[DataAccess.HistoryKeys[6]].ToString();
							GUIDataManager.CallHistory2[6] = SettingManager.CurrentMaxRate;
							GUIDataManager.CallHistory2[8] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode) == true ? "0" : "1";

							// The conference starts only when the invite block call returns 0. The
							// call button is then disabled until the result is handled.
							if (ComManager.Sipctl_block_invite() == 0)
                            {
                                this.CreateThreadInitConference();
                                this.EnableCallButton(false);
							}
						}
						catch(Exception ex)
						{
							string methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
							Forms.Common.GUIEventLogger.Error(methodName + " Error message " + ex.Message);
							 // Any failure while preparing the call shows error 10200.
							 Forms.Common.ErrorManager.ShowError(10200);
						}
					}
				}
				catch(Exception ex)
				{
					string methodName = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
					Forms.Common.GUIEventLogger.Error(methodName + " Error message " + ex.Message);

					int errorID = 0;
					if (ex is System.Data.SQLite.SQLiteException)
					{
						errorID = 10200;
					}

					Forms.Common.ErrorManager.ShowError(errorID);
				}
			}
		}

		/// <summary>
		/// Clears every selection first, so only the given row ends up selected.
		/// </summary>
		private void SelectMenuItem(int index)
		{
			m_listviewHistory.ItemList.ClearSelection();
			m_listviewHistory.ItemList[index].Selected = true;
			m_listviewHistory.SelectedItem = m_listviewHistory.ItemList[index];
		}

		public void ShowHistoryItem(int index)
		{
			// Out-of-range indexes are ignored.
			if (index < m_listviewHistory.Count)
			{
				this.SelectMenuItem(index);
				this.ShowHistoryOperation(m_listviewHistory.ItemList[index].SubItemList[0].Name);
			}
		}

		public int GetHistoryItemNum()
		{
			// Returns 0 when the only row is the grayed placeholder. Index 0 is read first, so the
			// list must hold at least one row.
			if (m_listviewHistory.ItemList[0].Grayouted && m_listviewHistory.Count == 1)
			{
				return 0;
			}

			return m_listviewHistory.Count;
		}

		/// <summary>
		/// Removes the placeholder before adding the item's rows on top. It then remembers the item
		/// as current and scrolls back to the top, where the new rows are.
		/// </summary>
		public void AddHistoryListviewItem(string itemName)
		{
			//when NoHistroy item is exist
			if (m_listviewHistory.ItemList != null && 0 < m_listviewHistory.ItemList.Count && m_listviewHistory.ItemList[0].SubItemList[0].Name == "NoHistory")
			{
				m_listviewHistory.ItemList.Clear();
			}

			this.LoadHistoryListviewData(itemName);
			GUIDataManager.HistoryItemName = itemName;
			m_listviewHistory.ValueScrollBar = 0;
		}

		public void EnableCallButton(bool status)
		{
			this.pictureBoxHistoryCall.Enabled = status;
		}

		public bool ExistSelectedItem()
		{
			return (this.m_listviewHistory.SelectedItem == null) ? false : true;
		}
	}
}
