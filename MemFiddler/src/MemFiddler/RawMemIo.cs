using System;
using System.Runtime.InteropServices;
using FENVAVEL.Echo.Hardware.Linux;

namespace MemFiddler;

/// <summary>
/// This class provides a way to access the physical memory of the board directly using the /dev/mem
/// device file. This is useful for accessing memory that is not mapped into the process's address
/// space. This class is not a replacement for the kernel driven devices btw.
/// </summary>
class RawMemIo : IMemIo
{
    private int _fd;
    private bool _disposed;
    private const int PAGE_SHIFT = 12;
    private const int PAGE_SIZE = 4096;
    private const int PAGE_MASK = unchecked(~(PAGE_SIZE - 1)); // 4096 page size equivalent in C (~(0x1000-1)) 
    private const int OFT_MASK = PAGE_SIZE - 1;
    private const int bytesPerWord = 4; // 32-bit register size

    private nint _mappedAddress = IntPtr.Zero;

    public RawMemIo()
    {
        OpenMemoryDeviceFile();  
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
            return;

        // The finalizer path releases nothing; the descriptor is closed only through Dispose.
        if (disposing)
        {
            // Dispose managed resources.
            Deinit();
            _disposed = true;
        }
    }

    ~RawMemIo()
    {
        Dispose(false);
    }

    public void Deinit()
    {
        if (_mappedAddress != IntPtr.Zero)
        {
            UnmapAddress();
        }

        CloseMemoryDeviceFile();
    }

    public void OpenMemoryDeviceFile()
    {
        // On Windows _fd stays 0, which CloseMemoryDeviceFile treats as nothing to close.
        if( RuntimeInformation.IsOSPlatform(OSPlatform.Windows) )
            return;
        
        // O_SYNC makes /dev/mem mappings uncached, so register reads and writes reach the device
        // rather than a cache.
        _fd = Interop.open("/dev/mem",FileOpenFlags.O_RDWR | FileOpenFlags.O_SYNC);

        if (_fd == -1)
        {
            throw new Exception("Error opening /dev/mem.");
        }
    }

    public void CloseMemoryDeviceFile()
    {
        if (_fd != 0)
            Interop.close(_fd);
    }

    /// <summary>
    /// Maps the page containing the address. The mapping starts on a page size boundary (4096 bytes),
    /// the returned pointer includes the offset within that page.
    /// </summary>
    /// <param name="sysMemAddress"></param>
    /// <returns> </returns>
    /// <exception cref="ObjectDisposedException"></exception>
    private nint MapAddress(uint sysMemAddress)
    {
        if (_disposed)
            throw new ObjectDisposedException(GetType().FullName);
        
        // Splits the address into the page base and the offset within it; for example, 0x43C00123
        // gives offset 0x123 and base 0x43C00000.
        int offset = unchecked( (int)sysMemAddress & OFT_MASK);
        int baseAddress = unchecked( (int)sysMemAddress & PAGE_MASK); // Needs to be a page size boundary
        
        // MAP_SHARED is required so that writes go to the physical memory and not to a private
        // copy.
        _mappedAddress = Interop.mmap(
            IntPtr.Zero,
            PAGE_SIZE,
            MemoryMappedProtections.PROT_READ | MemoryMappedProtections.PROT_WRITE,            
            MemoryMappedFlags.MAP_SHARED,
            _fd,
            baseAddress);

        if (_mappedAddress == -1)
        {
            Console.WriteLine($"Failed to mmap 0x{sysMemAddress:X8}: {Marshal.GetLastPInvokeError()}");
            _mappedAddress = IntPtr.Zero;
            throw new Exception($"Error mapping 0x{sysMemAddress:X8} from /dev/mem.");
        }

        // Only this one page is mapped, so any access through the returned pointer must end within
        // 4096 bytes of the page base.
        return _mappedAddress + offset;
    }

    private void UnmapAddress()
    {
        Interop.munmap(_mappedAddress, PAGE_SIZE);
    }
    /// <summary>
    /// Writes the data word by word, starting at the address, within a single mapped page.
    /// </summary>
    /// <param name="sysMemAddress"></param>
    /// <param name="data"></param>
    public void write(uint sysMemAddress, byte[] data)
    {
        // Trailing bytes beyond a multiple of four are neither written nor read. An empty array
        // still maps and unmaps the page but touches nothing.
        var wordCount = data.Length / bytesPerWord;
        // The whole buffer must fit in the page after the start offset, so offset plus data.Length
        // must not exceed 4096.
        nint virtAddr = MapAddress(sysMemAddress);

        // We're always dealing with 32-bit registers on the Zynq.
        for (var i = 0; i < wordCount; i++)
        {
            writeWord(virtAddr, data, i);
        }

        // Every public access maps and unmaps its own page, and _mappedAddress holds only the most
        // recent mapping.
        UnmapAddress();
    }

