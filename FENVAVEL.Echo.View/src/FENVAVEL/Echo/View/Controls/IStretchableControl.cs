namespace FENVAVEL.Echo.View.Controls;

/// <summary>
/// Marks a control that GridEx stretches horizontally in columns that are not Auto.
/// </summary>
public interface IStretchableControl
{
}
