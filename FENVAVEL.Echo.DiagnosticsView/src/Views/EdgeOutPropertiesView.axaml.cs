/*
 * Code-behind for a user control that loads its paired XAML markup on construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views {

  public class EdgeOutPropertiesView : UserControl {

    public EdgeOutPropertiesView() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      AvaloniaXamlLoader.Load(this);
    }
  }
}
