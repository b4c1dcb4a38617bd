using HDVC.Forms;

namespace HDVC.Business
{
    // Frames the main window sends to the external interface (MainHDVC.SendNotify).

    public enum NotifyCode : ushort
    {
        /// <summary>
        /// Unsolicited status frame: ready, in call, signal level, laid out like the reply to
        /// GET_STATUS.
        /// </summary>
        SIGNAL_CHANGE = MainHDVC.M4W_NOTIFY_STATUS,
    }

    // A call the dialer or the history screen could not start is reported as an error frame for
    // the OUTGOING_CALL command: (M4W_NOTIFY_ERROR, M4W_OUTGOING_CALL, 0, 0).

    public enum GUI_FORM_ID : ushort
    {
        GUI_MAIN_ID = MainHDVC.M4W_NOTIFY_ERROR,
    }

    public enum MESSAGEID : ushort
    {
        GUI_DIALER = MainHDVC.M4W_OUTGOING_CALL,
    }

    public enum MESSAGETYPE : ushort
    {
        REL_AV_STOP = 0,
    }

    public enum ReceivingMessages : ushort
    {
        rmsUserRequest = MainHDVC.M4W_NOTIFY_ERROR,
    }

    public enum ReceivingMessagesSub : ushort
    {
        rmUserRequestMakeCallSendBye = MainHDVC.M4W_OUTGOING_CALL,
    }
}
