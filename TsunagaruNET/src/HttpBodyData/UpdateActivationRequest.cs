/*
 * Form body for updating an activation, made of an activation key, registration id, MAC address
 * and terminal number. Because type returns URL_ENCODED, the inherited Text getter calls
 * toUrlEncoded and ContentType is application/x-www-form-urlencoded.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class UpdateActivationRequest : BodyData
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

        public UpdateActivationRequest( string activationKey, string registrationId, string macAddress, string terminalNumber )
            : base()
        {
            ActivationKey = activationKey;
            RegistrationId = registrationId;
            MacAddress = macAddress;
            TerminalNumber = terminalNumber;
        }

        #region Serialize Method

        /// <summary>
        /// Starts from an instance with empty fields and routes body through the Text setter to
        /// parseUrlEncoded and then Copy.
        /// </summary>
        public static UpdateActivationRequest Create( string body )
        {
            var data = new UpdateActivationRequest("", "", "", "");
            data.Text = body;
            return data;
        }

        /// <summary>
        /// Writes the four pairs in fixed order, passing each value through HttpUtility.UrlEncode,
        /// so "a&amp;b" becomes "a%26b" and cannot split a pair.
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
