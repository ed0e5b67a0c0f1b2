/*
 * Wraps a system manager client in four services that republish its data as reactive streams. The
 * frames, sources and inputs services hook client change events in Startup. When a relevant change
 * arrives for the matching access type, they re-query the client and push a new model list through
 * a BehaviorSubject, so a late subscriber gets the latest list, or an empty one before the first
 * publish. Shutdown unhooks those handlers through CallSystemManager before the base shutdown
 * runs. The label provider instead listens to the pixel-space service's preview and program
 * streams and merges them to answer name lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Prism.Events;
using Calrevel.Common;
using Calrevel.Multiviewer;
using Calrevel.Net;
using ViewType = FENVAVEL.Data.Multiviewer.ViewType;

namespace FENVAVEL.Desktop.Services;

public class SyrovioFrameService : SyrovioServiceBase, IFramesService
{
    /// <summary>
    /// Seeded with an empty sequence so subscribers get a value at once, even before Startup
    /// publishes.
    /// </summary>
    private readonly BehaviorSubject<IEnumerable<IFrameModel>> _framesUpdated = new(Enumerable.Empty<IFrameModel>());

    public SyrovioFrameService(IMessageRouter messageRouter, IEventAggregator eventAggregator)
        : base(messageRouter, eventAggregator)
    {
        // Only the observable view is exposed, so callers can subscribe but cannot push frame
        // lists themselves.
        FramesUpdated = _framesUpdated.AsObservable();
    }

    public IObservable<IEnumerable<IFrameModel>> FramesUpdated { get; }
    public bool IsStarted { get; set; }

    public override void Startup(SystemManagerClient smc)
    {
        base.Startup(smc);

        // With a null client, base startup has still run, but no handlers are attached, IsStarted
        // stays false and nothing is published.
        if (smc is null) return;

        smc.LocalDataObjectChanged += Smc_DataObjectChanged;
        smc.RemoteDataObjectChanged += Smc_RemoteDataObjectChanged;

        IsStarted = true;

        // Initial publish, so subscribers see the current frames without waiting for a change
        // event.
        OnFramesChanged();
    }

    public override void Shutdown()
    {
        // CallSystemManager hands the client in as s, so unhooking uses the same client the
        // handlers were attached to.
        CallSystemManager((s, t) =>
        {
            s.LocalDataObjectChanged -= Smc_DataObjectChanged;
            s.RemoteDataObjectChanged -= Smc_RemoteDataObjectChanged;
        });

        IsStarted = false;

        base.Shutdown();
    }

    /// <summary>
    /// Remote changes refresh only when ExecuteIfAccessTypeMatches accepts Remote; the local
    /// handler below does the same with Local.
    /// </summary>
    private void Smc_RemoteDataObjectChanged(object sender, DataObjectChangedEventArgs args) =>
    ExecuteIfFramesOrAllChanged(args, () => ExecuteIfAccessTypeMatches(AccessType.Remote, OnFramesChanged));

    private void Smc_DataObjectChanged(object sender, DataObjectChangedEventArgs args) =>
        ExecuteIfFramesOrAllChanged(args, () => ExecuteIfAccessTypeMatches(AccessType.Local, OnFramesChanged));

    private void OnFramesChanged()
    {
        // The query result may be null; CreateFrameModels turns that into an empty sequence
        // instead of publishing null.
        var frameConfigs = CallSystemManager((s, t) => s.GetFrameConfigs(t));
        _framesUpdated.OnNext(CreateFrameModels(frameConfigs));
    }

    private IEnumerable<IFrameModel> CreateFrameModels(IEnumerable<FrameConfig> frameConfigs)
    {
        // ToList converts once, so each subscriber that enumerates the published list sees the
        // same models rather than re-running the conversion.
        var models = frameConfigs?.Select(f => SyrovioConfigurationConverter.ToFrameModel(f)).ToList();

        return models ?? Enumerable.Empty<IFrameModel>();
    }

    protected override void ClearData() { }

    private void ExecuteIfFramesOrAllChanged(DataObjectChangedEventArgs args, Action work)
    {
        // Either an exact All value or a set Frames bit triggers work; for example, ChangeTypes of
        // Frames|Sources passes through HasFlag.
        if (args.ChangeTypes == DataTypes.All || args.ChangeTypes.HasFlag(DataTypes.Frames))
            work();
    }
}

public class SyrovioSourcesService : SyrovioServiceBase, ISourcesService
{
    private readonly BehaviorSubject<IEnumerable<ISourceModel>> _sourcesUpdated = new(Enumerable.Empty<ISourceModel>());

    public SyrovioSourcesService(IMessageRouter messageRouter, IEventAggregator eventAggregator)
        : base(messageRouter, eventAggregator)
    {
        SourcesUpdated = _sourcesUpdated.AsObservable();
    }

    public IObservable<IEnumerable<ISourceModel>> SourcesUpdated { get; }

    public override void Startup(SystemManagerClient smc)
    {
        base.Startup(smc);

        if (smc is null) return;

        smc.LocalDataObjectChanged += LocalDataObjectChanged;
        smc.RemoteDataObjectChanged += RemoteDataObjectChanged;

        OnSourcesChanged();
    }

    private void RemoteDataObjectChanged(object sender, DataObjectChangedEventArgs e)
    {
        // Unlike the frames service, only the Sources flag is tested here, with no separate
        // equality check for All.
        if (e.ChangeTypes.HasFlag(DataTypes.Sources))
            ExecuteIfAccessTypeMatches(AccessType.Remote, OnSourcesChanged);
    }

    private void LocalDataObjectChanged(object sender, DataObjectChangedEventArgs e)
    {
        if (e.ChangeTypes.HasFlag(DataTypes.Sources))
            ExecuteIfAccessTypeMatches(AccessType.Local, OnSourcesChanged);
    }

    public override void Shutdown()
    {
        CallSystemManager((s, t) =>
        {
            s.LocalDataObjectChanged -= LocalDataObjectChanged;
            s.RemoteDataObjectChanged -= RemoteDataObjectChanged;
        });

        base.Shutdown();
    }

    private void OnSourcesChanged()
    {
        var sourcesData = CallSystemManager((s, t) => s.GetSources(t));

        // Select is lazy, so each enumeration by a subscriber re-reads sourcesData and builds new
        // SourceModel instances; sources is null when sourcesData is null.
        var sources = sourcesData?.Select(s => new SourceModel()
        {
            Name = s.Name,
            RouterId = s.RouterID,
            RouterInput = s.RouterInput,
        });

        // ReferenceOrEmpty is applied to the possibly null projection before it is published.
        _sourcesUpdated.OnNext(sources.ReferenceOrEmpty());
    }

    protected override void ClearData() { }
}

public class SyrovioInputsService : SyrovioServiceBase, IInputsService
{
    private readonly BehaviorSubject<IEnumerable<IInputModel>> _inputsUpdated = new(Enumerable.Empty<IInputModel>());

    public SyrovioInputsService(IMessageRouter messageRouter, IEventAggregator eventAggregator)
        : base(messageRouter, eventAggregator)
    {
        InputsUpdated = _inputsUpdated.AsObservable();
    }

    public IObservable<IEnumerable<IInputModel>> InputsUpdated { get; }

    public override void Startup(SystemManagerClient smc)
    {
        base.Startup(smc);

        if (smc is null) return;

        // Inputs are derived from frame configs, so this service listens to frame-config events
        // rather than data-object events.
        smc.FrameConfigsChanged += Smc_FrameConfigsChanged;
        smc.RemoteFrameConfigsChanged += Smc_RemoteFrameConfigsChanged;

        OnFrameConfigsChanged();
    }

    public override void Shutdown()
    {
        CallSystemManager((s, t) =>
        {
            s.FrameConfigsChanged -= Smc_FrameConfigsChanged;
            s.RemoteFrameConfigsChanged -= Smc_RemoteFrameConfigsChanged;
        });

        base.Shutdown();
    }

    private void Smc_RemoteFrameConfigsChanged() =>
    ExecuteIfAccessTypeMatches(AccessType.Remote, OnFrameConfigsChanged);

    private void Smc_FrameConfigsChanged() =>
    ExecuteIfAccessTypeMatches(AccessType.Local, OnFrameConfigsChanged);

    private void OnFrameConfigsChanged()
    {
        var frameConfigs = CallSystemManager((s, t) => s.GetFrameConfigs(t));
        var inputs = GetInputsFromFrameConfigs(frameConfigs);

        _inputsUpdated.OnNext(inputs);
    }

    private IEnumerable<IInputModel> GetInputsFromFrameConfigs(IEnumerable<FrameConfig> frameConfigs)
    {
        var inputs = new List<IInputModel>();

        if (frameConfigs is not null)
        {
            // Ids run on across every frame instead of restarting per frame: a frame with 2 inputs
            // followed by one with 3 yields ids 0 and 1, then 2, 3 and 4.
            var id = 0;

            foreach (var frameConfig in frameConfigs)
            {
                // One client call per frame; a count of zero or less adds no inputs for that
                // frame.
                var inputCount = CallSystemManager((s, t) => s.GetInputCount(t, frameConfig.Id));

                for (var inputIndex = 0; inputIndex < inputCount; inputIndex++)
                {
                    inputs.Add(new InputModel()
                    {
                        Id = id,
                        FrameId = frameConfig.Id,
                    });

                    id++;
                }
            }
        }

        return inputs;
    }

    protected override void ClearData() { }
}

public class SyrovioMultiviewerLabelProvider : SyrovioServiceBase, INameProvider
{
    private readonly IPixelSpacesService _pixelSpacesService;

    /// <summary>
    /// Holds the merged list, preview entries first and then program entries, that name lookups
    /// search.
    /// </summary>
    private IEnumerable<IPixelSpaceModel> PixelSpaces { get; set; } = Enumerable.Empty<IPixelSpaceModel>();
    private IEnumerable<IPixelSpaceModel> _previewPixelSpaces = Enumerable.Empty<IPixelSpaceModel>();
    private IEnumerable<IPixelSpaceModel> _programPixelSpaces = Enumerable.Empty<IPixelSpaceModel>();

    public SyrovioMultiviewerLabelProvider(IPixelSpacesService pixelSpacesService, IMessageRouter messageRouter,
        IEventAggregator eventAggregator) : base(messageRouter, eventAggregator)
    {
        _pixelSpacesService = pixelSpacesService;

        // Subscribed in the constructor rather than in Startup, and the returned subscriptions are
        // not kept.
        _pixelSpacesService.PreviewPixelSpacesUpdated.Subscribe((x) => { HandlePixelSpacesUpdated(x, ViewType.Preview); });
        _pixelSpacesService.ProgramPixelSpacesUpdated.Subscribe((x) => { HandlePixelSpacesUpdated(x, ViewType.Program); });
    }

    /// <summary>
    /// An unknown id or a null DisplayName yields an empty string; if an id appears in both
    /// canvases, the preview entry wins because it comes first.
    /// </summary>
    public string GetPixelSpaceName(int pixelSpaceId) => PixelSpaces?.FirstOrDefault(x => x.Id == pixelSpaceId)?.DisplayName ?? string.Empty;

    /// <summary>
    /// Converts the zero-based number for display, so outputNumber 0 gives "Output 1".
    /// </summary>
    public string GetOutputName(int outputNumber) => $"Output {outputNumber+1}";

    /// <summary>
    /// Delegates to DrawingData rather than to any state held by this provider.
    /// </summary>
    public string GetSourceNameFromInputId(int inputId) => DrawingData.GetSourceNameFromInputId(inputId);

    private void HandlePixelSpacesUpdated(IEnumerable<IPixelSpaceModel> updatedPixelSpaces, ViewType canvas)
    {
        if (canvas == ViewType.Preview)
            _previewPixelSpaces = updatedPixelSpaces;
        else if (canvas == ViewType.Program)
            _programPixelSpaces = updatedPixelSpaces;

        // Only the updated canvas's list is replaced, so the other canvas keeps its last list;
        // ToList then snapshots the merge so later lookups do not re-concatenate.
        var listPixelSpaces = _previewPixelSpaces.Concat(_programPixelSpaces).ToList();
        PixelSpaces = listPixelSpaces;
    }

    protected override void ClearData()
    {

    }
}
