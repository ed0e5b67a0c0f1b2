/*
 * Adds a legacy module to the desktop shell: docked panes, File/Server/Tools/Help/View menu
 * entries and a status footer, plus the list of controls a message router is given before it
 * starts. Initialize registers the menus, pane types and views, places the footer and subscribes
 * to dock events. It then gathers each pane's ControlToUpdate, the footer, a properties service
 * and the module itself, and hands them to the router. Startup builds the Frame Configs, Repair
 * Data List and Routers submenus from the cached system manager client and subscribes to its
 * change events, and Shutdown detaches those handlers. View menu checkmarks follow pane open and
 * close events, and each Show method uses them to toggle a pane. Many commands open editors only
 * indirectly, by raising PropertyInfoClicked with an InfoBase describing the target.
 */
using FENVAVEL.Desktop.Constants;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.UIProperties;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Modules.Legacy.Resources;
using FENVAVEL.Desktop.Modules.Legacy.Views;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Desktop.Views;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Calrevel.CommandKeys;
using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Controls.Controller;
using Calrevel.Controls.Diagnostics;
using Calrevel.Controls.Forms;
using Calrevel.Controls.Generic;
using Calrevel.Controls.LicenseManager;
using Calrevel.Elements;
using Calrevel.Extensions;
using Calrevel.Net;
using ElementBase = Calrevel.Elements.ElementBase;
using Source = Calrevel.Common.Source;
using ServerConnectionInfo = Calrevel.Controls.ServerConnectionInfo;

namespace FENVAVEL.Desktop.Modules.Legacy
{
    /// <summary>
    /// Acts as a Prism module and also as a control of the message router. It supplies property
    /// infos through PropertyInfoClicked and receives data change notices through
    /// OnDataObjectChanged. Most state lives in fields set up in Initialize and Startup, so those
    /// must run before the menu commands are used.
    /// </summary>
    public class LegacyModule : PrismModule, IControlPropertyInfoProvider, IControl, IControlClientDataObjectChangedConsumer
    {
        private readonly IRegionManager _regionManager;
        private readonly IApplicationService _applicationService;
        /// <summary>
        /// The cached system manager client shared by every server, tools and file command. It is
        /// also the source of the change events that Startup subscribes to.
        /// </summary>
        private CachingSystemManagerClient _smc;
        /// <summary>
        /// Built in Initialize and passed whole to the message router. Entries added after
        /// AddControlsBeforeStart are not handed over by this code.
        /// </summary>
        private IList<object> _controlsToUpdate;
        private IMessageRouter _messageRouter;
        /// <summary>
        /// Each View menu item is kept so its IsChecked state can drive the matching Show method,
        /// and so SetMenuCheckmark can find its Id.
        /// </summary>
        private IMenuItem _simulatorPaneMenu;
        private IMenuItem _sourcesPaneMenu;
        private IMenuItem _backgroundContentPaneMenu;
        private IMenuItem _treatmentsPaneMenu;
        private IMenuItem _scriptPaneMenu;
        private IMenuItem _systemPatchPaneMenu;
        private IMenuItem _alertViewerPaneMenu;
        private IMenuItem _routerPatchPaneMenu;
        private IMenuItem _dynamicHelpPaneMenu;
        private IMenuItem _commandKeysPaneMenu;
        private IMenuItem _functionKeysPaneMenu;
        private IMenuItem _basicPresetsPaneMenu;
        private IMenuItem _playItemsPaneMenu;
        private IMenuItem _routerXYPaneMenu;
        private IMenuItem _systemLayoutPaneMenu;
        private IMenuItem _devicesPaneMenu;
        private IMenuItem _mixEffectsPaneMenu;
        /// <summary>
        /// Parent items with no command of their own. Their SubItems are cleared and refilled by
        /// the Generate methods whenever frame configs or routers change.
        /// </summary>
        private IMenuItem _frameConfigsMenuItem;
        private IMenuItem _routersMenuItem;
        private IMenuItem _repairDataListMenuItem;
        private IShellLoadingEventLogger _loadingEventLogger;
        /// <summary>
        /// Captured on the thread that constructs the module. The client change handlers use it to
        /// run menu rebuilds on that thread.
        /// </summary>
        private Dispatcher _dispatcher;
        private StatusFooter _statusFooter;
        private RealTimeMonitor _realTimeMonitor;
        private ConsoleSimulatorWindow _consoleSimulator;
        /// <summary>
        /// Passed to both RegisterTypes and RegisterViews in Initialize, so the two calls work over
        /// the same set of pane types.
        /// </summary>
        private IEnumerable<Type> _paneTypes = new Type[]
        {
            typeof(LegacySimulatorPane),
            typeof(LegacySourcesPane),
            typeof(LegacyTreatmentsPane),
            typeof(LegacyScriptPane),
            typeof(LegacySystemPatchPane),
            typeof(LegacyAlertViewerPane),
            typeof(LegacyRouterPatchPane),
            typeof(LegacyDynamicHelpPane),
            typeof(LegacyCommandKeysPane),
            typeof(LegacyFunctionKeysPane),
            typeof(LegacyBasicPresetsPane),
            typeof(LegacyPlayItemsPane),
            typeof(LegacyRouterXYPane),
            typeof(LegacySystemLayoutPane),
            typeof(LegacyDevicesPane),
            typeof(LegacyMixEffectsPane),
            typeof(LegacyBackgroundContentPane)
        };
        /// <summary>
        /// Acts as a busy flag for the repair command. CanExecuteRepairDataListCommand returns it,
        /// and RepairDataListCommand clears it for the duration of a run so that a second run
        /// cannot start in the meantime.
        /// </summary>
        protected bool _allowDataAutoMap = true;
        /// <summary>
        /// Holds the menu items whose commands depend on the connection state.
        /// ReevaluateServerMenuCommands walks this list so their enabled state can be refreshed.
        /// </summary>
        private readonly IList<IMenuItem> _serverMenuItems = new List<IMenuItem>();
        /// <summary>
        /// A new Guid for each module instance. HandleHardwareSpecificMenuItems uses it as the id
        /// of the menu item it removes.
        /// </summary>
        private Guid _stillConfigurationGuid = Guid.NewGuid();

        /// <summary>
        /// Stores the injected services and captures the current dispatcher. It also subscribes the
        /// save request event to the same handler as File &gt; Save, so both routes end in
        /// _applicationService.Save.
        /// </summary>
        public LegacyModule(IUnityContainer container,
            IDockingManager dockingManager,
            IEventAggregator eventAggregator,
            IMenuManager menuManager,
            IRegionManager regionManager,
            IShellLoadingEventLogger loadingEventLogger,
            CachingSystemManagerClient smc,
            IMessageRouter messageRouter,
            IApplicationService applicationService)
            : base(container, dockingManager, eventAggregator, menuManager)
        {
            _regionManager = regionManager;
            _loadingEventLogger = loadingEventLogger;
            // Dispatcher.CurrentDispatcher belongs to the calling thread. Constructing the module
            // on the UI thread is therefore what lets later Invoke calls reach the UI.
            _dispatcher = Dispatcher.CurrentDispatcher;
            _smc = smc;
            _messageRouter = messageRouter;
            _applicationService = applicationService;
            // Uses Prism's default subscription, which holds the handler by weak reference. The
            // Initialize subscriptions pass true instead, which holds a strong reference.
            _eventAggregator.GetEvent<LegacySaveRequestEvent>().Subscribe(FileSaveCommand);
        }

