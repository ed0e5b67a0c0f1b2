/*
 * Public subclass of StringResources with no members, excluded from code coverage.
 */
using FENVAVEL.Desktop.Modules.Properties.Resources;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Modules.Properties.Resources
{
    [ExcludeFromCodeCoverage]
    public class StringResourcesProxy : StringResources
    {
    }
}
