namespace MemFiddler;

/// <summary>
/// Fields are plain and unsynchronized, so readers on other threads may see stale tick values.
/// </summary>
internal class VIProcessTimingData
{
    public ulong VICount;
    public long  VITick;
    // Crappy, but not worrying right now about CPU caching etc..
    public long FirstConfigMessageReceivedTick;
    public long BufferCopyDoneMessageProcStartTick;
    public long MessageProcDoneTick;
    public long DmaDoneBufferFlipTick;
}
