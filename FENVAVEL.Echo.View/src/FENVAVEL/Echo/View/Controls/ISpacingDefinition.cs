using Avalonia;

namespace FENVAVEL.Echo.View.Controls;

/// <summary>
///     Defines the property used to define a standard layout for a control.
/// </summary>
public interface ISpacingDefinition
{
    /// <summary>
    /// Gap between laid-out elements, in device-independent units like other Avalonia sizes.
    /// </summary>
    double Spacing { get; set; }
}
