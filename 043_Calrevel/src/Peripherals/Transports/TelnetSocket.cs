namespace Calrevel.Peripherals.Transports
{
    public class TelnetSocket
    {
    }
}
