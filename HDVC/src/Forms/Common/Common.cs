/*
 * Shared enums for error codes, window display state and main window size, plus a delegate shaped
 * like the BackgroundWorker DoWork handler.
 */
using System.ComponentModel;
using System.Windows.Forms;
using HDVC.Data;


namespace HDVC.Forms.Common
{
    /// <summary>
    /// Positive codes sit in blocks of hundreds by area (101xx, 102xx, 103xx, 104xx, 105xx).
    /// </summary>
    public enum ErrorCodes
    {
        FAULT_NOERROR = -1,
        FAULT_UNKNOWN = 0,
        FAULT_START = 1,

        FAULT_GUI = 10100,
        FAULT_XML = 10101,
        FAULT_GET_DATA = 10200,
        FAULT_SET_DATA = 10201,
        FAULT_ADDRESSBOOK_FILE = 10202,
        FAULT_ACCESS_ADDRESSBOOK_FILE = 10203,

        FAULT_OPEN_VIDEO_DEVICE = 10301,
        FAULT_RESZIE_SELF_VIEW_WINDOW = 10302,
        FAULT_MUTE_DEVICE = 10303,
        FAULT_UNMUTE_DEVICE = 10304,
        FAULT_GET_DEVICE = 10305,
        FAULT_SET_DEVICE_VOLUME = 10306,
        FAULT_SWITCH_VIDEO_SOURCE = 10308,     
        
        FAULT_NET = 10400,
        FAULT_URI = 10401,

        FAULT_CONN_FAILED = 10501,
        FAULT_UNKNOW_RES = 10502,
        FAULT_NO_NETWORK = 10503,
        FAULT_NETWORK_UNRES = 10504,

        /// <summary>
        /// Same value -1 as FAULT_NOERROR, so a stored -1 matches both names and ToString may print
        /// either.
        /// </summary>
        FAULT_SIPCTL_TUNAGARU_ERR_WAN_IP = -1,
        FAULT_SIPCTL_TUNAGARU_ERR_REG_NO_RES = -2,
        FAULT_SIPCTL_TUNAGARU_ERR_NO_POP_UP = -3,
        FAULT_SIPCTL_TUNAGARU_ERR_QUIT = -9999,
    };

    public enum DisplayMode
    {
        dmHide = 0,
        dmShowNormal, //显示窗体: 不是全屏.
        dmShowFull,   //显示窗体: 是全屏.
        dmClose,
        dmSpecial,
    };

    public enum MainSize
    {
        ms1280x720 = 0,
        ms800x450
    };

    /// <summary>
    /// Same parameters as DoWorkEventHandler but a separate delegate type, so instances do not
    /// convert between the two.
    /// </summary>
    public delegate void DoWorkBackgroundEventHandler(object sender, DoWorkEventArgs e);
}
