/*
 * Drives an on-screen keypad that collects a destination and starts an outgoing call in one of two
 * modes. In Tsunagaru mode a label takes up to seven digits; in IP mode a text box takes an
 * address that may include '.' and ':'. Keypad presses arrive through MouseDown handlers and, in
 * Tsunagaru mode, through the form-level KeyPress handler, and they all end in AddDialerNumber or
 * BackSpaceDialerNumber. pictureBoxDialerCall_Click validates the entry, fills
 * GUIDataManager.CallHistory2 and starts InitConference on a background thread; that thread calls
 * ComManager.ClientInitConference and maps its return code into the static m_messageID. The static
 * ShowMessageInMainGUIEvent then runs ShowMessageInMainGUI, which re-posts itself to the UI thread
 * to show any error, save the history row and restore the main screen state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Media;
using HDVC.Business;
using HDVC.Forms.Common;
using System.Data.SQLite;

namespace HDVC.Forms.Tsunagaru
{
    public partial class TsunagaruDialer : Form
    {
        #region define
        /// <summary>
        /// Define Font
        /// </summary>
        private Font m_fontText;

        /// <summary>
        /// Last text that passed validation. textBoxDialerNumber_TextChanged puts it back when new
        /// text fails GUIHelper.ValidationUriForString, and both text box handlers refresh it. It
        /// starts empty, so if the first entry is invalid the box reverts to empty.
        /// </summary>
        private string previous_text_value = "";

        /// <summary>
        /// Static, so every dialer instance shares it. CreateThreadInitConference overwrites it
        /// with a new thread on each call, and nothing in this class joins or waits on it.
        /// </summary>
        private static Thread m_initThread = null;
        /// <summary>
        /// Localization key of the error from the last InitConference run. It stays empty on
        /// success or on an unmapped return code. ShowMessageInMainGUI treats a non-empty value as
        /// an error to report, then resets it to empty.
        /// </summary>
        private static string m_messageID = "";
        /// <summary>
        /// Single-slot semaphore that InitConference waits on and releases straight away.
        /// </summary>
        private static SemaphoreSlim sem = new SemaphoreSlim(1);
        /// <summary>
        /// Read by ShowMessageInMainGUI on the incoming-call branch. When it is true, the error box
        /// is skipped and the flag is cleared, so it suppresses exactly one message.
        /// </summary>
        private static bool m_returnEBusy = false;
        #endregion

        #region event

        #region 拒否応答送信
        /// <summary>
        /// Cancel Call send to SIP event
        /// 割込み電話の通知事件を定義する。
        /// </summary>
        public event StopRingingEventHandler StopRingingEvent;
        #endregion
        #region メイン画面ばいメッセージを示す
        /// <summary>
        /// Show the message to the main GUI event
        /// メイン画面ばいメッセージを示す事件を定義する。
        /// </summary>
        private static event ShowMessageInMainGUIEventHandler ShowMessageInMainGUIEvent;
        #endregion

        #region 切断送信
        /// <summary>
        /// calling message to send to SIP 
        /// 発信メッセージを切断して送信
        /// </summary>
        public event CallSendCancelEventHandler CallSendCancelEvent;
        #endregion

        #endregion

        /// <summary>
        /// Exposes the designer text box so other code can read or set the typed address directly.
        /// Writes through it still raise textBoxDialerNumber_TextChanged and its validation.
        /// </summary>
        public TextBox TextBoxDialerNumber
        {
            get {
                return textBoxDialerNumber;
            }
        }

        #region Constractor

        /// <summary>
        /// Constractor
        /// </summary>
        public TsunagaruDialer()
        {
            // InitializeComponent must run first, because SetupMainLayout resizes and moves the
            // controls it creates.
            InitializeComponent();
            SetupMainLayout();
            // The event is static, so each constructed dialer adds its own handler. One raise from
            // InitConference runs ShowMessageInMainGUI on every instance still subscribed.
            ShowMessageInMainGUIEvent +=
                new ShowMessageInMainGUIEventHandler(ShowMessageInMainGUI);
        }
        #endregion

        #region Method

        #region Setup Main Layout
        /// <summary>
        /// Setup Main Layout
        /// (TableLayout/Message/Button配置）
        /// </summary>
        private void SetupMainLayout()
        {
            // ReloadDialerTable runs first because it sets this.Size. The call-button position
            // below reads ClientRectangle.Height, which depends on that size.
            ReloadDialerTable();

            // Places the keypad directly under the number display area, replacing the designer's
            // fixed offset of 72.
            tableLayoutPanelDialerNumber.Location = 
                new Point(0, DesignInfo.TsunagaruArea.DialerBox.Height);
            tableLayoutPanelDialerNumber.Width = 
                DesignInfo.TsunagaruArea.FullSize.Width;
            // Five rows: three digit rows, the dot/0/colon row, and the call/backspace row.
            tableLayoutPanelDialerNumber.Height = 
                DesignInfo.TsunagaruArea.NumberButton.Height * 5;

            // Overwrites the designer's fixed 50-pixel rows so every row matches the DesignInfo
            // button height. RowCount is 5, as set by the designer.
            for (int i = 0; i < tableLayoutPanelDialerNumber.RowCount; i++)
            {
                tableLayoutPanelDialerNumber.RowStyles[i].Height =
                    DesignInfo.TsunagaruArea.NumberButton.Height;
            }

            // All three columns get the same width here, replacing the designer's uneven widths of
            // 96, 111 and 103.
            for (int i = 0; i < tableLayoutPanelDialerNumber.ColumnCount; i++)
            {
                tableLayoutPanelDialerNumber.ColumnStyles[i].Width =
                    DesignInfo.TsunagaruArea.NumberButton.Width;
            }

            // Raises the call button in its parent's z-order so it draws above neighbouring cells
            // after it is resized.
            pictureBoxDialerCall.BringToFront();
            pictureBoxDialerCall.Size =
                DesignInfo.TsunagaruArea.NumberButton;
            // Centres the button horizontally and puts its bottom edge at the form's client
            // height. For example, a full width of 310 and a button 100 wide give x = (310 - 100)
            // / 2 = 105; a client height of 430 and a button height of 60 give y = 370.
            pictureBoxDialerCall.Location = new Point(
                (DesignInfo.TsunagaruArea.FullSize.Width - pictureBoxDialerCall.Width) / 2,
                ClientRectangle.Height - pictureBoxDialerCall.Height);
        }
        /// <summary>
        /// Reload Dialer table
        /// </summary>
        public void ReloadDialerTable()
        {
            // Public so the keypad can be rebuilt when the mode or design sizes change. It sets
            // the form size and font and chooses which number display is visible.
            this.Size = DesignInfo.TsunagaruArea.Body;
            // Keeps the family, style, unit and charset of the form font; only the size comes from
            // DesignInfo.
            m_fontText = new Font(Font.Name, DesignInfo.TsunagaruArea.FontSize,
                Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);

            // Only IP mode uses the editable text box; every other mode takes the label branch.
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                textBoxDialerNumber.Visible = true;
                lableDialerNumber.Visible = false;
                textBoxDialerNumber.Font = m_fontText;
                // Centres the box vertically in the display area. With a DialerBox height of 72
                // and a box height of 37, the top is (72 - 37) / 2 = 17.
                textBoxDialerNumber.Location = new System.Drawing.Point(0, (DesignInfo.TsunagaruArea.DialerBox.Height -
                    textBoxDialerNumber.Height) / 2);
                textBoxDialerNumber.Width = DesignInfo.TsunagaruArea.DialerBox.Width;
                // Dot and colon are shown only in this branch, since addresses and ports are typed
                // here.
                pictureBoxDialerDot.Show();
                pictureBoxDialerColon.Show();
            }
            else
            {
                // The label fills the whole display area and cannot be typed into; only the keypad
                // and the form key handler change it.
                textBoxDialerNumber.Visible = false;
                lableDialerNumber.Visible = true;
                lableDialerNumber.Font = m_fontText;
                lableDialerNumber.Location = new System.Drawing.Point(0, 0);
                lableDialerNumber.Size = DesignInfo.TsunagaruArea.DialerBox;
                // The dot and colon click handlers write to the text box without checking the
                // mode, so hiding the buttons is what keeps them out of label mode.
                pictureBoxDialerDot.Hide();
                pictureBoxDialerColon.Hide();
            }
        }

        /// <summary>
        /// Clear connect number
        /// </summary>
        public void ClearConnectNumber()
        {
            // This tests for Tsunagaru mode, while ReloadDialerTable tests for IP mode, so any
            // mode other than Tsunagaru clears the text box here.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                lableDialerNumber.Text = "";
            }
            else
            {
                textBoxDialerNumber.Text = "";
                // Focus returns to the box so typing can continue after a call is placed.
                textBoxDialerNumber.Focus();
            }
        }

        /// <summary>
        /// Add number in Dialer
        /// Dialerの番号を追加
        /// </summary>
        private void AddDialerNumber(int number)
        {
            // Label input is capped at seven characters, which is also the exact length
            // pictureBoxDialerCall_Click requires.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                if (lableDialerNumber.Text.Length < 7)
                {
                    // Digits are always appended at the end; the label has no caret.
                    lableDialerNumber.Text += number.ToString();
                }
            }
            else
            {
                // Keeps button input to at most 189 characters after the insert, one below the
                // designer's MaxLength of 190.
                if (textBoxDialerNumber.Text.Length < 189)
                {
                    // The caret is read before Text is replaced, because assigning Text resets the
                    // selection.
                    int cursorPosition = textBoxDialerNumber.SelectionStart;
                    //Insert the number where the cursor is set 
                    //if the caret is set at the end of the previous text, it is set on the end of the new one as well
                    textBoxDialerNumber.Text = textBoxDialerNumber.Text.Insert(cursorPosition, number.ToString());

                    // The caret is restored with BeginInvoke, so it runs after the Text assignment
                    // and its TextChanged handling have finished. For example, "12|34" with 5
                    // pressed becomes "12534" with the caret at 3.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        //setting back the caret position
                        textBoxDialerNumber.Select(cursorPosition + 1, 0);
                    }));
                }
            }
        }

        /// <summary>
        /// Back space in dialer
        /// Dialerのバックスペース
        /// </summary>
        private void BackSpaceDialerNumber()
        {
            // In label mode only the last character is dropped, and an empty label is left
            // unchanged.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                if (lableDialerNumber.Text.Length > 0)
                {
                    lableDialerNumber.Text = lableDialerNumber.Text.Remove(lableDialerNumber.Text.Length - 1);
                }
            }
            else
            {
                // In the text box the character before the caret is deleted, not the last one;
                // with a selection, only the character before its start goes. For example, "12345"
                // with the caret at 3 becomes "1245" with the caret at 2, and a caret at 0 changes
                // nothing.
                int cursorPosition = textBoxDialerNumber.SelectionStart;
                if (cursorPosition > 0)
                {
                    textBoxDialerNumber.Text = textBoxDialerNumber.Text.Remove(cursorPosition - 1, 1);

                    // Deferred like AddDialerNumber, so the caret is set after the new text has
                    // been processed.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        textBoxDialerNumber.Select(cursorPosition - 1, 0);
                    }));
                }
            }
        }
        #endregion

        #endregion

        #region Event

        #region pixtureBoxDialer1_Click
        /// <summary>
        /// Dialer 1 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pixtureBoxDialer1_Click(object sender, EventArgs e)
        {
            // The digit click handlers are reached from the matching MouseDown handlers, and with
            // null arguments from TsunagaruDialer_KeyPress. The designer wires no Click event to
            // them.
            AddDialerNumber(1);
        }
        #endregion

        #region pictureBoxDialer2_Click
        /// <summary>
        /// Dialer 2 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer2_Click(object sender, EventArgs e)
        {
            // Same path as the other digits; sender and e are not used.
            AddDialerNumber(2);
        }
        #endregion

        #region pictureBoxDialer3_Click
        /// <summary>
        /// Dialer 3 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer3_Click(object sender, EventArgs e)
        {
            AddDialerNumber(3);
        }
        #endregion

        #region pictureBoxDialer4_Click
        /// <summary>
        /// Dialer 4 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer4_Click(object sender, EventArgs e)
        {
            AddDialerNumber(4);
        }
        #endregion

        #region pictureBoxDialer5_Click
        /// <summary>
        /// Dialer 5 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer5_Click(object sender, EventArgs e)
        {
            AddDialerNumber(5);
        }
        #endregion

        #region pictureBoxDialer6_Click
        /// <summary>
        /// Dialer 6 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer6_Click(object sender, EventArgs e)
        {
            AddDialerNumber(6);
        }
        #endregion

        #region pictureBoxDialer7_Click
        /// <summary>
        /// Dialer 7 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer7_Click(object sender, EventArgs e)
        {
            AddDialerNumber(7);
        }
        #endregion

        #region pictureBoxDialer8_Click
        /// <summary>
        /// Dialer 8 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer8_Click(object sender, EventArgs e)
        {
            AddDialerNumber(8);
        }
        #endregion

        #region pictureBoxDialer9_Click
        /// <summary>
        /// Dialer 9 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer9_Click(object sender, EventArgs e)
        {
            AddDialerNumber(9);
        }
        #endregion

        #region pictureBoxDialerDot_Click
        /// <summary>
        /// Dialer Dot Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialerDot_Click(object sender, EventArgs e)
        {
            // No mode test here. The button is visible only in IP mode, and the form key handler
            // never routes '.' here, so the text box is always the target. The 189 limit and
            // deferred caret restore work as in AddDialerNumber.
            if (textBoxDialerNumber.Text.Length < 189)
            {
                int cursorPosition = textBoxDialerNumber.SelectionStart;
                //Insert the character where the cursor is set 
                //if the caret is set at the end of the previous text, it is set on the end of the new one as well
                textBoxDialerNumber.Text = textBoxDialerNumber.Text.Insert(cursorPosition, ".");

                this.BeginInvoke(new MethodInvoker(() =>
                {
                    //setting back the caret position
                    textBoxDialerNumber.Select(cursorPosition + 1, 0);
                }));
            }
        }
        #endregion

        #region pictureBoxDialer0_Click
        /// <summary>
        /// Dialer 0 Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer0_Click(object sender, EventArgs e)
        {
            // 0 goes through the same path as 1 to 9, so label mode caps it at seven characters
            // too.
            AddDialerNumber(0);
        }
        #endregion

        #region pictureBoxDialerColon_Click
        /// <summary>
        /// Dialer Colon Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialerColon_Click(object sender, EventArgs e)
        {
            // Works like the dot handler but inserts ':', which the call handler's checks use to
            // separate host and port.
            if (textBoxDialerNumber.Text.Length < 189)
            {
                int cursorPosition = textBoxDialerNumber.SelectionStart;
                //Insert the character where the cursor is set 
                //if the caret is set at the end of the previous text, it is set on the end of the new one as well
                textBoxDialerNumber.Text = textBoxDialerNumber.Text.Insert(cursorPosition, ":");

                this.BeginInvoke(new MethodInvoker(() =>
                {
                    //setting back the caret position
                    textBoxDialerNumber.Select(cursorPosition + 1, 0);
                }));
            }
        }
        #endregion

        #region InitConference
        /// <summary>
        /// Outbound call thread
        /// 発信スレッド作成
        /// </summary>
        public void CreateThreadInitConference()
        {
            // A new thread is created on every call and stored in the static field.
            // pictureBoxDialerCall_Click calls this only after Sipctl_block_invite returns 0.
            m_initThread = new Thread(InitConference);
            // A background thread, so a pending call attempt does not keep the process alive on
            // exit.
            m_initThread.IsBackground = true;
            // The apartment state must be set before Start; here it is single-threaded.
            m_initThread.SetApartmentState(ApartmentState.STA);
            m_initThread.Start();
        }

        #endregion

        #region ShowMessageInMainGUIHandler
        /// <summary>
        /// Parameterless delegate used only to re-post ShowMessageInMainGUI to the UI thread.
        /// </summary>
        private delegate void ShowMessageInMainGUIHandler();
        /// <summary>
        /// Show the message in main GUI
        /// </summary>
        private void ShowMessageInMainGUI()
        {
            // InitConference raises the event on the worker thread, so the first pass posts itself
            // to the UI thread and returns at once. The worker does not wait for the message box.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowMessageInMainGUIHandler(ShowMessageInMainGUI));
                return;
            }

            //MessageBoxの表示を待機（メッセージBoxの表示前に着信表示位置に移動しなようにする。）
            Thread.Sleep(50);

            // A non-empty ID means InitConference mapped a failure code. Success or an unmapped
            // code leaves it empty, and then only the history data is copied.
            if (String.Compare(m_messageID,"") != 0)
            {
                //通信途中でキャンセルされた時は処理をしない。
                //通信結果格納
                EnableCallButton(true);
                //メイン画面に表示したメッセージを閉じる。
                if (!GUIDataManager.IsCommingCall)
                {
                    // The stop-ringing event is raised only when IsCommingCall is not set, and
                    // only if someone subscribed.
                    if (StopRingingEvent != null)
                    {
                        StopRingingEvent();
                    }
                }

                // DesignInfo.GetHistoryMessage fills these from the message ID with the result
                // label key and the failure reason code written into the history row below.
                string callresult = "";
                string callresultfail_reason = "";
                DesignInfo.GetHistoryMessage(m_messageID, false,
                    false, out callresult, out callresultfail_reason);

                //ご本人で拒否、その他で拒否
                if (String.Compare(callresultfail_reason, "1") == 0 || String.Compare(callresultfail_reason, "3") == 0)
                {
                    //ご本人で拒否、その他で拒否:相手名・端末が拒否時ブランクにする。
                    GUIDataManager.CallHistory2[6] = "-";
                }

                // Result and reason are stored just before saving, so the saved row describes this
                // attempt.
                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLRESULT_FAIL_REASON] = callresultfail_reason;
                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLRESULT] = callresult;
                // 最新の発着信の通信結果を保存
                HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
                // The refresh runs after the save, so the row just completed is the one that was
                // stored.
                GUIDataManager.RefreshCallHistory2();
                
                // Stops call-duration tracking, since no call was set up.
                GUIDataManager.CallDuration = false;

                // The dialer must sit three parent levels below a MainHDVC; with any other
                // hierarchy this cast or the Parent chain throws.
                MainHDVC mainForm = (MainHDVC)this.Parent.Parent.Parent;
                if (!GUIDataManager.IsCommingCall)
                {
                    //画面を通話前状態に戻す
                    GUIDataManager.MainGUIStatus = GUIDataManager.BeforeCallGUIStatus;
                    // Outgoing failure: the main status goes back to the state saved before
                    // dialling, then the error is shown with this form as owner.
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(m_messageID),
                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                        0, true, false, this);
                }
                else
                {
                    // Incoming-call branch: the error is shown unless m_returnEBusy suppresses it
                    // once, and the outgoing-call display is then closed.
                    if (!m_returnEBusy)
                    {
                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(m_messageID),
                            MessageBoxButtons.OK, MessageBoxIcon.Error,
                            0, true, false, this);
                    }
                    else
                    {
                        m_returnEBusy = false;
                    }
                    mainForm.ShowOutCall(DisplayMode.dmClose);
                    // Returns to incoming-call status only if the incoming invite has not already
                    // ended.
                    if (!GUIDataManager.IncommingInviteEnd)
                    {
                        GUIDataManager.MainGUIStatus = GUIStatus.gsManInCal;
                    }
                }
                // Both copies of the ID are cleared, so a later raise without a new failure takes
                // the else branch.
                GUIDataManager.MessageID = "";
                m_messageID = "";

                // Also cleared here, because InitConference clears it only on the success path.
                GUIDataManager.IsUserCancelCall = false;
            }
            else
            {
                // Reached when InitConference succeeded or returned an unmapped code.
                GUIDataManager.CopyHistoryData(true);
            }
        }
        #endregion

        #region MakeCall
        /// <summary>
        /// Send invite Condensed version to send invite the conferenceendpoints
        /// </summary>
        private void InitConference()
        {
            // Runs on the worker thread started by CreateThreadInitConference. iRet starts at -1,
            // the value mapped to the generic conference error.
            int iRet = -1;
            // Set before the blocking call to ClientInitConference.
            GUIDataManager.IsSendInviteReturn = true;
            // Dials the number from the shared history row, which pictureBoxDialerCall_Click fills
            // before starting this thread. By the time this runs, the on-screen entry may already
            // be cleared.
            iRet = ComManager.ClientInitConference(GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_NUMBER]);
            // Waiting and then releasing at once turns this into a gate: the thread stops here
            // only while another holder has the single slot.
            sem.Wait();
            sem.Release();

            // Zero is success. If the user cancelled while the invite was pending, the cancel
            // event is raised now that the invite exists, and the flag is reset.
            if (iRet == 0)
            {
                GUIDataManager.IsSendInviteSuccess = true;
                //ユーザーが発信をキャンセルした場合
                if (GUIDataManager.IsUserCancelCall)
                {
                    if (CallSendCancelEvent != null)
                    {
                        CallSendCancelEvent();
                    }
                    GUIDataManager.IsUserCancelCall = false;
                }
            }
            else
            {
                // Any non-zero return counts as a failed send.
                GUIDataManager.IsSendInviteSuccess = false;
            }

            // Four codes map to message keys. Any other non-zero code leaves m_messageID as it
            // was, normally empty, so no error box appears for it.
            if (iRet == -1)
            {
                m_messageID = "MSG_COM_CONF_OTHER_ERR";
            }
            else if (iRet == -22)
            {
                m_messageID = "MSG_M_RESOLVE_ADDR_FAIL";
            }
            else if (iRet == 10051)
            {
                m_messageID = "MSG_COM_START_CALL_NONSUPPORT";
            }
            else if (iRet == -16 )
            {
                m_messageID = "MSG_COM_REQUEST_TIMEOUT";
            }

            //メイン画面にメッセージを表示する
            if (ShowMessageInMainGUIEvent != null)
            {
                // Raised on success too, where the empty ID leads each subscribed dialer to
                // CopyHistoryData instead of an error.
                ShowMessageInMainGUIEvent();
            }
            //発信を失敗した場合は、時間を取らない
            if (iRet != 0)
            {
                GUIDataManager.CallDuration = false;
                // The same three-level parent cast as in ShowMessageInMainGUI, here done from the
                // worker thread.
                MainHDVC mainForm = (MainHDVC)this.Parent.Parent.Parent;
                mainForm.SendNotify((ushort)GUI_FORM_ID.GUI_MAIN_ID, (ushort)MESSAGEID.GUI_DIALER, (ushort)MESSAGETYPE.REL_AV_STOP, 0);
            }
        }
        #endregion

        #region pictureBoxDialerCall_Click
        /// <summary>
        /// Dialer Call Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        public void pictureBoxDialerCall_Click(object sender, EventArgs e)
        {
            // Accepts null for calls from code. A non-null e must be a MouseEventArgs, and only
            // the left button continues, so other buttons do nothing.
            if (e == null || MouseButtons.Left == ((MouseEventArgs)e).Button)
            {
                // Stays true unless a check below fails. Each failure shows its own warning, and
                // then the final else sends REL_AV_STOP.
                bool isValidate = true;
                // Set only in IP mode, once VCC_CheckUri accepts the text. It is then used as the
                // destination, the partner number and the address book key.
                string uriDomain = "";
                // Outer guard: any exception is logged. An SQLiteException reports error code
                // 10200; anything else reports code 0.
                try
                {
                    //接続種別は「E-Bus」の場合
                    if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                    {
                        // Dialling the terminal's own ID returns immediately, without the
                        // REL_AV_STOP notice that other invalid input sends.
                        if (lableDialerNumber.Text == ServiceManager.TerminalID)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS_NAT"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }
                        // AddDialerNumber never lets the label exceed seven characters, so passing
                        // this check means exactly seven.
                        if (lableDialerNumber.Text.Length < 7)
                        {
                            isValidate = false;
                            lableDialerNumber.Focus();
                            GUIHelper.ShowMessageBox(
                                GUIDataManager.LocalizeManager.GetString("MSG_popup_TERMINAL_ID_RE_INPUT"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                        }
                    }
                    else
                    {
                        //入力チェック機能
                        if (textBoxDialerNumber.Text == "")
                        {
                            // Empty text is rejected before any address parsing.
                            isValidate = false;
                            textBoxDialerNumber.Focus();
                            GUIHelper.ShowMessageBox(
                                GUIDataManager.LocalizeManager.GetString("MSG_COM_NO_ADDR_SPECIFIED_ABOOK"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                        }
                        else
                        {
                            // Both splits are kept. The ':' split serves input without a user part
                            // and is replaced when an '@' is present.
                            string[] dialerAddress = textBoxDialerNumber.Text.Split('@');
                            string[] dialerAddressIP = textBoxDialerNumber.Text.Split(':');
                            // More than one '@' is refused; "a@b@c", for example, splits into
                            // three parts.
                            if (dialerAddress.Length > 2)
                            {
                                isValidate = false;
                                textBoxDialerNumber.Focus();
                                GUIHelper.ShowMessageBox(
                                    GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            }
                            else
                            {
                                //SIP URIが渡された場合は、'@'以降の非始めでとる。
                                //IPが渡された場合は、'@'がないので、そのままとる。
                                if (dialerAddress.Length == 2)
                                {
                                    // With one '@', the host comes from the part after it, so
                                    // "user@host:5060" gives "host". Without '@' the split of the
                                    // whole text is used, so "host:5060" also gives "host".
                                    dialerAddressIP = dialerAddress[1].Split(':');
                                }

                                //LAN側のローカルIPを指定した場合
                                if (InfoManager.CheckLocalIPAddress(dialerAddressIP[0]))
                                {
                                    //IP:PORT（IPで指定の場合）
                                    isValidate = false;
                                    textBoxDialerNumber.Focus();
                                    GUIHelper.ShowMessageBox(
                                        GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                }
                                else if (ComManager.CheckIPAddress(textBoxDialerNumber.Text) == 1 && !(ComManager.IsValidIPAddress(dialerAddressIP[0])))
                                {
                                    isValidate = false;
                                    textBoxDialerNumber.Focus();
                                    GUIHelper.ShowMessageBox(
                                        GUIDataManager.LocalizeManager.GetString("MSG_COM_INVALID_DEST_ADDRESS"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                }
                                else
                                {
                                    //めんどくさいのでC++のメソッドコールに任せる
                                    string stringDialNum = textBoxDialerNumber.Text;

                                    // A non-zero result from VCC_CheckUri accepts the text as
                                    // uriDomain, but it is still refused if CheckIPAddress on it
                                    // returns 0.
                                    if (ComManager.VCC_CheckUri(stringDialNum) != 0)
                                    {
                                        uriDomain = textBoxDialerNumber.Text;
                                        if (ComManager.CheckIPAddress(textBoxDialerNumber.Text) == 0)
                                        {
                                            //IP:PORT(URIで指定の場合)
                                            isValidate = false;
                                            textBoxDialerNumber.Focus();
                                            GUIHelper.ShowMessageBox(
                                                GUIDataManager.LocalizeManager.GetString("MSG_COM_ADDRESS_FORMAT_MISMATCH"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                        }
                                    }
                                    else
                                    {
                                        // A zero result from VCC_CheckUri is reported as a format
                                        // mismatch.
                                        isValidate = false;
                                        textBoxDialerNumber.Focus();
                                        GUIHelper.ShowMessageBox(
                                            GUIDataManager.LocalizeManager.GetString("MSG_COM_ADDRESS_FORMAT_MISMATCH"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                    }
                                }
                            }
                        }
                    }

                    // Input passed. Service, network and readiness checks still run before
                    // anything is dialled.
                    if (isValidate)
                    {
                        string localName = "";
                        // The address book is searched with the seven digits in Tsunagaru mode,
                        // and with the full accepted text otherwise.
                        if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                        {
                            //指定した番号より、アドレス帳名を取得し表示する
                            localName = AddressBookManager.GetAddressNameFromNumber(lableDialerNumber.Text);
                        }
                        else
                        {
                            //指定した番号より、アドレス帳名を取得し表示する
                            localName = AddressBookManager.GetAddressNameFromNumber(uriDomain);
                        }

                        if (localName == "")
                        {
                            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                            {
                                // With no address book name, the shown destination is the raw
                                // entry. Tsunagaru numbers get a hyphen after the third digit, so
                                // "1234567" becomes "123-4567"; this relies on the seven-digit
                                // check above.
                                GUIDataManager.Destination = lableDialerNumber.Text.Insert(3, "-");
                            }
                            else
                            {
                                GUIDataManager.Destination = uriDomain;
                            }
                        }
                        else
                        {
                            // A matching address book name is shown instead of the number.
                            GUIDataManager.Destination = localName;
                        }

                        // This timestamp serves the failure rows saved below; the dialling path
                        // stamps it again after RefreshCallHistory2.
                        GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLSTART_DATETIME] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                        if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                        {
                            // Set true when the terminal may not place the call; the name is used
                            // as it stands.
                            bool notInvalidDestination = false;

                            //端末状態
                            if (!ServiceManager.ServiceRegister)
                            {
                                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_START_CALL_NONSUPPORT"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                notInvalidDestination = true;
                            }
                            //サービスをサポートの性状と使用期限を調査
                            else if (ServiceManager.LiceseType == "0")
                            {
                                // The license-type "0" branch and the else-if below apply the same
                                // expiry test on ServiceExpired values 1 and 2, so the license
                                // type does not change the outcome here.
                                if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
                                {
                                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_SERVICE_EXPIRED"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                    notInvalidDestination = true;
                                }
                            }
                            else if (ServiceManager.ServiceExpired == 1 || ServiceManager.ServiceExpired == 2)
                            {
                                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_SERVICE_EXPIRED"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                notInvalidDestination = true;
                            }

                            // A blocked call still leaves a history row: zero duration, empty
                            // partner name, reason "3", call type "0" and the not-supported
                            // result. The method then returns without sending REL_AV_STOP.
                            if (notInvalidDestination)
                            {
                                //発信履歴
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALL_DURATION] = "00:00:00";
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_NAME] = "";
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_MY_NUMBER] = ServiceManager.TerminalID;
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_NUMBER] = lableDialerNumber.Text;
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_TERMINAL]
                                    = "-";
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLRESULT_FAIL_REASON]
                                    = "3";
                                //接続種別は「E-Bus」の場合
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALL_TYPE] = "0";
                                //発信失敗理由
                                GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLRESULT] = "LBL_8_3_REASON_NOT_SUPPORTED";
                                HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
                                return;
                            }
                        }

                        //ネットワークの状態
                        if (!GUIDataManager.NetworkStatus)
                        {
                            // No network: a warning is shown and the method returns without
                            // writing a history row.
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_NETWORK_NOT_CONNECTED"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }

                        if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                        {
                            // In Tsunagaru mode an invalid MAC address blocks the call with the
                            // not-supported message, and no history row is written.
                            if (!ServiceManager.ValidMACAddress)
                            {
                                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_START_CALL_NONSUPPORT"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                                return;
                            }
                        }

                        //共通チェック
                        bool isCheckReady = GUIDataManager.CheckReadyCondition();
                        // A failed readiness check writes a connection-failure row, with call type
                        // "0" or "1" by mode, then shows the timeout message.
                        if (!isCheckReady)
                        {
                            //発信履歴
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALL_DURATION] = "00:00:00";
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_NAME] = "";
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_MY_NUMBER] = ServiceManager.TerminalID;
                            //IP端末通話の場合、IPアドレスを保存する
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_NUMBER] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode ? lableDialerNumber.Text : uriDomain);
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_TERMINAL]
                                = "-";
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLRESULT_FAIL_REASON]
                                = "3";
                            //接続種別「E-BUS通話：0」もしくは、「IP端末通話：1」
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALL_TYPE] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode ? "0" : "1");
                            //発着信受付中：通信不良
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLRESULT] = "LBL_8_3_REASON_CONNECTION_FAILURE";
                            HistoryManager.SaveHistoryData(GUIDataManager.CallHistory2);
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_COM_REQUEST_TIMEOUT"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                            return;
                        }

                        //発信開始
                        try
                        {
                            //前回の着信履歴をHistoryFileに書く、書くの場所が違うと、スタート時間もこちらに決め直した方が
                            GUIDataManager.RefreshCallHistory2();
                            //発信履歴
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALLSTART_DATETIME] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                            // The row is filled before the invite is sent, because InitConference
                            // reads the partner number from it on the worker thread.
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALL_DURATION] = "00:00:00";
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_NAME] = localName;
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_MY_NUMBER] = ServiceManager.TerminalID;
                            //E-Bus通話の場合E-Busの端末番号を入れる。IP端末番号の場合IPアドレスを入れる。
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_NUMBER] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode ? lableDialerNumber.Text : uriDomain);
                            // The partner terminal column takes SettingManager.CurrentMaxRate as
                            // it is at dial time.
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_PARTNER_TERMINAL]
                                = SettingManager.CurrentMaxRate;
                            //接続種別「E-Bus通話：0」もしくは、「IP端末通話：1」
                            GUIDataManager.CallHistory2[(int)HISTORY_COLUMN.ROW_CALL_TYPE] = (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode ? "0" : "1");

                            // Only a zero result starts the worker. On any other result nothing
                            // further happens, and the entry and the call button stay as they
                            // were.
                            if (ComManager.Sipctl_block_invite() == 0)
                            {
                                // The thread starts before the entry is cleared; it reads the
                                // history row, not the control.
                                CreateThreadInitConference();
                                
                                //アドレスをクリアする
                                ClearConnectNumber();
                                //通話ボタンを無効にする
                                EnableCallButton(false);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception while starting the call is logged with
                            // namespace/class/method and always reported as code 10200.
                            string classMethod = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                            + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                            + MethodBase.GetCurrentMethod().Name;
                            GUIEventLogger.Error(classMethod + " Error message " + ex.Message);
                            ErrorManager.ShowError(ERROR_CODE.ERROR_CODE_10200);
                        }
                    }
                    else
                    {
                        // After the warning for invalid input, the main form receives REL_AV_STOP
                        // from the dialer ID.
                        MainHDVC mainForm = (MainHDVC)this.Parent.Parent.Parent;
                        mainForm.SendNotify((ushort)GUI_FORM_ID.GUI_MAIN_ID, (ushort)MESSAGEID.GUI_DIALER, (ushort)MESSAGETYPE.REL_AV_STOP, 0);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the same namespace/class/method prefix as the inner catch for the log
                    // line.
                    string classMethod = MethodBase.GetCurrentMethod().DeclaringType.Namespace
                    + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                    + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(classMethod + " Error message " + ex.Message);
                    int errorCode = 0;
                    if (ex is SQLiteException)
                    {
                        errorCode = 10200;
                    }
                    ErrorManager.ShowError(errorCode);
                }
            }
        }
        #endregion

        #region pictureBoxDialerBackSpace_Click
        /// <summary>
        /// Dialer Back Space Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialerBackSpace_Click(object sender, EventArgs e)
        {
            // Reached from the backspace MouseDown handler; the form key handler calls
            // BackSpaceDialerNumber directly instead.
            BackSpaceDialerNumber();
        }

        #endregion

        #region TsunagaruDialer_KeyPress
        /// <summary>
        /// KeyPress of the main form
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void TsunagaruDialer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is set in the designer, so this runs before the focused control sees the
            // key. In IP mode it does nothing, and the text box handles keys itself.
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                // Keys are acted on only on the dialer screen with no info display shown. In that
                // state, characters other than digits and backspace pass through unhandled.
                if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer && !GUIDataManager.ShowInfo)
                {
                    switch (e.KeyChar)
                    {
                        case '0':
                            {
                                // Null arguments are fine, because the digit click handlers ignore
                                // sender and e.
                                pictureBoxDialer0_Click(null, null);
                                break;
                            }
                        case '1':
                            {
                                pixtureBoxDialer1_Click(null, null);
                                break;
                            }
                        case '2':
                            {
                                pictureBoxDialer2_Click(null, null);
                                break;
                            }
                        case '3':
                            {
                                pictureBoxDialer3_Click(null, null);
                                break;
                            }
                        case '4':
                            {
                                pictureBoxDialer4_Click(null, null);
                                break;
                            }
                        case '5':
                            {
                                pictureBoxDialer5_Click(null, null);
                                break;
                            }
                        case '6':
                            {
                                pictureBoxDialer6_Click(null, null);
                                break;
                            }
                        case '7':
                            {
                                pictureBoxDialer7_Click(null, null);
                                break;
                            }
                        case '8':
                            {
                                pictureBoxDialer8_Click(null, null);
                                break;
                            }
                        case '9':
                            {
                                pictureBoxDialer9_Click(null, null);
                                break;
                            }
                        // '\b' is the character KeyPress delivers for the Backspace key.
                        case '\b':
                            {
                                BackSpaceDialerNumber();
                                break;
                            }
                    }
                }
                else
                {
                    //E-busのダイアル入力の場合
                    e.Handled = true;
                    // Outside the dialer screen, every key is swallowed in Tsunagaru mode so no
                    // control receives it.
                    return;
                }
            }
        }
        #endregion

        #region TsunagaruDialer_Load
        /// <summary>
        /// Form load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void TsunagaruDialer_Load(object sender, EventArgs e)
        {
            // Focus in Load may not take effect before the form is shown, so ActiveControl is also
            // set. It is set in both modes, even though the text box is hidden outside IP mode.
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                textBoxDialerNumber.Focus();
            }
            this.ActiveControl = textBoxDialerNumber;
        }

        public void FocusDialerNumber()
        {
            // The form is focused first so the text box focus that follows in IP mode lands inside
            // an active form.
            this.Focus();
            if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
            {
                textBoxDialerNumber.Focus();
            }
        }

        public void EnableCallButton(bool status)
        {
            // pictureBoxDialerCall_Click disables the button once an invite is sent. Within this
            // class, only ShowMessageInMainGUI's error branch enables it again.
            pictureBoxDialerCall.Enabled = status;
        }
        #endregion

        #region textBoxDialerNumber_TextChanged
        /// <summary>
        /// Text box dialer number text changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void textBoxDialerNumber_TextChanged(object sender, EventArgs e)
        {
            // Outside the dialer screen, or while info is shown, the else branch wipes any change.
            if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer && !GUIDataManager.ShowInfo)
            {
                // Empty text is accepted without validation and without updating
                // previous_text_value.
                if (!String.IsNullOrEmpty(textBoxDialerNumber.Text))
                {
                    // Rejected text is replaced by the last accepted value, with the caret at its
                    // end. Reassigning Text raises this handler again with that value.
                    if (!GUIHelper.ValidationUriForString(textBoxDialerNumber.Text))
                    {
                        int currentValueLen = textBoxDialerNumber.Text.Length;
                        textBoxDialerNumber.Text = previous_text_value;
                        int intialIndex = previous_text_value.Length;
                        textBoxDialerNumber.Select(intialIndex, 0);
                        textBoxDialerNumber.Focus();
                        textBoxDialerNumber.Focus();
                        // Rejected text of up to 189 characters shows a warning. Longer text, such
                        // as a 190-character paste, only beeps.
                        if (currentValueLen <= 189)
                        {
                            GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_NOT_USE_CHAR_URI"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                        }
                        else
                        {
                            SystemSounds.Beep.Play();
                        }
                    }
                    else
                    {
                        // Accepted text becomes the fallback for the next rejection.
                        previous_text_value = textBoxDialerNumber.Text;
                    }
                }
            }
            else
            {
                // Setting empty text raises this handler once more, which finds the same state and
                // sets empty text again.
                textBoxDialerNumber.Text = "";
            }
        }
        #endregion

        #region textBoxDialerNumber_KeyPress
        private void textBoxDialerNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer && !GUIDataManager.ShowInfo)
            {
                // Characters at code 256 or above are dropped silently, with no warning.
                if (e.KeyChar >= 256)
                {
                    e.Handled = true;
                }
                else
                {
                    // GUIHelper.ValidationUri sets e.Handled for characters it rejects, which
                    // keeps them out of the box.
                    GUIHelper.ValidationUri(sender, e);
                    if (e.Handled)
                    {
                        textBoxDialerNumber.Focus();
                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_NOT_USE_CHAR_URI"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, 0, true, false, null);
                    }
                    else
                    {
                        // KeyPress runs before the character is inserted, so this stores the text
                        // as it was before the keystroke.
                        previous_text_value = textBoxDialerNumber.Text;
                    }
                }
            }
        }
        #endregion

        #region pictureBoxDialer1_MouseDown
        /// <summary>
        /// Dialer 1 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer1_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                // Acts on button press rather than release, for the left button only. e is passed
                // on as the click handler's EventArgs.
                pixtureBoxDialer1_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer2_MouseDown
        /// <summary>
        /// Dialer 2 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer2_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer2_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer3_MouseDown
        /// <summary>
        /// Dialer 3 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer3_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer3_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer4_MouseDown
        /// <summary>
        /// Dialer 4 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer4_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer4_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer5_MouseDown
        /// <summary>
        /// Dialer 5 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer5_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer5_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer6_MouseDown
        /// <summary>
        /// Dialer 6 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer6_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer6_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer7_MouseDown
        /// <summary>
        /// Dialer 7 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer7_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer7_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer8_MouseDown
        /// <summary>
        /// Dialer 8 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer8_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer8_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer9_MouseDown
        /// <summary>
        /// Dialer 9 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer9_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer9_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialerDot_MouseDown
        /// <summary>
        /// Dialer Dot MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialerDot_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                // The dot handler writes to the text box without a mode test; the button's
                // visibility alone keeps it out of label mode.
                pictureBoxDialerDot_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialer0_MouseDown
        /// <summary>
        /// Dialer 0 MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialer0_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                pictureBoxDialer0_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialerColon_MouseDown
        /// <summary>
        /// Dialer Colon MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialerColon_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                // Same as the dot button, but inserts ':'.
                pictureBoxDialerColon_Click(sender, e);
            }
        }
        #endregion

        #region pictureBoxDialerBackSpace_MouseDown
        /// <summary>
        /// Dialer Back Space MouseDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pictureBoxDialerBackSpace_MouseDown(object sender, MouseEventArgs e)
        {
            //右のクリックは、何もしない！
            if (e == null || MouseButtons.Left == e.Button)
            {
                // Backspace follows the same press-time, left-button rule as the digit buttons.
                pictureBoxDialerBackSpace_Click(sender, e);
            }
        }

        #endregion

        private void textBoxDialerNumber_Enter(object sender, EventArgs e)
        {
            // Every branch, including default, sets the IME to Off, replacing the designer's
            // Disable the first time the box is entered. The culture therefore does not change the
            // result.
            switch (GUIDataManager.CurrentCulture)
            {
                case "en-US":
                case "en-GB":
                    if (textBoxDialerNumber.ImeMode != ImeMode.Off) textBoxDialerNumber.ImeMode = ImeMode.Off;
                    break;
                case "ja-JP":
                    if (textBoxDialerNumber.ImeMode != ImeMode.Off) textBoxDialerNumber.ImeMode = ImeMode.Off;
                    break;
                case "zh-CN":
                    if (textBoxDialerNumber.ImeMode != ImeMode.Off) textBoxDialerNumber.ImeMode = ImeMode.Off;
                    break;
                default:
                    // Cultures not listed get the same setting.
                    if (textBoxDialerNumber.ImeMode != ImeMode.Off) textBoxDialerNumber.ImeMode = ImeMode.Off;
                    break;
            }
        }
        #endregion
    }
}
