/*
 * JSON reply to an activation update holding a result flag, a registration key and a list of
 * id/msg errors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class UpdateActivationResponse : BodyData
    {
        [DataMember( Name = "result" )]
        public bool Result { get; set; }

        [DataMember( Name = "registration_key" )]
        public string RegistrationKey { get; set; }

        [DataMember( Name = "error" )]
        public List<ErrorMessage> Error { get; set; }

        #region Serialize Method

        /// <summary>
        /// Parses body through the inherited Text setter, so bad JSON raises FormatException.
        /// </summary>
        public static UpdateActivationResponse Create( string body )
        {
            var data = new UpdateActivationResponse();
            data.Text = body;
            return data;
        }

        #endregion
    }
}
