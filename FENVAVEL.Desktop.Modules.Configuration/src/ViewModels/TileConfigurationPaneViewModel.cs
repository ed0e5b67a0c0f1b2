/*
 * Mirrors a SystemManagerClient's tiled output configurations and presets into bindable
 * collections, and builds a preset menu whose commands push edits back to that client. Startup
 * attaches to a client, loads outputs and presets, and listens for config loads and data changes;
 * Shutdown detaches those handlers. UpdateOutputs and UpdatePresets reconcile in place by Id,
 * removing, updating and adding entries, so existing view models and preset objects survive
 * refreshes. Each preset gets a submenu whose Guid is tracked in _presetMenuItemIdMapping, so
 * later refreshes can rename or remove it. Commands that need a name go through a prompt loop that
 * rejects empty or duplicate names.
 */
using FENVAVEL.Desktop.Contracts.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.Net;
using Calrevel.Controls;
using Prism.Commands;
using FENVAVEL.Desktop.Infrastructure;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Desktop.Core;
using System;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Extensions;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    using Resources = FENVAVEL.Desktop.Modules.Configuration.Resources.ConfigurationStringResources;
    public class TileConfigurationPaneViewModel : ViewModelBase, IControl
    {
        /// <summary>
        /// Passed to UpdateListInPlaceArgs.Create to pair old and new entries; the callbacks below
        /// also look items up by Id.
        /// </summary>
        private readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();

        private SystemManagerClient _smc;
        private readonly IBasicPopupService _basicPopupService;
        /// <summary>
        /// Maps a preset Id to the Guid of its menu item. Every preset added in UpdatePresets gets
        /// an entry, and the remove and update paths index it directly, so a preset without an
        /// entry would throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<int, Guid> _presetMenuItemIdMapping = new Dictionary<int, Guid>();

        /// <summary>
        /// Snapshot of the configs from the previous UpdateOutputs, used as the old side of the
        /// next diff.
        /// </summary>
        private List<TiledOutputConfig> _configs = new List<TiledOutputConfig>();
        private TiledOutputViewModel _selectedOutput;

        public ObservableCollection<TiledOutputViewModel> Outputs { get; } = new ObservableCollection<TiledOutputViewModel>();
        public ObservableCollection<TiledOutputPreset> Presets { get; } = new ObservableCollection<TiledOutputPreset>();

        /// <summary>
        /// Begins with the Save as entry and a separator from the constructor. Preset submenus are
        /// appended after them and removed one by one.
        /// </summary>
        public ObservableCollection<IMenuItem> PresetMenuItems { get; } =
            new ObservableCollection<IMenuItem>();

        public ICommand SaveAsPresetCommand { get; }
        public ICommand LoadPresetCommand { get; }
        public ICommand EditPresetNameCommand { get; }
        public ICommand DeletePresetCommand { get; }
        public ICommand UpdatePresetCommand { get; }
        public ICommand LoadSourceMonCommand { get; }
        public ICommand LoadOpMonCommand { get; }

        public TiledOutputViewModel SelectedOutput
        {
            get => _selectedOutput;
            set => SetProperty(ref _selectedOutput, value);
        }

        public TileConfigurationPaneViewModel(IMessageRouter messageRouter, IBasicPopupService basicPopupService)
        {
            messageRouter.AddControlsAfterStart(this.ToEnumerable());
            _basicPopupService = basicPopupService;

            SaveAsPresetCommand = new DelegateCommand(ExecuteSaveAsPresetCommand);
            LoadPresetCommand = new DelegateCommand<TiledOutputPreset>(ExecuteLoadPresetCommand);
            EditPresetNameCommand = new DelegateCommand<TiledOutputPreset>(ExecuteEditPresetNameCommand);
            DeletePresetCommand = new DelegateCommand<TiledOutputPreset>(ExecuteDeletePresetCommand);
            UpdatePresetCommand = new DelegateCommand<TiledOutputPreset>(ExecuteUpdatePresetCommand);

            // These two fixed entries are added once here, so preset entries always follow them.
            PresetMenuItems.Add(new MenuItem { Name = Resources.SaveAsPreset, Command = SaveAsPresetCommand });
            PresetMenuItems.Add(new MenuItem { IsSeparator = true });
        }
        public void Startup(SystemManagerClient smc)
        {
            // Detaches handlers from any previous client first, so repeated Startup calls don't
            // subscribe twice.
            Shutdown();

            _smc = smc;
            // With a null client nothing is loaded and no handlers are attached, but Outputs and
            // Presets keep their previous contents.
            if (_smc == null) return;

            // Loads the current state before subscribing, so the handlers only deliver later
            // changes.
            UpdateOutputs();
            UpdatePresets();

            _smc.OutputConfigLoaded += UpdateOutputs;
            _smc.DataObjectChanged += DataObjectChanged;
        }

        public void Shutdown()
        {
            if (_smc == null) return;
            _smc.OutputConfigLoaded -= UpdateOutputs;
            _smc.DataObjectChanged -= DataObjectChanged;
        }

        private void DataObjectChanged(object sender, DataObjectChangedEventArgs e)
        {
            // Outputs refresh only when ChangeTypes equals DataTypes.All exactly, while presets
            // refresh whenever the mask contains the TiledOutputPreset flag.
            if (e.ChangeTypes == DataTypes.All) UpdateOutputs();
            if (e.ChangeTypes.HasFlag(DataTypes.TiledOutputPreset)) UpdatePresets();
        }

        private void UpdateOutputs()
        {
            // The selection is captured before the diff because removal may drop the selected view
            // model from Outputs.
            var newConfigs = _smc.GetTiledOutputConfigs(_smc.CurrentAccessType);
            var selectedOutput = SelectedOutput;

            var updateListArgs = UpdateListInPlaceArgs.Create(_configs, newConfigs, _identityComparer);

            // Remove old items
            UpdateListInPlaceHelper.RemoveItemsNotInNewList(updateListArgs, (itemToRemove, items) =>
                Outputs.RemoveFirst(o => o.Id == itemToRemove.Id));

            //Update existing items
            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(updateListArgs, (updatedItem, items) =>
            {
                if (updatedItem is TiledOutputConfig updatedConfig)
                {
                    // Copies into the existing view model instead of replacing it, so the instance
                    // and its bindings are kept.
                    Outputs.FirstOrDefault(o => o.Id == updatedConfig.Id)?.CopyFrom(updatedConfig);
                }
            });

            // Add new items
            UpdateListInPlaceHelper.AddItemsNotInOldList(updateListArgs, (itemToAdd, items) =>
            {
                if (itemToAdd is TiledOutputConfig config)
                    Outputs.Add(new TiledOutputViewModel(_smc, config));
            });

            // Copied to a new list so the next diff compares against this snapshot.
            _configs = newConfigs.ToList();

            // Restores the selection by Id. If that output was removed this yields null, and the
            // next line falls back to the first output, or to null when Outputs is empty.
            if (selectedOutput != null)
                SelectedOutput = Outputs.FirstOrDefault(o => o.Id == selectedOutput.Id);

            if (SelectedOutput == null) SelectedOutput = Outputs.FirstOrDefault();
        }

        private void ExecuteSaveAsPresetCommand()
        {
            PromptForPresetName(Resources.PresetMenuNamePromptContent, (string newName) =>
            {
                // Checked inside the callback, so the output selected when the prompt is confirmed
                // is the one used.
                if (SelectedOutput?.Config == null) return;
                // The new preset is sent with Id -1 and is not added locally; Presets only changes
                // when UpdatePresets runs.
                var preset = new TiledOutputPreset(SelectedOutput.Config) { Id = -1, Name = newName };
                _smc.AddOrUpdateTiledOutputPreset(_smc.CurrentAccessType, preset);
            });
        }

        private void ExecuteUpdatePresetCommand(TiledOutputPreset preset)
        {
            var currentConfig = SelectedOutput?.Config;
            if (currentConfig == null) return;
            // Overwrites the preset object held in Presets before sending, so the menu's command
            // parameter reflects the change at once.
            preset.CopyFrom(currentConfig);
            _smc.AddOrUpdateTiledOutputPreset(_smc.CurrentAccessType, preset);
        }

        private void ExecuteLoadPresetCommand(TiledOutputPreset preset)
        {
            var config = SelectedOutput?.Config;
            if (config == null) return;

            // Changes the selected output's config in place, then asks the client to apply it.
            config.CopyFrom(preset);
            _smc.ApplyTiledOutputConfig(_smc.CurrentAccessType, config);
        }

        private void ExecuteEditPresetNameCommand(TiledOutputPreset preset)
        {
            PromptForPresetName(Resources.PresetMenuNamePromptContent, (string newName) =>
            {
                // The name is set on the local preset before the client call.
                preset.Name = newName;
                _smc.AddOrUpdateTiledOutputPreset(_smc.CurrentAccessType, preset);
            });
        }

        private void PromptForPresetName(string content, Action<string> CompleteWork)
        {
            _basicPopupService.RequestPromptForStringPopup(Resources.PresetMenuNamePromptHeader,
                content, (result, name) => CompleteExecuteEditPresetNameCommand(result, name, CompleteWork));
        }

        private void CompleteExecuteEditPresetNameCommand(bool? promptResult, string newName, Action<string> completeWork)
        {
            // A cancelled or dismissed dialog, false or null, ends the flow.
            if (!promptResult.HasValue || !promptResult.Value) return;
            // An invalid name reopens the prompt with a specific message and the same completion,
            // looping until the name is valid or the prompt is cancelled. Emptiness is tested
            // first, so a whitespace name gets the empty message.
            if (IsPresetNameValid(newName)) completeWork(newName);
            else if (!IsPresetNameNonEmpty(newName))
                PromptForPresetName(Resources.PresetMenuNamePromptNoEmptyContent, completeWork);
            else if (!IsPresetNameNotDuplicate(newName))
                PromptForPresetName(Resources.PresetMenuNamePromptNoDuplicateContent, completeWork);
        }

        private bool IsPresetNameValid(string newName) => IsPresetNameNonEmpty(newName) && IsPresetNameNotDuplicate(newName);
        /// <summary>
        /// Exact, case-sensitive comparison against all presets, including the one being renamed,
        /// so keeping a preset's current name counts as a duplicate, while "Wide" and "wide" can
        /// coexist.
        /// </summary>
        private bool IsPresetNameNotDuplicate(string newName) => !Presets.Any(x => x.Name == newName);
        private bool IsPresetNameNonEmpty(string newName) => !string.IsNullOrWhiteSpace(newName);

        private void ExecuteDeletePresetCommand(TiledOutputPreset preset)
        {
            // The preset name is appended to the prompt text after a space.
            var content = Resources.PresetMenuDeletePromptContent + " " + preset.Name;
            _basicPopupService.RequestConfirmPopup(Resources.PresetMenuDeletePromptHeader,
                content, (bool dialogResult) =>
            {
                // Only a confirmed dialog sends the removal. The local entry and its menu item go
                // when UpdatePresets finds the preset missing.
                if (dialogResult) _smc.RemoveTiledOutputPreset(_smc.CurrentAccessType, preset.Id);
            });
        }

        private void UpdatePresets()
        {
            var newPresets = _smc.GetTiledOutputPresets(_smc.CurrentAccessType);
            // The remove and add callbacks edit the list passed in as items, cast to
            // IList<TiledOutputPreset>; the step is skipped if the cast fails.
            var updateListArgs = UpdateListInPlaceArgs.Create(Presets, newPresets, _identityComparer);

            // Remove old items
            UpdateListInPlaceHelper.RemoveItemsNotInNewList(updateListArgs, (itemToRemove, items) =>
            {
                //Identity comparer ensures this is safe because if we are trying to remove it then it is also in old list
                if (itemToRemove is TiledOutputPreset removedPreset && items is IList<TiledOutputPreset> presets)
                {
                    // The mapping entry is removed along with the menu item, so the dictionary
                    // holds only presets still listed.
                    var menuItemId = _presetMenuItemIdMapping[removedPreset.Id];
                    _presetMenuItemIdMapping.Remove(removedPreset.Id);
                    var presetMenuItemToRemove = PresetMenuItems.FirstOrDefault(x => x.Id == menuItemId);
                    if (presetMenuItemToRemove != null) PresetMenuItems.Remove(presetMenuItemToRemove);
                    presets.Remove(removedPreset);
                }
            });

            // Update existing items
            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(updateListArgs, (updatedItem, items) =>
            {
                if (items.FirstOrDefault(x => x.Id == updatedItem.Id) is TiledOutputPreset oldPreset
                    && updatedItem is TiledOutputPreset updatedPreset)
                {
                    // Copied into the existing instance because the menu sub items hold it as
                    // CommandParameter; replacing it would leave those commands pointing at an
                    // object no longer in Presets.
                    oldPreset.CopyFrom(updatedPreset);

                    // Only the menu item's name is refreshed, since its sub items already
                    // reference the updated preset object.
                    var presetMenuItem = _presetMenuItemIdMapping[updatedItem.Id];
                    if (PresetMenuItems.FirstOrDefault(x => x.Id == presetMenuItem) is MenuItem presetMenuItemToUpdate)
                        presetMenuItemToUpdate.Name = updatedPreset.Name;
                }
            });

            // Add new items
            UpdateListInPlaceHelper.AddItemsNotInOldList(updateListArgs, (itemToAdd, items) =>
            {
                //Identity comparer ensures this is safe because if we are trying to add it then it isn't in old list
                if (itemToAdd is TiledOutputPreset presetToAdd && items is IList<TiledOutputPreset> presets)
                {
                    // The preset and its menu entry are added together, and CreatePresetMenuItem
                    // records the mapping that later updates and removals rely on.
                    presets.Add(presetToAdd);
                    PresetMenuItems.Add(CreatePresetMenuItem(presetToAdd));
                }
            });
        }

        private IMenuItem CreatePresetMenuItem(TiledOutputPreset preset)
        {
            // A fresh Guid identifies the menu item, and the preset is found through the mapping
            // rather than through anything stored on the item.
            var item = new MenuItem()
            {
                Id = Guid.NewGuid(),
                Name = preset.Name,
                SubItems = CreateSubItems(preset)
            };
            // The indexer assignment overwrites any earlier mapping for the same preset Id.
            _presetMenuItemIdMapping[preset.Id] = item.Id;
            return item;
        }

        /// <summary>
        /// Four sub items in fixed order, each passing the same preset object to its command.
        /// </summary>
        private ObservableCollection<IMenuItem> CreateSubItems(TiledOutputPreset preset) =>
            new ObservableCollection<IMenuItem>
            {
                new MenuItem()  {
                    Name = Resources.PresetMenuLoadHeading,
                    Command = LoadPresetCommand,
                    CommandParameter = preset
                },
                new MenuItem()  {
                    Name = Resources.PresetMenuEditNameHeading,
                    Command = EditPresetNameCommand,
                    CommandParameter = preset
                },
                new MenuItem()  {
                    Name = Resources.PresetMenuUpdateHeading,
                    Command = UpdatePresetCommand,
                    CommandParameter = preset
                },
                new MenuItem()  {
                    Name = Resources.PresetMenuDeleteHeading,
                    Command = DeletePresetCommand,
                    CommandParameter = preset
                }
            };
    }
}
