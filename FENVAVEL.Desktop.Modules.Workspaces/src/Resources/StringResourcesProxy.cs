/*
 * Derives from StringResources without adding any members, and is excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Modules.Workspaces.Resources
{
    [ExcludeFromCodeCoverage]
    public class StringResourcesProxy : StringResources
    {
    }
}
