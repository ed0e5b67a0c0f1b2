namespace Calrevel.Peripherals.Transports
{
    public class SyncUdpSocket
    {
    }
}
