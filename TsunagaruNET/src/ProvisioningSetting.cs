/*
 * Converts a provisioning document between XML text and an object of string settings. CreateObject
 * reads with XmlSerializer, which follows the XmlRoot and XmlElement names. CreateXml writes with
 * DataContractSerializer, which follows the DataContract and DataMember names and order. Both
 * attribute sets carry identical element names, so reading and writing agree. Port numbers are
 * stored as strings, and ushort wrapper properties parse them on demand, treating null or empty as
 * 0. CreateObject reads every wrapper once so a bad port fails at load time as FormatException,
 * then keeps the source text in RawData.
 */
using System;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Schema;

namespace TsunagaruNET
{
    /// <summary>
    /// Root contract with an empty namespace, so CreateXml writes unqualified element names. These
    /// are the same names XmlSerializer expects through XmlRoot and XmlElement when CreateObject
    /// reads them back.
    /// </summary>
    [DataContract(Name = "ProvisioningSetting", Namespace = "")]
    [XmlRoot("ProvisioningSetting")]
    public class ProvisioningSetting
    {
        /// <summary>
        /// Each string property below pairs identical XmlElement and DataMember names.
        /// EmitDefaultValue = false makes CreateXml leave out any property that is null. Order
        /// fixes the written element sequence from 1 to 34.
        /// </summary>
        [XmlElementAttribute("SERVICE_ENABLE")]
        [DataMember(Name = "SERVICE_ENABLE", EmitDefaultValue = false, Order = 1)]
        public string ServiceEnable { get; set; }

        [DataMember(Name = "SERVICE_EXPIRE", EmitDefaultValue = false, Order = 2)]
        [XmlElementAttribute("SERVICE_EXPIRE")]
        public string ServiceExpire { get; set; }

        [XmlElementAttribute("CONFIG_VERSION")]
        [DataMember(Name = "CONFIG_VERSION", EmitDefaultValue = false, Order = 3)]
        public string ConfigVersion { get; set; }

        [XmlElementAttribute("SIP_PROXY_ADDR_1")]
        [DataMember(Name = "SIP_PROXY_ADDR_1", EmitDefaultValue = false, Order = 4)]
        public string SipProxyAddr1 { get; set; }

        /// <summary>
        /// Only this element is declared nullable, so XmlSerializer reads an element marked xsi:nil
        /// as null. SipProxyPort1 then reports that as port 0.
        /// </summary>
        [XmlElementAttribute("SIP_PROXY_PORT_1", IsNullable = true)]
        [DataMember(Name = "SIP_PROXY_PORT_1", EmitDefaultValue = false, Order = 5)]
        public string SipProxyPort1String { get; set; }

        [XmlElementAttribute("SIP_AUTHID")]
        [DataMember(Name = "SIP_AUTHID", EmitDefaultValue = false, Order = 6)]
        public string SipAuthId { get; set; }

        [XmlElementAttribute("SIP_PASS")]
        [DataMember(Name = "SIP_PASS", EmitDefaultValue = false, Order = 7)]
        public string SipPass { get; set; }

        [DataMember(Name = "SIP_SVCDOMAIN", EmitDefaultValue = false, Order = 8)]
        [XmlElementAttribute("SIP_SVCDOMAIN")]
        public string SipSvcdDmain { get; set; }

        [XmlElementAttribute("SIP_URI_1")]
        [DataMember(Name = "SIP_URI_1", EmitDefaultValue = false, Order = 9)]
        public string SipUri1 { get; set; }

        [DataMember(Name = "SIP_URI_2", EmitDefaultValue = false, Order = 10)]
        [XmlElementAttribute("SIP_URI_2")]
        public string SipUri2 { get; set; }

        [XmlElementAttribute("SIP_URI_3")]
        [DataMember(Name = "SIP_URI_3", EmitDefaultValue = false, Order = 11)]
        public string SipUri3 { get; set; }

        [XmlElementAttribute("SIP_URI_4")]
        [DataMember(Name = "SIP_URI_4", EmitDefaultValue = false, Order = 12)]
        public string SipUri4 { get; set; }

