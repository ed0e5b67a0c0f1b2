/*
 * Builds a small window with the text wrapped at 480 pixels and a single OK button, shows it
 * modally over the owner, and completes the returned task when the window closes.
 */
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Layout;

namespace FENVAVEL.Echo.DiagnosticsView;

/// <summary>
/// A modal message window with the given buttons over its owner.
/// </summary>
public static class MessageBox
{
    public enum MessageBoxButtons
    {
        Ok
    }

    public enum MessageBoxState
    {
        Warning
    }

    public static Task Show(Window owner, string text, string title, MessageBoxButtons buttons, MessageBoxState state)
    {
        var ok = new Button { Content = "OK", HorizontalAlignment = HorizontalAlignment.Right };
        var window = new Window
        {
            Title = $"{title} - {state}",
            SizeToContent = SizeToContent.WidthAndHeight,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            Content = new StackPanel
            {
                Margin = new Avalonia.Thickness(16),
                Spacing = 12,
                Children = { new TextBlock { Text = text, MaxWidth = 480, TextWrapping = Avalonia.Media.TextWrapping.Wrap }, ok }
            }
        };
        // Closing the window ends the dialog, so the task from ShowDialog completes both on OK and
        // on the title bar's close.
        ok.Click += (_, _) => window.Close();
        return window.ShowDialog(owner);
    }
}
