/*
 * JSON reply whose cap_url value Create reads into CaptchaUrl through the inherited Text setter,
 * which wraps parse failures as FormatException.
 */
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class CaptchaGetResponse : BodyData
    {
        [DataMember( Name = "cap_url" )]
        public string CaptchaUrl { get; set; }

        #region Serialize Method

        public static CaptchaGetResponse Create( string body )
        {
            var data = new CaptchaGetResponse();
            data.Text = body;
            return data;
        }

        #endregion
    }
}
