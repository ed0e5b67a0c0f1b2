/*
 * Drives the frame, router and element setup tab of the configuration manager. The constructor
 * builds the commands, maps three of them to routed commands and subscribes to change events on
 * the shared configuration's Frames, Routers and Elements collections; Dispose removes the same
 * handlers. Frame item changes push the whole configuration to the service and rebuild the
 * connector list, and element changes push the elements and refresh the two clear commands. Frame
 * rates, bit depths and capabilities all come from the first frame's hardware model. The
 * _isUpdating flag stops per-element events from each reaching the service during a bulk update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.Modules.Configuration.Converters;
using FENVAVEL.Desktop.Modules.Configuration.Resources;
using FENVAVEL.Desktop.Mvvm;
using FENVAVEL.Extensions;
using Prism;
using Prism.Commands;
using Calrevel.Common;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class ConfigurationManagerFrameViewModel : ConfigurationManagerPageBase, IConfigurationManagerPage, IDisposable
    {
        #region Fields

        /// <summary>
        /// True only while UpdateElements sets every element's ShouldClear, so each per-element
        /// change event is skipped and the service gets a single update afterwards.
        /// </summary>
        bool _isUpdating = false;

        /// <summary>
        /// Static and built once for all instances; ToList stops the enum values from being re-read
        /// on every enumeration.
        /// </summary>
        static readonly IEnumerable<HardwareModel> _hardwareModels = Enum.GetValues(typeof(HardwareModel)).Cast<HardwareModel>().ToList();
        ObservableCollection<StereoMode> _availableStereoModes = new ObservableCollection<StereoMode>(Enum.GetValues(typeof(StereoMode)).Cast<StereoMode>().ToList());
        /// <summary>
        /// Starts empty and is not filled by the constructor. It stays empty until a frame item
        /// change or a Reset of Frames runs UpdateAvailableConnectors.
        /// </summary>
        ObservableCollection<ConnectorType> _availableConnectors = new ObservableCollection<ConnectorType>();

        #endregion

        #region Constructors

        public ConfigurationManagerFrameViewModel(IConfigurationPageHelper pageHelper, IConfigurationModel configuration, IConfigurationService configurationService, int tabIndex) :
            base(pageHelper, configuration, configurationService, tabIndex)
        {
            Header = ConfigurationStringResources.ConfigurationManagerFrameSetupTabTitle;

            AddFrameCommand = new DelegateCommand(ExecuteAddFrameCommand, CanAddFrameCommand);
            DeleteFrameCommand = new DelegateCommand<IFrameModel>(ExecuteDeleteFrameCommand, CanExecuteDeleteFrameCommand);
            AddRouterCommand = new DelegateCommand(ExecuteAddRouterCommand);
            RemoveRouterCommand = new DelegateCommand<IRouterModel>(ExecuteRemoveRouterCommand, CanExecuteRemoveRouterCommand);
            ClearAllExistingCommand = new DelegateCommand(ExecuteClearAllExistingCommand, CanExecuteClearAllExistingCommand);
            ClearNoneExistingCommand = new DelegateCommand(ExecuteClearNoneExistingCommand, CanExecuteClearNoneExistingCommand);
            ClearRoutersCommand = new DelegateCommand(ExecuteClearRoutersCommand, CanExecuteClearRoutersCommand);

            // Only add frame, delete frame and remove router are exposed as routed commands; the
            // other commands are reached only through their properties.
            CommandBindings = new List<ViewModelRoutedCommandBinding>()
            {
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.AddFrameCommand,  AddFrameCommand),
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.DeleteFrameCommand,  DeleteFrameCommand),
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.RemoveRouterCommand,  RemoveRouterCommand)
            };

            AvailableStereoModes = CollectionViewSource.GetDefaultView(_availableStereoModes);
            RouterTypes = configurationService.GetRouterTypes();

            // Every handler added here must be removed in Dispose, since the configuration object
            // is passed in and may outlive this view model.
            Configuration.Frames.CollectionItemChanged += Frames_CollectionItemChanged;
            Configuration.Frames.CollectionChanged += Frames_CollectionChanged;
            Configuration.Routers.CollectionChanged += Routers_CollectionChanged;
                       
            Configuration.Elements.CollectionItemChanged += Elements_CollectionItemChanged;
        }

        #endregion

        #region IDisposable implementation

        public override void Dispose()
        {
            base.Dispose();

            Configuration.Frames.CollectionItemChanged -= Frames_CollectionItemChanged;
            Configuration.Frames.CollectionChanged -= Frames_CollectionChanged;
            Configuration.Routers.CollectionChanged -= Routers_CollectionChanged;
                      
            Configuration.Elements.CollectionItemChanged -= Elements_CollectionItemChanged;
        }

        #endregion

        #region IConfigurationManagerFrameViewModel interface

        public bool IsVirtual => ConfigurationService.IsVirtual;

        public IEnumerable<HardwareModel> AvailableHardwareModels => _hardwareModels;

        /// <summary>
        /// Only the first frame decides the choices; with no frames the list is empty rather than
        /// null.
        /// </summary>
        public IEnumerable<FrameRate> AvailableFrameRates => Configuration.Frames.FirstOrDefault()?.HardwareModel.GetModelInfo().SupportedCanvasFrameRates ?? Enumerable.Empty<FrameRate>();

        public IEnumerable<BitDepth> AvailableBitDepths => Configuration.Frames.FirstOrDefault()?.HardwareModel.GetModelInfo().SupportedCanvasBitDepths ?? Enumerable.Empty<BitDepth>();

        /// <summary>
        /// Counts the derived sequence, so two supported bit depths give true and one gives false.
        /// </summary>
        public bool IsBitDepthsVisible => AvailableBitDepths.Count() > 1;

        /// <summary>
        /// False when there are no frames, so preview and stereoscopy are off for an empty
        /// configuration.
        /// </summary>
        public bool SupportsPreview => Configuration.Frames.FirstOrDefault()?.HardwareModel.HasCapability(ModelCapability.Preview) ?? false;

        public bool SupportsStereoscopy => Configuration.Frames.FirstOrDefault()?.HardwareModel.HasCapability(ModelCapability.Stereoscopy) ?? false;

        public ICollectionView AvailableStereoModes { get; private set; }

        public IEnumerable<ConnectorType> AvailableConnectors => _availableConnectors;

        public IEnumerable<string> RouterTypes { get; }

        public ICommand AddFrameCommand { get; }

        public ICommand DeleteFrameCommand { get; }

        public ICommand AddRouterCommand { get; }

        public ICommand RemoveRouterCommand { get; }

        public ICommand ClearAllExistingCommand { get; }

        public ICommand ClearNoneExistingCommand { get; }

        public ICommand ClearRoutersCommand { get; }

        public IEnumerable<ViewModelRoutedCommandBinding> CommandBindings { get; }

        #endregion

        #region Private Methods

        /// <summary>
        /// CanExecuteChanged is never raised for this command here, so its state is read when the
        /// command is bound or requeried.
        /// </summary>
        bool CanAddFrameCommand()
        {
            return IsVirtual;
        }

        void ExecuteAddFrameCommand()
        {
            if (!IsVirtual)
                return;

            // A new frame copies the hardware model of the last frame, so added frames stay
            // uniform. With no frames it starts as HardwareModel.Unknown.
            var model = Configuration.Frames.LastOrDefault()?.HardwareModel ?? HardwareModel.Unknown;
            ConfigurationService.AddFrame(model);
        }

        bool CanExecuteDeleteFrameCommand(IFrameModel frameToRemove)
        {
            // A null frame gives a null lifted comparison, which is false. A frame with Id 0 or
            // below cannot be deleted either.
            return IsVirtual && frameToRemove?.Id > 0;
        }

        void ExecuteDeleteFrameCommand(IFrameModel frameToRemove)
        {
            // Checks again because Execute can be called directly without going through
            // CanExecute.
            if (CanExecuteDeleteFrameCommand(frameToRemove))
                ConfigurationService.RemoveFrame(frameToRemove);
        }

        void ExecuteAddRouterCommand()
        {
            // The connector is the first available one, or the enum default when no connectors
            // have been gathered yet.
            var router = new RouterModel
            {
                Id = -1,
                Name = "NewRouter",
                Type = "Virtual",
                Connector = AvailableConnectors.FirstOrDefault(),
                InputCount = 32,
                OutputCount = 32
            };

            ConfigurationService.AddRouter(router);
        }

        bool CanExecuteRemoveRouterCommand(IRouterModel routerToRemove)
        {
            return routerToRemove != null;
        }

        void ExecuteRemoveRouterCommand(IRouterModel routerToRemove)
        {
            if (CanExecuteRemoveRouterCommand(routerToRemove))
                ConfigurationService.RemoveRouters(routerToRemove.ToEnumerable());
        }

        /// <summary>
        /// Enabled when at least one element is marked to be cleared; running it unmarks every
        /// element.
        /// </summary>
        bool CanExecuteClearNoneExistingCommand()
        {
            return Configuration.Elements.Any(x => x.ShouldClear);
        }

        void ExecuteClearNoneExistingCommand()
        {
            if (CanExecuteClearNoneExistingCommand())
                UpdateElements(false);
        }

        /// <summary>
        /// Enabled when at least one element is unmarked; running it marks every element.
        /// </summary>
        bool CanExecuteClearAllExistingCommand()
        {
            return Configuration.Elements.Any(x => !x.ShouldClear);
        }

        void ExecuteClearAllExistingCommand()
        {
            if (CanExecuteClearAllExistingCommand())
                UpdateElements(true);
        }

        /// <summary>
        /// The order matters. The flag is raised before the loop so the item-change handler ignores
        /// each assignment, and it is lowered before the service call. The service then receives
        /// the whole collection once.
        /// </summary>
        void UpdateElements(bool shouldClear)
        {
            _isUpdating = true;
            Configuration.Elements.ForEach(e => e.ShouldClear = shouldClear);
            ReevaluateElementsCommands();
            _isUpdating = false;

            ConfigurationService.UpdateElements(Configuration.Elements);
        }

        bool CanExecuteClearRoutersCommand()
        {
            return Configuration.Routers.Count > 0;
        }

        void ExecuteClearRoutersCommand()
        {
            // Clears the collection directly, not through the service; the resulting
            // CollectionChanged event reaches Routers_CollectionChanged, which refreshes this
            // command.
            if (CanExecuteClearRoutersCommand())
                Configuration.Routers.Clear();
        }

        void UpdateAvailableConnectors()
        {
            // The query is deferred, with no ToList, so it enumerates the frames again for each
            // Any check in the removal loop.
            var connectors =
                (from f in Configuration.Frames
                 select f.HardwareModel.GetModelInfo().Connector)
                .Distinct();

            // Adds connectors that are missing and then drops stale ones. For example, frames
            // giving connectors A, A, B against a current list of B, C add A and remove C, which
            // leaves B, A.
            foreach (var connector in connectors)
            {
                if (!AvailableConnectors.Any(x => x == connector))
                    _availableConnectors.Add(connector);
            }

            // ToList takes a snapshot, because removing from the ObservableCollection while
            // enumerating it would throw.
            foreach (var connector in AvailableConnectors.ToList())
            {
                if (!connectors.Any(x => x == connector))
                    _availableConnectors.Remove(connector);
            }
        }

        void Frames_CollectionItemChanged(NotifyingObservableCollection<IFrameModel> sender, NotifyCollectionItemEventArgs<IFrameModel> e)
        {
            // While the configuration is updating itself the service is not called, but the
            // connector list below is still refreshed.
            if (!Configuration.IsUpdating)
            {
                //On first boot, the configuration file doesn't exist so there's a chance the default pixel space
                //will have the wrong connector. Make sure we are using the correct connector for new source.
                if (PageHelper.IsNewConfiguration)
                {
                    // With no frames the list is empty, and FirstOrDefault sets mismatched pixel
                    // spaces to the enum default connector.
                    var connectors = (from f in Configuration.Frames select f.HardwareModel.GetModelInfo().Connector).Distinct().ToList();
                    foreach (var userSource in Configuration.PixelSpaces)
                    {
                        if (!connectors.Contains(userSource.Connector))
                            userSource.Connector = connectors.FirstOrDefault();
                    }
                }

                // Any frame item change sends the entire configuration, not just the changed
                // frame.
                ConfigurationService.UpdateConfiguration(Configuration);
            }

            UpdateAvailableConnectors();
        }

        void Frames_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only a Reset rebuilds connectors here; single adds and removes do not.
            if (e.Action == NotifyCollectionChangedAction.Reset)
                UpdateAvailableConnectors();
        }

        void Routers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //Configuration changes are fired by the service.

            ReevaluateRoutersCommands();
        }

        void Elements_CollectionItemChanged(NotifyingObservableCollection<IConfigurationElementModel> sender, NotifyCollectionItemEventArgs<IConfigurationElementModel> e)
        {
            // Ignores the events raised by the bulk assignment in UpdateElements.
            if (_isUpdating)
                return;

            // Command states are refreshed even when the service call is skipped because the
            // configuration is updating.
            if (!Configuration.IsUpdating)
                ConfigurationService.UpdateElements(Configuration.Elements);

            ReevaluateElementsCommands();
        }

        /// <summary>
        /// The cast holds because the constructor creates ClearRoutersCommand as a DelegateCommand;
        /// it would fail if another ICommand were assigned.
        /// </summary>
        void ReevaluateRoutersCommands()
        {
            ((DelegateCommand)ClearRoutersCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Both clear commands depend on the same ShouldClear flags, so they are refreshed
        /// together.
        /// </summary>
        void ReevaluateElementsCommands()
        {
            ((DelegateCommand)ClearAllExistingCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)ClearNoneExistingCommand).RaiseCanExecuteChanged();
        }

        #endregion
    }
}
