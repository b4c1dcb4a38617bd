/*
 * Keeps the application's provisioning and licence state in static fields and keeps it in line
 * with the settings database and a provisioning server reached through a Tsunagaru client.
 * InitilizeTsunagaruNet builds the client, chooses its server and language, and then calls
 * UpdateServiceState; SetLanguage and UpdateServiceState both use m_hdvcTsunagaru without a null
 * check, so they depend on that setup. UpdateServiceState decrypts the Service settings and
 * queries the server when a registration key is stored. If the request fails, it falls back to the
 * saved expiry date, writes the server's expiry back, and raises ChangeServiceStateEvent when the
 * registration flag changes. The other members are accessors over the same fields and wrappers
 * around DataAccess that log errors and then rethrow them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Data;
using TsunagaruNET;
using System.Runtime.InteropServices;
using System.Net;
using HDVC.Data;
using HDVC.Forms.Common;
using NETWORKLIST;
using System.Threading;
using System.Xml;
using System.Globalization;
using System.Net.NetworkInformation;

namespace HDVC.Business
{
    /// <summary>
    /// サービス管理クラス
    /// </summary>
    public static class ServiceManager 
    {
        // *** HD visual Comm ver.1.6 only for HDVC *** start -->
        /// <summary>
        /// サービス状態変更イベント
        /// </summary>
        public static event ChangeServiceStateEventHandler ChangeServiceStateEvent;
        // *** HD visual Comm ver.1.6 only for HDVC *** <-- end

        #region フィールド

        private static TsunagaruNET.Tsunagaru m_hdvcTsunagaru = null;

        /// <summary>
        /// Filled from the decrypted Service settings in UpdateServiceState; StateService also
        /// overwrites the terminal ID when the server state carries a terminal number.
        /// </summary>
        private static string m_terminalID = String.Empty;
        private static string m_activationKeyNo = String.Empty;
        private static string m_registrationID = String.Empty;
        private static string m_MACAddress = String.Empty;
        private static ServiceType m_classification = ServiceType.Unknown;
        /// <summary>
        /// Default expiry until UpdateServiceState or the ExpiredDate setter replaces it, evaluated
        /// once when the type is initialised: today's month and day in the year twelve ahead, or
        /// sixteen ahead when twelve ahead is a multiple of 100; for a current year ending in 88
        /// the +12 year ends in 00, so +16 is taken.
        /// </summary>
        private static DateTime m_ExpiredDate = new DateTime((DateTime.Now.Year + 12) % 100 != 0 ? DateTime.Now.Year + 12 : DateTime.Now.Year + 16, System.DateTime.Now.Month, System.DateTime.Now.Day);

        private static ServiceState m_serviceState;
        private static bool m_serviceRegister = false;
        private static string m_sipDomain = String.Empty;
        private static string m_registrationKey = String.Empty;
        private static string m_noticeInfo = String.Empty;
        /// <summary>
        /// Expiry code exposed through ServiceExpired. UpdateServiceState sets 0 when the server
        /// reports the service enabled or the saved date is still current. It sets 1 when the
        /// server reports it disabled, when the saved date has passed, or on the
        /// simple-registration path. It sets 2 when an unregistered install hits a settings
        /// failure, or when the server answers 404 with the page-not-found description.
        /// </summary>
        private static int m_serviceExpired = 0;
        /// <summary>
        /// 0 or 1 when set from StateService (PayingFlag false or true); otherwise the integer
        /// stored under ServiceKeys[4], or 1 on the simple-registration path; UpdateServiceState
        /// treats 0 specially when handling the three-month flag.
        /// </summary>
        private static int m_licenseType = 0;
        /// <summary>
        /// Starts at -1 and is only read and written through NATTravelTest within this class.
        /// </summary>
        private static int m_NATTravelTest = -1;

        /// <summary>
        /// Set by UpdateServiceState from InfoManager.CheckMacAddress, together with the rcNWCard
        /// ready condition.
        /// </summary>
        private static bool m_validMACAddress = false;
        /// <summary>
        /// Loading settings only ever sets this to true (stored value "1" under ServiceKeys[6]);
        /// clearing it is left to the HasAlreadyRegisterComKey setter.
        /// </summary>
        private static bool m_commercialKeyRegistered = false;  //*** HD visual Comm ver.1.6 only for HDVC ***

        private static bool m_connectStagingServer = false;
        /// <summary>
        /// True after any server answer, including the 404 not-found case; false when the request
        /// fails otherwise or when no registration key is stored.
        /// </summary>
        private static bool m_ServerOnline = false;

        /// <summary>
        /// Last record returned by GetProvisioningSetting; null until a registration key has been
        /// queried.
        /// </summary>
        private static ProvisioningSetting m_provisionSetting = null;   //*** HD visual Comm ver.1.6 only for HDVC ***

        private static bool m_HasNewVersion = false;
        private static readonly string Key2 = "Lorvolin";
        private static string fileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Lorvolin\\HD Visual Communication\\license.dat";

        /// <summary>
        /// True only when UpdateServiceState found no registration key but a non-empty //KeyValue
        /// parameter, which SimpleRegist writes.
        /// </summary>
        private static bool m_simpleRegister = false;
        private static bool m_isSuccessSimpleRegister = false;

        /// <summary>
        /// Source name passed with each UpdateReadyCondition call.
        /// </summary>
        private static string FILENAME = "ServiceManager";
        #endregion

        #region 外部関数

        /// <summary>
        /// Native logging entry point; the whole message, with any exception text concatenated in,
        /// is passed as the single argument.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DataBaseLog_Printf(string format);

        #endregion

        #region 初期化

        /// <summary>
        /// TsunagaruNet初期化
        /// </summary>
        public static void InitilizeTsunagaruNet()
        {
            try
            {
                m_hdvcTsunagaru = new Tsunagaru();
                // The same timeout value is applied again before each provisioning request in
                // UpdateServiceState.
                m_hdvcTsunagaru.Timeout = 5000;

                // The marker file name is relative, so it resolves against the process's current
                // directory; its presence selects the staging server and sets the flag exposed by
                // IsConnectStagingServer.
                if (!File.Exists("HDComMobile_TestMode.Prop"))
                {
                    m_hdvcTsunagaru.Server = "www2.provisioning.example";
                }
                else
                {
                    m_hdvcTsunagaru.Server = "stg2.provisioning.example";
                    m_connectStagingServer = true;
                }

                // Order matters: the language is set on the client before UpdateServiceState
                // issues the first provisioning request, and both use the client created above.
                SetLanguage();
                UpdateServiceState();
            }
            catch (Exception ex)
            {
                // Any failure here, including one escaping UpdateServiceState, is logged with a
                // Namespace/Class/Method prefix and not rethrown, so callers receive no exception
                // even if only part of the setup ran.
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
            }
        }

        /// <summary>
        /// TsunagaruNetサーバに接続しているかを取得・セットする
        /// </summary>
        public static bool IsConnectStagingServer
        {
            get
            {
                return m_connectStagingServer;
            }
            set
            {
                m_connectStagingServer = value;
            }
        }

        // *** HD visual Comm ver.1.6 only for HDVC *** start -->
        /// <summary>
        /// 契約キー登録済みかを取得・セットする
        /// </summary>
        public static bool HasAlreadyRegisterComKey
        {
            get
            {
                return m_commercialKeyRegistered;
            }
            set
            {
                m_commercialKeyRegistered = value;
            }
        }
        // *** HD visual Comm ver.1.6 only for HDVC *** <-- end

        /// <summary>
        /// MACアドレスが有効かを取得・セットする
        /// </summary>
        public static bool ValidMACAddress
        {
            get {
                return m_validMACAddress;
            }
            set{
                m_validMACAddress = value;
            }
        }

        /// <summary>
        /// お知らせ情報を取得・セットする
        /// </summary>
        public static string NoticeInfo
        {
            get
            {
                return m_noticeInfo;
            }
            set
            {
                m_noticeInfo = value;
            }
        }

        /// <summary>
        /// ライセンスタイプを取得する
        /// </summary>
        public static string LiceseType
        {
            get
            {
                // Returns the integer licence type as decimal text, for example "0" or "1".
                return m_licenseType.ToString();
            }
        }

        /// <summary>
        /// プロビジョニング設定の取得・セットをする
        /// </summary>
        public static ProvisioningSetting ProvisionSetting
        {
            get
            {
                return m_provisionSetting;
            }
            set
            {
                m_provisionSetting = value;
            }
        }
        // *** HD visual Comm ver.1.6 only for HDVC *** <-- end

        /// <summary>
        /// サービス期限を取得する
        /// </summary>
        public static int ServiceExpired
        {
            get
            {
                return m_serviceExpired;
            }
        }

        /// <summary>
        ///サーバーの接続状態を取得する
        /// </summary>
        public static bool ServerOnline
        {
            get
            {
                return m_ServerOnline;
            }
        }

        /// <summary>
        /// サービス加入済みかを取得・セットする
        /// </summary>
        public static bool ServiceRegister
        {
            get
            {
                return m_serviceRegister;
            }
            set
            {
                m_serviceRegister = value;
                // Raises the event on every assignment, even when the value is unchanged;
                // UpdateServiceState raises it only when the flag actually changes.
                if (ChangeServiceStateEvent != null)
                {
                    ChangeServiceStateEvent();
                }
            }
        }

        /// <summary>
        /// 登録キーを取得・セットする
        /// </summary>
        public static string RegistrationKey
        {
            get
            {
                return m_registrationKey;
            }
            set
            {
                m_registrationKey = value;
            }
        }

        public static int NATTravelTest
        {
            get
            {
                return m_NATTravelTest;
            }
            set
            {
                m_NATTravelTest = value;
            }
        }

        /// <summary>
        /// 簡易設定か未加入で使用しているか否か取得する
        /// true:簡易設定で使用 false:未加入で使用
        /// </summary>
        public static bool SimpleRegister
        {
            get
            {
                return m_simpleRegister;
            }
        }

        /// <summary>
        /// サービス情報Xmlを更新する
        /// </summary>
        public static void UpdateServiceState()
        {
            // Step one makes sure the Expire3Months row exists; LoadSettingValue reports a missing
            // row with IndexOutOfRangeException.
            try
            {
                //Checking the field of "Expire3Month", if not found it will add automatically for backward compatability
                DataAccess.LoadSettingValue("Service", "Expire3Months", LoadSettingMode.lsmNormal);
            }
            catch (IndexOutOfRangeException)
            {
                // First-run path: add the row with encrypted "0", then rewrite the values under
                // ServiceKeys 1, 4, 5, 6 and 7 after passing each through EncryptData. An
                // exception thrown inside this handler is not caught by the catch clause below it
                // and leaves the method.
                DataAccess.AddSettingValue("Service", "Expire3Months", GUIHelper.EncryptData("0"));
                List<SettingItem> itemList = new List<SettingItem>();

                DataTable table = LoadServiceSettings(LoadSettingMode.lsmNormal);
                // Only the five listed keys are rewritten; rows under other keys, including
                // ServiceKeys[0], stay as stored.
                foreach (DataRow row in table.Rows)
                {
                    if (row[0].ToString() == DataAccess.ServiceKeys[1])
                    {
                        itemList.Add(new SettingItem(DataAccess.ServiceKeys[1], GUIHelper.EncryptData(row[1].ToString())));
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[4])
                    {
                        itemList.Add(new SettingItem(DataAccess.ServiceKeys[4], GUIHelper.EncryptData(row[1].ToString())));
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[5])
                    {
                        itemList.Add(new SettingItem(DataAccess.ServiceKeys[5], GUIHelper.EncryptData(row[1].ToString())));
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[6])
                    {
                        itemList.Add(new SettingItem(DataAccess.ServiceKeys[6], GUIHelper.EncryptData(row[1].ToString())));
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[7])
                    {
                        itemList.Add(new SettingItem(DataAccess.ServiceKeys[7], GUIHelper.EncryptData(row[1].ToString())));
                    }
                }
                // The rewritten values go out in a single SaveServiceSettings call after the loop.
                SaveServiceSettings(itemList);
            }
            catch (Exception ex)
            {
                //*** HD visual Comm *** start -->
                DataBaseLog_Printf("[GUI] Data Base Access Error." + ex);
                //*** HD visual Comm *** <-- end

                if (!m_serviceRegister)
                {
                    // Any other failure reading the settings ends the update early: an
                    // unregistered install gets expiry code 2, and the client is given a MAC
                    // address if it has none.
                    m_serviceExpired = 2;
                }
                if (m_hdvcTsunagaru.MacAddress == String.Empty || m_hdvcTsunagaru.MacAddress == null)
                {
                    m_hdvcTsunagaru.MacAddress = InfoManager.GetMACAddress("");
                }
                return;
            }

            // Step two decrypts the service settings into fields and derives the registration,
            // expiry and server state from them.
            try
            {
                //*** HD visual Comm ver.1.6 only for HDVC *** start -->
                bool preRegisterState = m_serviceRegister;

                // Cleared first so that a missing ServiceKeys[0] row leads to the unregistered
                // branch below instead of reusing a key from an earlier call.
                m_registrationKey = "";
                string savedTermExpire = "";
                int savedExpireEx3Months = 0;
                // Each row holds the key name in column 0 and the encrypted value in column 1;
                // every value is decrypted before use.
                DataTable table = LoadServiceSettings(LoadSettingMode.lsmNormal);
                foreach (DataRow row in table.Rows)
                {
                    if (row[0].ToString() == DataAccess.ServiceKeys[0])
                    {
                        m_registrationKey = GUIHelper.DecryptData(row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[1])
                    {
                        m_terminalID = GUIHelper.DecryptData(row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[2])
                    {
                        m_activationKeyNo = GUIHelper.DecryptData(row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[3])
                    {
                        m_registrationID = GUIHelper.DecryptData(row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[4])
                    {
                        // An empty licence value leaves m_licenseType as it was; a non-numeric one
                        // makes Int32.Parse throw into the outer catch.
                        if (GUIHelper.DecryptData(row[1].ToString()) != "")
                        {
                            m_licenseType = Int32.Parse(GUIHelper.DecryptData(row[1].ToString()));
                        }
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[5])
                    {
                        m_MACAddress = GUIHelper.DecryptData(row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[6])
                    {
                        
                        // Only "1" changes the flag, and only to true; any other value leaves the
                        // previous state in place.
                        if (GUIHelper.DecryptData(row[1].ToString()) == "1")
                        {
                            
                            m_commercialKeyRegistered = true;
                        }
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[7])
                    {
                        savedTermExpire = GUIHelper.DecryptData(row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.ServiceKeys[8])
                    {
                        // Parsed without an empty check, so an empty or non-numeric value throws
                        // into the outer catch.
                        savedExpireEx3Months = Int32.Parse(GUIHelper.DecryptData(row[1].ToString()));
                    }
                    //*** HD visual Comm ver.1.6 only for HDVC *** <-- end
                }
                // With no stored MAC address, the value from InfoManager.GetMACAddress is used; it
                // is not saved back here.
                if (m_MACAddress == "")
                {
                    m_MACAddress = InfoManager.GetMACAddress("");
                }

                // The client's MAC address is only filled in when it is empty, so an address set
                // earlier is kept.
                if (m_hdvcTsunagaru.MacAddress == String.Empty || m_hdvcTsunagaru.MacAddress == null)
                {
                    m_hdvcTsunagaru.MacAddress = m_MACAddress;
                }

                // Skipped while GUIDataManager.IsTempFileExist is true, which leaves
                // m_validMACAddress and the rcNWCard condition untouched.
                if (!GUIDataManager.IsTempFileExist)
                {
                    if (InfoManager.CheckMacAddress(m_MACAddress))
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNWCard, true, FILENAME, 439);
                        m_validMACAddress = true;
                    }
                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNWCard, false, FILENAME, 444);
                        m_validMACAddress = false;
                    }
                }

                // A stored registration key means full registration, so the provisioning server is
                // asked for the current service state.
                if (m_registrationKey != "")
                {
                    m_serviceRegister = true;
                    m_simpleRegister = false;
                    try
                    {
                        m_hdvcTsunagaru.Timeout = 5000;

                        //*** HD visual Comm *** start -->
                        DataBaseLog_Printf("[GUI] Start Get ProvisioningSetting Data");
                        //*** HD visual Comm *** <-- end

                        ProvisionSetting = m_hdvcTsunagaru.GetProvisioningSetting(m_registrationKey);                       //*** HD visual Comm ver.1.6 only for HDVC ***

                        // An empty RawData changes nothing further, so the expiry code and
                        // ServerOnline keep their previous values.
                        if (m_provisionSetting.RawData != "")   //*** HD visual Comm ver.1.6 only for HDVC ***
                        {
                            //*** HD visual Comm *** start -->
                            DataBaseLog_Printf("[GUI] Get ProvisioningSetting Data Success");
                            //*** HD visual Comm *** <-- end

                            #region プロビジョニング情報を解析

                            List<SettingItem> itemList = new List<SettingItem>();   //*** HD visual Comm ver.1.6 only for HDVC ***
                            // Both branches parse SERVICE_EXPIRE from the raw XML as yyyyMMdd and
                            // queue it under ServiceKeys[7], the value the offline path below
                            // reads back as savedTermExpire; the branches differ only in the
                            // expiry code and the three-month flag.
                            if (m_provisionSetting.ServiceEnable.ToString() == "Y")
                            {
                                m_serviceExpired = 0;
                                m_ExpiredDate = DateTime.ParseExact(GetExpiredDate(m_provisionSetting.RawData), "yyyyMMdd", CultureInfo.InvariantCulture);
                                itemList.Add(new SettingItem(DataAccess.ServiceKeys[7], GUIHelper.EncryptData(m_ExpiredDate.ToString("yyyyMMdd"))));     //*** HD visual Comm ver.1.6 only for HDVC ***
                                // The notice text is the expiry message followed directly by the
                                // server message, with no separator.
                                m_noticeInfo = m_provisionSetting.ExpireMessage.Message + m_provisionSetting.ServerInfo.Message;
                                m_sipDomain = m_provisionSetting.SipSvcdDmain;
                                m_ServerOnline = true;
                            }
                            else
                            {
                                m_ExpiredDate = DateTime.ParseExact(GetExpiredDate(m_provisionSetting.RawData), "yyyyMMdd", CultureInfo.InvariantCulture);
                                itemList.Add(new SettingItem(DataAccess.ServiceKeys[7], GUIHelper.EncryptData(m_ExpiredDate.ToString("yyyyMMdd"))));   //*** HD visual Comm ver.1.6 only for HDVC ***
                                m_noticeInfo = m_provisionSetting.ExpireMessage.Message + m_provisionSetting.ServerInfo.Message;
                                m_sipDomain = m_provisionSetting.SipSvcdDmain;
                                m_serviceExpired = 1;
                                m_ServerOnline = true;

                                // Shows message String3503 for term trial when Date and Time are reset
                                if (m_licenseType == 0)
                                {
                                    // For licence type 0, Expire3Months is set to "1" straight
                                    // away by name instead of through itemList, so it is saved
                                    // even if the batch below fails.
                                    DataAccess.SaveSettingValue("Service", "Expire3Months", GUIHelper.EncryptData("1"));
                                }
                            }

                            // A failure to save shows error 10201 but keeps the state already
                            // taken from the server.
                            try
                            {
                                //*** HD visual Comm ver.1.6 only for HDVC *** start -->
                                ServiceManager.SaveServiceSettings(itemList);
                                //*** HD visual Comm ver.1.6 only for HDVC *** <-- end
                            }
                            catch
                            {
                                ErrorManager.ShowError(10201);
                            }

                            #endregion
                        }
                        else
                        {
                            //*** HD visual Comm *** start -->
                            DataBaseLog_Printf("[GUI] ProvisioningSetting Data is null");
                            //*** HD visual Comm *** <-- end
                        }
                    }
                    catch (Exception ex)
                    {
                        //*** HD visual Comm *** start -->
                        DataBaseLog_Printf("[GUI] !! Get ProvisioningSetting Data fail");
                        //*** HD visual Comm *** <-- end

                        string strStatusDescription = String.Empty;
                        // Only an HTTP protocol error with an HttpWebResponse yields a status
                        // description; for every other exception it stays empty.
                        WebException wEx = ex as WebException;
                        if (wEx != null)
                        {
                            if (wEx.Status == WebExceptionStatus.ProtocolError)
                            {
                                HttpWebResponse response = wEx.Response as HttpWebResponse;
                                if (response != null)
                                {
                                    strStatusDescription = response.StatusDescription;
                                }
                            }
                        }
                        else
                        {
                            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                        }

                        // The 404 test looks at the exception's message text. A 404 whose
                        // description contains "Request page Not found" sets code 2 and counts the
                        // server as online. A 404 with any other description changes neither
                        // value.
                        if (ex.Message.ToString().IndexOf("404") != -1)
                        {
                            if (strStatusDescription.IndexOf("Request page Not found") != -1)
                            {
                                m_serviceExpired = 2;
                                m_ServerOnline = true;
                            }
                        }
                        else
                        {
                            // Any non-404 failure, including a null record or a missing
                            // SERVICE_EXPIRE element, is treated as offline, and the saved expiry
                            // date decides the code; an empty or malformed saved date makes
                            // ParseExact throw into the outer catch.
                            m_ServerOnline = false;

                            m_ExpiredDate = DateTime.ParseExact(savedTermExpire, "yyyyMMdd", CultureInfo.InvariantCulture);
                            // The saved date parses to midnight of its day, so Days reaches -1
                            // only when the following day begins: at noon on the expiry day Days
                            // is -0.5 and the code stays 0, and at noon the day after it is -1.5
                            // and the code becomes 1.
                            double Days = (m_ExpiredDate - DateTime.Now).TotalDays;
                            if (Days <= -1)  // サービス加入期限が切れている場合
                            {
                                m_serviceExpired = 1;

                                // Shows message String3503 for term trial when Date and Time are reset
                                if (m_licenseType == 0)
                                {
                                    DataAccess.SaveSettingValue("Service", "Expire3Months", GUIHelper.EncryptData("1"));
                                }
                            }
                            else
                            {
                                m_serviceExpired = 0;
                                // A licence-type 0 install whose saved three-month flag is 1 is
                                // still reported with code 1 while the date has not passed, for
                                // example after the clock is set back before the saved date.
                                if (m_licenseType == 0 //Licensetype=T
                                    && savedExpireEx3Months==1)
                                {
                                    m_serviceExpired = 1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //*** HD visual Comm *** start -->
                    DataBaseLog_Printf("[GUI] Getting Registration Key fault.");
                    //*** HD visual Comm *** <-- end
                    m_serviceRegister = false;
                    // Without a registration key the server is not contacted; the //KeyValue
                    // parameter written by SimpleRegist decides whether simple registration
                    // applies.
                    m_ServerOnline = false;
                    StringBuilder key = new StringBuilder(256);
                    int ret = DeviceManager.DataBase_ReadSettingParam("//KeyValue", key, 256);
                    // A read error or an empty value leaves the install unregistered and offline.
                    if (ret == (int)ErrorCode.ClErrNone && "" != key.ToString())
                    {
                        // Simple registration is reported as registered, with expiry code 1 and
                        // licence type 1, and the MAC address is read again from InfoManager
                        // instead of using the stored one.
                        m_serviceRegister = true;
                        m_serviceExpired = 1;
                        m_licenseType = 1;
                        m_MACAddress = InfoManager.GetMACAddress("");
                        // Only a valid address updates the flag and the ready condition; an
                        // invalid one leaves them as set earlier in this call.
                        if (InfoManager.CheckMacAddress(m_MACAddress))
                        {
                            m_validMACAddress = true;
                            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNWCard, true, FILENAME, 628);
                        }
                        m_simpleRegister = true;
                    }
                }
                // The event fires only when the registration flag differs from its value on entry
                // and no temp file exists.
                if (!GUIDataManager.IsTempFileExist)
                {
                    if (preRegisterState != m_serviceRegister && ChangeServiceStateEvent != null)
                    {
                        ChangeServiceStateEvent();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged, an unregistered install gets code 2, and the client
                // receives a MAC address if it has none; fields already assigned before the
                // failure keep their new values.
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);

                if (!m_serviceRegister)
                {
                    m_serviceExpired = 2;
                }
                if (m_hdvcTsunagaru.MacAddress == String.Empty || m_hdvcTsunagaru.MacAddress == null)
                {
                    m_hdvcTsunagaru.MacAddress = InfoManager.GetMACAddress("");
                }
            }
        }
        
        //*** HD visual Comm ver.1.6 only for HDVC *** start -->
        /// <summary>
        /// プロビジョニング情報より、サービス期限を取得する
        /// </summary>
        /// <param name="rawData">プロビジョニング情報の中のRAWデータ</param>
        /// <returns>取得した期限</returns>
        private static string GetExpiredDate(string rawData)
        {
            // With the resolver set to null, LoadXml does not fetch external DTDs or entities
            // referenced by the server data.
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.LoadXml(rawData);
            // A missing SERVICE_EXPIRE element makes SelectSingleNode return null and the
            // InnerText access throw; UpdateServiceState then treats that like a failed request.
            XmlNode node = xDoc.SelectSingleNode(@"/ProvisioningSetting/SERVICE_EXPIRE");
            return node.InnerText;
        }
        //*** HD visual Comm ver.1.6 only for HDVC *** <-- end
        #endregion

        #region TsunagaruNetを取得・セットする

        /// <summary>
        /// TsunagaruNetを取得・セットする
        /// </summary>
        public static TsunagaruNET.Tsunagaru TsunagaruNet
        {
            get
            {
                return m_hdvcTsunagaru;
            }
            set
            {
                // Replacing the client here bypasses the server, timeout and language setup that
                // InitilizeTsunagaruNet applies.
                m_hdvcTsunagaru = value;
            }
        }

        #endregion
        
        #region ドメインを取得する

        /// <summary>
        /// ドメインを取得する
        /// </summary>
        public static string SIPDomain
        {
            get
            {
                return m_sipDomain;
            }
        }
        #endregion

        #region 端末IDを取得・セットする

        /// <summary>
        /// 端末IDを取得・セットする
        /// </summary>
        public static string TerminalID
        {
            get
            {
                return m_terminalID;
            }
            set
            {
                if (m_terminalID != value)
                {
                    m_terminalID = value;
                }
            }
        }

        #endregion

        #region 言語を設定する

        /// <summary>
        /// 言語を設定する
        /// </summary>
        public static void SetLanguage()
        {
            try
            {
                // String.Compare with two arguments is case-sensitive, so only exactly "ja-JP" and
                // "zh-CN" select Japanese and Simplified Chinese; every other culture, null
                // included, gets English.
                if( String.Compare(SettingManager.CurrentCulture, "ja-JP") == 0 )
                {
                    m_hdvcTsunagaru.Lang = LANG.JPN;
                }
                else if ( String.Compare(SettingManager.CurrentCulture, "zh-CN") == 0)
                {
                    m_hdvcTsunagaru.Lang = LANG.CHI_SI;
                }
                else
                {
                    m_hdvcTsunagaru.Lang = LANG.ENG;
                }
            }
            catch
            {
                // Reached if m_hdvcTsunagaru is null or reading the culture throws; the client
                // then keeps its previous language.
                ErrorManager.ShowError(10200);
            }
        }

        #endregion

        #region 有効化キーNoを取得・セットする

        /// <summary>
        /// 有効化キーNoを取得・セットする
        /// </summary>
        public static string ActivationKeyNo
        {
            get
            {
                return m_activationKeyNo;
            }
            set
            {
                if (m_activationKeyNo != value)
                {
                    m_activationKeyNo = value;
                }
            }
        }

        #endregion

        #region 登録IDを取得・セットする

        /// <summary>
        /// 登録IDを取得・セットする
        /// </summary>
        public static string RegistrationID
        {
            get
            {
                return m_registrationID;
            }
            set
            {
                if (m_registrationID != value)
                {
                    m_registrationID = value;
                }
            }
        }

        #endregion

        #region MACアドレスを取得・セットする

        /// <summary>
        /// MACアドレスを取得・セットする
        /// </summary>
        public static string MACAddress
        {
            get
            {
                return m_MACAddress;
            }
            set
            {
                if (m_MACAddress != value)
                {
                    m_MACAddress = value;
                }
            }
        }

        #endregion

        #region サービス状態を取得・セットする

        /// <summary>
        /// サービス状態を取得・セットする
        /// </summary>
        public static TsunagaruNET.ServiceState StateService
        {
            get
            {
                return m_serviceState;
            }
            set
            {
                // The fields derived from the server state are refreshed only when the new value
                // compares unequal with !=.
                if (m_serviceState != value)
                {
                    m_serviceState = value;
                    // A null terminal number keeps the terminal ID that was loaded from the
                    // settings.
                    if (m_serviceState.TerminalNumber != null)
                    {
                        m_terminalID = m_serviceState.TerminalNumber;
                    }
                    m_classification = m_serviceState.ServiceType;
                    // Convert.ToInt32 turns PayingFlag false into 0 and true into 1.
                    m_licenseType = Convert.ToInt32(m_serviceState.PayingFlag);
                    // A paying state writes encrypted "0" under ServiceKeys[8], the value
                    // UpdateServiceState reads as savedExpireEx3Months, so that flag no longer
                    // forces code 1 on the offline path.
                    if (m_serviceState.PayingFlag)
                    {
                        List<SettingItem> itemList = new List<SettingItem>();
                        itemList.Add(new SettingItem(DataAccess.ServiceKeys[8], GUIHelper.EncryptData("0")));
                        SaveServiceSettings(itemList);
                    }
                }
            }
        }

        /// <summary>
        /// サービス区分を取得・セットする
        /// </summary>
        public static TsunagaruNET.ServiceType Classification
        {
            get
            {
                return m_classification;
            }
            set
            {
                if (m_classification != value)
                {
                    m_classification = value;
                }
            }
        }

        /// <summary>
        /// 加入期限日を取得・セットする
        /// </summary>
        public static DateTime ExpiredDate
        {
            get
            {
                return m_ExpiredDate;
            }
            set
            {
                m_ExpiredDate = value;
            }
        }

        #endregion

        #region サービスを簡易設定する

        /// <summary>
        /// サービスを簡易設定する
        /// </summary>
        /// <param name="key1">(キー1文字列)</param>
        /// <returns>サービス簡易設定の成功(true)/失敗(false)</returns>
        public static bool SimpleRegist(string key1)
        {
            bool isSuccess = false;

            StringBuilder setKey = new StringBuilder(256);

            try
            {
                // Writes the key to the //KeyValue parameter that UpdateServiceState reads when no
                // registration key is stored; the service state is not recalculated here.
                int ret = DeviceManager.DataBase_WriteSettingParam("//KeyValue", key1);
                // Any return code other than ClErrNone counts as failure; exceptions are logged
                // and also give false.
                if (ret == (int)ErrorCode.ClErrNone)
                {
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
            }
            m_isSuccessSimpleRegister = isSuccess;
            return isSuccess;
        }

        #endregion

        #region コネクションモードの取得
        /// <summary>
        /// Returns the Value column of the first ConnectionMode row as an integer; an empty table
        /// or a non-numeric value throws, is logged and is rethrown.
        /// </summary>
        public static int GetCurrentMode()
        {
            try
            {
                //*** HD visual Comm ver.1.6 only for HDVC *** start -->
                DataTable table = DataAccess.LoadSettingValues("ConnectionMode", LoadSettingMode.lsmNormal);
                return Int32.Parse(table.Rows[0]["Value"].ToString());
                //*** HD visual Comm ver.1.6 only for HDVC *** <-- end
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// コネクションモードを設定します
        /// </summary>
        /// <param name="mode">通信モード 0=自動判定モード, 1=VPN接続, 2= HTTP接続, 3 = HTTPS接続, 4 = TLS1.0接続, 5 = TLS1.1接続 , 6 = TLS1.2接続</param>
        /// <returns>処理結果(0:成功,-1:失敗)</returns>
        public static int SaveModeSetting(int mode)
        {
            //*** HD visual Comm ver.1.6 only for HDVC *** start -->
            try
            {
                // Stores the mode as decimal text under the key Mode and returns DataAccess's
                // result code; exceptions are logged and rethrown.
                return DataAccess.SaveSettingValue("ConnectionMode", "Mode", mode.ToString());
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                throw;
            }
            //*** HD visual Comm ver.1.6 only for HDVC *** <-- end
        }
        #endregion
        #region サービス関連の設定をロードする

        /// <summary>
        /// サービス関連の設定をロードする
        /// </summary>
        /// <param name="loadMode">設定情報の読込モード</param>
        /// <returns>読み込みの成否に応じた設定値テーブル</returns>
        public static DataTable LoadServiceSettings(LoadSettingMode loadMode)
        {
            try
            {
                // Rows carry the key name in column 0 and the value in column 1, as
                // UpdateServiceState expects; errors are logged and rethrown with throw; so the
                // original stack trace is kept.
                return DataAccess.LoadSettingValues("Service", loadMode);
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                throw;
            }
        }
        #endregion

        #region サービス関連の設定をセーブする

        /// <summary>
        /// サービス関連の設定をセーブする
        /// </summary>
        /// <param name="itemList">設定項目のリスト</param>
        /// <returns>0: 正常, -1: 異常</returns>
        public static int SaveServiceSettings(List<SettingItem> itemList)
        {
            try
            {
                // Values are saved as given, so callers encrypt them first; every caller in this
                // class passes EncryptData output.
                return DataAccess.SaveSettingValues("Service", itemList);
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                throw;
            }
        }
        #endregion

        #region サービスロード用MACアドレスアドレス取得

        /// <summary>
        /// サービスロード用MACアドレスアドレス取得
        /// </summary>
        /// <returns>文字列型MACアドレス</returns>
        public static string LoadMACAddress()
        {
            try
            {
                // Returns the stored text unchanged; unlike UpdateServiceState, no DecryptData is
                // applied here.
                return DataAccess.LoadSettingValue("Service", "MACAddress", LoadSettingMode.lsmNormal);
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                throw;
            }
        }
        #endregion
        #region 新しいバージョンがあるかどうか

        /// <summary>
        /// 新しいバージョンがあるかどうか
        /// </summary>
        public static bool HasNewVersion
        {
            get
            {
                return m_HasNewVersion;
            }
            set
            {
                m_HasNewVersion = value;
            }
        }
        #endregion

        #region Check Internnet

        public static bool InternetIsAvailable()
        {
            try
            {
                // Activates the COM class with this CLSID and casts it to INetworkListManager; a
                // failed activation or cast, or any failure reading IsConnectedToInternet, returns
                // false instead of throwing.
                INetworkListManager manager = (INetworkListManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("DCB00C01-570F-4A9B-8D69-199FDBA5723B")));
                return manager.IsConnectedToInternet;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
