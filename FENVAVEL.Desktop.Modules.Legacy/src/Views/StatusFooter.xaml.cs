using FENVAVEL.Desktop.Modules.Legacy.ViewModels;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// The status footer; the message router reaches its view model through DataContext.
    /// </summary>
    public partial class StatusFooter
    {
        public StatusFooter(StatusFooterViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
