/*
 * Converts a registration key to and from a form-encoded body. toUrlEncoded writes REGIST_KEY=
 * followed by the URL-encoded key, and parseUrlEncoded reads the digits after REGIST_KEY= into a
 * new instance.
 */
using System;
using TsunagaruNET;
using TsunagaruNET.HttpBodyData;
using System.Runtime.Serialization;
using System.Web;
using System.Text.RegularExpressions;

namespace TsunagaruNET.HttpBodyData
{
    /// <summary>
    /// Form-encoded request carrying only the registration key.
    /// </summary>
    [DataContract()]
    internal class RegistRequest : BodyData
    {
        protected override Type type { get { return Type.URL_ENCODED; } }

        [DataMember( Name = "REGIST_KEY" )]
        public string RegistKey { get; set; }

        /// <summary>
        /// The digit group captures the whole run of digits that follows REGIST_KEY=.
        /// </summary>
        private Regex regex =
            new Regex(@"REGIST_KEY=(?<regkey>\d*)", RegexOptions.Singleline);

        public RegistRequest( string registKey )
            : base()
        {
            RegistKey = registKey;
        }

        #region Serialize Method

        protected override BodyData parseUrlEncoded( string value )
        {
            var ret = new RegistRequest("");

            // With no match the group value is empty, so the key becomes an empty string. Only
            // leading digits are kept: the body "REGIST_KEY=12a" parses back as "12".
            var match = regex.Match(value);
            ret.RegistKey = HttpUtility.UrlDecode(match.Groups["regkey"].Value);

            return ret;
        }

        protected override string toUrlEncoded()
        {
            return "REGIST_KEY=" + HttpUtility.UrlEncode(RegistKey);
        }

        #endregion
    }
}
