/*
 * Registers the configuration feature with the desktop shell: Initialize adds View, File and
 * Options menu entries, registers two dockable panes with the docking manager, subscribes to shell
 * events and hands popup templates to the popup service. The two View entries act as toggles, and
 * their checkmarks are kept in step with the panes by the pane opened and closed events, so each
 * toggle reads its checkmark to choose between hiding and docking. The security entry is enabled
 * from the security service's availability, which the constructor re-evaluates on each change. The
 * remaining entries open windows owned by the application's main window.
 */
namespace FENVAVEL.Desktop.Modules.Configuration
{
    using FENVAVEL.Desktop.Constants;
    using FENVAVEL.Desktop.Contracts.Services;
    using FENVAVEL.Desktop.Core;
    using FENVAVEL.Desktop.Events;
    using FENVAVEL.Desktop.Modules.Configuration.ViewModels;
    using FENVAVEL.Desktop.Modules.Configuration.Views;
    using FENVAVEL.Desktop.Modules.Configuration.Views.DebugAndTest;
    using FENVAVEL.Logging;
    using Prism.Commands;
    using Prism.Events;
    using System;
    using System.Reactive.Concurrency;
    using System.Windows;
    using System.Windows.Controls;
    using Unity;
    using FENVAVEL.Desktop.Modules.Configuration.Resources;

    public class ConfigurationModule : PrismModule
    {
        private readonly IShellLoadingEventLogger _loadingEventLogger;
        private readonly ICustomPopupService _customPopupService;
        private readonly IBasicPopupService _popupService;
        private readonly FENVAVEL.Desktop.Contracts.Services.ISecurityService _securityService;
        /// <summary>
        /// Stays null until Initialize runs, which is why the availability handler uses a
        /// null-conditional call.
        /// </summary>
        private DelegateCommand _securityCommand;

        public ConfigurationModule(
            IUnityContainer container,
            IDockingManager dockingManager,
            IEventAggregator eventAggregator,
            IMenuManager menuManager,
            IShellLoadingEventLogger loadingEventLogger,
            ICustomPopupService customPopupService,
            IBasicPopupService popupService,
            FENVAVEL.Desktop.Contracts.Services.ISecurityService securityService)
            : base(container, dockingManager, eventAggregator, menuManager)
        {
            _loadingEventLogger = loadingEventLogger;
            _customPopupService = customPopupService;
            _popupService = popupService;
            _securityService = securityService;
            // The handler is attached before Initialize, so availability changes that arrive
            // earlier are skipped by the null check instead of throwing.
            _securityService.IsAvailableChanged += () =>
            {
                _securityCommand?.RaiseCanExecuteChanged();
            };
        }

        // Module menu entries
        private IMenuItem _opMonConfigurationPaneMenu;
        /// <summary>
        /// Both references are kept so SetViewMenuCheckmark can address the items by Id and the
        /// toggle methods can read IsChecked.
        /// </summary>
        private IMenuItem _tileConfigurationPaneMenu;

        public override void Initialize()
        {
            _loadingEventLogger.Log(ConfigurationStringResources.ConfigurationModuleLoadingMessage);

            #region Build Menus

            _opMonConfigurationPaneMenu = _menuManager.AddMenuItem(
                ConfigurationStringResources.OpMonConfigurationPaneTitle,
                MenuNames.View.ToString(),
                new DelegateCommand(ToggleOpMonConfigurationPaneView),
                null, null, false, -1);

            _tileConfigurationPaneMenu = _menuManager.AddMenuItem(
                ConfigurationStringResources.TileConfigurationPaneTitle,
                MenuNames.View.ToString(),
                new DelegateCommand(ToggleTileConfigurationPaneView),
                null, null, false, -1);

            _menuManager.AddMenuItem(
                ConfigurationStringResources.FileNewMenuItem,
                MenuNames.File.ToString(),
                new DelegateCommand(ShowConfigurationPaneView),
                null, null, false, 0);

            _menuManager.AddMenuItem(
                ConfigurationStringResources.EdidManagerMenuText,
                MenuNames.Options.ToString(),
                new DelegateCommand(EdidManagerCommand),
                null, null, false, 1);

            // The predicate reads IsAvailable each time the command is evaluated, so the menu
            // entry follows the service once RaiseCanExecuteChanged fires.
            _securityCommand = new DelegateCommand(
                SecurityCommand,
                () => _securityService.IsAvailable);

            _menuManager.AddMenuItem(
                ConfigurationStringResources.SecurityMenuText,
                MenuNames.Options.ToString(),
                _securityCommand,
                null, null, false, 11);

            #endregion

            // Register the views with the docking manager
            _dockingManager.RegisterView(typeof(OpMonConfigurationPane));
            _dockingManager.RegisterView(typeof(TileConfigurationPane));

            #region Set up events

            // Events
            _eventAggregator.GetEvent<ResetDockLayoutEvent>().Subscribe(DockLayoutReset, true);
            // Passing true makes the aggregator hold a strong reference to the handler; the
            // debugger-window subscription below uses the default weak reference.
            _eventAggregator.GetEvent<PaneOpenedEvent>().Subscribe(PaneOpened, true);
            _eventAggregator.GetEvent<PaneClosedEvent>().Subscribe(PaneClosed, true);
            _eventAggregator.GetEvent<ShowConfigurationDebuggerWindowEvent>().Subscribe(ShowConfigurationDebuggerWindow);

            #endregion

            // Relative pack URI into this assembly's Themes folder; the loaded dictionary goes to
            // the popup service so this module's popups can find their templates.
            var dict = new ResourceDictionary { Source = new Uri("/FENVAVEL.Desktop.Modules.Configuration;component/Themes/ConfigurationPopupTemplates.xaml", UriKind.Relative) };
            _customPopupService.RegisterPopupTemplates(dict);
        }

