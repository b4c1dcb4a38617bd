namespace HDVC.Business
{
    public static class SettingData
    {
        /// <summary>
        /// Settings file chosen with DataBase_SelectSettingXML.
        /// </summary>
        public enum SettingFileType
        {
            VCCORESETTING_XML = 1,
            VCCORESETTINGSUB_XML = 2,
        }
    }
}