        [XmlElementAttribute("TERMINALID_1")]
        [DataMember(Name = "TERMINALID_1", EmitDefaultValue = false, Order = 13)]
        public string TerminalId1 { get; set; }

        [XmlElementAttribute("TERMINALID_2")]
        [DataMember(Name = "TERMINALID_2", EmitDefaultValue = false, Order = 14)]
        public string TerminalId2 { get; set; }

        [XmlElementAttribute("TERMINALID_3")]
        [DataMember(Name = "TERMINALID_3", EmitDefaultValue = false, Order = 15)]
        public string TerminalId3 { get; set; }

        [XmlElementAttribute("TERMINALID_4")]
        [DataMember(Name = "TERMINALID_4", EmitDefaultValue = false, Order = 16)]
        public string TerminalId4 { get; set; }

        /// <summary>
        /// The four STUN servers share the same shape: address, auth text and two port strings,
        /// each port string with a ushort wrapper further down.
        /// </summary>
        [XmlElementAttribute("STUN_SERVER1_ADDR")]
        [DataMember(Name = "STUN_SERVER1_ADDR", EmitDefaultValue = false, Order = 17)]
        public string StunServer1Addr { get; set; }

        [XmlElementAttribute("STUN_SERVER1_AUTH")]
        [DataMember(Name = "STUN_SERVER1_AUTH", EmitDefaultValue = false, Order = 18)]
        public string StunServer1Auth { get; set; }

        [DataMember(Name = "STUN_SERVER1_PORT1", EmitDefaultValue = false, Order = 19)]
        [XmlElementAttribute("STUN_SERVER1_PORT1")]
        public string StunServer1Port1String { get; set; }

        [XmlElementAttribute("STUN_SERVER1_PORT2")]
        [DataMember(Name = "STUN_SERVER1_PORT2", EmitDefaultValue = false, Order = 20)]
        public string StunServer1Port2String { get; set; }

        [DataMember(Name = "STUN_SERVER2_ADDR", EmitDefaultValue = false, Order = 21)]
        [XmlElementAttribute("STUN_SERVER2_ADDR")]
        public string StunServer2Addr { get; set; }

        [DataMember(Name = "STUN_SERVER2_AUTH", EmitDefaultValue = false, Order = 22)]
        [XmlElementAttribute("STUN_SERVER2_AUTH")]
        public string StunServer2Auth { get; set; }

        [DataMember(Name = "STUN_SERVER2_PORT1", EmitDefaultValue = false, Order = 23)]
        [XmlElementAttribute("STUN_SERVER2_PORT1")]
        public string StunServer2Port1String { get; set; }

        [DataMember(Name = "STUN_SERVER2_PORT2", EmitDefaultValue = false, Order = 24)]
        [XmlElementAttribute("STUN_SERVER2_PORT2")]
        public string StunServer2Port2String { get; set; }

        [XmlElementAttribute("STUN_SERVER3_ADDR")]
        [DataMember(Name = "STUN_SERVER3_ADDR", EmitDefaultValue = false, Order = 25)]
        public string StunServer3Addr { get; set; }

        [DataMember(Name = "STUN_SERVER3_AUTH", EmitDefaultValue = false, Order = 26)]
        [XmlElementAttribute("STUN_SERVER3_AUTH")]
        public string StunServer3Auth { get; set; }

        [DataMember(Name = "STUN_SERVER3_PORT1", EmitDefaultValue = false, Order = 27)]
        [XmlElementAttribute("STUN_SERVER3_PORT1")]
        public string StunServer3Port1String { get; set; }

        [DataMember(Name = "STUN_SERVER3_PORT2", EmitDefaultValue = false, Order = 28)]
        [XmlElementAttribute("STUN_SERVER3_PORT2")]
        public string StunServer3Port2String { get; set; }

        [DataMember(Name = "STUN_SERVER4_ADDR", EmitDefaultValue = false, Order = 29)]
        [XmlElementAttribute("STUN_SERVER4_ADDR")]
        public string StunServer4Addr { get; set; }

        [DataMember(Name = "STUN_SERVER4_AUTH", EmitDefaultValue = false, Order = 30)]
        [XmlElementAttribute("STUN_SERVER4_AUTH")]
        public string StunServer4Auth { get; set; }

