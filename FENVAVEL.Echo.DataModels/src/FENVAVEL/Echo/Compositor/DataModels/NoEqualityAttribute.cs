/*
 * Declares a marker attribute that carries no data, placed at most once per property and inherited
 * by overriding properties.
 */
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS1591

namespace FENVAVEL.Echo.Compositor.DataModels;
[System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class NoEqualityAttribute : System.Attribute
{
    public NoEqualityAttribute()
    {
    }
}
