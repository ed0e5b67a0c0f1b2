/*
 * Shows a grid of alerts from one shared view model, and reports through Status whether an error
 * or warning was posted while the view was off screen. The view model is bound only once the
 * control first becomes visible. After that, attaching to or detaching from the visual tree marks
 * the view as on or off screen. While on screen, new alerts can auto-scroll into view. While off
 * screen, they raise Status instead.
 */
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Input;
using System;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.VisualTree;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;

namespace FENVAVEL.Echo.DiagnosticsView.Views;

public class AlertViewerView : UserControl
{
  private DataGrid _alertsGrid = null!;

  /// <summary>
  /// Direct property with a default of true, so it can be bound from markup and changes raise
  /// notifications.
  /// </summary>
  public static readonly DirectProperty<AlertViewerView, bool> IsToolbarVisibleProperty =
    AvaloniaProperty.RegisterDirect<AlertViewerView, bool>(nameof(IsToolbarVisible), 
      o => o.IsToolbarVisible, 
      (o, v) => o.IsToolbarVisible = v);

  private bool _isToolbarVisible = true;
  public bool IsToolbarVisible
  {
    get => _isToolbarVisible;
    set => SetAndRaise(IsToolbarVisibleProperty, ref _isToolbarVisible, value);
  }

  /// <summary>
  /// Tracks attachment to the visual tree, set by VisibilityChanged; this is separate from the
  /// control's IsVisible property.
  /// </summary>
  private bool _isVisible;

  private static AlertViewerViewModel? _alertViewerVM;
  /// <summary>
  /// Created lazily on first access and held in a static, so every instance of this view shares one
  /// view model and one alert list.
  /// </summary>
  private static AlertViewerViewModel AlertViewerVM
  {
    get => _alertViewerVM ??= new AlertViewerViewModel(Program.SystemSettings);
  }

  /// <summary>
  /// Member order matters: AlertPosted compares values, so Warning never replaces Error.
  /// </summary>
  public enum AlertStatus
  {
    None,
    Warning,
    Error
  }

  public static readonly DirectProperty<AlertViewerView, AlertStatus> StatusProperty =
    AvaloniaProperty.RegisterDirect<AlertViewerView, AlertStatus>(nameof(Status), 
      o => o.Status, 
      (o, v) => o.Status = v);

  private AlertStatus _status = AlertStatus.None;
  public AlertStatus Status
  {
    get => _status;
    set => SetAndRaise(StatusProperty, ref _status, value);
  }

public AlertViewerView()
  {
    IsVisible = false;
    AvaloniaXamlLoader.Load(this);
    // Setup waits until the control first becomes visible; the DataContext check keeps it from
    // running again.
    this.GetObservable(IsVisibleProperty).Subscribe(
      v =>
      {
        if (v && DataContext is not AlertViewerViewModel)
        {
          InitializeComponent();
        }
      });
  }

  private void InitializeComponent()
  {
    _alertsGrid = this.FindControl<DataGrid>("AlertsGrid")!;

    DataContext = AlertViewerVM;
    AlertViewerVM.AlertPosted += AlertPosted;

    AttachedToVisualTree += (_, _) => VisibilityChanged(true);
    DetachedFromVisualTree += (_, _) => VisibilityChanged(false);
  }

  private void VisibilityChanged(bool isVisible)
  {
    _isVisible = isVisible;
    if (isVisible)
    {
      Status = AlertStatus.None;
      if (AlertViewerVM != null &&  AlertViewerVM.AutoScroll && AlertViewerVM.Alerts.Count > 0)
      {
        // Alerts[^1] is the newest alert, and the count check keeps an empty list from throwing.
        _alertsGrid.ScrollIntoView(AlertViewerVM.Alerts[^1], null);
      }
    }
  }

  private void AlertPosted(SyslogEvent e)
  {
    if (!_isVisible)
    {
      // Lower syslog levels are more severe, so Error and anything above it in severity set Error
      // status. A Warning sets Warning only if the status is not already Error.
      if (e.Level <= SyslogLevel.Error)
      {
        Status = AlertStatus.Error;
      }
      else if (e.Level == SyslogLevel.Warning && Status < AlertStatus.Error)
      {
        Status = AlertStatus.Warning;
      }
    }

    if (_isVisible)
    {
      if (AlertViewerVM?.AutoScroll == true)
      {
        _alertsGrid.ScrollIntoView(e, null);
      }
    }
  }

  private async void SaveToFile(object? sender, RoutedEventArgs e)
  {
    if(AlertViewerVM == null)
    {
      return;
    }

    try
    {
      var fileDialog = new SaveFileDialog
      {
        Title = "Save Alerts As...",
        InitialFileName = "Log-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".txt",
        Filters =
        [
          new FileDialogFilter { Name = "TXT Files", Extensions = ["txt"] },
          new FileDialogFilter { Name = "All Files", Extensions = ["*"] }
        ],
        DefaultExtension = "txt"
      };

      var desktop = (IClassicDesktopStyleApplicationLifetime)Application.Current!.ApplicationLifetime!;

      // A cancelled dialog yields null or empty, and saving is then skipped.
      var filename = await fileDialog.ShowAsync(desktop.MainWindow);
      if (string.IsNullOrEmpty(filename))
      {
        return;
      }

      AlertViewerVM.SaveToFile(filename);
    }
    catch (Exception ex)
    {
      // Any failure, in the dialog or while writing, is shown to the user as a warning message
      // box.
      var desktop = (IClassicDesktopStyleApplicationLifetime)Application.Current!.ApplicationLifetime!;
      await MessageBox.Show(desktop.MainWindow, "Failed to save alerts to file: " + ex.Message, "Alert Viewer",
        MessageBox.MessageBoxButtons.Ok, MessageBox.MessageBoxState.Warning);
    }
  }
}
