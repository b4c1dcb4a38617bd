namespace HDVC.Forms.Setting
{
    /// <summary>
    /// First page of the service registration: the security code (captcha) image fetched by
    /// SettingMenu is shown, and the typed code signs in to the service before the activation
    /// key page. It is the extension's first page, going on to the registration's items.
    /// </summary>
    public class SettingServiceRegistration : SettingServiceExtension
    {
        public SettingServiceRegistration() : base("ServiceReg")
        {
        }
    }
}
