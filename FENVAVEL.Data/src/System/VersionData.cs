using System;

namespace FENVAVEL.Data.System;

public class VersionData(uint item1, uint item2, uint item3, uint item4) : Tuple<uint, uint, uint, uint>(item1, item2, item3, item4)
{
    public uint Major => Item1;

    public uint Minor => Item2;

    public uint Build => Item3;

    public uint Revision => Item4;

    /// <summary>
    /// Four parts separated by dots: 1, 2, 3, 4 prints as Version:1.2.3.4.
    /// </summary>
    public override string ToString() => $"Version:{Major}.{Minor}.{Build}.{Revision}";
}
