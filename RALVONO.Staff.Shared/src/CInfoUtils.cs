/*
 * Reads network details of the local machine: the physical address of the fastest adapter that
 * reports one, and the first IPv4 address found for the host name. Both return an empty string
 * when nothing fits.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace RALVONO.Staff.Shared
{
    public static class CInfoUtils{


        public static string GetMacAddress() {
            try {
                string sMacAddress = string.Empty;
                long maxSpeed = -1;


                foreach ( NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces() ) {
                    // An adapter replaces the current pick only if it is strictly faster and its
                    // address text has at least 12 characters. Ties keep the first one found, and
                    // any exception yields an empty string.
                    if ( nic.Speed > maxSpeed ) {
                        string sTempMacAddress = nic.GetPhysicalAddress().ToString();
                        if ( !string.IsNullOrEmpty( sTempMacAddress ) && sTempMacAddress.Length >= 12 ) {
                        maxSpeed = nic.Speed;
                            sMacAddress = sTempMacAddress;
                    }
                }
                }
                return sMacAddress;
            } catch ( Exception ) {
                return "";
            }        
        }

        //Modified to get only the client Lan IP as list of supported IP's for a client.
        public static string GetComputerLanIP() {
            string strHostName = System.Net.Dns.GetHostName();
            IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            foreach (IPAddress item in ipEntry.AddressList) {
                // InterNetwork is the AddressFamily name for IPv4, so IPv6 entries are skipped.
                if (item.AddressFamily.ToString() == "InterNetwork") {
                    return item.ToString();
                }
            }
            return "";
        }
    }
}
