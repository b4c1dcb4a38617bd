using HDVC.Forms.Common;

namespace HDVC.Business
{
    /// <summary>
    /// Result codes: ClErrNone is the success return of the DataBase.dll calls; the GUI_ codes are
    /// the ErrorManager codes shown for a failed settings read, settings write or engine request.
    /// </summary>
    public enum ErrorCode
    {
        ClErrNone = 0,
        GUI_INVALID_CONFIG_FILE = ErrorCodes.FAULT_GET_DATA,
        GUI_DB_GENERAL_ERROR = ErrorCodes.FAULT_SET_DATA,
        GUI_COM_MESSAGE_ERROR = ErrorCodes.FAULT_NET,
    }

    // ErrorManager codes passed on as int.

    public static class ErrorID
    {
        /// <summary>
        /// The date or hour format setting could not be read.
        /// </summary>
        public const int cdDateTimeWrong = (int)ErrorCodes.FAULT_GET_DATA;
    }

    public static class MessageCodeMap
    {
        public const int ERR_CODE_10200 = (int)ErrorCodes.FAULT_GET_DATA;
        public const int ERR_CODE_10201 = (int)ErrorCodes.FAULT_SET_DATA;
    }

    public static class ERROR_CODE
    {
        public const int ERROR_CODE_10200 = (int)ErrorCodes.FAULT_GET_DATA;
    }
}
