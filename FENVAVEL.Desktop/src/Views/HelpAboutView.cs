/*
 * The code-behind for a Help/About RadWindow wires its view model through Prism's locator and
 * shows itself as a modal dialog.
 */
using System.Windows;
using FENVAVEL.Desktop.Contracts.Data;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Views
{
    /// <summary>
    /// Interaction logic for HelpAboutView.xaml
    /// </summary>
    public partial class HelpAboutView : RadWindow, IHelpAboutView
    {
        public HelpAboutView()
        {
            // The style is looked up by the RadWindow type key; FindResource throws if no such
            // resource is reachable.
            Style = (Style)FindResource(typeof(RadWindow));
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);
            InitializeComponent();
        }

        public void ShowMyView()
        {
            ShowDialog();
        }
    }
}