        [XmlElementAttribute("STUN_SERVER4_PORT1")]
        [DataMember(Name = "STUN_SERVER4_PORT1", EmitDefaultValue = false, Order = 31)]
        public string StunServer4Port1String { get; set; }

        [DataMember(Name = "STUN_SERVER4_PORT2", EmitDefaultValue = false, Order = 32)]
        [XmlElementAttribute("STUN_SERVER4_PORT2")]
        public string StunServer4Port2String { get; set; }

        /// <summary>
        /// Nested MessageData elements. When null they are left out of CreateXml output like the
        /// string members, and when absent from the input they stay null.
        /// </summary>
        [DataMember(Name = "EXPIRE_MESSAGE", EmitDefaultValue = false, Order = 33)]
        [XmlElementAttribute("EXPIRE_MESSAGE")]
        public MessageData ExpireMessage { get; set; }

        [DataMember(Name = "SERVER_INFO", EmitDefaultValue = false, Order = 34)]
        [XmlElementAttribute("SERVER_INFO")]
        public MessageData ServerInfo { get; set; }

        /// <summary>
        /// Single-field container for a MESSAGE child, used by both EXPIRE_MESSAGE and SERVER_INFO.
        /// Its empty namespace matches the outer contract, so the child is written unqualified.
        /// </summary>
        [DataContract(Namespace = "")]
        public class MessageData
        {
            [DataMember(Name = "MESSAGE", EmitDefaultValue = false, Order = 1)]
            [XmlElementAttribute("MESSAGE")]
            public string Message { get; set; }


            /// <summary>
            /// XmlSerializer needs a public parameterless constructor to create this nested type
            /// while reading.
            /// </summary>
            public MessageData()
            {
            }
        }


        /// <summary>
        /// Numeric view of SipProxyPort1String. XmlIgnore keeps it out of XmlSerializer, and having
        /// no DataMember keeps it out of CreateXml. Null or empty text reads as 0; otherwise
        /// ushort.Parse runs, so "1234" gives 1234, "abc" throws FormatException, and "70000"
        /// throws OverflowException because the maximum is 65535.
        /// </summary>
        [XmlIgnore]
        public ushort SipProxyPort1
        {
            get
            {
                if (SipProxyPort1String == null || SipProxyPort1String == "")
                {
                    return 0;
                }
                return ushort.Parse(SipProxyPort1String);
            }
            set
            {
                // Stores the decimal text, so assigning 0 yields "0". CreateXml writes that value,
                // whereas a null string would be left out.
                SipProxyPort1String = value.ToString();
            }
        }

        /// <summary>
        /// Same rule as SipProxyPort1 over StunServer1Port1String: null or empty gives 0, other
        /// text must parse as a ushort or the getter throws.
        /// </summary>
        [XmlIgnore]
        public ushort StunServer1Port1
        {
            get
            {
                if (StunServer1Port1String == null || StunServer1Port1String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer1Port1String);
            }
            set
            {
                StunServer1Port1String = value.ToString();
            }
        }

        /// <summary>
        /// Wrapper for the second port of the first STUN server, with the same empty-means-0 and
        /// parse rules.
        /// </summary>
        [XmlIgnore]
        public ushort StunServer1Port2
        {
            get
            {
                if (StunServer1Port2String == null || StunServer1Port2String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer1Port2String);
            }
            set
            {
                StunServer1Port2String = value.ToString();
            }
        }

        [XmlIgnore]
        public ushort StunServer2Port1
        {
            get
            {
                if (StunServer2Port1String == null || StunServer2Port1String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer2Port1String);
            }
            set
            {
                StunServer2Port1String = value.ToString();
            }
        }

        [XmlIgnore]
        public ushort StunServer2Port2
        {
            get
            {
                if (StunServer2Port2String == null || StunServer2Port2String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer2Port2String);
            }
            set
            {
                StunServer2Port2String = value.ToString();
            }
        }

        [XmlIgnore]
        public ushort StunServer3Port1
        {
            get
            {
                if (StunServer3Port1String == null || StunServer3Port1String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer3Port1String);
            }
            set
            {
                StunServer3Port1String = value.ToString();
            }
        }