        /// <summary>
        /// The order here matters. Menus are registered first. Pane types are registered before the
        /// View items and views that use them, and before the panes are resolved further down. The
        /// router is handed its controls last, once the list is complete.
        /// </summary>
        public override void Initialize()
        {
            _loadingEventLogger.Log(LegacyModuleStringResources.LegacyModuleLoadingMessage);

            // Created here rather than at the field, so nothing may read _controlsToUpdate before
            // Initialize has run.
            _controlsToUpdate = new List<object>();

            // The monitor comes first in the router list. The Tools diagnostics and protection
            // commands reuse the same instance.
            _realTimeMonitor = new RealTimeMonitor();
            _controlsToUpdate.Add(_realTimeMonitor);

            _loadingEventLogger.Log(LegacyModuleStringResources.LegacyModuleCreatingLegacyMenus);
            RegisterFileMenuItems();
            RegisterServerMenuItems();
            RegisterToolsMenuItems();
            RegisterHelpMenuItems();

            // Types are registered before the View menu items and views, so the pane classes are
            // known to the container before anything refers to them.
            RegisterTypes(_paneTypes);
            RegisterViewMenuItems();
            RegisterViews(_paneTypes);

            _loadingEventLogger.Log(LegacyModuleStringResources.LegacyModuleStartingStatusFooter);
            // The footer is resolved, added to the named region under the view name
            // "StatusFooter", and activated so that it is the view the region shows. It is also
            // added to the router list further down.
            _statusFooter = _container.Resolve<StatusFooter>();
            _regionManager.Regions["StatusFooterRegion"].Add(_statusFooter, "StatusFooter");
            _regionManager.Regions["StatusFooterRegion"].Activate(_statusFooter);

            // Passing true keeps a strong reference to each handler. The pane events keep the View
            // menu checkmarks in step with the docking manager. SetMenuCheckmark dereferences the
            // View menu fields, so these subscriptions must come after RegisterViewMenuItems, as
            // they do here.
            _eventAggregator.GetEvent<ResetDockLayoutEvent>().Subscribe(DockLayoutReset, true);
            _eventAggregator.GetEvent<PaneOpenedEvent>().Subscribe(PaneOpened, true);
            _eventAggregator.GetEvent<PaneClosedEvent>().Subscribe(PaneClosed, true);

            // Each pane is resolved and its ControlToUpdate is added, so the router reaches the
            // pane's inner control rather than the pane itself.
            _controlsToUpdate.Add(_container.Resolve<LegacySimulatorPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacySourcesPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyBackgroundContentPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyStillsPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyTreatmentsPane>().ControlToUpdate);
            // The script pane and the command keys pane are added both as themselves and through
            // their ControlToUpdate, so each takes part twice.
            LegacyScriptPane scriptPane = _container.Resolve<LegacyScriptPane>();
            _controlsToUpdate.Add(scriptPane);
            _controlsToUpdate.Add(scriptPane.ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacySystemPatchPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyAlertViewerPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyRouterPatchPane>().ControlToUpdate);
            LegacyCommandKeysPane keyPane = _container.Resolve<LegacyCommandKeysPane>();
            _controlsToUpdate.Add(keyPane);
            _controlsToUpdate.Add(keyPane.ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyFunctionKeysPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyDynamicHelpPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyBasicPresetsPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyPlayItemsPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyRouterXYPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyStereoSyncPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacySystemLayoutPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyDevicesPane>().ControlToUpdate);
            _controlsToUpdate.Add(_container.Resolve<LegacyMixEffectsPane>().ControlToUpdate);

            // The module adds itself last among these three. It implements IControl and
            // IControlClientDataObjectChangedConsumer, so it takes part as a control alongside the
            // panes.
            _controlsToUpdate.Add(_statusFooter);
            _controlsToUpdate.Add(_container.Resolve<IWinformsPropertiesService>());
            _controlsToUpdate.Add(this);

            // Registers the whole collected list in one call, before the router starts.
            _messageRouter.AddControlsBeforeStart(_controlsToUpdate);
        }

        #region View Menu Item Commands 
        /// <summary>
        /// Each View item gets a DelegateCommand bound to its Show method and a null parameter. The
        /// returned IMenuItem is kept so that SetMenuCheckmark and the Show methods can read its Id
        /// and IsChecked.
        /// </summary>
        private void RegisterViewMenuItems()
        {
            _alertViewerPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyAlertViewerPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowAlertViewerPaneView), null);

