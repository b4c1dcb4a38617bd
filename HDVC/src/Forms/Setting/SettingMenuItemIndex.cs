namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Rows of the setting menu in Hybrid TP mode (SettingMenu.LoadLocalizeString, 12 rows).
    /// </summary>
    public enum SettingMenuItemIndexHybridTP
    {
        ConnectionMode = 0,
        Communication,
        Port,
        Sound,
        Camera,
        GUI,
        NoticeInfo,
        ServiceReg,
        ServiceExt,
        ServiceRelease,
        TermDisplay,
        OSSInfo,
    }

    /// <summary>
    /// Rows of the setting menu in the other modes (15 rows). StaticNAT and DynamicNAT equal
    /// SettingMenu's STATIC_NAT_SETTING_SEQ and DYNAMIC_NAT_SETTING_SEQ.
    /// </summary>
    public enum SettingMenuItemIndexIPMode
    {
        ConnectionMode = 0,
        Communication,
        Port,
        StaticNAT,
        DynamicNAT,
        SIP,
        Sound,
        Camera,
        GUI,
        NoticeInfo,
        ServiceReg,
        ServiceExt,
        ServiceRelease,
        TermDisplay,
        OSSInfo,
    }
}
