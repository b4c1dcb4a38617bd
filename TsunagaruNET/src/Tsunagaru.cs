/*
 * Runs a session against a provisioning web service through one MyWebClient. It posts request
 * objects with UploadString and turns most replies into response objects through their Create
 * method. Endpoint URLs are built from Server, an optional platform folder and a fixed target
 * path. GetCaptchaImage comes first because it replaces the client, and a successful CaptchaAuth
 * sets the login flag that the service-state, number and activation calls check before sending.
 * Activation calls keep the returned key in RegistKey; Regist and GetProvisioningSetting fall back
 * to it when no key is passed, and Deactivate clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using TsunagaruNET.HttpBodyData;
using static TsunagaruNET.HttpBodyData.BodyData;
using System.Web.Script.Serialization;

namespace TsunagaruNET
{
    public class Tsunagaru
    {
        public string Server { get; set; }
        public Platform Platform { get; set; }
        public LANG Lang { get; set; }
        /// <summary>
        /// Registration key remembered between calls. GetServiceState sets it when the reply has a
        /// non-empty key, Activate, UpdateActivation and Reactivate overwrite it, Regist and
        /// GetProvisioningSetting store it after success, and Deactivate clears it.
        /// </summary>
        public string RegistKey { get; private set; }

        /// <summary>
        /// Replaced wholesale by initWebClient, which also resets login. Anything kept on the old
        /// client, such as its CookieContainer, is dropped with it.
        /// </summary>
        private MyWebClient webClient;
        /// <summary>
        /// Set only by a successful CaptchaAuth and cleared by every initWebClient call. The
        /// session-bound calls throw NotLoginException while it is false.
        /// </summary>
        private bool login;

        private string macAddress;
        /// <summary>
        /// Setting the MAC address rebuilds the User-Agent on the current client at once. The
        /// constructor has already created webClient before any caller can reach this setter.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return macAddress;
            }
            set
            {
                macAddress = value;
                webClient.UserAgent = UserAgent;
            }
        }

        private int timeout;
        /// <summary>
        /// The null check is needed because the constructor assigns Timeout = -1 before
        /// initWebClient creates webClient. Later values go straight to the live client, and
        /// initWebClient copies the value into each new client.
        /// </summary>
        public int Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
                if (webClient != null)
                {
                    webClient.Timeout = timeout;
                }
            }
        }

        /// <summary>
        /// A fixed client identifier, with the MAC address appended in parentheses when known. For
        /// example, MacAddress "AA-BB" adds "(AA-BB)"; with no MAC nothing is added.
        /// </summary>
        private string UserAgent {
            get {
                return "LorvolinTabletW_HDVC-Mobile-Win/3.1.7" + (this.MacAddress == null ? "" : "(" + this.MacAddress + ")");
            }
        }

        public Encoding Encoding
        {
            get
            {
                return System.Text.Encoding.UTF8;
            }
        }

        public string ProtocolVersion
        {
            get
            {
                return "2.3";
            }
        }

        private string HttpProtocol
        {
            get
            {
                return "https";
            }
        }

        /// <summary>
        /// Joins https, ://, Server and /mobi/. An empty Server throws here, so every URL built on
        /// this fails the same way.
        /// </summary>
        private string baseUrl
        {
            get
            {
                if (Server == "")
                {
                    throw new Exception("server name is null");
                }
                return HttpProtocol + "://" + Server + "/mobi/";
            }
        }

        /// <summary>
        /// Adds a platform folder to baseUrl: android/ for Platform.ANDROID and w/ for every other
        /// platform, so WINDOWS resolves under /mobi/w/.
        /// </summary>
        private string platformUrl
        {
            get
            {
                if (Server == "")
                {
                    throw new Exception("server name is null");
                }
                return baseUrl + (Platform == Platform.ANDROID ? "android" : "w") + "/";
            }
        }

        private string loginTarget
        {
            get
            {
                return "start";
            }
        }

        private string authTarget
        {
            get
            {
                return "login";
            }
        }

        private string getServiceStateTarget
        {
            get
            {
                return "precheck";
            }
        }

        private string getNumberTarget
        {
            get
            {
                return "selectnumber";
            }
        }

        private string activateTarget
        {
            get
            {
                return "save/create";
            }
        }

        private string updateActivationTarget
        {
            get
            {
                return "save/update";
            }
        }

        private string reactivateTarget
        {
            get
            {
                return "save/reregist";
            }
        }

        private string deactivateTarget
        {
            get
            {
                return "save/release";
            }
        }

        private string registTarget
        {
            get
            {
                return "register";
            }
        }

        private string provisioningSettingTarget
        {
            get
            {
                return "download";
            }
        }

        /// <summary>
        /// Contains its own w/ folder and is appended to baseUrl, so the version check goes to
        /// /mobi/w/vcheck whatever Platform is set to.
        /// </summary>
        private string getVersionTarget
        {
            get
            {
                return "w/vcheck";
            }
        }

        private string loginUrl
        {
            get
            {
                return platformUrl + loginTarget;
            }
        }

        private string authUrl
        {
            get
            {
                return platformUrl + authTarget;
            }
        }

        private string getServiceStateUrl
        {
            get
            {
                return platformUrl + getServiceStateTarget;
            }
        }

        private string getNumberUrl
        {
            get
            {
                return platformUrl + getNumberTarget;
            }
        }

        private string activateUrl
        {
            get
            {
                return platformUrl + activateTarget;
            }
        }

        private string updateActivationUrl
        {
            get
            {
                return platformUrl + updateActivationTarget;
            }
        }

        private string reactivateUrl
        {
            get
            {
                return platformUrl + reactivateTarget;
            }
        }

        private string deactivateUrl
        {
            get
            {
                return platformUrl + deactivateTarget;
            }
        }

        /// <summary>
        /// Registration, provisioning download and version check use baseUrl directly rather than
        /// the platform folder.
        /// </summary>
        private string registUrl
        {
            get
            {
                return baseUrl + registTarget;
            }
        }

        private string provisioningSettingUrl
        {
            get
            {
                return baseUrl + provisioningSettingTarget;
            }
        }

        private string getVersionUrl
        {
            get
            {
                return baseUrl + getVersionTarget;
            }
        }

        /// <summary>
        /// Defaults to Japanese and Windows with no registration key. Timeout is assigned before
        /// initWebClient, so the new client picks up -1.
        /// </summary>
        public Tsunagaru()
        {
            this.Lang = LANG.JPN;
            this.Platform = Platform.WINDOWS;
            this.RegistKey = null;
            this.Timeout = -1;
            initWebClient();
        }

        /// <summary>
        /// Creates a new client from the current UserAgent, Timeout and Encoding and marks the
        /// session as logged out. It runs at the start of GetCaptchaImage and in the catch blocks
        /// that follow failed captcha, deactivation, registration, download and version calls.
        /// </summary>
        private void initWebClient()
        {
            webClient = new MyWebClient();
            webClient.UserAgent = UserAgent;
            webClient.Timeout = Timeout;
            webClient.Encoding = Encoding;
            this.login = false;
        }

        /// <summary>
        /// Each branch, including the fall-through, returns true, so every caller's catch block
        /// rethrows the exception it caught.
        /// </summary>
        private static bool handleCommonException(Exception e)
        {
            if (e is WebException)
            {
                return true;
            }
            else if (e is HttpParseException)
            {
                return true;
            }
            else if (e is FailureException)
            {
                return true;
            }

            return true;
        }

        private void insecurePhpSessID()
        {
            if (HttpProtocol == "http")
            {
                Cookie phpSessIdCookie = webClient.CookieContainer.GetCookies(new Uri(platformUrl.Replace("http", "https")))["PHPSESSID"];
                if (phpSessIdCookie != null)
                {
                    phpSessIdCookie.Secure = false;
                }
            }
        }

        /// <summary>
        /// Starts a new session. The fresh client posts a captcha request to the start endpoint,
        /// reads the image address from the reply, and downloads the image with the same client, so
        /// CaptchaAuth later runs on the session this call began.
        /// </summary>
        public Image GetCaptchaImage()
        {
            initWebClient();
            try
            {
                CaptchaGetRequest request = new CaptchaGetRequest();
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(loginUrl, request.Text);
                insecurePhpSessID();
                CaptchaGetResponse response = CaptchaGetResponse.Create(responseXmlText);
                // new Uri needs an absolute address here; a relative CaptchaUrl throws
                // UriFormatException, which the catch below rethrows.
                byte[] downloadedData = webClient.DownloadData(new Uri(response.CaptchaUrl));
                insecurePhpSessID();

                // Image.FromStream reads from this stream, and GDI+ needs the stream to stay open
                // for the Image's lifetime, so it is not disposed here.
                MemoryStream memoryStream = new MemoryStream(downloadedData);
                return Image.FromStream(memoryStream);
            }
            catch (Exception e)
            {
                // On any failure the client is replaced again so no half-started session remains,
                // then the original exception is rethrown.
                initWebClient();
                if (handleCommonException(e))
                {
                    throw;
                }
            }

            initWebClient();
            throw new ApplicationException("invalid path");
        }

        /// <summary>
        /// Posts the text the user read from the captcha, together with Lang.Value, to the login
        /// endpoint on the client left by GetCaptchaImage. Success sets login and returns
        /// AuthResult.SUCCESS.
        /// </summary>
        public AuthResult CaptchaAuth(String captchaText)
        {
            try
            {
                CaptchaAuthRequest request = new CaptchaAuthRequest(Lang.Value, captchaText);
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(authUrl, request.Text);
                insecurePhpSessID();
                CaptchaAuthResponse response = CaptchaAuthResponse.Create(responseXmlText);

                if (response.Result)
                {
                    this.login = true;
                    return AuthResult.SUCCESS;
                }
                else
                {
                    // A rejected reply becomes a FailureException built from the first server
                    // error, or id 0 and a null message when the error list is empty. The later
                    // calls map failures the same way.
                    ErrorMessage first = null;
                    if (response.Error.Count > 0)
                    {
                        first = response.Error[0];
                    }

                    throw new FailureException(first == null ? 0 : first.Id, first == null ? null : first.Message);
                }
            }
            catch (Exception e)
            {
                // This catch also receives the FailureException thrown just above. A wrong captcha
                // answer therefore discards the client and clears login before rethrowing, and the
                // next attempt begins from a fresh client.
                initWebClient();
                if (handleCommonException(e))
                {
                    throw;
                }
            }

            initWebClient();
            throw new ApplicationException("invalid path");
        }

        /// <summary>
        /// Requires login. Queries the state for the given keys and MAC. On success a non-empty
        /// RegistrationKey in the reply replaces RegistKey, while null or empty leaves the previous
        /// key in place.
        /// </summary>
        public ServiceState GetServiceState(string activationKey, string registrationId, string macAddress)
        {
            ServiceState serviceState = null;

            if (!this.login)
            {
                throw new NotLoginException();
            }

            try
            {
                GetServiceStateRequest request = new GetServiceStateRequest(activationKey, registrationId, macAddress);
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(getServiceStateUrl, request.Text);
                insecurePhpSessID();
                GetServiceStateResponse response = GetServiceStateResponse.Create(responseXmlText);

                if (response.Result)
                {
                    serviceState = response.GetServiceState();
                    if (serviceState.RegistrationKey != null && serviceState.RegistrationKey != "")
                    {
                        RegistKey = serviceState.RegistrationKey;
                    }
                    // Storing the MAC also updates the User-Agent, so every later request carries
                    // it.
                    this.MacAddress = macAddress;
                    webClient.UserAgent = UserAgent;
                }
                else
                {
                    ErrorMessage first = null;
                    if (response.Error.Count > 0)
                    {
                        first = response.Error[0];
                    }

                    throw new FailureException(first == null ? 0 : first.Id, first == null ? null : first.Message);
                }
            }
            catch (Exception e)
            {
                // Unlike the captcha calls, failures here keep the client and login, so the caller
                // can retry without authenticating again.
                if (handleCommonException(e))
                {
                    throw;
                }
            }

            return serviceState;
        }

        /// <summary>
        /// Requires login. Sends the numbers already in use and returns the server's list copied
        /// into a new list; failures are mapped the same way as in CaptchaAuth.
        /// </summary>
        public List<String> GetNumber(List<String> usedNumber)
        {
            List<String> numbers = new List<string>();

            if (!this.login)
            {
                throw new NotLoginException();
            }

            try
            {
                GetNumberRequest request = new GetNumberRequest(usedNumber);
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(getNumberUrl, request.Text);
                insecurePhpSessID();
                GetNumberResponse response = GetNumberResponse.Create(responseXmlText);

                if (response.Result)
                {
                    numbers.AddRange(response.NumberList);
                }
                else
                {
                    ErrorMessage first = null;
                    if (response.Error.Count > 0)
                    {
                        first = response.Error[0];
                    }

                    throw new FailureException(first == null ? 0 : first.Id, first == null ? null : first.Message);
                }
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
            }

            return numbers;
        }

        /// <summary>
        /// Requires login. Creates an activation for the terminal number and returns the new
        /// registration key, which is also kept in RegistKey for Regist and GetProvisioningSetting.
        /// </summary>
        public String Activate(string activationKey, string registrationId, string macAddress, string terminalNumber)
        {
            string registKey = null;

            if (!this.login)
            {
                throw new NotLoginException();
            }

            try
            {
                ActivateRequest request = new ActivateRequest(activationKey, registrationId, macAddress, terminalNumber);
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(activateUrl, request.Text);
                insecurePhpSessID();
                ActivateResponse response = ActivateResponse.Create(responseXmlText);

                if (response.Result)
                {
                    registKey = response.RegistrationKey;
                    RegistKey = registKey;
                }
                else
                {
                    ErrorMessage first = null;
                    if (response.Error.Count > 0)
                    {
                        first = response.Error[0];
                    }

                    throw new FailureException(first == null ? 0 : first.Id, first == null ? null : first.Message);
                }
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
            }

            return registKey;
        }

        /// <summary>
        /// Same request shape and key handling as Activate, posted to save/update; the returned key
        /// overwrites RegistKey.
        /// </summary>
        public String UpdateActivation(string activationKey, string registrationId, string macAddress, string terminalNumber)
        {
            string registKey = null;

            if (!this.login)
            {
                throw new NotLoginException();
            }

            try
            {
                UpdateActivationRequest request = new UpdateActivationRequest(activationKey, registrationId, macAddress, terminalNumber);
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(updateActivationUrl, request.Text);
                insecurePhpSessID();
                UpdateActivationResponse response = UpdateActivationResponse.Create(responseXmlText);

                if (response.Result)
                {
                    registKey = response.RegistrationKey;
                    RegistKey = registKey;
                }
                else
                {
                    ErrorMessage first = null;
                    if (response.Error.Count > 0)
                    {
                        first = response.Error[0];
                    }

                    throw new FailureException(first == null ? 0 : first.Id, first == null ? null : first.Message);
                }
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
            }

            return registKey;
        }

        /// <summary>
        /// Same as Activate but posted to save/reregist; the key in the reply becomes RegistKey.
        /// </summary>
        public String Reactivate(string activationKey, string registrationId, string macAddress, string terminalNumber)
        {
            string registKey = null;

            if (!this.login)
            {
                throw new NotLoginException();
            }

            try
            {
                ReactivateRequest request = new ReactivateRequest(activationKey, registrationId, macAddress, terminalNumber);
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(reactivateUrl, request.Text);
                insecurePhpSessID();
                ReactivateResponse response = ReactivateResponse.Create(responseXmlText);

                if (response.Result)
                {
                    registKey = response.RegistrationKey;
                    RegistKey = registKey;
                }
                else
                {
                    ErrorMessage first = null;
                    if (response.Error.Count > 0)
                    {
                        first = response.Error[0];
                    }

                    throw new FailureException(first == null ? 0 : first.Id, first == null ? null : first.Message);
                }
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
            }

            return registKey;
        }

        /// <summary>
        /// Requires login. Releases the given terminal and key. On success RegistKey is cleared, so
        /// Regist without an argument then throws ArgumentException until a new key is stored.
        /// </summary>
        public void Deactivate(string macAddress, string terminalNumber, String registKey)
        {
            if (!this.login)
            {
                throw new NotLoginException();
            }

            try
            {
                DeactivateRequest request = new DeactivateRequest(macAddress, terminalNumber, registKey);
                webClient.Headers.Add("Content-Type", request.ContentType);
                String responseXmlText = webClient.UploadString(deactivateUrl, request.Text);
                insecurePhpSessID();
                DeactivateResponse response = DeactivateResponse.Create(responseXmlText);

                if (response.Result)
                {
                    RegistKey = null;
                }
                else
                {
                    ErrorMessage first = null;
                    if (response.Error.Count > 0)
                    {
                        first = response.Error[0];
                    }

                    throw new FailureException(first == null ? 0 : first.Id, first == null ? null : first.Message);
                }
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
                initWebClient();
                throw new ApplicationException("invalid path");
            }
        }

        /// <summary>
        /// Does not check login. Uses the argument when given, otherwise RegistKey; with both null
        /// it throws ArgumentException before any request.
        /// </summary>
        public void Regist(String registKey = null)
        {
            if (registKey == null && RegistKey == null)
            {
                throw new ArgumentException();
            }
            try
            {
                RegistRequest request = new RegistRequest(registKey == null ? RegistKey : registKey);
                webClient.Headers.Add("Content-Type", request.ContentType);
                // The response body is ignored; only an exception from the upload counts as
                // failure.
                webClient.UploadString(registUrl, request.Text);
                insecurePhpSessID();
                // A passed key is stored only after the upload returns without an exception, so a
                // failed call keeps the old RegistKey.
                if (registKey != null)
                {
                    RegistKey = registKey;
                }
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
                initWebClient();
                throw new ApplicationException("invalid path");
            }
        }

        /// <summary>
        /// Does not check login. Prefers the argument over RegistKey: with RegistKey A and argument
        /// B, the request sends B and RegistKey becomes B. With no argument the stored key is sent
        /// and kept.
        /// </summary>
        public ProvisioningSetting GetProvisioningSetting(String registKey = null)
        {
            ProvisioningSetting provisioningSetting = null;

            try
            {
                String usingRegistKey = RegistKey;
                if (registKey != null)
                {
                    usingRegistKey = registKey;
                }

                String responseXmlText = null;
                if (responseXmlText == null)
                {
                    ProvisioningSettingGetRequest request = new ProvisioningSettingGetRequest(usingRegistKey, Lang.Value);
                    webClient.Headers.Add("Content-Type", request.ContentType);
                    responseXmlText = webClient.UploadString(provisioningSettingUrl, request.Text);
                    insecurePhpSessID();
                }
                ProvisioningSettingGetResponse response = ProvisioningSettingGetResponse.Create(responseXmlText);

                // RegistKey changes only after the reply has been parsed into a setting, so a
                // failed download keeps the previous key.
                provisioningSetting = response.GetProvisioningSetting();
                RegistKey = usingRegistKey;
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
                initWebClient();
                throw new ApplicationException("invalid path");
            }

            return provisioningSetting;
        }

        /// <summary>
        /// Fetches the version check with a plain GET and parses it as JSON into
        /// CheckVersionRequest. Returns latest_version when result is true and an empty string
        /// otherwise.
        /// </summary>
        public String GetVersion()
        {
            String lastestVersion = "";

            try
            {
                // The client's timeout is lowered to 3000 for this call and the saved value is put
                // back after the reply has been handled.
                int timeout = webClient.Timeout;
                webClient.Timeout = 3000;
                String responseXmlText = webClient.DownloadString(getVersionUrl);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                CheckVersionRequest response = serializer.Deserialize<CheckVersionRequest>(responseXmlText);

                if (response.result)
                {
                    lastestVersion = response.latest_version;
                }
                webClient.Timeout = timeout;
            }
            catch (Exception e)
            {
                if (handleCommonException(e))
                {
                    throw;
                }
                initWebClient();
                throw new ApplicationException("invalid path");
            }

            return lastestVersion;
        }
    }
}
