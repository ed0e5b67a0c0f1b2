/*
 * Gives the process access to FPGA registers and DMA buffers at physical addresses, and Initialize
 * must run before anything else. On Linux Arm64 with the device file present, Initialize opens
 * that file, and each later request gets its own shared read/write mmap of the requested range. On
 * any other platform it opens a named memory-mapped file instead, and requests get views of that
 * map. Initialize also loads the XSA platform description, which OpenCore searches by VLNV for a
 * module's base address and register span before wrapping that range in an FpgaCore.
 */
using System;
using System.IO;
using System.Globalization;
using System.IO.MemoryMappedFiles;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Mono.Unix.Native;

namespace FENVAVEL.Echo.Hardware
{
    public static class DevMem
    {
        /// <summary>
        /// Set only at the end of Initialize, after the XSA is loaded; OpenCore and GetDmaBuffer
        /// throw InvalidOperationException while it is false.
        /// </summary>
        public static bool Initialized { get; private set; } = false;

        private static string? _fileName;
        /// <summary>
        /// Stays -1 unless the Linux Arm64 branch of Initialize opened the device, and -1 selects
        /// the MemoryMappedFile path in GetAccessor and GetDmaBuffer.
        /// </summary>
        private static int _mmapDevMemFd = -1;
        /// <summary>
        /// After using <see cref="Mono.Unix.Native.Syscall"/> to open/access the file then we cannot use the <see cref="MemoryMappedFile"/>, we get a race condition otherwise leading to a core dump of invalid memory access. Currently using fd counts on needing to either use <see cref="Mono.Unix.Native.Syscall"/> or else suffering a segmentation fault core dump.
        /// </summary>
        private static MemoryMappedFile? _mmapFileDevMem;
        private static ExtractFromXSA? _xsa;

        public static void Initialize(string devMemFilePath = "/dev/mem", string xsaFilePath = CompositorHardwareConstants.EmbeddedXsaFile)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && RuntimeInformation.OSArchitecture == Architecture.Arm64 && File.Exists(devMemFilePath))
            {
                _mmapDevMemFd = Syscall.open(devMemFilePath, OpenFlags.O_RDWR | OpenFlags.O_SYNC);
                if (_mmapDevMemFd < 0)
                {
                    throw new ArgumentException($"Failed to open \"{devMemFilePath}\"", nameof(devMemFilePath));
                }
                _fileName = devMemFilePath;
            }
            else
            {
                // Here the path is only the name of a shared memory map of 0xFFFFFFFF bytes, not a
                // file on disk, so the rest of the class works against ordinary shared memory.
                _mmapFileDevMem = MemoryMappedFile.CreateOrOpen(devMemFilePath, 0xFFFFFFFF, MemoryMappedFileAccess.ReadWrite);
                _fileName = devMemFilePath;
            }
            // ExtractFromXSA logs instead of throwing on a bad archive, so Initialize can succeed
            // with an empty module table; OpenCore's lookup of any VLNV then throws
            // KeyNotFoundException.
            _xsa = new ExtractFromXSA(xsaFilePath);
            Initialized = true;
        }

        public static bool OpenCore(string? vlnv, [MaybeNullWhen(false)] out FpgaCore core)
        {
            // The predicate accepts every module, so this returns the first module for the VLNV in
            // the name order of the XSA table.
            return OpenCore(vlnv, m => true, out core);
        }

        private static IPrimitiveAccessor GetAccessor(long offset, uint size)
        {
            if (_mmapDevMemFd != -1)
            {
                var ptr = mmapPosixWithCheck(offset, size);
                return new PosixRawMappedBuffer(ptr, 0, size);
            }
            return new MemoryMappedBuffer(_mmapFileDevMem!, offset, size);
        }

        public static bool OpenCore(string? vlnv, Predicate<ExtractFromXSA.Module> predicate, [MaybeNullWhen(false)] out FpgaCore core)
        {
            if (!Initialized)
            {
                throw new InvalidOperationException("DevMem.Initialize not called");
            }
            // A null VLNV throws ArgumentNullException, and a VLNV absent from the XSA throws
            // KeyNotFoundException from the dictionary indexer rather than returning false.
            foreach (var module in _xsa!.Modules[vlnv ?? throw new ArgumentNullException(nameof(vlnv))])
            {
                if (predicate(module))
                {
                    // One 4096-byte page is mapped when the module has no usable HIGHADDR
                    // parameter.
                    uint size = 4096;
                    // HIGHADDR is the module's C_HIGHADDR after ExtractFromXSA strips its prefix;
                    // it is tried as decimal first, then as hex after a 0x prefix.
                    if (module.Parameters.TryGetValue("HIGHADDR", out var highaddrString) && (uint.TryParse(highaddrString, out var highaddr)
                        || (highaddrString.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && uint.TryParse(highaddrString.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out highaddr))))
                    {
                        // The range is inclusive: base 0xA0000000 with HIGHADDR 0xA000FFFF gives
                        // 0x10000 bytes.
                        size = highaddr - module.BaseAddress + 1;
                    }
                    core = new FpgaCore(GetAccessor(module.BaseAddress, size), module);
                    return true;
                }
            }
            core = null;
            return false;
        }

        public static IDmaBuffer GetDmaBuffer(long offset, int size, ushort contentId, bool initialize)
        {
            if (!Initialized)
            {
                throw new InvalidOperationException("DevMem.Initialize not called");
            }
            if (_mmapDevMemFd != -1)
            {
                // The mapping itself begins at offset, so the buffer start and the slice offset
                // are both 0.
                return new DmaBufferPosixRaw(mmapPosixWithCheck(offset, (ulong)size), 0, 0, contentId, size, initialize);
            }
            return new DmaBuffer(_mmapFileDevMem!.CreateViewAccessor(offset, size), 0, 0, contentId, size, initialize);
        }

        private static IntPtr mmapPosixWithCheck(long offset, ulong size)
        {
            // Each call creates a new shared read/write mapping; POSIX mmap requires the offset to
            // be a multiple of the page size.
            var ptr = Syscall.mmap(IntPtr.Zero, size, MmapProts.PROT_WRITE | MmapProts.PROT_READ, MmapFlags.MAP_SHARED, _mmapDevMemFd, offset);
            if (ptr == Syscall.MAP_FAILED)
            {
                throw new FileLoadException($"Unable to mmap \"{_fileName}\" offset {offset} size {size}");
            }
            return ptr;
        }
    }
}
