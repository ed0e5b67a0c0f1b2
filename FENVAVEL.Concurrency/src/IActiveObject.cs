/*
 * Minimal contract: accept an action to run later at a chosen priority.
 */
using System;

namespace FENVAVEL.Concurrency
{
    public interface IActiveObject
    {
        void Enqueue(Action message, bool catchUnhandledException = true, WorkPriority workPriority = WorkPriority.Medium);
    }
}
