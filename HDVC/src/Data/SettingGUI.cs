namespace HDVC.Data
{
    /// <summary>
    /// Positions of the GUI section's keys in DataAccess.GUIKeys.
    /// </summary>
    public enum SettingGUI
    {
        Language = 0,
        DateFormat,
        HourFormat,
    }
}
