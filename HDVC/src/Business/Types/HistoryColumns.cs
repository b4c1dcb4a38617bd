namespace HDVC.Business
{
    // Indexes into a call-history record (GUIDataManager.CallHistory / CallHistory2). A record
    // holds the columns of tblHistory after ID, in HistoryManager.SaveHistoryData's order:
    // 0 DateTime, 1 ComTime, 2 EquipName, 3 SiteName, 4 ConNum, 5 Address, 6 MaxRate, 7 Result,
    // 8 ComMode, 9 HistoryMsg.

    /// <summary>
    /// History record indexes used by the main window.
    /// </summary>
    public enum HistoryField
    {
        hfAddressName = 3,
        hfPhoneNumber = 4,
        hfIPAddress = 5,
        hfEquipTime = 6,
        hfState = 7,
        hfID = 9,
    }

    /// <summary>
    /// History record indexes used by the outgoing-call window.
    /// </summary>
    public enum HistoryData
    {
        D_STARTTIME = 0,
        D_ENDTIME = 1,
        D_DESC = 6,
        D_CALLTYPE = 7,
    }

    /// <summary>
    /// History record indexes used by the dialer.
    /// </summary>
    public enum HISTORY_COLUMN
    {
        ROW_CALLSTART_DATETIME = 0,
        ROW_CALL_DURATION = 1,
        ROW_PARTNER_NAME = 3,
        ROW_MY_NUMBER = 4,
        ROW_PARTNER_NUMBER = 5,
        ROW_PARTNER_TERMINAL = 6,
        ROW_CALLRESULT_FAIL_REASON = 7,
        ROW_CALL_TYPE = 8,
        ROW_CALLRESULT = 9,
    }
}
