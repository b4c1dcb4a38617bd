namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Licence agreement step of the service extension. The user reads the terms of use and
    /// agrees to them before the extension is confirmed: the registration's agreement page, going
    /// on to the extension's items.
    /// </summary>
    public class SettingServiceExtension2 : SettingServiceRegistration2
    {
        protected override string NextItem()
        {
            return "ServiceExt3";
        }

        protected override string PreviousItem
        {
            get { return "ServiceExt1"; }
        }

        protected override string CancelQuestionID
        {
            get { return "MSG_M_CONF_CANCEL_NAT_REREGIST"; }
        }
    }
}
