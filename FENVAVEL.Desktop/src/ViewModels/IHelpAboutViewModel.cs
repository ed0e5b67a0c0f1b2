/*
 * Declares bindable state for an about view: an observable list of third-party software entries, a
 * display-information model and a command named OpenLicenseFileSaveCommand.
 */
namespace FENVAVEL.Desktop.ViewModels
{
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    using FENVAVEL.Desktop.Contracts.Data.HelpAbout.Model;

    public interface IHelpAboutViewModel
    {
        ObservableCollection<IThirdPartySoftwareModel> ThirdPartySoftwareList { get; set; }
        IHelpAboutDisplayInformationModel HelpAboutDisplayInformationModel { get; set; }
        ICommand OpenLicenseFileSaveCommand { get; }
    }
}
