/*
 * Turns engine error codes into the message, history and call-result values kept in
 * GUIDataManager, and returns the screen to its pre-call state when the idle timer fires. It also
 * schedules a SIP reset after a random 30 to 90 second wait, shows STUN and server-connection
 * popups, and works out the NAT setting case from stored parameters. It also sizes the bottom
 * toolbar and status panels by screen DPI. Methods that can be called from other threads re-post
 * themselves to the UI thread with BeginInvoke before touching controls. The static flags
 * (m_Connecting, m_fDoneIdle) and the single m_retryTsunagaruTimer link these methods, so
 * SetMessage sees the connected state only if it runs before GoIdleTimer_Tick clears m_Connecting.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;

using GUIStatus = HDVC.Business.GUIStatus;
using System.Security.Cryptography;
using System.Reflection;
using HDVC.Forms.Info;

namespace HDVC.Forms
{
    /// <summary>
    /// メインフォームクラスです。
    /// </summary>
    public partial class MainHDVC : Form
    {
        #region Event

        #region RetryTunagarutEvent
        /// <summary>
        /// Its handler type is the same delegate RetryTsunagaru uses to re-post itself to the UI
        /// thread, so RetryTsunagaru fits this signature.
        /// </summary>
        public static event RetryTsunagarutEventHandler RetryTsunagarutEvent;
        #endregion

        #region ShowSTUNMessageEvent
        /// <summary>
        /// Private; its delegate takes a single int error code, matching the signature
        /// ShowSTUNMessage uses when it re-posts itself through BeginInvoke.
        /// </summary>
        private static event ShowSTUNMessageEventHandler ShowSTUNMessageEvent;
        #endregion

        #region SetNetworkEnvironmentEvent
        /// <summary>
        /// Its delegate takes an int state, the same signature SetNetworkEnvironment uses when it
        /// marshals itself to the UI thread.
        /// </summary>
        public static event SetNetworkEnvironmentEventHandler SetNetworkEnvironmentEvent;
        #endregion

        #endregion

        /// <summary>
        /// Writes three GUIDataManager values from an engine error code: ResultCall (from
        /// connection and call direction), MessageID (a localisation key for the popup) and
        /// HistoryID (the reason key for the call history). Nothing is returned; callers read the
        /// results back from GUIDataManager.
        /// </summary>
        private static void SetMessage(int errcode)
        {
            // Code 0 leaves ResultCall, MessageID and HistoryID exactly as they were.
            if (errcode == 0)
            {
                return;
                
            }
            // ResultCall comes from two flags: connected and incoming gives "0", connected and
            // outgoing "2", not connected and incoming "1", not connected and outgoing "3". Some
            // cases below overwrite it.
            if (m_Connecting)
            {
                //全部着信中だった場合
                if (GUIDataManager.IsCommingCall == true)
                {
                    GUIDataManager.ResultCall = "0";
                }
                else
                {
                    GUIDataManager.ResultCall = "2";
                }
            }
            else
            {
                //全部着信中だった場合
                if (GUIDataManager.IsCommingCall == true)
                {
                    GUIDataManager.ResultCall = "1";
                }
                else
                {
                    GUIDataManager.ResultCall = "3";
                }
            }

            // Many codes share one MessageID but differ in HistoryID, so merging cases needs both
            // values checked. For example, 35127 and 35133 record NO_RESPONSE, while 35123 to
            // 35126 record CONNECTION_FAILURE.
            switch (errcode)
            {
                case 33300:
                    GUIDataManager.MessageID = "MSG_M_APPERR_QUIT";//このアプリケーションを終了させるエラーです。問題が解消しない場合はマニュアル後部に記載の電話番号へご連絡ください。
                    // "-" is stored as the history reason here and for 33305.
                    GUIDataManager.HistoryID = "-";
                    break;
                case 33303:
                    // Only MessageID is set, so HistoryID keeps whatever value it had before this
                    // call.
                    GUIDataManager.MessageID = "MSG_popup_WANIP_GET_FAILED";//WAN側アドレスの取得に失敗しました。NATトラバーサルが動作していないかSTUNサーバのアドレスが間違っています。
                    break;
                case 33305:
                    // An empty MessageID is stored for this code.
                    GUIDataManager.MessageID = "";
                    GUIDataManager.HistoryID = "-";
                    break;
                case 35120:
                    GUIDataManager.MessageID = "MSG_M_SERVICE_EXPIRED";//ビデオフォンサービスが期限切れです。特定ユーザにご連絡ください。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35121:
                    GUIDataManager.MessageID = "MSG_M_popupSTOP_NAT_TRAVRESAL_SERVICE";//本体にNATトラバーサルが動作していません。先にUTM側を確認してください。問題が解消しない場合はマニュアル後部に記載の電話番号へご連絡ください。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;                
                case 35122:
                    GUIDataManager.MessageID = "MSG_M_NETWORK_NOT_CONNECTED";
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35123:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35124:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35125:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35126:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35127:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_NO_RESPONSE";
                    break;
                case 35128:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35129:
                    GUIDataManager.MessageID = "MSG_COM_START_CALL_NONSUPPORT";//開始しようとしている通信モードは相手機では対応していません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35131:
                    GUIDataManager.MessageID = "MSG_COM_INVALID_DEST_ADDRESS";//接続先情報がシステム上未登録か、誤っています。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35132:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35133:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_NO_RESPONSE";
                    break;
                case 35134:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35135:
                    GUIDataManager.MessageID = "MSG_COM_CONF_OTHER_ERR";//上記以外の通信の場合もしくは未知のエラー等が発生した場合
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_NOT_SUPPORTED";
                    break;
                case 35136:
                    GUIDataManager.MessageID = "MSG_COM_CONF_OTHER_ERR";//上記以外の通信の場合もしくは未知のエラー等が発生した場合
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_NOT_SUPPORTED";
                    break;
                case 35137:
                    GUIDataManager.MessageID = "MSG_COM_CONF_OTHER_ERR";//上記以外の通信の場合もしくは未知のエラー等が発生した場合
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_NOT_SUPPORTED";
                    break;
                case 35138:
                    GUIDataManager.MessageID = "MSG_COM_CRYPT_SETTING_MISMATCH";//暗号化設定が一致しません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_ENCRYPTION_SETTING_MISMATCH";
                    break;
                case 35139:
                    GUIDataManager.MessageID = "MSG_COM_CRYPT_SETTING_MISMATCH";//暗号化設定が一致しません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_ENCRYPTION_SETTING_MISMATCH";
                    break;
                case 35140:
                    GUIDataManager.MessageID = "MSG_COM_CRYPT_KEY_MISMATCH";//暗号化キーが一致しません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_ENCRYPTION_KEY_MISMATCH";
                    break;
                case 35141:
                    GUIDataManager.MessageID = "MSG_COM_REQUEST_TIMEOUT";//切断要求が到達しませんでした。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35142:
                    GUIDataManager.MessageID = "MSG_COM_DEST_BUSY";//相手機が通信中なので接続できません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_BUSY";
                    break;
                case 35143:
                    GUIDataManager.MessageID = "MSG_COM_CONF_ROOM_NO_PERMISSION";//開催権が無いため会議室に接続できません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE_BY_MPCS";
                    break;
                case 35144:
                    GUIDataManager.MessageID = "MSG_COM_CONF_ROOM_NOT_READY";//開催権はありますが会議が始まっていません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE_BY_MPCS";
                    break;
                case 35145:
                    GUIDataManager.MessageID = "MSG_M_RTPPORT_ACQUIRED_FAIL";//RTPポートの取得に失敗しました。サポートセンタにご連絡ください。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35520:
                    GUIDataManager.MessageID = "MSG_COM_CONNECTION_DEFINED";//相手機が通信拒否中です。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_REJECTED";
                    break;
                case 35521:
                    GUIDataManager.MessageID = "MSG_COM_DISCONNECTED";//切断しました。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                    // Recomputes ResultCall from call direction alone, ignoring m_Connecting. For
                    // example, an outgoing call with m_Connecting false first gets "3" above, then
                    // "2" here.
                    if (GUIDataManager.IsCommingCall == true)
                    {
                        GUIDataManager.ResultCall = "0";
                    }
                    else
                    {
                        GUIDataManager.ResultCall = "2";
                    }
                    break;
                case 35522:
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";// 相手機から切断されました。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                    // Same override as 35521: a disconnect from the other side gets the same "0"
                    // or "2" result whether or not m_Connecting was set.
                    if (GUIDataManager.IsCommingCall == true)
                    {
                        GUIDataManager.ResultCall = "0";
                    }
                    else
                    {
                        GUIDataManager.ResultCall = "2";
                    }
                    break;
                case 35523://拒否できない状態
                    GUIDataManager.MessageID = "MSG_COM_DISCONNECTED";//上記以外の通信の場合もしくは未知のエラー等が発生した場合
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35524://接続時待ちタイムアウト
                    GUIDataManager.MessageID = "MSG_COM_DISCONNECTED";//切断しました。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35525://通信中
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//相手機から切断されました。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35526://切断時通信中
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//相手機から切断されました。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35527://応答時待ちタイムアウト
                    GUIDataManager.MessageID = "MSG_COM_NO_RESPONSE_FROM_DEST";//相手機からの応答がありません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35528://相手機拒否中
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//相手機から切断されました。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35529:
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//相手機から切断されました。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 92001:
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//相手機から切断されました。
                    // The history reason depends on m_Connecting: an established call ends as
                    // NORMAL, otherwise as CONNECTION_FAILURE.
                    if (m_Connecting == true)
                    {
                        GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                    }
                    else
                    {
                        // 最大移動局数で終了した場合、HistoryIDは正常終了にしない
                        GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE"; 
                    }
                    break;
                case 92002:
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//相手機から切断されました。
                    // Same m_Connecting-based choice of history reason as 92001.
                    if (m_Connecting == true)
                    {
                        GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                    }
                    else
                    {
                        // 最大移動局数で終了した場合、HistoryIDは正常終了にしない
                        GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    }
                    break;
                case 92003:
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//相手機から切断されました。
                    // Same m_Connecting-based choice of history reason as 92001 and 92002.
                    if (m_Connecting == true)
                    {
                        GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                    }
                    else
                    {
                        // 最大移動局数で終了した場合、HistoryIDは正常終了にしない
                        GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    }
                    break;
                case 35146: //移動局ライセンスエラー[最大移動局数以上]
                    GUIDataManager.MessageID = "MSG_MOBILE_LICENSE_UNSPEC";//最大移動局数以上の為、通信が出来ません。
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                case 35130:
                    // Gives the same message and history reason as the default branch.
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//上記以外の通信の場合もしくは未知のエラー等が発生した場合
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
                default:
                    // Any code not listed, including positive codes outside these ranges and
                    // negative codes, ends up here.
                    GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";//上記以外の通信の場合もしくは未知のエラー等が発生した場合
                    GUIDataManager.HistoryID = "LBL_8_3_REASON_CONNECTION_FAILURE";
                    break;
            }
        }


        #region Idle Timer

        /// <summary>
        /// タイマで待機状態に遷移するためのメソッド
        /// </summary>
        /// <param name="sender"></param>
        private static void GoIdleTimer_Tick(object sender)
        {
            // m_fDoneIdle works as a toggle. A call that finds it set only clears it and returns,
            // so the reset below runs at most once until the flag is cleared again.
            if (m_fDoneIdle)
            {
                DataBaseLog_Printf("[GUI] Timer Side IDLE Done Flag On");
                m_fDoneIdle = false;
                return;
            }
            // The flag is set before the reset work, so a call arriving after this point only
            // clears it.
            m_fDoneIdle = true; 
            DataBaseLog_Printf("[GUI] Timer Side IDLE");
            // When exit is pending, the exit handler is called with m_forceClose set. The method
            // does not return here, so the flag and layout reset below still runs after it.
            if (isExitProgram)
            {
                m_forceClose = true;
                m_callExitProgramEventHandle();
            }
            // All call-state flags are cleared together. Because m_Connecting is now false, a
            // later SetMessage call picks the not-connected ResultCall values.
            m_ReqEndCall = false;       // 応答離脱対象フラグのクリア
            m_Connecting = false;
            m_ReqDiscon = false;
            m_Receiving = false;
            m_AutoDisc = false;

            // The layout goes back to the status saved before the call, stored as a number and
            // cast to GUIStatus, with empty text arguments.
            m_changeLayoutEventHandle((GUIStatus)GUIDataManager.BeforeCallGUIStatus, "", "");
            GUIDataManager.Equipment = "";

            // The screen-transition notice is sent last, after the flags, layout and Equipment
            // have been reset.
            SendNotifyEvent(120);//画面遷移

        }
        #endregion

        #region RetryTsunagaruTimer

        /// <summary>
        /// 再つながり開始
        /// </summary>
        private static void RetryTsunagaruTimer_Tick(object sender, EventArgs e)
        {
            // While the network is down the timer is left running, so it ticks again after the
            // same interval until NetworkStatus turns true.
            if (GUIDataManager.NetworkStatus == false)
            {
                return;
            }
            // Stopped before the reset so one scheduled retry causes at most one SIP reset. The
            // timer is not disposed here; StopRetryTsunagaru does that on the next RetryTsunagaru
            // call.
            m_retryTsunagaruTimer.Stop();
            try
            {
                // No reset happens in communicating, document-sharing, disconnecting, incoming or
                // outgoing call states. The timer is still stopped and this method does not
                // reschedule it.
                if (GUIDataManager.MainGUIStatus != GUIStatus.gsCommunicate &&
                    GUIDataManager.MainGUIStatus != GUIStatus.gsShareDoc &&
                    GUIDataManager.MainGUIStatus != GUIStatus.gsDisCall &&
                    GUIDataManager.MainGUIStatus != GUIStatus.gsManInCal &&
                    GUIDataManager.MainGUIStatus != GUIStatus.gsAutoInCall &&
                    GUIDataManager.MainGUIStatus != GUIStatus.gsOutCall )
                {
                    // The wait cursor is shown only for the length of the SIP reset and is
                    // restored on both the normal and the exception path.
                    Cursor.Current = Cursors.WaitCursor;
                    ComManager.ResetSipControl();       // SIPのリセット
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the reset is logged with namespace/class/method as a prefix
                // and reported through ErrorManager code 10400. The timer stays stopped.
                Cursor.Current = Cursors.Default;
                String sFuncName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sFuncName + " Error message " + ex.Message);
                ErrorManager.ShowError(10400);
                return;
            }
        }

        /// <summary>
        /// サーバー要求間隔の値を取得します。
        /// </summary>
        /// <param name="minRetryTime"></param>
        /// <param name="maxRetryTime"></param>
        /// <returns></returns>
        private void GetRetryValues(out int minRetryTime, out int maxRetryTime)
        {
            // Fixed values in milliseconds: 30 s lower and 90 s upper bound for the random retry
            // wait. Both out parameters are always assigned.
            minRetryTime = 30000;
            maxRetryTime = 90000;
            return;
        }

        /// <summary>
        /// Schedules one SIP reset after a random wait. Any timer already running is discarded
        /// first, so a new call restarts the wait instead of adding a second one.
        /// </summary>
        private void RetryTsunagaru()
        {
            // Does nothing until the GUI has finished loading.
            if (m_loadGUI == false)
            {
                return;
            }

            // Runs before the thread check, so the old timer is torn down on the calling thread.
            // The re-posted call runs it again and finds the field null.
            StopRetryTsunagaru();

            // The timer and its Tick handler must be created on the UI thread, so a call from
            // another thread queues itself with BeginInvoke and returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new RetryTsunagarutEventHandler(RetryTsunagaru));
                return;
            }

            byte[] rndByte = new byte[4];
            RNGCryptoServiceProvider rand = new System.Security.Cryptography.RNGCryptoServiceProvider();

            int minRetryTime = 30000;
            int maxRetryTime = 90000;

            // サーバー毎に要求時間の値を取得します。
            GetRetryValues(out minRetryTime, out maxRetryTime);
            
            // 乱数列を生成
            rand.GetBytes(rndByte);
            // num can be any int, including negative values. The modulo and Math.Abs fold it into
            // 0..59999 before the minimum is added.
            int num = System.BitConverter.ToInt32(rndByte, 0);
            // Range is minRetryTime up to maxRetryTime minus 1 ms. For example, num = -123456
            // gives -123456 % 60000 = -3456, Abs gives 3456, and 3456 + 30000 = 33456 ms.
            int randomTime = Math.Abs(num % (maxRetryTime - minRetryTime)) + minRetryTime;

            // StopRetryTsunagaru has just set the field to null on this thread, so a new timer is
            // created here and gets one Tick subscription.
            if (m_retryTsunagaruTimer == null)
            {
                m_retryTsunagaruTimer = new System.Windows.Forms.Timer();
            }
            // Subscribed again for each new timer. StopRetryTsunagaru unsubscribes before
            // disposing, so handlers do not pile up.
            m_retryTsunagaruTimer.Tick += new EventHandler(RetryTsunagaruTimer_Tick);   // Stop時に削除
            m_retryTsunagaruTimer.Interval = randomTime;
            m_retryTsunagaruTimer.Start();

            DataBaseLog_Printf("[GUI] Tsunagaru Retry Timer Start.interval=" + randomTime.ToString() + "ms");
        }

        /// <summary>
        /// タイマを停止する
        /// </summary>
        public static void StopRetryTsunagaru()
        {
            // Safe to call when no timer exists; it then only writes the log line.
            if (m_retryTsunagaruTimer != null)
            {
                m_retryTsunagaruTimer.Stop();
                // Removing with a new delegate works because delegates to the same static method
                // compare equal.
                m_retryTsunagaruTimer.Tick -= new EventHandler(RetryTsunagaruTimer_Tick);
                m_retryTsunagaruTimer.Dispose();
                m_retryTsunagaruTimer = null;
            }
            DataBaseLog_Printf("[GUI] Tsunagaru Retry Timer Stop");
        }
        #endregion

        /// <summary>
        /// Shows the popup for a STUN-related error code. Codes other than -9999, -1 and -2 are
        /// ignored.
        /// </summary>
        private void ShowSTUNMessage(int errorCode)
        {
            // Both guards run on the calling thread before marshalling, so a dropped call is never
            // queued.
            if (m_loadGUI == false)
            {
                return;
            }
            // IsShowStunMessage is true only while one of the popups below is being shown. Codes
            // arriving then are dropped and not queued.
            if (GUIDataManager.IsShowStunMessage == true)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowSTUNMessageEventHandler(ShowSTUNMessage), new object[] { errorCode });
                return;
            }
            // The default label comes first but matches only codes not named in the other cases;
            // label order does not change how the switch selects.
            switch (errorCode)
            {
                default:
                    break;
                case -9999:
                    ErrorManager.ShowError(-9999);
                    break;
                case -1:
                    // The WAN-address popup appears only on the dialer screen. On other screens
                    // the code is dropped without setting m_isStunErr.
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer)
                    {
                        GUIDataManager.IsShowStunMessage = true;
                        GUIHelper.ShowMessageBox(
                            GUIDataManager.LocalizeManager.GetString("MSG_popup_WANIP_GET_FAILED"),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false, this);
                        GUIDataManager.IsShowStunMessage = false;
                        // m_isStunErr is cleared only after the user has closed this popup.
                        m_isStunErr = false;
                        
                    }
                    return;
                case -2:
                    // The ready-status event is raised on every screen; only the popup is limited
                    // to the dialer.
                    GUIDataManager.RaiseChangeReadyStatusEvent();
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer)
                    {
                        GUIDataManager.IsShowStunMessage = true;
                        GUIHelper.ShowMessageBox(
                            GUIDataManager.LocalizeManager.GetString("MSG_M_SERVER_CONNECTION_FAIL"),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false, this);
                        GUIDataManager.IsShowStunMessage = false;
                    }
   
                    return;
            }

        }
        #region SetNetworkEnvironment
        /// <summary>
        /// Maps three stored "0"/"1" settings to a NATSettingType case. Non-IP connection mode
        /// always gives nstCase5, whatever the settings are.
        /// </summary>
        private static NATSettingType GetNATSetting()
        {
            NATSettingType NatSetting = NATSettingType.nstCase1;
            try
            {
                // One 256-character buffer is reused for all three reads, and each value is copied
                // out with ToString before the next read.
                StringBuilder sb = new StringBuilder(256);
                DeviceManager.DataBase_ReadSettingParam("//GUI/StaticNATSetting", sb, 256);
                string staticNatSetting = sb.ToString();
                DeviceManager.DataBase_ReadSettingParam("//GUI/GetWANAddr", sb, 256);
                string getWANAddr = sb.ToString();
                DeviceManager.DataBase_ReadSettingParam("//GUI/OverNATSetting", sb, 256);
                string overNATSetting = sb.ToString();

                if (GUIDataManager.ConnectionMode == ComMode.cmIPMode)
                {
                    // IP mode mapping: all "0" gives Case1, static only gives Case2, static plus
                    // WAN gives Case3, and any overNAT "1" gives Case4.
                    if (staticNatSetting == "0" && getWANAddr == "0" && overNATSetting == "0")
                    {
                        NatSetting = NATSettingType.nstCase1;
                    }
                    else if (staticNatSetting == "1" && getWANAddr == "0" && overNATSetting == "0")
                    {
                        NatSetting = NATSettingType.nstCase2;
                    }
                    else if (staticNatSetting == "1" && getWANAddr == "1" && overNATSetting == "0")
                    {
                        NatSetting = NATSettingType.nstCase3;
                    }
                    else if (overNATSetting == "1")
                    {
                        // Other mixes, such as static "0", WAN "1", overNAT "0", match no branch
                        // and keep the nstCase1 default.
                        NatSetting = NATSettingType.nstCase4;
                    }
                }
                else
                {
                    NatSetting = NATSettingType.nstCase5;
                }
            }
            catch (Exception ex)
            {
                // On a read failure the error is logged, code 10200 is reported, and the value set
                // so far (nstCase1 if the failure came before the mapping) is still returned.
                String sFuncName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sFuncName + " Error message " + ex.Message);
                ErrorManager.ShowError(10200);
            }

            return NatSetting;
        }

        /// <summary>
        /// Stores the NAT traversal test state and passes it on to the info form if it is open. It
        /// is re-posted to the UI thread first because it may touch that form's controls.
        /// </summary>
        private void SetNetworkEnvironment(int state)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetNetworkEnvironmentEventHandler(SetNetworkEnvironment), new object[] { state });
                return;
            }
            ServiceManager.NATTravelTest = state;
            if (m_formInfoApp != null)
            {
                m_formInfoApp.SetNetworkEnvironment(state);
            }
        }

        #endregion

        #region SetupBottomLayout
        /// <summary>
        /// Sizes the bottom toolbar and status panels from DesignInfo. The status panel is
        /// positioned after the IP address and duration labels are resized, because its location
        /// depends on where labelDurationTime ends.
        /// </summary>
        private void SetupBottomLayout()
        {
            // ツールバー
            tableLayoutPanelToolbar.Location = new System.Drawing.Point(0, 0);
            // The toolbar sits at the panel origin and its size comes from the design values; its
            // three rows are margin, button and margin.
            tableLayoutPanelToolbar.Width = DesignInfo.BottomArea.ToolbarArea.FullSize.Width;
            tableLayoutPanelToolbar.Height = DesignInfo.BottomArea.ToolbarArea.FullSize.Height;
            // ツールバーの行
            tableLayoutPanelToolbar.RowStyles[0].Height = DesignInfo.BottomArea.Margin.Height;
            tableLayoutPanelToolbar.RowStyles[1].Height = DesignInfo.BottomArea.ToolbarArea.Button.Height;
            tableLayoutPanelToolbar.RowStyles[2].Height = DesignInfo.BottomArea.Margin.Height;
            // ツールバーの列
            for (int i = 0; i < tableLayoutPanelToolbar.ColumnCount; i++)
            {
                // Column 0 is the left margin and odd columns 1 to 21 hold the eleven buttons.
                // Even columns are gaps: 6 and 14 medium, 20 and 22 large, the rest small. Columns
                // above 22 are left unchanged.
                switch (i)
                {
                    case 0:
                        tableLayoutPanelToolbar.ColumnStyles[i].Width = DesignInfo.BottomArea.Margin.Width;
                        break;
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 9:
                    case 11:
                    case 13:
                    case 15:
                    case 17:
                    case 19:
                    case 21:
                        tableLayoutPanelToolbar.ColumnStyles[i].Width = DesignInfo.BottomArea.ToolbarArea.Button.Width;
                        break;
                    case 2:
                    case 4:
                    case 8:
                    case 10:
                    case 12:
                    case 16:
                    case 18:
                    tableLayoutPanelToolbar.ColumnStyles[i].Width = DesignInfo.BottomArea.ToolbarArea.SmallDistance;
                        break;
                    case 6:
                    case 14:
                    tableLayoutPanelToolbar.ColumnStyles[i].Width = DesignInfo.BottomArea.ToolbarArea.MediumDistance;
                        break;
                    case 20:
                    case 22:
                    tableLayoutPanelToolbar.ColumnStyles[i].Width = DesignInfo.BottomArea.ToolbarArea.LargeDistance;
                        break;
                }
            }
            
            // 画面サイズ比率によるパラメータ変更
            float dpiY = this.CreateGraphics().DpiY;
            // DPI above the 125% threshold and above the 100% threshold both give the same label
            // heights; at or below 100% the designer heights stay.
            if (dpiY > FontSize125Pct)
            {

                labelIPAddress.Height = 20;
                labelDurationTime.Height = 18;
            }
            else if (dpiY > FontSize100Pct)
            {

                labelIPAddress.Height = 20;
                labelDurationTime.Height = 18;
               
            }

            // Must run before the status panel is placed, since its Y position is taken from
            // labelDurationTime.Bottom.
            ResizeIPAddressAndDurationTime();
            // ステータス
            tableLayoutPanelStatus.Location = new System.Drawing.Point(tableLayoutPanelToolbar.Right + DesignInfo.BottomArea.StatusArea.FirstColumn,
                labelDurationTime.Bottom - DesignInfo.BottomArea.StatusArea.TextButtonDistance);
            // The status panel starts FirstColumn pixels right of the toolbar. Its rows are button
            // height and then margin.
            tableLayoutPanelStatus.Width = DesignInfo.BottomArea.StatusArea.FullSize.Width;
            tableLayoutPanelStatus.Height = DesignInfo.BottomArea.StatusArea.FullSize.Height;
            // ステータスの行
            tableLayoutPanelStatus.RowStyles[0].Height = DesignInfo.BottomArea.StatusArea.Button.Height;
            tableLayoutPanelStatus.RowStyles[1].Height = DesignInfo.BottomArea.Margin.Height;

            System.Drawing.Font valueFont;
            // The label font shrinks as DPI grows: 6 pt above the 125% threshold, 7 pt above 100%,
            // and the design size otherwise. Style, unit and charset are copied from the form's
            // Font.
            if (dpiY > FontSize125Pct)
            {
                valueFont = new Font(GUIHelper.GetFontName(),
                              6,
                              Font.Style,
                              Font.Unit,
                              Font.GdiCharSet,
                              Font.GdiVerticalFont);
            }
            else if (dpiY > FontSize100Pct)
            {
                valueFont = new Font(GUIHelper.GetFontName(),
                              7,
                              Font.Style,
                              Font.Unit,
                              Font.GdiCharSet,
                              Font.GdiVerticalFont);
            }
            else
            {
                valueFont = new Font(GUIHelper.GetFontName(),
                              DesignInfo.BottomArea.StatusArea.FontSize,
                              Font.Style,
                              Font.Unit,
                              Font.GdiCharSet,
                              Font.GdiVerticalFont);
            }
            labelIPAddress.Font = valueFont;
            labelDurationTime.Font = valueFont;
            // ステータスの列
            for (int i = 0; i < tableLayoutPanelStatus.ColumnCount; i++)
            {
                // Column 0 is collapsed to zero width and odd columns 1 to 11 hold six buttons.
                // Even columns 2 to 10 are button gaps and column 12 is the right margin.
                switch (i)
                {
                    case 0:
                        tableLayoutPanelStatus.ColumnStyles[i].Width = 0;
                        break;
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 9:
                    case 11:
                        tableLayoutPanelStatus.ColumnStyles[i].Width = DesignInfo.BottomArea.StatusArea.Button.Width;
                        break;
                    case 2:
                    case 4:
                    case 6:
                    case 8:
                    case 10:
                        tableLayoutPanelStatus.ColumnStyles[i].Width = DesignInfo.BottomArea.StatusArea.ButtonDistance;
                        break;
                    case 12:
                        tableLayoutPanelStatus.ColumnStyles[i].Width = DesignInfo.BottomArea.Margin.Width;
                        break;
                }
            }

            // ステータスの画像
            SetStatusImageList();

            // 状態文字列
            SetAddressStatus();
        }
        #endregion
    }
}
