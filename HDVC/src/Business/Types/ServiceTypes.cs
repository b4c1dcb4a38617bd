namespace HDVC.Business
{
    /// <summary>
    /// Values of ServiceManager.ServiceExpired for a service in use.
    /// </summary>
    public static class Status
    {
        public const int ACTIVED = 0;
        public const int TRIAL = 1;
    }

    /// <summary>
    /// Values of ServiceManager.ServiceExpired: 0 not expired, 1 past the expiry date, 2 not
    /// confirmed by the server.
    /// </summary>
    public enum ServiceLifeState
    {
        slsNoExpiration = 0,
        slsBefExpiredTime = 1,
        slsCheckNotYet = 2,
    }

    // Indexes into DataAccess.ServiceKeys: 0 RegistrationKey, 1 TerminalID, 2 ActivationKeyNo,
    // 3 RegistrationID, 4 LicenseType, 5 MACAddress, 6 ComKeyRegister, 7 ExpiredDate.

    public enum ServiceKeyNumber
    {
        skntRegistrationKey = 0,
        skntTerminalId = 1,
        skntActivationKeyNo = 2,
        skntRegistrationId = 3,
        skntLicenceType = 4,
        skntMacAddress = 5,
    }

    public enum ServiceSettings
    {
        Key = 0,
        TerminalID = 1,
        ActivationKeyNo = 2,
        RegistrationID = 3,
        LicenseType = 4,
        MACAddress = 5,
        AuthState = 6,
    }

    public static class ServiceSetting
    {
        public const int ServiceExpire = 7;
    }

    public enum ServiceItem
    {
        siServiceExpire = 7,
    }
}
