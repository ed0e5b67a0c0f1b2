/*
 * Drives the "System Mapping" configuration page. It mirrors the shared configuration model into
 * bindable state (mix-effect rectangles, available connectors and frame rates, minimum mix-effect
 * counts, selected tab) and sends user edits back through the configuration service. When the
 * configuration announces the end of a batch update through its "IsUpdating" property, all derived
 * state is rebuilt. Other configuration changes, and edits to pixel-space and monitor items, are
 * forwarded to the service. The `_isUpdating` flag is shared by every handler so that writes made
 * here are not echoed back. Commands build new or cloned models and pass them to the service, and
 * `Dispose` must run to detach the three configuration subscriptions.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Data.Configuration;
using FENVAVEL.Desktop.Mvvm;
using FENVAVEL.Extensions;
using Prism.Commands;
using Prism.Mvvm;
using Calrevel.Common;

#endregion using

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class ConfigurationManagerPixelSpaceSetupViewModel : ConfigurationManagerPageBase, IConfigurationManagerPage
    {
        #region public classes

        /// <summary>
        /// Rectangle shown for one mix effect. Setting Name copies it into DisplayName, and setting
        /// DisplayName copies it back into Name only while IsEditableName is true. The two setters
        /// cannot loop, because SetProperty returns false once the value is already equal.
        /// </summary>
        public class MeRectModel : BindableBase, IIdentifiable<int>
        {
            #region private fields

            /// <summary>
            /// Stays -1 until CopyFrom supplies the mix effect's Id, which
            /// MeRectModel_PropertyChanged uses to find the matching model.
            /// </summary>
            private int _id = -1;
            private string _name;
            private string _displayName;
            private bool _isEditableName;
            private int _width;
            private int _height;

            #endregion private fields

            #region public properties

            public int Id
            {
                get { return _id; }
                set { SetProperty(ref _id, value); }
            }

            public string Name
            {
                get { return _name; }
                set
                {
                    if (SetProperty(ref _name, value))
                        DisplayName = value;
                }
            }

            public string DisplayName
            {
                // Falls back to Name while no display name has been stored.
                get { return _displayName ?? Name; }
                set
                {
                    if (SetProperty(ref _displayName, value) && IsEditableName)
                        Name = value;
                }
            }

            public bool IsEditableName
            {
                get { return _isEditableName; }
                set { SetProperty(ref _isEditableName, value); }
            }

            public int Width
            {
                get { return _width; }
                set { SetProperty(ref _width, value); }
            }

            public int Height
            {
                get { return _height; }
                set { SetProperty(ref _height, value); }
            }

            #endregion public properties

            #region public methods

            /// <summary>
            /// Copies only Id and Name. Width and Height are set by the creator, and a null mix
            /// effect leaves the rectangle unchanged. Because the Name setter overwrites
            /// DisplayName, callers set DisplayName after this call.
            /// </summary>
            public void CopyFrom(IMixEffectModel mixEffect)
            {
                if (mixEffect == null)
                    return;

                Id = mixEffect.Id;
                Name = mixEffect.Name;
            }

            #endregion public methods
        }

        #endregion public classes

        #region private fields

        /// <summary>
        /// True while this view model writes into Configuration itself, so its own event handlers
        /// skip the notifications those writes cause.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// These start as empty sequences rather than null, so Any, Contains and foreach work
        /// before the first refresh.
        /// </summary>
        private IEnumerable<FrameRate> _availableGlobalFrameRates = Enumerable.Empty<FrameRate>();
        private IEnumerable<FrameRate> _availableGlobalDivisibleFrameRates = Enumerable.Empty<FrameRate>();
        private IEnumerable<ConnectorType> _availableConnectors = Enumerable.Empty<ConnectorType>();
        private int _selectedTabIndex;
        private int _minimumUHDMixEffectCount;
        private int _minimumHDMixEffectCount;

        #endregion private fields

        #region public constructors

        /// <summary>
        /// tabIndex goes to the base class. PixelSpaces_CollectionItemChanged compares it with
        /// PageHelper.SelectedTabIndex so that only the visible page forwards pixel-space edits.
        /// </summary>
        public ConfigurationManagerPixelSpaceSetupViewModel(IConfigurationPageHelper pageHelper, IConfigurationModel configuration, IConfigurationService configurationService, int tabIndex)
            : base(pageHelper, configuration, configurationService, tabIndex)
        {
            Header = "System Mapping";

            AddPixelSpaceCommand = new DelegateCommand(ExecuteAddPixelSpaceCommand, CanExecuteAddPixelSpaceCommand);
            RemovePixelSpaceCommand = new DelegateCommand<IPixelSpaceSetupModel>(ExecuteRemovePixelSpaceCommand, CanExecuteRemovePixelSpaceCommand);
            AddBackgroundSourceCommand = new DelegateCommand<IPixelSpaceSetupModel>(ExecuteAddBackgroundSourceCommand, CanExecuteAddBackgroundSourceCommand);
            RemoveBackgroundSourceCommand = new DelegateCommand<IBackgroundSourceModel>(ExecuteRemoveBackgroundSourceCommand, CanExecuteRemoveBackgroundSourceCommand);
            AddAuxCommand = new DelegateCommand(ExecuteAddAuxCommand, CanExecuteAddAuxCommand);
            AddMultiViewerCommand = new DelegateCommand(ExecuteAddMultiViewerCommand, CanExecuteAddMultiViewerCommand);

            // Only the pixel-space and background-source commands are bound to routed commands.
            // Aux and MultiViewer are reached only through their properties.
            CommandBindings = new List<ViewModelRoutedCommandBinding>
            {
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.AddPixelSpaceCommand, AddPixelSpaceCommand),
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.RemovePixelSpaceCommand, RemovePixelSpaceCommand),
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.AddBackgroundSourceCommand, AddBackgroundSourceCommand),
                new ViewModelRoutedCommandBinding(ConfigurationManagerCommands.RemoveBackgroundSourceCommand, RemoveBackgroundSourceCommand)
            };

            // The configuration holds these handlers and so keeps this view model alive until
            // Dispose removes them.
            Configuration.PropertyChanged += Configuration_PropertyChanged;
            Configuration.PixelSpaces.CollectionItemChanged += PixelSpaces_CollectionItemChanged;
            Configuration.Monitors.CollectionItemChanged += Monitors_CollectionItemChanged;
        }

        public override void Dispose()
        {
            base.Dispose();

            Configuration.PropertyChanged -= Configuration_PropertyChanged;
            Configuration.PixelSpaces.CollectionItemChanged -= PixelSpaces_CollectionItemChanged;
            Configuration.Monitors.CollectionItemChanged -= Monitors_CollectionItemChanged;
        }

        #endregion public constructors

        #region private properties

        /// <summary>
        /// Handlers stay silent both during this page's own writes and while the configuration is
        /// inside its own batch update.
        /// </summary>
        private bool IsUpdating => _isUpdating || Configuration.IsUpdating;

        #endregion private properties

        #region private methods

        /// <summary>
        /// The guard means an "IsUpdating" notification is handled only once
        /// Configuration.IsUpdating has become false, that is, when a batch has finished. The whole
        /// derived state is then rebuilt under the local flag.
        /// </summary>
        private void Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsUpdating) return;

            if (e.PropertyName == "IsUpdating")
            {
                _isUpdating = true;
                UpdateGlobalOptions();
                UpdateMixEffectsRectangles(UHDMixEffects, MixEffectResolution.UHD);
                UpdateMixEffectsRectangles(HDMixEffects, MixEffectResolution.HD);
                // Outside layer mode at least one mix effect must remain. With HDMixEffectCount 0
                // the UHD minimum is 1, and with HDMixEffectCount 2 it is 0. The HD minimum
                // follows the UHD count the same way, and in layer mode both minimums are 0.
                MinimumUHDMixEffectCount = Configuration.LayerMode ? 0 : Configuration.HDMixEffectCount > 0 ? 0 : 1;
                MinimumHDMixEffectCount = Configuration.LayerMode ? 0 : Configuration.UHDMixEffectCount > 0 ? 0 : 1;
                UpdateSelectedTabIndex();
                _isUpdating = false;
            }
            else
            {
                _isUpdating = true;
                // Leaving layer mode with no mix effects of either kind forces one UHD mix effect.
                // The flag keeps that write from re-entering this handler, and the service then
                // receives the whole configuration even when neither branch changed anything.
                if (e.PropertyName == "FrameRate")
                    UpdateAvailableGlobalDivisibleFrameRates();
                else if (e.PropertyName == "LayerMode" && !Configuration.LayerMode && Configuration.UHDMixEffectCount == 0 && Configuration.HDMixEffectCount == 0)
                    Configuration.UHDMixEffectCount = 1;
                _isUpdating = false;

                ConfigurationService.UpdateConfiguration(Configuration);
            }
        }

        /// <summary>
        /// The changed item is forwarded only when this page's tab is selected and the property is
        /// not Width, Height, MinimumHSpacing, MinimumVSpacing or Outputs.
        /// </summary>
        private void PixelSpaces_CollectionItemChanged(NotifyingObservableCollection<IPixelSpaceSetupModel> sender, NotifyCollectionItemEventArgs<IPixelSpaceSetupModel> e)
        {
            if (!IsUpdating && TabIndex == PageHelper.SelectedTabIndex && e.PropertyName != "Width" && e.PropertyName != "Height" && e.PropertyName != "MinimumHSpacing" && e.PropertyName != "MinimumVSpacing" && e.PropertyName != "Outputs")
                ConfigurationService.UpdatePixelSpaces(e.Item.ToEnumerable());
        }

        /// <summary>
        /// Changing a monitor's Connector to one already used by another monitor of the same Mode
        /// merges the two. For example, an Aux entry with Count 2 moved onto a connector whose Aux
        /// entry has Count 1 removes that entry and ends with Count 3. A Count of 0 removes the
        /// entry, and the whole collection is then sent to the service.
        /// </summary>
        private void Monitors_CollectionItemChanged(NotifyingObservableCollection<IMonitorModel> sender, NotifyCollectionItemEventArgs<IMonitorModel> e)
        {
            if (IsUpdating)
                return;

            if (e.PropertyName == "Connector")
            {
                var samePropertiesMonitor = sender.FirstOrDefault(m => m.Mode == e.Item.Mode && m.Connector == e.Item.Connector && !m.Equals(e.Item));
                if (samePropertiesMonitor != null)
                {
                    sender.Remove(samePropertiesMonitor);
                    e.Item.Count += samePropertiesMonitor.Count;
                }
            }
            else if (e.PropertyName == "Count")
            {
                if (e.Item.Count == 0)
                    sender.Remove(e.Item);
            }

            ConfigurationService.UpdateMonitors(sender);
        }

        /// <summary>
        /// Connectors are the distinct connectors of all frames' hardware models, but frame rates
        /// come only from the first frame's model. The Aux and MultiViewer commands are re-queried
        /// because their availability depends on the connector list.
        /// </summary>
        private void UpdateGlobalOptions()
        {
            AvailableConnectors = Configuration.Frames.Select(f => ModelInfoFactory.GetModelInfo(f.HardwareModel).Connector).Distinct().ToList();
            AvailableGlobalFrameRates = Configuration.Frames.FirstOrDefault()?.HardwareModel.GetModelInfo().SupportedCanvasFrameRates.ReferenceOrEmpty();
            UpdateAvailableGlobalDivisibleFrameRates();
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Moves the stored index down to the last existing pixel space, or to 0 when there are
        /// none. For example, index 4 with 3 pixel spaces becomes 2. The field is written directly,
        /// and the change is always announced.
        /// </summary>
        private void UpdateSelectedTabIndex()
        {
            var index = _selectedTabIndex;
            var count = Configuration.PixelSpaces.Count();
            while (index >= count)
                index--;
            _selectedTabIndex = Math.Max(index, 0);
            RaisePropertyChanged(nameof(SelectedTabIndex));
        }

        /// <summary>
        /// Builds a list of the global rate plus, when one exists, a supported rate whose float
        /// value is exactly half of it, inserted first. If the global rate converts to 60 and 30 is
        /// supported, the list is [30, 60]; otherwise it is [60]. Any exception leaves the previous
        /// list in place and skips validation.
        /// </summary>
        private void UpdateAvailableGlobalDivisibleFrameRates()
        {
            try
            {
                var rates = new List<FrameRate>() { Configuration.FrameRate };
                var supported = Configuration.FrameRate.ToSingle() / 2.0f;
                
                foreach (var rate in AvailableGlobalFrameRates)
                {
                    if (rate.ToSingle() == supported)
                    {
                        rates.Insert(0, rate);
                        break;
                    }
                }

                AvailableGlobalDivisibleFrameRates = rates;
                ValidateDivisibleFrameRates();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A mix-effect or background-source rate missing from the list is replaced. If its integer
        /// enum value is 30 or less it takes the first entry (the halved rate, when one was found);
        /// otherwise it takes the last entry, the global rate. Every pixel space is also set to the
        /// global rate.
        /// </summary>
        private void ValidateDivisibleFrameRates()
        {
            if (!AvailableGlobalDivisibleFrameRates.Any())
                return;

            if (!AvailableGlobalDivisibleFrameRates.Contains(Configuration.MixEffectFrameRate))
            {
                if ((int)Configuration.MixEffectFrameRate <= 30)
                    Configuration.MixEffectFrameRate = AvailableGlobalDivisibleFrameRates.First();
                else
                    Configuration.MixEffectFrameRate = AvailableGlobalDivisibleFrameRates.Last();
            }

            foreach (var pixelSpace in Configuration.PixelSpaces)
            {
                pixelSpace.FrameRate = Configuration.FrameRate;
                foreach (var bkgSource in pixelSpace.BackgroundSources)
                {
                    if (!AvailableGlobalDivisibleFrameRates.Contains(bkgSource.FrameRate))
                    {
                        if ((int)bkgSource.FrameRate <= 30)
                            bkgSource.FrameRate = AvailableGlobalDivisibleFrameRates.First();
                        else
                            bkgSource.FrameRate = AvailableGlobalDivisibleFrameRates.Last();
                    }
                }
            }
        }

        #endregion private methods

        #region public properties

        /// <summary>
        /// Rebuilt by UpdateMixEffectsRectangles, which reuses items by position, so the same
        /// instances persist across refreshes.
        /// </summary>
        public NotifyingObservableCollection<MeRectModel> UHDMixEffects { get; } = new NotifyingObservableCollection<MeRectModel>();

        public NotifyingObservableCollection<MeRectModel> HDMixEffects { get; } = new NotifyingObservableCollection<MeRectModel>();

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { SetProperty(ref _selectedTabIndex, value); }
        }

        /// <summary>
        /// These setters are private and raise a notification only when the new sequence differs
        /// from the current one.
        /// </summary>
        public IEnumerable<FrameRate> AvailableGlobalFrameRates
        {
            get { return _availableGlobalFrameRates; }
            private set
            {
                if (!_availableGlobalFrameRates.SequenceEqualOrNull(value))
                {
                    _availableGlobalFrameRates = value;
                    RaisePropertyChanged(nameof(AvailableGlobalFrameRates));
                }
            }
        }

        public IEnumerable<FrameRate> AvailableGlobalDivisibleFrameRates
        {
            get { return _availableGlobalDivisibleFrameRates; }
            private set
            {
                if (!_availableGlobalDivisibleFrameRates.SequenceEqualOrNull(value))
                {
                    _availableGlobalDivisibleFrameRates = value;
                    RaisePropertyChanged(nameof(AvailableGlobalDivisibleFrameRates));
                }
            }
        }

        public IEnumerable<ConnectorType> AvailableConnectors
        {
            get { return _availableConnectors; }
            private set
            {
                if (!_availableConnectors.SequenceEqualOrNull(value))
                {
                    _availableConnectors = value;
                    RaisePropertyChanged(nameof(AvailableConnectors));
                }
            }
        }

        /// <summary>
        /// Set only during the end-of-batch refresh in Configuration_PropertyChanged.
        /// </summary>
        public int MinimumUHDMixEffectCount
        {
            get { return _minimumUHDMixEffectCount; }
            private set { SetProperty(ref _minimumUHDMixEffectCount, value); }
        }

        public int MinimumHDMixEffectCount
        {
            get { return _minimumHDMixEffectCount; }
            private set { SetProperty(ref _minimumHDMixEffectCount, value); }
        }

        #endregion

        #region commands

        public ICommand AddPixelSpaceCommand { get; set; }
        public ICommand RemovePixelSpaceCommand { get; set; }
        public ICommand AddBackgroundSourceCommand { get; set; }
        public ICommand RemoveBackgroundSourceCommand { get; set; }
        public ICommand AddAuxCommand { get; set; }
        public ICommand AddMultiViewerCommand { get; set; }
        public IEnumerable<ViewModelRoutedCommandBinding> CommandBindings { get; set; }

        /// <summary>
        /// Adding a pixel space is always allowed.
        /// </summary>
        private bool CanExecuteAddPixelSpaceCommand() => true;

        /// <summary>
        /// The new space takes the global frame rate and is stereoscopic unless StereoMode is Off.
        /// Its connector comes from the last pixel space, or from the first available connector
        /// when there are none.
        /// </summary>
        private void ExecuteAddPixelSpaceCommand()
        {
            var pixelSpace = new PixelSpaceSetupModel
            {
                FrameRate = Configuration.FrameRate,
                Preview = true,
                Stereoscopic = Configuration.StereoMode != StereoMode.Off
            };

            var last = Configuration.PixelSpaces.LastOrDefault();
            pixelSpace.Connector = last != null ? last.Connector : AvailableConnectors.FirstOrDefault();

            // Set to the old count, which is the index the new space will get. The field is
            // written without notification, and a later UpdateSelectedTabIndex clamps it and
            // announces it.
            _selectedTabIndex = Configuration.PixelSpaces.Count();
            ConfigurationService.AddPixelSpace(pixelSpace);
        }

        private bool CanExecuteRemovePixelSpaceCommand(IPixelSpaceSetupModel ps) => true;

        /// <summary>
        /// A null argument is ignored. Otherwise the single space is wrapped and passed to the
        /// service for removal.
        /// </summary>
        private void ExecuteRemovePixelSpaceCommand(IPixelSpaceSetupModel ps)
        {
            if (ps == null)
                return;
            ConfigurationService.RemovePixelSpaces(ps.ToEnumerable());
        }

        private bool CanExecuteAddBackgroundSourceCommand(IPixelSpaceSetupModel ps) => true;

        /// <summary>
        /// The id is new across the background sources of all pixel spaces. The source is added to
        /// a clone, so the configured pixel space is left untouched, and the service receives the
        /// clone. The source copies the space's frame rate and H/V active and count values.
        /// </summary>
        private void ExecuteAddBackgroundSourceCommand(IPixelSpaceSetupModel ps)
        {
            var id = Configuration.PixelSpaces.SelectMany(p => p.BackgroundSources).GetNewId(true);
            var pixelSpace = ps.Clone();
            pixelSpace.BackgroundSources.Add(new BackgroundSourceModel
            {
                Id = id,
                FrameRate = ps.FrameRate,
                HActive = ps.HActive,
                VActive = ps.VActive,
                HCount = ps.HCount,
                VCount = ps.VCount
            });
            ConfigurationService.UpdatePixelSpaces(pixelSpace.ToEnumerable());
        }

        private bool CanExecuteRemoveBackgroundSourceCommand(IBackgroundSourceModel bgSource) => true;

        /// <summary>
        /// Unlike adding, this removes the source from the configured pixel space in place, found
        /// as the first space that contains it, and then sends that space. Null or unowned sources
        /// are ignored.
        /// </summary>
        private void ExecuteRemoveBackgroundSourceCommand(IBackgroundSourceModel bgSource)
        {
            if (bgSource == null)
                return;
            var pixelSpace = Configuration.PixelSpaces.FirstOrDefault(p => p.BackgroundSources.Contains(bgSource));
            if (pixelSpace == null)
                return;
            pixelSpace.BackgroundSources.Remove(bgSource);
            ConfigurationService.UpdatePixelSpaces(pixelSpace.ToEnumerable());
        }

        private bool CanExecuteAddOpMonCommand() => CanAddMonitor(OutputMode.OpMon);
        private bool CanExecuteAddAuxCommand() => CanAddMonitor(OutputMode.Aux);
        private void ExecuteAddAuxCommand() => AddMonitor(OutputMode.Aux);

        private bool CanExecuteAddMultiViewerCommand() => CanAddMonitor(OutputMode.Multiviewer);
        private void ExecuteAddMultiViewerCommand() => AddMonitor(OutputMode.Multiviewer);

        /// <summary>
        /// Returns true when some available connector has no monitor of this mode yet. With no
        /// connectors it returns false.
        /// </summary>
        private bool CanAddMonitor(OutputMode mode)
        {
            foreach (var connector in AvailableConnectors)
            {
                if (!Configuration.Monitors.Any(m => m.Mode == mode && m.Connector == connector))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The first connector in AvailableConnectors order without a monitor of this mode gets one
        /// with Count 1. The service receives a copied list, and Configuration.Monitors is not
        /// modified here. If every connector is taken, nothing happens.
        /// </summary>
        private void AddMonitor(OutputMode mode)
        {
            foreach (var connector in AvailableConnectors)
            {
                if (!Configuration.Monitors.Any(m => m.Mode == mode && m.Connector == connector))
                {
                    var monitors = Configuration.Monitors.ToList();
                    monitors.Add(new MonitorModel { Mode = mode, Count = 1, Connector = connector });
                    ConfigurationService.UpdateMonitors(monitors);
                    return;
                }
            }
        }

        /// <summary>
        /// Rectangles are matched to this resolution's mix effects by position. New ones get a
        /// fixed size (114×64 for UHD, 54×31 for HD) and a Name handler, and surplus ones are
        /// trimmed from the end.
        /// </summary>
        private void UpdateMixEffectsRectangles(NotifyingObservableCollection<MeRectModel> collection, MixEffectResolution resolution)
        {
            var width = resolution == MixEffectResolution.UHD ? 114 : 54;
            var height = resolution == MixEffectResolution.UHD ? 64 : 31;
            var index = 0;

            var mixEffects = Configuration.MixEffects
                .Where(m => m.Resolution == resolution)
                .ToList();

            for (; index < mixEffects.Count; index++)
            {
                MeRectModel meRect;
                if (index < collection.Count)
                    meRect = collection[index];
                else
                {
                    meRect = new MeRectModel { Width = width, Height = height };
                    meRect.PropertyChanged += MeRectModel_PropertyChanged;
                    collection.Add(meRect);
                }

                meRect.CopyFrom(mixEffects[index]);
                // IsEditableName is set before DisplayName so that, in layer mode, the generated
                // label is not written into Name.
                meRect.IsEditableName = !Configuration.LayerMode;
                if (Configuration.LayerMode)
                {
                    // Labels are numbered from 1 and padded to two digits. Index 0 gives
                    // "UHD-AUX-01" or "AUX-01", and index 11 gives "12".
                    var count = string.Format("{0}", (index + 1)).PadLeft(2, '0');
                    meRect.DisplayName = resolution == MixEffectResolution.UHD ? $"UHD-AUX-{count}" : $"AUX-{count}";
                }
                else
                    meRect.DisplayName = meRect.Name;
            }

            while (collection.Count > mixEffects.Count)
            {
                // The handler is detached before removal so discarded rectangles no longer write
                // into the configuration.
                collection[collection.Count - 1].PropertyChanged -= MeRectModel_PropertyChanged;
                collection.RemoveAt(collection.Count - 1);
            }
        }

        /// <summary>
        /// Outside layer mode, a user rename is copied to the mix effect with the same Id and sent
        /// to the service. Renames made by UpdateMixEffectsRectangles are ignored because they run
        /// while _isUpdating is set.
        /// </summary>
        private void MeRectModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!IsUpdating && !Configuration.LayerMode && e.PropertyName == "Name" && sender is MeRectModel meRect)
            {
                var mixEffect = Configuration.MixEffects.FirstOrDefault(m => m.Id == meRect.Id);
                if (mixEffect != null)
                {
                    mixEffect.Name = meRect.Name;
                    ConfigurationService.UpdateMixEffects(mixEffect.ToEnumerable());
                }
            }
        }

        /// <summary>
        /// The casts hold because the constructor creates both commands as DelegateCommand. Only
        /// these two depend on state that can change.
        /// </summary>
        private void ReevaluateCommandsCanExecute()
        {
            ((DelegateCommand)AddAuxCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)AddMultiViewerCommand).RaiseCanExecuteChanged();
        }

        #endregion
    }
}
