/*
 * Handle returned for a started timer, which the caller can stop.
 */
namespace FENVAVEL.Concurrency
{
    public interface ITimer
    {
        void Stop();
    }
}
