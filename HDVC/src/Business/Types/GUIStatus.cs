namespace HDVC.Business
{
    /// <summary>
    /// Screen state of the main window (GUIDataManager.MainGUIStatus). gsNone is 0, the value of an
    /// unset field.
    /// </summary>
    public enum GUIStatus
    {
        gsNone = 0,
        gsInitialize,
        gsDialer,
        gsHistory,
        gsDetailHistory,
        gsAddressBook,
        gsDetailAddressBook,
        gsSetDisplay,
        gsSetOperate,
        gsOutCall,
        gsAutoInCall,
        gsManInCal,
        gsCommunicate,
        gsShareDoc,
        gsDisCall,
        gsClosing,
    }

    /// <summary>
    /// Layout of the video windows during a call: hidden, one stream alone, or two streams in the
    /// normal (large + small) or same-size arrangement.
    /// </summary>
    public enum LayoutType
    {
        lsHide = 0,
        lsOnlySelf,
        lsOnlyMain,
        lsOnlySub,
        lsNormalMainSelf,
        lsNormalSubSelf,
        lsNormalSubMain,
        lsSameMainSelf,
        lsSameSubSelf,
        lsSameSubMain,
    }
}
