/*
 * Code-behind that loads the control's XAML markup when the control is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views {

  public class EdgeInPropertiesView : UserControl {

    public EdgeInPropertiesView() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      AvaloniaXamlLoader.Load(this);
    }
  }
}
