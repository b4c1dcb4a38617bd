/*
 * Form body requesting service state with an activation key, a registration id and an optional MAC
 * address; type URL_ENCODED routes the inherited Text getter to toUrlEncoded.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class GetServiceStateRequest : BodyData
    {
        [DataMember( Name = "activation_key" )]
        public string ActivationKey { get; set; }

        [DataMember( Name = "registration_id" )]
        public string RegistrationId { get; set; }

        [DataMember( Name = "mac_address" )]
        public string MacAddress { get; set; }

        protected override Type type { get { return Type.URL_ENCODED; } }

        public GetServiceStateRequest( string activationKey, string registrationId, string macAddress )
            : base()
        {
            ActivationKey = activationKey;
            RegistrationId = registrationId;
            MacAddress = macAddress;
        }

        #region Serialize Method

        /// <summary>
        /// Routes body through the Text setter to parseUrlEncoded and then to Copy.
        /// </summary>
        public static GetServiceStateRequest Create( string body )
        {
            var data = new GetServiceStateRequest("", "", "");
            data.Text = body;
            return data;
        }

        /// <summary>
        /// The first two pairs are always written, but mac_address is added only when MacAddress is
        /// not null, e.g. "activation_key=k&amp;registration_id=r" when it is null; an empty string
        /// still adds "&amp;mac_address=".
        /// </summary>
        protected override string toUrlEncoded()
        {
            string ret = "";

            ret += "activation_key=" + HttpUtility.UrlEncode(ActivationKey);

            ret += "&registration_id=" + HttpUtility.UrlEncode(RegistrationId);

            if (MacAddress != null)
                ret += "&mac_address=" + HttpUtility.UrlEncode(MacAddress);

            return ret;
        }


        #endregion
    }
}
