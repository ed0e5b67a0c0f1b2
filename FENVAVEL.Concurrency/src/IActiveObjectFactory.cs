/*
 * Builds active objects for a scheduling policy and ends them either gracefully, with an optional
 * final action, or by force.
 */
using System;

namespace FENVAVEL.Concurrency
{
    public interface IActiveObjectFactory
    {
        IActiveObject Make(ActiveObjectScheduler scheduler, bool isBackgroundThread = false, string name = null);
        void Release(IActiveObject activeObject, bool blockUntilStopped, Action lastActionBeforeStopping = null);
        void ForceStop(IActiveObject activeObject);
    }
}
