/*
 * Builds the WPF client on one Unity container. The event aggregator, dispatcher, system manager
 * client and router are registered as ready-made instances, and the services are registered as
 * interface-to-class mappings. Everything is registered before the shell and modules are resolved,
 * because Unity fills their constructor parameters at resolve time, and an interface with no
 * registration cannot be resolved. The client and router start only after all four modules have
 * initialised. OnExit reverses start-up: it stops the router, then the client, then disposes the
 * container.
 */
using System.IO;
using System.Windows;
using Calrevel.Controls;
using Calrevel.Multiviewer;
using Calrevel.Net;
using FENVAVEL.Concurrency;
using FENVAVEL.Concurrency.Timer;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.EdidManager;
using FENVAVEL.Desktop.Contracts.Services.UIProperties;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Modules.Configuration;
using FENVAVEL.Desktop.Modules.Configuration.ViewModels;
using FENVAVEL.Desktop.Modules.Legacy;
using FENVAVEL.Desktop.Modules.Properties;
using FENVAVEL.Desktop.Modules.Workspaces;
using FENVAVEL.Desktop.Services;
using FENVAVEL.Desktop.Services.EdidManager;
using FENVAVEL.Desktop.Services.UIProperties;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Desktop.ViewModels.Scheduler;
using FENVAVEL.Desktop.Views;
using FENVAVEL.Drawing;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Unity;

namespace FENVAVEL.Desktop
{
    /// <summary>
    /// The desktop client's start: the container, the shell and the modules in the order their constructors need, then
    /// the system manager client (the in-process virtual server; a server at the address given as the first argument),
    /// the message router, and the shell shown.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Held in fields so OnExit can stop and dispose them. The null checks there cover an exit
        /// before OnStartup assigned them.
        /// </summary>
        private IUnityContainer _container;
        private CachingSystemManagerClient _smc;
        private IMessageRouter _router;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // A local copy is used for the ViewModelLocator lambda to capture.
            var container = _container = new UnityContainer();
            var eventAggregator = new EventAggregator();
            container.RegisterInstance<IEventAggregator>(eventAggregator);
            // Registers the application's UI-thread dispatcher, so any resolved type can take it
            // as a constructor parameter.
            container.RegisterInstance(Dispatcher);
            // Prism's view model locator then builds view models through the container, which
            // fills in their dependencies.
            ViewModelLocator.ViewModelFactory = t => container.Resolve(t);

            // The modules log their loading to the splash; it closes itself on ModulesLoadedEvent. Its view model is made on
            // the splash's own thread, whose dispatcher it keeps.
            new SplashScreenService(() => new SyrovioStudioSplashScreenView(new SplashScreenViewModel(eventAggregator))).Start();

            // Registered twice, under its own type and under the base SystemManagerClient, so both
            // requests resolve to this same object.
            _smc = new CachingSystemManagerClient();
            container.RegisterInstance(_smc);
            container.RegisterInstance<SystemManagerClient>(_smc);
            // Built by hand (the container has no IEnumerable<object> to give it), before any service adds itself to it.
            _router = new MessageRouter(_smc, null);
            // The generic argument is inferred from the field's declared type, so this registers
            // the router as IMessageRouter.
            container.RegisterInstance(_router);

