/*
 * Allocates, arranges and clears channel allocations, each acting on a given Configurator.
 */
namespace FENVAVEL.Echo.Configuration
{
    // <IArrangeChannels>
    public interface IArrangeChannels
    {
        void AllocateChannels(Configurator sys);
        void ArrangeChannels(Configurator sys);
        void ClearChannelAllocations(Configurator sys);
    }
}
