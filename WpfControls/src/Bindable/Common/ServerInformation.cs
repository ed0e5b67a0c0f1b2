/*
 * Collects the local machine's first IP address, the local version text and the MAC address for
 * that IP. It exposes one lazily loaded shared instance whose three values are
 * DataContract-serializable.
 */
using System;
using System.Windows;
using FENVAVEL.Sys.Network;
using System.Runtime.Serialization;
using Calrevel.Common;
using Calrevel.Net;

namespace WpfControls.Bindable.Common
{
    [DataContract]
    public class ServerInformation
    {

        private static ServerInformation currentServer;
        public static ServerInformation CurrentServer
        {

            get
            {
                // Loads only on first access; later reads return the same values until Load is
                // called again.
                if (currentServer == null)
                {
                    currentServer = new ServerInformation();
                    currentServer.Load();
                }
                return currentServer;
            }
        }
        [DataMember]
        public string ServerIP { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public string MacAddress { get; set; }
        public ServerInformation()
        {        
        }
        public void Load()
        {
            var addr = NetworkStatusMgr.GetFirstLocalIPAddress();
            ServerIP = addr?.ToString();
            Version = VersionPathUtility.GetLocalVersionText();
            // Without a local address there is no adapter to query, so MacAddress is set to null,
            // just as ServerIP is.
            if(addr != null)
                MacAddress = Calrevel.Net.Utilities.GetMacAddress(addr);
            else
                MacAddress = null;
        }

    }
}
