/*
 * Code-behind for the audio channel properties view; its layout and bindings come only from the
 * loaded XAML.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;

namespace FENVAVEL.Echo.DiagnosticsView.Views;

public class AudioChannelPropertiesView : UserControl
{
  public AudioChannelPropertiesView()
  {
    // Loads the matching XAML so its controls exist.
    InitializeComponent();
  }

  private void InitializeComponent()
  {
    AvaloniaXamlLoader.Load(this);
  }
}
