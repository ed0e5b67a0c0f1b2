using System;
using System.Runtime.InteropServices;

namespace FENVAVEL.Echo.Hardware.Linux
{
    /// <summary>
    /// libc calls RawMemIo uses to map /dev/mem pages. Offsets below 2 GiB only: an int page base
    /// widens with its sign.
    /// </summary>
    internal static class Interop
    {
        [DllImport("libc", SetLastError = true)]
        public static extern int open(string pathname, FileOpenFlags flags);

        [DllImport("libc", SetLastError = true)]
        public static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        public static extern nint mmap(nint addr, nuint length, MemoryMappedProtections prot, MemoryMappedFlags flags, int fd, long offset);

        [DllImport("libc", SetLastError = true)]
        public static extern int munmap(nint addr, nuint length);
    }
}
