/*
 * Gives MenuResources a concrete public subclass that adds no members and is excluded from code
 * coverage.
 */
using FENVAVEL.Desktop.Core;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace FENVAVEL.Desktop.Resources
{
    [ExcludeFromCodeCoverage]
    public class MenuResourcesProxy : MenuResources
    {
    }
}
