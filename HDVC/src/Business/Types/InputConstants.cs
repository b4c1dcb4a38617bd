namespace HDVC.Business
{
    /// <summary>
    /// defaultButton values of GUIHelper.ShowMessageBox.
    /// </summary>
    public static class MSGBOX_DEFAULT
    {
        public const int FIRSTBUTTON = 0;
        public const int SECONDBUTTON = 1;
    }

    /// <summary>
    /// KeyChar values of control keys.
    /// </summary>
    public enum KeyValue
    {
        KEY_CTRL_V = 0x16,
    }
}
