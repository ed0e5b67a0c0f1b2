/*
 * Runs each action to completion on the calling thread before returning, so its exceptions reach
 * the caller; name and isBackground are ignored, and the returned NullThread's Join returns at
 * once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using FENVAVEL.Concurrency.Threading;

namespace FENVAVEL.Concurrency.ThreadStrategy
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class SequentialThreadStrategy : IThreadStrategy
    {
        public IThread Run(string name, Action action, bool isBackground = true)
        {
            action();
            return new NullThread();
        }

        public void RunInPool(Action action)
        {
            action();
        }
    }
}
