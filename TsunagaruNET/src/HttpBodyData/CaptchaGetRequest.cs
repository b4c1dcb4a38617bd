/*
 * Form request with no fields: it declares no DataMember properties and keeps BodyData's
 * toUrlEncoded, and Create only constructs an instance.
 */
using System;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class CaptchaGetRequest : BodyData
    {
        protected override Type type { get { return Type.URL_ENCODED; } }

        public CaptchaGetRequest()
            : base()
        {
        }

        public static CaptchaGetRequest Create()
        {
            var data = new CaptchaGetRequest();
            return data;
        }
    }
}
