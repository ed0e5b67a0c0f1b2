using System;
using Prism.Ioc;
using Unity;

namespace FENVAVEL.Desktop
{
    /// <summary>
    /// Prism's container side over the Unity container, for the module written as a Prism IModule (FENVAVEL.Desktop.Modules.Properties).
    /// </summary>
    internal sealed class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        private readonly IUnityContainer _container;

        public UnityContainerExtension(IUnityContainer container)
        {
            _container = container;
        }

        public IContainerRegistry Register(Type from, Type to)
        {
            _container.RegisterType(from, to);
            return this;
        }
    }
}
