namespace Calrevel.Hardware.Echo
{
    class StreamControlEVLEDEX
    {
    }
}
