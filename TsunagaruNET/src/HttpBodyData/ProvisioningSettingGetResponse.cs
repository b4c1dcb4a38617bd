/*
 * Holds an XML reply as raw text instead of deserializing it. The overridden Text stores the
 * string in data and returns it unchanged, and GetProvisioningSetting hands that text to
 * ProvisioningSetting.CreateObject, rethrowing any failure as FormatException.
 */
using System;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class ProvisioningSettingGetResponse : BodyData
    {
        protected string data;

        protected override Type type { get { return Type.XML; } }

        #region Serialize Method

        public static ProvisioningSettingGetResponse Create( string body )
        {
            var data = new ProvisioningSettingGetResponse();
            data.Text = body;
            return data;
        }

        /// <summary>
        /// Unlike the base exact-type check, this accepts subclasses, and it copies only the raw
        /// text.
        /// </summary>
        protected override void Copy( BodyData src )
        {
            var source = (src as ProvisioningSettingGetResponse);
            if (source == null)
                throw new ArgumentException("bad object type");

            data = source.data;
        }

        /// <summary>
        /// Skips the base parse-and-Copy path, so Create does not raise FormatException; any parse
        /// error appears later in GetProvisioningSetting.
        /// </summary>
        public override string Text
        {
            get { return data; }
            protected set { data = value; }
        }
        #endregion

        public ProvisioningSetting GetProvisioningSetting()
        {
            try {
                var setting = ProvisioningSetting.CreateObject(Text);
                return setting;
            } catch (Exception ex) {
                throw new FormatException(ex.Message, ex);
            }
        }
    }
}
