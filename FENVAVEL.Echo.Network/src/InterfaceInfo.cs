using FENVAVEL.Echo.DataModels;
using FENVAVEL.Extensions;
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace FENVAVEL.Echo.Network
{
    /// <summary>
    /// Single information about a network interface card
    /// </summary>
    public class InterfaceInfo
    {
        /// <summary>
        /// Gets/sets the name of the network interface
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// True if the interface is connected
        /// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// Speed of the interface
        /// </summary>
        public NetSpeed NetSpeed { get; set; }

        /// <summary>
        /// 48 bit MAC address of the interface
        /// </summary>
        public PhysicalAddress MACAddress { get; set; }

        /// <summary>
        /// IP address of the interface
        /// </summary>
        public IPAddress IPAddress { get; set; }  

        /// <summary>
        /// Subnet mask of the interface
        /// </summary>
        public IPAddress SubnetMask { get; set; }

        /// <summary>
        /// Default gateway that the interface is connected to
        /// </summary>
        public IPAddress Gateway { get; set; }

        /// <summary>
        /// DHCP server if IP is derived from DHCP
        /// </summary>
        public IPAddress DHCPServer { get; set; }

        /// <summary>
        /// Primary DNS Server in use
        /// </summary>
        public IPAddress DNS_1 { get; set; }

        /// <summary>
        /// Secondary DNS Server in use
        /// </summary>
        public IPAddress DNS_2 { get; set; }

        /// <summary>
        /// Object equality
        /// </summary>
        public override bool Equals(object obj)
        {
            // Name compares through EqualsIgnoreNullAndEmpty and the address fields with
            // object.Equals, so two nulls match. MACAddress is not compared.
            if (obj is InterfaceInfo other)
            {
                if (!Name.EqualsIgnoreNullAndEmpty(other.Name))
                    return false;
                if (IsConnected != other.IsConnected)
                    return false;
                if (NetSpeed != other.NetSpeed)
                    return false;
                if (!object.Equals(IPAddress, other.IPAddress))
                    return false;
                if (!object.Equals(SubnetMask, other.SubnetMask))
                    return false;
                if (!object.Equals(Gateway, other.Gateway))
                    return false;
                if (!object.Equals(DHCPServer, other.DHCPServer))
                    return false;
                if (!object.Equals(DNS_1, other.DNS_1))
                    return false;
                if (!object.Equals(DNS_2, other.DNS_2))
                    return false;

                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            // GenerateHashCode is an extension from FENVAVEL.Extensions, so it may not hash exactly
            // the fields Equals compares.
            return this.GenerateHashCode();
        }
    }
}
