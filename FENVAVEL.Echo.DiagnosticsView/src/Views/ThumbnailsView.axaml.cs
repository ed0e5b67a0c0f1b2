/*
 * Code-behind that loads the XAML layout for the thumbnails view when it is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views
{
    public class ThumbnailsView : UserControl
    {
        public ThumbnailsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
