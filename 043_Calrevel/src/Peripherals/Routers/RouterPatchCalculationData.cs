namespace Calrevel.Peripherals.Routers
{
    public class RouterPatchCalculationData
    {
    }
}
