/*
 * Hands out stopwatches and takes them back once the caller is done.
 */
namespace FENVAVEL.Concurrency
{
    public interface IStopwatchFactory
    {
        IStopwatch Make();
        void Release(IStopwatch stopwatch);
    }
}