        private void EdidManagerCommand()
        {
            var window = new EdidManagerView();
            window.Owner = Application.Current.MainWindow;
            window.ShowMyView();

        }

        private void SecurityCommand()
        {
            // The stored password flag and authentication flag prefill the dialog.
            var (passwordSet, isAuthEnabled) = _securityService.GetSecuritySettings();
            var dialog = new WpfControls.Views.SecuritySettingsView(passwordSet, isAuthEnabled);
            var valid = false;
            // Shows the dialog again until the service accepts the input or the user cancels. For
            // example, a wrong current password makes SetSecuritySettings return false, an alert
            // shows under the dialog's header, and the dialog opens once more.
            while (!valid)
            {
                // Any result other than true, whether false or null, ends the command without
                // writing settings.
                if (dialog.ShowDialog() != true)
                    return;
                if (_securityService.SetSecuritySettings(dialog.CurrentPassword, dialog.IsAuthenticationEnabled, dialog.NewPassword))
                    valid = true;
                else
                    _popupService.RequestAlertPopup(dialog.Header, WpfControls.Resources.StringResources.IncorrectPassword, null, null);
            }
        }

        private void PaneOpened(Type param)
        {
            SetViewMenuCheckmark(param, true);
        }

        private void PaneClosed(Type param)
        {
            SetViewMenuCheckmark(param, false);
        }

        /// <summary>
        /// Only the two panes registered here map to a menu item; any other pane type leaves the
        /// menus unchanged.
        /// </summary>
        private void SetViewMenuCheckmark(Type param, bool isOpened)
        {
            if (param == typeof(OpMonConfigurationPane))
                _menuManager.SetCheckmarkOnMenuItem(_opMonConfigurationPaneMenu.Id, isOpened);
            else if (param == typeof(TileConfigurationPane))
                _menuManager.SetCheckmarkOnMenuItem(_tileConfigurationPaneMenu.Id, isOpened);
        }

        private void DockLayoutReset(Guid workspaceID)
        {
        }

        private void ToggleOpMonConfigurationPaneView()
        {
            // IsChecked mirrors whether the pane is open because PaneOpened and PaneClosed set it.
            // A null item, as before Initialize, counts as unchecked, so the pane is docked into
            // "Main".
            if (_opMonConfigurationPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<OpMonConfigurationPane>();
            else
                _dockingManager.AddViewToDock<OpMonConfigurationPane>("Main");
        }

        private void ToggleTileConfigurationPaneView()
        {
            if (_tileConfigurationPaneMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<TileConfigurationPane>();
            else
                _dockingManager.AddViewToDock<TileConfigurationPane>("Main");
        }

        private void ShowConfigurationPaneView()
        {
            try
            {
                // The page helper comes from the container and becomes the window's DataContext,
                // which ConfigurationManagerPane disposes on close if it implements IDisposable.
                var configManagerView = new ConfigurationManagerPane()
                {
                    Owner = Application.Current.MainWindow,
                    DataContext = _container.Resolve<IConfigurationPageHelper>()
                };
                configManagerView.ShowDialog();
            }
            catch (Exception exception)
            {
                // Exceptions from creating or showing the window are logged and not rethrown.
                Log.Error(exception, "Configuration Manager Error: " + exception.Message);
            }
        }

        /// <summary>
        /// Opened through ShowConfigurationDebuggerWindowEvent, not through a menu entry.
        /// </summary>
        private void ShowConfigurationDebuggerWindow()
        {
            try
            {
                var window = new ConfigurationDebuggerWindow();
                window.Owner = Application.Current.MainWindow;
                window.ShowDialog();
            }
            catch (Exception exception)
            {
                Log.Error(exception, "Error showing ConfigurationDebuggerWindow: " + exception.Message);
            }
        }

        /// <summary>
        /// Shared log source for both catch blocks in this module.
        /// </summary>
        private static readonly TraceQueue Log = new TraceQueue("ConfigurationModule");
    }
}