    /// <summary>
    /// Reads the data word by word, starting at the address, within a single mapped page.
    /// </summary>
    /// <param name="sysMemAddress"></param>
    /// <param name="data"></param>
    public void read(uint sysMemAddress, byte[] data)
    {
        var wordCount = data.Length / bytesPerWord;
        nint virtAddr = MapAddress(sysMemAddress);

        // We're always dealing with 32-bit registers on the Zynq.
        for (var i = 0; i < wordCount; i++)
        {
            readWord(virtAddr, data, i);
        }

        UnmapAddress();
    }

    /// <summary>
    /// This method assumes the baseAddress as already been mapped. This method should be private.
    /// Only other cool hackers should call it. Writes a word from source to the mapped memory.
    /// </summary>
    /// <param name="baseAddress">The mapped address</param>
    /// <param name="source"></param>
    /// <param name="wordOffset">The word offset from the start of the mapped address</param>
    public void writeWord(nint baseAddress, byte[] source, int wordOffset = 0)
    {
        int managedOffset = wordOffset * bytesPerWord;
        // The byte offset into the mapping equals the byte offset into the array, so word i goes
        // to baseAddress + 4 * i.
        var p = baseAddress + (wordOffset * bytesPerWord);

        // Copies bytes count, starting at managedOffset in the source array to the unmanaged memory pointed to by pointer. ie copies to the pointer
        Marshal.Copy(source, managedOffset, p, bytesPerWord);
    }

    /// <summary>
    /// This method assumes the baseAddress as already been mapped. This method should be private.
    /// Only other cool hackers should call it.
    /// </summary>
    /// <param name="baseAddress"></param>
    /// <param name="destination"></param>
    /// <param name="wordOffset"></param>
    public void readWord(nint baseAddress, byte[] destination, int wordOffset = 0)
    {
        int managedOffset = wordOffset * bytesPerWord;
        var p            = baseAddress + (wordOffset * bytesPerWord);

        Marshal.Copy(p, destination, managedOffset, bytesPerWord);
    }

    public void writeWord(uint sysMemAddress, byte[] source, int wordOffset)
    {
        int managedOffset = wordOffset * bytesPerWord;
        // The word offset moves the physical address itself, so the page is worked out again; for
        // example, wordOffset 3 means address + 12 and bytes 12 to 15.
        sysMemAddress += (uint)(wordOffset * bytesPerWord);
        
        nint p = MapAddress(sysMemAddress);
        
        
        // Copies bytes count, starting at managedOffset in the source array to the unmanaged memory pointed to by pointer. ie copies to the pointer
        Marshal.Copy(source, managedOffset, p, bytesPerWord);
        
        UnmapAddress();

    }

    public void readWord(uint sysMemAddress, byte[] destination, int wordOffset)
    {
        int managedOffset = wordOffset * bytesPerWord;
        sysMemAddress += (uint)(wordOffset * bytesPerWord);
        
        nint p = MapAddress(sysMemAddress);
        
        Marshal.Copy(p, destination, managedOffset, bytesPerWord);
        
        UnmapAddress();
    }


    public void WriteUInt32(uint sysMemAddress, uint value)
    {
        nint p = MapAddress(sysMemAddress);
        // The cast keeps the bit pattern, so 0x80000000 is stored unchanged.
        Marshal.WriteInt32(p, (int)value);
        UnmapAddress();
    }

    public uint ReadUInt32(uint sysMemAddress)
    {
        nint p = MapAddress(sysMemAddress);
        int r  = Marshal.ReadInt32(p);

        UnmapAddress();
        return (uint)r;
    }

    public void readModifyWriteUInt32(uint sysMemAddress, uint value, uint startBit, uint endBit)
    {
        nint addr   = MapAddress(sysMemAddress);
        // The read and the write are separate accesses, so hardware changes between them are
        // overwritten.
        uint memVal = (uint)Marshal.ReadInt32(addr);

        memVal.SetBits(startBit, endBit, value);
        Marshal.WriteInt32(addr, (int)memVal);

        UnmapAddress();
    }

    public void WriteUInt32Masked(uint sysMemAddress, uint value, uint mask)
    {
        nint addr = MapAddress(sysMemAddress);
        
        var memVal = (uint)Marshal.ReadInt32(addr);
        memVal &= ~mask;
        // value is ORed in unshifted, so it must already sit inside mask. For example, a register
        // of 0x12A4 with mask 0xF0 and value 0x30 becomes 0x1234.
        memVal |= value;
        
        Marshal.WriteInt32(addr, (int)memVal);

        UnmapAddress();
    }

   

    private void printDataBytes(byte[] data)
    {
        for (var i = 0; i < data.Length; i++)
        {
            Console.Write($"{data[i]:X} ");
        }

        Console.WriteLine("");
    }
}