        [XmlIgnore]
        public ushort StunServer3Port2
        {
            get
            {
                if (StunServer3Port2String == null || StunServer3Port2String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer3Port2String);
            }
            set
            {
                StunServer3Port2String = value.ToString();
            }
        }

        [XmlIgnore]
        public ushort StunServer4Port1
        {
            get
            {
                if (StunServer4Port1String == null || StunServer4Port1String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer4Port1String);
            }
            set
            {
                StunServer4Port1String = value.ToString();
            }
        }

        /// <summary>
        /// Last of the eight STUN port wrappers. CreateObject reads all of them, plus
        /// SipProxyPort1, right after deserializing.
        /// </summary>
        [XmlIgnore]
        public ushort StunServer4Port2
        {
            get
            {
                if (StunServer4Port2String == null || StunServer4Port2String == "")
                {
                    return 0;
                }
                return ushort.Parse(StunServer4Port2String);
            }
            set
            {
                StunServer4Port2String = value.ToString();
            }
        }

        /// <summary>
        /// Original XML text given to CreateObject. The private setter means only CreateObject
        /// assigns it, and XmlIgnore plus the missing DataMember keep it out of both serializers.
        /// </summary>
        [XmlIgnore]
        public string RawData
        {
            get;
            private set;
        }

        /// <summary>
        /// Public parameterless constructor that XmlSerializer requires to build the root object.
        /// </summary>
        public ProvisioningSetting()
        {
        }

        /// <summary>
        /// Serializes this object with DataContractSerializer into an indented string; null
        /// properties are left out.
        /// </summary>
        public string CreateXml()
        {
            var sb = new StringBuilder();
            // The writer has to be disposed before sb.ToString, because disposing flushes buffered
            // output into the StringBuilder.
            using (var xw = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                // The XML declaration is written by hand as a processing instruction, ahead of the
                // root element.
                xw.WriteProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
                var ser = new DataContractSerializer(typeof(ProvisioningSetting));
                ser.WriteObject(xw, this);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Parses with XmlSerializer rather than the DataContractSerializer used for writing. Any
        /// failure during parsing or port checking is rethrown as FormatException, with the
        /// original exception as InnerException.
        /// </summary>
        public static ProvisioningSetting CreateObject(string xml)
        {
            var provisioningSetting = (ProvisioningSetting)null;
            // The text is encoded to UTF-8 bytes for the serializer. A null xml fails here,
            // outside the try, with ArgumentNullException rather than FormatException.
            using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xml), false))
            {
                try
                {
                    var ser = new XmlSerializer(typeof(ProvisioningSetting));
                    provisioningSetting = ser.Deserialize(memoryStream) as ProvisioningSetting;
                    if (provisioningSetting != null)
                    {
                        // Reading each port wrapper forces its ushort.Parse now. A malformed port
                        // such as "abc" or "70000" is caught by this try and reported as
                        // FormatException instead of surfacing at first use; the values themselves
                        // are discarded.
                        var dmy1 = provisioningSetting.SipProxyPort1;
                        var dmy2 = provisioningSetting.StunServer1Port1;
                        var dmy3 = provisioningSetting.StunServer1Port2;
                        var dmy4 = provisioningSetting.StunServer2Port1;
                        var dmy5 = provisioningSetting.StunServer2Port2;
                        var dmy6 = provisioningSetting.StunServer3Port1;
                        var dmy7 = provisioningSetting.StunServer3Port2;
                        var dmy8 = provisioningSetting.StunServer4Port1;
                        var dmy9 = provisioningSetting.StunServer4Port2;
                    }
                }
                catch (Exception ex)
                {
                    // Every exception type, including the InvalidOperationException XmlSerializer
                    // raises for malformed XML, is converted to FormatException with the same
                    // message.
                    throw new FormatException(ex.Message, ex);
                }
            }

            // RawData is set only when deserialization produced an object, so callers can read
            // back exactly the text that was parsed.
            if (provisioningSetting != null)
            {
                provisioningSetting.RawData = xml;
            }
            return provisioningSetting;
        }
    }
}
