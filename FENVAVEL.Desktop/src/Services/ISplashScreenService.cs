/*
 * Declares a contract with a single parameterless Start method.
 */
namespace FENVAVEL.Desktop.Services
{
    public interface ISplashScreenService
    {
        void Start();
    }
}
