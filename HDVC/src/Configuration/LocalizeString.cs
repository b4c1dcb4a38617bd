/*
 * Gathers the lookup keys of the localized strings as compile-time constants, each value repeating
 * its name exactly so the constant and the resource key are the same text. Because const strings
 * are copied into their callers at compile time, a changed value takes effect in a caller only
 * after that caller is rebuilt.
 */
namespace HDVC.Configuration
{
    /// <summary>
    /// Keys of the localized strings (Localization/HDVC), for GUIDataManager.LocalizeManager.GetString.
    /// </summary>
    public static class LocalizeString
    {
        /// <summary>
        /// The key text must match an entry of the resource table; nothing here checks that such an
        /// entry exists.
        /// </summary>
        public const string BTN_COM_SAVE = "BTN_COM_SAVE";
        public const string BTN_M_BACK = "BTN_M_BACK";
        public const string BTN_M_INITIALIZE = "BTN_M_INITIALIZE";
        public const string LBL_10_6_MAX_RATE = "LBL_10_6_MAX_RATE";
        public const string LBL_11_5_SIP_ENCRYPTION_KEY = "LBL_11_5_SIP_ENCRYPTION_KEY";
        public const string LBL_AUTO_ANSWER = "LBL_AUTO_ANSWER";
        public const string LBL_COM_CRYPT_STAT = "LBL_COM_CRYPT_STAT";
        public const string LBL_COM_OFF = "LBL_COM_OFF";
        public const string LBL_COM_ON = "LBL_COM_ON";
        public const string LBL_DUAL_STREAM = "LBL_DUAL_STREAM";
        public const string LBL_M_720P_COMMUNICATION = "LBL_M_720P_COMMUNICATION";
        public const string LBL_M_DUAL_STREAM_NOTICE = "LBL_M_DUAL_STREAM_NOTICE";
        public const string LBL_M_PACKET_SIZE = "LBL_M_PACKET_SIZE";
        public const string LBL_M_QOS = "LBL_M_QOS";
        public const string MSG_M_INITIALIZE_COMMUNICATION = "MSG_M_INITIALIZE_COMMUNICATION";
        public const string MSG_M_NOT_USE_CHAR_ENCKEY = "MSG_M_NOT_USE_CHAR_ENCKEY";
        public const string MSG_popup_ENCRYPTION_KEY_RE_INPUT = "MSG_popup_ENCRYPTION_KEY_RE_INPUT";
        public const string MSG_popup_SAVE_SUCCESS = "MSG_popup_SAVE_SUCCESS";
    }
}
