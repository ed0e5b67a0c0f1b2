// Stand-in for Prism.Regions (Prism library, not served): the region manager interfaces the shell and modules call.
namespace Prism.Regions
{
    public interface IRegion
    {
        IEnumerable<object> Views { get; }

        void Add(object view, string viewName);

        void Activate(object view);

        void Remove(object view);
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }
}
