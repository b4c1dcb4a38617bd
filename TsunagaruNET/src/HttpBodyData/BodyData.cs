/*
 * Base for HTTP request and response bodies, converting between an object and its text in a format
 * picked by the virtual type property. Reading Text serializes through toJSON, toXML or
 * toUrlEncoded; setting Text parses with the matching parse method into a new instance of the
 * runtime type, then Copy moves its DataMember properties into this object. Failures inside either
 * conversion are rethrown as FormatException.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Web;
using System.Reflection;
using System;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class BodyData
    {
        /// <summary>
        /// One value selects both the ContentType header and the serializer used by Text.
        /// </summary>
        protected enum Type
        {
            XML,
            JSON,
            URL_ENCODED,
        }

        /// <summary>
        /// JSON unless a subclass overrides it, so response classes that leave it alone are read as
        /// JSON.
        /// </summary>
        protected virtual Type type { get { return Type.JSON; } }

        /// <summary>
        /// Maps type to a header value, e.g. XML gives "text/xml; charset=UTF-8".
        /// </summary>
        public virtual string ContentType
        {
            get
            {
                string contentType = "";

                switch (type) {
                case Type.JSON:
                    contentType = "application/json; charset=UTF-8";
                    break;
                case Type.XML:
                    contentType = "text/xml; charset=UTF-8";
                    break;
                case Type.URL_ENCODED:
                    contentType = "application/x-www-form-urlencoded";
                    break;
                }

                return contentType;
            }
        }

        protected BodyData()
        {
        }

        #region Serialize Method

        private static BodyData Create(string body)
        {
            var data = new BodyData();
            data.Text = body;
            return data;
        }

        /// <summary>
        /// Requires src to have exactly this runtime type, not a subclass, and copies only public
        /// instance properties marked with DataMemberAttribute; fields and unmarked properties keep
        /// their values. References are assigned as they are, so list properties end up shared with
        /// src.
        /// </summary>
        protected virtual void Copy(BodyData src)
        {
            if (this.GetType() != src.GetType()) {
                throw new ArgumentException("bad object type");
            }
            var dataType = src.GetType();
            foreach (var member in dataType.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                var attrs = member.GetCustomAttributes(typeof(DataMemberAttribute), false);
                if (attrs != null && attrs.Length > 0) {
                    var value = member.GetValue(src, null);
                    member.SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// The serializer is built for this.GetType(), so the result is an instance of the derived
        /// class and JSON keys map through its DataMember names.
        /// </summary>
        protected virtual BodyData parseJSON(string value)
        {
            var memStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(value), false);
            var serializer = new DataContractJsonSerializer(this.GetType());
            var response = (serializer.ReadObject(memStream) as BodyData);
            return response;
        }

        /// <summary>
        /// Same as parseJSON but with DataContractSerializer, so value must be XML in the data
        /// contract shape of the runtime type.
        /// </summary>
        protected virtual BodyData parseXML(string value)
        {
            var memStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(value), false);
            var serializer = new DataContractSerializer(this.GetType());
            var response = (serializer.ReadObject(memStream) as BodyData);
            return response;
        }

        /// <summary>
        /// Subclasses such as GetNumberRequest override this to return an instance of their own
        /// type.
        /// </summary>
        protected virtual BodyData parseUrlEncoded(string value)
        {
            var ret = new BodyData();
            return ret;
        }

        /// <summary>
        /// Serializes the runtime type, so subclass DataMember names such as activation_key become
        /// the JSON keys; the stream bytes are decoded as UTF-8.
        /// </summary>
        protected virtual string toJSON()
        {
            string json = "";
            var mem = new MemoryStream();
            var ser = new DataContractJsonSerializer(this.GetType());
            ser.WriteObject(mem, this);
            json = System.Text.Encoding.UTF8.GetString(mem.ToArray());

            return json;
        }

        protected virtual string toXML()
        {
            string xml = "";
            var mem = new MemoryStream();
            var ser = new DataContractSerializer(this.GetType());
            ser.WriteObject(mem, this);
            xml = System.Text.Encoding.UTF8.GetString(mem.ToArray());

            return xml;
        }

        /// <summary>
        /// Used unchanged by form-body classes that do not override it, such as CaptchaGetRequest.
        /// </summary>
        protected virtual string toUrlEncoded()
        {
            return HttpUtility.UrlEncode("");
        }

        #endregion

        /// <summary>
        /// Any exception from the chosen format method is rethrown as FormatException, with the
        /// original exception kept as the inner exception.
        /// </summary>
        public virtual string Text
        {
            get {
                var text = "";

                try {
                    switch (type) {
                    case Type.JSON:
                        text = toJSON();
                        break;
                    case Type.XML:
                        text = toXML();
                        break;
                    case Type.URL_ENCODED:
                        text = toUrlEncoded();
                        break;
                    }
                } catch (Exception ex) {
                    throw new FormatException(ex.Message, ex);
                }
                return text;
            }
            // Protected, so outside code fills a body only through each subclass's static Create.
            // Copy runs after the try block, so an ArgumentException from it is not wrapped.
            protected set {
                BodyData newBodyData = null;

                try {
                    switch (type) {
                    case Type.JSON:
                        newBodyData = parseJSON(value);
                        break;
                    case Type.XML:
                        newBodyData = parseXML(value);
                        break;
                    case Type.URL_ENCODED:
                        newBodyData = parseUrlEncoded(value);
                        break;
                    }
                } catch (Exception ex) {
                    throw new FormatException(ex.Message, ex);
                }
                Copy(newBodyData);
            }
        }

        /// <summary>
        /// One entry of a response's error list, mapped from JSON objects with id and msg keys.
        /// </summary>
        [DataContract()]
        public class ErrorMessage
        {
            [DataMember( Name = "id" )]
            public int Id { get; set; }

            [DataMember( Name = "msg" )]
            public string Message { get; set; }

            /// <summary>
            /// Copies both fields; a null srcObject throws NullReferenceException.
            /// </summary>
            public void Copy( ErrorMessage srcObject )
            {
                Id = srcObject.Id;
                Message = srcObject.Message;
            }
        }
    }
}
