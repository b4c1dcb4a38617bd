/*
 * JSON reply to a captcha answer holding a result flag and a list of id/msg errors, filled through
 * Create.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class CaptchaAuthResponse : BodyData
    {
        [DataMember( Name = "result" )]
        public bool Result { get; set; }

        [DataMember( Name = "error" )]
        public List<ErrorMessage> Error { get; set; }

        #region Serialize Method

        /// <summary>
        /// Malformed JSON surfaces from the Text setter as FormatException.
        /// </summary>
        public static CaptchaAuthResponse Create( string body )
        {
            var data = new CaptchaAuthResponse();
            data.Text = body;
            return data;
        }

        #endregion
    }
}
