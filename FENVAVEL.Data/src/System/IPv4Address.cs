/*
 * IPv4 address held as a tuple of four octets in order. It offers text and IPAddress forms and a
 * zero test.
 */
using System;
using System.Net;

namespace FENVAVEL.Data.System;

public class IPv4Address : Tuple<byte, byte, byte, byte>
{
    public string Address => $"{Item1}.{Item2}.{Item3}.{Item4}";

    public IPAddress IpAddress()
    {
        // Item1 becomes the first byte of the address, so 192,168,0,5 maps to 192.168.0.5.
        return new IPAddress([Item1, Item2, Item3, Item4]);
    }

    public IPv4Address(byte item1, byte item2, byte item3, byte item4) : base(item1, item2, item3, item4)
    {

    }

    public bool IsZero()
    {
        return Item1 == 0 && Item2 == 0 && Item3 == 0 && Item4 == 0;
    }
}
