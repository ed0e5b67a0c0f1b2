namespace Calrevel.Net
{
    public class SystemMachineMgr
    {
    }
}
