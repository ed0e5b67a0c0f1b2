/*
 * Hands out events whose calls all return true at once; initialState is ignored.
 */
namespace FENVAVEL.Concurrency.ManualResetEvent
{
    public class NonBlockingManualResetEventFactory : IManualResetEventFactory
    {
        public IManualResetEvent Make(bool initialState)
        {
            return new NonBlockingManualResetEvent();
        }
    }
}
