/*
 * Code-behind for the thumbnail subscription view; its constructor only loads the matching XAML
 * layout.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views
{
    public class ThumbnailSubscriptionView : UserControl
    {
        public ThumbnailSubscriptionView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
