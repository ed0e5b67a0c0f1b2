/*
 * Stands in for hardware memory with an in-memory dictionary keyed by address and logs every
 * access to the console; an address never written reads as 0.
 */
namespace MemFiddler;

internal class SimMemIo : IMemIo
{
    private readonly Dictionary<uint, uint> _values = new();

    public SimMemIo()
    {
        Console.WriteLine("Using Simulated MemIo");
    }

    public void Dispose() { } // NOP

    public uint ReadUInt32(uint sysMemAddress)
    {
        if (_values.TryGetValue(sysMemAddress, out uint value))
        {
            Console.WriteLine($"0x{sysMemAddress:X8} -> 0x{value:X8}");
            return value;
        }
        Console.WriteLine($"0x{sysMemAddress:X8} -> 0x00000000");
        return 0;
    }

    public void WriteUInt32(uint sysMemAddress, uint value)
    {
        _values[sysMemAddress] = value;
        Console.WriteLine($"0x{sysMemAddress:X8} <- 0x{value:X8}");
    }

    public void WriteUInt32Masked(uint sysMemAddress, uint value, uint mask)
    {
        if (!_values.TryGetValue(sysMemAddress, out uint currentValue))
        {
            currentValue = 0;
        }
        uint previousValue = currentValue;
        // Clears the masked bits, then ORs in value as given; stored 0xFFFF0000 with mask
        // 0x000000FF and value 0x12 gives 0xFFFF0012.
        currentValue &= ~mask;
        currentValue |= value;
        _values[sysMemAddress] = currentValue;
        Console.WriteLine($"0x{sysMemAddress:X8} <- 0x{currentValue:X8} was 0x{previousValue:X8}");
    }
}
