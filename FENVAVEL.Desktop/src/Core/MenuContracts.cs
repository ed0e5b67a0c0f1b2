/*
 * Defines the contract for one shell menu entry, a bindable MenuItem that implements it, and two
 * interfaces for building and changing menus. The adapter acts on the menu control, and the
 * manager is exposed to modules and holds its adapter in Menu. Items are addressed by Guid for
 * checking, removal and separators, while parents are named by string.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// One entry of the shell menu; the menu template binds to these members.
    /// </summary>
    public interface IMenuItem
    {
        /// <summary>
        /// This is the key that SetCheckmarkOnMenuItem and RemoveMenuItem use to find an item.
        /// </summary>
        Guid Id { get; set; }
        string Name { get; set; }
        string Text { get; set; }
        object Icon { get; set; }
        ICommand Command { get; set; }
        object CommandParameter { get; set; }
        bool IsCheckable { get; set; }
        bool IsChecked { get; set; }
        bool IsSeparator { get; set; }
        bool IsDisabled { get; set; }
        /// <summary>
        /// MenuItem and the MakeMenuItem and AddMenuItem parameters all default this to -1.
        /// </summary>
        int PreferredIndex { get; set; }
        ObservableCollection<IMenuItem> SubItems { get; set; }
    }

    /// <summary>
    /// Only Text, Icon, IsChecked, IsDisabled, IsVisible and SubItems raise PropertyChanged; later
    /// changes to the other properties are not announced to bindings.
    /// </summary>
    public class MenuItem : BindableBase, IMenuItem
    {
        private string _text;
        private object _icon;
        private bool _isChecked;
        private bool _isDisabled;
        /// <summary>
        /// IsVisible is not part of IMenuItem, so code that holds only the interface cannot read or
        /// set it.
        /// </summary>
        private bool _isVisible = true;
        /// <summary>
        /// Starts as an empty collection, so a new item has no children but does have a non-null
        /// list to add to.
        /// </summary>
        private ObservableCollection<IMenuItem> _subItems = new ObservableCollection<IMenuItem>();

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Text { get => _text; set => SetProperty(ref _text, value); }
        public object Icon { get => _icon; set => SetProperty(ref _icon, value); }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public bool IsCheckable { get; set; }
        public bool IsChecked { get => _isChecked; set => SetProperty(ref _isChecked, value); }
        public bool IsSeparator { get; set; }
        public bool IsDisabled { get => _isDisabled; set => SetProperty(ref _isDisabled, value); }
        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }
        public int PreferredIndex { get; set; } = -1;
        public ObservableCollection<IMenuItem> SubItems { get => _subItems; set => SetProperty(ref _subItems, value); }
    }

    /// <summary>
    /// The menu control behind the menu manager.
    /// </summary>
    public interface IMenuAdapter
    {
        int MenuItemCount { get; }
        IMenuItem AddMenuItem(string menuText, Guid menuItemID, string menuParentName, ICommand command, object commandParam, object menuImage, bool isCheckable = false);
        /// <summary>
        /// Takes an item that is already built, for example by MakeMenuItem, instead of the
        /// separate values.
        /// </summary>
        void AddMenuItem(string menuParentName, IMenuItem itemToAdd);
        /// <summary>
        /// The adapter takes the separator's Guid from the caller and reports success, while the
        /// manager's AddSeparatorMenuItem takes no Guid and returns one.
        /// </summary>
        bool AddSeparatorMenuItem(Guid menuItemId, string menuParentName);
        bool SetCheckmarkOnMenuItem(Guid menuItemID, bool isChecked);
        bool RemoveMenuItem(Guid menuItemId);
        IMenuItem MakeMenuItem(string menuText, Guid menuItemId, ICommand command, object commandParam = null, object menuImage = null,
                               bool isCheckable = false, bool isSeparator = false,
                               ObservableCollection<IMenuItem> subItems = null, string name = null, int preferredIndex = -1);
        void SetCheckMarksAfterMenuItemsHaveBeenCreated();
    }

    /// <summary>
    /// Lets modules add items to the shell menu.
    /// </summary>
    public interface IMenuManager
    {
        IMenuAdapter Menu { get; set; }
        IMenuItem AddMenuItem(string menuItemText, string menuParentName, ICommand command = null, object commandParameter = null, object menuImage = null, bool isCheckable = false, int preferredIndex = -1);
        Guid AddSeparatorMenuItem(string menuParentName);
        IMenuItem MakeMenuItem(string menuItemText, ICommand command = null, object commandParameter = null, object menuImage = null, bool isCheckable = false, bool isSeparator = false, ObservableCollection<IMenuItem> subItems = null, string name = null, int preferredIndex = -1);
        void SetCheckmarkOnMenuItem(Guid menuItemID, bool isChecked);
        bool RemoveMenuItem(Guid menuItemID);
    }
}
