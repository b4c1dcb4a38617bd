/*
 * Form body carrying a registration key and a language. toUrlEncoded writes it, and
 * parseUrlEncoded reads it back through a regex that expects the same key order.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Web;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class ProvisioningSettingGetRequest : BodyData
    {
        protected override Type type { get { return Type.URL_ENCODED; } }

        [DataMember( Name = "LANG" )]
        public string Lang { get; set; }

        [DataMember( Name = "REGIST_KEY" )]
        public string RegistKey { get; set; }

        /// <summary>
        /// The lang group takes all text up to the next '&amp;' or the end of the input.
        /// </summary>
        private Regex regex =
            new Regex(@"REGIST_KEY=(?<regkey>\d*?)&LANG=(?<lang>[^&]*)", RegexOptions.Singleline);

        public ProvisioningSettingGetRequest( string registKey, string lang )
            : base()
        {
            Lang = lang;
            RegistKey = registKey;
        }

        #region Serialize Method

        /// <summary>
        /// Matches the raw value and URL-decodes each group afterwards; REGIST_KEY must come first
        /// and its value may only hold digits, e.g. "REGIST_KEY=123&amp;LANG=eng-US" gives
        /// RegistKey "123" and Lang "eng-US". With no match, both groups read as empty strings.
        /// </summary>
        protected override BodyData parseUrlEncoded( string value )
        {
            var ret = new ProvisioningSettingGetRequest("", "");

            var match = regex.Match(value);
            ret.RegistKey = HttpUtility.UrlDecode(match.Groups["regkey"].Value);
            ret.Lang = HttpUtility.UrlDecode(match.Groups["lang"].Value);

            return ret;
        }

        /// <summary>
        /// Keys are upper case and REGIST_KEY comes first, the order the parsing regex requires.
        /// </summary>
        protected override string toUrlEncoded()
        {
            return "REGIST_KEY=" + HttpUtility.UrlEncode(RegistKey) + "&LANG=" + HttpUtility.UrlEncode(Lang);
        }

        #endregion
    }
}
