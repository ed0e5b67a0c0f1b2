/*
 * Snapshot of a network interface: availability, static flag, address, subnet mask, gateway, DNS
 * server and MAC, held as a seven-item tuple with named accessors. The Is…SameAs methods compare
 * one setting against another snapshot. For the address, mask and gateway, a null value and an
 * all-zero value count as the same unset setting. The inherited tuple equality still compares all
 * seven items exactly.
 */
using System;

namespace FENVAVEL.Data.System;

public class NetworkStatus(bool isAvaliable, bool isStatic, IPv4Address ipAddress, SubnetMask subnetMask, Gateway gateway, DNSServer dnsServer, MacAddress macAddress)
    : Tuple<bool, bool, IPv4Address, SubnetMask, Gateway, DNSServer, MacAddress>(isAvaliable, isStatic, ipAddress, subnetMask, gateway, dnsServer, macAddress)
{
    public bool IsAvaliable => Item1;

    public bool IsStatic => Item2;

    public IPv4Address IpAddress => Item3;

    public SubnetMask SubnetMask => Item4;

    public Gateway Gateway => Item5 ?? new Gateway(0, 0, 0, 0);

    public DNSServer DNSServer => Item6;

    public MacAddress MacAddress => Item7;

    /// <summary>
    /// IPv4Address does not override ToString, so the address prints in tuple form, such as (192,
    /// 168, 0, 5).
    /// </summary>
    public override string ToString() => $"Available:{IsAvaliable} IsStatic:{IsStatic}, IpV4:{IpAddress} Subnet:{SubnetMask} Gateway:{Gateway} DNSServer:{DNSServer} Mac:{MacAddress}";

    public bool IsSameStatic(NetworkStatus other)
    {
        // Only the static flag is compared. A null other gives false.
        return other != null && IsStatic == other.IsStatic;
    }
    public bool IsZeroIPAddress()
    {
        // A null address counts as zero.
        return (this.IpAddress == null || (this.IpAddress.Item1 == 0 && this.IpAddress.Item2 == 0 && this.IpAddress.Item3 == 0 && this.IpAddress.Item4 == 0));
    }

    /// <summary>
    /// Tests for the 169.254.x.x link-local range. IpAddress must be non-null, or this throws
    /// NullReferenceException.
    /// </summary>
    public bool IsIpAddressReseveredByMicrosoft()
    {
        return (this.IpAddress.Item1 == 169 && this.IpAddress.Item2 == 254);
    }

    public bool IsIpAddressSameAs(NetworkStatus other)
    {
        if ((other == null && this.IpAddress == null) ||
            (other == null && (this.IpAddress?.IsZero() ?? false)) ||
            (other != null && this.IpAddress == null && other.IpAddress == null) ||
            (other != null && this.IpAddress == null && (other.IpAddress?.IsZero() ?? false)) ||
            (other != null && (this.IpAddress?.IsZero() ?? false) && other.IpAddress == null))
            return true;

        // Otherwise both addresses must exist and match octet by octet. A null other with a
        // non-zero address gives false.
        return (other != null && this.IpAddress != null && other.IpAddress != null &&
                this.IpAddress.Item1 == other.IpAddress.Item1 &&
                this.IpAddress.Item2 == other.IpAddress.Item2 &&
                this.IpAddress.Item3 == other.IpAddress.Item3 &&
                this.IpAddress.Item4 == other.IpAddress.Item4);
    }

    public bool IsSubnetSameAs(NetworkStatus other)
    {
        // Applies the same null-or-zero equivalence as IsIpAddressSameAs, here to the subnet mask.
        if ((other == null && this.SubnetMask == null) ||
            (other == null && (this.SubnetMask?.IsZero() ?? false)) ||
            (other != null && this.SubnetMask == null && other.SubnetMask == null) ||
            (other != null && this.SubnetMask == null && (other.SubnetMask?.IsZero() ?? false)) ||
            (other != null && (this.SubnetMask?.IsZero() ?? false) && other.SubnetMask == null))
            return true;

        return (other != null && this.SubnetMask != null && other.SubnetMask != null &&
                this.SubnetMask.Item1 == other.SubnetMask.Item1 &&
                this.SubnetMask.Item2 == other.SubnetMask.Item2 &&
                this.SubnetMask.Item3 == other.SubnetMask.Item3 &&
                this.SubnetMask.Item4 == other.SubnetMask.Item4);
    }

    public bool IsGatwaySameAs(NetworkStatus other)
    {
        if ((other == null && this.Gateway == null) ||
            (other == null && (this.Gateway?.IsZero() ?? false)) ||
            (other != null && this.Gateway == null && other.Gateway == null) ||
            (other != null && this.Gateway == null && (other.Gateway?.IsZero() ?? false)) ||
            (other != null && (this.Gateway?.IsZero() ?? false) && other.Gateway == null))
            return true;

        return (other != null && this.Gateway != null && other.Gateway != null &&
                this.Gateway.Item1 == other.Gateway.Item1 &&
                this.Gateway.Item2 == other.Gateway.Item2 &&
                this.Gateway.Item3 == other.Gateway.Item3 &&
                this.Gateway.Item4 == other.Gateway.Item4);
    }

    public bool IsDnsServerSameAs(NetworkStatus other)
    {
        if ((other == null && this.DNSServer == null) ||
            (other != null && this.DNSServer == null && other.DNSServer == null))
            return true;

        return (other != null && this.DNSServer != null && other.DNSServer != null &&
                this.DNSServer.Item1 == other.DNSServer.Item1 &&
                this.DNSServer.Item2 == other.DNSServer.Item2 &&
                this.DNSServer.Item3 == other.DNSServer.Item3 &&
                this.DNSServer.Item4 == other.DNSServer.Item4);
    }
}
