/*
 * Exposes RowHeight as a bindable property and recomputes it whenever the control's bounds change.
 * After a fixed 148 units are set aside, the 37 rows share the rest of the height equally.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System;
using System.Reactive.Linq;

namespace FENVAVEL.Echo.DiagnosticsView.Views;

public class DashboardView : UserControl
{
    public static readonly DirectProperty<DashboardView, double> RowHeightProperty =
        AvaloniaProperty.RegisterDirect<DashboardView, double>(nameof(RowHeight), o => o.RowHeight, (o, v) => o.RowHeight = v);

    public double RowHeight
    {
        get => _rowHeight;
        set => SetAndRaise(RowHeightProperty, ref _rowHeight, value);
    }
    private double _rowHeight = 24;

    private const int Rows = 37;

    public DashboardView()
    {
        this.InitializeComponent();

        this.GetObservable(BoundsProperty).Subscribe(b =>
        {
            // Zero height is skipped. For example, a height of 1036 gives (1036 - 148) / 37 = 24,
            // which equals the starting value.
            if (b.Height > 0)
                RowHeight = (b.Height - 148) / Rows;
        });
    }

    private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
}
