/*
 * Holds a LAN address and six SIP, RTP and RTCP port numbers, laid out in field order for native
 * marshalling and named for XML serialization.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

[StructLayout(LayoutKind.Sequential)]
public class LanInfo
{
    /// <summary>
    /// In the native layout this is an inline buffer of 128 characters, not a pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    [XmlElement("IpAddr")]
    public string IpAddr;

    [XmlElement("SipUdpPort")]
    public ushort SipUdpPort;

    [XmlElement("SipTcpPort")]
    public ushort SipTcpPort;

    [XmlElement("AudioRtpPort")]
    public ushort AudioRtpPort;

    [XmlElement("AudioRtcpPort")]
    public ushort AudioRtcpPort;

    [XmlElement("VideoRtpPort")]
    public ushort VideoRtpPort;

    [XmlElement("VideoRtcpPort")]
    public ushort VideoRtcpPort;

    public LanInfo()
    {
    }
}
