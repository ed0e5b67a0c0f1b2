/*
 * Byte-backed enum of link speeds, with Unknown as the zero default.
 */
namespace FENVAVEL.Echo.Network;

public enum NetSpeed : byte
{
    Unknown = 0,
    Mbps10 = 1,
    Mbps100 = 2,
    Gbps1 = 3,
    Gbps100 = 4,
}
