/*
 * Puts the calling thread to sleep through IThisThread, so code that waits can be given another
 * IThisThread.
 */
using System.Threading;

namespace FENVAVEL.Concurrency.Thread
{
    [IgnoreCodeCoverage]
    public class SystemThreadingThisThread : IThisThread
    {
        public void Sleep(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }
    }
}
