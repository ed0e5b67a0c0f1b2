/*
 * Loads the view's XAML, binds its named controls to fields, and routes the alert viewer's Status
 * changes to AlertViewerStatusChanged.
 */
namespace FENVAVEL.Echo.DiagnosticsView.Views;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using System;

public partial class ConfigurationView
{
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);

        _mainCarousel = this.FindControl<Carousel>("MainCarousel")!;
        _tabButtonsPanel = this.FindControl<StackPanel>("TabButtonsPanel")!;
        _configurationsButton = this.FindControl<ToggleButton>("ConfigurationsButton")!;
        _alertsButton = this.FindControl<ToggleButton>("AlertsButton")!;
        _alertsViewer = this.FindControl<AlertViewerView>("AlertsViewer")!;
        _alertsViewer.GetObservable(AlertViewerView.StatusProperty).Subscribe(AlertViewerStatusChanged);
    }
}
