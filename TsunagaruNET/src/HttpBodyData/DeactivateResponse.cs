/*
 * JSON reply to a deactivation call holding a result flag and a list of id/msg errors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class DeactivateResponse : BodyData
    {
        [DataMember( Name = "result" )]
        public bool Result { get; set; }

        [DataMember( Name = "error" )]
        public List<ErrorMessage> Error { get; set; }

        #region Serialize Method

        /// <summary>
        /// Parses body through the inherited Text setter, so bad JSON raises FormatException.
        /// </summary>
        public static DeactivateResponse Create( string body )
        {
            var data = new DeactivateResponse();
            data.Text = body;
            return data;
        }

        #endregion
    }
}
