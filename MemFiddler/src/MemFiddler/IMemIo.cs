namespace MemFiddler;

/// <summary> Interface for system read/write of uint32-bit memory </summary>
public interface IMemIo : IDisposable
{
   uint ReadUInt32(uint sysMemAddress);

   void WriteUInt32(uint sysMemAddress, uint value);

   // careful using with memory from other sources -- can lead to unexpected results,
   // e.g. masked XilinxMemIo I/O won't set values in buffer coming from logical fiddler I/O
   void WriteUInt32Masked(uint sysMemAddress, uint value, uint mask);
}
