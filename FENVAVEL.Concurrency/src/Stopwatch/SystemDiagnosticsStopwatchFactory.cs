/*
 * Makes a new SystemDiagnosticsStopwatch on each call; Release does nothing with the stopwatch it
 * is given.
 */
namespace FENVAVEL.Concurrency.Stopwatch
{
    public class SystemDiagnosticsStopwatchFactory : IStopwatchFactory
    {
        public IStopwatch Make()
        {
            return new SystemDiagnosticsStopwatch();
        }

        public void Release(IStopwatch stopwatch)
        { }
    }
}
