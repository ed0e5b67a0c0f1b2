/*
 * Declares a source that raises VerticalInterrupt with a count between Startup and Shutdown.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;

    public interface IVerticalInterruptSource
    {
        event Action<ulong> VerticalInterrupt;

        ulong ProcessingViCount { get; }

        bool Startup();

        bool Shutdown();
    }
}
