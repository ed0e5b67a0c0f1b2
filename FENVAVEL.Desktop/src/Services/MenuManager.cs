/*
 * Builds menu items through an IMenuAdapter and queues every added item together with its parent
 * menu name, so the full menu can be built once the application has loaded. AddMenuItem and
 * AddSeparatorMenuItem create the item and record it. They also place it immediately when the
 * adapter already holds items. On ApplicationLoadedEvent every recorded item is placed in a fixed
 * order, and then checkmarks are applied. Menu must be set before items are added; while it is
 * null, each call logs a warning and returns null, Guid.Empty or false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Resources;
using FENVAVEL.Logging;
using Prism.Events;
using FENVAVEL.Desktop.Mvvm;

namespace FENVAVEL.Desktop.Services
{
    public class MenuManager : IMenuManager
    {
        /// <summary>
        /// Set from outside this class; every public method checks it and logs a warning while it
        /// is null.
        /// </summary>
        public IMenuAdapter Menu { get; set; }

        private readonly ILogger _logger = ILoggerFactory.CreateLogger(typeof(MenuManager).ToString());

        /// <summary>
        /// Every item added through AddMenuItem or AddSeparatorMenuItem, in call order, with the
        /// name of its parent menu. HandleApplicationLoadedEvent replays this list.
        /// </summary>
        private readonly IList<(string MenuParentName, IMenuItem MenuItem)> _menuItemsToAdd = new List<(string parentMenuName, IMenuItem menuItem)>();

        /// <summary>
        /// Pane types reported open by PaneOpenedEvent. PaneClosedEvent removes only one matching
        /// entry, so a type opened twice and closed once stays listed.
        /// </summary>
        private List<Type> _menuItemsThatNeedCheckMarksSetAfterApplicationHasFullyStarted = new List<Type>();


        public MenuManager(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<PaneOpenedEvent>().Subscribe(AddOpenedPaneTypeToSetCheckMarkOnItemList);
            eventAggregator.GetEvent<PaneClosedEvent>().Subscribe(RemoveClosedPaneTypeFromSetCheckMarkOnItemList);
            eventAggregator.GetEvent<ApplicationLoadedEvent>().Subscribe(HandleApplicationLoadedEvent);
        }

        private void RemoveClosedPaneTypeFromSetCheckMarkOnItemList(Type paneType)
        {
            _menuItemsThatNeedCheckMarksSetAfterApplicationHasFullyStarted.Remove(paneType);
        }

        private void AddOpenedPaneTypeToSetCheckMarkOnItemList(Type paneType)
        {
            _menuItemsThatNeedCheckMarksSetAfterApplicationHasFullyStarted.Add(paneType);
        }

        public IMenuItem AddMenuItem(string menuItemText, string menuParentName, ICommand command, object commandParameter = null, object menuImage = null, bool isCheckable = false, int preferredIndex = -1 ) 
        {
            IMenuItem menuItem = null;

            // we still add the menu items so that we can build the list if the app hasn't been registered completed.

            if (Menu != null)
            {
                menuItem = MakeMenuItem(menuItemText, command, commandParameter, menuImage, isCheckable, false, null, null, preferredIndex);
                _menuItemsToAdd.Add((menuParentName, menuItem));

                // The new item is placed now only when the adapter already holds items. Otherwise
                // it waits in the queue for HandleApplicationLoadedEvent.
                if (Menu.MenuItemCount > 0) Menu.AddMenuItem(_menuItemsToAdd.Last().MenuParentName, _menuItemsToAdd.Last().MenuItem);
            }
            else
            {
                _logger.Warn("IMenuAdapter cannot be null");
            }

            return menuItem;
        }

        public Guid AddSeparatorMenuItem(string menuParentName)
        {
            var guid = Guid.Empty;

            // The reason you don't add the menu item directly to the tree is because the underlying
            // telerik radmenu has a bug with separators (the first separator gets added correctly, subsequent separators are off by one)
            if (Menu != null)
            {
                var separatorMenuItem = MakeMenuItem("", null, null, null, false, true);
                // The separator's Id is the caller's only handle to it, for example for
                // RemoveMenuItem.
                guid = separatorMenuItem.Id;
                _menuItemsToAdd.Add((menuParentName, separatorMenuItem));

                if (Menu.MenuItemCount > 0) Menu.AddMenuItem(_menuItemsToAdd.Last().MenuParentName, _menuItemsToAdd.Last().MenuItem);
            }
            else
            {
                _logger.Warn("IMenuAdapter cannot be null");
            }

            return guid;
        }

        public IMenuItem MakeMenuItem(string menuItemText, ICommand command, object commandParameter = null, object menuImage = null, bool isCheckable = false, bool isSeparator  = false, ObservableCollection<IMenuItem> subItems = null, string name = null,
            int preferredIndex = -1)
        {
            IMenuItem returnVal = null;
            if (Menu != null)
            {
                // Each item gets a fresh Guid here, and later checkmark and removal calls refer to
                // it by this Id.
                var newItemId = Guid.NewGuid();
                returnVal = Menu.MakeMenuItem(menuItemText, newItemId, command,
                    commandParameter, menuImage, isCheckable, isSeparator, subItems,
                    name, preferredIndex);
            }
            else
            {
                _logger.Warn("IMenuAdapter cannot be null");
            }

            return returnVal;
        }

        public void SetCheckmarkOnMenuItem(Guid menuItemID, bool isChecked)
        {
            if (Menu != null)
            {
                Menu.SetCheckmarkOnMenuItem(menuItemID, isChecked);
            }
            else
            {
                _logger.Warn("IMenuAdapter cannot be null");
            }
        }

        public bool RemoveMenuItem(Guid menuItemID)
        {
            // Returns true only when the adapter exists and reports that the item was removed.
            bool retVal = true;
            if (Menu != null)
            {
                if (!Menu.RemoveMenuItem(menuItemID)) retVal = false;
                }
            else
            {
                _logger.Warn("IMenuAdapter cannot be null");
                retVal = false;
            }

            return retVal;
        }

        private void HandleApplicationLoadedEvent(object d)
        {
            // Items with a negative preferred index are placed first, in the order they were
            // added. Items with an index follow in ascending index order, and ties keep their add
            // order because OrderBy is stable. For example, queued A(-1), B(2), C(0) are placed as
            // A, C, B.
            foreach (var menuItemData in _menuItemsToAdd.Where(x=>x.MenuItem.PreferredIndex < 0).ToList())
            {
                    Menu.AddMenuItem(menuItemData.MenuParentName, menuItemData.MenuItem);
            }
            foreach (var menuItemData in _menuItemsToAdd.Where(x=>x.MenuItem.PreferredIndex >= 0).OrderBy(x=>x.MenuItem.PreferredIndex).ToList())
            {
                Menu.AddMenuItem(menuItemData.MenuParentName, menuItemData.MenuItem);
            }

                // Checkmarks are applied only after every queued item has been placed.
                Menu.SetCheckMarksAfterMenuItemsHaveBeenCreated();
        }
    }
}
