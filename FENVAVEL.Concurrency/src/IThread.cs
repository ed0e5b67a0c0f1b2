/*
 * Handle to a started thread; Join waits for it to finish.
 */
namespace FENVAVEL.Concurrency
{
    public interface IThread
    {
        void Join();
    }
}
