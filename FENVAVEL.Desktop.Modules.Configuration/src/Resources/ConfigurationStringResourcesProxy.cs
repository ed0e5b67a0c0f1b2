/*
 * Exposes the configuration string resources through IStringResources, with an instance property
 * that returns the static ResourceManager of ConfigurationStringResources.
 */
using FENVAVEL.Desktop.Core;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace FENVAVEL.Desktop.Modules.Configuration.Resources
{
    [ExcludeFromCodeCoverage]
    public class ConfigurationStringResourcesProxy : ConfigurationStringResources, IStringResources
    {
        public ResourceManager ResourceManager
        {
            get { return ConfigurationStringResources.ResourceManager; }
        }
    }
}
