/*
 * Code-behind for a control that loads its XAML and exposes AbsoluteRowHeight, defaulting to 24,
 * as a bindable direct property.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views {

  public class EdgeInfoView : UserControl {
    public static readonly DirectProperty<EdgeInfoView, double> AbsoluteRowHeightProperty =
      AvaloniaProperty.RegisterDirect<EdgeInfoView, double>(
        nameof(AbsoluteRowHeight), o => o.AbsoluteRowHeight, (o, v) => o.AbsoluteRowHeight = v);

    private double _absoluteRowHeight = 24.0;
    public double AbsoluteRowHeight {
      get => _absoluteRowHeight;
      // SetAndRaise stores the value and raises a property-change notification only when the value
      // differs.
      set => SetAndRaise(AbsoluteRowHeightProperty, ref _absoluteRowHeight, value);
    }

    public EdgeInfoView() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      AvaloniaXamlLoader.Load(this);
    }
  }
}
