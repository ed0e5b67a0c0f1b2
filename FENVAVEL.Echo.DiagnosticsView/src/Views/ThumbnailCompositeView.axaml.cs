/*
 * Code-behind for the composite thumbnail view: it subscribes to its own property changes, then
 * loads its XAML layout.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views
{
    public class ThumbnailCompositeView : UserControl
    {
        public ThumbnailCompositeView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            PropertyChanged += ThumbnailCompositeView_PropertyChanged;
            AvaloniaXamlLoader.Load(this);
        }

        private void ThumbnailCompositeView_PropertyChanged(object sender, Avalonia.AvaloniaPropertyChangedEventArgs e)
        {
            if (e.Property.Name == "DataContext")
            {
            }
        }
    }
}
