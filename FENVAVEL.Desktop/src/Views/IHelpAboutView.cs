/*
 * Declares a view contract with one parameterless method, ShowMyView.
 */
namespace FENVAVEL.Desktop.Views
{
    public interface IHelpAboutView
    {
        void ShowMyView();
    }
}
