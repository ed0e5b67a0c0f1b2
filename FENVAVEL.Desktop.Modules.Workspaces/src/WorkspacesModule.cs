/*
 * Prism module that registers the workspace service as a singleton in the Unity container during
 * Initialize. Creating LayoutMenuViewModel, which builds the Layout menu, is deferred until the
 * ApplicationLoadedEvent fires.
 */
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using Prism.Events;
using FENVAVEL.Desktop.Modules.Workspaces.Resources;
using FENVAVEL.Desktop.Modules.Workspaces.Services;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using FENVAVEL.Desktop.Modules.Workspaces.ViewModels;
using System;

namespace FENVAVEL.Desktop.Modules.Workspaces
{
    public class WorkspacesModule : PrismModule
    {
        private readonly IShellLoadingEventLogger _loadingEventLogger;

        public Guid _paneGuid { get; private set; }

        public WorkspacesModule(IUnityContainer container, IDockingManager dockingManager, IEventAggregator eventAggregator, IMenuManager menuManager, IShellLoadingEventLogger loadingEventLogger)
            : base(container, dockingManager, eventAggregator, menuManager)
        {
            _loadingEventLogger = loadingEventLogger;
        }

        public override void Initialize()
        {
            _loadingEventLogger.Log(StringResources.WorkspaceModuleLoadingMessage);
            // A singleton lifetime gives every resolver the same service and therefore one shared
            // set of cached workspaces.
            _container.RegisterType<IWorkspacesService, WorkspacesService>(new SingletonLifetimeManager());
            // Passing true keeps a strong reference to the handler.
            _eventAggregator.GetEvent<ApplicationLoadedEvent>().Subscribe(ApplicationLoaded, true);
        }

        private void ApplicationLoaded(object obj)
        {
            // The instance is not stored; its constructor does all the work, and its event
            // subscriptions and menu commands reference it.
            _container.Resolve<LayoutMenuViewModel>();
        }
    }
}
