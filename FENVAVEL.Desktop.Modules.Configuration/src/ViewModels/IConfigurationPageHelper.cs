/*
 * Describes a helper that loads empty or current configurations asynchronously, reports its state,
 * and advances pages.
 */
using System.Threading.Tasks;
namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public interface IConfigurationPageHelper
    {
        bool Initialized { get; }
        bool IsNewConfiguration { get; }
        int SelectedTabIndex { get; }

        Task LoadEmptyConfiguration();
        Task LoadCurrentConfiguration();
        void GoToNextPage();
    }
}
