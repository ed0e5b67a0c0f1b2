using System;

namespace FENVAVEL.Data.System;

/// <summary>
/// The six octets of a hardware address, Item1 first.
/// </summary>
public class MacAddress(byte item1, byte item2, byte item3, byte item4, byte item5, byte item6)
    : Tuple<byte, byte, byte, byte, byte, byte>(item1, item2, item3, item4, item5, item6)
{
}
