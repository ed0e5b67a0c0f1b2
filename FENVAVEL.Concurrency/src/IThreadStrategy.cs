/*
 * Runs actions on a named, joinable thread, background by default, or in a pool.
 */
using System;
using FENVAVEL.Concurrency.ActiveObject;

namespace FENVAVEL.Concurrency
{
    public interface IThreadStrategy
    {
        IThread Run(string name, Action action, bool isBackground = true);
        void RunInPool(Action action);
    }
}
