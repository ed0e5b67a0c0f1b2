namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Controls;

/// <summary>
///     Defines values that specify how strings are resolved
///     when evaluating a <see cref="SearchTextBox.Filter" />.
/// </summary>
public enum SearchMode
{
    /// <summary>
    ///     The <see cref="SearchTextBox.Filter" /> and <see
    ///     cref="SearchMode" /> are resolved every time text is changed.
    /// </summary>
    Instant,

    /// <summary>
    ///     The <see cref="SearchTextBox.Filter" /> is resolved when the
    ///     <c>Enter</c> key has been pressed or <see
    ///     cref="SearchTextBox.Filter" /> is manually resolved using
    ///     <see cref="SearchTextBox.ResolveFilter" />.
    /// </summary>
    Delayed
}
