/*
 * Form body for a deactivation call made of three string fields. With type URL_ENCODED, the
 * inherited Text getter emits toUrlEncoded's output and ContentType is
 * application/x-www-form-urlencoded.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class DeactivateRequest : BodyData
    {
        [DataMember( Name = "mac_address" )]
        public string MacAddress { get; set; }

        [DataMember( Name = "terminal_number" )]
        public string TerminalNumber { get; set; }

        [DataMember( Name = "registration_key" )]
        public string RegistKey { get; set; }

        protected override Type type { get { return Type.URL_ENCODED; } }

        public DeactivateRequest( string macAddress, string terminalNumber, string registKey )
            : base()
        {
            MacAddress = macAddress;
            TerminalNumber = terminalNumber;
            RegistKey = registKey;
        }

        #region Serialize Method

        /// <summary>
        /// Builds an instance with empty fields, then routes body through the Text setter to
        /// parseUrlEncoded and Copy.
        /// </summary>
        public static DeactivateRequest Create( string body )
        {
            var data = new DeactivateRequest("", "", "");
            data.Text = body;
            return data;
        }

        /// <summary>
        /// Writes the pairs in the order mac_address, terminal_number, registration_key; the
        /// property is RegistKey but its wire name is registration_key.
        /// </summary>
        protected override string toUrlEncoded()
        {
            string ret = "";

            ret += "mac_address=" + HttpUtility.UrlEncode(MacAddress);

            ret += "&terminal_number=" + HttpUtility.UrlEncode(TerminalNumber);

            ret += "&registration_key=" + HttpUtility.UrlEncode(RegistKey);

            return ret;
        }

        #endregion
    }
}
