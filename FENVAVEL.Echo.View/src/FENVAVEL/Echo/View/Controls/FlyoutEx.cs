using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;

namespace FENVAVEL.Echo.View.Controls;

public class FlyoutEx : Flyout
{
    private ToggleButton _toggleButton;

    public FlyoutEx()
    {
        // Closing is cancelled while the toggle button is checked, so only unchecking it closes
        // the flyout.
        Closing += (s, e) => { e.Cancel = _toggleButton?.IsChecked.GetValueOrDefault() == true; };
    }

    protected override bool ShowAtCore(Control placementTarget, bool showAtPointer = false)
    {
        // Binds to the first placement target only; later calls reuse it. If the first target is
        // not a ToggleButton, the flyout opens without the IsChecked condition.
        if (_toggleButton == null)
        {
            if ((_toggleButton = placementTarget as ToggleButton) != null)
                _toggleButton.Unchecked += (s, e) => { HideCore(false); };
        }

        // Opens only while the toggle is checked.
        return (_toggleButton == null || _toggleButton.IsChecked.GetValueOrDefault()) && base.ShowAtCore(placementTarget, showAtPointer);
    }
}
