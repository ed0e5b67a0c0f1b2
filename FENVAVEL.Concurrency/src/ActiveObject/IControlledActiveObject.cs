/*
 * Adds lifecycle control to an active object: start, stop gracefully or immediately (optionally
 * blocking until stopped), and abort.
 */
using System;

namespace FENVAVEL.Concurrency.ActiveObject
{
    public interface IControlledActiveObject : IActiveObject
    {
        void Start();
        void Stop(bool blockUntilStopped, Action lastActionBeforeStopping = null);
        void StopImmediately(bool blockUntilStopped);
        void Abort();
    }
}
