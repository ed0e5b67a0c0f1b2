/*
 * Manual-reset signal: set, reset, and wait, optionally with a millisecond timeout.
 */
namespace FENVAVEL.Concurrency
{
    public interface IManualResetEvent
    {
        bool Reset();
        bool Set();
        bool WaitOne();
        bool WaitOne(int timeoutMs);
    }
}
