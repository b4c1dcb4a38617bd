namespace HDVC.Business
{
    /// <summary>
    /// Conditions that must hold before the client is ready (GUIDataManager.UpdateReadyCondition
    /// and CheckReadyCondition). rcCount stays last: it is the number of conditions.
    /// </summary>
    public enum ReadyCondition
    {
        rcNetwork = 0,
        rcNWCard,
        rcSysTime,
        rcService,
        rcNoExpire,
        rcSip,
        rcReg,
        rcStun,
        rcSTUNEnabled,
        rcSTUNServer,
        rcSIPServer,
        rcVideoPort,
        rcCount,
    }
}
