/*
 * Subclasses SyrovioClientResources and meets IStringResources by exposing its static
 * ResourceManager as an instance property.
 */
using System.Diagnostics.CodeAnalysis;
using FENVAVEL.Desktop.Core;
using System.Resources;

namespace FENVAVEL.Desktop.Resources
{
    [ExcludeFromCodeCoverage]
    public class SyrovioClientResourcesProxy : SyrovioClientResources, IStringResources
    {
        public ResourceManager ResourceManager => SyrovioClientResources.ResourceManager;
    }
}
