/*
 * Reads a single bandwidth value, as a double, for a Configurator.
 */
namespace FENVAVEL.Echo.Configuration
{
    // <IBandwidthReader>
    public interface IBandwidthReader
    {
        double GetBandwidth(Configurator sys);
    }
}
