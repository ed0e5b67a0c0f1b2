using System;

namespace FENVAVEL.Concurrency
{
    /// <summary>
    /// Used as an FxCop method to ignore code. E.g., we don't want tests on our wrapper library code.
    /// </summary>
    public class IgnoreCodeCoverageAttribute : Attribute
    { }
}
