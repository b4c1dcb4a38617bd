/*
 * Handles call-engine notifications for the main form and routes them to the GUI. VCCoreGUI is a
 * static callback that takes a message type and an optional pointer to a session-info struct. It
 * copies the struct, logs the message and switches on the type. Each branch updates GUIDataManager
 * and static flags on MainHDVC, then calls static delegate fields to change layout, toolbar,
 * status bar or render windows. Several of those fields are filled through the custom lock-free
 * event accessors here. UpdateToolbarButton, ReleaseSubStreamInfor, CallExitProgram and ReqEndCall
 * check InvokeRequired and re-post themselves with BeginInvoke, so they end up running on the
 * form's UI thread whichever thread calls them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;
using HDVC.Forms.Info;
using Microsoft.Win32;

namespace HDVC.Forms
{
    public partial class MainHDVC : Form
    {
        #region Delegate in GUT
        /// <summary>
        /// Signature for status-bar updates; VCCoreGUI calls it through
        /// m_updateStatusBarEventHandler with StatusButtonID.DualstreamID and a DualStreamStatus
        /// value boxed as object.
        /// </summary>
        public delegate void UpdateStatusBarEventHandler(StatusButtonID statusButtonID, object value);

        /// <summary>
        /// Signature of the layout-change handler; every call in VCCoreGUI passes empty strings for
        /// msgID and histID and varies only the target GUIStatus.
        /// </summary>
        public delegate void ChangeLayoutEventHandle(GUIStatus mainGUIStatus, string msgID, string histID);

        public delegate void UpdateToolbarButtonHandle(int buttonID, ButtonStatus status);

        public delegate void ReleaseSubStreamInformationHandle();

        /// <summary>
        /// Parameter order is sub, self, main, matching ChangeRenderWindow; callers pass
        /// LayoutType.lsHide for any stream that should not be shown.
        /// </summary>
        public delegate void ChangeRenderWindowHandle(LayoutType subStreamLayout, LayoutType selfStreamLayout, LayoutType mainStreamLayout);
        #endregion
        #region CallBack Event
        public delegate void CallExitProgramEventHandle();

        public delegate void ReqEndCallHandle();

        /// <summary>
        /// Records a toolbar button's new status and refreshes it on screen when the form is in a
        /// state that shows the toolbar.
        /// </summary>
        private void UpdateToolbarButton(int buttonID, global::HDVC.Business.ButtonStatus status)
        {
            // Called off the UI thread, BeginInvoke queues this same method with the same
            // arguments on the form's thread and returns at once, without waiting for the update.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateToolbarButtonHandle(this.UpdateToolbarButton), new object[]
                {
                    buttonID,
                    status
                });
                return;
            }
            // The status is stored in GUIDataManager.ToolbarButton in every case, so it is kept
            // even when the visible refresh below is skipped.
            GUIDataManager.ToolbarButton[buttonID].Status = status;
            // The on-screen refresh through UpdateAToolbarButton happens only outside
            // document-sharing mode and only when the info form does not exist or is hidden;
            // otherwise only the stored status changes.
            if (GUIDataManager.MainGUIStatus != GUIStatus.gsShareDoc)
            {
                if (this.m_formInfoApp == null || (this.m_formInfoApp != null && !this.m_formInfoApp.Visible))
                {
                    this.UpdateAToolbarButton(buttonID);
                    return;
                }
            }
        }

        /// <summary>
        /// This is a lock-free add/remove. Delegate.Combine/Remove builds a new list, and
        /// CompareExchange publishes it only if m_releaseSubStreamInformationHandle still holds the
        /// list that was read. Otherwise the loop retries with the newer list, so concurrent
        /// subscribers are not lost.
        /// </summary>
        private static event ReleaseSubStreamInformationHandle ResetSubStreamInformationEvent
        {
            add
            {
                ReleaseSubStreamInformationHandle releaseSubStreamInformationHandle = MainHDVC.m_releaseSubStreamInformationHandle;
                ReleaseSubStreamInformationHandle releaseSubStreamInformationHandle2;
                do
                {
                    releaseSubStreamInformationHandle2 = releaseSubStreamInformationHandle;
                    ReleaseSubStreamInformationHandle value2 = (ReleaseSubStreamInformationHandle)Delegate.Combine(releaseSubStreamInformationHandle2, value);
                    releaseSubStreamInformationHandle = global::System.Threading.Interlocked.CompareExchange<ReleaseSubStreamInformationHandle>(ref MainHDVC.m_releaseSubStreamInformationHandle, value2, releaseSubStreamInformationHandle2);
                }
                while (releaseSubStreamInformationHandle != releaseSubStreamInformationHandle2);
            }
            remove
            {
                ReleaseSubStreamInformationHandle releaseSubStreamInformationHandle = MainHDVC.m_releaseSubStreamInformationHandle;
                ReleaseSubStreamInformationHandle releaseSubStreamInformationHandle2;
                do
                {
                    releaseSubStreamInformationHandle2 = releaseSubStreamInformationHandle;
                    ReleaseSubStreamInformationHandle value2 = (ReleaseSubStreamInformationHandle)Delegate.Remove(releaseSubStreamInformationHandle2, value);
                    releaseSubStreamInformationHandle = global::System.Threading.Interlocked.CompareExchange<ReleaseSubStreamInformationHandle>(ref MainHDVC.m_releaseSubStreamInformationHandle, value2, releaseSubStreamInformationHandle2);
                }
                while (releaseSubStreamInformationHandle != releaseSubStreamInformationHandle2);
            }
        }
        /// <summary>
        /// Tells the info form to drop its sub-stream data; VCCoreGUI reaches it through
        /// m_releaseSubStreamInformationHandle when dual stream turns off.
        /// </summary>
        private void ReleaseSubStreamInfor()
        {
            // Marshals to the UI thread first, because m_formInfoApp is a form and is read and
            // called below.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ReleaseSubStreamInformationHandle(this.ReleaseSubStreamInfor));
                return;
            }
            // Skips the call when the info form was never created or is hidden, so there is
            // nothing to release.
            if (this.m_formInfoApp != null && this.m_formInfoApp.Visible)
            {
                this.m_formInfoApp.ReleaseSubStreamInformation();
            }
        }
        /// <summary>
        /// Same compare-and-swap pattern as above, on m_changeRenderWindowHandle.
        /// </summary>
        private static event ChangeRenderWindowHandle ChangeRenderWindowEvent
        {
            add
            {
                ChangeRenderWindowHandle changeRenderWindowHandle = MainHDVC.m_changeRenderWindowHandle;
                ChangeRenderWindowHandle changeRenderWindowHandle2;
                do
                {
                    changeRenderWindowHandle2 = changeRenderWindowHandle;
                    ChangeRenderWindowHandle value2 = (ChangeRenderWindowHandle)Delegate.Combine(changeRenderWindowHandle2, value);
                    changeRenderWindowHandle = global::System.Threading.Interlocked.CompareExchange<ChangeRenderWindowHandle>(ref MainHDVC.m_changeRenderWindowHandle, value2, changeRenderWindowHandle2);
                }
                while (changeRenderWindowHandle != changeRenderWindowHandle2);
            }
            remove
            {
                ChangeRenderWindowHandle changeRenderWindowHandle = MainHDVC.m_changeRenderWindowHandle;
                ChangeRenderWindowHandle changeRenderWindowHandle2;
                do
                {
                    changeRenderWindowHandle2 = changeRenderWindowHandle;
                    ChangeRenderWindowHandle value2 = (ChangeRenderWindowHandle)Delegate.Remove(changeRenderWindowHandle2, value);
                    changeRenderWindowHandle = global::System.Threading.Interlocked.CompareExchange<ChangeRenderWindowHandle>(ref MainHDVC.m_changeRenderWindowHandle, value2, changeRenderWindowHandle2);
                }
                while (changeRenderWindowHandle != changeRenderWindowHandle2);
            }
        }

        /// <summary>
        /// Shows the main, self and sub video in that order, then records which layout is now
        /// current in the shared static m_layoutType.
        /// </summary>
        private void ChangeRenderWindow(LayoutType sub, LayoutType self, LayoutType main)
        {
            this.ShowMainVideo(main);
            this.ShowSelfVideo(self);
            this.ShowSubVideo(sub);
            // The sub layout wins when it is shown; otherwise the main layout is recorded. For
            // example (lsNormalSubSelf, lsNormalSubSelf, lsHide) stores lsNormalSubSelf, while
            // (lsHide, lsNormalMainSelf, lsNormalMainSelf) stores lsNormalMainSelf. If both sub
            // and main are lsHide, m_layoutType keeps its old value.
            bool hasSubLayout = sub != LayoutType.lsHide;
            checked
            {
                if (hasSubLayout)
                {
                    // VCCoreGUI later switches on this value to pick the matching layout when dual
                    // stream turns on or off, so it must reflect what is on screen.
                    MainHDVC.m_layoutType = sub;
                }
                else
                {
                    bool hasMainLayout = main != LayoutType.lsHide;
                    if (hasMainLayout)
                    {
                        MainHDVC.m_layoutType = main;
                    }
                }
            }
        }
        /// <summary>
        /// Ends the application on the UI thread; VCCoreGUI reaches it through
        /// m_callExitProgramEventHandle when an exit was requested and the engine has gone idle.
        /// </summary>
        private void CallExitProgram()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CallExitProgramEventHandle(this.CallExitProgram));
                return;
            }
            Application.Exit();
        }

        /// <summary>
        /// Same compare-and-swap pattern, on m_callExitProgramEventHandle.
        /// </summary>
        private static event CallExitProgramEventHandle CallExitProgramEvent
        {
            add
            {
                CallExitProgramEventHandle callExitProgramEventHandle = MainHDVC.m_callExitProgramEventHandle;
                CallExitProgramEventHandle callExitProgramEventHandle2;
                do
                {
                    callExitProgramEventHandle2 = callExitProgramEventHandle;
                    CallExitProgramEventHandle value2 = (CallExitProgramEventHandle)Delegate.Combine(callExitProgramEventHandle2, value);
                    callExitProgramEventHandle = global::System.Threading.Interlocked.CompareExchange<CallExitProgramEventHandle>(ref MainHDVC.m_callExitProgramEventHandle, value2, callExitProgramEventHandle2);
                }
                while (callExitProgramEventHandle != callExitProgramEventHandle2);
            }
            remove
            {
                CallExitProgramEventHandle callExitProgramEventHandle = MainHDVC.m_callExitProgramEventHandle;
                CallExitProgramEventHandle callExitProgramEventHandle2;
                do
                {
                    callExitProgramEventHandle2 = callExitProgramEventHandle;
                    CallExitProgramEventHandle value2 = (CallExitProgramEventHandle)Delegate.Remove(callExitProgramEventHandle2, value);
                    callExitProgramEventHandle = global::System.Threading.Interlocked.CompareExchange<CallExitProgramEventHandle>(ref MainHDVC.m_callExitProgramEventHandle, value2, callExitProgramEventHandle2);
                }
                while (callExitProgramEventHandle != callExitProgramEventHandle2);
            }
        }
        #endregion
        public delegate void RetryTsunagarutEventHandler();

        public delegate void ShowSTUNMessageEventHandler(int timerType); //20131126

        public delegate void SetNetworkEnvironmentEventHandler(int type);

        /// <summary>
        /// Public lock-free event using the same compare-and-swap add and remove loop as the
        /// private events above, here on m_reqEndCallHandle; VCCoreGUI invokes that backing field
        /// on auto-disconnect and on idle when an end-call was requested.
        /// </summary>
        public static event ReqEndCallHandle ReqEndCallEvent
        {
            add
            {
                ReqEndCallHandle reqEndCallHandle = MainHDVC.m_reqEndCallHandle;
                ReqEndCallHandle reqEndCallHandle2;
                do
                {
                    reqEndCallHandle2 = reqEndCallHandle;
                    ReqEndCallHandle value2 = (ReqEndCallHandle)Delegate.Combine(reqEndCallHandle2, value);
                    reqEndCallHandle = global::System.Threading.Interlocked.CompareExchange<ReqEndCallHandle>(ref MainHDVC.m_reqEndCallHandle, value2, reqEndCallHandle2);
                }
                while (reqEndCallHandle != reqEndCallHandle2);
            }
            remove
            {
                ReqEndCallHandle reqEndCallHandle = MainHDVC.m_reqEndCallHandle;
                ReqEndCallHandle reqEndCallHandle2;
                do
                {
                    reqEndCallHandle2 = reqEndCallHandle;
                    ReqEndCallHandle value2 = (ReqEndCallHandle)Delegate.Remove(reqEndCallHandle2, value);
                    reqEndCallHandle = global::System.Threading.Interlocked.CompareExchange<ReqEndCallHandle>(ref MainHDVC.m_reqEndCallHandle, value2, reqEndCallHandle2);
                }
                while (reqEndCallHandle != reqEndCallHandle2);
            }
        }


        /// <summary>
        /// Ends the current call through ComManager, each engine call made while holding the
        /// ComManager.vccResource monitor.
        /// </summary>
        public void ReqEndCall()
        {
            if (this.InvokeRequired)
            {
                // Re-posts itself to the UI thread so the GUIDataManager.MainGUIStatus check below
                // is done from the form's thread.
                this.BeginInvoke(new ReqEndCallHandle(this.ReqEndCall));
                return;
            }
            // lockTaken starts false and is set by Monitor.Enter only once the lock is held, so
            // the finally block releases the monitor only if it was actually acquired.
            bool lockTaken = false;
            object lockObject = null;
            // In document-sharing mode the outgoing video source is first switched to the camera,
            // before the call is ended.
            if (GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
            {
                try
                {
                    Monitor.Enter(lockObject = ComManager.vccResource, ref lockTaken);
                    ComManager.VCC_ChangeOutputVideoWrapper(ComManager.VccSourceId.VCC_OUTPUT_VIDEO_SOURCE_CAMERA);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }

            // Separate flag and object for the second acquisition; the monitor is released after
            // the source switch and taken again here for VCC_EndCallWrapper.
            bool endCallLockTaken = false;
            object endCallLockObject = null;
            try
            {
                Monitor.Enter(endCallLockObject = ComManager.vccResource, ref endCallLockTaken);
                ComManager.VCC_EndCallWrapper();
            }
            finally
            {
                if (endCallLockTaken)
                {
                    Monitor.Exit(endCallLockObject);
                }
            }
        }
        #region VCC CallBack
        /// <summary>
        /// Entry point for engine notifications; msgType is cast to ComManager.VccMessageType, and
        /// pUser, when non-zero, points to a vccSessionInfo_t to copy.
        /// </summary>
        public static void VCCoreGUI(int msgType, IntPtr pUser)
        {
            ComManager.VccMessageType vccMessageType = (ComManager.VccMessageType)msgType;

            // localAddress stays empty in this method; it is only compared with
            // InfoManager.GetOwnerIP() in the connect-complete branch.
            string localAddress = "";
            ComManager.vccSessionInfo_t vccSessionInfo_t = default(ComManager.vccSessionInfo_t);
            // With a zero pointer the struct keeps its default values, so errorCode reads 0 and
            // every branch sees default session fields.
            if (pUser != IntPtr.Zero)
            {
                vccSessionInfo_t = (ComManager.vccSessionInfo_t)Marshal.PtrToStructure(pUser, typeof(ComManager.vccSessionInfo_t));
            }
            // Equipment is overwritten with the remote terminal name on every message, before the
            // type is even examined.
            GUIDataManager.Equipment = vccSessionInfo_t.remote.termName;
            try
            {
                // If building or writing this log line throws, the catch writes a generic line
                // instead, so a logging failure never stops the dispatch below.
                DataBaseLog_Printf("[GUI] Received msg:" + (ComManager.VccMessageType)msgType + ".from VCCore errCode = " + vccSessionInfo_t.errorCode);
            }
            catch
            {
                DataBaseLog_Printf("[GUI] Received unknown message from VCCore.");
            }
            switch (vccMessageType)
            {
                // Outgoing call: clears the idle-done flag, and only when an invite was sent and
                // the user has not cancelled does it switch to the out-call layout and start the
                // history entry.
                case ComManager.VccMessageType.VCC_NOTIFY_OUTGOING_CALL:
                    m_fDoneIdle = false;
                    if (GUIDataManager.IsSendInviteReturn && !GUIDataManager.IsUserCancelCall)
                    {
                        m_isDeleteNumber = true;
                        GUIDataManager.IsCommingCall = false;
                        MainHDVC.m_changeLayoutEventHandle(GUIStatus.gsOutCall, "", "");
                        // CallHistory slot 0 holds the start time and slot 2 the remote terminal
                        // name; the incoming-call branch fills the same slots.
                        GUIDataManager.CallHistory[0] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                        GUIDataManager.CallHistory[2] = vccSessionInfo_t.remote.termName;
                    }
                    MainHDVC.SendNotifyEvent(120 + 1); //121
                    break;
                // Connect complete: records the remote name and negotiated bandwidth, sets the
                // in-call flags and switches to the communicate layout.
                case ComManager.VccMessageType.VCC_NOTIFY_CONNECT_COMPLETE:
                    {
                        GUIDataManager.OpenMessage = 0;
                        if (localAddress == InfoManager.GetOwnerIP())
                        {
                            GUIDataManager.IncommingInviteEnd = true;
                        }

                        GUIDataManager.CallHistory[2] = vccSessionInfo_t.remote.termName;
                        int bandwidth = 0;
                        bandwidth = vccSessionInfo_t.callInfo.bandwidth;
                        checked
                        {
                            // Bandwidths of 1000 or more are shown in thousands, rounded to one
                            // decimal with Math.Round's default round-half-to-even. For example
                            // 1250 becomes 1.25 and then 1.2, while 768 stays "768".
                            if (bandwidth >= 1000)
                            {
                                decimal bandwidthMbps = Math.Round((decimal)bandwidth / 1000m, 1);
                                // A whole result prints with no decimal point, so ".0" is appended
                                // to keep one decimal in the history; for example a result
                                // printing as "2" becomes "2.0".
                                bool hasNoDecimalPoint = !bandwidthMbps.ToString().Contains(".");
                                if (hasNoDecimalPoint)
                                {
                                    GUIDataManager.CallHistory[6] = bandwidthMbps.ToString() + ".0";
                                }
                                else
                                {
                                    GUIDataManager.CallHistory[6] = bandwidthMbps.ToString();
                                }
                            }
                            else
                            {
                                GUIDataManager.CallHistory[6] = bandwidth.ToString();
                            }
                            // MaxMediationBandwidth keeps the raw value, not the value formatted
                            // for display; VCC_NOTIFY_UPDATE_COMPLETE overwrites it when the
                            // engine reports a new bandwidth.
                            MainHDVC.MaxMediationBandwidth = bandwidth;
                        }
                        // These flags describe an established call; the idle branch resets
                        // m_Connecting and m_Receiving, and m_ReqEndCall is cleared so a later
                        // idle does not request another end-call.
                        MainHDVC.m_gsCommunicate = true;
                        MainHDVC.m_Connecting = true;
                        MainHDVC.m_Receiving = false;
                        MainHDVC.m_ReqEndCall = false;
                        m_fDoneIdle = false;
                        MainHDVC.m_changeLayoutEventHandle(GUIStatus.gsCommunicate, "", "");
                        MainHDVC.SendNotifyEvent(120 + 2); //122
                        break;
                    }
                case ComManager.VccMessageType.VCC_NOTIFY_UPDATE_COMPLETE:
                    MainHDVC.MaxMediationBandwidth = vccSessionInfo_t.callInfo.bandwidth;
                    break;
                // Dual stream on: each single-stream layout is mapped to its sub-stream
                // counterpart. lsNormalMainSelf becomes lsNormalSubSelf, lsSameMainSelf becomes
                // lsSameSubSelf and lsOnlyMain becomes lsOnlySub.
                case ComManager.VccMessageType.VCC_NOTIFY_DUALSTREAM_ON:
                    {
                        MainHDVC.IsDualStream = true;
                        // Any other current layout leaves the render windows unchanged, but the
                        // status bar and toolbar button 10 are still updated below.
                        LayoutType layoutType = MainHDVC.m_layoutType;
                        if (layoutType != LayoutType.lsNormalMainSelf)
                        {
                            if (layoutType != LayoutType.lsSameMainSelf)
                            {
                                if (layoutType == LayoutType.lsOnlyMain)
                                {
                                    MainHDVC.m_changeRenderWindowHandle(LayoutType.lsOnlySub, LayoutType.lsHide, LayoutType.lsHide);
                                }
                            }
                            else
                            {
                                MainHDVC.m_changeRenderWindowHandle(LayoutType.lsSameSubSelf, LayoutType.lsSameSubSelf, LayoutType.lsHide);
                            }
                        }
                        else
                        {
                            MainHDVC.m_changeRenderWindowHandle(LayoutType.lsNormalSubSelf, LayoutType.lsNormalSubSelf, LayoutType.lsHide);
                        }
                        // Button 10 is enabled here and grayed out again when dual stream turns
                        // off.
                        MainHDVC.m_updateStatusBarEventHandler(StatusButtonID.DualstreamID, DualStreamStatus.dsOn);
                        MainHDVC.m_updateToolbarButtonHandle(10, ButtonStatus.bsNormal);
                        break;
                    }
                // This reverses the dual-stream-on mapping. Both sub/main variants map back to the
                // main/self layout. Then the handlers in m_releaseSubStreamInformationHandle are
                // raised so the info form drops its sub-stream data.
                case ComManager.VccMessageType.VCC_NOTIFY_DUALSTREAM_OFF:
                    MainHDVC.IsDualStream = false;
                    switch (MainHDVC.m_layoutType)
                    {
                        case LayoutType.lsOnlySub:
                            MainHDVC.m_changeRenderWindowHandle(LayoutType.lsHide, LayoutType.lsHide, LayoutType.lsOnlyMain);
                            break;
                        case LayoutType.lsSameSubMain:
                        case LayoutType.lsSameSubSelf:
                            MainHDVC.m_changeRenderWindowHandle(LayoutType.lsHide, LayoutType.lsSameMainSelf, LayoutType.lsSameMainSelf);
                            break;
                        case LayoutType.lsNormalSubSelf:
                        case LayoutType.lsNormalSubMain:
                            MainHDVC.m_changeRenderWindowHandle(LayoutType.lsHide, LayoutType.lsNormalMainSelf, LayoutType.lsNormalMainSelf);
                            break;
                    }
                    MainHDVC.m_updateStatusBarEventHandler(StatusButtonID.DualstreamID, DualStreamStatus.dsOff);
                    MainHDVC.m_updateToolbarButtonHandle(10, ButtonStatus.bsGrayout);
                    MainHDVC.m_releaseSubStreamInformationHandle();
                    break;
                // The main-stream and sub-stream IDR notifications are handled alike and raise the
                // same notify event.
                case ComManager.VccMessageType.VCC_NOTIFY_RECEIVED_IDR:
                    MainHDVC.SendNotifyEvent(120 + 10); //130
                    break;
                case ComManager.VccMessageType.VCC_NOTIFY_RECEIVED_IDR_SUB:
                    MainHDVC.SendNotifyEvent(120 + 10); //130
                    break;
                // Automatic disconnect: stores the message and history IDs for the
                // normal-disconnect case, sets ResultCall by call direction, then asks for the
                // call to be ended.
                case ComManager.VccMessageType.VCC_NOTIFY_AUTO_DISCONNECT:
                    {
                        GUIDataManager.MessageID = "MSG_COM_DEST_DISCONNECTED";
                        GUIDataManager.HistoryID = "LBL_8_3_REASON_NORMAL";
                        bool isCommingCall = GUIDataManager.IsCommingCall;
                        if (isCommingCall)
                        {
                            GUIDataManager.ResultCall = "0";
                        }
                        else
                        {
                            GUIDataManager.ResultCall = "2";
                        }
                        MainHDVC.m_ReqDiscon = false;
                        MainHDVC.m_Receiving = false;
                        MainHDVC.m_AutoDisc = true;
                        // Invokes whatever was added through ReqEndCallEvent; m_AutoDisc stays
                        // true until the idle branch clears it.
                        MainHDVC.m_reqEndCallHandle();
                        break;
                    }
                // Disconnecting: keeps the last known remote name unless the struct carries an
                // empty one, sets the message from the error code and moves to the disconnect
                // layout.
                case ComManager.VccMessageType.VCC_NOTIFY_DISCONNECTING:
                    {
                        bool hasTermName = vccSessionInfo_t.remote.termName != "";
                        if (hasTermName)
                        {
                            GUIDataManager.CallHistory[2] = vccSessionInfo_t.remote.termName;
                        }
                        MainHDVC.SetMessage(vccSessionInfo_t.errorCode);
                        MainHDVC.m_ReqDiscon = false;
                        MainHDVC.m_Receiving = false;
                        MainHDVC.m_changeLayoutEventHandle(GUIStatus.gsDisCall, "", "");
                        MainHDVC.SendNotifyEvent(120 + 3); //123
                        break;
                    }
                // Idle and connect-failed share one handler that runs the end-of-call cleanup once
                // per pair. The first of two back-to-back notifications sets m_fDoneIdle and does
                // the work; the second sees the flag, clears it and returns. The outgoing,
                // connect-complete and incoming branches clear the flag so the next call starts
                // fresh.
                case ComManager.VccMessageType.VCC_NOTIFY_IDLE:
                case ComManager.VccMessageType.VCC_NOTIFY_CONNECT_FAILED:
                    {
                        // Cancels the one-shot go-idle timer started by the session-control error
                        // branch, since the engine has already reached this state.
                        if (m_goIdleTimer != null)
                        {
                            m_goIdleTimer.Dispose();
                            m_goIdleTimer = null;
                        }
                        if (m_fDoneIdle == true)
                        {
                            DataBaseLog_Printf("[GUI] Callback Side IDLE Done Flag On");
                            m_fDoneIdle = false;
                            break;
                        }
                        m_fDoneIdle = true;
                        DataBaseLog_Printf("[GUI] Callback Side IDLE");


                        // When an exit is pending, m_forceClose is set before the exit handler is
                        // invoked; execution does not leave the branch, so the cleanup below still
                        // runs.
                        bool exitRequested = MainHDVC.isExitProgram;
                        if (exitRequested)
                        {
                            MainHDVC.m_forceClose = true;
                            MainHDVC.m_callExitProgramEventHandle();
                        }
                        MainHDVC.SetMessage(vccSessionInfo_t.errorCode);
                        // An end-call requested earlier is carried out now that the engine is
                        // idle, and the flag is cleared right after.
                        bool endCallRequested = MainHDVC.m_ReqEndCall;
                        if (endCallRequested)
                        {
                            MainHDVC.m_reqEndCallHandle();
                        }
                        MainHDVC.m_ReqEndCall = false;
                        MainHDVC.m_Connecting = false;
                        MainHDVC.m_ReqDiscon = false;
                        MainHDVC.m_Receiving = false;
                        MainHDVC.m_AutoDisc = false;
                        // Returns to the layout that was saved before the call; the incoming-call
                        // branch sets BeforeCallGUIStatus to gsDialer.
                        MainHDVC.m_changeLayoutEventHandle(GUIDataManager.BeforeCallGUIStatus, "", "");
                        GUIDataManager.Equipment = "";
                        MainHDVC.SendNotifyEvent(120); //120
                        break;
                    }
                // Incoming call: marks the call as incoming and receiving, then rejects it or
                // fills the history and picks the answer layout.
                case ComManager.VccMessageType.VCC_NOTIFY_INCOMING_CALL:
                    {
                        m_fDoneIdle = false;
                        GUIDataManager.IsCommingCall = true;
                        GUIDataManager.IncommingInviteEnd = false;
                        GUIDataManager.Destination = "";
                        GUIDataManager.OpenMessage++;
                        MainHDVC.m_Receiving = true;
                        // The invite is rejected on a separate thread when the device is not ready
                        // or a blocking popup or menu is open. The branch then breaks, so the
                        // info-form close check after the switch still runs but no layout change
                        // or notify event happens.
                        if (!GUIDataManager.CheckReadyCondition() || MainHDVC.m_display_endcheck_popup || GUIDataManager.MenuService || MainHDVC.m_display_notification_popup)
                        {
                            CreateThreadRejectInvite();
                            break;
                        }
                        string remoteNumber;
                        // ConnectionMode 0 identifies the caller by user name and any other mode
                        // by IP address; CallHistory slot 8 records the same choice as "0" or "1".
                        if ((int)GUIDataManager.ConnectionMode == 0)
                        {
                            remoteNumber = vccSessionInfo_t.remote.userName;
                        }
                        else
                        {
                            remoteNumber = vccSessionInfo_t.remote.ipAddr;
                        }
                        string addressNameFromNumber = AddressBookManager.GetAddressNameFromNumber(remoteNumber);
                        // Without an address-book name the raw identifier is shown. In mode 0, if
                        // it contains any digit, a hyphen is inserted after the third character,
                        // so "0312345678" is shown as "031-2345678".
                        if (addressNameFromNumber == "")
                        {
                            GUIDataManager.Source = remoteNumber;
                            if ((int)GUIDataManager.ConnectionMode == 0 && System.Text.RegularExpressions.Regex.IsMatch(remoteNumber, "\\d"))
                            {
                                GUIDataManager.Source = remoteNumber.Insert(3, "-");
                            }
                        }
                        else
                        {
                            GUIDataManager.Source = addressNameFromNumber;
                        }
                        // Any exception in this block, including the explicit one for a failed
                        // settings read, is caught and shown as error 10200. Execution then
                        // continues to the notify event below.
                        try
                        {
                            GUIDataManager.RefreshCallHistory();
                            GUIDataManager.CallHistory[0] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                            GUIDataManager.CallHistory[1] = "00:00:00";
                            GUIDataManager.CallHistory[2] = vccSessionInfo_t.remote.termName;
                            GUIDataManager.CallHistory[3] = addressNameFromNumber;
                            GUIDataManager.CallHistory[4] = ServiceManager.TerminalID;
                            GUIDataManager.CallHistory[5] = remoteNumber;
                            GUIDataManager.CallHistory[6] = SettingManager.CurrentMaxRate;
                            GUIDataManager.CallHistory[8] = (((int)GUIDataManager.ConnectionMode == 0) ? "0" : "1");
                            GUIDataManager.OpenMessage++;
                            // When CallDuration is set the whole callback returns here, skipping
                            // the layout change, the notify event and the info-form close check
                            // after the switch.
                            if (GUIDataManager.CallDuration)
                            {
                                return;
                            }
                            string autoAnswer = "0";
                            int readResult = 0;
                            checked
                            {
                                GUIDataManager.BeforeCallGUIStatus = GUIStatus.gsDialer;
                                StringBuilder sb = new StringBuilder(256);
                                // Reads the AutoAnswer setting into a 256-character buffer; a
                                // non-zero return is treated as an I/O failure and thrown.
                                readResult = DeviceManager.DataBase_ReadSettingParam("//GUI/AutoAnswer", sb, 256u);
                                bool readFailed = readResult != 0;
                                if (readFailed)
                                {
                                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                                }
                                autoAnswer = sb.ToString();
                                // Only the value "1" enables auto-answer. Even then, the manual
                                // incoming-call layout is used while the display-settings screen
                                // is open.
                                bool isAutoAnswer = autoAnswer == "1";
                                if (isAutoAnswer)
                                {
                                    bool isSetDisplay = GUIDataManager.MainGUIStatus == GUIStatus.gsSetDisplay;
                                    if (isSetDisplay)
                                    {
                                        MainHDVC.m_changeLayoutEventHandle(GUIStatus.gsManInCal, "", "");
                                    }
                                    else
                                    {
                                        MainHDVC.m_changeLayoutEventHandle(GUIStatus.gsAutoInCall, "", "");
                                    }
                                }
                                else
                                {
                                    MainHDVC.m_changeLayoutEventHandle(GUIStatus.gsManInCal, "", "");
                                }
                            }
                        }
                        catch
                        {
                            ErrorManager.ShowError(10200);

                        }
                        MainHDVC.SendNotifySEvent(120 + 4, GUIDataManager.Source); //124
                        break;
                    }
                // SIP registration result. On success the SIP state becomes 1, and the network
                // environment is reported as 1 when STUN is also up, else -2. On failure the SIP
                // state becomes -1, any running retry timer is stopped, a retry is raised and the
                // environment is reported as -1.
                case ComManager.VccMessageType.VCC_NOTIFY_REGISTER_SIP_COMPLETE:
                    {
                        if (vccSessionInfo_t.errorCode == 0)
                        {
                            if (MainHDVC.m_loadGUI)
                            {
                                // The ready condition is updated only after the GUI has loaded;
                                // the file name and number are passed through to
                                // UpdateReadyCondition.
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, true, MainHDVC.FILENAME, 2357);
                            }
                            GUIDataManager.SIPState = 1;
                            if (1 == GUIDataManager.STUNState)
                            {
                                if (MainHDVC.m_retryTsunagaruTimer != null)
                                {
                                    MainHDVC.StopRetryTsunagaru();
                                }
                                if (MainHDVC.SetNetworkEnvironmentEvent != null)
                                {
                                    MainHDVC.SetNetworkEnvironmentEvent(1);
                                }
                            }
                            else if (MainHDVC.SetNetworkEnvironmentEvent != null)
                            {
                                MainHDVC.SetNetworkEnvironmentEvent(-2);
                            }
                        }
                        else
                        {
                            if (MainHDVC.m_loadGUI)
                            {
                                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, false, MainHDVC.FILENAME, 2389);
                            }
                            GUIDataManager.SIPState = -1;
                            if (MainHDVC.m_retryTsunagaruTimer != null)
                            {
                                MainHDVC.StopRetryTsunagaru();
                            }
                            MainHDVC.RetryTsunagarutEvent();
                            if (MainHDVC.SetNetworkEnvironmentEvent != null)
                            {
                                MainHDVC.SetNetworkEnvironmentEvent(-1);
                            }
                        }
                        break;
                    }
                // STUN result. On success the WAN address from the local side of the struct is
                // kept, the STUN state becomes 1, and the environment is reported as 1 if SIP is
                // registered, else -1. Error codes not listed in the branches below change no
                // state.
                case ComManager.VccMessageType.VCC_NOTIFY_INIT_STUN_COMPLETE:
                    if (vccSessionInfo_t.errorCode == 0)
                    {
                        // The WAN address is stored only on success; the failure branches leave
                        // the previous value.
                        ComManager.WanIpAddressFromSip = vccSessionInfo_t.local.ipAddr;
                        if (m_loadGUI) GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, true, FILENAME, 2413);
                        GUIDataManager.STUNState = 1;

                        if (GUIDataManager.SIPState == 1)
                        {
                            if (m_retryTsunagaruTimer != null)
                                MainHDVC.StopRetryTsunagaru();

                            if (SetNetworkEnvironmentEvent != null)
                            {
                                SetNetworkEnvironmentEvent(1);
                            }
                        }
                        else
                        {
                            if (MainHDVC.SetNetworkEnvironmentEvent != null)
                            {
                                MainHDVC.SetNetworkEnvironmentEvent(-1);
                            }
                        }
                    }
                    else if (35124 == vccSessionInfo_t.errorCode || 93001 == vccSessionInfo_t.errorCode) //add by for STUN fail 20140527
                    {
                        if (m_loadGUI) GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, false, FILENAME, 2445);
                        GUIDataManager.STUNState = -1;

                        if (m_retryTsunagaruTimer != null)
                            MainHDVC.StopRetryTsunagaru();

                        RetryTsunagarutEvent();
                        if (1 == GUIDataManager.SIPState)
                        {
                            if (MainHDVC.SetNetworkEnvironmentEvent != null)
                            {
                                MainHDVC.SetNetworkEnvironmentEvent(-2);
                            }
                        }
                        else
                        {
                            if (MainHDVC.SetNetworkEnvironmentEvent != null)
                            {
                                MainHDVC.SetNetworkEnvironmentEvent(-1);
                            }
                        }
                    }
                    else if (33303 == vccSessionInfo_t.errorCode) //add by for STUN fail 20131126
                    {
                        if (m_loadGUI) GUIDataManager.UpdateReadyCondition(ReadyCondition.rcStun, false, FILENAME, 2474);
                        GUIDataManager.STUNState = -1;

                        if (m_retryTsunagaruTimer != null)
                            MainHDVC.StopRetryTsunagaru();

                        RetryTsunagarutEvent();
                        if (1 == GUIDataManager.SIPState)
                        {
                            if (MainHDVC.SetNetworkEnvironmentEvent != null)
                            {
                                MainHDVC.SetNetworkEnvironmentEvent(-2);
                            }
                        }
                        else
                        {
                            if (MainHDVC.SetNetworkEnvironmentEvent != null)
                            {
                                MainHDVC.SetNetworkEnvironmentEvent(-1);
                            }
                        }
                        MainHDVC.m_isStunErr = true;
                        if (MainHDVC.ShowSTUNMessageEvent != null)
                        {
                            MainHDVC.ShowSTUNMessageEvent(-1);
                        }
                    }
                    break;

                // SIP initialization result. Success marks the SIP ready condition, code 35141
                // waits 100 ms and restarts the engine on a new thread, and any other code sets an
                // error message and m_isInitSipErr. m_isInitSipComp is set on every path.
                case ComManager.VccMessageType.VCC_NOTIFY_INIT_SIP_COMPLETE:
                    if (vccSessionInfo_t.errorCode == 0)
                    {
                        if (MainHDVC.m_loadGUI)
                        {
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcSip, true, MainHDVC.FILENAME, 2514);
                        }
                    }
                    else if (35141 == vccSessionInfo_t.errorCode)
                    {
                        Thread.Sleep(100);
                        MainHDVC.CreateThreadReStartVCC();
                    }
                    else
                    {
                        MainHDVC.SetMessage(vccSessionInfo_t.errorCode);
                        MainHDVC.m_isInitSipErr = true;
                    }
                    MainHDVC.m_isInitSipComp = true;
                    break;
                // Unregistration always clears the registration ready condition, once the GUI is
                // loaded, and sets the SIP state to -1, whatever the error code.
                case ComManager.VccMessageType.VCC_NOTIFY_UNREGISTER_SIP_COMPLETE:
                    {
                        if (m_loadGUI) GUIDataManager.UpdateReadyCondition(ReadyCondition.rcReg, false, FILENAME, 2540);
                        GUIDataManager.SIPState = -1;
                        break;
                    }
                // Only error codes 92001 to 92003 are acted on; any other session-control error is
                // ignored.
                case ComManager.VccMessageType.VCC_NOTIFY_SESSIONCONT_ERR:
                    {
                        int errorCode = vccSessionInfo_t.errorCode;
                        bool isSessionControlError = errorCode == 92001 || errorCode == 92002 || errorCode == 92003;
                        if (isSessionControlError)
                        {
                            if (MainHDVC.m_retryTsunagaruTimer != null)
                                MainHDVC.StopRetryTsunagaru();

                            RetryTsunagarutEvent();
                            MainHDVC.SetMessage(errorCode);

                            if (m_goIdleTimer != null)
                                m_goIdleTimer.Dispose();

                            // The timer fires once after 1000 ms because its period is
                            // Timeout.Infinite. Any previous timer is disposed first so only one
                            // is pending, and the idle branch cancels it.
                            m_goIdleTimer = new System.Threading.Timer(new TimerCallback(GoIdleTimer_Tick), null, 1000, Timeout.Infinite);

                        }
                        break;
                    }
            }

            checked
            {
                // After the call-lifecycle messages (outgoing, connect complete, IDR on the main
                // stream, auto-disconnect, disconnecting, connect failed, idle and incoming), an
                // open info display is closed and ShowInfo is cleared. The sub-stream IDR and the
                // registration messages skip this.
                if (!((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_OUTGOING_CALL)) || !((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_CONNECT_COMPLETE)) || !((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_RECEIVED_IDR)) || !((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_AUTO_DISCONNECT)) || !((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_DISCONNECTING)) || !((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_CONNECT_FAILED)) || !((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_IDLE)) || !((vccMessageType != ComManager.VccMessageType.VCC_NOTIFY_INCOMING_CALL)))
                {
                    bool showInfo = GUIDataManager.ShowInfo;
                    if (showInfo)
                    {
                        GUIDataManager.ShowInfo = false;
                        MainHDVC.ShowInfoAppEvent(HDVC.Forms.Common.DisplayMode.dmClose);
                    }
                }
            }

        }
        #endregion
    }
}
