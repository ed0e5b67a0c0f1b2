/*
 * Hosts a configuration list whose view model is created with the control and set as its data
 * context, with button and double-tap handlers forwarding to it.
 */
namespace FENVAVEL.Echo.DiagnosticsView.Views
{
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using Avalonia.Markup.Xaml;
    using FENVAVEL.Echo.DiagnosticsView.ViewModels;

    public class ConfigurationListView : UserControl
    {
        private ConfigurationListViewModel _vm;

        public ConfigurationListView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);

            this.DataContext = _vm = new ConfigurationListViewModel();
        }
        
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Add takes the name typed above the buttons (a binding can call only a method of no or one object parameter).
            _vm?.Add(this.FindControl<TextBox>("ConfigName")?.Text);
        }

        private void ListBox_DoubleTapped(object sender, RoutedEventArgs e)
        {
            // Loads only when the double-tap hits a text block or an element whose direct visual
            // parent is a list item, so taps on empty list space do nothing.
            if (e.Source is TextBlock || Avalonia.VisualTree.VisualExtensions.GetVisualParent(e.Source as Visual) is ListBoxItem)
                _vm?.Load();
        }
    }
}
