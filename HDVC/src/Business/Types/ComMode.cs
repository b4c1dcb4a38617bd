namespace HDVC.Business
{
    /// <summary>
    /// Connection mode of the application (//GUI/ConnectMode; the ComMode column of tblHistory
    /// and tblAddressBook): 0 = Tsunagaru mode, 1 = IP mode.
    /// </summary>
    public enum ComMode
    {
        cmTsunagaruMode = 0,
        cmIPMode = 1,
    }
}
