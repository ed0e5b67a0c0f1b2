namespace Calrevel.Common
{
    public class MachineStatus
    {
    }
}
