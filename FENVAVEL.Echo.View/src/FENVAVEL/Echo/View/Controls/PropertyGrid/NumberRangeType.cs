namespace FENVAVEL.Echo.View.Controls.PropertyGrid;

/// <summary>
///     Identifies a value in a <see cref="NumberRange" />.
/// </summary>
public enum NumberRangeType
{
    /// <summary>
    ///     The minimum value.
    /// </summary>
    Minimum = 0,

    /// <summary>
    ///     The maximum value.
    /// </summary>
    Maximum = 1,

    /// <summary>
    ///     The number of values between <see cref="Minimum" /> and
    ///     <see cref="Maximum" />.
    /// </summary>
    Tick = 2,

    /// <summary>
    ///     The maximum number of digits after the decimal place to round a
    ///     floating point number to.
    /// </summary>
    Precision = 3
}
