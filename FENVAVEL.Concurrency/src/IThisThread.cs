/*
 * Lets code pause the current thread for a number of milliseconds.
 */
namespace FENVAVEL.Concurrency
{
    public interface IThisThread
    {
        void Sleep(int milliseconds);
    }
}
