/*
 * Replaces the memory an existing object reads and writes; MemoryBuffer and Packet implement it.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;

    public interface ISetBuffer
    {
        void SetBuffer(Memory<byte> buffer);
    }
}
