/*
 * Single-item tuple that holds the CPU temperature reading, with labelled text output.
 */
using System;

namespace FENVAVEL.Data.System;

public class SystemTemperatures(int cpuTempC) : Tuple<int>(cpuTempC)
{
    public int CpuTempC => Item1;

    public override string ToString()
    {
        return $"CPU temperature:{CpuTempC}";
    }
}
