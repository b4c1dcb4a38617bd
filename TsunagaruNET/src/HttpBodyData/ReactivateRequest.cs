/*
 * Form body for a reactivation call, sending the same four fields as an activation request; type
 * URL_ENCODED makes the inherited Text getter produce toUrlEncoded's output.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class ReactivateRequest : BodyData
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

        public ReactivateRequest( string activationKey, string registrationId, string macAddress, string terminalNumber )
            : base()
        {
            ActivationKey = activationKey;
            RegistrationId = registrationId;
            MacAddress = macAddress;
            TerminalNumber = terminalNumber;
        }

        #region Serialize Method

        /// <summary>
        /// Builds an instance with four empty fields, then passes body to the Text setter, which
        /// calls parseUrlEncoded and then Copy.
        /// </summary>
        public static ReactivateRequest Create( string body )
        {
            var data = new ReactivateRequest("", "", "", "");
            data.Text = body;
            return data;
        }

        /// <summary>
        /// Pairs appear in the order activation_key, registration_id, mac_address, terminal_number,
        /// each value URL-encoded, e.g. a TerminalNumber of "1 2" becomes "terminal_number=1+2".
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
