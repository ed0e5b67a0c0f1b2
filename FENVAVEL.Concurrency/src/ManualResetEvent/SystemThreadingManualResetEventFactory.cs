/*
 * Creates a wrapped ManualResetEvent that starts signalled when initialState is true and
 * unsignalled otherwise.
 */
using System.Threading;

namespace FENVAVEL.Concurrency.ManualResetEvent
{
    public class SystemThreadingManualResetEventFactory : IManualResetEventFactory
    {
        public IManualResetEvent Make(bool initialState)
        {
            return new SystemThreadingManualResetEvent(new System.Threading.ManualResetEvent(initialState));
        }
    }
}
