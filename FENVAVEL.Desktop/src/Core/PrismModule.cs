using System;
using System.Collections.Generic;
using FENVAVEL.Logging;
using Prism.Events;
using Unity;
using Unity.Lifetime;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// Base of the client's modules (Configuration, Legacy, Workspaces): holds the shell services each module registers its panes and menus with.
    /// </summary>
    public abstract class PrismModule
    {
        protected readonly IUnityContainer _container;
        protected readonly IDockingManager _dockingManager;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IMenuManager _menuManager;
        protected readonly ILogger _logger;

        protected PrismModule(IUnityContainer container, IDockingManager dockingManager, IEventAggregator eventAggregator, IMenuManager menuManager)
        {
            _container = container;
            _dockingManager = dockingManager;
            _eventAggregator = eventAggregator;
            _menuManager = menuManager;
            _logger = ILoggerFactory.CreateLogger(GetType().ToString());
        }

        public abstract void Initialize();

        /// <summary>Registers each pane type once in the container, so the dock and the module resolve the same pane.</summary>
        protected void RegisterTypes(IEnumerable<Type> paneTypes)
        {
            foreach (var paneType in paneTypes)
                _container.RegisterType(paneType, new ContainerControlledLifetimeManager());
        }

        /// <summary>Registers each pane type as a view of the dock.</summary>
        protected void RegisterViews(IEnumerable<Type> paneTypes)
        {
            foreach (var paneType in paneTypes)
                _dockingManager.RegisterView(paneType);
        }
    }
}
