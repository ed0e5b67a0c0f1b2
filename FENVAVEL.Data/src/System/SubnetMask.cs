/*
 * Holds a subnet mask's four octets as an immutable tuple, and checks whether all of them are
 * zero.
 */
using System;

namespace FENVAVEL.Data.System;

public class SubnetMask(byte item1, byte item2, byte item3, byte item4)
    : Tuple<byte, byte, byte, byte>(item1, item2, item3, item4)
{
    public bool IsZero()
    {
        return Item1 == 0 && Item2 == 0 && Item3 == 0 && Item4 == 0;
    }
}
