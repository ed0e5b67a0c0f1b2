// Stand-in for Prism.Regions (Prism library, not served): region manager as a name -> views registry.
namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }

        IEnumerable<object> Views { get; }

        IEnumerable<object> ActiveViews { get; }

        void Add(object view, string viewName);

        void Activate(object view);

        void Remove(object view);

        object GetView(string viewName);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }

        bool ContainsRegionWithName(string regionName);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public class Region : IRegion
    {
        private readonly List<(string Name, object View)> _views = new();
        private readonly List<object> _active = new();

        public Region(string name) => Name = name;

        public string Name { get; }

        public IEnumerable<object> Views => _views.Select(v => v.View);

        public IEnumerable<object> ActiveViews => _active;

        public void Add(object view, string viewName) => _views.Add((viewName, view));

        public void Activate(object view)
        {
            if (!_active.Contains(view)) _active.Add(view);
        }

        public void Remove(object view)
        {
            _views.RemoveAll(v => v.View == view);
            _active.Remove(view);
        }

        public object GetView(string viewName) => _views.FirstOrDefault(v => v.Name == viewName).View;
    }

    public class RegionManager : IRegionManager, IRegionCollection
    {
        private readonly Dictionary<string, IRegion> _regions = new();

        public IRegionCollection Regions => this;

        public IRegion this[string regionName]
        {
            get
            {
                if (!_regions.TryGetValue(regionName, out var region))
                    _regions[regionName] = region = new Region(regionName);
                return region;
            }
        }

        public bool ContainsRegionWithName(string regionName) => _regions.ContainsKey(regionName);

        public IEnumerator<IRegion> GetEnumerator() => _regions.Values.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
