/*
 * Adds a Properties pane to the docking layout and a toggle item for it to the Tools menu.
 * OnInitialized creates the menu item, subscribes to dock-reset and pane open/close events, and
 * registers the pane type with the docking manager, while RegisterTypes maps the pane and the
 * view-model interfaces in the container. The menu item's checkmark follows the pane's open and
 * closed events, and the menu command reads that checkmark to decide whether to hide or dock the
 * pane. A one-shot idle handler raises the Windows Forms idle event once after startup.
 */
using FENVAVEL.Desktop.Constants;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Modules.Properties.Views;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using System;
using System.Windows.Interop;
using Unity;

namespace FENVAVEL.Desktop.Modules.Properties
{
    public class PropertiesModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IDockingManager _dockingManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMenuManager _menuManager;
        /// <summary>
        /// Assigned in OnInitialized. Its checkmark is the only record here of whether the pane is
        /// open, and ShowPropertiesPaneView reads IsChecked to choose between hiding and docking.
        /// </summary>
        private IMenuItem _propertyPaneBaseMenu;
        #region Constructors

        public PropertiesModule(IUnityContainer container, IDockingManager dockingManager, IEventAggregator eventAggregator, IMenuManager menuManager)
        {
            _container = container;
            _dockingManager = dockingManager;
            _eventAggregator = eventAggregator;
            _menuManager = menuManager;
        }

        private void SubscribeToEventAggregatorEvents()
        {
            // The true argument makes Prism keep strong references to these handlers, so the
            // subscriptions do not depend on anything else holding the module's delegates.
            _eventAggregator.GetEvent<Desktop.Events.ResetDockLayoutEvent>().Subscribe(DockLayoutReset, true);
            _eventAggregator.GetEvent<Desktop.Events.PaneOpenedEvent>().Subscribe(PaneOpened, true);
            _eventAggregator.GetEvent<Desktop.Events.PaneClosedEvent>().Subscribe(PaneClosed, true);
        }

        #endregion Constructors

        #region Methods

        /// <inheritdoc />
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // The menu item is created before the subscriptions because PaneOpened and PaneClosed
            // read its Id without a null check.
            _propertyPaneBaseMenu = _menuManager.AddMenuItem(Resources.StringResources.PropertiesTitle, MenuNames.Tools.ToString(), new DelegateCommand(ShowPropertiesPaneView), null, null, false, 10);
            SubscribeToEventAggregatorEvents();
            RegisterPropertyViews();

            // The pane doesn't populate with data if it's loaded at application launch time. By registering a callback for a low priority
            // event, we can initialize the property pane after the application has finished loading. This typically trigger immediately after
            // the splash screen has completed its fading out. This is a hack so we have workaround the lazy update behavior.
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
        }

        /// <summary>
        /// Runs once, on the first idle of the dispatcher thread, and forwards the same event args
        /// to the Windows Forms idle event.
        /// </summary>
        private void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            // The handler is removed before raising, so later idle periods do not raise the
            // Windows Forms idle event again.
            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            System.Windows.Forms.Application.RaiseIdle(e);
        }

        /// <inheritdoc />
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Resolving RadPane yields a PropertiesPane, and Prism's Register gives a new instance
            // on each resolve.
            containerRegistry.Register<Telerik.Windows.Controls.RadPane, PropertiesPane>();

            containerRegistry.Register<Interfaces.IWinformsPropertyPaneBaseViewModel, ViewModels.WinformsPropertyPaneBaseViewModel>();

            // The outputs pane interface resolves to the legacy view model, which sends each edit
            // to the service as it is made.
            containerRegistry.Register<Interfaces.IOutputsPropertyPaneViewModel, ViewModels.LegacyOutputsPropertyPaneViewModel>();
            containerRegistry.Register<Interfaces.IMultiviewerPropertiesViewModel, ViewModels.MultiviewerPropertiesViewModel>();
        }

        /// <summary>
        /// workspaceId is not used. The call goes through the same toggle as the menu command, so
        /// an unchecked item docks the pane and a checked one hides it.
        /// </summary>
        private void DockLayoutReset(Guid workspaceId)
        {
            // Show the pane after a reset dock layout event
            ShowPropertiesPaneView();
        }

        private void PaneClosed(Type param)
        {
            // Events for every other pane type are ignored, so only this pane drives the
            // checkmark.
            if (param == typeof(PropertiesPane))
                _menuManager.SetCheckmarkOnMenuItem(_propertyPaneBaseMenu.Id, false);
        }

        private void PaneOpened(Type param)
        {
            if (param == typeof(PropertiesPane))
                _menuManager.SetCheckmarkOnMenuItem(_propertyPaneBaseMenu.Id, true);
        }

        private void RegisterPropertyViews()
        {
            _dockingManager.RegisterView(typeof(PropertiesPane));
        }

        private void ShowPropertiesPaneView()
        {
            // When the menu item does not exist yet, ?? false treats the pane as closed and docks
            // it into "RightTopRegion".
            if(_propertyPaneBaseMenu?.IsChecked ?? false)
                _dockingManager.HideViewPane<PropertiesPane>();
            else
                _dockingManager.AddViewToDock<PropertiesPane>("RightTopRegion");
        }

        #endregion Methods
    }
}
