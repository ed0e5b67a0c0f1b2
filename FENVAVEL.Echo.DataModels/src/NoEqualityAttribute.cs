using System;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// This attribute is applied to properties of data model objects that do not participate in equality checks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class NoEqualityAttribute : Attribute
    {
    }
}
