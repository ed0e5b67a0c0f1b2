using System.Resources;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// A string table that can be injected; its strings are looked up through the ResourceManager.
    /// </summary>
    public interface IStringResources
    {
        ResourceManager ResourceManager { get; }
    }
}
