namespace HDVC.Configuration
{
    /// <summary>
    /// Paths of settings in VCCoreSetting.xml / VCCoreSettingSub.xml (DataBase_ReadSettingParam,
    /// DataBase_WriteSettingParam).
    /// </summary>
    public static class XPathDefine
    {
        public const string XPATH_GUI_AUTOANSWER = "//GUI/AutoAnswer";
        public const string XPATH_GUI_DUALSTREAM = "//GUI/DualStream";
        public const string XPATH_GUI_MAXBANDWIDTH = "//GUI/MaxBandWidth";
        public const string XPATH_GUI_HD720PCOM = "//GUI/HD720pCom";
        public const string XPATH_GUI_ENCRYPTION = "//GUI/Encryption";
        public const string XPATH_GUI_PRESHAREDKEY = "//GUI/PresharedKey";
        public const string XPATH_GUI_MAXPACKETSIZE = "//GUI/MaxPacketSize";
        public const string XPATH_GUI_QOS = "//GUI/QoS";

        /// <summary>
        /// Non-zero when the video device can receive 10 Mbps.
        /// </summary>
        public const string XPATH_DEV_VIDEO_RECEIVE10MBPS = "//Dev/Video/Receive10Mbps";
    }
}
