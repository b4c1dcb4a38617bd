/*
 * Shows and removes the call screens that MainHDVC hosts. The incoming-call and disconnect forms
 * are embedded in panelDisplay, and InfoApp floats as an owned window placed over panelBackGround.
 * Each Show method takes a DisplayMode: dmShowNormal builds the form and wires its events, and
 * dmClose closes it, unwires it and nulls the field. Three methods check InvokeRequired and
 * re-post themselves to the UI thread with BeginInvoke. These methods share state through static
 * GUIDataManager members such as MainGUIStatus and CallHistory, which they read and rewrite.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Forms.Display;
using HDVC.Forms.Info;
using HDVC.Forms.Tsunagaru;
using HDVC.Business;

namespace HDVC.Forms
{
	/// <summary>
	/// Provides the main GUI for the whole system
	/// </summary>
	/// <remarks>The panel Tsunagaru GUI will be located on it</remarks>
	public partial class MainHDVC : Form
	{
		/// <summary>
		/// Auto-answer variant: the DisplayCallIn is built with true, and unlike ShowManInCall no
		/// stop-ringing or close events are wired to it.
		/// </summary>
		private void ShowAutoInCall(DisplayMode displayMode)
		{
			if (displayMode == DisplayMode.dmShowNormal)
			{
				// 表示する
				m_formDisplayCallIn = new DisplayCallIn(true, fRingTone);
				// A Form must be non-top-level before it can be added as a child control; Dock
				// Fill and BringToFront then make it cover the other children of panelDisplay.
				m_formDisplayCallIn.TopLevel = false;
				panelDisplay.Controls.Add(m_formDisplayCallIn);
				m_formDisplayCallIn.Dock = DockStyle.Fill;
				m_formDisplayCallIn.BringToFront();
				m_formDisplayCallIn.Show();
			}
			else if (displayMode == DisplayMode.dmClose)
			{
				// 表示を消去する
				if (m_formDisplayCallIn != null)
				{
					m_formDisplayCallIn.Close();
					
					// Removing a delegate that was never added leaves an event unchanged, so
					// CloseCallIn changes nothing on this path. It runs before the field is nulled
					// because it dereferences m_formDisplayCallIn.
					this.CloseCallIn();

					m_formDisplayCallIn = null;
				}
			}
		}

		private void ShowManInCall(DisplayMode displayMode)
		{
			if (displayMode == DisplayMode.dmShowNormal)
			{
				// 表示する
				m_formDisplayCallIn = new DisplayCallIn(false, fRingTone);
				// Four sources (this form, dialer, history, address book) can each raise
				// StopRingingEvent, so ringing stops from whichever screen the user acts on. Each
				// show adds one subscription per source, and CloseCallIn removes one per source.
				StopRingingEvent+=new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
				m_formDialer.StopRingingEvent += new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
				m_formHistory.StopRingingEvent += new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
				m_formAddressBook.StopRingingEvent += new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
			    // Lets the call-in form itself trigger CloseCallIn, which detaches these handlers
			    // when the form closes on its own.
			    m_formDisplayCallIn.CloseCallInEvent += new CloseCallEventHandler(this.CloseCallIn);
				m_formDisplayCallIn.TopLevel = false;
				panelDisplay.Controls.Add(m_formDisplayCallIn);
				m_formDisplayCallIn.Dock = DockStyle.Fill;
				m_formDisplayCallIn.BringToFront();
				m_formDisplayCallIn.Show();
			}
			else if (displayMode == DisplayMode.dmClose)
			{
				// 表示を消去する
				if (m_formDisplayCallIn != null)
				{
					m_formDisplayCallIn.Close();
					
					this.CloseCallIn();

					m_formDisplayCallIn = null;
				}
			}
		}

		/// <summary>
		/// Removal works with fresh delegate instances because delegates compare equal when their
		/// target and method match. m_formDisplayCallIn must be non-null, or the first line throws.
		/// </summary>
		public void CloseCallIn()
		{
			StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
			m_formDialer.StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
			m_formHistory.StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
			m_formAddressBook.StopRingingEvent -= new StopRingingEventHandler(m_formDisplayCallIn.StopRinging);
			m_formDisplayCallIn.CloseCallInEvent -= new CloseCallEventHandler(this.CloseCallIn);
		}

		private delegate void ShowDisconectionEventHandler(int screenType, DisplayMode displayMode);
		private static event ShowDisconectionEventHandler ShowDisconectionEvent;

		private void HideDisconection(int screenType, DisplayMode displayMode)
		{
			// Off the UI thread, the same arguments are queued to the UI thread and this call
			// returns at once without waiting.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ShowDisconectionEventHandler(HideDisconection),
					screenType, displayMode);
			}
			else
			{
				// Call disconnect
				if (screenType == 1)
				{
					this.ShowDisconection(displayMode);
				}
				else if (screenType == 2)
				{
					this.ShowManInCall(DisplayMode.dmClose);
				}
				GUIDataManager.MainGUIStatus = GUIStatus.gsSetDisplay;
				this.ShowIPAddressTimeStatus(DisplayMode.dmShowNormal);

				//case cancel call :"gsCommunicate"
				if (GUIDataManager.IsCancelIncomingCall == true)
				{
					GUIDataManager.IsCancelIncomingCall = false;
					if (!GUIDataManager.ShowSetting)
						return;

					GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";
					// Fixed values overwrite slots 7, 9 and 6 of the shared CallHistory array
					// before it is saved.
					GUIDataManager.CallHistory[7] = "1";
					GUIDataManager.CallHistory[9] = "LBL_8_3_REASON_CONNECTION_FAILURE";
					GUIDataManager.CallHistory[6] = "-";
					string name = "";
					// The number for the lookup comes from slot 5 in IP mode and from slot 4
					// otherwise; an empty name leaves slot 3 as it was.
					if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
					{
						name = AddressBookManager.GetAddressNameFromNumber(GUIDataManager.CallHistory[5]);
					}
					else
					{
						name = AddressBookManager.GetAddressNameFromNumber(GUIDataManager.CallHistory[4]);
					}
					if (name != "")
					{
						GUIDataManager.CallHistory[3] = name;
					}

					// The entry is saved before the message is shown, and the history view is
					// refreshed last.
					HistoryManager.SaveHistoryData(GUIDataManager.CallHistory);
					GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(GUIDataManager.MessageID),
							MessageBoxButtons.OK, MessageBoxIcon.Information, 0, true, false,this);
					GUIDataManager.RefreshCallHistory();

				}

			}
		}

		private void ShowDisconection(DisplayMode displayMode)
		{
			if (displayMode == DisplayMode.dmShowNormal)
			{
				// 表示する
				m_formDisplayDisconnect = new DisplayDisconnect();
				// CallSendCancel is subscribed to three screens; the close branch removes exactly
				// these three.
				m_formDialer.CallSendCancelEvent+=new CallSendCancelEventHandler(m_formDisplayDisconnect.CallSendCancel);
				m_formHistory.CallSendCancelEvent += new CallSendCancelEventHandler(m_formDisplayDisconnect.CallSendCancel);
				m_formAddressBook.CallSendCancelEvent += new CallSendCancelEventHandler(m_formDisplayDisconnect.CallSendCancel);
				m_formDisplayDisconnect.TopLevel = false;
				panelDisplay.Controls.Add(m_formDisplayDisconnect);
				m_formDisplayDisconnect.Dock = DockStyle.Fill;
				m_formDisplayDisconnect.BringToFront();
				m_formDisplayDisconnect.Show();				
			}
			else if (displayMode == DisplayMode.dmClose)
			{
				// 表示を消去する
				if (m_formDisplayDisconnect != null)
				{
					m_formDisplayDisconnect.Close();
					// Removal follows Close but precedes nulling, since these expressions read
					// m_formDisplayDisconnect.
					m_formDialer.CallSendCancelEvent -= new CallSendCancelEventHandler(m_formDisplayDisconnect.CallSendCancel);
					m_formHistory.CallSendCancelEvent -= new CallSendCancelEventHandler(m_formDisplayDisconnect.CallSendCancel);
					m_formAddressBook.CallSendCancelEvent -= new CallSendCancelEventHandler(m_formDisplayDisconnect.CallSendCancel);
					m_formDisplayDisconnect = null;
				}
			}
		}

		//----------------------------------------------
		// Function AttachInfoApp
		//          Attach between InfoForm and MainForm
		// Argument:
		// Return:        void
		//----------------------------------------------
		private void AttachInfoApp()
		{
			// Does nothing until ShowInfoApp has created the form.
			if (m_formInfoApp != null)
			{
				if (m_viewAll == false)
				{
					// PointToScreen converts the panel position to screen coordinates, which an
					// owned top-level form needs.
					m_formInfoApp.Location = panelBackGround.PointToScreen(panelBackGround.Location);
				}
				else if (m_viewAll == true)
				{
					m_formInfoApp.Location = panelBackGround.PointToScreen(panelBackGround.Location);
				}
				// Width follows panelBackGround while height follows panelTsunagaru.
				m_formInfoApp.Size = new Size(panelBackGround.Width, panelTsunagaru.Height);
			}
		}

		public delegate void ShowInfoAppEventHandle(DisplayMode displayMode);
		public static event ShowInfoAppEventHandle ShowInfoAppEvent;

		private void ShowInfoApp(DisplayMode displayMode)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ShowInfoAppEventHandle(ShowInfoApp), displayMode);
				return;
			}
			
			if (displayMode == DisplayMode.dmShowNormal)
			{
				// InfoApp is built with 2 while MainGUIStatus is gsCommunicate, and with 1
				// otherwise.
				if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
				{
					m_formInfoApp = new InfoApp(2);
				}
				else
				{
					m_formInfoApp = new InfoApp(1);
				}

				// The position shifts by the panel gap plus the bottom panel height only when
				// auto-hide is enabled, a call is active and the window is full screen.
				if (m_enableAutoHideMenu && GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate)
				{
					if (m_isFullScreen == true)
					{
						m_formInfoApp.UpdateLocationAbout(m_heightBetweenPanel + m_panelBottomHeight);
					}
				}
				// Owner keeps InfoApp above the main form, and Manual start position lets
				// AttachInfoApp's Location take effect; both must be set before Show.
				m_formInfoApp.Owner = this;
				m_formInfoApp.StartPosition = FormStartPosition.Manual;
				this.AttachInfoApp();
				m_formInfoApp.Show();
				this.Focus();
			}
			else if (displayMode == DisplayMode.dmClose)
			{
				// 表示を消去する
				m_formInfoApp.Close();
				m_formInfoApp = null;
				SetInfoAppButtons(true);
			}
		}

		/// <summary>
		/// Closes whichever call screens are open. In gsDisCall it first writes a zero duration and
		/// fixed slot values into CallHistory, using the current max rate in slot 6 for outgoing
		/// calls. An exception is reported through ErrorManager instead of propagating.
		/// </summary>
		private void ForceInOutCallForm()
		{
			try
			{
				if (m_formDisplayCallIn != null)
				{
					if (GUIDataManager.MainGUIStatus == GUIStatus.gsDisCall)
					{
						GUIDataManager.CallHistory[1] = "00:00:00";
						GUIDataManager.CallHistory[6] = "-";
						GUIDataManager.CallHistory[7] = "1";
					}
					m_formDisplayCallIn.Close();
					m_formDisplayCallIn = null;
				}
				if (m_formDisplayCallOut != null)
				{
					if (GUIDataManager.MainGUIStatus == GUIStatus.gsDisCall)
					{
						GUIDataManager.CallHistory[1] = "00:00:00";
						GUIDataManager.CallHistory[6] = SettingManager.CurrentMaxRate;
						GUIDataManager.CallHistory[7] = "3";
					}
					m_formDisplayCallOut.Close();
					m_formDisplayCallOut = null;
				}
			}
			catch
			{
				ErrorManager.ShowError(10200);
			}
		}

		//----------------------------------------------
		// Function ShowDetailGUIScreen
		//          If the GUI Satatus is in History GUIscreen, show HistoryOperation dialog.
		//			If the GUI Satatus is in AddressBook GUIscreen, show AddressBookAddItem dialog.
		// Argument:
		// Return:        void
		//----------------------------------------------
		public void ShowDetailGUIScreen()
		{
			// Reopens the detail dialog for the current screen: the history operation dialog, or
			// the address-book add dialog unless a delete has just happened.
			if (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory)
			{
				this.m_formHistory.ShowHistoryOperation(GUIDataManager.IsCommingCall);
			}
			else if (GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook)
			{
				if (GUIDataManager.IsDeleteAddressBookItem == false)
				{
					this.m_formAddressBook.ShowAddressBookAddItem();
				}
				else
				{
					// A pending delete consumes the flag instead of showing the dialog.
					GUIDataManager.IsDeleteAddressBookItem = false;
				}
			}

			// When PrevDialStatus records history detail and the current screen is not the dialer,
			// the history operation dialog is shown as well.
			if ((GUIDataManager.MainGUIStatus != GUIStatus.gsDialer)
				&& (GUIDataManager.PrevDialStatus == GUIStatus.gsDetailHistory))
			{
				this.m_formHistory.ShowHistoryOperation(GUIDataManager.IsCommingCall);
			}
			// Both values are reset on every call so they do not carry over to the next one.
			GUIDataManager.IsCommingCall = false;
			GUIDataManager.PrevDialStatus = GUIStatus.gsInitialize;
		}

		//----------------------------------------------
		// Function ShowDisconnectMsgContext
		//          show msg only
		// Argument: msg
		// Return:   void
		//----------------------------------------------

		private delegate void ShowDisconnectMsgHandle(String msg);
		private static event ShowDisconnectMsgHandle ShowDisconnectMsgEvent;
		private void ShowDisconnectMsgContext(String msg)
		{
			// The message box is shown only on the UI thread; from any other thread the call is
			// queued there.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ShowDisconnectMsgHandle(ShowDisconnectMsgContext),
					msg);
			}
			else
			{
				GUIHelper.ShowMessageBox(msg,
					MessageBoxButtons.OK, MessageBoxIcon.Information, 0, true, false,this);
			}
		}

		/// <summary>
		/// Create the thread for implementing the process when the client is disconnected
		/// </summary>
		/// <param name="msg"></param>
		private void ShowDisconnectMsg(object msg)
		{
			// Show the message dialog indicating that the client is disconnected.
			ShowDisconnectMsgContext((String)msg);				
		}
		/// <summary>
		/// Starts a background thread whose only work is to hand msg to ShowDisconnectMsgContext,
		/// which posts the box to the UI thread. Each call replaces the reference in
		/// m_ShowDisconnectMsgThread.
		/// </summary>
		private void CreateThreadShowDisconnectMsg(String msg)
		{
			m_ShowDisconnectMsgThread = new System.Threading.Thread(new
				System.Threading.ParameterizedThreadStart(ShowDisconnectMsg));

			// The background flag lets the process exit while this thread runs; the apartment
			// state is set before Start because it cannot change once the thread has started.
			m_ShowDisconnectMsgThread.IsBackground = true;
			// STAThread this is required
			m_ShowDisconnectMsgThread.SetApartmentState(System.Threading.ApartmentState.STA);
			// Launch the worker thread
			m_ShowDisconnectMsgThread.Start(msg);

		}
	}
}
