/*
 * Builds the Layout menu and keeps it in step with the workspace service's cached workspaces. The
 * constructor loads the workspaces, has the service save the factory layout if needed, subscribes
 * to each workspace's PropertyChanged and to the collection's CollectionChanged, and then
 * registers the menu items. Any property change on a subscribed workspace saves every cached
 * workspace and rebuilds the custom-layout submenu. A collection change re-evaluates the
 * load-default command and also rebuilds that submenu. Creating or renaming a layout goes through
 * PromptForLayoutName, which validates the name and asks before overwriting a name that is already
 * taken.
 */
using FENVAVEL.Desktop.Modules.Workspaces.Models;
using FENVAVEL.Desktop.Modules.Workspaces.Resources;
using FENVAVEL.Desktop.Modules.Workspaces.Services;
using FENVAVEL.Desktop.Constants;
using System.Linq;
using FENVAVEL.Desktop.Core;
using System.Windows.Controls;
using System.Windows;
using System;
using System.Collections.Specialized;
using Prism.Commands;
using Prism.Mvvm;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FENVAVEL.Desktop.Modules.Workspaces.ViewModels
{
    public class LayoutMenuViewModel : BindableBase
    {
        private IMenuManager _menuManager;
        private IBasicPopupService _basicPopupService;
        private IWorkspacesService _workspacesService;
        private IMenuItem _customLayoutMenuItem;
        private IMenuItem _defaultFactoryLayoutCommand;
        private DelegateCommand _layoutLoadDefaultCommand;

        public LayoutMenuViewModel(IWorkspacesService workspacesService, IMenuManager menuManager, IBasicPopupService basicPopupService)
        {
            _workspacesService = workspacesService;
            _menuManager = menuManager;
            _basicPopupService = basicPopupService;

            // Kept in a field so CachedWorkspaces_CollectionChanged can raise
            // RaiseCanExecuteChanged on it; it is enabled only while a workspace named Default
            // exists.
            _layoutLoadDefaultCommand = new DelegateCommand(async () => await ExecuteLayoutLoadDefaultLayoutCommand(), CanExecuteLayoutLoadDefaultLayoutCommand);

            // Workspaces are loaded before subscribing, so the loop below attaches to the loaded
            // set.
            _workspacesService.LoadWorkspaces();
            _workspacesService.SaveFactoryIfNotSaved();

            // This loop covers only workspaces present now; LayoutSaveAsCustomCommand subscribes
            // the ones it adds, and delete paths unsubscribe.
            foreach (var workspace in _workspacesService.CachedWorkspaces)
            {
                workspace.PropertyChanged += Workspace_PropertyChanged;
            }

            _workspacesService.CachedWorkspaces.CollectionChanged += CachedWorkspaces_CollectionChanged;

            // Sets _customLayoutMenuItem, which GenerateCustomLayoutMenuItems dereferences.
            RegisterLayoutMenuItems();
        }

        /// <summary>
        /// Items appear in call order: save default, load default, save custom, separator, custom
        /// submenu, factory submenu, separator, reset all.
        /// </summary>
        private void RegisterLayoutMenuItems()
        {
            _menuManager.AddMenuItem(StringResources.LayoutMenuSaveAsDefault, MenuNames.Layout.ToString(), new DelegateCommand(async () => await LayoutSaveAsDefaultCommand()));
            _menuManager.AddMenuItem(StringResources.LayoutMenuLoadDefaultLayout, MenuNames.Layout.ToString(), _layoutLoadDefaultCommand);
            _menuManager.AddMenuItem(StringResources.LayoutMenuSaveAsCustom, MenuNames.Layout.ToString(), new DelegateCommand(LayoutSaveAsCustomCommand));
            _menuManager.AddSeparatorMenuItem(MenuNames.Layout.ToString());
            // Created without a command; it serves only as the parent that
            // GenerateCustomLayoutMenuItems fills.
            _customLayoutMenuItem = _menuManager.AddMenuItem(StringResources.LayoutMenuCustomLayout, MenuNames.Layout.ToString());
            GenerateCustomLayoutMenuItems();
            _defaultFactoryLayoutCommand = _menuManager.AddMenuItem(StringResources.LayoutMenuFactoryLayout, MenuNames.Layout.ToString());
            _defaultFactoryLayoutCommand.SubItems.Add(_menuManager.MakeMenuItem(StringResources.LayoutMenuLoadFactoryLayout, new DelegateCommand(async () => await LayoutLoadFactoryLayoutCommand())));
            _menuManager.AddSeparatorMenuItem(MenuNames.Layout.ToString());
            _menuManager.AddMenuItem(StringResources.LayoutMenuResetLayouts, MenuNames.Layout.ToString(), new DelegateCommand(LayoutResetAllLayoutsCommand));
        }

        /// <summary>
        /// Rebuilds from scratch each time. It clears the submenu and adds one entry per
        /// UserWorkspace, each with edit, delete and load children bound to that workspace; two
        /// user workspaces give two entries of three children.
        /// </summary>
        public void GenerateCustomLayoutMenuItems()
        {
            _customLayoutMenuItem.SubItems.Clear();
            var userDefinedWorkspaces = _workspacesService.CachedWorkspaces.Where(x => x.WorkspaceType == WorkspaceTypeEnum.UserWorkspace).ToList();
            foreach (var workspace in userDefinedWorkspaces)
            {
                var loadCommand = _menuManager.MakeMenuItem(StringResources.CustomLoadLayout, new DelegateCommand<WorkspaceModel>(async (WorkspaceModel w) => await LayoutCustomLayoutLoad(w)), workspace);
                var editCommand = _menuManager.MakeMenuItem(StringResources.CustomEditNameLayout, new DelegateCommand<WorkspaceModel>(LayoutCustomLayoutEditName), workspace);
                var deleteCommand = _menuManager.MakeMenuItem(StringResources.CustomDeleteLayout, new DelegateCommand<WorkspaceModel>(async (WorkspaceModel w) => await LayoutCustomLayoutDelete(w)), workspace);
                // The name-labelled parent carries no command of its own; its children hold the
                // actions.
                _customLayoutMenuItem.SubItems.Add(_menuManager.MakeMenuItem(workspace.Name, null, null, null, false, false, new ObservableCollection<IMenuItem>(new List<IMenuItem>
                    {
                        editCommand,
                        deleteCommand,
                        loadCommand
                    })));
            }
        }

        private async Task LayoutCustomLayoutLoad(WorkspaceModel layout)
        {
            await _workspacesService.LoadWorkspaceLayout(layout);
        }

        private async Task LayoutCustomLayoutDelete(WorkspaceModel layout)
        {
            // Unsubscribed before deletion so the removed workspace can no longer trigger saves or
            // menu rebuilds.
            layout.PropertyChanged -= Workspace_PropertyChanged;
            await _workspacesService.DeleteWorkspace(layout);
        }

        private void LayoutCustomLayoutEditName(WorkspaceModel layout)
        {
            PromptForLayoutName(StringResources.EditLayoutHeader, StringResources.EnterAName, async (name) =>
            {
                // The prompt has already confirmed any overwrite, so a different workspace with
                // the chosen name is deleted. The search excludes the layout itself, so keeping
                // the same name deletes nothing.
                var existing = _workspacesService.CachedWorkspaces.FirstOrDefault(i => i.Name == name && !ReferenceEquals(i, layout));
                if (existing != null)
                {
                    existing.PropertyChanged -= Workspace_PropertyChanged;
                    await _workspacesService.DeleteWorkspace(existing);
                }
                // Saving and refreshing the menu rely on this layout's PropertyChanged
                // subscription to Workspace_PropertyChanged.
                layout.Name = name;
            });
        }

        private async Task LayoutSaveAsDefaultCommand()
        {
            await _workspacesService.AddUserDefaultWorkspace();
        }

        private bool CanExecuteLayoutLoadDefaultLayoutCommand()
        {
            // Matches by Name against StringResources.Default, not by workspace type.
            return _workspacesService.CachedWorkspaces.Any(x => x.Name == StringResources.Default);
        }

        private async Task ExecuteLayoutLoadDefaultLayoutCommand()
        {
            var defaultWorkspaces = _workspacesService.CachedWorkspaces.FirstOrDefault(x => x.Name == StringResources.Default);
            // Guards against the command running after the Default workspace has been removed.
            if (defaultWorkspaces != null)
                await _workspacesService.LoadWorkspaceLayout(defaultWorkspaces);
        }

        private void LayoutSaveAsCustomCommand()
        {
            PromptForLayoutName(StringResources.NewLayoutHeader, StringResources.EnterAName, async (name) =>
            {
                var workspace = await _workspacesService.AddWorkspace(name);
                // Subscribes the new workspace so its later changes are saved and reflected in the
                // menu.
                workspace.PropertyChanged += Workspace_PropertyChanged;
            });
        }

        /// <summary>
        /// A cancelled popup (result null or false) does nothing. A name rejected by the service
        /// re-prompts with a hint, and a name that is already taken asks for overwrite
        /// confirmation. Declining the overwrite re-prompts with the original content, and each
        /// retry opens a new popup.
        /// </summary>
        private void PromptForLayoutName(string promptHeader, string promptContent, Action<string> whenInputValid)
        {
            _basicPopupService.RequestPromptForStringPopup(promptHeader, promptContent, (result, value) =>
            {
                if (result.HasValue && result.Value)
                {
                    if (_workspacesService.CheckWorkspaceNameIsNotDefault(value))
                    {
                        if (!_workspacesService.CachedWorkspaces.Any(i => i.Name == value))
                            whenInputValid(value);
                        else
                        {
                            _basicPopupService.RequestConfirmPopup(StringResources.ConfirmOverwriteHeader,
                                string.Format(StringResources.ConfirmOverwriteMessage.Replace("\\r\\n", "\r\n"),
                                    value), r =>
                                {
                                    if (r)
                                        whenInputValid(value);
                                    else
                                        PromptForLayoutName(promptHeader, promptContent, whenInputValid);
                                }, StringResources.ConfirmOverwriteConfirmButton, StringResources.No);
                        }
                    }
                    else
                    {
                        PromptForLayoutName(promptHeader,
                            string.IsNullOrEmpty(value)
                                ? StringResources.EnterNonEmptyName
                                : StringResources.EnterANameAfterInvalid, whenInputValid);
                    }
                }
            });
        }

        private async Task LayoutLoadFactoryLayoutCommand()
        {
            // Looks up the workspace named Factory and asks the service to reset it.
            await _workspacesService.ResetWorkspaceToDefault(_workspacesService.CachedWorkspaces.FirstOrDefault(x => x.Name == StringResources.Factory));
        }

        private void LayoutResetAllLayoutsCommand()
        {
            var message = "Are you sure you want to permanently remove all UI layouts?";

            _basicPopupService.RequestConfirmPopup("Confirmation Required", message, async (result) =>
            {
                if (result)
                {
                    await _workspacesService.ResetAll();
                    // Runs after ResetAll so that a factory layout is saved again once everything
                    // has been removed.
                    await _workspacesService.SaveFactoryIfNotSaved();
                }
            }, StringResources.Yes, StringResources.No);
        }

        /// <summary>
        /// Any property change saves the whole cached collection, and the submenu is rebuilt only
        /// after that save completes, so a rename's new label appears afterward.
        /// </summary>
        private async void Workspace_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            await _workspacesService.SaveWorkspaces(_workspacesService.CachedWorkspaces);
            GenerateCustomLayoutMenuItems();
        }

        private void CachedWorkspaces_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // An add or remove may create or drop the Default workspace, which changes whether
            // load-default is enabled.
            _layoutLoadDefaultCommand.RaiseCanExecuteChanged();
            GenerateCustomLayoutMenuItems();
        }
    }
}
