/*
 * Holds the reply to an activation call, read as JSON because type is not overridden: a result
 * flag, a registration key and a list of id/msg errors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class ActivateResponse : BodyData
    {
        [DataMember( Name = "result" )]
        public bool Result { get; set; }

        [DataMember( Name = "registration_key" )]
        public string RegistrationKey { get; set; }

        [DataMember( Name = "error" )]
        public List<ErrorMessage> Error { get; set; }

        #region Serialize Method

        /// <summary>
        /// Parses body through the inherited Text setter, so malformed JSON surfaces as
        /// FormatException.
        /// </summary>
        public static ActivateResponse Create( string body )
        {
            var data = new ActivateResponse();
            data.Text = body;
            return data;
        }

        #endregion
    }
}
