/*
 * Collects controls to update, split into those added before start and after start, and exposes
 * Startup and Shutdown.
 */
using System.Collections.Generic;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IMessageRouter
    {
        void AddControlsBeforeStart(IEnumerable<object> controlsToUpdate);

        void AddControlsAfterStart(IEnumerable<object> controlsToUpdate);

        void Startup();

        void Shutdown();
    }
}
