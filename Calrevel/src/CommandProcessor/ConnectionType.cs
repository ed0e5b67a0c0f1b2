/*
 * Holds one process-wide static flag, IsSerial, that any code can read or set.
 */
namespace Calrevel.CommandProcessor
{
    public static class ConnectionType
    {
        public static bool IsSerial { get; set; }
    }
}
