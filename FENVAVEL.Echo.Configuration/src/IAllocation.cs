namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// Contract for an allocation step that sizes input and output channel counts and a bandwidth
    /// figure against a Configurator.
    /// </summary>
    public interface IAllocation                                 // <IAllocation>
    {
        bool Allocate(Configurator sys);

        int InputChannels { get; set; }                         // <Settable> # I/P channels.
        int OutputChannels { get; set; }                        // <Settable> # O/P channels.

        /// <summary>
        /// Bandwidth is system-wide, so changing it affects every allocation that reads it.
        /// </summary>
        double Bandwidth { get; set; }                          // <Settable> Affects the whole system.
    }
}
