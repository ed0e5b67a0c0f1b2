/*
 * Backs the main shell window. It supplies the top-level menu collection, the exit and save
 * commands, and a Debug menu that appears or disappears with the user's ShowDebugMenu option. The
 * constructor builds the fixed top menus through IMenuManager. On ApplicationLoadedEvent it adds a
 * separator and Exit to File and, if the option is on, builds the Debug menu. Later option changes
 * arrive through GlobalUserOptionsChanged and go to EvaluateMenuOptions, which refreshes the Show
 * Packets Processed checkmark and adds or removes the Debug menu only when ShowDebugMenu differs
 * from the value it last acted on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENVAVEL.Desktop.Constants;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Models;
using FENVAVEL.Desktop.Mvvm;
using FENVAVEL.Desktop.Resources;
using FENVAVEL.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Telerik.Windows.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.ViewModels
{
    public sealed class ShellWindowViewModel : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMenuManager _menuManager;
        private readonly Dispatcher _dispatcher;
        private readonly IGlobalSettingsAggregateService _globalSettingsAggregateService;
        private readonly IApplicationService _applicationService;
        private readonly SystemManagerClient _systemMangerClient;

        /// <summary>
        /// Id of the Debug top-level item most recently added; Guid.Empty until the menu is first
        /// shown.
        /// </summary>
        private Guid _debugMenuGuid;
        /// <summary>
        /// Id of the checkable Show Packets Processed item. It stays Guid.Empty until the Debug
        /// menu is first built, and until then checkmark updates do nothing.
        /// </summary>
        private Guid _showPacketsProcessedGuid;
        /// <summary>
        /// Last ShowDebugMenu value acted on. It starts false, so the first evaluation with true
        /// builds the Debug menu.
        /// </summary>
        private bool _previousDebugMenuBool;

        public ShellWindowViewModel(IEventAggregator eventAggregator, IMenuManager menuManager,
            IGlobalSettingsAggregateService globalSettingsAggregateService,
            IApplicationService applicationService, SystemManagerClient systemMgr)
        {
            _eventAggregator = eventAggregator;
            _menuManager = menuManager;
            _applicationService = applicationService;
            _globalSettingsAggregateService = globalSettingsAggregateService;
            _systemMangerClient = systemMgr;
            // Captures the dispatcher of the thread that constructs the view model.
            _dispatcher = Dispatcher.CurrentDispatcher;

            ExitApplicationCommand = new DelegateCommand(ExecuteExitApplicationCommand);
            SaveCommand = new DelegateCommand(ExecuteSaveCommand);
            _eventAggregator.GetEvent<ApplicationLoadedEvent>().Subscribe(HandleApplicationLoadedEvent);
            _globalSettingsAggregateService.GlobalUserOptionsChanged +=
                GlobalSettingsAggregateServiceOnGlobalUserOptionsChanged;
            // The window's Close routed command runs the same exit action as the Exit menu item.
            CommandBindings =
                new List<ViewModelRoutedCommandBinding>
                {
                    new ViewModelRoutedCommandBinding(WindowCommands.Close, new DelegateCommand(ExecuteExitApplicationCommand))
                };

            MenuItems = CreateMenuItems();
        }

        private void GlobalSettingsAggregateServiceOnGlobalUserOptionsChanged(object sender, EventArgs eventArgs)
        {
            // Only LocalUserOptionsToEvaluate args carry the menu options; other args are ignored.
            if (eventArgs is not LocalUserOptionsToEvaluate options)
            {
                return;
            }

            EvaluateMenuOptions(options);
        }

        private void EvaluateMenuOptions(LocalUserOptionsToEvaluate options)
        {
            // Runs before the change check, so the checkmark follows the current setting even when
            // ShowDebugMenu itself did not change.
            EvaluateDebugMenuCheckMark();

            // Anything related to the menu should happen here!
            if (_previousDebugMenuBool == options.ShowDebugMenu)
            {
                return;
            }

            // Turning the option on: the Debug top-level item is created, added to MenuItems, and
            // then filled with its sub-items, which are added under its name.
            if (options.ShowDebugMenu)
            {
                var debugMenu = _menuManager.MakeMenuItem(MenuResources.MenuDebug, null, null, null, false, false, null,
                    MenuNames.Debug.ToString());

                _debugMenuGuid = debugMenu.Id;
                MenuItems.Add(debugMenu);

                AddMenuItemsToDebugMenu();
            }
            else
            {
                // Turning the option off: the item is removed by Id, and nothing happens if it was
                // never added. The Id is not reset, so turning the option on again creates a new
                // Debug item with a new Id.
                if (_debugMenuGuid != Guid.Empty)
                {
                    MenuItems.Remove(MenuItems.FirstOrDefault(x => x.Id == _debugMenuGuid));
                }
            }

            _previousDebugMenuBool = options.ShowDebugMenu;
        }

        private void AddMenuItemsToDebugMenu()
        {
            // Sub-items go through AddMenuItem with the Debug parent name, so IMenuManager places
            // them under the Debug item by that name.
            _menuManager.AddMenuItem("Start Local Remoting Server", MenuNames.Debug.ToString(),
                new DelegateCommand(TriggerServiceToStartUpRemotingClient), null);
            _menuManager.AddMenuItem("Start Logical Fiddler", MenuNames.Debug.ToString(),
                new DelegateCommand(() => _globalSettingsAggregateService.TriggerLogicalFiddler()));
            _menuManager.AddMenuItem("Open Test Runner", MenuNames.Debug.ToString(),
                new DelegateCommand(() => _globalSettingsAggregateService.OpenTestRunnerForm()));
            _menuManager.AddMenuItem("Open Loopback Tests", MenuNames.Debug.ToString(),
                new DelegateCommand(() => _globalSettingsAggregateService.OpenLoopbackTestForm()));
            // This is the only checkable sub-item. Its Id is stored so that
            // EvaluateDebugMenuCheckMark can set its checkmark.
            _showPacketsProcessedGuid = _menuManager.AddMenuItem("Show Packets Processed", MenuNames.Debug.ToString(),
                new DelegateCommand(TriggerServiceToChangePacketsProcessed), null, null, true).Id;
            // Sets the new item's initial checkmark from the current global options.
            EvaluateDebugMenuCheckMark();
        }

        private void EvaluateDebugMenuCheckMark()
        {
            if (_showPacketsProcessedGuid == Guid.Empty)
            {
                return;
            }

            // Reads the option fresh from the service each time rather than from the event args.
            bool showPacketsProcessed =
                _globalSettingsAggregateService.QueryGlobalUserOption().ShowPacketsProcessedSubMenuItem;
            _menuManager.SetCheckmarkOnMenuItem(_showPacketsProcessedGuid, showPacketsProcessed);
        }

        private void TriggerServiceToChangePacketsProcessed()
        {
            _globalSettingsAggregateService.TriggerServiceToChangePacketsProcessed();
        }

        private void TriggerServiceToStartUpRemotingClient()
        {
            _globalSettingsAggregateService.TriggerSmcToStartUpRemotingClient();
        }

        public IEnumerable<ViewModelRoutedCommandBinding> CommandBindings { get; }

        public RadWindow MyWindow { get; set; }

        #region _menuManager stuff

        /// <summary>
        /// Builds the fixed top-level menus in display order: File, View, Layout, Server, Tools,
        /// Options, Help. Debug is appended at the end when enabled.
        /// </summary>
        private ObservableCollection<IMenuItem> CreateMenuItems()
        {
            var menuItems = new ObservableCollection<IMenuItem>
            {
                _menuManager.MakeMenuItem(MenuResources.MenuFile, null, null, null, false, false, null, MenuNames.File.ToString()),
                _menuManager.MakeMenuItem(MenuResources.MenuView, null, null, null, false, false, null, MenuNames.View.ToString()),
                _menuManager.MakeMenuItem(MenuResources.MenuLayout, null, null, null, false, false, null, MenuNames.Layout.ToString()),
                _menuManager.MakeMenuItem(MenuResources.MenuServer, null, null, null, false, false, null, MenuNames.Server.ToString()),
                _menuManager.MakeMenuItem(MenuResources.MenuTools, null, null, null, false, false, null, MenuNames.Tools.ToString()),
                // MenuResources has no key for this menu: its text is its name.
                _menuManager.MakeMenuItem(MenuNames.Options.ToString(), null, null, null, false, false, null, MenuNames.Options.ToString()),
                _menuManager.MakeMenuItem(MenuResources.MenuHelp, null, null, null, false, false, null, MenuNames.Help.ToString())
            };

            return menuItems;
        }

        private void HandleApplicationLoadedEvent(object obj)
        {
            _menuManager.AddSeparatorMenuItem(MenuNames.File.ToString());
            // Exit goes after a separator at the end of File, and both go through IMenuManager's
            // queue of added items.
            _menuManager.AddMenuItem(MenuResources.MenuExit, MenuNames.File.ToString(), ExitApplicationCommand);
        
            var options = _globalSettingsAggregateService.QueryGlobalUserOption();
        
            // Since _previousDebugMenuBool starts false, a true option here builds the Debug menu.
            // A false option needs no action because no Debug menu exists yet.
            if (options.ShowDebugMenu)
            {
                EvaluateMenuOptions(_globalSettingsAggregateService.QueryGlobalUserOption());
            }
        }

        #endregion _menuManager stuff

        public ObservableCollection<IMenuItem> MenuItems { get; }

        #region ExitApplication Stuff

        public ICommand ExitApplicationCommand { get; }
        public ICommand SaveCommand { get; }

        private void ExecuteExitApplicationCommand()
        {
            // Does nothing until the view assigns MyWindow.
            MyWindow?.Close();
        }

        private void ExecuteSaveCommand()
        {
            _applicationService.Save();
        }
        #endregion

        #region Logging

        private static readonly ILogger _logger = ILoggerFactory.CreateLogger($"{nameof(ShellWindowViewModel)}");

        #endregion
    }
}
