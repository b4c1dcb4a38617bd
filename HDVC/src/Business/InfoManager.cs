/*
 * Finds the computer's local network identity and settings, reading only the adapters and DNS and
 * keeping no state between calls. GetOwnerIP picks one local IPv4 address, either the first valid
 * one or the one on the adapter whose hardware address equals ServiceManager.MACAddress, depending
 * on a stored setting. GetMACAddress, GetGateway and GetSubNetMask take a local IPv4 string like
 * the one GetOwnerIP returns and find the adapter that holds it. CheckLocalIPAddress and
 * CheckMacAddress say whether a given address belongs to this machine.
 */
using HDVC.Forms.Common;
using System;
using System.Net;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Text;
using Microsoft.Win32;

namespace HDVC.Business
{
    /// <summary>
    /// Looks up the local network settings through System.Net.NetworkInformation. IPv4 values are
    /// matched by comparing their string forms.
    /// </summary>
    public class InfoManager
    {
        /// <summary>
        /// Get Info of a Owner IP
        /// </summary>
        /// <returns></returns>
        public static string GetOwnerIP()
        {
            // When the SelectLowestMetric setting reads "1", the first valid IPv4 address in
            // adapter enumeration order is returned. Any other value, or a failed read, keeps the
            // MAC-matching behaviour.
            bool selectLowestMetric = false;
            // The buffer has room for 256 characters and 255 is passed as the limit, leaving one
            // spare slot.
            StringBuilder a_value_temp = new StringBuilder(256);
            int a_iResult = DeviceManager.DataBase_ReadSettingParam("//GUI/SelectLowestMetric", a_value_temp, 255);
            if (a_iResult == 0)
            {
                // The setting text must equal "1" exactly; values such as "true" or " 1" leave MAC
                // matching in force.
                if ("1" == a_value_temp.ToString())
                {
                    selectLowestMetric = true;
                }
            }
            string localIP = "";

            if (NetworkInterface.GetIsNetworkAvailable())
            {
                if (localIP == null || localIP == "")
                {
                    try
                    {
                        localIP = "";
                        // Adapters are visited in the order the system reports them, and only
                        // adapters that are up are searched.
                        NetworkInterface[] ifs = NetworkInterface.GetAllNetworkInterfaces();
                        foreach (NetworkInterface i in ifs)
                        {
                            if (i.OperationalStatus == OperationalStatus.Up)
                            {
                                IPInterfaceProperties properties = i.GetIPProperties();
                                foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                                {
                                    if (unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                    {
                                        if (ComManager.IsValidIPAddress(unicast.Address.ToString()))
                                        {
                                            localIP = unicast.Address.ToString();
                                            // PhysicalAddress.ToString gives uppercase hex with no
                                            // separators, e.g. 001122AABBCC, so
                                            // ServiceManager.MACAddress must use that form to
                                            // match. When it is empty and the setting is off, no
                                            // address returns early and the scan runs to the end.
                                            if (selectLowestMetric == true)
                                            {
                                                return localIP;
                                            }
                                            else if (ServiceManager.MACAddress != "" && i.GetPhysicalAddress().ToString() == ServiceManager.MACAddress)
                                            {
                                                return localIP;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any address found before the exception is discarded; the caller gets an
                        // empty string.
                        string ErrorMessage = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                        MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                        MethodInfo.GetCurrentMethod().Name;
                        GUIEventLogger.Error(ErrorMessage + " Error message " + ex.Message);
                        localIP = "";
                    }
                }
            }
            // If no adapter matched, this is the last valid IPv4 address seen, or an empty string
            // when there is no network or on error.
            return localIP;
        }
        public static bool CheckLocalIPAddress(string destinationAddress)
        {
            String strHostName;
            IPHostEntry ipEntry;
            IPAddress[] addr;

            try
            {
                strHostName = Dns.GetHostName();
                ipEntry = Dns.GetHostEntry(strHostName);
                addr = ipEntry.AddressList;
                for (int i = 0; i < addr.Length; i++)
                {
                    if (destinationAddress == addr[i].ToString())
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                string errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                    MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(errorMsg + " Error message " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Every adapter is checked, whatever its state or type, and the input must be in the same
        /// uppercase, separator-free form, so "00-11-22-AA-BB-CC" never matches.
        /// </summary>
        public static bool CheckMacAddress(string inMacAddress)
        {
            // An adapter with no hardware address gives an empty string, so without this check an
            // empty input would match such an adapter.
            if (inMacAddress == "")
            {
                return false;
            }
            string physicalAddress = "";
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                physicalAddress = adapter.GetPhysicalAddress().ToString();
                if (physicalAddress == inMacAddress)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// With no IP given, returns the hardware address of the first up adapter that has a valid
        /// IPv4 address, or an empty string if none qualifies.
        /// </summary>
        public static string GetMACAddress(string localIPAddress = "")
        {
            string physicalAddress = "";
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

 // Macを調べない場合
 // 全てのIPV4アドレスで通信する
 if (localIPAddress == "")
            {
                foreach (NetworkInterface adapter in adapters)
                {
                    if (adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        IPInterfaceProperties properties = adapter.GetIPProperties();
                        foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                        {
                            if (unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                if (ComManager.IsValidIPAddress(unicast.Address.ToString()))
                                {
                                    physicalAddress = adapter.GetPhysicalAddress().ToString();
                                    // This break leaves only the address loop; the length check
                                    // below is what stops the adapter loop once an address is
                                    // found.
                                    break;
                                }
                            }
                        }
                        if (physicalAddress.Length > 0)
                        {
                            break;
                        }
                    }
                }
            }
// Macを調べる場合
            else
            {
                // Only Ethernet-type adapters are searched. If none of them has the IP, an empty
                // string is returned.
                foreach (NetworkInterface adapter in adapters)
                {
                    // Wireless and other non-Ethernet adapters are skipped, and the adapter's
                    // state is not checked here, unlike in the branch above.
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        IPInterfaceProperties properties = adapter.GetIPProperties();
                        foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                        {
                            if (unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                if (localIPAddress == unicast.Address.ToString())
                                {
                                    return adapter.GetPhysicalAddress().ToString();
                                }
                            }
                        }
                    }
                }
            }
            return physicalAddress;
        }

        public static string GetGateway(string localIPAddress)
        {
            string gateway = "0.0.0.0";
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                    {
                        if (unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            if (localIPAddress == unicast.Address.ToString())
                            {
                                GatewayIPAddressInformationCollection addresses = properties.GatewayAddresses;
                                foreach (GatewayIPAddressInformation gInfo in addresses)
                                {
                                    // IPv6 gateways on the same adapter are skipped, so a
                                    // dual-stack adapter still yields its IPv4 gateway.
                                    if (gInfo != null && gInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                    {
                                        gateway = gInfo.Address.ToString();
                                        return gateway;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return gateway;
        }

        public static string GetSubNetMask(string localIPAddress)
        {
            string subNetMask = "";
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    UnicastIPAddressInformationCollection unicastIPAddress = adapter.GetIPProperties().UnicastAddresses;
                    foreach (UnicastIPAddressInformation unicast in unicastIPAddress)
                    {
                        // No address-family filter is applied here; the exact text match alone
                        // decides which entry is used.
                        if (localIPAddress == unicast.Address.ToString())
                        {
                            subNetMask = unicast.IPv4Mask.ToString();
                            return subNetMask;
                        }
                    }
                }
            }
            return subNetMask;
        }
    }
}
