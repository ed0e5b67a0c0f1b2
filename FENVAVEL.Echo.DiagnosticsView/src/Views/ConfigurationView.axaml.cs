/*
 * Switches carousel pages through a row of toggle buttons whose TabIndex equals the page index,
 * and flashes the alerts button while the alert viewer reports a status. Ctrl+Tab and
 * Ctrl+Shift+Tab only check a button; checking one runs ToggleButton_Checked, which unchecks the
 * rest and moves the carousel.
 */
namespace FENVAVEL.Echo.DiagnosticsView.Views;

using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Extensions;
using System.Linq;
using System.Threading;
using static FENVAVEL.Echo.View.Resources;

public partial class ConfigurationView : UserControl
{
    private Carousel _mainCarousel = null!;
    private StackPanel _tabButtonsPanel = null!;
    private ToggleButton _configurationsButton = null!;
    private ToggleButton _alertsButton = null!;
    private AlertViewerView _alertsViewer = null!;

    public ConfigurationView() => InitializeComponent();

    /// <summary>
    /// Set while a flashing thread runs, so further status changes start no second thread; the
    /// thread clears it once its loop ends.
    /// </summary>
    private bool _isAlerting;
    private void AlertViewerStatusChanged(AlertViewerView.AlertStatus status)
    {
        if (_isAlerting || status == AlertViewerView.AlertStatus.None) return;

        _isAlerting = true;
        // Each second the loop rereads _alertsViewer.Status and alternates the button between the
        // error or warning brush and its normal background. Brush changes are posted to the UI
        // thread because controls may only be touched there.
        var thread = new Thread(() =>
        {
            var isAltAlert = false;

            while (_alertsViewer.Status != AlertViewerView.AlertStatus.None)
            {
                isAltAlert = !isAltAlert;

                Avalonia.Threading.Dispatcher.UIThread.Post(() =>
                {
                    if (isAltAlert)
                        _alertsButton.Background = _alertsViewer.Status == AlertViewerView.AlertStatus.Error ? ErrorBrush : WarningBrush;
                    else
                        _alertsButton.Background = ButtonBackgroundBrush;
                });

                Thread.Sleep(1000);
            }

            // Once the status is back to None, restores the normal background in case the last
            // tick left it coloured.
            Avalonia.Threading.Dispatcher.UIThread.Post(() => _alertsButton.Background = ButtonBackgroundBrush);

            _isAlerting = false;
        });
        // A background thread does not keep the process alive at exit.
        thread.IsBackground = true;
        thread.Start();
    }

    private void ConfigurationView_KeyDown(object? sender, KeyEventArgs e)
    {
        //CTRL-TAB or CTRL-SHIFT-TAB
        if (e.Key == Key.Tab && e.KeyModifiers.HasFlag(KeyModifiers.Control))
        {
            // Wraps around at both ends: with three pages, Ctrl+Shift+Tab from page 0 gives 2, and
            // Ctrl+Tab from page 2 gives 0.
            int index;
            if (e.KeyModifiers.HasFlag(KeyModifiers.Shift))
                index = _mainCarousel.SelectedIndex > 0 ? _mainCarousel.SelectedIndex - 1 : _mainCarousel.ItemCount - 1;
            else
                index = _mainCarousel.SelectedIndex >= _mainCarousel.ItemCount - 1 ? 0 : _mainCarousel.SelectedIndex + 1;

            // Checks the matching button instead of setting the carousel directly, so
            // ToggleButton_Checked does the switch and unchecks the others.
            var button = _tabButtonsPanel.Children.OfType<ToggleButton>().FirstOrDefault(b => b.TabIndex == index);
            if (button != null)
                button.IsChecked = true;
            e.Handled = true;
        }
    }

    private void ToggleButton_Checked(object? sender, RoutedEventArgs e)
    {
        // Returns early while _mainCarousel is still null, so nothing runs before the fields are
        // set.
        if (_mainCarousel is null) return;

        var tb = sender as ToggleButton;
        _tabButtonsPanel.Children.OfType<ToggleButton>().Where(b => b != tb).ForEach(c => c.IsChecked = false);
        _mainCarousel.SelectedIndex = tb!.TabIndex;
    }

    private void ConfigurationListView_KeyDown(object? sender, KeyEventArgs e)
    {
        if (e.Key == Key.Escape)
        {
            _configurationsButton.IsChecked = false;
            _configurationsButton.Focus();
        }
    }
}
