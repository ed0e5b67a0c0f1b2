/*
 * Holds the application's shared theme brushes in static properties, read once from
 * Application.Current.Resources by the static constructor. The constructor runs on first use of
 * any property, so Application.Current and its resources must be set up by then. Later changes to
 * those resources are not picked up.
 */
using Avalonia;
using Avalonia.Media;

namespace FENVAVEL.Echo.View;

public class Resources
{
    public static IBrush AccentBrush { get; private set; }

    public static IBrush HighlightAccentBrush { get; private set; }

	public static IBrush InactiveBrush { get; private set; }

	public static IBrush ActiveBrush { get; private set; }

	public static IBrush WarningBrush { get; private set; }

	public static IBrush ErrorBrush { get; private set; }

    public static IBrush LeadingBrush { get; private set; }

	public static IBrush ValueBrush { get; private set; }

    public static IBrush SourceAccentBrush { get; private set; }

    public static IBrush ControlBorderBrush{ get; private set; }

	public static IBrush ButtonBackgroundBrush{ get; private set; }

	static Resources()
	{
        // If a resource found under one of these names is not an IBrush, the cast throws and the
        // whole type fails to initialize.
        Application.Current.Resources.TryGetResource("AccentBrush", null, out var value);
        AccentBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("HighlightAccentBrush", null, out value);
        HighlightAccentBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("InactiveBrush", null, out value);
        InactiveBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("ActiveBrush", null, out value);
        ActiveBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("WarningBrush", null, out value);
        WarningBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("ErrorBrush", null, out value);
        ErrorBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("LeadingBrush", null, out value);
        LeadingBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("ValueBrush", null, out value);
        ValueBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("SourceAccentBrush", null, out value);
        SourceAccentBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("ControlBorderBrush", null, out value);
        ControlBorderBrush = (IBrush)value;

        Application.Current.Resources.TryGetResource("ButtonBackgroundBrush", null, out value);
        ButtonBackgroundBrush = (IBrush)value;
    }
}
