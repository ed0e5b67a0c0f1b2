/*
 * Reports a channel count and frame-buffer bandwidth for a given Configurator.
 */
namespace FENVAVEL.Echo.Configuration
{
    // <IBandwidthChannelFrameBuffer>
    public interface IBandwidthChannelFrameBuffer
    {
        int GetChannelCount(Configurator sys);
        double FrameBufferBandwidth(Configurator sys);
    }
}
