/*
 * Code-behind for a user control whose constructor loads its paired XAML markup through
 * AvaloniaXamlLoader.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views {

  public class DiagnosticsOutputView : UserControl {

    public DiagnosticsOutputView() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      AvaloniaXamlLoader.Load(this);
    }
  }
}
