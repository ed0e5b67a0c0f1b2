// Stand-in for Prism.Regions (Prism library, not served): regions by name, each shown in the ContentControl that names it (RegionManager.RegionName).
using System.Windows;
using System.Windows.Controls;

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

    public class RegionManager : IRegionManager
    {
        /// <summary>The host of each region name, set where the XAML names a ContentControl as a region.</summary>
        private static readonly Dictionary<string, ContentControl> _hosts = new();

        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, (d, e) => _hosts[(string)e.NewValue] = (ContentControl)d));

        public static string GetRegionName(DependencyObject obj) => (string)obj.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject obj, string value) => obj.SetValue(RegionNameProperty, value);

        public IRegionCollection Regions { get; } = new RegionCollection();

        private class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, IRegion> _regions = new();

            public IRegion this[string regionName] =>
                _regions.TryGetValue(regionName, out var region) ? region : _regions[regionName] = new Region(_hosts[regionName]);
        }

        /// <summary>The views added to a region; the active one is its host's content.</summary>
        private class Region : IRegion
        {
            private readonly ContentControl _host;
            private readonly List<object> _views = new();

            public Region(ContentControl host) => _host = host;

            public IEnumerable<object> Views => _views;

            public void Add(object view, string viewName) => _views.Add(view);

            public void Activate(object view) => _host.Content = view;

            public void Remove(object view)
            {
                _views.Remove(view);
                if (_host.Content == view) _host.Content = null;
            }
        }
    }
}
