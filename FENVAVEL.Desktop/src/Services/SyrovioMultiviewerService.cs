/*
 * Keeps a local cache of the system manager's active multiviewer configurations and its inactive
 * presets. It also keeps a pool of views that can be placed on a multiviewer, built from frames,
 * program and preview pixel spaces, monitor outputs and inputs. The source services' update
 * streams feed handlers that rebuild the pool under a lock and refresh names, labels and
 * resolutions on the cached multiviewers, and the merged observables then republish all three.
 * Each edit reads a cached multiviewer or preset, builds the changed configuration (mostly on a
 * copy) and sends it on a worker task. The cache is only replaced when the system manager reports
 * a change and GetMultiviewersUpdate fetches again, so edits appear after that round trip.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using Prism.Events;
using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Multiviewer;
using Calrevel.Net;
using PropertyInfoHandler = Calrevel.Controls.PropertyInfoHandler;
using DrawingData = Calrevel.Net.DrawingData;
using System.Windows;
using FENVAVEL.Extensions;

namespace FENVAVEL.Desktop.Services;

public class SyrovioMultiviewerService : SyrovioServiceBase, IMultiviewerService, IControlPropertyInfoProvider, IControlDrawingDataUpdateConsumer
{
    private const bool IS_PROGRAM = false;
    private const bool IS_PREVIEW = true;

    private readonly IPixelSpacesService _pixelSpacesService;
    private readonly IFramesService _framesService;
    private readonly IOutputsService _outputsService;
    private readonly IInputsService _inputsService;
    private readonly ISchedulers _schedulers;
    private readonly IAlignmentTool _alignmentTool;
    private readonly ILayoutTool _layoutTool;
    private readonly IMultiviewerLabelMaker? _multiviewerLabelMaker;

    public event PropertyInfoHandler? PropertyInfoClicked;

    /// <summary>
    /// Both subjects start with an empty sequence and replay their latest list to each new
    /// subscriber, so a view model that subscribes late still gets the current multiviewers or
    /// presets.
    /// </summary>
    private readonly BehaviorSubject<IEnumerable<IMultiviewerModel>> _multiviewersUpdated = new(Enumerable.Empty<IMultiviewerModel>());
    private readonly BehaviorSubject<IEnumerable<IMultiviewerModel>> _multiviewerPresetsUpdated = new(Enumerable.Empty<IMultiviewerModel>());

    /// <summary>
    /// Pool of placeable views keyed by a generated GUID rather than by model Id, because frames,
    /// pixel spaces, outputs and inputs number their ids independently and the same Id can occur
    /// under several view types.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, IMultiviewerViewDataModel> _views = new();
    /// <summary>
    /// Keyed by configuration Id and replaced wholesale by GetMultiviewers; the edit methods read
    /// from it and, apart from align and arrange, work on copies instead of writing into it.
    /// </summary>
    private readonly ConcurrentDictionary<int, IMultiviewerModel> _multiviewers = new();
    private readonly ConcurrentDictionary<int, IMultiviewerModel> _multiviewerPresets = new();
    private readonly ConcurrentDictionary<int, IOutputModel> _outputs = new();
    private readonly ConcurrentDictionary<int, IPixelSpaceModel> _pixelSpaces = new();
    private readonly ConcurrentDictionary<int, IInputModel> _inputs = new();
    private readonly ConcurrentDictionary<int, IFrameModel> _frames = new();
    /// <summary>
    /// Used by Except in the source handlers and by the in-place list diff in GetMultiviewers to
    /// decide which cached entries match entries in a new list.
    /// </summary>
    private readonly IdentifiableComparer<int> _identityComparer = new();
    /// <summary>
    /// Serializes the four source handlers with one another; GetMultiviewers and the edit methods
    /// touch the dictionaries without taking it.
    /// </summary>
    private readonly object _lock = new object();

    public IObservable<IEnumerable<IMultiviewerModel>> MultiviewersUpdated { get; }
    public IObservable<IEnumerable<IMultiviewerModel>> MultiviewerPresetsUpdated { get; }
    /// <summary>
    /// Emits the current pool each time any source handler has run, projecting to _views.Values
    /// after the handler's Do side effect has already rebuilt it.
    /// </summary>
    public IObservable<IEnumerable<IMultiviewerViewDataModel>> AvailableMultiviewerViewsUpdated { get; }

    /// <summary>
    /// Set only after the constructor has wired everything, so a Startup call that runs before then
    /// skips the fetch the constructor already performs.
    /// </summary>
    private bool _hasInitialized = false;
    /// <summary>
    /// Baseline of input source names from the last drawing data, indexed by input number, used to
    /// spot which inputs changed names.
    /// </summary>
    private IList<string> _cachedInputSources = Array.Empty<string>();

    public SyrovioMultiviewerService(ISchedulers schedulers, IAlignmentTool alignmentTool, ILayoutTool layoutTool, IFramesService framesService, IPixelSpacesService pixelSpacesService, IOutputsService outputsService, IInputsService inputsService, IMultiviewerLabelMaker? multiviewerLabelMaker, IMessageRouter messageRouter, IEventAggregator eventAggregator)
        : base(messageRouter, eventAggregator)
    {
        _pixelSpacesService = pixelSpacesService;
        _framesService = framesService;
        _outputsService = outputsService;
        _inputsService = inputsService;
        _schedulers = schedulers;
        _alignmentTool = alignmentTool;
        _layoutTool = layoutTool;
        _multiviewerLabelMaker = multiviewerLabelMaker;

        // First fetch happens before the streams are wired so the behavior subjects already hold
        // real lists when the public observables are first subscribed.
        GetMultiviewersUpdate();

        // The handlers sit in Do operators, so they run only while something is subscribed to an
        // observable built from these streams, and once per subscription for each notification.
        var programPixelSpacesUpdated = _pixelSpacesService.ProgramPixelSpacesUpdated.Do(x => HandlePixelSpacesUpdated(x, ViewType.Program));
        var previewPixelSpacesUpdated = _pixelSpacesService.PreviewPixelSpacesUpdated.Do(x => HandlePixelSpacesUpdated(x, ViewType.Preview));
        var framesUpdated = _framesService.FramesUpdated.Do(x => HandleFramesUpdated(x));
        var outputsUpdated = _outputsService.OutputsUpdated.Do(HandleOutputsUpdated);
        var inputsUpdated = _inputsService.InputsUpdated.Do(HandleInputsUpdated);

        AvailableMultiviewerViewsUpdated = Observable.Merge(
            framesUpdated.Select(x => _views.Values),
            Observable.Merge(programPixelSpacesUpdated, previewPixelSpacesUpdated).Select(x => _views.Values),
            outputsUpdated.Select(x => _views.Values),
            inputsUpdated.Select(x => _views.Values));

        // Pool changes also re-emit the multiviewers because the handlers rewrite origin names,
        // labels and resolutions inside the cached multiviewer models in place.
        MultiviewersUpdated = Observable.Merge(
            _multiviewersUpdated.AsObservable(),
            AvailableMultiviewerViewsUpdated.Select(x => (IEnumerable<IMultiviewerModel>)_multiviewers.Values));

        // Presets get the same re-emission on pool changes, although the source handlers do not
        // modify preset models.
        MultiviewerPresetsUpdated = Observable.Merge(
            _multiviewerPresetsUpdated.AsObservable(),
            AvailableMultiviewerViewsUpdated.Select(x => (IEnumerable<IMultiviewerModel>)_multiviewerPresets.Values));

        _hasInitialized = true;
    }

    protected void OnPropertyInfoClicked(Calrevel.Controls.InfoBase info)
    {
        PropertyInfoClicked?.Invoke(this, info);
    }

    #region Init
    /// <summary>
    /// Attaches to a system manager client: seeds the input-name baseline from its drawing data,
    /// subscribes to the local, remote and data-object change events, then refetches. With a null
    /// client only the base startup runs.
    /// </summary>
    public override void Startup(SystemManagerClient? smc)
    {
        base.Startup(smc);
        if (smc == null) return;
        _cachedInputSources = smc.DrawingData.Inputs;
        smc.MultiviewerConfigurationsChanged += Smc_MultiviewerConfigurationsChanged;
        smc.RemoteMultiviewerConfigurationsChanged += Smc_RemoteMultiviewerConfigurationsChanged;
        smc.DataObjectChanged += Smc_DataObjectChanged;

        if (_hasInitialized)
            GetMultiviewersUpdate();
    }

    /// <summary>
    /// Detaches the three event handlers through CallSystemManager, then clears both caches and
    /// publishes the empty lists so subscribers drop their multiviewers and presets before the base
    /// shutdown runs.
    /// </summary>
    public override void Shutdown()
    {
        CallSystemManager((s, t) =>
        {
            s.MultiviewerConfigurationsChanged -= Smc_MultiviewerConfigurationsChanged;
            s.RemoteMultiviewerConfigurationsChanged -= Smc_RemoteMultiviewerConfigurationsChanged;
            s.DataObjectChanged -= Smc_DataObjectChanged;
        });

        _multiviewers.Clear();
        _multiviewersUpdated.OnNext(_multiviewers.Values);
        
        _multiviewerPresets.Clear();
        _multiviewerPresetsUpdated.OnNext(_multiviewerPresets.Values);

        base.Shutdown();
    }
    #endregion

    /// <summary>
    /// Refreshes labels only for input numbers whose source name changed or that are new. Example:
    /// cached [A, B, C], new [A, X, C, D] gives minCount 3, index 1 refreshed for the change and
    /// index 3 for being new. When the new list is shorter, the dropped indices are not refreshed.
    /// </summary>
    public void OnDrawingDataUpdate(DrawingData data)
    {
        var inputs = data.Inputs;

        int minCount = Math.Min(_cachedInputSources.Count, inputs.Count);

        for (int i = 0; i < minCount; i++)
        {
            if (_cachedInputSources[i] != inputs[i])
                UpdateInputLabels(i);
        }

        for (int i = minCount; i < inputs.Count; i++)
        {
            UpdateInputLabels(i);
        }

        // The new list becomes the baseline, so the next call compares against these names.
        _cachedInputSources = inputs;
    }

    #region Public Methods
    /// <summary>
    /// Appends a dropped pool view to the cached multiviewer and sends the whole configuration.
    /// Nothing is sent when the multiviewer Id is not cached.
    /// </summary>
    public async Task AddViewToMultiviewer(IMultiviewerModel targetMultiviewer, IMultiviewerViewDataModel droppedView)
    {
        await ExecuteWithCachedMultiviewer(targetMultiviewer.Id, updatedMultiviewer =>
        {
            // Works on a copy so the cached model stays unchanged until the system manager reports
            // the new configuration and GetMultiviewers replaces it.
            updatedMultiviewer = updatedMultiviewer.Copy();
            // Writes the lowest unused Id into the caller's view object itself before it is added,
            // e.g. existing ids {0, 1, 3} give 2.
            droppedView.Id = GetUniqueId(updatedMultiviewer.MultiviewerViews);
            updatedMultiviewer.MultiviewerViews.Add(droppedView);

            // The blocking system manager call runs on a worker task; awaiting it waits for the
            // send, not for the cache refresh that follows the change event.
            return Task.Run(() => CallSystemManager((s, t) => s.UpdateMultiviewerConfig(t, updatedMultiviewer.MapToMultiviewerConfigData())));
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Takes only the background colour from the passed model and applies it to a copy of the
    /// cached one, so any other edits on the passed instance are not sent.
    /// </summary>
    public async Task SetBackgroundColorOnMultiviewer(IMultiviewerModel targetMultiviewer)
    {
        await ExecuteWithCachedMultiviewer(targetMultiviewer.Id, updatedMultiviewer =>
        {
            updatedMultiviewer = updatedMultiviewer.Copy();
            updatedMultiviewer.BackgroundColor = targetMultiviewer.BackgroundColor;

            return Task.Run(() => CallSystemManager((s, t) => s.UpdateMultiviewerConfig(t, updatedMultiviewer.MapToMultiviewerConfigData())));
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Sends the cached multiviewer's settings with the given list as its complete view list; views
    /// left out of the list are dropped from the configuration.
    /// </summary>
    public async Task UpdateViews(int multiviewerId, IEnumerable<IMultiviewerViewDataModel> updatedMultiviewerViews)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
            Task.Run(() => CallSystemManager((s, t) => s.UpdateMultiviewerConfig(t, updatedMultiviewer.MapToMultiviewerConfigData(updatedMultiviewerViews)))), Task.CompletedTask);
    }

    /// <summary>
    /// Replaces one view by Id on a copy; the replacement is appended, so it moves to the end of
    /// the view list.
    /// </summary>
    public async Task UpdateView(int multiviewerId, IMultiviewerViewDataModel updatedMultiviewerView)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
        {
            updatedMultiviewer = updatedMultiviewer.Copy();
            var foundView = updatedMultiviewer.MultiviewerViews.FirstOrDefault(x => x.Id == updatedMultiviewerView.Id);

            updatedMultiviewer.MultiviewerViews.Remove(foundView);
            updatedMultiviewer.MultiviewerViews.Add(updatedMultiviewerView);

            return Task.Run(() => CallSystemManager((s, t) => s.UpdateMultiviewerConfig(t, updatedMultiviewer.MapToMultiviewerConfigData())));
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Filters out every view whose Id is listed and sends the rest as the new complete list; ids
    /// that are not present are ignored.
    /// </summary>
    public async Task RemoveViews(IMultiviewerModel targetMultiviewer, IEnumerable<int> viewsToRemove)
    {
        await ExecuteWithCachedMultiviewer(targetMultiviewer.Id, updatedMultiviewer =>
        {
            var updatedMultiviewerViews = updatedMultiviewer.MultiviewerViews.Where(x => !viewsToRemove.Any(y => y == x.Id)).ToList();

            return Task.Run(() => CallSystemManager((s, t) => s.UpdateMultiviewerConfig(t, updatedMultiviewer.MapToMultiviewerConfigData(updatedMultiviewerViews))));
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Each alignment variant only picks the AlignmentType passed to the alignment tool; all share
    /// AlignWithCachedMultiviewer.
    /// </summary>
    public Task AlignLeft(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign) => AlignWithCachedMultiviewer(AlignmentType.Left, rectToAlignTo, multiviewerId, viewsToAlign);
    public Task AlignTop(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign) => AlignWithCachedMultiviewer(AlignmentType.Top, rectToAlignTo, multiviewerId, viewsToAlign);
    public Task AlignRight(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign) => AlignWithCachedMultiviewer(AlignmentType.Right, rectToAlignTo, multiviewerId, viewsToAlign);
    public Task AlignBottom(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign) => AlignWithCachedMultiviewer(AlignmentType.Bottom, rectToAlignTo, multiviewerId, viewsToAlign);
    public Task AlignVerticalCenter(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign) => AlignWithCachedMultiviewer(AlignmentType.VerticalCenter, rectToAlignTo, multiviewerId, viewsToAlign);
    public Task AlignHorizontalCenter(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign) => AlignWithCachedMultiviewer(AlignmentType.HorizontalCenter, rectToAlignTo, multiviewerId, viewsToAlign);
    public Task AlignCenter(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign) => AlignWithCachedMultiviewer(AlignmentType.Center, rectToAlignTo, multiviewerId, viewsToAlign);

    /// <summary>
    /// Grid, vertical and horizontal stacking differ only in the LayoutOptions given to the layout
    /// tool; vertical asks for one column and horizontal for one row.
    /// </summary>
    public Task StackGrid(int multiviewerId, IEnumerable<int> viewsToAlign, LayoutOptions layoutOptions) => ArrangeWithCachedMultiviewer(layoutOptions, multiviewerId, viewsToAlign);
    public Task StackVertical(int multiviewerId, IEnumerable<int> viewsToAlign)
    {
        var layoutOptions = LayoutOptionsHelper.GetArrangeInGridOptions(rows: 0, columns: 1);
        return ArrangeWithCachedMultiviewer(layoutOptions, multiviewerId, viewsToAlign);
    }
    public Task StackHorizontal(int multiviewerId, IEnumerable<int> viewsToAlign)
    {
        var layoutOptions = LayoutOptionsHelper.GetArrangeInGridOptions(rows: 1, columns: 0);
        return ArrangeWithCachedMultiviewer(layoutOptions, multiviewerId, viewsToAlign);
    }

    /// <summary>
    /// Exchanges the positions and sizes of two views on a copied view list, then sends that list
    /// through UpdateViews, which reads the cached multiviewer again for the other settings.
    /// </summary>
    public async Task SwapWindows(int multiviewerId, int viewId1, int viewId2)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
        {
            var task = Task.CompletedTask;
            var updatedMultiviewerViews = updatedMultiviewer.Copy().MultiviewerViews;

            var windowView1 = updatedMultiviewerViews.FirstOrDefault(x => x.Id == viewId1);
            var windowView2 = updatedMultiviewerViews.FirstOrDefault(x => x.Id == viewId2);

            // View 1's bounds are saved before it is overwritten, otherwise view 2 would receive
            // view 2's own bounds back.
            var windowView1Bounds = windowView1.GetBounds();

            UpdateView(windowView1, windowView2.GetBounds());
            UpdateView(windowView2, windowView1Bounds);

            task = UpdateViews(multiviewerId, updatedMultiviewerViews);

            return task;
        }, Task.CompletedTask);
    }

    public Task SizeToDisplayWidth(Rect displayBounds, int multiviewerId, IEnumerable<int> views) => SizeToDimensionWithCachedMultiviewer(displayBounds, multiviewerId, views, true);
    public Task SizeToDisplayHeight(Rect displayBounds, int multiviewerId, IEnumerable<int> views) => SizeToDimensionWithCachedMultiviewer(displayBounds, multiviewerId, views, false);

    /// <summary>
    /// Sets each selected view to the given width and derives the height from the view's own aspect
    /// ratio. Example: 1920x1080 with widthToMatch 960 gives ratio 1.777… and height 540. Views not
    /// selected keep their size.
    /// </summary>
    public async Task MakeSameWidth(int widthToMatch, int multiviewerId, IEnumerable<int> views)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
        {
            var updatedMultiviewerViews = updatedMultiviewer.Copy().MultiviewerViews;

            foreach (var view1 in updatedMultiviewerViews.Where(x => views.Any(y => y == x.Id)))
            {
                var ratioOfView1 = view1.Width / (view1.Height * 1d);
                view1.Width = widthToMatch;
                view1.Height = Convert.ToInt32(widthToMatch / ratioOfView1);
            }

            // An empty id list sends nothing; otherwise the whole copied list is sent, including
            // unselected views.
            var task = views.Count() > 0 ? UpdateViews(multiviewerId, updatedMultiviewerViews) : Task.CompletedTask;

            return task;
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Mirror of MakeSameWidth: height is fixed and width follows the ratio, e.g. 1920x1080 with
    /// heightToMatch 540 gives width 960.
    /// </summary>
    public async Task MakeSameHeight(int heightToMatch, int multiviewerId, IEnumerable<int> views)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
        {
            var updatedMultiviewerViews = updatedMultiviewer.Copy().MultiviewerViews;

            foreach (var view1 in updatedMultiviewerViews.Where(x => views.Any(y => y == x.Id)))
            {
                var ratioOfView1 = view1.Width / (view1.Height * 1d);
                view1.Width = Convert.ToInt32(heightToMatch * ratioOfView1);
                view1.Height = heightToMatch;
            }

            var task = views.Count() > 0 ? UpdateViews(multiviewerId, updatedMultiviewerViews) : Task.CompletedTask;

            return task;
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Spreads the selected views horizontally around referenceX by shifting their Left values;
    /// AdjustSpacing does the arithmetic on the copied views.
    /// </summary>
    public async Task AdjustHorizontalSpacing(int referenceX, int spacingAmount, int multiviewerId, IEnumerable<int> views)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
        {
            var updatedMultiviewerViews = updatedMultiviewer.Copy().MultiviewerViews;

            AdjustSpacing(
                referenceX,
                spacingAmount,
                updatedMultiviewerViews.Where(x => views.Any(y => y == x.Id)),
                x => x.Left,
                (x, value) => x.Left += value);

            var task = views.Count() > 0 ? UpdateViews(multiviewerId, updatedMultiviewerViews) : Task.CompletedTask;

            return task;
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Groups views by coordinate and shifts each group by a multiple of spacingAmount that grows
    /// with its rank away from the reference. Example: Left 0, 100, 200, 300 with reference 200 and
    /// spacing 10 become -20, 90, 200, 310. Views sharing a coordinate move together, a group
    /// exactly on the reference stays, and a negative spacing pulls groups inward.
    /// </summary>
    private void AdjustSpacing(int referenceCoordinate, int spacingAmount, IEnumerable<IMultiviewerViewDataModel> models,
        Func<IMultiviewerViewDataModel, int> coordinateGetter,
        Action<IMultiviewerViewDataModel, int> coordinateSetter)
    {
        var groupedByCoordinate = models
            .GroupBy(x => coordinateGetter(x))
            .OrderBy(x => x.Key)
            .ToList();

        // Groups are sorted ascending, so the first group below the reference is the farthest away
        // and takes the largest step; lesserCount then counts down toward the reference.
        var lesserCount = groupedByCoordinate.Count(x => x.Key < referenceCoordinate);
        var currentPositiveSpace = 1;

        foreach (var coordinateGroup in groupedByCoordinate)
        {
            var offsetForGroup = 0;

            if (coordinateGroup.Key < referenceCoordinate)
            {
                offsetForGroup = -spacingAmount * lesserCount;
                lesserCount--;
            }
            else if (coordinateGroup.Key > referenceCoordinate)
            {
                // Above the reference the step count starts at 1 for the nearest group and rises
                // with each further group.
                offsetForGroup = spacingAmount * currentPositiveSpace;
                currentPositiveSpace++;
            }

            // The setter adds the offset to the current value rather than assigning it.
            foreach (var model in coordinateGroup)
                coordinateSetter(model, offsetForGroup);
        }
    }

    /// <summary>
    /// Vertical counterpart of AdjustHorizontalSpacing, working on Top around referenceY with the
    /// same grouping rule.
    /// </summary>
    public async Task AdjustVerticalSpacing(int referenceY, int spacingAmount, int multiviewerId, IEnumerable<int> views)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
        {
            var updatedMultiviewerViews = updatedMultiviewer.Copy().MultiviewerViews;

            AdjustSpacing(
                referenceY,
                spacingAmount,
                updatedMultiviewerViews.Where(x => views.Any(y => y == x.Id)),
                x => x.Top,
                (x, value) => x.Top += value);

            var task = views.Count() > 0 ? UpdateViews(multiviewerId, updatedMultiviewerViews) : Task.CompletedTask;

            return task;
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Stores the cached multiviewer's configuration as a new inactive configuration under the
    /// given name; nothing is sent when the multiviewer is not cached.
    /// </summary>
    public async Task AddPreset(int multiviewerId, string newPresetName)
    {
        await ExecuteWithCachedMultiviewer(multiviewerId, multiviewer =>
            Task.Run(() => CallSystemManager((s, t) => s.AddInactiveMultiviewerConfig(t, multiviewer.MapToMultiviewerConfigData(viewDataModels: null), newPresetName))), Task.CompletedTask);
    }

    /// <summary>
    /// Sent straight to the system manager without checking the preset cache.
    /// </summary>
    public Task DeletePreset(int multiviewerId) =>
        Task.Run(() => CallSystemManager((s, t) => s.RemoveInactiveMultiviewerConfig(t, multiviewerId)));

    /// <summary>
    /// Renames a copy of the cached preset and sends it through the same update call used for
    /// active multiviewers.
    /// </summary>
    public async Task UpdatePreset(int multiviewerId, string updatedPresetName)
    {
        await ExecuteWithCachedPreset(multiviewerId, preset =>
        {
            var updatedPreset = preset.Copy();
            updatedPreset.Name = updatedPresetName;

            return Task.Run(() => CallSystemManager((s, t) => s.UpdateMultiviewerConfig(t, updatedPreset.MapToMultiviewerConfigData())));
        }, Task.CompletedTask);
    }

    /// <summary>
    /// Overwrites a preset's background colour and view list with those of an active multiviewer
    /// while keeping the preset's other settings; both ids must be cached, otherwise nothing is
    /// sent.
    /// </summary>
    public async Task UpdatePreset(int targetMultiviewerId, int presetId)
    {
        await ExecuteWithCachedPreset(presetId, preset =>
            ExecuteWithCachedMultiviewer(targetMultiviewerId, multiviewer =>
            {
                var updatedPreset = preset.Copy();
                updatedPreset.BackgroundColor = multiviewer.BackgroundColor;

                return Task.Run(() => CallSystemManager((s, t) => s.UpdateMultiviewerConfig(t, updatedPreset.MapToMultiviewerConfigData(viewDataModels: multiviewer.MultiviewerViews))));
            }, Task.CompletedTask), Task.CompletedTask);
    }

    /// <summary>
    /// Loading a preset, operator monitor or source monitor layout is carried out by the system
    /// manager; the cache picks up the result through the change events.
    /// </summary>
    public Task LoadPreset(int targetMultiviewerId, int presetId) =>
        Task.Run(() => CallSystemManager((s, t) => s.LoadMultiviewerPreset(t, targetMultiviewerId, presetId)));

    public Task LoadOpMon(int targetMultiviewerId) => Task.Run(() => CallSystemManager((s, t) => s.LoadMultiviewerOpMon(t, targetMultiviewerId)));

    public Task LoadSourceMon(int targetMultiviewerId) => Task.Run(() => CallSystemManager((s, t) => s.LoadMultiviewerSourceMon(t, targetMultiviewerId)));
    #endregion

    /// <summary>
    /// Local and remote change events refetch only when the current access type matches the event's
    /// side, so each connection reacts to one of the two.
    /// </summary>
    private void Smc_MultiviewerConfigurationsChanged() =>
        ExecuteIfAccessTypeMatches(AccessType.Local, GetMultiviewersUpdate);

    private void Smc_RemoteMultiviewerConfigurationsChanged() =>
        ExecuteIfAccessTypeMatches(AccessType.Remote, GetMultiviewersUpdate);

    /// <summary>
    /// Data-object changes refetch only when the change type equals DataTypes.Multiviewers.
    /// </summary>
    private void Smc_DataObjectChanged(object? sender, DataObjectChangedEventArgs e)
    {
        if (e.ChangeTypes == DataTypes.Multiviewers)
            GetMultiviewersUpdate();
    }

    /// <summary>
    /// Rebuilds the frame views: all frame views leave the pool, frames the comparer no longer
    /// finds in the new list leave _frames, then each incoming frame is mapped to a view and
    /// stored.
    /// </summary>
    private void HandleFramesUpdated(IEnumerable<IFrameModel> updatedFrames)
    {
        lock (_lock)
        {
            foreach (var viewToRemove in _views.Where(x => x.Value.ViewType == ViewType.Frame).ToList())
                _views.TryRemove(viewToRemove.Key, out _);

            // Cast back to the frame interface because the comparison runs through the comparer's
            // identity type.
            var framesToRemove = _frames.Values.Except(updatedFrames, _identityComparer).Cast<IFrameModel>().ToList();
            foreach (var frameToRemove in framesToRemove)
                _frames.TryRemove(frameToRemove.Id, out _);

            foreach (var frame in updatedFrames)
            {
                var updatedMultiviewerView = frame.MapToMultiviewerView();
                var frameId = _views.FirstOrDefault(x => x.Value.ViewType == ViewType.Frame && x.Value.Id == frame.Id).Key;
                // A default GUID from FirstOrDefault means no existing key, so a new one is
                // generated.
                frameId = frameId == default ? Guid.NewGuid() : frameId;

                _views.AddOrUpdate(frameId, updatedMultiviewerView, (id, oldModel) => updatedMultiviewerView);
                _frames.AddOrUpdate(frame.Id, frame, (id, oldModel) => frame);
            }
        }
    }

    /// <summary>
    /// Rebuilds the views for one side, program or preview, leaving the other side's views and
    /// pixel spaces untouched. Besides one view per pixel space it also builds a custom view per
    /// distinct frame area, then refreshes pixel space and output names on the cached multiviewers.
    /// </summary>
    private void HandlePixelSpacesUpdated(IEnumerable<IPixelSpaceModel> updatedPixelSpaces, ViewType viewType)
    {
        lock (_lock)
        {
            var isPreview = viewType == ViewType.Preview;

            // Remove program/preview pixel space VIs
            var pixelSpaceVIsToRemove = _views
                .Where(x =>
                {
                    // Only pixel space and frame-area sections of this side are removed; other VI
                    // section types stay in the pool.
                    if (x.Value.ViewType == viewType && x.Value is ViMultiviewerViewDataModel viVM)
                        return viVM.ViSectionType is ViSectionType.PixelSpace or ViSectionType.FrameAOR;

                    return false;
                })
                .ToList();

            foreach (var viewToRemove in pixelSpaceVIsToRemove)
                _views.TryRemove(viewToRemove.Key, out _);

            // Remove program/preview pixel spaces that are no longer in new pixel spaces
            var pixelSpacesToRemove = _pixelSpaces.Values
                .Where(x => x.IsPreview == isPreview)
                .Except(updatedPixelSpaces, _identityComparer)
                .Cast<IPixelSpaceModel>()
                .ToList();

            // The removal list was filtered by IsPreview, so pixel spaces of the other side
            // survive this update.
            foreach (var pixelSpace in pixelSpacesToRemove)
            {
                _pixelSpaces.TryRemove(pixelSpace.Id, out _);
            }

            // Add/Update program/preview pixel spaces
            foreach (var pixelSpace in updatedPixelSpaces)
            {
                var updatedMultiviewerView = pixelSpace.MapToViMultiviewerView(isPreview);
                // An existing entry is matched by PixelSpaceId among this side's VI views; without
                // one a fresh GUID key is used.
                var viewGuid = _views
                    .Where(x => x.Value.ViewType == viewType && x.Value is ViMultiviewerViewDataModel)
                    .FirstOrDefault(y => ((ViMultiviewerViewDataModel) y.Value).PixelSpaceId == ((ViMultiviewerViewDataModel) updatedMultiviewerView).PixelSpaceId).Key;
                viewGuid = viewGuid == default ? Guid.NewGuid() : viewGuid;

                _views.AddOrUpdate(viewGuid, updatedMultiviewerView, (id, oldModel) => updatedMultiviewerView);
                _pixelSpaces.AddOrUpdate(pixelSpace.Id, pixelSpace, (id, oldModel) => pixelSpace);
            }

            // Create a custom region view for each distinct frame area
            foreach (var frame in _frames.Values.DistinctBy(f => new Drawing.Rectangle(f.X, f.Y, f.Width, f.Height)))
            {
                // Frames with identical rectangles produce one custom view. These views are
                // rebuilt only here, so frame changes reach them on the next pixel space update.
                var frameAOR = new RectangleI(frame.X, frame.Y, frame.Width, frame.Height);
                var pixelSpacesInFrame = _pixelSpaces.Values
                    .Where(p => p.IsPreview == isPreview && frameAOR.IntersectsWith(new RectangleI(p.X, p.Y, p.Width, p.Height)))
                    .Select(p => new RectangleI(p.X, p.Y, p.Width, p.Height));
                // Clips the frame to the bounding box of this side's pixel spaces that overlap it.
                // Example: frame (0,0,3840,2160) with pixel spaces (0,0,1920,1080) and
                // (1920,0,1920,1080) gives (0,0,3840,1080).
                var customBounds = RectangleI.Intersect(frameAOR, pixelSpacesInFrame.GetBounds());
                // A result with no area falls back to the whole frame rectangle.
                if (customBounds.Width == 0 || customBounds.Height == 0)
                    customBounds = frameAOR;
                // Custom views take negative ids derived from the frame Id (frame 0 gives -1,
                // frame 3 gives -4) and PixelSpaceId -1, which UpdatePixelSpaceNames matches to no
                // pixel space, so their "Custom Program" or "Custom Preview" name stays.
                var customModel = new ViMultiviewerViewDataModel
                {
                    ViewType = isPreview ? ViewType.Preview : ViewType.Program,
                    ViSectionType = ViSectionType.FrameAOR,

                    Id = frame.Id * -1 - 1,
                    PixelSpaceId = -1,
                };
                customModel.OriginName = $"Custom {customModel.ViewType}";
                customModel.Left = customBounds.X;
                customModel.Top = customBounds.Y;
                customModel.Width = customBounds.Width;
                customModel.Height = customBounds.Height;
                customModel.SectionLeft = customBounds.X;
                customModel.SectionTop = customBounds.Y;
                customModel.SectionWidth = customBounds.Width;
                customModel.SectionHeight = customBounds.Height;
                customModel.Label = new MultiviewerLabelModel { CustomText = customModel.OriginName };
                // Always added under a new GUID; the old custom views of this side were removed at
                // the start of the handler.
                _views.AddOrUpdate(Guid.NewGuid(), customModel, (id, oldModel) => customModel);
            }

            // Names are refreshed here because pixel space display names and output names feed the
            // origin names and labels of views already placed on multiviewers.
            UpdatePixelSpaceNames();
            UpdateOutputNames();
        }
    }

    /// <summary>
    /// Every output is cached, since resolutions and output names need all of them, but only
    /// monitor-mode outputs become placeable views.
    /// </summary>
    private void HandleOutputsUpdated(IEnumerable<IOutputModel> updatedOutputs)
    {
        lock (_lock)
        {
            foreach (var viewToRemove in _views.Where(x => x.Value.ViewType == ViewType.Output).ToList())
                _views.TryRemove(viewToRemove.Key, out _);

            var outputsToRemove = _outputs.Values.Except(updatedOutputs, _identityComparer).Cast<IOutputModel>().ToList();
            foreach (var viewToRemove in outputsToRemove)
                _outputs.TryRemove(viewToRemove.Id, out _);

            foreach (var output in updatedOutputs)
            {
                _outputs.AddOrUpdate(output.Id, output, (id, oldModel) => output);

                if (IsVIOutput(output.Mode))
                {
                    var updatedMultiviewerView = output.MapToMultiviewerView();
                    var outputGuid = _views.FirstOrDefault(x => x.Value.ViewType == ViewType.Output && x.Value.Id == output.Id).Key;
                    outputGuid = outputGuid == default ? Guid.NewGuid() : outputGuid;

                    _views.AddOrUpdate(outputGuid, updatedMultiviewerView, (id, oldModel) => updatedMultiviewerView);
                }
            }

            // Output sizes changed, so multiviewers on those outputs get their width and height
            // recomputed.
            UpdateMultiviewerResolutions();
        }
    }

    /// <summary>
    /// OpMon and SourceMon outputs are the only modes offered as views.
    /// </summary>
    private bool IsVIOutput(OutputMode mode)
    {
        switch (mode)
        {
            case OutputMode.OpMon:
            case OutputMode.SourceMon:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Rebuilds input views the same way as frames: clear all input views, prune _inputs by the
    /// comparer, then map and store each incoming input.
    /// </summary>
    private void HandleInputsUpdated(IEnumerable<IInputModel> updatedInputs)
    {
        lock (_lock)
        {
            foreach (var viewToRemove in _views.Where(x => x.Value.ViewType == ViewType.Input).ToList())
                _views.TryRemove(viewToRemove.Key, out _);

            var inputsToRemove = _inputs.Values.Except(updatedInputs, _identityComparer).Cast<IInputModel>().ToList();
            foreach (var viewToRemove in inputsToRemove)
                _inputs.TryRemove(viewToRemove.Id, out _);

            foreach (var input in updatedInputs)
            {
                var updatedMultiviewerView = input.MapToMultiviewerView();
                var inputGuid = _views.FirstOrDefault(x => x.Value.ViewType == ViewType.Input && x.Value.Id == input.Id).Key;
                inputGuid = inputGuid == default ? Guid.NewGuid() : inputGuid;

                _views.AddOrUpdate(inputGuid, updatedMultiviewerView, (id, oldModel) => updatedMultiviewerView);
                _inputs.AddOrUpdate(input.Id, input, (id, oldModel) => input);
            }
        }
    }

    /// <summary>
    /// Multiviewers are fetched before presets; both publish through their own subject.
    /// </summary>
    private void GetMultiviewersUpdate()
    {
        GetMultiviewers();
        GetMultiviewerPresets();
    }

    /// <summary>
    /// Fetches active configurations, labels every view of the new models, then merges them into
    /// the cache so the dictionary keeps its entries for unchanged ids while taking the new model
    /// objects.
    /// </summary>
    private void GetMultiviewers()
    {
        var allMultiviewers = CallSystemManager((s, t) => s.GetActiveMultiviewerConfigs(t)).MapToMultiviewerModels() ?? Enumerable.Empty<IMultiviewerModel>();
        // Reuses the sequence when it is already a list so labelling and the diff walk the same
        // objects.
        var allMultiviewersList = allMultiviewers as IList<IMultiviewerModel> ?? allMultiviewers.ToList();

        // Labels are set before merging, so subscribers never see the new models without labels.
        UpdateMultiviewerViewLabels(allMultiviewersList);

        // The diff removes cached ids absent from the new list, swaps in new objects for ids in
        // both, and adds new ids.
        var updateArgs = UpdateListInPlaceArgs.Create(_multiviewers.Values, allMultiviewersList, _identityComparer);

        updateArgs.RemoveItemsNotInNewList((itemToRemove, items) => _multiviewers.TryRemove(itemToRemove.Id, out _));
        // TryUpdate replaces only if the entry still holds the value read just before; if another
        // thread changed it meanwhile, the update is skipped.
        updateArgs.UpdateOldItemsIfInBothLists((updatedItem, items) =>
        {
            if (updatedItem is IMultiviewerModel multiviewer)
                _multiviewers.TryUpdate(multiviewer.Id, multiviewer, _multiviewers[multiviewer.Id]);
        });
        updateArgs.AddItemsNotInOldList((itemToAdd, items) =>
        {
            if (itemToAdd is IMultiviewerModel multiviewer)
                _multiviewers.TryAdd(multiviewer.Id, multiviewer);
        });

        // Resolutions and names are reapplied because the fetched models carry none of the values
        // the source handlers had written into the old ones.
        UpdateMultiviewerResolutions();
        UpdatePixelSpaceNames();
        UpdateOutputNames();

        _multiviewersUpdated.OnNext(_multiviewers.Values);
    }

    /// <summary>
    /// Same in-place diff as GetMultiviewers for inactive configurations, without labelling,
    /// resolution or name updates.
    /// </summary>
    private void GetMultiviewerPresets()
    {
        var allPresets = CallSystemManager((s, t) => s.GetInactiveMultiviewerConfigs(t)).MapToMultiviewerModels() ?? Enumerable.Empty<IMultiviewerModel>();
        var updateArgs = UpdateListInPlaceArgs.Create(_multiviewerPresets.Values, allPresets, _identityComparer);

        updateArgs.RemoveItemsNotInNewList((itemToRemove, items) => _multiviewerPresets.TryRemove(itemToRemove.Id, out _));
        updateArgs.UpdateOldItemsIfInBothLists((updatedItem, items) =>
        {
            if (updatedItem is IMultiviewerModel multiviewer)
                _multiviewerPresets.TryUpdate(multiviewer.Id, multiviewer, _multiviewerPresets[multiviewer.Id]);
        });
        updateArgs.AddItemsNotInOldList((itemToAdd, items) =>
        {
            if (itemToAdd is IMultiviewerModel multiviewer)
                _multiviewerPresets.TryAdd(multiviewer.Id, multiviewer);
        });

        _multiviewerPresetsUpdated.OnNext(_multiviewerPresets.Values);
    }

    /// <summary>
    /// Copies width and height from the output whose frame and port match each multiviewer,
    /// updating the cached models in place; the change is published with the next multiviewer
    /// emission.
    /// </summary>
    private void UpdateMultiviewerResolutions()
    {
        var outputList = _outputs.Values;

        // The pre-filter compares OutputPortId with output ids, while the match below compares it
        // with the port number of an output on the same frame; both must succeed.
        foreach (var multiviewer in _multiviewers.Values.Where(x => outputList.Any(y => y.Id == x.OutputPortId)).ToList())
        {
            var outputModel = outputList.FirstOrDefault(x => x.PortId.FrameId == multiviewer.FrameId && x.PortId.Port == multiviewer.OutputPortId);
            if (outputModel != null)
            {
                // Width is capped at 4092 and height is taken as is, e.g. a 7680x4320 output gives
                // 4092x4320.
                multiviewer.Width = Math.Min(outputModel.Width, 4092);
                multiviewer.Height = outputModel.Height;
            }

        }
    }

    /// <summary>
    /// Updates VI views on the cached multiviewers: origin name from the matching pixel space, then
    /// a fresh label.
    /// </summary>
    private void UpdatePixelSpaceNames()
    {
        var pixelSpaceList = _pixelSpaces.Values;

        var vIViews = _multiviewers.Values
            .SelectMany(x => x.MultiviewerViews)
            .Where(y => y is ViMultiviewerViewDataModel)
            .Cast<ViMultiviewerViewDataModel>()
            .ToList();

        foreach (var viView in vIViews)
        {
            // Without a matching pixel space the previous origin name is kept.
            viView.OriginName = pixelSpaceList.FirstOrDefault(x => x.Id == viView.PixelSpaceId)?.DisplayName ?? viView.OriginName;
            // With no label maker the label is cleared to an empty string rather than left
            // unchanged.
            viView.LabelText = _multiviewerLabelMaker?.GetLabel(viView.MapToMultiviewerViewData()) ?? string.Empty;
        }
    }

    /// <summary>
    /// The inputId is the index in DrawingData.Inputs, matched against each input view's
    /// InputNumber across all cached multiviewers.
    /// </summary>
    private void UpdateInputLabels(int inputId)
    {
        var inputVIViews = _multiviewers.Values
            .SelectMany(x => x.MultiviewerViews)
            .Where(y => y is InputMultiviewerViewDataModel x)
            .Cast<InputMultiviewerViewDataModel>()
            .Where(x => x.InputNumber == inputId)
            .ToList();

        foreach (var inputVIView in inputVIViews)
        {
            inputVIView.LabelText = _multiviewerLabelMaker?.GetLabel(inputVIView.MapToMultiviewerViewData()) ?? string.Empty;
        }
    }


    /// <summary>
    /// Output views get their origin name from the output whose Id equals OutputNumber, shown
    /// one-based, e.g. Id 0 named Main gives "1 - Main"; unmatched views keep their name.
    /// </summary>
    private void UpdateOutputNames()
    {
        var outputList = _outputs.Values;

        var outputViews = _multiviewers.Values
            .SelectMany(x => x.MultiviewerViews)
            .Where(x => x is OutputMultiviewerViewDataModel)
            .Cast<OutputMultiviewerViewDataModel>()
            .ToList();

        foreach (var viView in outputViews)
        {
            var outputModel = outputList.FirstOrDefault(x => x.Id == viView.OutputNumber);
            if (outputModel != null)
                viView.OriginName = $"{outputModel.Id + 1} - {outputModel.Name}";
        }
    }

    /// <summary>
    /// Returns the smallest non-negative Id not used in the list by counting up from 0, e.g. {0, 1,
    /// 2} gives 3 and an empty list gives 0.
    /// </summary>
    public int GetUniqueId(IList<IMultiviewerViewDataModel> multiviewerViews)
    {
        var newId = 0;

        while (multiviewerViews.Any(x => x.Id == newId)) newId++;

        return newId;
    }

    #region Private Methods
    /// <summary>
    /// Runs the work synchronously on the cached multiviewer and returns its result, or
    /// defaultReturn when the Id is not cached; for Task results the caller awaits the returned
    /// task.
    /// </summary>
    private T ExecuteWithCachedMultiviewer<T>(int multiviewerId, Func<IMultiviewerModel, T> work, T defaultReturn)
    {
        if (_multiviewers.TryGetValue(multiviewerId, out var multiviewer))
            return work(multiviewer);

        return defaultReturn;
    }

    /// <summary>
    /// Preset counterpart of ExecuteWithCachedMultiviewer, looking up the preset cache.
    /// </summary>
    private T ExecuteWithCachedPreset<T>(int presetId, Func<IMultiviewerModel, T> work, T defaultReturn)
    {
        if (_multiviewerPresets.TryGetValue(presetId, out var preset))
            return work(preset);

        return defaultReturn;
    }

    /// <summary>
    /// Unlike the other edits, alignment writes the new bounds straight into the cached
    /// multiviewer's views and then sends that list.
    /// </summary>
    private Task AlignWithCachedMultiviewer(AlignmentType alignment, Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign)
    {
        var updatedMultiviewerViews = ExecuteWithCachedMultiviewer(multiviewerId, multiviewer => Align(alignment, rectToAlignTo, viewsToAlign, multiviewer), Enumerable.Empty<IMultiviewerViewDataModel>());

        // The returned sequence is the whole view list, so it is non-empty whenever the
        // multiviewer has views, and an update is sent even if no listed id matched.
        return updatedMultiviewerViews is not null && updatedMultiviewerViews.Count() > 0 ? UpdateViews(multiviewerId, updatedMultiviewerViews) : Task.CompletedTask;
    }

    /// <summary>
    /// The target rectangle is mapped to the drawing rectangle type expected by the alignment tool.
    /// </summary>
    private IEnumerable<IMultiviewerViewDataModel> Align(AlignmentType alignment, Rect rectToAlignTo, IEnumerable<int> viewsToAlign, IMultiviewerModel multiviewer) =>
        GetUpdatedBoundsForViews(multiviewer, viewsToAlign, rectangles => _alignmentTool.Align(alignment, rectToAlignTo.MapToDrawingRectangle(), rectangles));

    private Task ArrangeWithCachedMultiviewer(LayoutOptions layoutOptions, int multiviewerId, IEnumerable<int> viewsToAlign)
    {
        var updatedMultiviewerViews = ExecuteWithCachedMultiviewer(multiviewerId, multiviewer => Arrange(layoutOptions, viewsToAlign, multiviewer), Enumerable.Empty<IMultiviewerViewDataModel>());

        return updatedMultiviewerViews is not null && updatedMultiviewerViews.Count() > 0 ? UpdateViews(multiviewerId, updatedMultiviewerViews) : Task.CompletedTask;
    }

    private IEnumerable<IMultiviewerViewDataModel> Arrange(LayoutOptions layoutOptions, IEnumerable<int> viewsToAlign, IMultiviewerModel multiviewer) =>
        GetUpdatedBoundsForViews(multiviewer, viewsToAlign, rectangles => _layoutTool.Arrange(layoutOptions, rectangles));

    /// <summary>
    /// Pulls the selected views' bounds into an array, lets the tool rewrite the array, then writes
    /// the array back to the views by index; the whole view list is returned for sending.
    /// </summary>
    private IEnumerable<IMultiviewerViewDataModel> GetUpdatedBoundsForViews(IMultiviewerModel multiviewer, IEnumerable<int> viewsToManipulate, Action<Rectangle[]> manipulateWork)
    {
        var (updatedMultiviewerViews, viewsToUpdate, updatedBounds) = GetUpdatedViewsAndBoundsArray(multiviewer, viewsToManipulate);

        // The tools return nothing; their results come back only through the array elements.
        manipulateWork(updatedBounds);

        // Relies on the array and the selected list sharing one order, which
        // GetUpdatedViewsAndBoundsArray sets up.
        UpdateMultiviewerViewsBounds(viewsToUpdate, updatedBounds);

        return updatedMultiviewerViews;

        (IEnumerable<IMultiviewerViewDataModel> updatedMultiviewerViews, List<IMultiviewerViewDataModel> selectedViews, Rectangle[] updatedBounds)
             GetUpdatedViewsAndBoundsArray(IMultiviewerModel multiviewerModel, IEnumerable<int> views)
        {
            var updatedMultiviewerViews = multiviewer.MultiviewerViews;

            // Selected views are ordered by their position in the caller's id list, e.g. ids [5,
            // 2] give the rectangles of view 5 then view 2, so the tools see the caller's order.
            var updatedViews = updatedMultiviewerViews
                .Where(x => views.Any(y => y == x.Id))
                .OrderBy(x => views.ToList().IndexOf(x.Id))
                .ToList();

            var updatedBounds = updatedViews
                .Select(x => new Rect(x.Left, x.Top, x.Width, x.Height).MapToDrawingRectangle())
                .ToArray();

            return (updatedMultiviewerViews, updatedViews, updatedBounds);
        }
    }

    /// <summary>
    /// Scales the selected views as a group to the display's width or height and moves the group
    /// onto the display along that axis. Nothing is sent when the multiviewer is not cached or no
    /// view matches.
    /// </summary>
    public Task SizeToDimensionWithCachedMultiviewer(Rect displayBounds, int multiviewerId, IEnumerable<int> views, bool sizeToWidth)
    {
        return ExecuteWithCachedMultiviewer(multiviewerId, updatedMultiviewer =>
        {
            var task = Task.CompletedTask;
            // Resizing works on a copied view list; UpdateViews then sends it with the cached
            // multiviewer's other settings.
            var updatedMultiviewerViews = updatedMultiviewer.Copy().MultiviewerViews;
            var modelsToResize = updatedMultiviewerViews.Where(x => views.Any(y => y == x.Id)).ToList();

            void ResizeViews(IList<IMultiviewerViewDataModel> modelsToUpdate, Rect targetBounds)
            {
                // Calculate the total AOR based on all models
                var currentBounds = GetBoundsUnion(GetViewBoundsArray(modelsToUpdate));

                #region Calculations
                // A width and height scale is retrieved based on the amount the current AOR needs to be stretched to width/height the display
                var (widthScale, heightScale) = GetScaleAmount(displayBounds, currentBounds);

                // Then each view inside the AOR is resized by the width and height scale
                var (widthOffset, heightOffset, totalXOffset, totalYOffset) = GetOffsets(displayBounds, currentBounds, widthScale, heightScale);
                #endregion Calculations

                // Every view is scaled by the same factor and placed relative to the group's union
                // bounds, so gaps between views scale too.
                foreach (var windowView in modelsToUpdate)
                {
                    #region Resizing
                    var bounds = windowView.GetBounds();
                    var (width, height) = GetResizedWidthAndHeight(bounds.Width, bounds.Height, widthScale, heightScale);
                    var (left, top) = GetLeftAndTop(bounds.X, bounds.Y, currentBounds, (widthOffset, heightOffset, totalXOffset, totalYOffset));
                    #endregion Resizing

                    windowView.Width = width;
                    windowView.Height = height;
                    windowView.Left = left;
                    windowView.Top = top;
                }
            }

            // The resize and send run on a worker task; Task.Run unwraps the inner update task, so
            // the returned task ends when the send ends.
            if (modelsToResize != null && modelsToResize.Count() > 0)
            {
                task = Task.Run(() =>
                {
                    ResizeViews(modelsToResize, displayBounds);
                    return UpdateViews(multiviewerId, updatedMultiviewerViews);
                });
            }

            return task;
        }, Task.CompletedTask);

        #region Resize Helpers
        // Starts from Rect.Empty so the first Union yields that rectangle itself; the result is
        // the smallest rectangle covering all selected views.
        static Rect GetBoundsUnion(IEnumerable<Rect> boundsList)
        {
            var rectUnion = Rect.Empty;
            foreach (var rect in boundsList)
                rectUnion.Union(rect);

            return rectUnion;
        }

        static IEnumerable<Rect> GetViewBoundsArray(IList<IMultiviewerViewDataModel> modelsToResize) =>
            modelsToResize.Select(x =>
            {
                var bounds = x.GetBounds();
                return new Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            });

        // Ratios of target to union size on each axis, e.g. display width 1920 over group width
        // 960 gives 2.
        static (double widthScale, double heightScale) GetScaleAmount(Rect targetBounds, Rect currentBounds) =>
            (targetBounds.Width / currentBounds.Width, targetBounds.Height / currentBounds.Height);

        (double widthOffset, double heightOffset, double totalXOffset, double totalYOffset) GetOffsets(Rect targetBounds, Rect currentBounds, double widthScale, double heightScale)
        {
            // Find the total offsets of the current AOR after resizing width/height
            var heightOffset = (currentBounds.Width * heightScale) - currentBounds.Width; // offset in x
            // The tuple is returned in the order (x growth, y growth): width mode grows x to
            // exactly the target width and y by the height scaled with the width factor; height
            // mode does the reverse.
            var offsetOnTargetWidth = targetBounds.Width - currentBounds.Width;         // offset needed to match target width
            var actualHeightOffset = sizeToWidth ? Convert.ToInt32(offsetOnTargetWidth) : Convert.ToInt32(heightOffset); // if size by width, use target offset. Otherwise, preferred offset wins

            var widthOffset = (currentBounds.Height * widthScale) - currentBounds.Height;  // offset in y
            var offsetOnTargetHeight = targetBounds.Height - currentBounds.Height;       // offset needed to match target height
            var actualWidthOffset = sizeToWidth ? Convert.ToInt32(widthOffset) : Convert.ToInt32(offsetOnTargetHeight); // if size by height, use target offset. Otherwise, preferred offset wins
            var totalXOffset = targetBounds.X - currentBounds.X;                        // Translation in x that will put AOR on the display
            var totalYOffset = targetBounds.Y - currentBounds.Y;                        // Translation in y that will put AOR on the display
            // The destructuring at the call site names these values widthOffset and heightOffset,
            // so there widthOffset is the x growth and heightOffset the y growth.
            return (actualHeightOffset, actualWidthOffset, totalXOffset, totalYOffset);
        }

        (int width, int height) GetResizedWidthAndHeight(int width, int height, double widthScale, double heightScale)
        {
            // Both branches keep the view's aspect ratio: width mode multiplies width and height
            // by the width scale, height mode by the height scale, e.g. 480x270 with scale 2 gives
            // 960x540.
            var ratioOfView1 = width / (height * 1d);
            var widthPreference = width * widthScale;               // just use the w/h scale
            var heightPreference = height * heightScale;            // for the preferred width or height
            var widthBasedOnHScale = heightPreference * ratioOfView1;
            var heightBasedOnWScale = widthPreference / ratioOfView1;

            return (sizeToWidth ? Convert.ToInt32(widthPreference) : Convert.ToInt32(widthBasedOnHScale), sizeToWidth ? Convert.ToInt32(heightBasedOnWScale) : Convert.ToInt32(heightPreference));
        }

        (int left, int top) GetLeftAndTop(int left, int top, Rect bounds, (double widthOffset, double heightOffset, double totalXOffset, double totalYOffset) offsets)
        {
            // The lefts and tops in the AOR must also be offset by the amount that affected the size
            var expandLeftOffset = left + ((left - bounds.X) / bounds.Width) * offsets.widthOffset;
            // Shifts a view by its fraction of the group width times the x growth, which scales
            // its distance from the group's left edge. Example: group (100,50,960,540) on a
            // 1920-wide display, a view at x 580 goes to 580 + 0.5 × 960 = 1060, then -100 to 960.
            var offsetLeftAndTopBasedOnTranslation = expandLeftOffset + offsets.totalXOffset;
            var expandTopOffset = top + ((top - bounds.Top) / bounds.Height) * offsets.heightOffset;
            var offsetTopAndLeftBasedOnTranslation = expandTopOffset + offsets.totalYOffset;

            // Width mode translates only horizontally onto the display's X and keeps the group's
            // scaled top; height mode translates only vertically onto the display's Y.
            return (sizeToWidth ? Convert.ToInt32(offsetLeftAndTopBasedOnTranslation) : Convert.ToInt32(expandLeftOffset), sizeToWidth ? Convert.ToInt32(expandTopOffset) : Convert.ToInt32(offsetTopAndLeftBasedOnTranslation));
        }
        #endregion Resize Helpers
    }

    protected override void ClearData()
    {
    }

    /// <summary>
    /// Index-aligned copy from the manipulated array; Convert.ToInt32 rounds to nearest with ties
    /// to even, so 2.5 becomes 2.
    /// </summary>
    private void UpdateMultiviewerViewsBounds(List<IMultiviewerViewDataModel> viewsToUpdate, Rectangle[] updatedBounds)
    {
        for (var i = 0; i < viewsToUpdate.Count; i++)
        {
            viewsToUpdate[i].Left = Convert.ToInt32(updatedBounds[i].X);
            viewsToUpdate[i].Top = Convert.ToInt32(updatedBounds[i].Y);
            viewsToUpdate[i].Width = Convert.ToInt32(updatedBounds[i].Width);
            viewsToUpdate[i].Height = Convert.ToInt32(updatedBounds[i].Height);
        }
    }

    /// <summary>
    /// Overwrites all four bounds of the view object passed in; SwapWindows uses it on views of its
    /// copied list.
    /// </summary>
    private static void UpdateView(IMultiviewerViewDataModel view1, Int32Rect newBounds)
    {
        view1.Left = newBounds.X;
        view1.Top = newBounds.Y;
        view1.Width = newBounds.Width;
        view1.Height = newBounds.Height;
    }

    /// <summary>
    /// Gives every view of the fetched multiviewers a fresh label, or an empty one without a label
    /// maker, before they enter the cache.
    /// </summary>
    private void UpdateMultiviewerViewLabels(IEnumerable<IMultiviewerModel> multiviewers)
    {
        var multiviewerViews = multiviewers.SelectMany(x => x.MultiviewerViews).ToList();

        foreach (var multiviewerView in multiviewerViews)
        {
            multiviewerView.LabelText = _multiviewerLabelMaker?.GetLabel(multiviewerView.MapToMultiviewerViewData()) ?? string.Empty;
        }
    }
    #endregion Private Methods
}
