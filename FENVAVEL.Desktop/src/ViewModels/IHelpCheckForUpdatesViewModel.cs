/*
 * Declares a view model that exposes one command, CheckForUpdates.
 */
namespace FENVAVEL.Desktop.ViewModels
{
    using System.Windows.Input;

    public interface IHelpCheckForUpdatesViewModel
    {
        ICommand CheckForUpdates { get; }
    }
}
