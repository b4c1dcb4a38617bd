/*
 * Builds the URL-encoded form body for an activation call from four string fields. Because type
 * returns URL_ENCODED, the Text getter inherited from BodyData calls toUrlEncoded, and ContentType
 * reports application/x-www-form-urlencoded.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class ActivateRequest : BodyData
    {
        [DataMember( Name = "activation_key" )]
        public string ActivationKey { get; set; }

        [DataMember( Name = "registration_id" )]
        public string RegistrationId { get; set; }

        [DataMember( Name = "mac_address" )]
        public string MacAddress { get; set; }

        [DataMember( Name = "terminal_number" )]
        public string TerminalNumber { get; set; }

        protected override Type type { get { return Type.URL_ENCODED; } }

        public ActivateRequest( string activationKey, string registrationId, string macAddress, string terminalNumber )
            : base()
        {
            ActivationKey = activationKey;
            RegistrationId = registrationId;
            MacAddress = macAddress;
            TerminalNumber = terminalNumber;
        }

        #region Serialize Method

        /// <summary>
        /// Starts from an instance with empty fields and hands body to the protected Text setter,
        /// which dispatches on type to parseUrlEncoded and then passes that result to Copy.
        /// </summary>
        public static ActivateRequest Create( string body )
        {
            var data = new ActivateRequest("", "", "", "");
            data.Text = body;
            return data;
        }

        /// <summary>
        /// Writes the four pairs in a fixed order with each value run through
        /// HttpUtility.UrlEncode, e.g. a MacAddress of "a b" becomes "mac_address=a+b".
        /// </summary>
        protected override string toUrlEncoded()
        {
            string ret = "";

            ret += "activation_key=" + HttpUtility.UrlEncode(ActivationKey);

            ret += "&registration_id=" + HttpUtility.UrlEncode(RegistrationId);

            ret += "&mac_address=" + HttpUtility.UrlEncode(MacAddress);

            ret += "&terminal_number=" + HttpUtility.UrlEncode(TerminalNumber);

            return ret;
        }

        #endregion
    }
}