            // RegisterSingleton creates one instance on first resolve and reuses it after that.
            container.RegisterSingleton<IRegionManager, RegionManager>();
            container.RegisterSingleton<IMenuManager, MenuManager>();
            container.RegisterSingleton<IDockingManager, DockingManager>();
            // Resolving here already creates the docking manager singleton. CreateDirectory
            // creates the config folder if needed, returns the existing folder otherwise, and
            // FullName supplies its absolute path.
            container.Resolve<IDockingManager>().DockLayoutPath = Directory.CreateDirectory(Calrevel.Constants.ConfigRoot).FullName;
            container.RegisterSingleton<IShellLoadingEventLogger, ShellLoadingEventLogger>();
            container.RegisterSingleton<IBasicPopupService, BasicPopupService>();
            container.RegisterSingleton<ICustomPopupService, CustomPopupService>();
            container.RegisterSingleton<IHelpAboutService, HelpAboutService>();
            // RegisterType without a lifetime is transient, so each resolve returns a new view.
            container.RegisterType<IHelpAboutView, HelpAboutView>();
            container.RegisterSingleton<ISchedulers, ProductionSchedulers>();
            container.RegisterSingleton<ITimerFactory, SystemTimersTimerFactory>();
            container.RegisterSingleton<IGlobalSettingsAggregateService, GlobalSettingsAggregateService>();
            container.RegisterSingleton<IWinformsPropertiesService, WinformsPropertiesService>();
            container.RegisterSingleton<ISecurityService, SecurityService>();
            container.RegisterSingleton<IConfigurationService, SyrovioConfigurationService>();
            container.RegisterSingleton<IEdidService, EdidService>();
            container.RegisterSingleton<IOutputsService, SyrovioOutputsService>();
            container.RegisterSingleton<ISourcesService, SyrovioSourcesService>();
            container.RegisterSingleton<IInputsService, SyrovioInputsService>();
            container.RegisterSingleton<IFramesService, SyrovioFrameService>();
            container.RegisterSingleton<IPixelSpacesService, SyrovioPixelSpacesService>();
            container.RegisterSingleton<IUnscaledAuxSourcesService, SyrovioUnscaledAuxSourcesService>();
            container.RegisterSingleton<ITestPatternService, SyrovioTestPatternService>();
            container.RegisterSingleton<IMultiviewerService, SyrovioMultiviewerService>();
            container.RegisterSingleton<INameProvider, SyrovioMultiviewerLabelProvider>();
            container.RegisterSingleton<IMultiviewerLabelMaker, MultiviewerLabelMaker>();
            container.RegisterSingleton<ILayoutTool, LayoutTool>();
            container.RegisterSingleton<IApplicationService, ApplicationService>();
            container.RegisterSingleton<IAlignmentTool, AlignmentTool>();
            container.RegisterType<IConfigurationPageHelper, ConfigurationPageHelper>();

            // The view first: it hands its menu and dock to the managers the view model's menus need.
            var shell = container.Resolve<ShellWindowView>();
            // Resolved after the view, so the managers the view has set up are ready for the view
            // model.
            var shellViewModel = container.Resolve<ShellWindowViewModel>();
            shell.DataContext = shellViewModel;
            // Gives the view model a back reference to its window.
            shellViewModel.MyWindow = shell;
            // Copies the view model's command bindings onto the window so its routed commands
            // reach the view model.
            foreach (var binding in shellViewModel.CommandBindings)
                shell.CommandBindings.Add(binding);
            MainWindow = shell;

            // These three modules use their own Initialize method rather than Prism's module
            // calls.
            container.Resolve<ConfigurationModule>().Initialize();
            container.Resolve<LegacyModule>().Initialize();
            container.Resolve<WorkspacesModule>().Initialize();
            var propertiesModule = container.Resolve<PropertiesModule>();
            // Wraps the same container, so any types the properties module registers through Prism
            // land in the Unity container everything else uses.
            var prismContainer = new UnityContainerExtension(container);
            // Types are registered first and then the module is initialised, which is the order
            // Prism modules expect.
            propertiesModule.RegisterTypes(prismContainer);
            propertiesModule.OnInitialized(prismContainer);

            // The client is started before any server connection is attempted.
            _smc.Startup();
            // Only the first argument is read; any further arguments are ignored.
            if (e.Args.Length > 0)
                _smc.ConnectToServer(e.Args[0]);
            // Started after the client, which it was built on.
            _router.Startup();

            // Both events carry a null payload; only their timing matters. One is published before
            // the shell is shown and one after.
            eventAggregator.GetEvent<ModulesLoadedEvent>().Publish(null);
            shell.Show();
            eventAggregator.GetEvent<ApplicationLoadedEvent>().Publish(null);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Runs in reverse start-up order. The router stops before the client it depends on,
            // and the container is disposed last.
            _router?.Shutdown();
            _smc?.Shutdown();
            _container?.Dispose();
            base.OnExit(e);
        }
    }
}
