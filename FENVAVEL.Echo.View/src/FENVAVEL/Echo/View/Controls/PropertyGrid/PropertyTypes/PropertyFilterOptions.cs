using System;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyTypes;

/// <summary>
///     Used to determine the property filtering option.
/// </summary>
[Flags]
public enum PropertyFilterOptions
{
    /// <summary>
    ///     No properties are filtered.
    /// </summary>
    None,

    /// <summary>
    ///     Only properties containing <see cref="PropertyInfoException" />
    ///     instances in <see cref="PropertyInfo.Getter" /> and <see
    ///     cref="PropertyInfo.Setter" /> are to be displayed.
    /// </summary>
    Invalid = 1,

    /// <summary>
    ///     Only properties that have been assigned values are to be
    ///     displayed.
    /// </summary>
    SetValues = 2,

    /// <summary>
    ///     Only properties that have not been assigned values are to be
    ///     displayed.
    /// </summary>
    UnsetValues = 4,

    /// <summary>
    ///     Only properties not containing <see cref="PropertyInfoException" />
    ///     instances in <see cref="PropertyInfo.Getter" /> and <see
    ///     cref="PropertyInfo.Setter" /> are to be displayed.
    /// </summary>
    Valid = 8,

    /// <summary>
    ///     All properties are filtered.
    /// </summary>
    All = Invalid | SetValues | UnsetValues | Valid
}
