/*
 * Declares a contract with one method that accepts a text message to record.
 */
namespace FENVAVEL.Desktop
{
    public interface IShellLoadingEventLogger
    {
        void Log(string message);
    }
}