            _backgroundContentPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyBackgroundContentPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowBackgroundContentPaneView), null);

            _basicPresetsPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyBasicPresetsPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowBasicPresetPaneView), null);

            _commandKeysPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyCommandKeysPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowCommandKeysPaneView), null);

            _devicesPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyDevicesPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowDevicesPaneView), null);

            _dynamicHelpPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyDynamicHelpPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowDynamicHelpPaneView), null);

            _functionKeysPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyFunctionKeysPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowFunctionKeysPaneView), null);

            _mixEffectsPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyMixEffectsPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowMixEffectsPaneView), null);

            _playItemsPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyPlayItemsPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowPlayItemsPaneView), null);

            _routerPatchPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyRouterPatchPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowRouterPatchPaneView), null);

            _routerXYPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyRouterXYPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowRouterXYPaneView), null);

            _scriptPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyScriptPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowScriptPaneView), null);

            _simulatorPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacySimulatorPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowSimulatorPaneView), null);

            _sourcesPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacySourcesPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowSourcesPaneView), null);

            _systemLayoutPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacySystemLayoutPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowSystemLayoutPaneView), null);

            _systemPatchPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacySystemPatchPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowSystemPatchPaneView), null);

            _treatmentsPaneMenu = _menuManager.AddMenuItem(LegacyModuleStringResources.LegacyTreatmentsPaneTitle,
                MenuNames.View.ToString(), new DelegateCommand(ShowTreatmentsPaneView), null);
        }

        /// <summary>
        /// Reopens the seven panes of the default layout. The Show methods decide by the checkmark,
        /// so a pane whose item is still checked at this point would be hidden rather than docked.
        /// The reopening therefore depends on the checkmarks of removed panes having been cleared
        /// through PaneClosed.
        /// </summary>
        private void DockLayoutReset(Guid workspaceId)
        {
            ShowSourcesPaneView();
            ShowTreatmentsPaneView();
            ShowSimulatorPaneView();
            ShowCommandKeysPaneView();
            ShowFunctionKeysPaneView();
            ShowSystemPatchPaneView();
            ShowAlertViewerPaneView();

            // Several of the reopened panes share a dock target. Sources and Treatments both go to
            // MainLeft, Command Keys and Function Keys to MainRight, and System Patch and Alert
            // Viewer to FooterRight. These three calls choose which pane of each pair is
            // activated.
            _dockingManager.ActivateViewPane<LegacySourcesPane>();
            _dockingManager.ActivateViewPane<LegacyCommandKeysPane>();
            _dockingManager.ActivateViewPane<LegacySystemPatchPane>();
        }

        /// <summary>
        /// Acts as a toggle. A checked menu item hides the pane, otherwise the pane is docked into
        /// "Main". A null field, before RegisterViewMenuItems has run, reads as unchecked through
        /// ?. and ?? false, so the pane is docked.
        /// </summary>
        private void ShowSimulatorPaneView()
        {
            if (_simulatorPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacySimulatorPane>();
            else _dockingManager.AddViewToDock<LegacySimulatorPane>("Main");
        }

        /// <summary>
        /// Same toggle pattern. MainLeft is also the target of the Background Content, Treatments,
        /// Basic Presets and Play Items panes.
        /// </summary>
        private void ShowSourcesPaneView()
        {
            if (_sourcesPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacySourcesPane>();
            else _dockingManager.AddViewToDock<LegacySourcesPane>("MainLeft");
        }

        private void ShowBackgroundContentPaneView()
        {
            if (_backgroundContentPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyBackgroundContentPane>();
            else _dockingManager.AddViewToDock<LegacyBackgroundContentPane>("MainLeft");
        }

        private void ShowTreatmentsPaneView()
        {
            if (_treatmentsPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyTreatmentsPane>();
            else _dockingManager.AddViewToDock<LegacyTreatmentsPane>("MainLeft");
        }

        /// <summary>
        /// FooterLeft is shared with the Devices and Mix Effects panes.
        /// </summary>
        private void ShowScriptPaneView()
        {
            if (_scriptPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyScriptPane>();
            else _dockingManager.AddViewToDock<LegacyScriptPane>("FooterLeft");
        }

        /// <summary>
        /// FooterRight is shared with the Alert Viewer, Router Patch and System Layout panes.
        /// </summary>
        private void ShowSystemPatchPaneView()
        {
            if (_systemPatchPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacySystemPatchPane>();
            else _dockingManager.AddViewToDock<LegacySystemPatchPane>("FooterRight");
        }

        private void ShowAlertViewerPaneView()
        {
            if (_alertViewerPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyAlertViewerPane>();
            else _dockingManager.AddViewToDock<LegacyAlertViewerPane>("FooterRight");
        }

        private void ShowRouterPatchPaneView()
        {
            if (_routerPatchPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyRouterPatchPane>();
            else _dockingManager.AddViewToDock<LegacyRouterPatchPane>("FooterRight");
        }

        private void ShowCommandKeysPaneView()
        {
            if (_commandKeysPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyCommandKeysPane>();
            else _dockingManager.AddViewToDock<LegacyCommandKeysPane>("MainRight");
        }

        private void ShowFunctionKeysPaneView()
        {
            if (_functionKeysPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyFunctionKeysPane>();
            else _dockingManager.AddViewToDock<LegacyFunctionKeysPane>("MainRight");
        }

        /// <summary>
        /// RightBottomRegion is used by this pane alone among the View commands.
        /// </summary>
        private void ShowDynamicHelpPaneView()
        {
            if (_dynamicHelpPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyDynamicHelpPane>();
            else _dockingManager.AddViewToDock<LegacyDynamicHelpPane>("RightBottomRegion");
        }

        private void ShowBasicPresetPaneView()
        {
            if (_basicPresetsPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyBasicPresetsPane>();
            else _dockingManager.AddViewToDock<LegacyBasicPresetsPane>("MainLeft");
        }

        private void ShowPlayItemsPaneView()
        {
            if (_playItemsPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyPlayItemsPane>();
            else _dockingManager.AddViewToDock<LegacyPlayItemsPane>("MainLeft");
        }

        /// <summary>
        /// FooterFullRegion is used by this pane alone among the View commands.
        /// </summary>
        private void ShowRouterXYPaneView()
        {
            if (_routerXYPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyRouterXYPane>();
            else _dockingManager.AddViewToDock<LegacyRouterXYPane>("FooterFullRegion");
        }

        private void ShowSystemLayoutPaneView()
        {
            if (_systemLayoutPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacySystemLayoutPane>();
            else _dockingManager.AddViewToDock<LegacySystemLayoutPane>("FooterRight");
        }

        private void ShowDevicesPaneView()
        {
            if (_devicesPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyDevicesPane>();
            else _dockingManager.AddViewToDock<LegacyDevicesPane>("FooterLeft");
        }

        private void ShowMixEffectsPaneView()
        {
            if (_mixEffectsPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<LegacyMixEffectsPane>();
            else _dockingManager.AddViewToDock<LegacyMixEffectsPane>("FooterLeft");
        }

        /// <summary>
        /// The docking manager reports a pane type through PaneOpenedEvent, and its View item is
        /// checked. The next click on that item will hide the pane.
        /// </summary>
        private void PaneOpened(Type paneType)
        {
            SetMenuCheckmark(paneType, true);
        }

        /// <summary>
        /// Clears the checkmark, so the next click on the item docks the pane again.
        /// </summary>
        private void PaneClosed(Type paneType)
        {
            SetMenuCheckmark(paneType, false);
        }

        /// <summary>
        /// Maps a pane type to its stored View item by comparing exact types. A type with no branch
        /// here, such as one of the resolved panes that has no View item, passes through every
        /// comparison and changes nothing.
        /// </summary>
        private void SetMenuCheckmark(Type paneType, bool isChecked)
        {
            if (paneType == typeof(LegacySimulatorPane))
                _menuManager.SetCheckmarkOnMenuItem(_simulatorPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacySourcesPane))
                _menuManager.SetCheckmarkOnMenuItem(_sourcesPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyBackgroundContentPane))
                _menuManager.SetCheckmarkOnMenuItem(_backgroundContentPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyTreatmentsPane))
                _menuManager.SetCheckmarkOnMenuItem(_treatmentsPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyScriptPane))
                _menuManager.SetCheckmarkOnMenuItem(_scriptPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacySystemPatchPane))
                _menuManager.SetCheckmarkOnMenuItem(_systemPatchPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyAlertViewerPane))
                _menuManager.SetCheckmarkOnMenuItem(_alertViewerPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyRouterPatchPane))
                _menuManager.SetCheckmarkOnMenuItem(_routerPatchPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyCommandKeysPane))
                _menuManager.SetCheckmarkOnMenuItem(_commandKeysPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyFunctionKeysPane))
                _menuManager.SetCheckmarkOnMenuItem(_functionKeysPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyDynamicHelpPane))
                _menuManager.SetCheckmarkOnMenuItem(_dynamicHelpPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyBasicPresetsPane))
                _menuManager.SetCheckmarkOnMenuItem(_basicPresetsPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyPlayItemsPane))
                _menuManager.SetCheckmarkOnMenuItem(_playItemsPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyRouterXYPane))
                _menuManager.SetCheckmarkOnMenuItem(_routerXYPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacySystemLayoutPane))
                _menuManager.SetCheckmarkOnMenuItem(_systemLayoutPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyDevicesPane))
                _menuManager.SetCheckmarkOnMenuItem(_devicesPaneMenu.Id, isChecked);
            else if (paneType == typeof(LegacyMixEffectsPane))
                _menuManager.SetCheckmarkOnMenuItem(_mixEffectsPaneMenu.Id, isChecked);
        }
        #endregion

        #region File Menu Item Commands
        /// <summary>
        /// Adds Save, a separator, Backup and Restore to the File menu. Only the backup and restore
        /// entries reach the server client, and both go through BackupRestoreHelper.
        /// </summary>
        private void RegisterFileMenuItems()
        {
            _menuManager.AddMenuItem(LegacyModuleStringResources.FileMenuSave, MenuNames.File.ToString(), new DelegateCommand(FileSaveCommand), null);
            _menuManager.AddSeparatorMenuItem(MenuNames.File.ToString());
            _menuManager.AddMenuItem(LegacyModuleStringResources.FileMenuBackup, MenuNames.File.ToString(), new DelegateCommand(FileBackupCommand), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.FileMenuRestore, MenuNames.File.ToString(), new DelegateCommand(FileRestoreCommand), null);
        }

        private void FileSaveCommand() => _applicationService.Save();

        /// <summary>
        /// fileName starts empty and is passed by ref, so PerformGUIBackup can hand back the name
        /// it used. Only on a true result is that name recorded, with true marking a backup.
        /// runGUIRestore passes false for a restore.
        /// </summary>
        private void FileBackupCommand()
        {
            string fileName = string.Empty;
            BackupRestoreHelper backupRestoreHelper = new BackupRestoreHelper(_smc);
            if (backupRestoreHelper.PerformGUIBackup(null, ref fileName))
            {
                backupRestoreHelper.SaveLastBackupRestore(true, fileName);
            }
        }

        /// <summary>
        /// Starts the restore with an empty file name, which runGUIRestore passes by ref into the
        /// helper.
        /// </summary>
        private void FileRestoreCommand()
        {
            runGUIRestore(string.Empty);
        }
        #endregion

        #region Server Menu Item Commands       
        /// <summary>
        /// Connection Manager and Global Parameters are always enabled. The four remote operations
        /// get CanExecuteIfRemoteServerConnected as their can-execute check and are added to
        /// _serverMenuItems so their enabled state can be re-queried.
        /// </summary>
        private void RegisterServerMenuItems()
        {
            _menuManager.AddMenuItem(LegacyModuleStringResources.ServerMenuConnectionManager,
                MenuNames.Server.ToString(), new DelegateCommand(ServerConnectionManagerCommand), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.ServerMenuGlobalParameters,
               MenuNames.Server.ToString(), new DelegateCommand(ServerGlobalParametersCommand), null);
            _serverMenuItems.Add(_menuManager.AddMenuItem(LegacyModuleStringResources.ServerMenuRestartRemoteFrame,
               MenuNames.Server.ToString(), new DelegateCommand(ServerRestartRemoteFrameCommand, CanExecuteIfRemoteServerConnected), null));
            _menuManager.AddSeparatorMenuItem(MenuNames.Server.ToString());
            _serverMenuItems.Add(_menuManager.AddMenuItem(LegacyModuleStringResources.ServerMenuPushDataToServer,
                MenuNames.Server.ToString(), new DelegateCommand(ServerPushDataToServerCommand, CanExecuteIfRemoteServerConnected), null));


            _serverMenuItems.Add(_menuManager.AddMenuItem(LegacyModuleStringResources.ServerMenuPullDataFromServer,
                MenuNames.Server.ToString(), new DelegateCommand(ServerPullDataFromServerCommand, CanExecuteIfRemoteServerConnected), null));


            _serverMenuItems.Add(_menuManager.AddMenuItem(LegacyModuleStringResources.ServerMenuPerformHotSync,
                MenuNames.Server.ToString(), new DelegateCommand(ServerPerformHotSyncCommand, CanExecuteIfRemoteServerConnected), null));
        }

        /// <summary>
        /// Requires both a live connection and a non-local access type. With _smc null, the first
        /// comparison is null == true, which is false, so the items stay disabled. A connected
        /// client in Local access also yields false.
        /// </summary>
        private bool CanExecuteIfRemoteServerConnected()
        {
            return _smc?.IsConnected == true
                   && _smc?.CurrentAccessType != AccessType.Local;
        }

        /// <summary>
        /// Creates a fresh info object and raises PropertyInfoClicked with it. Acting on the info
        /// is left to whoever handles that event.
        /// </summary>
        private void ServerConnectionManagerCommand()
        {
            OnPropertyInfoClicked(new ServerConnectionInfo());
        }

        private void ServerGlobalParametersCommand()
        {
            OnPropertyInfoClicked(new FrameSettingsInfo());
        }

        /// <summary>
        /// Checks the connection again at run time, independent of the menu's can-execute state.
        /// After the user confirms, the restart request is sent first and the client disconnects
        /// afterwards, so the request goes out over the still-open connection.
        /// </summary>
        private void ServerRestartRemoteFrameCommand()
        {
            if (_smc != null && _smc.IsConnected)
            {
                DialogResult choice = DefaultMessageBox.Show("Are you sure you want to restart the current remote frame?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (choice == DialogResult.Yes)
                {
                    _smc.ServerRestart();
                    _smc.DisconnectFromServer();
                }
            }
        }

        /// <summary>
        /// Pushes local data to the connected server after a warning confirmation.
        /// MessageBoxDefaultButton.Button2 makes No the default answer, so pressing Enter does not
        /// start the sync.
        /// </summary>
        private void ServerPushDataToServerCommand()
        {
            string message = LegacyModuleStringResources.ServerMenuPushDataToServerDialogMessage1 + "\r\n\r\n" + LegacyModuleStringResources.ServerMenuPushDataToServerDialogMessage2 + "\r\n\r\n";
            DialogResult choice = DefaultMessageBox.Show(message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (choice == DialogResult.Yes)
            {
                // Casting int.MaxValue sets all of the low 31 bits. Every DataTypes flag stored in
                // those bits is therefore included, and the HasFlag test below passes for
                // OutputConfigs whenever its value lies in that range.
                DataTypes includedTypes = (DataTypes)int.MaxValue;

                bool success = _smc.SyncLocalToRemote(includedTypes);
                if (success)
                {
                    if (includedTypes.HasFlag(DataTypes.OutputConfigs))
                    {
                        // Uses RememberQuestion.UserChoice under the key
                        // "SyncToRemoteApplyOutputs". The answer can therefore be stored and
                        // reused, and HelpResetDialogsCommand can clear it.
                        DialogResult reloadResult = SmartMessageBox.Show("Apply output configurations?\r\n\r\nThis may cause outputs to flicker momentarily as configuration is loaded.", "Question",
                            RememberQuestion.UserChoice, MessageBoxIcon.Question, MessageBoxButtons.YesNo, "SyncToRemoteApplyOutputs");

                        if (reloadResult == DialogResult.Yes)
                        {
                            // Reapplies each output by index, from 0 to outputCount minus 1. For a
                            // count of 4, indices 0 to 3 are fetched, and only the configs that
                            // are not null are applied.
                            int outputCount = _smc.GetOutputCount(_smc.CurrentAccessType);
                            for (int i = 0; i < outputCount; i++)
                            {
                                OutputConfig oConfig = _smc.GetOutputConfig(_smc.CurrentAccessType, i);
                                if (oConfig != null)
                                    _smc.ApplyOutputConfig(_smc.CurrentAccessType, i, oConfig);
                            }
                        }
                    }

                    // RememberQuestion.Never means this notice is not one of the answers that can
                    // be remembered.
                    SmartMessageBox.Show("Syncronization succeeded.", "Information", RememberQuestion.Never,
                        MessageBoxIcon.Information, MessageBoxButtons.OK, "SyncToRemoteSucceeded");
                }
                else
                    DefaultMessageBox.Show("Syncronization failed.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Mirrors the push command in the other direction, with the same all-flags mask and a
        /// default of No. There is no output reapply step after a successful pull.
        /// </summary>
        private void ServerPullDataFromServerCommand()
        {
            string message = LegacyModuleStringResources.ServerMenuPullDataFromServerDialogMessage1 + "\r\n\r\n" + LegacyModuleStringResources.ServerMenuPullDataFromServerDialogMessage2 + "\r\n\r\n";
            DialogResult choice = DefaultMessageBox.Show(message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (choice == DialogResult.Yes)
            {
                DataTypes includedTypes = (DataTypes)int.MaxValue;
                bool success = _smc.SyncRemoteToLocal(includedTypes);
                if (success)
                    SmartMessageBox.Show("Syncronization succeeded.", "Information", RememberQuestion.Never,
                        MessageBoxIcon.Information, MessageBoxButtons.OK, "SyncToLocalSucceeded");
                else
                    DefaultMessageBox.Show("Syncronization failed.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows the hot sync dialog modally with the shared client. Nothing is done with its
        /// result here.
        /// </summary>
        private void ServerPerformHotSyncCommand()
        {
            HotSyncDialog dialog = new HotSyncDialog(_smc);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Raising CanExecuteChanged makes bound menu items call CanExecuteIfRemoteServerConnected
        /// again. Items whose Command is not a non-generic DelegateCommand are skipped. Startup and
        /// Shutdown both call this so the enabled state follows connecting and disconnecting.
        /// </summary>
        private void ReevaluateServerMenuCommands()
        {
            foreach (IMenuItem serverMenu in _serverMenuItems)
            {
                if (serverMenu.Command is DelegateCommand command)
                {
                    command.RaiseCanExecuteChanged();
                }
            }
        }
        #endregion

        #region Tools Menu Item Commands       
        /// <summary>
        /// Frame Configs, Repair Data List and Routers are added with null commands because they
        /// only act as parents for submenus filled at Startup. User Diagnostics and Real Time
        /// Protection Settings join _serverMenuItems and share the remote-connection rule.
        /// </summary>
        private void RegisterToolsMenuItems()
        {
            _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuIPDeviceInfo,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsIPDeviceInfoCommand), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuUDPProtocolTester,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsUDPProtocolTesterCommand), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuConsoleSimulator,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsConsoleSimulatorCommand), null);
            _menuManager.AddSeparatorMenuItem(MenuNames.Tools.ToString());
            _frameConfigsMenuItem = _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuFrameConfigs,
                MenuNames.Tools.ToString(), null, null);
            _repairDataListMenuItem = _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuRepairDataList,
                MenuNames.Tools.ToString(), null, null);
            _routersMenuItem = _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuRouters,
                MenuNames.Tools.ToString(), null, null);
            _menuManager.AddSeparatorMenuItem(MenuNames.Tools.ToString());
            _serverMenuItems.Add(_menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuUserDiagnostics,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsUserDiagnosticsCommand, CanExecuteIfRemoteServerConnected), null));
            _serverMenuItems.Add(_menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuRealTimeProtectionSettings,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsRealTimeProtectionSettingsCommand, CanExecuteIfRemoteServerConnected), null));
            _menuManager.AddSeparatorMenuItem(MenuNames.Tools.ToString());
            _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuRemoveUnusedInputConfigurations,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsRemoveUnusedInputConfigurationsCommand), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuCleanCommandKeyScripts,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsCleanCommandKeyScriptsCommand), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.ToolsMenuOptions,
                MenuNames.Tools.ToString(), new DelegateCommand(ToolsOptionsCommand), null);
        }

        /// <summary>
        /// Returns true when the server for the current access type is not reported as virtual.
        /// </summary>
        private bool CanExecuteCommandForRealHardware()
        {
            return !_smc.IsVirtualServer(_smc.CurrentAccessType);
        }

        /// <summary>
        /// When the client returns null, this returns before Clear, so the existing submenu is kept
        /// unchanged. Otherwise the submenu is rebuilt with one item per config, carrying its
        /// position and Id. For configs with Ids 3 and 7 the items are "Frame 3" with info (0, 3)
        /// and "Frame 7" with info (1, 7).
        /// </summary>
        private void GenerateFrameConfigMenuItems()
        {
            SortedCollection<FrameConfig> configs = _smc.GetFrameConfigs(_smc.CurrentAccessType);
            if (configs == null) return;

            _frameConfigsMenuItem.SubItems.Clear();

            int configIndex = 0;
            foreach (FrameConfig config in configs)
            {
                string toolTipText = $"Frame {config.Id}";
                FrameConfigInfo info = new FrameConfigInfo(configIndex++, config.Id);
                IMenuItem addedMenu = _menuManager.MakeMenuItem(toolTipText, new DelegateCommand<FrameConfigInfo>(FrameConfigCommand), info);
                _frameConfigsMenuItem.SubItems.Add(addedMenu);
            }
        }

        /// <summary>
        /// Forwards the FrameConfigInfo set as the clicked item's parameter on through
        /// PropertyInfoClicked.
        /// </summary>
        private void FrameConfigCommand(Calrevel.Controls.FrameConfigInfo config)
        {
            OnPropertyInfoClicked(config);
        }

        /// <summary>
        /// Unlike the frame config and router submenus, this one is cleared without any
        /// precondition. The "All Data Types" item has no parameter, so its command receives a null
        /// RegTypes?, which RepairDataListCommand treats as every type. After a separator there is
        /// one item per RegTypes value, and Array.Sort orders them by underlying numeric value.
        /// </summary>
        private void GenerateRepairDataListMenuItems()
        {
            _repairDataListMenuItem.SubItems.Clear();
            _repairDataListMenuItem.SubItems.Add(_menuManager.MakeMenuItem("All Data Types",
                new DelegateCommand<RegTypes?>(RepairDataListCommand, CanExecuteRepairDataListCommand)));
            _repairDataListMenuItem.SubItems.Add(_menuManager.MakeMenuItem("", isSeparator: true));

            Array regTypes = Enum.GetValues(typeof(RegTypes));
            Array.Sort(regTypes);
            foreach (RegTypes type in regTypes)
            {
                _repairDataListMenuItem.SubItems.Add(_menuManager.MakeMenuItem(RegisterDataMap.GetRegTypeName(type),
                    new DelegateCommand<RegTypes?>(RepairDataListCommand, CanExecuteRepairDataListCommand), type));
            }
        }

        /// <summary>
        /// Every repair item shares this check, so all of them report as unavailable while
        /// _allowDataAutoMap is false.
        /// </summary>
        private bool CanExecuteRepairDataListCommand(RegTypes? arg)
        {
            return _allowDataAutoMap;
        }

        /// <summary>
        /// Resets register data lists for one type, or for every type when regType is null. The
        /// busy flag is cleared at the start and set again at the end, whatever the user answers in
        /// the confirmation.
        /// </summary>
        private void RepairDataListCommand(RegTypes? regType)
        {
            if (_smc == null || !_allowDataAutoMap) return;

            _allowDataAutoMap = false;

            List<RegTypes> types = new List<RegTypes>();
            string msg;
            // A value selects that single type. Null collects every RegTypes value in
            // Enum.GetValues order, which is the path of the "All Data Types" item.
            if (regType.HasValue)
            {
                RegTypes t = regType.Value;
                msg = string.Format("Are you sure you want to reset the list of {0}?", RegisterDataMap.GetRegTypeName(t));
                types.Add(t);
            }
            else
            {
                msg = "Are you sure you want to reset all data register lists?";
                foreach (RegTypes t in Enum.GetValues(typeof(RegTypes)))
                    types.Add(t);
            }

            // RememberQuestion.Always with the key "autoMapRegisterType" ties this confirmation to
            // a stored answer that Help > Reset Dialogs can clear.
            DialogResult reloadResult = SmartMessageBox.Show(msg, "Confirmation", RememberQuestion.Always,
                MessageBoxIcon.Question, MessageBoxButtons.YesNo, "autoMapRegisterType");
            if (reloadResult == DialogResult.Yes)
            {
                bool hadError = false;
                StringBuilder errorMsg = new StringBuilder();

                // Each type gets one report line: its name padded with dots to 30 characters, then
                // Success or Failed. A 10-character name gets 20 dots. Each type is tried on its
                // own, so one failure is logged as a warning and the remaining types still run.
                foreach (RegTypes t in types)
                {
                    errorMsg.Append(RegisterDataMap.GetRegTypeName(t).PadRight(30, '.'));
                    try
                    {
                        _smc.RegisterDataAutoMap(_smc.CurrentAccessType, t);
                        errorMsg.Append(" Success\r\n");
                    }
                    catch (Exception e)
                    {
                        hadError = true;
                        errorMsg.Append(" Failed\r\n");
                        _logger.Warn("Exception autoMapping register type: " + e.Message);
                    }
                }

                // The heading is inserted at position 0 only after the loop, because whether any
                // type failed is known only then.
                if (hadError)
                {
                    errorMsg.Insert(0, "One or more errors occurred resetting the data register list(s)\r\n\r\n");
                    DefaultMessageBox.Show(errorMsg.ToString(), "Completed with Error(s)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    errorMsg.Insert(0, "Successfully reset data register list(s)\r\n\r\n");
                    DefaultMessageBox.Show(errorMsg.ToString(), "Completed Successfully", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            _allowDataAutoMap = true;
        }


        /// <summary>
        /// When the client returns null, this returns before Clear and the existing submenu is
        /// kept. The "Add New Router" item receives the whole router list as its parameter. After a
        /// separator, each router gets an item with its RouterInfo, except those that report
        /// IsInternalCrosspoint.
        /// </summary>
        protected void GenerateRouterMenuItems()
        {
            IList<RouterData> routers = _smc.GetRouters(_smc.CurrentAccessType);
            if (routers == null) return;

            _routersMenuItem.SubItems.Clear();

            _routersMenuItem.SubItems.Add(_menuManager.MakeMenuItem("Add New Router",
                new DelegateCommand<IEnumerable<RouterData>>(ToolsRoutersAddNewCommand), routers));

            _routersMenuItem.SubItems.Add(_menuManager.MakeMenuItem("", isSeparator: true));

            foreach (RouterData router in routers)
            {
                if (!router.IsInternalCrosspoint())
                {
                    var menuItem = _menuManager.MakeMenuItem(router.Name, new DelegateCommand<RouterInfo>(ToolsRoutersRouterCommand), new RouterInfo(router));
                    _routersMenuItem.SubItems.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Forwards the clicked router's info through PropertyInfoClicked.
        /// </summary>
        private void ToolsRoutersRouterCommand(Calrevel.Controls.RouterInfo routerInfo)
        {
            OnPropertyInfoClicked(routerInfo);
        }

        /// <summary>
        /// On OK, the router from the dialog is added as a one-item list for the current access
        /// type. PropertyInfoClicked is then raised for it. Any exception, including one from the
        /// dialog, is logged as an error and not shown to the user.
        /// </summary>
        private void ToolsRoutersAddNewCommand(IEnumerable<RouterData> routers)
        {
            try
            {
                NewRouterForm dialog = new NewRouterForm(_smc);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var router = dialog.GetRouterData();
                    _smc.AddRouters(_smc.CurrentAccessType, new List<RouterData>() { router });
                    OnPropertyInfoClicked(new RouterInfo(router));
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception adding router: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the form modally. The finally block closes it only if it was created and is not
        /// yet disposed. If the constructor throws, form stays null, form?.IsDisposed is null, and
        /// the comparison with false fails, so nothing is closed.
        /// </summary>
        private void ToolsIPDeviceInfoCommand()
        {
            Form form = null;
            try
            {
                form = new SourceMasterInfoForm();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                _logger.Error("Exception getting IP Device Info: " + ex.Message);
            }
            finally
            {
                if (form?.IsDisposed == false)
                    form.Close();
            }
        }

        private void ToolsUDPProtocolTesterCommand()
        {
            OnPropertyInfoClicked(new UdpProtocolInfo());
        }

        /// <summary>
        /// Keeps a single simulator window. The first call creates it for the current server, hooks
        /// Closed, shows it and sets ShowInTaskbar on a Window parent. Later calls only activate
        /// and focus that parent. The Closed handler clears the field so that the next call creates
        /// a new window.
        /// </summary>
        private void ToolsConsoleSimulatorCommand()
        {
            if (_consoleSimulator == null)
            {
                _consoleSimulator = new ConsoleSimulatorWindow(_smc.CurrentServer);
                _consoleSimulator.Closed += _consoleSimulator_Closed;
                _consoleSimulator.Show();
                if (_consoleSimulator.Parent is Window parent)
                    parent.ShowInTaskbar = true;
            }
            else
            {
                if (_consoleSimulator.Parent is Window parent)
                {
                    parent.Activate();
                    parent.Focus();
                }
            }
        }

        /// <summary>
        /// Unhooks itself before dropping the reference. The closed window then no longer holds a
        /// handler on this module, and ToolsConsoleSimulatorCommand will build a new window.
        /// </summary>
        private void _consoleSimulator_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            if (_consoleSimulator != null)
            {
                _consoleSimulator.Closed -= _consoleSimulator_Closed;
                _consoleSimulator = null;
            }
        }

        /// <summary>
        /// _realTimeMonitor is created in Initialize. The ?. only matters if this runs before
        /// Initialize.
        /// </summary>
        private void ToolsUserDiagnosticsCommand()
        {
            _realTimeMonitor?.ShowUserDiagnosticsForm();
        }

        private void ToolsRealTimeProtectionSettingsCommand()
        {
            _realTimeMonitor?.ShowRealTimeConfigurationForm();
        }

        /// <summary>
        /// After a Yes, the count returned is shown. The value -1 is the failure sentinel from
        /// removeUnusedInputConfigs, and 0 is a normal result meaning nothing was unused.
        /// </summary>
        private void ToolsRemoveUnusedInputConfigurationsCommand()
        {
            DialogResult msgresult = DefaultMessageBox.Show(
                "This will remove all input configurations not currently assigned to a source.\r\n\r\nAre you sure you want to continue?", "Confirmation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (msgresult == DialogResult.Yes)
            {
                int result = removeUnusedInputConfigs();
                if (result == -1)
                    DefaultMessageBox.Show("Error removing input configurations.  Check alert viewer for details.", "Error(s) Encountered",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                    DefaultMessageBox.Show(result + " input configuration(s) were removed.", "Success",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same pattern as the input config cleanup. The count shown covers only whole scripts
        /// removed, not trimmed elements or cues.
        /// </summary>
        private void ToolsCleanCommandKeyScriptsCommand()
        {
            DialogResult msgresult = DefaultMessageBox.Show(
                "This will remove inaccessible scripts, as well as unused script cues from existing scripts.\r\n\r\nAre you sure you want to continue?", "Confirmation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (msgresult == DialogResult.Yes)
            {
                int result = removeUnusedScriptFiles();
                if (result == -1)
                    DefaultMessageBox.Show("Error removing scripts.  Check alert viewer for details.", "Error(s) Encountered",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    DefaultMessageBox.Show(result + " script(s) were removed.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ToolsOptionsCommand()
        {
            OnPropertyInfoClicked(new UserOptionsInfo());
        }
        #endregion

        #region "Help Menu Item Commands"       
        /// <summary>
        /// The update check is wrapped in an async lambda. DelegateCommand takes an Action, so the
        /// command returns at the first await and the check goes on afterwards.
        /// </summary>
        private void RegisterHelpMenuItems()
        {
            _menuManager.AddMenuItem(LegacyModuleStringResources.HelpMenuLicenseManager,
                MenuNames.Help.ToString(), new DelegateCommand(HelpLicenseManagerCommand), null); 
            _menuManager.AddMenuItem(LegacyModuleStringResources.HelpMenuResetDialogs,
                MenuNames.Help.ToString(), new DelegateCommand(HelpResetDialogsCommand), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.HelpCheckForUpdates,
                 MenuNames.Help.ToString(), new DelegateCommand(async () => await CheckForUpdatesCommand()), null);
            _menuManager.AddMenuItem(LegacyModuleStringResources.HelpMenuAbout,
                MenuNames.Help.ToString(), new DelegateCommand(HelpAboutCommand), null);

        }

        /// <summary>
        /// The About view is resolved from the container on each use, and ShowMyView is called on
        /// it.
        /// </summary>
        private void HelpAboutCommand()
        {
            IHelpAboutView dialog = _container.Resolve<IHelpAboutView>();
            dialog.ShowMyView();
        }

        private async Task CheckForUpdatesCommand()
        {
            HelpCheckForUpdatesViewModel vm = new HelpCheckForUpdatesViewModel();
            await vm.CheckForUpdatesInteractiveAsync();
        }

        /// <summary>
        /// ResetUserResponses clears the remembered answers used by the SmartMessageBox prompts in
        /// this file. A false result is reported as a possible lack of permission.
        /// </summary>
        private void HelpResetDialogsCommand()
        {
            if (SmartMessageBox.ResetUserResponses())
                DefaultMessageBox.Show("All remembered dialog settings have been successfully cleared.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                DefaultMessageBox.Show("Unable to clear all remembered dialog settings.  You may not have enough permission to perform this function.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void HelpLicenseManagerCommand()
        {
            LicenseRequestManager form = new LicenseRequestManager(_smc);
            form.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Mirrors FileBackupCommand. The helper can return the chosen name through ref, and on
        /// success the name is recorded with false, which marks a restore.
        /// </summary>
        private void runGUIRestore(string restoreFileName)
        {
            BackupRestoreHelper backupRestoreHelper = new BackupRestoreHelper(_smc);
            if (backupRestoreHelper.PerformGUIRestore(null, ref restoreFileName))
            {
                backupRestoreHelper.SaveLastBackupRestore(false, restoreFileName);
            }
        }

        /// <summary>
        /// Removes input configs that no source refers to. If sources use Ids 1, 1 and 4 and the
        /// configs are 1, 2, 4 and 5, then configs 2 and 5 are removed and 2 is returned. Ids are
        /// gathered before any removal, so the server calls run outside the enumeration of
        /// inputConfigs. An exception returns -1, and removals made before it are not undone here.
        /// </summary>
        protected int removeUnusedInputConfigs()
        {
            try
            {
                SourceList sources = _smc.GetSources(_smc.CurrentAccessType);
                SortedCollection<Calrevel.Common.InputConfig> inputConfigs = _smc.GetInputConfigs(_smc.CurrentAccessType);

                List<int> referencedInputConfigs = new List<int>();
                foreach (Source s in sources)
                    if (!referencedInputConfigs.Contains(s.InputConfigID))
                        referencedInputConfigs.Add(s.InputConfigID);

                List<int> unreferencedInputConfigs = new List<int>();
                foreach (Calrevel.Common.InputConfig c in inputConfigs)
                    if (!referencedInputConfigs.Contains(c.Id))
                        unreferencedInputConfigs.Add(c.Id);

                foreach (int id in unreferencedInputConfigs)
                    _smc.RemoveInputConfig(_smc.CurrentAccessType, id);

                _logger.Info($"Removed {unreferencedInputConfigs.Count} input configs");

                return unreferencedInputConfigs.Count;
            }
            catch (Exception e)
            {
                _logger.Warn("Exception removing unused input configs: " + e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Works in phases. For each script it drops elements that reach past cue 1000, trims cue
        /// data above what is still needed, and saves the script if anything changed. It then
        /// removes every script that no command key references. The return value is the number of
        /// scripts removed, or -1 if an exception occurs.
        /// </summary>
        protected int removeUnusedScriptFiles()
        {
            int result;
            try
            {
                SortedCollection<CommandKey> keys = _smc.GetCommandKeys(_smc.CurrentAccessType);
                SortedCollection<ScriptFile> scripts = _smc.GetScripts(_smc.CurrentAccessType);

                for (int i = 0; i < scripts.Count; i++)
                {
                    bool scriptUpdated = false;
                    ScriptFile s = scripts.GetByIndex(i);

                    // remove any elements that reference a cue past the 1000th cue
                    int j = 0;
                    // A removal shifts the next element into index j, so j advances only when the
                    // element is kept. An element with StartCue 995 and NumCues 10 reaches 1005
                    // and is removed. One with StartCue 990 and NumCues 10 reaches 1000 and is
                    // kept.
                    while (j < s.Elements.Count)
                    {
                        ElementBase element = s.Elements.Values[j];
                        int maxCue = element.StartCue + element.NumCues;
                        if (maxCue > 1000)
                        {
                            scriptUpdated = true;
                            s.Elements.RemoveAt(j);
                        }
                        else
                            j++;
                    }

                    // trim down cue datas to maximum cue referenced
                    var validCues = s.CueDatas.Where(cue => !cue.IsEmpty);
                    // The highest Id among non-empty cues, or 0 when there are none. Elements that
                    // survived the pass above are measured the same way by their end cue.
                    int maxCueData = validCues.Count() == 0 ? 0 : validCues.Max(cue => cue.Id);
                    int maxElementData =
                        s.Elements.Count == 0 ? 0 : s.Elements.Values.Max(element => element.StartCue + element.NumCues);
                    // Keeps 20 cues of margin above the larger of the two maxima. A highest cue Id
                    // of 120 and an element end of 150 give 170, so with CueCount 300 every cue Id
                    // above 170 is removed. With CueCount at or below 170, the trim is skipped.
                    int maxCueDataNeeded = Math.Max(maxCueData, maxElementData) + 20;
                    if (s.CueCount > maxCueDataNeeded)
                    {
                        j = 0;
                        int removedCues = 0;
                        // Walks CueDatas by position and removes by key. j advances only past kept
                        // entries, because a removal moves the next key into slot j.
                        while (j < s.CueDatas.Count)
                        {
                            int cueId = s.CueDatas.Keys[j];
                            if (cueId > maxCueDataNeeded)
                            {
                                removedCues++;
                                scriptUpdated = true;
                                s.CueDatas.Remove(cueId);
                            }
                            else
                                j++;
                        }

                        _logger.Info($"Removing {removedCues} cue(s) from script ID {s.Id}");
                    }

                    // Only scripts changed in either pass are written back, which avoids a
                    // SetScript call for scripts left as they were.
                    if (scriptUpdated)
                        _smc.SetScript(_smc.CurrentAccessType, s);
                }

                // A script counts as used if any command key's ScriptID matches its Id. Unused Ids
                // are collected first and removed in a separate loop, outside the enumeration of
                // scripts.
                List<int> referencedScripts = keys.Select(c => c.ScriptID).ToList();


                List<int> unreferencedScripts = new List<int>();
                foreach (ScriptFile s in scripts)
                {
                    if (!referencedScripts.Contains(s.Id))
                        unreferencedScripts.Add(s.Id);
                }

                foreach (int id in unreferencedScripts)
                    _smc.RemoveScript(_smc.CurrentAccessType, id);

                _logger.Info($"Removed {unreferencedScripts.Count} scripts");

                result = unreferencedScripts.Count;
            }
            catch (Exception e)
            {
                _logger.Warn("Exception removing unused scripts: " + e.Message);
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Raised through the FireEvent extension with the module as sender. It is how the commands
        /// above pass a chosen connection, frame config, router or option set to whatever shows
        /// properties.
        /// </summary>
        public event PropertyInfoHandler PropertyInfoClicked;
        private void OnPropertyInfoClicked(InfoBase info)
        {
            PropertyInfoClicked.FireEvent(this, info);
        }

        /// <summary>
        /// Runs once a client is available. It removes the hardware-specific item, refreshes the
        /// enabled state of the connection-dependent commands, builds the three dynamic submenus,
        /// subscribes to the four change events and passes the client to ThumbnailManager. Every +=
        /// adds another handler, so Startup and Shutdown should be called in pairs.
        /// </summary>
        public void Startup(SystemManagerClient smc)
        {
            HandleHardwareSpecificMenuItems();
            ReevaluateServerMenuCommands();
            GenerateFrameConfigMenuItems();
            GenerateRepairDataListMenuItems();
            GenerateRouterMenuItems();
            _smc.RemoteFrameConfigsChanged += SMC_RemoteFrameConfigsChanged;
            _smc.FrameConfigsChanged += SMC_FrameConfigsChanged;
            _smc.RemoteRoutersChanged += SMC_RemoteRoutersChanged;
            _smc.RoutersChanged += SMC_RoutersChanged;
            ThumbnailManager.SetSystemManagerClient(_smc);
        }

        /// <summary>
        /// Only when the menu manager reports that it removed the item with _stillConfigurationGuid
        /// is the matching entry also dropped from _serverMenuItems. Later re-evaluations then skip
        /// it.
        /// </summary>
        private void HandleHardwareSpecificMenuItems()
        {
            if (_menuManager.RemoveMenuItem(_stillConfigurationGuid))
                _serverMenuItems.Remove(_serverMenuItems.FirstOrDefault(x => x.Id == _stillConfigurationGuid));
        }

        /// <summary>
        /// Refreshes the enabled state of the connection-dependent items, detaches the four
        /// handlers added in Startup, and closes the console simulator window if one is open.
        /// </summary>
        public void Shutdown()
        {
            ReevaluateServerMenuCommands();
            _smc.RemoteFrameConfigsChanged -= SMC_RemoteFrameConfigsChanged;
            _smc.FrameConfigsChanged -= SMC_FrameConfigsChanged;
            _smc.RemoteRoutersChanged -= SMC_RemoteRoutersChanged;
            _smc.RoutersChanged -= SMC_RoutersChanged;
            _consoleSimulator?.Close();
        }


        /// <summary>
        /// Local and remote change events are filtered by the current access type, so only changes
        /// on the side in use rebuild the menu. Dispatcher.Invoke runs the rebuild synchronously on
        /// the thread that constructed the module.
        /// </summary>
        private void SMC_FrameConfigsChanged()
        {
            if (_smc.CurrentAccessType == AccessType.Local)
                _dispatcher.Invoke(new Action(() => GenerateFrameConfigMenuItems()));
        }

        private void SMC_RemoteFrameConfigsChanged()
        {
            if (_smc.CurrentAccessType == AccessType.Remote)
                _dispatcher.Invoke(new Action(() => GenerateFrameConfigMenuItems()));
        }

        /// <summary>
        /// Same filtering as the frame config handlers. A local router change while in Remote
        /// access is ignored, and the remote event is the one that rebuilds the menu.
        /// </summary>
        private void SMC_RoutersChanged()
        {
            if (_smc.CurrentAccessType == AccessType.Local)
                _dispatcher.Invoke(new Action(() => GenerateRouterMenuItems()));
        }

        private void SMC_RemoteRoutersChanged()
        {
            if (_smc.CurrentAccessType == AccessType.Remote)
                _dispatcher.Invoke(new Action(() => GenerateRouterMenuItems()));
        }

        /// <summary>
        /// Tests ChangeTypes as a bit mask. A change carrying Routers and Sources rebuilds only the
        /// router submenu, and one carrying Routers and FrameConfigs rebuilds both. Unlike the
        /// client change handlers, these rebuilds run directly on the calling thread without the
        /// dispatcher.
        /// </summary>
        public void OnDataObjectChanged(DataObjectChangedEventArgs e)
        {
            if ((e.ChangeTypes & DataTypes.Routers) > 0)
                GenerateRouterMenuItems();
            if ((e.ChangeTypes & DataTypes.FrameConfigs) > 0)
                GenerateFrameConfigMenuItems();
        }
    }
}
