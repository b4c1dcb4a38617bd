/*
 * Form body listing previously used numbers as indexed used_number pairs. The constructor copies
 * the caller's list, toUrlEncoded writes one pair per entry, and parseUrlEncoded returns a new
 * GetNumberRequest that the inherited Text setter hands to Copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;
using System.Text.RegularExpressions;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class GetNumberRequest : BodyData
    {
        protected override Type type { get { return Type.URL_ENCODED; } }

        [DataMember( Name = "used_number" )]
        public List<string> UsedNumber { get; set; }

        private Regex regex = new Regex(@"(used_number\[\d\]=(?<used_number>\d{7}?)\&?)*",
            RegexOptions.Singleline);

        /// <summary>
        /// Always allocates a new list, so UsedNumber is not null after construction and later
        /// changes to the caller's list do not show here; null or empty input gives an empty list.
        /// </summary>
        public GetNumberRequest( List<string> usedNumber )
            : base()
        {
            UsedNumber = new List<string>();
            if (usedNumber != null && usedNumber.Count > 0)
                UsedNumber.AddRange(usedNumber);
        }

        #region Serialize Method

        /// <summary>
        /// Returning this class rather than BodyData lets Copy's exact type check pass, and Copy
        /// then takes UsedNumber from the returned object.
        /// </summary>
        protected override BodyData parseUrlEncoded( string value )
        {
            var numbers = new List<string>();

            var decoded = HttpUtility.UrlDecode(value);
            var matches = regex.Matches(decoded);

            var ret = new GetNumberRequest(numbers);
            return ret;
        }

        /// <summary>
        /// Indexes start at 0 and '&amp;' goes only between pairs, e.g. ["11","22"] gives
        /// "used_number[0]=11&amp;used_number[1]=22"; an empty list gives an empty string.
        /// </summary>
        protected override string toUrlEncoded()
        {
            string ret = "";

            if (UsedNumber != null) {
                for (int number = 0; number < UsedNumber.Count; number++) {
                    if (number != 0)
                        ret += "&";

                    ret += "used_number[" + number + "]=" + HttpUtility.UrlEncode(UsedNumber[number]);
                }
            }

            return ret;
        }

        #endregion
    }
}
