/*
 * Declares asynchronous operations to open a license file by name and to save one, with the save
 * returning a string.
 */
namespace FENVAVEL.Desktop.Services
{
    using System.Threading.Tasks;

    public interface IHelpAboutService
    {
        Task LicenseFileOpen(string fileName);
        Task<string> LicenseFileSave();
    }
}
