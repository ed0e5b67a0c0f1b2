/*
 * Backs the data initialization tab of the configuration manager. It offers router types, the
 * connectors a new router can use, and commands that add or remove routers, clear all routers and
 * set every element's ShouldClear flag. The constructor subscribes to the configuration's Frames,
 * Routers and Elements collections, and Dispose removes those handlers. Adding and removing a
 * router goes through the configuration service, while clearing routers and setting ShouldClear
 * edit the configuration's collections directly. Collection events then raise CanExecuteChanged,
 * so the buttons follow the current state.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.Mvvm;
using FENVAVEL.Extensions;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Calrevel.Common;
using R = FENVAVEL.Desktop.Modules.Configuration.Resources.ConfigurationStringResources;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class ConfigurationManagerDataViewModel : ConfigurationManagerPageBase
    {
        /// <summary>
        /// Holds the distinct connectors of the current frames' hardware models. It is only rebuilt
        /// when Frames raises a Reset, so it stays empty until the first Reset.
        /// </summary>
        private ObservableCollection<ConnectorType> _availableConnectors = new ObservableCollection<ConnectorType>();

        public ConfigurationManagerDataViewModel(IConfigurationPageHelper pageHelper, IConfigurationModel configuration, IConfigurationService configurationService, int tabIndex)
            : base(pageHelper, configuration, configurationService, tabIndex)
        {
            // Router types are read once here, so later changes in the service do not show until a
            // new view model is built.
            RouterTypes = configurationService.GetRouterTypes();
            AddRouterCommand = new DelegateCommand(ExecuteAddRouterCommand);
            RemoveRouterCommand = new DelegateCommand<IRouterModel>(ExecuteRemoveRouterCommand, CanExecuteRemoveRouterCommand);
            ClearAllExistingCommand = new DelegateCommand(ExecuteClearAllExistingCommand, CanExecuteClearAllExistingCommand);
            ClearNoneExistingCommand = new DelegateCommand(ExecuteClearNoneExistingCommand, CanExecuteClearNoneExistingCommand);
            ClearRoutersCommand = new DelegateCommand(ExecuteClearRoutersCommand, CanExecuteClearRoutersCommand);

            // Lets a view raise the routed RemoveRouterCommand, for example from a menu, and have
            // it run this view model's RemoveRouterCommand.
            CommandBindings = new List<ViewModelRoutedCommandBinding>()
            {
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.RemoveRouterCommand, RemoveRouterCommand),
            };

            // These handlers must be removed in Dispose, or the configuration keeps this view
            // model alive.
            Configuration.Frames.CollectionChanged += Frames_CollectionChanged;
            Configuration.Routers.CollectionChanged += Routers_CollectionChanged;
            Configuration.Elements.CollectionItemChanged += Elements_CollectionItemChanged;
        }

        public override void Dispose()
        {
            base.Dispose();

            Configuration.Frames.CollectionChanged -= Frames_CollectionChanged;
            Configuration.Routers.CollectionChanged -= Routers_CollectionChanged;
            Configuration.Elements.CollectionItemChanged -= Elements_CollectionItemChanged;
        }

        public string Header => R.ConfigurationManagerDataInitializationTabTitle;
        public IEnumerable<ConnectorType> AvailableConnectors => _availableConnectors;
        public IEnumerable<string> RouterTypes { get; }
        public IEnumerable<ViewModelRoutedCommandBinding> CommandBindings { get; }

        // Commands
        public ICommand AddRouterCommand { get; }
        public ICommand RemoveRouterCommand { get; }
        public ICommand ClearAllExistingCommand { get; }
        public ICommand ClearNoneExistingCommand { get; }
        public ICommand ClearRoutersCommand { get; }

        // Router Commands
        private void ExecuteAddRouterCommand()
        {
            // A new router gets fixed defaults: Id -1, 32 inputs and 32 outputs. It takes the
            // first available connector, or the default ConnectorType value when the list is
            // empty.
            var model = new RouterModel() { Id = -1, 
                                            Name = "NewRouter", 
                                            Type = "Virtual", 
                                            Connector = AvailableConnectors.FirstOrDefault(), 
                                            InputCount = 32,
                                            OutputCount = 32 };
            ConfigurationService.AddRouter(model);
        }

        private bool CanExecuteRemoveRouterCommand(IRouterModel routerToRemove)
        {
            // DelegateCommand<T> passes the command parameter here, so a router can only be
            // removed when one is given.
            return null != routerToRemove;
        }

        private void ExecuteRemoveRouterCommand(IRouterModel routerToRemove)
        {
            // The check is repeated because Execute can be called without CanExecute being checked
            // first.
            if (CanExecuteRemoveRouterCommand(routerToRemove))
            {
                ConfigurationService.RemoveRouters(routerToRemove.ToEnumerable());
            }
        }

        private bool CanExecuteClearNoneExistingCommand()
        {
            // Enabled when at least one element is flagged. For flags true, false, false, both
            // clear commands are enabled. Running this one leaves all three false, which disables
            // it and leaves ClearAllExisting enabled.
            return Configuration.Elements.Any(x => x.ShouldClear);
        }

        private void ExecuteClearNoneExistingCommand()
        {
            if (CanExecuteClearNoneExistingCommand())
            {
                Configuration.Elements.ForEach(e => e.ShouldClear = false);
            }
        }

        private bool CanExecuteClearAllExistingCommand()
        {
            return Configuration.Elements.Any(x => !x.ShouldClear);
        }

        private void ExecuteClearAllExistingCommand()
        {
            if (CanExecuteClearAllExistingCommand())
            {
                Configuration.Elements.ForEach(e => e.ShouldClear = true);
            }
        }

        private bool CanExecuteClearRoutersCommand()
        {
            // Clearing changes Routers directly, and the CollectionChanged event that follows
            // refreshes this command.
            return Configuration.Routers.Count > 0;
        }

        private void ExecuteClearRoutersCommand()
        {
            if (CanExecuteClearRoutersCommand())
            {
                Configuration.Routers.Clear();
            }
        }

        // Event Handlers
        private void Frames_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Single adds, removes and moves of frames do not update the connector list, so it can
            // be out of date until the next Reset.
            if (e.Action != NotifyCollectionChangedAction.Reset)
            {
                return; //!< don't perform on Add, Remove, Move
            }

            // This is a deferred query, so it is evaluated again by each Any call in the removal
            // loop below.
            var frameConnectors = Configuration.Frames
                .Select(f => ModelInfoFactory.GetModelInfo(f.HardwareModel).Connector)
                .Distinct();

            foreach (var connector in frameConnectors)
            {
                if (!AvailableConnectors.Any(x => x == connector))
                {
                    _availableConnectors.Add(connector);
                }
            }

            // A copy is needed because removing items while enumerating the live collection would
            // throw. Example: available {A, B} and frames now using {B, C} gives {A, B, C} after
            // adding, then {B, C} after removing.
            var availableConnectorsCopy = AvailableConnectors.ToList();
            foreach (var connector in availableConnectorsCopy)
            {
                if (!frameConnectors.Any(x => x == connector))
                {
                    _availableConnectors.Remove(connector);
                }
            }
        }

        private void Routers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ReevaluateRoutersCommands();
        }

        private void Elements_CollectionItemChanged(NotifyingObservableCollection<Contracts.Data.Configuration.Configuration.IConfigurationElementModel> sender,
                                                    NotifyCollectionItemEventArgs<Contracts.Data.Configuration.Configuration.IConfigurationElementModel> e)
        {
            // Only while the configuration is updating does an item change push the whole Elements
            // collection to the service. In every case the clear commands are re-evaluated.
            if (Configuration.IsUpdating)
            {
                ConfigurationService.UpdateElements(Configuration.Elements);
            }
            ReevaluateElementsCommands();
        }

        /// <summary>
        /// The cast holds because the constructor creates ClearRoutersCommand as a DelegateCommand.
        /// </summary>
        private void ReevaluateRoutersCommands()
        {
            ((DelegateCommand)ClearRoutersCommand).RaiseCanExecuteChanged();
        }

        private void ReevaluateElementsCommands()
        {
            ((DelegateCommand)ClearAllExistingCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)ClearNoneExistingCommand).RaiseCanExecuteChanged();
        }
    }
}
