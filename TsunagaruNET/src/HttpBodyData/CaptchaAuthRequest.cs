/*
 * Form body sending a captcha answer together with a language value; type URL_ENCODED makes the
 * inherited Text getter call toUrlEncoded.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class CaptchaAuthRequest : BodyData
    {
        [DataMember( Name = "lang" )]
        public string Lang { get; set; }

        [DataMember( Name = "captcha" )]
        public string Captcha { get; set; }

        protected override Type type { get { return Type.URL_ENCODED; } }

        public CaptchaAuthRequest( string lang, string captcha )
            : base()
        {
            Lang = lang;
            Captcha = captcha;
        }

        #region Serialize Method

        public static CaptchaAuthRequest Create( string body )
        {
            var data = new CaptchaAuthRequest("", "");
            data.Text = body;
            return data;
        }

        /// <summary>
        /// Writes captcha before lang, the reverse of the constructor's argument order, e.g.
        /// Captcha "ab" and Lang "jpn" give "captcha=ab&amp;lang=jpn".
        /// </summary>
        protected override string toUrlEncoded()
        {
            string ret = null;

            ret = "captcha=" + HttpUtility.UrlEncode(Captcha) + "&lang=" + HttpUtility.UrlEncode(Lang);

            return ret;
        }

        #endregion
    }
}
