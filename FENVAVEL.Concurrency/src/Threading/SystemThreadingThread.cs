/*
 * Wraps a System.Threading.Thread as an IThread; Join blocks the caller until that thread has
 * finished.
 */
using System.Threading;

namespace FENVAVEL.Concurrency.Threading
{
    public class SystemThreadingThread : IThread
    {
        private readonly System.Threading.Thread _wrappedThread;

        public SystemThreadingThread(System.Threading.Thread wrappedThread)
        {
            _wrappedThread = wrappedThread;
        }

        public void Join()
        {
            _wrappedThread.Join();
        }
    }
}
