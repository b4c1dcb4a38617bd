namespace HDVC.Business
{
    /// <summary>
    /// State of a toolbar button (GUIDataManager.ToolbarButton).
    /// </summary>
    public enum ButtonStatus
    {
        bsNormal = 0,
        bsGrayout,
        bsHide,
    }

    /// <summary>
    /// IDs of the status icons; each value is the Tag of its icon in the main window's designer
    /// and the ID of its entry in GUIDataManager.StatusButton.
    /// </summary>
    public enum StatusButtonID
    {
        MicroID = 21,
        SpeakerID = 22,
        CameraID = 23,
        LockID = 24,
        NetworkID = 25,
        DualstreamID = 26,
    }

    /// <summary>
    /// Positions of the device entries in GUIDataManager.StatusButton (the order of the Add calls
    /// in InitilizeGUIData).
    /// </summary>
    public enum StatusButtonType
    {
        Microphone = 0,
        Speaker = 1,
        Video = 2,
    }

    /// <summary>
    /// Microphone, speaker and camera state. dsOff is also the index of the mute image of the
    /// status icon.
    /// </summary>
    public enum DeviceStatus
    {
        dsOff = 0,
        dsOn,
    }

    /// <summary>
    /// Encryption state; the value is the index of the lock icon's image (off, on).
    /// </summary>
    public enum CryptoStatus
    {
        lsOff = 0,
        lsOn,
    }

    /// <summary>
    /// Network signal level. nsLevel0 hides the icon; levels 1 to 4 are the indexes 0 to 3 of the
    /// network icon's images, the same signal values the external interface reports.
    /// </summary>
    public enum NetStatus
    {
        nsLevel0 = -1,
        nsLevel1 = 0,
        nsLevel2,
        nsLevel3,
        nsLevel4,
    }

    /// <summary>
    /// Dual-stream state. Only dsXGA shows the icon, with its single image at index 0.
    /// </summary>
    public enum DualStreamStatus
    {
        dsXGA = 0,
        dsOff,
        dsOn,
    }
}
