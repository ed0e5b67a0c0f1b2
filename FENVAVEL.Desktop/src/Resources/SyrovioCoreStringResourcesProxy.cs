using System.Resources;
using System.Diagnostics.CodeAnalysis;
using FENVAVEL.Desktop.Core;

namespace FENVAVEL.Desktop.Resources
{
    /// <summary>
    /// More recent versions of the Strongly typed <see cref="SyrovioCoreStringResources"/> intentionally make class internal,
    /// preventing unavoidable problems with Prism when loading views during ModuleInit.
    /// 
    /// This class's accessibility satisfies XAML dependencies, and is not compiled from the ResX File.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SyrovioCoreStringResourcesProxy : SyrovioCoreStringResources, IStringResources
    {
        /// <summary>
        /// Hides the base ResourceManager with an instance property so bindings and the
        /// IStringResources contract can reach the shared static manager through an object.
        /// </summary>
        public new ResourceManager ResourceManager => SyrovioCoreStringResources.ResourceManager;
    }
}
