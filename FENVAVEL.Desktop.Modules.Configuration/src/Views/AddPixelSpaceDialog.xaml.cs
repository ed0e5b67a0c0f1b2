/*
 * Code-behind for a modal add dialog: it applies the shared RadWindow style, lets Prism attach the
 * view model, and its two buttons report the choice through DialogResult.
 */
namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    using System.Windows;
    using Telerik.Windows.Controls;
    using ViewModels;

    public partial class AddPixelSpaceDialog : RadWindow
    {
        /// <summary>
        /// Null when the DataContext is not an AddPixelSpaceDialogViewModel.
        /// </summary>
        public AddPixelSpaceDialogViewModel Model => DataContext as AddPixelSpaceDialogViewModel;

        public AddPixelSpaceDialog()
        {
            Style = (Style)FindResource(typeof(RadWindow));
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);
            InitializeComponent();
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
