// Stand-in for Prism (not served): module contract, container abstractions and the view model locator the properties module (FENVAVEL.Desktop.Modules.Properties) uses.
using System.Windows;

namespace Prism.Ioc
{
    /// <summary>
    /// Empty in this stub, unlike Prism's container provider, which resolves registered types; a
    /// module handed this one can resolve nothing through it.
    /// </summary>
    public interface IContainerProvider { }

    public interface IContainerRegistry
    {
        IContainerRegistry Register(Type from, Type to);
    }

    public static class ContainerRegistryExtensions
    {
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry containerRegistry) where TTo : TFrom =>
            containerRegistry.Register(typeof(TFrom), typeof(TTo));
    }
}

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(Prism.Ioc.IContainerRegistry containerRegistry);

        void OnInitialized(Prism.Ioc.IContainerProvider containerProvider);
    }
}

namespace Prism.Mvvm
{
    /// <summary>
    /// Sets a view's DataContext to its view model found by name: namespace ...Views.X becomes ...ViewModels.XViewModel.
    /// </summary>
    public static class ViewModelLocator
    {
        public static Func<Type, object> ViewModelFactory { get; set; } = Activator.CreateInstance;

        public static readonly DependencyProperty AutoWireViewModelProperty =
            DependencyProperty.RegisterAttached("AutoWireViewModel", typeof(bool?), typeof(ViewModelLocator), new PropertyMetadata(null, AutoWireViewModelChanged));

        public static bool? GetAutoWireViewModel(DependencyObject obj) => (bool?)obj.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject obj, bool? value) => obj.SetValue(AutoWireViewModelProperty, value);

        private static void AutoWireViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is not true || d is not FrameworkElement view) return;
            var viewType = view.GetType();
            var suffix = viewType.Name.EndsWith("View") ? "Model" : "ViewModel";
            var viewModelName = $"{viewType.FullName.Replace(".Views.", ".ViewModels.")}{suffix}, {viewType.Assembly.FullName}";
            var viewModelType = Type.GetType(viewModelName);
            if (viewModelType != null) view.DataContext = ViewModelFactory(viewModelType);
        }
    }
}
