/*
 * Conversion constants for 100-nanosecond ticks, the unit of DateTime.Ticks used in timing; ten
 * ticks make one microsecond.
 */
namespace MemFiddler;
class TimingHelper
{
    public static readonly long TicksPerSecond = 10_000_000;
    public static readonly long TicksPerUs     = TicksPerSecond / 1000000;
    public static readonly float SecondsPerTick = 1.0f / TicksPerSecond;
    public static readonly float MsPerTick = SecondsPerTick * 1000.0f;
    public static readonly float UsPerTick = SecondsPerTick * 1000.0f*1000.0f;
}
