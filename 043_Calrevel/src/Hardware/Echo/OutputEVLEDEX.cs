namespace Calrevel.Hardware.Echo
{
    class OutputEVLEDEX
    {
    }
}
