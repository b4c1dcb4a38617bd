/*
 * JSON reply to a number request holding a result flag, the returned numbers as strings in
 * number_list, and a list of id/msg errors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class GetNumberResponse : BodyData
    {
        [DataMember( Name = "result" )]
        public bool Result { get; set; }

        [DataMember( Name = "number_list" )]
        public List<string> NumberList { get; set; }

        [DataMember( Name = "error" )]
        public List<ErrorMessage> Error { get; set; }

        #region Serialize Method

        /// <summary>
        /// Parses body through the inherited Text setter, so bad JSON raises FormatException.
        /// </summary>
        public static GetNumberResponse Create( string body )
        {
            var data = new GetNumberResponse();
            data.Text = body;
            return data;
        }

        #endregion
    }
}
