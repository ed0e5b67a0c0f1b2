/*
 * Loads the view's XAML and binds its carousel and toolbar controls to fields.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views {

  public partial class DiagnosticsView {
    private void InitializeComponent() {
      AvaloniaXamlLoader.Load(this);

      _mainCarousel = this.FindControl<Carousel>("MainCarousel")!;
      _toolBar = this.FindControl<Border>("ToolBar")!;
      _toolBarContainer = this.FindControl<StackPanel>("ToolBarContainer")!;
    }
  }
}
