/*
 * Builds a RadMenu's two-level tree of IMenuItem objects and keeps an index, keyed by Guid, of
 * every item it adds, so later calls can check, uncheck or remove an item by id. An item goes
 * either to the top level or under the top-level item whose Name matches the given parent name.
 * Only one level of parents is searched. A checkmark requested before its item exists is queued.
 * The queue is replayed when SetCheckMarksAfterMenuItemsHaveBeenCreated is called after the items
 * are added.
 */
using FENVAVEL.Desktop.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Infrastructure
{
  [ExcludeFromCodeCoverage]
  public class RadMenuAdapter : IMenuAdapter
  {
    /// <summary>
    /// Index of every item added through this adapter. Dictionary.Add throws on an id that is
    /// already present, so ids must be unique across the whole menu.
    /// </summary>
    private readonly Dictionary<Guid, IMenuItem> _menuItems;
    private readonly RadMenu _menu;
    /// <summary>
    /// Ids whose checkmark was set to true before the item was in the index; replayed by
    /// SetCheckMarksAfterMenuItemsHaveBeenCreated.
    /// </summary>
    private List<Guid> _menuItemsToSetCheckMarkForAfterMenuItemsHaveBeenAdded;

    public RadMenuAdapter(RadMenu menu)
    {
      _menuItems = new Dictionary<Guid, IMenuItem>();
      _menu = menu;
      _menuItemsToSetCheckMarkForAfterMenuItemsHaveBeenAdded = new List<Guid>();
    }

    public int MenuItemCount => _menuItems.Count;

    public IMenuItem AddMenuItem(string          menuText,
                                 Guid            menuItemID,
                                 string          menuParentName,
                                 ICommand        command,
                                 object          commandParam,
                                 object          menuImage,
                                 bool            isCheckable = false)
    {
      // The Name comes from the id, so this item can later be found as a parent by name in
      // AddToTopLevelItem and AddSeparatorMenuItem.
      var result = new MenuItem
                   {
                     Id = menuItemID,
                     Name = CreateMenuItemName(menuItemID),
                     Text = menuText,
                     Icon = menuImage,
                     Command = command,
                     CommandParameter = commandParam,
                     IsCheckable = isCheckable
                   };

      // Returns null when a parent name is given but no top-level item has that name. The item is
      // then neither shown nor indexed.
      return AddToTopLevelItem(menuParentName, result);
    }

    public void AddMenuItem(string menuParentName, IMenuItem itemToAdd)
    {
      AddToTopLevelItem(menuParentName, itemToAdd);
    }

    public bool AddSeparatorMenuItem(Guid menuItemId, string menuParentName)
    {
      var result = false;
      var menuItem = new MenuItem { IsSeparator = true };

      // A separator is placed only under a named top-level parent. An empty parent name, or one
      // that is not found, returns false and indexes nothing.
      if (!string.IsNullOrEmpty(menuParentName))
      {
        var topLevelMenuItems = _menu.ItemsSource as ObservableCollection<IMenuItem>;
        var items = topLevelMenuItems?.FirstOrDefault(x => x.Name == menuParentName);
        if (items != null)
        {
          items.SubItems.Add(menuItem);
          _menuItems.Add(menuItemId, menuItem);
          result = true;
        }
      }

      return result;
    }

    public bool SetCheckmarkOnMenuItem(Guid menuItemID, bool isChecked)
    {
      var result = false;
      if (_menuItems.ContainsKey(menuItemID))
      {
        var menuItem = _menuItems[menuItemID];
        menuItem.IsChecked = isChecked;
        result = true;
      }
      else
      {
        // For an unknown id, a true request is queued for later and a false request only cancels a
        // queued one. Either way false is returned, because no item was changed.
        if (isChecked)
          _menuItemsToSetCheckMarkForAfterMenuItemsHaveBeenAdded.Add(menuItemID);
        else
        {
          if (_menuItemsToSetCheckMarkForAfterMenuItemsHaveBeenAdded.Any(x => x == menuItemID))
            _menuItemsToSetCheckMarkForAfterMenuItemsHaveBeenAdded.Remove(menuItemID);
        }
      }

      return result;
    }

    public bool RemoveMenuItem(Guid menuItemId)
    {
      var result = false;
      if (_menuItems.ContainsKey(menuItemId))
      {
        // Only the bound ItemsSource collection is searched. Items that went into _menu.Items
        // because no collection was bound are not found, and removal returns false.
        var topLevelMenuItems = _menu.ItemsSource as ObservableCollection<IMenuItem>;
        var topLevelMenuItem = topLevelMenuItems?.FirstOrDefault(x => x.Id == menuItemId);
        if (topLevelMenuItem != null)
        {
          if (topLevelMenuItems.Remove(topLevelMenuItem))
          {
            result = true;
          }
        }
        else
        {
          // If the item is not top level, this finds the parent whose SubItems holds the indexed
          // instance, then removes the item from that list by id.
          var subMenuItems = topLevelMenuItems?.FirstOrDefault(x => x.SubItems.Contains(_menuItems[menuItemId]))?.SubItems;
          var subMenuItem  = subMenuItems?.FirstOrDefault(x => x.Id == menuItemId);
          if (subMenuItem != null && subMenuItems.Remove(subMenuItem))
          {
            result = true;
          }
        }

        // The index entry is dropped only when the item was actually taken out of the tree.
        if (result)
        {
          _menuItems.Remove(menuItemId);
          _menu.ItemsSource = topLevelMenuItems;
        }
      }

      return result;
    }

    public IMenuItem MakeMenuItem(string menuText, Guid menuItemId, ICommand command, object commandParam = null, object menuImage = null, 
                                  bool isCheckable = false, bool isSeparator = false,
                                  ObservableCollection<IMenuItem> subItems = null, string name = null, int preferredIndex = -1)
    {
      // This only builds the item; it is not shown or indexed until it is passed to
      // AddMenuItem(parent, item). An explicit name overrides the name derived from the id, and a
      // PreferredIndex of -1 means append.
      return new MenuItem
             {
               Id = menuItemId, Name = name ?? CreateMenuItemName(menuItemId), Text = menuText,
               Command = command, CommandParameter = commandParam, Icon = menuImage,
               IsCheckable = isCheckable, IsSeparator = isSeparator,
               SubItems = subItems ?? new ObservableCollection<IMenuItem>(),
               PreferredIndex = preferredIndex,
             };
    }

    public void SetCheckMarksAfterMenuItemsHaveBeenCreated()
    {
      // ToList copies the queue first. An id that is still missing gets added to the queue again
      // during the loop, which would otherwise break the enumeration.
      foreach (var menuItemWithCheckMark in _menuItemsToSetCheckMarkForAfterMenuItemsHaveBeenAdded.ToList())
        SetCheckmarkOnMenuItem(menuItemWithCheckMark, isChecked: true);
    }

    private static string CreateMenuItemName(Guid menuItemID)
    {
      // The "N" format gives 32 hex digits with no hyphens, so id
      // 0f8fad5b-d9cb-469f-a165-70867728950e becomes "MenuItem0f8fad5bd9cb469fa16570867728950e".
      return "MenuItem" + menuItemID.ToString("N");
    }

    private IMenuItem AddToTopLevelItem(string menuParentName, IMenuItem newMenuItem)
    {
      IMenuItem result = null;
      if (!string.IsNullOrEmpty(menuParentName))
      {
        var topLevelMenuItems = _menu.ItemsSource as ObservableCollection<IMenuItem>;
        var parentToAddTo = topLevelMenuItems?.FirstOrDefault(x => x.Name == menuParentName);
        if (parentToAddTo != null)
        {
          // With 3 subitems, a PreferredIndex of 1 inserts at position 1; a PreferredIndex of 3, 7
          // or -1 appends at the end.
          if (newMenuItem.PreferredIndex >= 0 && newMenuItem.PreferredIndex < parentToAddTo.SubItems.Count)
            parentToAddTo.SubItems.Insert(newMenuItem.PreferredIndex, newMenuItem);
          else
            parentToAddTo.SubItems.Add(newMenuItem);
          _menuItems.Add(newMenuItem.Id, newMenuItem);
          result = newMenuItem;
        }
      }
      else
      {
        // A top-level item goes into the bound ObservableCollection when there is one, otherwise
        // straight into the control's Items.
        if (_menu.ItemsSource is ObservableCollection<IMenuItem> boundTopLevelMenuItems)
          boundTopLevelMenuItems.Add(newMenuItem);
        else
          _menu.Items.Add(newMenuItem);
        _menuItems.Add(newMenuItem.Id, newMenuItem);
        result = newMenuItem;
      }

      return result;
    }
  }
}
