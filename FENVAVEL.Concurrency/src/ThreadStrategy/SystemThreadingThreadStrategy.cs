/*
 * Runs actions either on a new named thread, returning an IThread whose Join waits for it, or on
 * the .NET thread pool, which returns no handle.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using FENVAVEL.Concurrency.Threading;

namespace FENVAVEL.Concurrency.ThreadStrategy
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class SystemThreadingThreadStrategy : IThreadStrategy
    {
        public IThread Run(string name, Action action, bool isBackground = true)
        {
            var thread = new System.Threading.Thread(() => action())
            {
                Name = name,
                IsBackground = isBackground
            };
            // isBackground defaults to true, so such a thread does not by default keep the process
            // running.
            thread.Start();
            return new SystemThreadingThread(thread);
        }

        public void RunInPool(Action action)
        {
            ThreadPool.QueueUserWorkItem(o => action());
        }
    }
}
