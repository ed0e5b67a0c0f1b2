/*
 * Presents one or more selected output models to a property pane as a single editable object. Each
 * getter combines the selected outputs' values through GetItemsValueIntersection, and each setter
 * writes the new value into every selected output. UpdateOutputs keeps a private cache of output
 * objects in step with an incoming list, Update picks the selected ones from that cache by id, and
 * RefreshProperties then recomputes derived state and re-raises change notifications. While the
 * shared _isUpdating flag is set, bulk writes and refreshes do not reach OutputPropertyChanged;
 * otherwise most property changes, from this object or from a cached output, are forwarded through
 * it. Format editing keeps separate resolution and refresh-rate selections for the Factory, SMPTE,
 * EDID and VESA types, and test-pattern, blend-edge and expander state are handled alongside.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Controls.ViewModels;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.Events.PropertyPane;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Prism.Commands;
using Prism.Events;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Calrevel.Common;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Modules.Properties.Models
{
    using System.Threading.Tasks;
    using Data = FENVAVEL.Data;
    using Images = FENVAVEL.Desktop.Resources.Images;

    public class OutputModelsAggregate : ObservableNavigationCollection<IOutputModel, int>, INotifyPropertyChanged
    {
        #region Constants, Delegates, Events, Enums and Properties

        /// <summary>
        /// Names filtered out by OnOutputChanged so they never fire OutputPropertyChanged. Each is
        /// edit or derived state of this aggregate: their setters, where present, only store local
        /// fields and never write into an output.
        /// </summary>
        private static readonly List<string> _ignoredProperties = new List<string>
        {
            nameof(IsEditingOutputFormat),
            nameof(IsOutputNeedSaveChanged),
            nameof(CanApplyFormat),
            nameof(SelectedOutputFormatType),
            nameof(ShouldAdjustAdjacentOutput),
            nameof(SelectedResolution),
            nameof(HActive),
            nameof(VActive),
            nameof(SelectedRefreshRate),
            nameof(SelectedReducedBlankingLevel),
            nameof(IsVESAInterlaced),
        };
        private readonly ILogger _logger;

        #endregion // Constants, Delegates, Events, Enums and Properties

        #region Fields

        /// <summary>
        /// Captured on the thread that constructs the aggregate; Update runs its selection rebuild
        /// on this dispatcher through a synchronous Invoke.
        /// </summary>
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
        private readonly IOutputsService _outputsService;
        private readonly ISourcesService _sourcesService;
        private readonly IUnscaledAuxSourcesService _unscaledAuxSourceService;
        private readonly ITestPatternService? _testPatternsService;
        /// <summary>
        /// Matches outputs between the cache and an incoming list in the Except and Intersect calls
        /// of UpdateOutputs.
        /// </summary>
        private readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();
        /// <summary>
        /// Cache of every known output, kept in step by UpdateOutputs; the aggregate's own items
        /// are the selected subset of these same objects, chosen in Update, while name uniqueness
        /// and adjacent blend outputs are looked up here rather than in the selection.
        /// </summary>
        private readonly IList<IOutputModel> _outputs;
        /// <summary>
        /// Replaced whenever the unscaled aux source service publishes a new list; read by
        /// AvailableUnscaledAuxSources and by RefreshFactoryResolutions for the Prop/PC size
        /// filter.
        /// </summary>
        private List<IUnscaledAuxSourceModel> _unscaledAuxsources;
        /// <summary>
        /// Replaced wholesale on each update from the sources service or from
        /// UpdateAvailableInputs; AuxSource is resolved against it by name.
        /// </summary>
        private List<ISourceModel> _sources;
        /// <summary>
        /// Expanders found in the panel passed to LoadedCommand; used to collapse siblings when
        /// only one expander may stay open.
        /// </summary>
        private List<RadExpander> _expanders = new List<RadExpander>();
        /// <summary>
        /// All factory formats, sorted ascending by CompareVideoFormat once in the constructor; the
        /// factory resolution list and the Factory refresh-rate fallback are both filtered from it.
        /// </summary>
        private List<IVideoFormatModel> _factoryFormats = new List<IVideoFormatModel>();
        /// <summary>
        /// SMPTE formats from the service, sorted descending; a non-empty list is reused, because
        /// OnSelectedOutputFormatTypeUpdated fetches only while it is empty.
        /// </summary>
        private List<IVideoFormatModel> _smpteFormats = new List<IVideoFormatModel>();
        /// <summary>
        /// EDID formats for the single selected output; cleared in Update whenever the selection
        /// changes, so the next EDID selection fetches them again.
        /// </summary>
        private List<IVideoFormatModel> _edidFormats = new List<IVideoFormatModel>();
        /// <summary>
        /// Factory formats usable by the current selection, one entry per format rather than per
        /// resolution; AvailableResolutions collapses it by resolution, while
        /// IsRefreshRateAvailable scans every entry to find the rates of one resolution.
        /// </summary>
        private List<IVideoFormatModel> _factoryResolutions = new List<IVideoFormatModel>();
        /// <summary>
        /// One entry per width, height and interlace combination, taken from _smpteFormats in its
        /// descending order.
        /// </summary>
        private List<IVideoFormatModel> _smpteResolutions = new List<IVideoFormatModel>();
        private List<IVideoFormatModel> _edidResolutions = new List<IVideoFormatModel>();
        private IEnumerable<FrameRate> _refreshRates = new List<FrameRate>();
        /// <summary>
        /// Height of the hardware VI of the selected output's frame, read in RefreshProperties and
        /// passed to MST.IsValidFor.
        /// </summary>
        private int _viHeight;
        /// <summary>
        /// Shared ordering used ascending for factory formats and descending for SMPTE and EDID
        /// formats; see CompareVideoFormat.
        /// </summary>
        private IComparer<IVideoFormatModel> _videoFormatComparer = Comparer<IVideoFormatModel>.Create(CompareVideoFormat);
        /// <summary>
        /// Last mode received from the PropertiesExpansionModeChanged event; Expander_Expanded
        /// collapses other expanders only when it is SingleExpanded.
        /// </summary>
        private PropertiesExpansionMode _propertiesExpansionMode;
        
        #endregion // Fields


        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="OutputModelsAggregate"/> using the specified <see cref="outputsService"/>.
        /// </summary>
        /// <param name="outputsService">The service used to update and retrieve <see cref="IOutputModel"/> data.</param>
        /// <param name="sourcesService">The service used to retrieve <see cref="ISourceModel"/> data.</param>
        public OutputModelsAggregate(IOutputsService outputsService, ISourcesService sourcesService, IUnscaledAuxSourcesService unscaledAuxSourceService, ITestPatternService testPatternsService, IEventAggregator eventAggregator)
        {
            _logger = ILoggerFactory.CreateLogger(typeof(OutputModelsAggregate).ToString());

            _outputs = new List<IOutputModel>();
            _unscaledAuxsources = new List<IUnscaledAuxSourceModel>();
            _sources = new List<ISourceModel>();

            _outputsService = outputsService;

            _sourcesService = sourcesService;
            // Each published list replaces the snapshot and re-notifies AvailableSources;
            // AuxSource itself is not re-notified here.
            _sourcesService.SourcesUpdated.Subscribe(sources =>
            {
                _sources = sources.ToList();
                OnPropertyChanged(nameof(AvailableSources));
            });

            _unscaledAuxSourceService = unscaledAuxSourceService;
            _unscaledAuxSourceService.UnscaledAuxSourcesUpdated.Subscribe(unscaledAuxSources =>
            {
                _unscaledAuxsources = unscaledAuxSources.ToList();
                OnPropertyChanged(nameof(AvailableUnscaledAuxSources));
            });

            _testPatternsService = testPatternsService;

            // IsFrameLocked reads statuses from the service on every get, so a status update only
            // needs to re-raise its notification.
            _outputsService.OutputStatusUpdated.Subscribe(_ =>
            {
                OnPropertyChanged(nameof(IsFrameLocked));
            });

            // Setup Commands
            LoadedCommand = new DelegateCommand<object?>(OnLoadedCommand);
            UnloadedCommand = new DelegateCommand<object?>(OnUnloadedCommand);
            // Entering edit mode runs OnSelectedOutputFormatTypeUpdated through the
            // IsEditingOutputFormat setter, which reloads the resolution lists for the current
            // format type.
            EditOutputFormatCommand = new DelegateCommand(() => IsEditingOutputFormat = true);
            ApplyOutputFormatCommand = new DelegateCommand(ApplyOutputFormat);
            CancelOutputFormatCommand = new DelegateCommand(() => IsEditingOutputFormat = false);
            // These commands start the async work and return without waiting for it to finish.
            RefreshEDIDFormatsCommand = new DelegateCommand(async () => await RefreshEdidFormats());
            ApplyTestPatternCommand = new DelegateCommand(async () => await GenerateTestPattern());
            ClearTestPatternCommand = new DelegateCommand(async () => await ClearTestPattern());
            SaveTestPatternToStillListOnlyCommand = new DelegateCommand(async () => await SaveTestPattern());
            ExitSourceConfigurationCommand = new DelegateCommand(() => _outputsService!.ExitSourceConfiguration());
            GeneratingPropertyDefinitionCommand = new DelegateCommand<AutoGeneratingPropertyDefinitionEventArgs?>(GeneratingPropertyDefinition);
            // The slider view models wrap the colour and offset properties through getter and
            // setter delegates, and must exist before RefreshProperties calls RefreshProperties on
            // each of them.
            InitializeSliderViewModels();

            // Factory formats for every connector type are fetched once and sorted ascending;
            // PreferredVideoFormat is the first one flagged IsPrefered, or null if none is.
            _factoryFormats = _outputsService!.GetFactoryFormats(ConnectorType.All)
                .OrderBy(f => f, _videoFormatComparer)
                .ToList();
            PreferredVideoFormat = _factoryFormats.FirstOrDefault(x => x.IsPrefered);

            // Each ICollectionView wraps a backing collection created by a field initializer,
            // which has already run; the filters take effect when a view is refreshed, mostly in
            // RefreshProperties.
            AvailableModes = CollectionViewSource.GetDefaultView(_availableModes);
            AvailableModes.Filter = IsModeAvailableForOutput;

            AvailableConnectors = CollectionViewSource.GetDefaultView(_availableConnectors);
            AvailableConnectors.Filter = IsConnectorAvailableForOutput;

            AvailableColorSpaces = CollectionViewSource.GetDefaultView(_availableColorSpaces);

            AvailableChroma = CollectionViewSource.GetDefaultView(_availableChroma);
            AvailableChroma.Filter = IsChromaAvailable;

            AvailableColorRange = CollectionViewSource.GetDefaultView(_availableColorRange);

            AvailableRotationModes = CollectionViewSource.GetDefaultView(_availableRotationModes);

            AvailableTestPatternCategories = CollectionViewSource.GetDefaultView(_availableTestPatternCategories);
            AvailableTestPatternCategories.Filter = IsTestPatternCategoryAvailable;

            AvailableTestPatternTypes = CollectionViewSource.GetDefaultView(_availableTestPatternTypes);
            AvailableTestPatternTypes.Filter = IsTestPatternTypeAvailableForCategory;

            AvailableRefreshRates = CollectionViewSource.GetDefaultView(_availableRefreshRates);
            AvailableRefreshRates.Filter = IsRefreshRateAvailable;

            AvailableSDIModes = CollectionViewSource.GetDefaultView(_availableSDIModes);

            AvailableHDR = CollectionViewSource.GetDefaultView(_availableHDR);

            AvailableMST = CollectionViewSource.GetDefaultView(_availableMST);
            AvailableMST.Filter = IsMSTMSTEnumAvailable;

            AvailableReducedBlankingLevels = CollectionViewSource.GetDefaultView(_availableReducedBlankingLevels);

            // Edits to these aggregate-owned edge models are written back to the selected output
            // by UpdateBlendEdge.
            LeftBlendEdge.PropertyChanged += LeftBlendEdge_PropertyChanged;
            RightBlendEdge.PropertyChanged += RightBlendEdge_PropertyChanged;
            TopBlendEdge.PropertyChanged += TopBlendEdge_PropertyChanged;
            BottomBlendEdge.PropertyChanged += BottomBlendEdge_PropertyChanged;

            eventAggregator.GetEvent<PropertiesExpansionModeChanged>().Subscribe(m => PropertiesExpansionModeChanged(m));
        }

        /// <summary>
        /// Called while the property grid auto-generates rows: a row is collapsed when the
        /// availability property matching its path is false for the current selection. Rows are
        /// never made visible again here, so their visibility reflects the state at generation
        /// time.
        /// </summary>
        private void GeneratingPropertyDefinition(AutoGeneratingPropertyDefinitionEventArgs? e)
        {
            var visible = true;
            switch (e!.PropertyDefinition.AutoGeneratedPath)
            {
                case nameof(Name):
                    visible = !IsMoreThanOneItemSelected;
                    break;
                case nameof(SDIMode):
                    visible = IsConnectorSDI;
                    break;
                case nameof(MST):
                    visible = IsMSTAvailable;
                    break;
                case nameof(BackgroundColor):
                    visible = IsBackgroundColorAvailable;
                    break;
                case nameof(Rotation):
                    visible = IsRotationAvailable;
                    break;
                case nameof(HStart):
                case nameof(VStart):
                    visible = IsLocationAvailable;
                    break;
                case nameof(Hue):
                case nameof(Saturation):
                case nameof(Brightness):
                case nameof(Contrast):
                    visible = IsLevelsAvailable;
                    break;
                case nameof(IOutputModel.LeftBlendAdjacentOutputId):
                case nameof(IOutputModel.RightBlendAdjacentOutputId):
                    visible = IsBlendingAvailable;
                    break;
                case nameof(ScaledSource):
                case nameof(ScaledDest):
                    visible = Mode == OutputMode.ScaledSource;
                    break;
                // Matched by a literal path because no member of that name is declared on this
                // aggregate.
                case "StereoFirstEye":
                    visible = Mode == OutputMode.Stereo;
                    break;
            }

            if (!visible) e.PropertyDefinition.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// When switching to SingleExpanded, the first expander that is open stays open and all
        /// others are collapsed; any other mode leaves the expanders as they are.
        /// </summary>
        private void PropertiesExpansionModeChanged(PropertiesExpansionMode mode)
        {
            _propertiesExpansionMode = mode;
            if (mode == PropertiesExpansionMode.SingleExpanded)
            {
                var expander = _expanders.FirstOrDefault(p=>p.IsExpanded);
                if(expander != null) CollapseOthers(expander.Header);
            }
        }

        #endregion // Constructors


        #region Methods

        /// <summary>
        /// Ignored unless only one expander may be open at a time.
        /// </summary>
        private void Expander_Expanded(object sender, RadRoutedEventArgs e)
        {
            if(_propertiesExpansionMode == PropertiesExpansionMode.SingleExpanded) CollapseOthers((sender as RadExpander)?.Header);
        }

        /// <summary>
        /// Headers are compared as objects by reference, so every expander whose Header is not the
        /// same instance as the given one is collapsed; a null argument collapses every expander
        /// that has a non-null header.
        /// </summary>
        private void CollapseOthers(object? expandedPanel)
        {
            foreach (var expander in _expanders.Where(expander => expander.Header != expandedPanel))
            {
                expander.IsExpanded = false;
            }
        }

        /// <summary>
        /// Runs the unload handler first so a repeated Loaded does not subscribe Expander_Expanded
        /// twice; when the argument is not a Panel, the tracked list stays empty. Only direct
        /// RadExpander children are tracked, not nested ones.
        /// </summary>
        private void OnLoadedCommand(object? obj)
        {
            OnUnloadedCommand(obj); // Removed previously subscribed event handlers

            if (obj is not Panel panel) return;
            _expanders = panel.Children.OfType<RadExpander>().ToList();
            foreach (var exp in _expanders) exp.Expanded += Expander_Expanded;
        }

        private void OnUnloadedCommand(object? obj)
        {
            foreach (var expander in _expanders) expander.Expanded -= Expander_Expanded;
            _expanders.Clear();
        }

        /// <summary>
        /// Builds one pattern from the current settings and sends it to each selected output in
        /// turn, awaiting each before the next; whether it is also saved to the still list follows
        /// the user setting.
        /// </summary>
        private async Task GenerateTestPattern()
        {
            if (_testPatternsService is null) return;
            var tp = GetTestPatternFromProperties();
            foreach (var output in this) await _testPatternsService.GenerateTestPatternForOutput(tp, output.Id, true, GlobalSettings.User.AlwaysSaveTestPatternToStillList);
        }

        private async Task ClearTestPattern()
        {
            if (_testPatternsService is null) return;
            foreach (var output in this) await _testPatternsService.ClearTestPatternOnOutput(output.Id);
        }

        /// <summary>
        /// Saving needs exactly one selected output and a file name from the service; a null or
        /// whitespace name ends the command without generating anything.
        /// </summary>
        private async Task SaveTestPattern()
        {
            if (_testPatternsService is null) return;
            if (IsMoreThanOneItemSelected) return;
            var fileName = await _testPatternsService.GetNewFileName();
            if (!string.IsNullOrWhiteSpace(fileName)) await _testPatternsService.GenerateTestPatternForOutput(GetTestPatternFromProperties(), SelectedOutputId, false, true, fileName);
        }

        /// <summary>
        /// Writes the pending format choice into every selected output. VESA generates timings from
        /// the pending width, height and rate, SMPTE and EDID apply the selected format, and
        /// Factory looks up the factory format matching the selected resolution and refresh rate.
        /// Outputs are written with _isUpdating set so their own changes are not forwarded; one
        /// OutputPropertyChanged named Properties follows and edit mode ends. A null resolution
        /// returns early and leaves edit mode on.
        /// </summary>
        private void ApplyOutputFormat()
        {
            if (CanApplyFormat)
            {
                if (SelectedOutputFormatType == OutputFormatTypeEnum.VESA)
                {
                    GenerateVESATiming();
                }
                else if (SelectedOutputFormatType == OutputFormatTypeEnum.SMPTE || SelectedOutputFormatType == OutputFormatTypeEnum.EDID)
                {
                    var videoFormat = SelectedResolution;
                    if (videoFormat is null) return;
                    _isUpdating = true;
                    // isFactory is false here, so the SDI colour-space default in
                    // SetFromVideoFormatIfNotNull is not applied to SMPTE and EDID formats.
                    foreach (var output in this) SetFromVideoFormatIfNotNull(videoFormat, output, false);
                    _isUpdating = false;
                }
                else
                {
                    var resolution = SelectedResolution;
                    if (resolution is null) return;
                    // When the selected outputs have different connectors, only formats supported
                    // on every connector type are matched.
                    var videoFormats = _factoryFormats.Where(x => x.SupportedOutputStandards.HasFlag(Connector ?? ConnectorType.All)
                        && x.Width == resolution.Width && x.Height == resolution.Height && x.IsInterlaced == resolution.IsInterlaced);
                    // The entry with the selected refresh rate wins; failing that, the first match
                    // in ascending order is taken, e.g. a resolution with no rate selected uses
                    // its first factory entry. If nothing matches, videoFormat stays null and each
                    // output only logs a warning.
                    var videoFormat = null as IVideoFormatModel;
                    videoFormat = SelectedRefreshRate.HasValue ? videoFormats.FirstOrDefault(x => x.RefreshRate == SelectedRefreshRate) : null;
                    videoFormat ??= videoFormats.FirstOrDefault();
                    _isUpdating = true;
                    foreach (var output in this) SetFromVideoFormatIfNotNull(videoFormat, output, true);
                    _isUpdating = false;
                }
                OnOutputChanged(this, "Properties");
                IsEditingOutputFormat = false;
            }
        }

        /// <summary>
        /// For one output, the hardware model's factory formats for that output's mode are kept, by
        /// Id, in the sorted order of _factoryFormats, and VESA editing follows what the model
        /// reports. For several outputs, only formats whose supported standards equal
        /// ConnectorType.All remain, and VESA is turned off.
        /// </summary>
        private void RefreshFactoryResolutions()
        {
            if (Count is 1)
            {
                var output = this.First();
                var (outputFormats, isVesaEnabled) = ModelInfoFactory.GetModelInfo(output.HardwareModel).GetOutputFactoryFormats(output.Mode);
                // A Prop output fed by a PC unscaled aux source is limited to formats whose active
                // size equals that source's resolution, e.g. a 1280×1024 source leaves only
                // 1280×1024 formats; if the source is not found, nothing is narrowed.
                if (output.Mode == OutputMode.Prop && output.UnscaledAuxSourceType == UnscaledAuxSourceType.PC)
                {
                    var unscaledSource = _unscaledAuxsources?.FirstOrDefault(s => s.SourceType == UnscaledAuxSourceType.PC && s.SourceId == output.UnscaledAuxSourceId);
                    if (unscaledSource is not null)
                    {
                        var (width, vActive) = (unscaledSource.SourceResolution.Width, unscaledSource.SourceResolution.Height);
                        outputFormats = outputFormats.Where(f => f.HActive == width && f.VActive == vActive);
                    }
                }
                _factoryResolutions = _factoryFormats.Where(x => outputFormats.Any(f => f.Id == x.Id)).ToList();
                IsVesaEnabled = isVesaEnabled;
            }
            else
            {
                _factoryResolutions = _factoryFormats.Where(x => x.SupportedOutputStandards == ConnectorType.All).ToList();
                IsVesaEnabled = false;
            }

            // Reset selection if format is not in list of factory resolutions
            if (SelectedOutputFormatType == OutputFormatTypeEnum.Factory && (_selectedFactoryResolution is null || !_factoryResolutions.Contains(_selectedFactoryResolution)))
            {
                // Goes through the setter, which re-filters refresh rates and, outside an update,
                // copies the preferred format's width and height into HActive and VActive;
                // PreferredVideoFormat may be null.
                SelectedResolution = PreferredVideoFormat;
            }
        }

        /// <summary>
        /// Replaces both SMPTE lists with new ones and fills them from the service in descending
        /// CompareVideoFormat order. Grouping keeps the first format of each width, height and
        /// interlace group, which in that order is the one with the greatest FrameRate value. The
        /// default selection is the preferred resolution, else the largest, with its rate; these
        /// fields are set directly, so HActive and VActive are not touched. A null result leaves
        /// both lists empty and the previous selection in place.
        /// </summary>
        private async Task RefreshSmpteFormats()
        {
            _smpteFormats = new();
            _smpteResolutions = new();

            var formats = await _outputsService!.GetSmpteFormats();
            if (formats is not null)
            {
                _smpteFormats.AddRange(formats.OrderByDescending(f => f, _videoFormatComparer));

                _smpteResolutions.AddRange(_smpteFormats
                    .GroupBy(f => new { f.Width, f.Height, f.IsInterlaced })
                    .Select(z => z.First()));

                _selectedSmpteResolution = _smpteResolutions.FirstOrDefault(f => f.IsPrefered) ?? _smpteResolutions.FirstOrDefault();
                _selectedSmpteRefreshRate = _selectedSmpteResolution?.RefreshRate;
            }

            OnPropertyChanged(nameof(SelectedResolution));
            OnPropertyChanged(nameof(AvailableResolutions));
            AvailableRefreshRates.Refresh();
            CheckRefreshRate();
            OnPropertyChanged(nameof(SelectedRefreshRate));
        }

        /// <summary>
        /// Same flow as RefreshSmpteFormats, but for the EDID of the single selected output. With
        /// several outputs selected or no common connector, it returns before clearing anything, so
        /// the existing EDID lists stay.
        /// </summary>
        private async Task RefreshEdidFormats()
        {
            if (IsMoreThanOneItemSelected || !Connector.HasValue) return;

            _edidFormats = new();
            _edidResolutions = new();

            var formats = await _outputsService!.GetEdidFormats(SelectedOutputId);
            if (formats is not null)
            {
                _edidFormats.AddRange(formats.OrderByDescending(f => f, _videoFormatComparer));

                _edidResolutions.AddRange(_edidFormats
                    .GroupBy(f => new { f.Width, f.Height, f.IsInterlaced })
                    .Select(z => z.First()));

                _selectedEdidResolution = _edidResolutions.FirstOrDefault(f => f.IsPrefered) ?? _edidResolutions.FirstOrDefault();
                _selectedEdidRefreshRate = _selectedEdidResolution?.RefreshRate;
            }

            OnPropertyChanged(nameof(SelectedResolution));
            OnPropertyChanged(nameof(AvailableResolutions));
            AvailableRefreshRates.Refresh();
            CheckRefreshRate();
            OnPropertyChanged(nameof(SelectedRefreshRate));
        }

        #endregion // Methods

        /// <summary>
        /// Set in the constructor from the factory formats; used as the fallback factory selection
        /// and as the format given to newly activated outputs.
        /// </summary>
        public IVideoFormatModel PreferredVideoFormat { get; set; }
        /// <summary>
        /// Copied from the service in RefreshProperties; while true, Connector accepts only HDMI or
        /// DisplayPort.
        /// </summary>
        public bool IsHDCPEnabled { get; private set; }
        public StereoMode StereoMode { get; set; }
        /// <summary>
        /// Returns whether the background color for all selected outputs is available or not.
        /// </summary>
        public bool IsBackgroundColorAvailable => this.All(o => o.HasBackgroundColor);
        public bool IsModeAvailabilityToolTipVisible => false;
        public string ModeAvailabilityToolTip => string.Empty;
        /// <summary>
        /// Determines if more than one item is currently selected from the PropertiesView.
        /// </summary>
        /// <remarks>
        /// When more than one item is select is considered a multi-select status, as such certain
        /// Properties are handled differently when multi-select is in effect.
        /// </remarks>
        public bool IsMoreThanOneItemSelected => CountOfItemsSelected > 1;
        /// <summary>
        /// The count of how many items are in the underlying collection.
        /// </summary>
        public int CountOfItemsSelected => this.Count();

        public bool IsConnectorHDMI => Connector.HasValue && Connector.Value == ConnectorType.HDMI;

        public bool IsConnectorSDI => Connector.HasValue && Connector.Value == ConnectorType.SDI;

        public bool IsConnectorDisplayPort => Connector.HasValue && Connector.Value == ConnectorType.DisplayPort;
        private bool _shouldReloadDataOnPropertyGrid;

        /// <summary>
        /// Cleared at the start of RefreshProperties and set again once its synchronous part
        /// finishes, so bindings see a false-to-true change after each refresh.
        /// </summary>
        public bool ShouldReloadDataOnPropertyGrid
        {
            get => _shouldReloadDataOnPropertyGrid;
            set => SetProperty(ref _shouldReloadDataOnPropertyGrid, value);
        }
        private bool _canChangesBePending;

        public bool CanChangesBePending
        {
            // Reported as false while the selected output is in source configuration mode,
            // whatever value was stored.
            get => _canChangesBePending && !IsInSourceConfigMode;
            set => SetProperty(ref _canChangesBePending, value);
        }

        /// <summary>
        /// Only a single selection is checked; with no outputs or several outputs it is false.
        /// </summary>
        public bool IsOutputNeedSaveChanged => this.Count is 1 && _outputsService.IsOutputNeedSaveChanged(this.First().Id);

        private bool _isEditingOutputFormat;

        public bool IsEditingOutputFormat
        {
            get => _isEditingOutputFormat;
            // Only entering edit mode reloads the lists; leaving it does nothing more.
            set { if (SetProperty(ref _isEditingOutputFormat, value) && value) OnSelectedOutputFormatTypeUpdated(); }
        }

        /// <summary>
        /// Uses SelectedOutputId, which is 0 when several outputs or none are selected.
        /// </summary>
        public bool IsInSourceConfigMode => _outputsService.IsConfiguringSource(SelectedOutputId);

        /// <summary>
        /// VESA with a known connector and refresh rate needs both a pending HActive and a pending
        /// VActive; every other case, including VESA without a connector or rate, needs a selected
        /// resolution. E.g. VESA on HDMI with a rate, HActive 1920 and VActive null gives false.
        /// </summary>
        public bool CanApplyFormat
        {
            get
            {
                if (Connector.HasValue && SelectedRefreshRate.HasValue && SelectedOutputFormatType == OutputFormatTypeEnum.VESA)
                    return HActive.HasValue && VActive.HasValue;
                return SelectedResolution is not null;
            }
        }

        #region Commands

        public ICommand LoadedCommand { get; set; }
        public ICommand UnloadedCommand { get; set; }
        public ICommand SaveCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand EditOutputFormatCommand { get; }
        public ICommand ApplyOutputFormatCommand { get; }
        public ICommand CancelOutputFormatCommand { get; }
        public ICommand RefreshEDIDFormatsCommand { get; }
        public ICommand ExitSourceConfigurationCommand { get; }
        public ICommand GeneratingPropertyDefinitionCommand { get; }
        #endregion // Commands


        #region Properties

        #region Output Properties

        /// <summary>
        /// The id of the output that is currently selected.
        /// </summary>
        public int SelectedOutputId => IsMoreThanOneItemSelected == false && this.FirstOrDefault() is { } firstOutput ? firstOutput.Id : 0;

        /// <summary>
        /// The id of the output frame that is currently selected.
        /// </summary>
        public int SelectedOutputFrameId => IsMoreThanOneItemSelected == false && this.FirstOrDefault() is { } firstOutput ? firstOutput.PortId.FrameId : 0;

        /// <summary>
        /// E.g. outputs 3 and 7 give "Output (ID: 3, 7)".
        /// </summary>
        public string Header => string.Format("Output (ID: {0})", string.Join(", ", this.Select(o => o.Id)));

        /// <summary>
        /// Reads through GetItemsValueIntersection with string.Empty as the fallback. Setting
        /// writes to every selected output only when the value differs from the current one and
        /// passes IsValidName; a failed check raises InvalidNameValue and leaves the names
        /// unchanged.
        /// </summary>
        public string Name
        {
            get => this.GetItemsValueIntersection(x => x.Name, string.Empty);
            set
            {
                if (!Name.Equals(value) && IsValidName(value))
                {
                    _isUpdating = true;
                    foreach (var output in this) output.Name = value;
                    _isUpdating = false;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Pending active width for format editing; when null, the getter falls back to the
        /// outputs' combined HActive. RefreshProperties reloads it from the outputs and
        /// SelectedResolution overwrites it; the setter never writes into outputs, only
        /// GenerateVESATiming does.
        /// </summary>
        private int? _hActive;

        public int? HActive
        {
            get => _hActive ?? this.GetItemsValueIntersection(x => x.HActive);
            set { if (SetProperty(ref _hActive, value)) OnPropertyChanged(nameof(CanApplyFormat)); }
        }

        private int? _vActive;

        public int? VActive
        {
            get => _vActive ?? this.GetItemsValueIntersection(x => x.VActive);
            set { if (SetProperty(ref _vActive, value)) OnPropertyChanged(nameof(CanApplyFormat)); }
        }

        /// <summary>
        /// The tightest range the whole selection accepts, the largest minimum and the smallest
        /// maximum, e.g. minimums 640 and 800 give 800. Min and Max over an empty selection throw
        /// InvalidOperationException.
        /// </summary>
        public int HActiveMin => this.Max(o => o.HActiveMin);

        public int HActiveMax => this.Min(o => o.HActiveMax);

        public int VActiveMin => this.Max(o => o.VActiveMin);

        public int VActiveMax => this.Min(o => o.VActiveMax);

        #endregion // Output Properties

        #region Format Properties

        /// <summary>
        /// Pending refresh rate per format type: Factory and VESA share _selectedRefreshRate, while
        /// SMPTE and EDID each keep their own, so switching type brings back that type's choice.
        /// </summary>
        private FrameRate? _selectedRefreshRate;
        private FrameRate? _selectedSmpteRefreshRate;
        private FrameRate? _selectedEdidRefreshRate;

        public FrameRate? SelectedRefreshRate
        {
            get
            {
                if (SelectedOutputFormatType == OutputFormatTypeEnum.SMPTE)
                    return _selectedSmpteRefreshRate;
                if (SelectedOutputFormatType == OutputFormatTypeEnum.EDID)
                    return _selectedEdidRefreshRate;

                // When no Factory/VESA rate is pending, the selected outputs' combined rate is
                // shown.
                return _selectedRefreshRate ?? this.GetItemsValueIntersection(x => x.RefreshRate);
            }
            set
            {
                bool changed = false;
                if (SelectedOutputFormatType == OutputFormatTypeEnum.SMPTE)
                    changed = SetProperty(ref _selectedSmpteRefreshRate, value);
                else if (SelectedOutputFormatType == OutputFormatTypeEnum.EDID)
                    changed = SetProperty(ref _selectedEdidRefreshRate, value);
                else changed = SetProperty(ref _selectedRefreshRate, value);

                if (changed) OnPropertyChanged(nameof(CanApplyFormat));
            }
        }
        public SDIMode? SDIMode
        {
            get => this.GetItemsValueIntersection(x => x.SDIMode);
            // Like the other pass-through properties, this writes through SetItemsValue, which is
            // handed OnPropertyChanged as its notifier and _isUpdating by reference.
            set => this.SetItemsValue(value, (newValue, item) => item.SDIMode = newValue, OnPropertyChanged, ref _isUpdating);
        }
        /// <summary>
        /// Public backing list for AvailableSDIModes, holding every SDIMode value; that view has no
        /// filter.
        /// </summary>
        public ObservableCollection<SDIMode> _availableSDIModes =
            new(Enum.GetValues(typeof(SDIMode)).Cast<SDIMode>().ToList());

        public ICollectionView AvailableSDIModes { get; private set; }
        public ColorSpace? ColorSpace
        {
            get => this.GetItemsValueIntersection(x => x.ColorSpace);
            set
            {
                this.SetItemsValue(value, (newValue, item) =>
                {
                    item.ColorSpace = newValue;
                    // Choosing RGB also forces 4:4:4 chroma on each output, which matches the
                    // AvailableChroma filter.
                    if (newValue == Data.ColorSpace.RGB)
                        item.Chroma = ChromaSampling.YCbCr444;
                },
                OnPropertyChanged, ref _isUpdating);
            }
        }
        public ObservableCollection<ColorSpace> _availableColorSpaces =
            new(Enum.GetValues(typeof(ColorSpace)).Cast<ColorSpace>().ToList());

        public ICollectionView AvailableColorSpaces { get; private set; }
        /// <summary>
        /// If the combined chroma is no longer in the filtered AvailableChroma view, the getter
        /// substitutes the first value the view still offers and writes it to every output through
        /// the setter; e.g. YCbCr420 under RGB becomes YCbCr444. A null combined value is returned
        /// unchanged.
        /// </summary>
        public ChromaSampling? Chroma
        {
            get
            {
                var chroma =
                    this.GetItemsValueIntersection(x => x.Chroma);
                if (chroma.HasValue && !AvailableChroma.Contains(chroma))
                {
                    chroma = AvailableChroma.OfType<ChromaSampling>().FirstOrDefault();
                    Chroma = chroma;
                }
                return chroma;
            }
            set
            {
                this.SetItemsValue(value, (newValue, item) => item.Chroma = newValue,
                    OnPropertyChanged, ref _isUpdating);
            }
        }

        public ObservableCollection<ChromaSampling> _availableChroma =
            new(Enum.GetValues(typeof(ChromaSampling)).Cast<ChromaSampling>().ToList());

        public ICollectionView AvailableChroma { get; private set; }

        /// <summary>
        /// Under RGB only YCbCr444 passes; any other colour space, or no common colour space, lets
        /// every chroma value through.
        /// </summary>
        private bool IsChromaAvailable(object? obj) => !(obj is ChromaSampling chroma && chroma != ChromaSampling.YCbCr444 && ColorSpace == Data.ColorSpace.RGB);

        public ColorRange? ColorRange
        {
            get => this.GetItemsValueIntersection(x => x.ColorRange);
            set => this.SetItemsValue(value, (newValue, item) => item.ColorRange = newValue,
                OnPropertyChanged, ref _isUpdating);
        }
        
        public ObservableCollection<Data.ColorRange> _availableColorRange =
            new(Enum.GetValues(typeof(Data.ColorRange)).Cast<Data.ColorRange>().ToList());

        public ICollectionView AvailableColorRange { get; private set; }

        public BitDepth? BitDepth
        {
            get => this.GetItemsValueIntersection(x => x.BitDepth);
            set => this.SetItemsValue(value, (newValue, item) => item.BitDepth = newValue, OnPropertyChanged,
                ref _isUpdating);
        }

        private IEnumerable<BitDepth> _availableBitDepths = Enumerable.Empty<BitDepth>();

        /// <summary>
        /// Starts from the bit depths the first output's hardware model supports at that output's
        /// width, height and rate, then intersects with each further output's list, so only depths
        /// every output supports remain, e.g. {8, 10} and {10, 12} leave {10}. With no outputs, the
        /// list is empty.
        /// </summary>
        private void UpdateAvailableBitDepths()
        {
            if (this.Count > 0)
            {
                var first = this[0];
                var intersection = ModelInfoFactory.GetModelInfo(first.HardwareModel).GetSupportedOutputBitDepths(first.HActive, first.VActive, first.RefreshRate).ToList();
                for (var i = 1; i < this.Count; i++)
                {
                    first = this[i];
                    intersection = intersection.Intersect(ModelInfoFactory.GetModelInfo(first.HardwareModel).GetSupportedOutputBitDepths(first.HActive, first.VActive, first.RefreshRate)).ToList();
                }

                AvailableBitDepths = intersection;
            }
            else
                AvailableBitDepths = Enumerable.Empty<BitDepth>();
        }

        public IEnumerable<BitDepth> AvailableBitDepths
        {
            get => _availableBitDepths;
            private set
            {
                // Notifies only when SequenceEqualOrNull reports a difference; a null value is
                // stored as an empty sequence.
                if (!_availableBitDepths.SequenceEqualOrNull(value))
                {
                    _availableBitDepths = value ?? Enumerable.Empty<BitDepth>();
                    OnPropertyChanged(nameof(AvailableBitDepths));
                }
            }
        }

        public bool IsHDRAvailable => this.All(o => o.Capabilities.HasFlag(OutputCapability.HDR));

        public Data.HDR? HDR
        {
            get => this.GetItemsValueIntersection(x => x.HDR);
            set => this.SetItemsValue(value, (newValue, item) => item.HDR = newValue, OnPropertyChanged, ref _isUpdating);
        }
        /// <summary>
        /// Only SDR and PQ are offered, not every Data.HDR value.
        /// </summary>
        public ObservableCollection<Data.HDR> _availableHDR =
            new(new Data.HDR[] { Data.HDR.SDR, Data.HDR.PQ });

        public ICollectionView AvailableHDR { get; private set; }

        /// <summary>
        /// Needs a DisplayPort connector common to the selection and MST support on every selected
        /// output.
        /// </summary>
        public bool IsMSTAvailable => IsConnectorDisplayPort && this.All(o => o.HasMST);

        public MST? MST
        {
            get => this.GetItemsValueIntersection(x => x.MST);
            set => this.SetItemsValue(value, (newValue, item) => item.MST = newValue, OnPropertyChanged, ref _isUpdating);
        }
        public ObservableCollection<FENVAVEL.Data.MST> _availableMST =
        new(Enum.GetValues(typeof(FENVAVEL.Data.MST)).Cast<FENVAVEL.Data.MST>().ToList());
        public ICollectionView AvailableMST { get; private set; }

        /// <summary>
        /// Off is always offered. Other values need the pending size in _hActive and _vActive and
        /// IsMSTEnabled, and must then pass IsValidFor with that size and the VI height; items that
        /// are not MST values are rejected.
        /// </summary>
        private bool IsMSTMSTEnumAvailable(object? obj)
        {
            if (obj is MST considMST)
            {
                if (considMST == Data.MST.Off) return true;
                if (_hActive is not null && _vActive is not null && IsMSTEnabled)
                    return considMST.IsValidFor(_hActive.Value, _vActive.Value, _viHeight);
            }
            return false;
        }

        /// <summary>
        /// Beyond availability, the selected id must satisfy IsNthOutput for 1 or 2, i.e. ids 0, 1,
        /// 4, 5, 8, 9 and so on, since (0+1)%4 is 1 and (1+1)%4 is 2. With several outputs
        /// selected, SelectedOutputId is 0, which matches the first case.
        /// </summary>
        public bool IsMSTEnabled
        {
            get
            {
                if (!IsMSTAvailable) return false;
                var id = SelectedOutputId;
                return IsNthOutput(1, id) || IsNthOutput(2, id);
            }
        }

        public bool IsMSTImageAvailable => IsMSTEnabled && MST != Data.MST.Off;
        /// <summary>
        /// Any common value other than Off maps to an image named after the enum value with .png
        /// appended; Off or no common value maps to the empty image.
        /// </summary>
        public string MSTImageUri => MST switch
        {
            not null when MST != Data.MST.Off => Images.ImageURIs.GetImageUri($"{MST}.png"),
            _ => Images.ImageURIs.Empty
        };

        /// <summary>
        /// Pending reduced-blanking choice for VESA; it defaults to BlankingLevelStandard1, which
        /// GenerateVESATiming treats as reduced blanking.
        /// </summary>
        private ReducedBlankingLevelEnum _selectedReducedBlankingLevel = ReducedBlankingLevelEnum.BlankingLevelStandard1;
        public ObservableCollection<ReducedBlankingLevelEnum> _availableReducedBlankingLevels =
            new(Enum.GetValues(typeof(ReducedBlankingLevelEnum)).Cast<ReducedBlankingLevelEnum>().ToList());
        public ICollectionView AvailableReducedBlankingLevels { get; private set; }

        #endregion // Format Properties

        #region Mode Properties

        /// <summary>
        /// Writes the new mode into every output with _isUpdating set. An output moving into an
        /// active mode with zero width and height first receives the preferred format. Leaving
        /// ScaledSource resets Width and Height to the active size; entering it captures the
        /// current rectangle as ScaledSource and the whole active area as ScaledDest, e.g.
        /// 1920×1080 at 0,0 on a 3840×2160 output gives source (0,0,1920,1080) and dest
        /// (0,0,3840,2160). Mode is notified even when nothing was written.
        /// </summary>
        public Data.OutputMode? Mode
        {
            get => this.GetItemsValueIntersection(x => x.Mode);
            set
            {
                if (value.HasValue && !_isUpdating)
                {
                    _isUpdating = true;
                    foreach (var output in this)
                    {
                        var oldMode = output.Mode;
                        var newMode = output.Mode = value.Value;
                        if (OutputIsBeingActivated(output, newMode))
                        {
                            SetFromVideoFormatIfNotNull(PreferredVideoFormat, output, true);
                            // Width and Height are set before the mode-change step below, so the
                            // ScaledSource rectangle built there uses the preferred size.
                            if (newMode == Data.OutputMode.ScaledSource)
                            {
                                output.Width = PreferredVideoFormat?.Width ?? _defaultWidth;
                                output.Height = PreferredVideoFormat?.Height ?? _defaultHeight;
                            }
                        }
                        if (oldMode != newMode)
                        {
                            if (oldMode == Data.OutputMode.ScaledSource)
                            {
                                output.Width = output.HActive;
                                output.Height = output.VActive;
                            }
                            else if (newMode == Data.OutputMode.ScaledSource ) 
                            { 
                                output.ScaledSource = new RectangleI(output.X, output.Y, output.Width, output.Height);
                                output.ScaledDest = new RectangleI(0, 0, output.HActive, output.VActive);
                            }
                        }
                    }
                    _isUpdating = false;
                }
                OnPropertyChanged(nameof(Mode));
            }
        }

        /// <summary>
        /// Used as the output size for ScaledSource when there is no preferred format to take it
        /// from.
        /// </summary>
        private int _defaultWidth = 1920;
        private int _defaultHeight = 1080;
        /// <summary>
        /// Set when one output or none is selected and cleared on the first refresh with several;
        /// read only in RefreshProperties.
        /// </summary>
        private bool _isNewSelection = true;

        private ObservableCollection<Data.OutputMode> _availableModes = new(
            Enum.GetValues(typeof(Data.OutputMode)).Cast<Data.OutputMode>().ToList()
        );

        public ICollectionView AvailableModes { get; private set; }

        /// <summary>
        /// Connector common to the selection, assigned only in RefreshProperties; the Connector
        /// setter writes outputs but not this field.
        /// </summary>
        private ConnectorType? _connector = null;
        /// <summary>
        /// Shared flag set around bulk writes and RefreshProperties: while it is true,
        /// OnOutputChanged drops notifications and setters such as Mode, Connector and
        /// SelectedResolution skip their cascades. Each writer sets it back to false when done.
        /// </summary>
        private bool _isUpdating = false;

        /// <summary>
        /// A null value is ignored with no notification. With HDCP on, only HDMI or DisplayPort is
        /// accepted; anything else just shows an alert. Otherwise each output whose connector
        /// differs is switched, and an output switched to SDI has RGB replaced by the SDI default
        /// for its height, 4:4:4 chroma turned into 4:2:0, an unknown range set to Full and bit
        /// depth set to 10 bits.
        /// </summary>
        public ConnectorType? Connector
        {
            get => _connector;
            set
            {
                if (value is { } val)
                {
                    if (IsHDCPEnabled && !(ConnectorType.HDMI | ConnectorType.DisplayPort).HasFlag(value))
                    {
                        RadWindow.Alert(string.Format("{0} output configuration is currently disabled due to HDCP being enabled.", value));
                    }
                    else if (!_isUpdating)
                    {
                        _isUpdating = true;
                        foreach (var output in this)
                        {
                            if (output.Connector == val) continue;
                            output.Connector = val;

                            if (val != ConnectorType.SDI)
                                continue;

                            // If we're selecting SDI connector, ensure output settings are valid for SDI
                            if (output.ColorSpace == Data.ColorSpace.RGB)
                                output.ColorSpace = val.GetDefaultColorSpace(output.Height);
                            if (output.Chroma == ChromaSampling.YCbCr444)
                                output.Chroma = ChromaSampling.YCbCr420;
                            if (output.ColorRange == Data.ColorRange.Unknown)
                                output.ColorRange = Data.ColorRange.Full;
                            output.BitDepth = Data.BitDepth.Bits10;
                        }
                        _isUpdating = false;
                    }

                    OnPropertyChanged(nameof(Connector));
                }
            }
        }

        /// <summary>
        /// True when the connector filter leaves more than one entry; the filter passes only the
        /// hardware connector of a single selected output.
        /// </summary>
        public bool IsConnectorEnabled => AvailableConnectors.Cast<object>().Count() > 1;

        private ObservableCollection<ConnectorType> _availableConnectors = new(new List<FENVAVEL.Data.ConnectorType>()
        {
            ConnectorType.HDMI,
            ConnectorType.DisplayPort,
            ConnectorType.SDI
        });
        public ICollectionView AvailableConnectors { get; private set; }

        public RotationMode? Rotation
        {
            get => this.GetItemsValueIntersection(x => x.Rotation);
            set => this.SetItemsValue(value, (newValue, item) => item.Rotation = newValue, OnPropertyChanged, ref _isUpdating);
        }
        private ObservableCollection<RotationMode> _availableRotationModes = new(
            Enum.GetValues(typeof(RotationMode)).Cast<RotationMode>().ToList()
        );
        public ICollectionView AvailableRotationModes { get; private set; }

        /// <summary>
        /// Returns whether the rotation for all selected outputs is available or not.
        /// </summary>
        public bool IsRotationAvailable => this.All(o => o.HasRotation);

        /// <summary>
        /// Empty unless all four values are common to the selection; e.g. 1920, 1080, a shared rate
        /// and interlaced give "1920x1080 @ " followed by the rate's description and "
        /// (Interlaced)".
        /// </summary>
        public string OutputResolution
        {
            get
            {
                var (width, vActive, refreshRate, isInterlaced) = (
                    this.GetItemsValueIntersection(x => x.HActive),
                    this.GetItemsValueIntersection(x => x.VActive),
                    this.GetItemsValueIntersection(x => x.RefreshRate),
                    this.GetItemsValueIntersection(x => x.Interlaced)
                );
                if (width.HasValue && vActive.HasValue && refreshRate.HasValue && isInterlaced is { })
                    return $"{width}x{vActive} @ {refreshRate.GetDescription()}{(isInterlaced.GetValueOrDefault() ? " (Interlaced)" : "")}";
                return string.Empty;
            }
        }

        private IVideoFormatModel? _selectedFactoryResolution;
        private IVideoFormatModel? _selectedSmpteResolution;
        private IVideoFormatModel? _selectedEdidResolution;

        /// <summary>
        /// Keeps one selection per format type, with Factory and VESA sharing a slot. A change
        /// re-filters refresh rates and, outside an update, copies the format's width and height
        /// into HActive and VActive and picks a default rate through CheckRefreshRate.
        /// </summary>
        public IVideoFormatModel SelectedResolution
        {
            get
            {
                if (SelectedOutputFormatType == OutputFormatTypeEnum.SMPTE)
                    return _selectedSmpteResolution;
                if (SelectedOutputFormatType == OutputFormatTypeEnum.EDID)
                    return _selectedEdidResolution;

                return _selectedFactoryResolution;
            }
            set
            {
                bool changed = false;
                if (SelectedOutputFormatType == OutputFormatTypeEnum.SMPTE)
                    changed = SetProperty(ref _selectedSmpteResolution, value);
                else if (SelectedOutputFormatType == OutputFormatTypeEnum.EDID)
                    changed = SetProperty(ref _selectedEdidResolution, value);
                else changed = SetProperty(ref _selectedFactoryResolution, value);

                if (changed)
                {
                    AvailableRefreshRates.Refresh();
                    if (!_isUpdating && value is not null)
                    {
                        _isUpdating = true;
                        HActive = value.Width;
                        VActive = value.Height;
                        CheckRefreshRate();
                        _isUpdating = false;
                    }

                    OnPropertyChanged(nameof(CanApplyFormat));
                }
            }
        }

        /// <summary>
        /// The SMPTE and EDID lists already hold one entry per resolution; the factory list is
        /// collapsed on every get and returned as a new list each time.
        /// </summary>
        public ICollection<IVideoFormatModel> AvailableResolutions
        {
            get
            {
                if (SelectedOutputFormatType == OutputFormatTypeEnum.SMPTE)
                    return _smpteResolutions;
                if (SelectedOutputFormatType == OutputFormatTypeEnum.EDID)
                    return _edidResolutions;

                return DistinctByResolution(_factoryResolutions).ToList();
            }
        }

        /// <summary>
        /// Keeps the first format of each width, height and interlace group in source order; for
        /// the ascending factory list, that is the entry with the lowest FrameRate value.
        /// </summary>
        private IEnumerable<IVideoFormatModel> DistinctByResolution(IEnumerable<IVideoFormatModel> videoFormats) => videoFormats
            .GroupBy(y => new { y.Width, y.Height, y.IsInterlaced })
            .Select(z => z.First());

        public ICollectionView AvailableRefreshRates { get; private set; }

        /// <summary>
        /// Every FrameRate except Unknown; IsRefreshRateAvailable narrows the view.
        /// </summary>
        private ObservableCollection<FrameRate> _availableRefreshRates = new(
            Enum.GetValues(typeof(FrameRate)).Cast<FrameRate>().Where(r => r != FrameRate.Unknown).ToList()
        );

        /// <summary>
        /// VESA offers every rate. Otherwise a rate passes when the format list for the current
        /// type has an entry with that rate and the selected resolution's width, height and
        /// interlace; with no resolution or no common connector, nothing passes. Factory uses
        /// _factoryResolutions, or the connector's factory formats while that list is empty.
        /// </summary>
        private bool IsRefreshRateAvailable(object? obj)
        {
            if (SelectedOutputFormatType == OutputFormatTypeEnum.VESA) return true;
            if (obj is FrameRate refreshRate && SelectedResolution is { } resolution && Connector.HasValue)
            {
                var videoFormats = SelectedOutputFormatType == OutputFormatTypeEnum.SMPTE
                        ? _smpteFormats
                        : SelectedOutputFormatType == OutputFormatTypeEnum.EDID
                            ? _edidFormats
                            : _factoryResolutions.Count > 0
                                ? _factoryResolutions
                                : _factoryFormats.Where(x => x.SupportedOutputStandards.HasFlag(Connector!.Value));
                return videoFormats.Any(x => x.RefreshRate == refreshRate
                        && x.Width == resolution.Width && x.Height == resolution.Height
                        && x.IsInterlaced == resolution.IsInterlaced);
            }
            return false;
        }

        #region Available Format Type

        private OutputFormatTypeEnum _selectedOutputFormatType;

        public OutputFormatTypeEnum SelectedOutputFormatType
        {
            get => _selectedOutputFormatType;
            set { if (SetProperty(ref _selectedOutputFormatType, value)) OnSelectedOutputFormatTypeUpdated(); }
        }

        private bool _isVesaEnabled;

        public bool IsVesaEnabled
        {
            get => _isVesaEnabled;
            set => SetProperty(ref _isVesaEnabled, value);
        }

        private bool _isEdidEnabled;

        public bool IsEdidEnabled
        {
            get => _isEdidEnabled;
            set => SetProperty(ref _isEdidEnabled, value);
        }

        /// <summary>
        /// Factory lists are recomputed on every call, while SMPTE and EDID lists are fetched only
        /// while empty. VESA has no resolution list, so only the rate and apply state are
        /// re-notified for it. Being async void, it lets callers continue before a fetch completes,
        /// and the notifications below run after the fetch.
        /// </summary>
        private async void OnSelectedOutputFormatTypeUpdated()
        {
            if (_selectedOutputFormatType == OutputFormatTypeEnum.Factory)
            {
                RefreshFactoryResolutions();
            }
            else if (_selectedOutputFormatType == OutputFormatTypeEnum.SMPTE && _smpteFormats.Count == 0)
            {
                await RefreshSmpteFormats();
            }
            else if (_selectedOutputFormatType == OutputFormatTypeEnum.EDID && _edidFormats.Count == 0)
            {
                await RefreshEdidFormats();
            }

            if (_selectedOutputFormatType != OutputFormatTypeEnum.VESA)
            {
                OnPropertyChanged(nameof(SelectedResolution));
                OnPropertyChanged(nameof(AvailableResolutions));
            }
            AvailableRefreshRates.Refresh();
            OnPropertyChanged(nameof(SelectedRefreshRate));
            OnPropertyChanged(nameof(CanApplyFormat));
        }

        #endregion // Available Format Type

        /// <summary>
        /// Read only by GenerateVESATiming; changing it is not reported as an output change.
        /// </summary>
        public ReducedBlankingLevelEnum SelectedReducedBlankingLevel
        {
            get => _selectedReducedBlankingLevel;
            set => SetProperty(ref _selectedReducedBlankingLevel, value);
        }

        private bool _isVESAInterlaced;

        public bool IsVESAInterlaced
        {
            get => _isVESAInterlaced;
            set => SetProperty(ref _isVESAInterlaced, value);
        }

        #endregion // Mode Properties

        #region Position Properties

        /// <summary>
        /// Maps to the outputs' X coordinate, with 0 as the fallback passed to
        /// GetItemsValueIntersection; shown only when IsLocationAvailable holds.
        /// </summary>
        public int? HStart
        {
            get => this.GetItemsValueIntersection(x => x.X, 0);
            set => this.SetItemsValue(value, (newValue, item) => item.X = newValue, OnPropertyChanged, ref _isUpdating);
        }

        public int? VStart
        {
            get => this.GetItemsValueIntersection(x => x.Y, 0);
            set => this.SetItemsValue(value, (newValue, item) => item.Y = newValue, OnPropertyChanged, ref _isUpdating);
        }

        /// <summary>
        /// Position is editable only for a single selection whose mode is known and is not one of
        /// the listed modes.
        /// </summary>
        public bool IsLocationAvailable => this.Mode is not (null or Data.OutputMode.EdgeBlend or Data.OutputMode.ScaledSource or Data.OutputMode.Rotate or Data.OutputMode.Blank or Data.OutputMode.Cloning)
            && IsMoreThanOneItemSelected == false;

        #endregion // Position Properties

        #region Freeze/Frame Lock Properties

        public bool? FrameLock
        {
            get => this.GetItemsValueIntersection(x => x.FrameLock);
            set => this.SetItemsValue(value, (newValue, item) => item.FrameLock = newValue, OnPropertyChanged, ref _isUpdating);
        }

        /// <summary>
        /// Gets if the selected outputs are frame locked.
        /// </summary>
        public bool? IsFrameLocked
        {
            // Null for an empty selection, when the service reports none of the selected ids, or
            // when the selected outputs disagree; otherwise their shared value.
            get
            {
                if (this.Any() == false) return null;
                var statuses = _outputsService.GetOutputStatuses();
                var selectedOutputIds = this.Select(x => x.Id).ToList();
                var validStatuses = statuses.Where(status => selectedOutputIds.Contains(status.Id)).ToList();
                if (validStatuses.Any() == false) return null;
                var firstStatus = validStatuses.First().IsFrameLocked;
                return validStatuses.All(status => status.IsFrameLocked == firstStatus) ? firstStatus : null;
            }
        }

        #endregion // Freeze/Frame Lock Properties

        #region SourceDestination Properties

        public RectangleI? ScaledSource
        {
            get => this.GetItemsValueIntersection(x => x.ScaledSource);
            set => this.SetItemsValue(value, (newValue, item) => item.ScaledSource = newValue, OnPropertyChanged, ref _isUpdating);
        }

        public RectangleI? ScaledDest
        {
            get => this.GetItemsValueIntersection(x => x.ScaledDest);
            set => this.SetItemsValue(value, (newValue, item) => item.ScaledDest = newValue, OnPropertyChanged, ref _isUpdating);
        }

        public Drawing.Color? BackgroundColor
        {
            get => this.GetItemsValueIntersection(x => x.BackgroundColor);
            set => this.SetItemsValue(value, (newValue, item) => item.BackgroundColor = newValue, OnPropertyChanged, ref _isUpdating);
        }

        #endregion // SourceDestination Properties

        #region Color Properties

        /// <summary>
        /// Also false in source configuration mode, which hides the colour level rows.
        /// </summary>
        public bool IsLevelsAvailable => this.All(o => o.HasColorLevels) && !IsInSourceConfigMode;

        public double? Hue
        {
            get => this.GetItemsValueIntersection(x => (double)x.Hue);
            set => this.SetItemsValue(value, (newValue, item) => item.Hue = (float)newValue, OnPropertyChanged, ref _isUpdating);
        }

        public FENVAVELSliderViewModel HueSliderViewModel { get; private set; }

        public double? Saturation
        {
            get => this.GetItemsValueIntersection(x => (double)x.Saturation);
            set => this.SetItemsValue(value, (newValue, item) => item.Saturation = (float)newValue, OnPropertyChanged, ref _isUpdating);
        }

        public FENVAVELSliderViewModel SaturationSliderViewModel { get; private set; }

        public double? Brightness
        {
            get => this.GetItemsValueIntersection(x => (double)x.Brightness);
            set => this.SetItemsValue(value, (newValue, item) => item.Brightness = (float)newValue, OnPropertyChanged, ref _isUpdating);
        }

        public FENVAVELSliderViewModel BrightnessSliderViewModel { get; private set; }

        public double? Contrast
        {
            get => this.GetItemsValueIntersection(x => (double)x.Contrast);
            set => this.SetItemsValue(value, (newValue, item) => item.Contrast = (float)newValue, OnPropertyChanged, ref _isUpdating);
        }

        public FENVAVELSliderViewModel ContrastSliderViewModel { get; private set; }

        public double? Gamma
        {
            get => this.GetItemsValueIntersection(x => (double)x.Gamma);
            set => this.SetItemsValue(value, (newValue, item) => item.Gamma = (float)newValue, OnPropertyChanged, ref _isUpdating);
        }

        public FENVAVELSliderViewModel GammaSliderViewModel { get; private set; }

        public bool? CustomTimingEnabled
        {
            get => this.GetItemsValueIntersection(x => x.UseAlternateOutputSync);
            set => this.SetItemsValue(value, (newValue, item) => item.UseAlternateOutputSync = newValue, OnPropertyChanged, ref _isUpdating);
        }

        public int? VerticalOffset
        {
            get => this.GetItemsValueIntersection(x => x.TimingVerticalOffset);
            set => this.SetItemsValue(value, (newValue, item) => item.TimingVerticalOffset = newValue, OnPropertyChanged, ref _isUpdating);
        }

        public FENVAVELSliderViewModel VerticalOffsetSliderViewModel { get; private set; }

        public int? HorizontalOffset
        {
            get => this.GetItemsValueIntersection(x => x.TimingHorizontalOffset);
            set => this.SetItemsValue(value, (newValue, item) => item.TimingHorizontalOffset = newValue, OnPropertyChanged, ref _isUpdating);
        }

        public FENVAVELSliderViewModel HorizontalOffsetSliderViewModel { get; private set; }

        public IUnscaledAuxSourceModel? UnscaledAuxSource
        {
            get
            {
                // Type and id are combined as a pair, so a source is resolved only when the pair
                // is common to the selection.
                var pairing = this.GetItemsValueIntersection(x => x.UnscaledAuxSourceType, x => x.UnscaledAuxSourceId);
                return pairing is { } tuplePairing
                    ? AvailableUnscaledAuxSources.FirstOrDefault(s => s.SourceType == tuplePairing.Item1 && s.SourceId == tuplePairing.Item2)
                    : null;
            }

            // A null value is ignored; a source is stored on each output as its type and id.
            set
            {
                if (value is not null)
                {
                    _isUpdating = true;
                    foreach (var output in this)
                    {
                        output.UnscaledAuxSourceType = value.SourceType;
                        output.UnscaledAuxSourceId = value.SourceId;
                    }
                    _isUpdating = false;
                    OnPropertyChanged(nameof(UnscaledAuxSource));
                }
            }
        }

        public IEnumerable<IUnscaledAuxSourceModel> AvailableUnscaledAuxSources => _unscaledAuxsources ?? Enumerable.Empty<IUnscaledAuxSourceModel>();

        public ISourceModel? AuxSource
        {
            get
            {
                // Outputs refer to the aux source by name, so the first available source with that
                // name is returned.
                var sourceName = this.GetItemsValueIntersection(x => x.AuxSource, null);
                return sourceName is not null ? AvailableSources.FirstOrDefault(s => s.Name == sourceName) : null;
            }

            set
            {
                if (value is not null)
                {
                    _isUpdating = true;
                    foreach (var output in this) output.AuxSource = value.Name;
                    _isUpdating = false;
                    OnPropertyChanged(nameof(AuxSource));
                }
            }
        }
        public IEnumerable<ISourceModel> AvailableSources => _sources ?? Enumerable.Empty<ISourceModel>();

        #endregion // Color Properties

        #region Blend Properties

        /// <summary>
        /// Determines if the Blend category should be visible within the property pane.
        /// </summary>
        public bool IsBlendingAvailable => this.All(o => o.HasBlend) && !IsInSourceConfigMode;

        private int _selectedBlendEdgeIndex;

        /// <summary>
        /// The currently selected blend edge within the Blend Data category.
        /// </summary>
        public int SelectedBlendEdgeIndex
        {
            get => _selectedBlendEdgeIndex;
            // The flag is raised only around the store and is read by Output_PropertyChanged for
            // BlendData changes; no notification is raised for the index itself.
            set
            {
                _selectedBlendEdgeChanging = true;
                _selectedBlendEdgeIndex = value;
                _selectedBlendEdgeChanging = false;
            }
        }

        /// <summary>
        /// The <see cref="IBlendModel"/> of the currently selected output.
        /// </summary>
        public IBlendModel? BlendModel => Count is 1 ? this.First().BlendData : null;

        /// <summary>
        /// The <see cref="IBlendEdgeModel"/> of the currently selected output and currently selected <see cref="SelectedBlendEdgeIndex"/>.
        /// </summary>
        public IBlendEdgeModel? CurrentBlendEdge => Count is 1 ? this.First().BlendData.Edges.ElementAt(SelectedBlendEdgeIndex) : null;

        /// <summary>
        /// Aggregate-owned edge models bound by the pane; RefreshProperties copies the single
        /// output's edges into them, or blank edges when several are selected, and their
        /// PropertyChanged handlers write edits back through UpdateBlendEdge.
        /// </summary>
        public IBlendEdgeModel LeftBlendEdge { get; } = new BlendEdgeModel
        {
            EdgeLocation = BlendEdgeLocation.Left
        };

        public IBlendEdgeModel RightBlendEdge { get; } = new BlendEdgeModel
        {
            EdgeLocation = BlendEdgeLocation.Right
        };

        public IBlendEdgeModel TopBlendEdge { get; } = new BlendEdgeModel
        {
            EdgeLocation = BlendEdgeLocation.Top
        };

        public IBlendEdgeModel BottomBlendEdge { get; } = new BlendEdgeModel
        {
            EdgeLocation = BlendEdgeLocation.Bottom
        };

        /// <summary>
        /// Limits for the blend editors, recomputed in RefreshProperties when blending is
        /// available; see GetMaximumBlendSize.
        /// </summary>
        private double _maximumBlendSize = 1.0;

        public double MaximumBlendSize
        {
            get => _maximumBlendSize;
            set => SetProperty(ref _maximumBlendSize, value);
        }

        private double _maximumBlackLevelRampStart = 0;

        public double MaximumBlackLevelRampStart
        {
            get => _maximumBlackLevelRampStart;
            set => SetProperty(ref _maximumBlackLevelRampStart, value);
        }

        private double _maximumBlackLevelRampWidth = 1;

        public double MaximumBlackLevelRampWidth
        {
            get => _maximumBlackLevelRampWidth;
            set => SetProperty(ref _maximumBlackLevelRampWidth, value);
        }

        /// <summary>
        /// When true, edits to a left or right edge are mirrored onto the neighbouring output's
        /// facing edge.
        /// </summary>
        private bool _shouldAdjustAdjacentOutput = true;

        public bool ShouldAdjustAdjacentOutput
        {
            get => _shouldAdjustAdjacentOutput;
            set => SetProperty(ref _shouldAdjustAdjacentOutput, value);
        }
        #endregion // Blend Properties

        #region TestPattern Properties
        /// <summary>
        /// Determines if hardware test pattern generation is supported on _all_ selected outputs.
        /// </summary>
        public bool SupportsBitmapTPG => this.All(o => ModelInfoFactory.GetModelInfo(o.HardwareModel).GetOutputCapabilities(o.PortId.Port).HasFlag(OutputCapability.Bitmap));

        private ObservableCollection<TestPatternCategory> _availableTestPatternCategories = new(
            (Enum.GetValues(typeof(TestPatternCategory)).Cast<TestPatternCategory>().ToList()));

        public ICollectionView AvailableTestPatternCategories { get; private set; }

        private TestPatternCategory _selectedTestPatternCategory;

        /// <summary>
        /// A new category re-filters the type list and selects its first type; choosing Tools also
        /// turns the grid overlay on.
        /// </summary>
        public TestPatternCategory SelectedTestPatternCategory
        {
            get => _selectedTestPatternCategory;
            set
            {
                if (SetProperty(ref _selectedTestPatternCategory, value))
                {
                    AvailableTestPatternTypes.Refresh();
                    if (!AvailableTestPatternTypes.IsEmpty)
                        SelectedTestPatternType = (TestPatternType)AvailableTestPatternTypes.Cast<object>().First();
                    if (_selectedTestPatternCategory == TestPatternCategory.Tools)
                        IsTestPatternGridEnabled = true;
                }
            }
        }
        /// <summary>
        /// Sorted so that types of the same category sit together; see CompareTestPatternType.
        /// </summary>
        private ObservableCollection<TestPatternType> _availableTestPatternTypes = new(
            Enum.GetValues(typeof(TestPatternType))
                .Cast<TestPatternType>()
                .OrderBy(t => t, Comparer<TestPatternType>.Create(CompareTestPatternType))
                .ToList()
        );

        public ICollectionView AvailableTestPatternTypes { get; private set; }

        private TestPatternType _selectedTestPatternType;

        public TestPatternType SelectedTestPatternType
        {
            get => _selectedTestPatternType;
            set
            {
                // Whether the colour pickers are offered depends on the type, so both are
                // re-notified.
                if (SetTestPatternProperty(ref _selectedTestPatternType, value))
                {
                    OnPropertyChanged(nameof(IsTestPatternBackgroundColorAvailable));
                    OnPropertyChanged(nameof(IsTestPatternForegroundColorAvailable));
                }
            }
        }

        private bool _isTestPatternAnimationEnabled;

        public bool IsTestPatternAnimationEnabled
        {
            get => _isTestPatternAnimationEnabled;
            set => SetTestPatternProperty(ref _isTestPatternAnimationEnabled, value);
        }

        private bool _isTestPatternOutlineEnabled;

        public bool IsTestPatternOutlineEnabled
        {
            get => _isTestPatternOutlineEnabled;
            set => SetTestPatternProperty(ref _isTestPatternOutlineEnabled, value);
        }

        private bool _isTestPatternGridEnabled;

        public bool IsTestPatternGridEnabled
        {
            get => _isTestPatternGridEnabled;
            set => SetTestPatternProperty(ref _isTestPatternGridEnabled, value);
        }

        private bool _isTestPatternCenterOEnabled;

        public bool IsTestPatternCenterOEnabled
        {
            get => _isTestPatternCenterOEnabled;
            set => SetTestPatternProperty(ref _isTestPatternCenterOEnabled, value);
        }

        private bool _isTestPatternCenterXEnabled;

        public bool IsTestPatternCenterXEnabled
        {
            get => _isTestPatternCenterXEnabled;
            set => SetTestPatternProperty(ref _isTestPatternCenterXEnabled, value);
        }

        public bool IsTestPatternAvailable => false;

        /// <summary>
        /// Without bitmap generation, a background colour is still offered for KCheckerFieldB0W.
        /// </summary>
        public bool IsTestPatternBackgroundColorAvailable => SupportsBitmapTPG || SelectedTestPatternType == TestPatternType.KCheckerFieldB0W;

        private Drawing.Color _testPatternBackgroundColor = new(30, 30, 30);

        public Drawing.Color TestPatternBackgroundColor
        {
            get => _testPatternBackgroundColor;
            set => SetTestPatternProperty(ref _testPatternBackgroundColor, value);
        }

        public bool IsTestPatternForegroundColorAvailable => SupportsBitmapTPG;

        private Drawing.Color _testPatternForegroundColor = new(224, 224, 224);

        public Drawing.Color TestPatternForegroundColor
        {
            get => _testPatternForegroundColor;
            set => SetTestPatternProperty(ref _testPatternForegroundColor, value);
        }

        /// <summary>
        /// Starts as the image bytes of a 1×1 bitmap until the first thumbnail is fetched.
        /// </summary>
        private byte[] _testPatternImage = (byte[])new ImageConverter().ConvertTo(new Bitmap(1, 1), typeof(byte[]))!;

        public byte[] TestPatternImage
        {
            get => _testPatternImage;
            set => SetProperty(ref _testPatternImage, value);
        }

        public ICommand ApplyTestPatternCommand { get; }
        public ICommand ClearTestPatternCommand { get; }
        public ICommand SaveTestPatternToStillListOnlyCommand { get; }
        #endregion // TestPattern Properties
        #endregion // Properties

        #region Methods

        /// <summary>
        /// Rebuilds the selection synchronously on the captured dispatcher. When the id set differs
        /// from the current selection, edit mode ends and EDID data is dropped, since it belongs to
        /// one output. Items are re-added in the given id order from the cache, and ids not in the
        /// cache are skipped. An empty id list skips the rebuild entirely.
        /// </summary>
        public override void Update(IEnumerable<int> outputIds, bool isNavigating = false)
        {
            base.Update(outputIds, isNavigating);

            if (outputIds.Any())
            {
                _dispatcher.Invoke(() =>
                {
                    if (!outputIds.ContentEqual(this.Select(o => o.Id)))
                    {
                        IsEditingOutputFormat = false;
                        _edidFormats.Clear();
                        _edidResolutions.Clear();
                        _selectedEdidResolution = null;
                    }

                    ClearItems();
                    foreach (var id in outputIds)
                    {
                        if (_outputs.Any(x => x.Id.Equals(id))) Add(_outputs.FirstOrDefault(x => x.Id.Equals(id)));
                    }

                    RefreshProperties();
                });
            }
            // Raised even when no ids are given.
            OnPropertyChanged(nameof(IsOutputNeedSaveChanged));
        }

        /// <summary>
        /// Brings the cache in line with the given list in three passes matched by
        /// _identityComparer. Outputs no longer present leave both the selection and the cache and
        /// lose the handler. Outputs present in both have the values of a clone copied into the
        /// existing object, keeping the references held by the selection. New ones are stored as
        /// the object Clone returns, with the handler attached. A null list counts as empty and
        /// removes everything.
        /// </summary>
        public void UpdateOutputs(IEnumerable<IOutputModel> newOutputs)
        {
            // A list argument is used as it is; any other sequence is materialized once so the
            // passes below enumerate the same items.
            var stagedOutputs = newOutputs as IList<IOutputModel> ?? (newOutputs?.ToList()) ?? new List<IOutputModel>();
            foreach (var removed in this._outputs.ToList().Cast<IOutputModel>().Except<IOutputModel>(stagedOutputs, _identityComparer).ToList())
            {
                if(this.Contains(removed)) this.Remove(removed);
                removed.PropertyChanged -= Output_PropertyChanged;
                this._outputs.Remove(removed);
            }

            // Iterating the staged side keeps the incoming values; the local match is then found
            // by Id.
            foreach (var staged in stagedOutputs.Intersect(this._outputs.ToList(), _identityComparer).Cast<IOutputModel>().ToList())
            {
                var output = staged.Clone();
                var local = this._outputs.ToList().FirstOrDefault(x => x.Id.Equals(output.Id));
                if (local is null)
                {
                    continue;
                }
                local.CopyFrom(output);
            }

            foreach (var added in stagedOutputs.Except(this._outputs.ToList(), _identityComparer).Cast<IOutputModel>().ToList())
            {
                var output = added.Clone();
                output.PropertyChanged += Output_PropertyChanged;
                this._outputs.Add(output);
            }
            RefreshProperties();
            OnPropertyChanged(nameof(IsOutputNeedSaveChanged));
        }

        public void UpdateAvailableInputs(IEnumerable<ISourceModel> sources)
        {
            _sources = sources.ToList();
            OnPropertyChanged(nameof(AvailableSources));
        }

        /// <summary>
        /// Re-derives all state for the current selection with _isUpdating set, so notifications
        /// raised here through OnPropertyChanged are not reported as output changes. Order matters:
        /// _connector is read first because the filters, DetermineFactoryFormat and IsEdidEnabled
        /// depend on it, and the factory selection is matched before RefreshFactoryResolutions
        /// replaces the list. Being async void, it may return to the caller before the thumbnail
        /// arrives.
        /// </summary>
        private async void RefreshProperties()
        {
            ShouldReloadDataOnPropertyGrid = false;
            _isUpdating = true;

            // Reads the VI size for SelectedOutputFrameId, which is 0 when several outputs are
            // selected.
            _viHeight = _outputsService.GetHardwareVISize(SelectedOutputFrameId).Height;
            IsHDCPEnabled = _outputsService.IsHDCPEnabled;
            _connector = this.GetItemsValueIntersection(x => x.Connector);
            AvailableModes.Refresh();
            AvailableConnectors.Refresh();

            OnPropertyChanged(nameof(IsConnectorEnabled));
            OnPropertyChanged(nameof(IsTestPatternAvailable));
            OnPropertyChanged(nameof(IsInSourceConfigMode));
            OnPropertyChanged(nameof(CanChangesBePending));

            // Resolution
            HActive = this.GetItemsValueIntersection(x => x.HActive);
            // Together with HActive above, this discards any unapplied VESA size and loads the
            // outputs' combined size instead.
            VActive = this.GetItemsValueIntersection(x => x.VActive);
            IsVESAInterlaced = this.GetItemsValueIntersection(x => x.Interlaced).GetValueOrDefault();
            OnPropertyChanged(nameof(HActiveMin));
            OnPropertyChanged(nameof(HActiveMax));
            OnPropertyChanged(nameof(VActiveMin));
            OnPropertyChanged(nameof(VActiveMax));
            // _factoryResolutions is still the list from the previous refresh at this point; the
            // matched format is combined across outputs with null as the fallback.
            _selectedFactoryResolution = this.GetItemsValueIntersection(x => DetermineFactoryFormat(x.HActive, x.VActive, x.Interlaced), null);
            _selectedRefreshRate = this.GetItemsValueIntersection(x => x.RefreshRate);
            // May replace the Factory selection with PreferredVideoFormat if it is missing from
            // the new list; with _isUpdating set, HActive and VActive keep the values just loaded.
            RefreshFactoryResolutions();
            OnPropertyChanged(nameof(SelectedResolution));
            OnPropertyChanged(nameof(AvailableResolutions));
            AvailableRefreshRates.Refresh();
            OnPropertyChanged(nameof(SelectedRefreshRate));

            OnPropertyChanged(nameof(Header));
            OnPropertyChanged(nameof(OutputResolution));
            OnPropertyChanged(nameof(SelectedOutputId));
            OnPropertyChanged(nameof(Name));

            OnPropertyChanged(nameof(ColorSpace));
            AvailableChroma.Refresh();
            OnPropertyChanged(nameof(Chroma));
            OnPropertyChanged(nameof(ColorRange));
            UpdateAvailableBitDepths();
            OnPropertyChanged(nameof(BitDepth));

            OnPropertyChanged(nameof(IsRotationAvailable));
            OnPropertyChanged(nameof(Rotation));

            OnPropertyChanged(nameof(IsLocationAvailable));
            OnPropertyChanged(nameof(HStart));
            OnPropertyChanged(nameof(VStart));

            OnPropertyChanged(nameof(Connector));

            OnPropertyChanged(nameof(IsLevelsAvailable));
            OnPropertyChanged(nameof(Hue));
            OnPropertyChanged(nameof(Saturation));
            OnPropertyChanged(nameof(Brightness));
            OnPropertyChanged(nameof(Contrast));
            OnPropertyChanged(nameof(Gamma));
            OnPropertyChanged(nameof(CountOfItemsSelected));
            OnPropertyChanged(nameof(IsMoreThanOneItemSelected));
            OnPropertyChanged(nameof(Mode));
            OnPropertyChanged(nameof(AvailableSources));
            OnPropertyChanged(nameof(AuxSource));
            OnPropertyChanged(nameof(AvailableUnscaledAuxSources));
            OnPropertyChanged(nameof(UnscaledAuxSource));
            OnPropertyChanged(nameof(ScaledSource));
            OnPropertyChanged(nameof(ScaledDest));
            // Edges are copied while _isUpdating is set, so UpdateBlendEdge ignores the change
            // events this causes. With several outputs, each edge gets a fresh model with only its
            // location set.
            if (IsBlendingAvailable)
            {
                LeftBlendEdge.CopyFrom(this.Count is 1 ? GetLeftBlendEdge(this.First()) : new BlendEdgeModel { EdgeLocation = BlendEdgeLocation.Left });
                RightBlendEdge.CopyFrom(this.Count is 1 ? GetRightBlendEdge(this.First()) : new BlendEdgeModel { EdgeLocation = BlendEdgeLocation.Right });
                TopBlendEdge.CopyFrom(this.Count is 1 ? GetTopBlendEdge(this.First()) : new BlendEdgeModel { EdgeLocation = BlendEdgeLocation.Top });
                BottomBlendEdge.CopyFrom(this.Count is 1 ? GetBottomBlendEdge(this.First()) : new BlendEdgeModel { EdgeLocation = BlendEdgeLocation.Bottom });
                // E.g. a left edge with HActive 1920 allows blends up to 1920 and, with a ramp
                // start of 100, a ramp width up to 1820; unknown sizes fall back to 1.0 for the
                // blend, 0 for the ramp start and 1.0 for the ramp width.
                MaximumBlendSize = Math.Max(GetMaximumBlendSize(CurrentBlendEdge?.EdgeLocation ?? BlendEdgeLocation.Left), 1.0);
                MaximumBlackLevelRampStart = !HActive.HasValue ? 0.0 : HActive.Value;
                MaximumBlackLevelRampWidth = !HActive.HasValue || CurrentBlendEdge is null ? 1.0 : HActive.Value - CurrentBlendEdge.BlackLevelRampStart;
            }
            OnPropertyChanged(nameof(IsBlendingAvailable));
            OnPropertyChanged(nameof(BlendModel));
            OnPropertyChanged(nameof(CurrentBlendEdge));

            OnPropertyChanged(nameof(CustomTimingEnabled));
            OnPropertyChanged(nameof(VerticalOffset));
            OnPropertyChanged(nameof(HorizontalOffset));

            OnPropertyChanged(nameof(IsModeAvailabilityToolTipVisible));
            OnPropertyChanged(nameof(ModeAvailabilityToolTip));

            OnPropertyChanged(nameof(IsConnectorHDMI));

            OnPropertyChanged(nameof(FrameLock));
            OnPropertyChanged(nameof(IsFrameLocked));

            OnPropertyChanged(nameof(SDIMode));
            OnPropertyChanged(nameof(IsConnectorSDI));

            OnPropertyChanged(nameof(IsHDRAvailable));
            OnPropertyChanged(nameof(HDR));

            OnPropertyChanged(nameof(IsMSTAvailable));
            AvailableMST.Refresh();
            OnPropertyChanged(nameof(MST));
            OnPropertyChanged(nameof(IsConnectorDisplayPort));
            OnPropertyChanged(nameof(IsMSTEnabled));
            OnPropertyChanged(nameof(IsMSTImageAvailable));
            OnPropertyChanged(nameof(MSTImageUri));

            OnPropertyChanged(nameof(IsBackgroundColorAvailable));
            OnPropertyChanged(nameof(BackgroundColor));

            OnPropertyChanged(nameof(SupportsBitmapTPG));
            AvailableTestPatternTypes.Refresh();


            if (Count <= 1) _isNewSelection = true;
            if (Count > 1 && _isNewSelection)
            {
                _isNewSelection = false;
                // Multiselect check, currently not used
            }

            // Raised after all notifications, with null event args, so subscribers see the
            // refreshed state.
            NewOutputSelectionMade?.FireEvent(this, null);

            HueSliderViewModel.RefreshProperties();
            SaturationSliderViewModel.RefreshProperties();
            BrightnessSliderViewModel.RefreshProperties();
            ContrastSliderViewModel.RefreshProperties();
            GammaSliderViewModel.RefreshProperties();
            HorizontalOffsetSliderViewModel.RefreshProperties();
            VerticalOffsetSliderViewModel.RefreshProperties();

            // EDID formats are offered only for a single output whose connector is not SDI.
            IsEdidEnabled = Count == 1 && Connector != ConnectorType.SDI;

            // Cleared before the await, so the flag is not held while the thumbnail loads.
            _isUpdating = false;
            ShouldReloadDataOnPropertyGrid = true;

            await RefreshTestPatternThumbnail();
        }

        /// <summary>
        /// Hue uses whole degrees from -180 to 180; saturation 0–1, brightness 0–2, contrast 0–2.5
        /// and gamma 0–5 all step by 0.01. The offset sliders keep the view model's default limits
        /// and convert values with Convert.ToInt32 on write.
        /// </summary>
        private void InitializeSliderViewModels()
        {
            HueSliderViewModel = new(getValue: () => (float?)Hue, setValue: value => Hue = value, usesIntegersOnly: true)
            {
                Minimum = -180.0,
                Maximum = 180.0
            };

            SaturationSliderViewModel = new(getValue: () => (float?)Saturation, setValue: value => Saturation = value, usesIntegersOnly: false)
            {
                SmallChange = 0.01,
                Minimum = 0.0,
                Maximum = 1.0
            };

            BrightnessSliderViewModel = new(getValue: () => (float?)Brightness, setValue: value => Brightness = value, usesIntegersOnly: false)
            {
                SmallChange = 0.01,
                Minimum = 0.0,
                Maximum = 2.0
            };

            ContrastSliderViewModel = new(getValue: () => (float?)Contrast, setValue: value => Contrast = value, usesIntegersOnly: false)
            {
                SmallChange = 0.01,
                Minimum = 0.0,
                Maximum = 2.5
            };

            GammaSliderViewModel = new(getValue: () => (float?)Gamma, setValue: value => Gamma = value, usesIntegersOnly: false)
            {
                SmallChange = 0.01,
                Minimum = 0.0,
                Maximum = 5.0
            };

            HorizontalOffsetSliderViewModel = new(getValue: () => HorizontalOffset, setValue: value => HorizontalOffset = Convert.ToInt32(value!.Value), usesIntegersOnly: true);

            VerticalOffsetSliderViewModel = new(getValue: () => VerticalOffset, setValue: value => VerticalOffset = Convert.ToInt32(value!.Value), usesIntegersOnly: true);
        }

        /// <summary>
        /// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The property that has been changed.</param>
        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // Every notification is offered to OnOutputChanged first, so changes to output-backed
            // properties reach OutputPropertyChanged unless filtered there, and is then raised as
            // PropertyChanged.
            OnOutputChanged(this, propertyName!);
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Forwards changes from cached outputs, including unselected ones. BlendData changes pass
        /// while no blend-edge index change is in progress; other changes pass only outside updates
        /// and when their names do not start with Available. OnOutputChanged then applies its own
        /// filter, so nothing passes while _isUpdating is set.
        /// </summary>
        private void Output_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if ((e.PropertyName == nameof(IOutputModel.BlendData) && !_selectedBlendEdgeChanging) || (!_isUpdating && !e.PropertyName.StartsWith("Available")))
                OnOutputChanged(sender, e);
        }

        private void OnOutputChanged(object? sender, string propertyName) => OnOutputChanged(sender, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// The sender is passed on as given, so listeners may receive an output, this aggregate, or
        /// the list of outputs built in UpdateBlendEdge.
        /// </summary>
        private void OnOutputChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (!_isUpdating && !e.PropertyName.StartsWith("Available") && !_ignoredProperties.Any(x => x == e.PropertyName))
                OutputPropertyChanged?.FireEvent(sender, e);
        }

        #region Blend Methods

        private void BottomBlendEdge_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            UpdateBlendEdge(BlendEdgeLocation.Bottom, BottomBlendEdge);
        }

        private void TopBlendEdge_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            UpdateBlendEdge(BlendEdgeLocation.Top, TopBlendEdge);
        }

        private void RightBlendEdge_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            UpdateBlendEdge(BlendEdgeLocation.Right, RightBlendEdge);
        }

        private void LeftBlendEdge_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            UpdateBlendEdge(BlendEdgeLocation.Left, LeftBlendEdge);
        }

        /// <summary>
        /// Only a single selection is written. The edited edge is copied into the output's edge at
        /// the same location, and the neighbour may be mirrored, all with _isUpdating set so the
        /// outputs' own events are dropped. The flag is cleared before the one BlendData
        /// notification, whose sender lists both outputs when a neighbour was found.
        /// </summary>
        private void UpdateBlendEdge(BlendEdgeLocation location, IBlendEdgeModel updatedEdge)
        {
            if (Count is 1 && !_isUpdating)
            {
                _isUpdating = true;

                var currentOutput = this.First();
                GetBlendEdgeForLocation(location, currentOutput).CopyFrom(updatedEdge);
                var adjacentOutput = GetAdjacentBlendEdge();

                if (adjacentOutput is not null)
                {
                    _isUpdating = false;
                    OnOutputChanged(new List<IOutputModel> { currentOutput, adjacentOutput }, nameof(currentOutput.BlendData));
                }
                else
                {
                    _isUpdating = false;
                    OnOutputChanged(currentOutput, nameof(currentOutput.BlendData));
                }
            }

            // Left edges pair with the left neighbour's right edge, and right edges with the right
            // neighbour's left edge; top and bottom edges have no neighbour. The neighbour is
            // looked up in the full cache, and the listed blend and black-level fields are copied,
            // not the edge location.
            IOutputModel? GetAdjacentBlendEdge()
            {
                IOutputModel? adjacentOutput = null;
                var currentOutput = this.First();
                if (ShouldAdjustAdjacentOutput)
                {
                    IBlendEdgeModel? adjacentBlendEdge = null;
                    switch (location)
                    {
                        case BlendEdgeLocation.Left:
                            adjacentOutput = _outputs.FirstOrDefault(x => x.Id == currentOutput.LeftBlendAdjacentOutputId);
                            adjacentBlendEdge = adjacentOutput?.BlendData.Right;
                            break;
                        case BlendEdgeLocation.Right:
                            adjacentOutput = _outputs.FirstOrDefault(x => x.Id == currentOutput.RightBlendAdjacentOutputId);
                            adjacentBlendEdge = adjacentOutput?.BlendData.Left;
                            break;
                    }

                    if (adjacentBlendEdge is not null)
                    {
                        adjacentBlendEdge.BlendCalculationType = updatedEdge.BlendCalculationType;
                        adjacentBlendEdge.IsBlendEnabled = updatedEdge.IsBlendEnabled;
                        adjacentBlendEdge.BezierControl1 = updatedEdge.BezierControl1;
                        adjacentBlendEdge.BezierControl2 = updatedEdge.BezierControl2;
                        adjacentBlendEdge.GammaControl1 = updatedEdge.GammaControl1;
                        adjacentBlendEdge.VelocityControl1 = updatedEdge.VelocityControl1;
                        adjacentBlendEdge.VelocityControl2 = updatedEdge.VelocityControl2;
                        adjacentBlendEdge.BlendSize = updatedEdge.BlendSize;
                        adjacentBlendEdge.IsBlackLevelEnabled = updatedEdge.IsBlackLevelEnabled;
                        adjacentBlendEdge.BlackLevelRampStart = updatedEdge.BlackLevelRampStart;
                        adjacentBlendEdge.BlackLevelRampEnd = updatedEdge.BlackLevelRampEnd;
                        adjacentBlendEdge.BlackLevelRampRound1 = updatedEdge.BlackLevelRampRound1;
                        adjacentBlendEdge.BlackLevelRampRound2 = updatedEdge.BlackLevelRampRound2;
                    }
                }
                return adjacentOutput;
            }
        }

        #endregion // Blend Methods

        private bool _selectedBlendEdgeChanging = false;
        /// <summary>
        /// Rejects empty or whitespace names first, then names already used by any cached output,
        /// raising InvalidNameValue with the matching reason; only the first failing check is
        /// reported.
        /// </summary>
        private bool IsValidName(string? value)
        {
            var result = true;
            result &= !string.IsNullOrWhiteSpace(value);
            if (!result)
                OnInvalidNameValue(NameValidationEnum.Empty);
            else
            {
                result &= !IsDuplicateName(value);
                if (!result)
                    OnInvalidNameValue(NameValidationEnum.Duplicate);
            }

            return result;
        }

        /// <summary>
        /// Compares against every cached output, selected or not, with case-sensitive string
        /// Equals.
        /// </summary>
        private bool IsDuplicateName(string? value) => _outputs.Count(output => output.Name?.Equals(value) ?? false) > 0;

        public event EventHandler<PropertyChangedEventArgs>? OutputPropertyChanged;
        public event EventHandler<InvalidNameValueArgs>? InvalidNameValue;
        /// <summary>
        /// Raised at the end of each RefreshProperties.
        /// </summary>
        public event EventHandler? NewOutputSelectionMade;

        private void OnInvalidNameValue(NameValidationEnum nameValidation)
        {
            var e = new InvalidNameValueArgs(nameValidation);
            InvalidNameValue?.FireEvent(this, e);
        }

        #region Output Format Properties

        /// <summary>
        /// Generates VESA timing for output according to HW algorithms with
        /// specified resolution and refresh rate.  Generated parameters are
        /// passed to driver when output is applied.
        /// </summary>
        private void GenerateVESATiming()
        {
            _isUpdating = true;
            foreach (var output in this)
            {
                // The raw fields are used, so a null pending value leaves the output's current
                // value in place; the rate comes from the shared Factory/VESA slot.
                if (_hActive is not null) output.HActive = _hActive.Value;
                if (_vActive is not null) output.VActive = _vActive.Value;
                if (_selectedRefreshRate is not null) output.RefreshRate = _selectedRefreshRate.Value;
                output.Interlaced = _isVESAInterlaced;
                GenerateVESATiming(output);
            }
            _isUpdating = false;
        }

        /// <summary>
        /// Generates the VESA timing parameters (horizontal/vertical blanking)
        /// for the specified resolution, refresh rate, interlaced status and
        /// reduced blanking level.
        /// </summary>
        /// <param name="output">The output we're generating the VESA timing on.</param>
        private void GenerateVESATiming(IOutputModel output)
        {
            // Standard1 and Standard2 request reduced blanking, and Standard2 also sets the isv2
            // argument; any other level asks for full blanking.
            var isReduced = SelectedReducedBlankingLevel == ReducedBlankingLevelEnum.BlankingLevelStandard1
                || SelectedReducedBlankingLevel == ReducedBlankingLevelEnum.BlankingLevelStandard2;
            var isv2 = SelectedReducedBlankingLevel == ReducedBlankingLevelEnum.BlankingLevelStandard2;
            var videoFormat = VesaFormats.GenerateOutputFormat(output.HActive, output.VActive, output.Interlaced, output.RefreshRate.ToSingle(), isReduced, isv2);
            output.HFrontPorch = videoFormat.HFrontPorch;
            output.HSyncWidth = videoFormat.HSyncWidth;
            output.HTotal = videoFormat.HTotal;
            output.VFrontPorch = videoFormat.VFrontPorch;
            output.VSyncWidth = videoFormat.VSyncWidth;
            output.VTotal = videoFormat.VTotal;
        }
        #endregion // Output Format Properties

        /// <summary>
        /// An output with zero width and height that moves into one of these modes counts as newly
        /// activated, but only when a preferred format exists to apply.
        /// </summary>
        private bool OutputIsBeingActivated(IOutputModel output, Data.OutputMode newMode)
        {
            switch (newMode)
            {
                case Data.OutputMode.EdgeBlend:
                case Data.OutputMode.ScaledSource:
                case Data.OutputMode.Rotate:
                case Data.OutputMode.Blank:
                case Data.OutputMode.Cloning:
                    if (output.Width == 0 && output.Height == 0 && PreferredVideoFormat is not null) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Determines if a given Mode setting is available and applicable
        /// to the currently selected output.
        /// </summary>
        private bool IsModeAvailableForOutput(object? obj)
        {
            // With several outputs, or none, no mode passes the filter; otherwise each mode maps
            // to one capability flag, and the three stereo modes share StereoMode.
            if (obj is Data.OutputMode mode && IsMoreThanOneItemSelected == false && this.FirstOrDefault() is { } firstOutput)
            {
                return mode switch
                {
                    Data.OutputMode.Normal => firstOutput.Capabilities.HasFlag(OutputCapability.NormalMode),
                    Data.OutputMode.Blank => firstOutput.Capabilities.HasFlag(OutputCapability.Blank),
                    Data.OutputMode.Still => firstOutput.Capabilities.HasFlag(OutputCapability.Still),
                    Data.OutputMode.EdgeBlend => firstOutput.Capabilities.HasFlag(OutputCapability.EdgeBlend),
                    Data.OutputMode.ScaledSource => firstOutput.Capabilities.HasFlag(OutputCapability.ScaledMode),
                    Data.OutputMode.Prop => firstOutput.Capabilities.HasFlag(OutputCapability.PropSource),
                    Data.OutputMode.Rotate => firstOutput.Capabilities.HasFlag(OutputCapability.Rotate),
                    Data.OutputMode.Cloning => firstOutput.Capabilities.HasFlag(OutputCapability.Cloning),
                    Data.OutputMode.Stereo or Data.OutputMode.StereoHorizontal or Data.OutputMode.StereoVertical => firstOutput.Capabilities.HasFlag(OutputCapability.StereoMode),
                    _ => false,
                };
            }

            return false;
        }

        /// <summary>
        /// Used for the addition of some outputs that are by default enabled in certain modes.
        /// </summary>
        private bool IsNthOutput(int multiple, int outputId) => (outputId + 1) % 4 == multiple % 4 && multiple <= 4;

        /// <summary>
        /// Only the single selected output's hardware connector passes; with several outputs
        /// selected, the list is empty.
        /// </summary>
        private bool IsConnectorAvailableForOutput(object? obj)
        {
            if (obj is ConnectorType connector && IsMoreThanOneItemSelected == false && this.FirstOrDefault() is { } firstOutput)
            {
                var info = ModelInfoFactory.GetModelInfo(firstOutput.HardwareModel);
                return info.Connector == connector;
            }
            return false;
        }

        /// <summary>
        /// For a factory format on SDI, the colour space for the format's height is set on the
        /// object Copy returns rather than on the shared list entry. Any RGB format then forces
        /// 4:4:4 chroma. A null format only logs a warning and returns false.
        /// </summary>
        private bool SetFromVideoFormatIfNotNull(IVideoFormatModel? videoFormat, IOutputModel output, bool isFactory)
        {
            if (videoFormat is not null)
            {
                if (isFactory && this.Connector == ConnectorType.SDI) // If factory resolution lacks ColorSpace, default it to SDI-adequete value
                {
                    videoFormat = videoFormat.Copy();
                    videoFormat.ColorSpace = ConnectorType.SDI.GetDefaultColorSpace(videoFormat.Height);
                }
                output.SetFormat(videoFormat);
                if (videoFormat.ColorSpace == Data.ColorSpace.RGB) output.Chroma = ChromaSampling.YCbCr444;
                return true;
            }
            _logger.Warn("Error, cannot set from factory resolution.");
            return false;
        }

        /// <summary>
        /// Without a common connector, no factory format is matched.
        /// </summary>
        private IVideoFormatModel? DetermineFactoryFormat(int width, int height, bool isInterlaced) => Connector.HasValue
                    ? _factoryResolutions.FirstOrDefault(x => x.SupportedOutputStandards.HasFlag(Connector.Value)
                        && x.Width == width && x.Height == height && x.IsInterlaced == isInterlaced)
                    : null;

        private IBlendEdgeModel GetBlendEdgeForLocation(BlendEdgeLocation location, IOutputModel output) => output.BlendData.Edges.FirstOrDefault(x => x.EdgeLocation == location);

        private IBlendEdgeModel GetLeftBlendEdge(IOutputModel output) => GetBlendEdgeForLocation(BlendEdgeLocation.Left, output);

        private IBlendEdgeModel GetRightBlendEdge(IOutputModel output) => GetBlendEdgeForLocation(BlendEdgeLocation.Right, output);

        private IBlendEdgeModel GetTopBlendEdge(IOutputModel output) => GetBlendEdgeForLocation(BlendEdgeLocation.Top, output);

        private IBlendEdgeModel GetBottomBlendEdge(IOutputModel output) => GetBlendEdgeForLocation(BlendEdgeLocation.Bottom, output);

        /// <summary>
        /// Top and bottom edges are bounded by the active height, left and right edges by the
        /// active width; 1.0 when that size is unknown.
        /// </summary>
        private double GetMaximumBlendSize(BlendEdgeLocation edgeLocation)
        {
            var maxSize = 1.0;
            switch (edgeLocation)
            {
                case BlendEdgeLocation.Top:
                case BlendEdgeLocation.Bottom:
                    maxSize = VActive.HasValue ? VActive.Value : maxSize;
                    break;
                case BlendEdgeLocation.Left:
                case BlendEdgeLocation.Right:
                    maxSize = HActive.HasValue ? HActive.Value : maxSize;
                    break;
            }
            return maxSize;
        }

        /// <summary>
        /// Stereoscopic patterns are hidden only when the selection shares a mode that is not a
        /// stereo mode; with mixed modes they stay listed.
        /// </summary>
        private bool IsTestPatternCategoryAvailable(object? obj)
        {
            if (obj is TestPatternCategory category && category == TestPatternCategory.Stereoscopic && Mode is { } mode)
                return mode is OutputMode.Stereo or OutputMode.StereoHorizontal or OutputMode.StereoVertical;
            return true;
        }

        /// <summary>
        /// With bitmap generation, every type of the selected category passes; otherwise the
        /// category is ignored and a type passes only if every output's hardware generator supports
        /// it.
        /// </summary>
        private bool IsTestPatternTypeAvailableForCategory(object? obj)
        {
            var isAvailable = false;
            if (obj is TestPatternType type)
            {
                if (SupportsBitmapTPG) isAvailable = SelectedTestPatternCategory.GetTypes().Any(x => x == type);
                else isAvailable = this.All(o => ModelInfoFactory.GetModelInfo(o.HardwareModel).SupportedHardwareTPG.Contains(type));
            }
            return isAvailable;
        }

        private ITestPatternModel GetTestPatternFromProperties() => new TestPatternModel
        {
            Type = SelectedTestPatternType,
            BackgroundColor = TestPatternBackgroundColor,
            ForegroundColor = TestPatternForegroundColor,
            IsXEnabled = IsTestPatternCenterXEnabled,
            IsCenterCircleEnabled = IsTestPatternCenterOEnabled,
            IsGridEnabled = IsTestPatternGridEnabled,
            IsOutlineEnabled = IsTestPatternOutlineEnabled,
            IsAnimationEnabled = IsTestPatternAnimationEnabled
        };

        /// <summary>
        /// If the selected type was filtered out, the first available one is chosen, or the enum
        /// default when none is; that assignment goes through SetTestPatternProperty and starts
        /// another thumbnail request.
        /// </summary>
        private async Task RefreshTestPatternThumbnail()
        {
            if (_testPatternsService is null) return;
            if (!AvailableTestPatternTypes.Contains(SelectedTestPatternType)) SelectedTestPatternType = AvailableTestPatternTypes.Cast<TestPatternType>().FirstOrDefault();
            var testPattern = GetTestPatternFromProperties();
            TestPatternImage = await _testPatternsService.GetTestPatternThumbnail(testPattern);
        }

        /// <summary>
        /// On change, the thumbnail is regenerated without awaiting; a faulted or cancelled refresh
        /// only logs its exception.
        /// </summary>
        private bool SetTestPatternProperty<T>(ref T storage, T value, [CallerMemberName] string? propertyName = null, Action? onChanged = null)
        {
            var result = SetProperty(ref storage, value, propertyName, onChanged);
            if (result) RefreshTestPatternThumbnail().ContinueWith(task => _logger.Warn($"{task.Exception}"), TaskContinuationOptions.NotOnRanToCompletion);
            return result;
        }

        /// <summary>
        /// Fills in a missing rate for the current format type, preferring FR_60, then FR_59_94 if
        /// the filtered view offers them, else the selected resolution's own rate, which may also
        /// be null.
        /// </summary>
        private void CheckRefreshRate()
        {
            var refreshRate = SelectedRefreshRate;
            if (refreshRate is null)
            {
                if (AvailableRefreshRates?.Contains(FrameRate.FR_60) ?? false) SelectedRefreshRate = FrameRate.FR_60;
                else if (AvailableRefreshRates?.Contains(FrameRate.FR_59_94) ?? false) SelectedRefreshRate = FrameRate.FR_59_94;
                else SelectedRefreshRate = SelectedResolution?.RefreshRate;
            }
        }

        /// <summary>
        /// Orders by pixel area, then width, then FrameRate value, and puts interlaced before
        /// progressive when all else is equal; e.g. 1280×720 (921,600 pixels) sorts before
        /// 1920×1080 (2,073,600).
        /// </summary>
        private static int CompareVideoFormat(IVideoFormatModel f1, IVideoFormatModel f2)
        {
            var result = (f1.Width * f1.Height).CompareTo(f2.Width * f2.Height);
            if (result == 0) result = f1.Width.CompareTo(f2.Width);
            if (result == 0) result = f1.RefreshRate.CompareTo(f2.RefreshRate);
            if (result == 0) result = f2.IsInterlaced.CompareTo(f1.IsInterlaced);
            return result;
        }

        /// <summary>
        /// Two types in different known categories sort by category; otherwise, including when
        /// either has no category, they sort by their own enum value.
        /// </summary>
        private static int CompareTestPatternType(TestPatternType t1, TestPatternType t2)
        {
            var cat1 = t1.GetCategory();
            var cat2 = t2.GetCategory();
            if (cat1.HasValue && cat2.HasValue && cat1 != cat2) return cat1.Value.CompareTo(cat2.Value);
            return t1.CompareTo(t2);
        }
        #endregion // Methods
    }
}
