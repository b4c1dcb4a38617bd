namespace HDVC.Business
{
    // Setting pages: name of the page to show next.
    public delegate void GoNextItemEventHandler(string nextItemName);

    // Call windows.
    public delegate void StopRingingEventHandler();
    public delegate void ShowMessageInMainGUIEventHandler();
    public delegate void CallSendCancelEventHandler();
    public delegate void CloseCallEventHandler();

    public delegate void ChangeServiceStateEventHandler();

    // History and address book screens.
    public delegate void AddHistoryItemEventHandler(string itemID);
    public delegate void SetHistoryItemEventHandler(string itemID);
    public delegate void UpdateHistoryItemEventHandler(string itemID);
    public delegate void UpdateAddressBookItemEventHandler(string itemID);
    public delegate void BackToMainHistoryEventHandler();
    public delegate void BackToMainAddressBookEventHandler(int index);
    public delegate void SortAddressBookModeEventHandler();
    public delegate void SetAddressBookItemEventHandler(string mode, string number);

    // NAT setting pages: enables or greys the other NAT page's menu row.
    public delegate void EnableCallThroughNATSettingEventHandler(bool enableMode);
    public delegate void EnableStaticNATSettingEventHandler(bool enableMode);
}
