/*
 * Declares read-write access to packet contents as 16-bit words by index.
 */
namespace FENVAVEL.Echo.Hardware
{
    public interface IPacketAccess
    {
        ushort this[int index] { get; set; }
    }
}
