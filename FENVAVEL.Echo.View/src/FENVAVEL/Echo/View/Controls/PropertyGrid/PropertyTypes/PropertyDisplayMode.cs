namespace FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyTypes;

/// <summary>
///     Specifies which properties can be displayed in a <see cref="PropertyGrid" />.
/// </summary>
public enum PropertyDisplayMode
{
    /// <summary>
    ///     All properties are displayed.
    /// </summary>
    All = 0,

    /// <summary>
    ///     Only dependency properties are displayed.
    /// </summary>
    Dependency = 1,

    /// <summary>
    ///     Only native (CLR) properties are displayed.
    /// </summary>
    Native = 2
}
