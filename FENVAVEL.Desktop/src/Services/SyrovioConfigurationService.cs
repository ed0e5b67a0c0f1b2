/*
 * Keeps an editable hardware configuration (`_configurator`) and a view model of it
 * (`_configurationModel`), and applies resets, edits and layout operations to both under a single
 * lock. Most public methods pass their edit to `InvokeConfigurationUpdate`. That method runs the
 * edit on a thread-pool task, then by default validates by allocating resources, copies the
 * configurator into the model and publishes both through behavior subjects. Layout operations on
 * frames, pixel spaces and outputs turn each item into a rectangle and let the layout or alignment
 * tool move it. They then write cloned items back into the model by id. `ApplyConfiguration`
 * converts the configurator into a device configuration, sends it through `_smc` and reports
 * progress on `ApplyingConfiguration`.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Data.Configuration;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Echo.Configuration.Allocations;
using FENVAVEL.Echo.Configuration.Converters;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Util;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media;
using Calrevel.Common;
using Calrevel.Net;
using Calrevel.Peripherals.Routers;
using static System.Windows.Controls.Canvas;
using Rectangle = FENVAVEL.Drawing.Rectangle;
using Orientation = System.Windows.Controls.Orientation;

namespace FENVAVEL.Desktop.Services
{
    public class SyrovioConfigurationService : SyrovioServiceBase, IConfigurationService
    {
        #region Logging
        /// <summary>
        /// Static, so every instance of the service writes to the same trace source.
        /// </summary>
        static readonly TraceQueue Log = new TraceQueue("SyrovioConfigurationService");
        #endregion

        #region Background
        /// <summary>
        /// The layout tool moves rectangles in place: callers read the new positions back from the
        /// same array they passed in.
        /// </summary>
        private readonly ILayoutTool _layoutTool;
        /// <summary>
        /// Like the layout tool, the alignment tool writes its results into the rectangle array it
        /// receives, which callers then read by index.
        /// </summary>
        private readonly IAlignmentTool _alignmentTool;
        /// <summary>
        /// Seeded with null, so a subscriber that arrives before the first validated update first
        /// receives null.
        /// </summary>
        private readonly BehaviorSubject<Configurator> _configuratorUpdated;
        /// <summary>
        /// Seeded with null; it is pushed after every update, including the unvalidated element
        /// updates.
        /// </summary>
        private readonly BehaviorSubject<IConfigurationModel> _configurationUpdated;
        /// <summary>
        /// True only while `ApplyConfiguration` is running; it starts as false.
        /// </summary>
        private readonly BehaviorSubject<bool> _applyingConfiguration;
        #endregion

        #region Observers
        public IObservable<Configurator> ConfiguratorUpdated { get; }
        public IObservable<IConfigurationModel> ConfigurationUpdated { get; }
        public IObservable<bool> ApplyingConfiguration { get; }
        #endregion

        #region Private Members
        /// <summary>
        /// The same model instance lives for the whole service lifetime and is mutated in place, so
        /// each `ConfigurationUpdated` notification carries the same reference.
        /// </summary>
        private readonly ConfigurationModel _configurationModel = new ConfigurationModel();
        /// <summary>
        /// Replaced as a whole by the two reset methods; every other edit mutates the existing
        /// instance.
        /// </summary>
        private Configurator _configurator = new Configurator();
        /// <summary>
        /// Guards both `_configurator` and `_configurationModel`; `InvokeConfigurationUpdate` and
        /// `ApplyConfiguration` take it around every read or write of them.
        /// </summary>
        private readonly object _lock = new object();
        #endregion

        public SyrovioConfigurationService(IMessageRouter messageRouter, ILayoutTool layoutTool, IAlignmentTool alignmentTool, IEventAggregator eventAggregator) : base(messageRouter, eventAggregator)
        {
            _layoutTool = layoutTool;
            _alignmentTool = alignmentTool;
            // A delegate rather than a copied value, so the model reads the current licence state
            // each time it asks.
            _configurationModel.StereoLicense = () => IsStereoLicensed;
            _configuratorUpdated = new BehaviorSubject<Configurator>(null);
            ConfiguratorUpdated = _configuratorUpdated.AsObservable();
            _configurationUpdated = new BehaviorSubject<IConfigurationModel>(null);
            ConfigurationUpdated = _configurationUpdated.AsObservable();
            _applyingConfiguration = new BehaviorSubject<bool>(false);
            // Exposes the subject itself rather than an `AsObservable` wrapper as the other two
            // observables do.
            ApplyingConfiguration = _applyingConfiguration;
            // Fills the element list from `DataTypes.None` so the model has elements before any
            // reset or update runs.
            _configurationModel.Elements.CopyFrom(ConfigurationServiceExtensions.ToConfigurationElementModels(DataTypes.None));
        }

        #region SyrovioServiceBase
        /// <summary>
        /// Does nothing, so the configurator and model are kept whenever the base class calls this
        /// hook.
        /// </summary>
        protected override void ClearData()
        {
        }
        #endregion

        #region IConfigurationService
        /// <summary>
        /// Rebuilds the configurator from scratch: frames come from the connected device or from
        /// one virtual frame, then one pixel space and five mix effects are added, and element
        /// clear flags are reset.
        /// </summary>
        public async Task ResetConfigurationToDefault()
        {
            await InvokeConfigurationUpdate(() =>
            {
                _configurator = new Configurator();
                // Collects id, model and address for each frame before the configurator is filled,
                // so the fallback below can run when nothing was gathered.
                var frameInfos = new List<(int id, HardwareModel model, string ipAddress)>();
                // Frames are only queried while `_smc` reports a connection, using its current
                // access type.
                if (_smc.IsConnected)
                    frameInfos.AddRange(_smc.GetFrameConfigs(_smc.CurrentAccessType).ReferenceOrEmpty().Select(f => (f.Id, f.Model, f.IPAddress)));

                //If we don't get any frame info from the SYROVIO, create 1 virtual frame
                if (frameInfos.Count == 0)
                    frameInfos.Add((0, HardwareModel.E4K_EVLEDEX_HDMI_4x4, "< Virtual Frame >"));

                // Each frame keeps the id the device reported, and its hardware model is stored as
                // the frame's `Unique` id.
                foreach (var frameInfo in frameInfos)
                {
                    _configurator.Frames.Add(new FrameProperties(frameInfo.id) { Unique = frameInfo.model.ToHardwareModelId() });
                }
                // `First()` always finds an entry because the fallback above guarantees at least
                // one frame; the pixel space's connector comes from that first frame's hardware
                // model.
                _configurator.PixelSpaces.Add(new PixelSpaceProperties(0) { Connector = ModelInfoFactory.GetModelInfo(frameInfos.First().model).Connector.ToIoConnector() });
                _configurator.MixEffectUhdCount = 1;
                _configurator.MixEffectHdCount = 4;
                // Ids come from the running count: the single UHD mix effect gets id 0.
                for (int i = 0; i < _configurator.MixEffectUhdCount; i++)
                {
                    _configurator.MixEffects.Add(new MixEffectConfig()
                    {
                        Id = _configurator.MixEffects.Count,
                        Resolution = MixEffectResolution.UHD,
                        Type = MixEffectType.Normal,
                    });
                }
                // The HD mix effects continue the numbering after the UHD ones, so with 1 UHD and
                // 4 HD they get ids 1 through 4.
                for (int i = 0; i < _configurator.MixEffectHdCount; i++)
                {
                    _configurator.MixEffects.Add(new MixEffectConfig()
                    {
                        Id = _configurator.MixEffects.Count,
                        Resolution = MixEffectResolution.HD,
                        Type = MixEffectType.Normal,
                    });
                }
                // Runs last, after the new configurator is in place, so the next apply clears no
                // data types until the user selects some again.
                ResetElements();
            });
        }

        public async Task ResetConfigurationToCurrent()
        {
            await InvokeConfigurationUpdate(() =>
            {
                // When `_smc` is null or returns no configuration, the edit returns early but
                // `InvokeConfigurationUpdate` still validates and republishes the existing
                // configurator.
                var currentConfig = _smc?.GetCurrentSyrovioConfiguration();
                if (currentConfig is null)
                    return;
                // Replaces the configurator with one converted from the device's current
                // configuration, discarding any unapplied edits.
                _configurator = ConfiguratorToSyrovioConfigurationConverter.ToConfigurator(currentConfig);
                ResetElements();
            });
        }

        /// <summary>
        /// Marks every configuration element as not to be cleared; `ApplyConfiguration` derives
        /// `DataTypesToClear` from these elements.
        /// </summary>
        private void ResetElements() => _configurationModel.Elements.ForEach(e => e.ShouldClear = false);

        /// <summary>
        /// Converts and applies the configurator under the same lock as edits, so no edit can
        /// change it halfway through. `applyToLocal` picks the access type. Any exception is logged
        /// and reported as a false result.
        /// </summary>
        public async Task<bool> ApplyConfiguration(bool applyToLocal, bool shouldForceInvalid)
        {
            // Raised before the background work starts; the matching false below is always sent,
            // because exceptions are caught inside the task.
            _applyingConfiguration.OnNext(true);
            var success = false;
            await Task.Run(() =>
            {
                lock (_lock)
                {
                    try
                    {
                        var syrovioConfiguration = ConfiguratorToSyrovioConfigurationConverter.ToSyrovioConfiguration(_configurator);
                        // Example: two pixel spaces with one preview-enabled gives `EnableAllPGM`
                        // and `EnableAllPVW` both true. With a single pixel space both are false,
                        // whatever its preview state.
                        syrovioConfiguration.EnableAllPGM = syrovioConfiguration.PixelSpaces.Count > 1;
                        syrovioConfiguration.EnableAllPVW = syrovioConfiguration.EnableAllPGM && syrovioConfiguration.PreviewEnabledPixelSpaces.Count > 0;
                        // Uses the element clear flags held by the model, which `UpdateElements`
                        // sets and the resets clear.
                        syrovioConfiguration.DataTypesToClear = _configurationModel.Elements.ToDataTypes();
                        // The out value from the apply call is discarded; only the boolean result
                        // is returned.
                        success = _smc.ApplySyrovioConfiguration(applyToLocal ? AccessType.Local : AccessType.Remote, syrovioConfiguration, out _);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, $"Error applying configuration: {ex.Message}");
                    }
                }
            });
            _applyingConfiguration.OnNext(false);
            return success;
        }

        /// <summary>
        /// Copies the caller's model into the configurator, then the normal validate, copy-back and
        /// publish steps follow.
        /// </summary>
        public async Task UpdateConfiguration(IConfigurationModel configuration) => await InvokeConfigurationUpdate(() => ConfiguratorConverter.CopyTo(configuration, _configurator));

        public IEnumerable<string> GetRouterTypes() => RouterBase.GetRouterList();

        /// <summary>
        /// Width is `CanvasMaxPixels` divided by `CanvasMaxHeight` with integer division, so Width
        /// × Height never exceeds `CanvasMaxPixels`.
        /// </summary>
        public async Task ResetCanvasSize() => await InvokeConfigurationUpdate(() =>
        {
            foreach (var f in _configurationModel.Frames)
            {
                f.X = 0;
                f.Y = 0;
                f.Width = FENVAVEL.Data.Constants.CanvasMaxPixels / FENVAVEL.Data.Constants.CanvasMaxHeight;
                f.Height = FENVAVEL.Data.Constants.CanvasMaxHeight;
            }
        });

        /// <summary>
        /// Sets the same height on every frame in the model; the value is not range-checked here.
        /// </summary>
        public async Task SetCanvasHeight(int newHeight) => await InvokeConfigurationUpdate(() =>
        {
            foreach (var f in _configurationModel.Frames)
                f.Height = newHeight;
        });

        /// <summary>
        /// Sets the same width on every frame in the model; the value is not range-checked here.
        /// </summary>
        public async Task SetCanvasWidth(int newWidth) => await InvokeConfigurationUpdate(() =>
        {
            foreach (var f in _configurationModel.Frames)
                f.Width = newWidth;
        });

        /// <summary>
        /// Updates the frame properties with the given model.
        /// </summary>
        /// <param name="frames">The frames.</param>
        public async Task UpdateFrames(IEnumerable<IFrameModel> frames) => await InvokeConfigurationUpdate(() =>
        {
            //Copy model properties to frame
            frames.ForEach(f => f.CopyTo(_configurator.Frames.FirstOrDefault(p => p.Id == f.Id)));

            // Walks frames in id order to rebuild redundancy groups. The first frame becomes its
            // own master, a frame whose master is itself starts a new group, and any other frame
            // joins the most recent group. Example: ids 0–3 with masters 0,0,2,0 become masters
            // 0,0,2,2.
            int redundancyGroup = -1;
            foreach (var frame in _configurator.Frames.OrderBy(f => f.Id))
            {
                if (redundancyGroup < 0)
                    redundancyGroup = frame.RenewalMasterId = frame.Id;
                else if (frame.RenewalMasterId == frame.Id)
                    redundancyGroup = frame.Id;
                else
                    frame.RenewalMasterId = redundancyGroup;
            }
        });

        /// <summary>
        /// Add a frame to the configuration with create parameters defined by the model.
        /// </summary>
        /// <param name="model">The model for the frame to add.</param>
        public async Task AddFrame(HardwareModel model) => await InvokeConfigurationUpdate(() =>
        {
            // Find a master frame to join.
            var redundancyGroup = 0;
            // Scans from the highest id down and stops at the first frame that is its own master.
            // Example: frames 0–3 with masters 0,0,2,2 join group 2. With no such frame the group
            // stays 0.
            foreach (var frame in _configurator.Frames.OrderByDescending(f => f.Id))
            {
                if (frame.RenewalMasterId == frame.Id)
                {
                    redundancyGroup = frame.Id;
                    break;
                }
            }

            // The new id is the frame count, which is the next free id while ids stay contiguous
            // from 0, as `RemoveFrame` keeps them.
            _configurator.Frames.Add(new FrameProperties(_configurator.Frames.Count) { Unique = model.ToHardwareModelId(), RenewalMasterId = redundancyGroup });
        });

        public async Task RemoveFrame(IFrameModel frameToRemove) => await InvokeConfigurationUpdate(() =>
        {
            // A null or unknown frame leaves the configurator unchanged, but the update still
            // validates and publishes.
            if (frameToRemove is null)
                return;

            //Get the corresponding frame to remove
            var frameProperties = _configurator.Frames.FirstOrDefault(f => f.Id == frameToRemove.Id);
            if (frameProperties is null)
                return;

            // Example: removing id 1 from frames 0–3 whose masters are 0,0,2,2 leaves frames
            // renumbered 0,1,2 with masters 0,1,1.
            _configurator.Frames.Remove(frameProperties);

            //We need to update the indexes ids
            foreach (var f in _configurator.Frames)
            {
                // Frames after the removed one shift down by one, so ids stay contiguous.
                // RenewalMasterId values above the removed id shift down with them.
                if (f.Id > frameProperties.Id)
                    f.Id--;
                if (f.RenewalMasterId > frameProperties.Id)
                    f.RenewalMasterId--;
            }
        });

        /// <summary>
        /// The create function runs inside the lock on the background thread, so the layout is
        /// computed from frame values at that moment. Its clones are copied into the model's frames
        /// by id.
        /// </summary>
        private async Task MoveFrames(Func<IEnumerable<IFrameModel>> create) =>
            await InvokeConfigurationUpdate(() => UpdateItems(_configurationModel.Frames, create()));
        #endregion

        #region Alignment
        public async Task ArrangeCanvasesInGrid(IEnumerable<IFrameModel> selectedList, LayoutOptions layoutOptions) => await MoveFrames(() =>
        {
            var frames = selectedList.ToList();
            // Rectangles are built in the same order as `frames`, so index i in the array pairs
            // with frame i when the results are written back.
            var rectanglesArray = frames.Select(x => new Rectangle(x.X, x.Y, x.Width, x.Height)).ToArray();
            _layoutTool.Arrange(layoutOptions, rectanglesArray);
            return UpdateFramesSizeAndPosition(frames, rectanglesArray);
        });

        public async Task AlignCanvas(IFrameModel referenceCanvas, IEnumerable<IFrameModel> selectedList, AlignAction alignAction) => await MoveFrames(() =>
        {
            var frames = selectedList.ToList();
            var targetsRectangles = selectedList.Select(x => new Rectangle(x.X, x.Y, x.Width, x.Height)).ToList();
            // The reference frame only supplies the target rectangle; it is moved only if it also
            // appears in the selection.
            var referenceRectangle = new Rectangle(referenceCanvas.X, referenceCanvas.Y, referenceCanvas.Width, referenceCanvas.Height);
            var rectanglesArray = targetsRectangles.ToArray();
            _alignmentTool.Align(alignAction.MapToAlignmentType(), referenceRectangle, rectanglesArray);
            return UpdateFramesSizeAndPosition(frames, rectanglesArray);
        });

        public async Task RemoveCanvasSpacing(IEnumerable<IFrameModel> selectedList, Orientation? axisToRemoveSpacing) => await MoveFrames(() =>
        {
            var frames = selectedList.ToList();
            var rectanglesArray = frames.Select(x => new Rectangle(x.X, x.Y, x.Width, x.Height)).ToArray();

            // Horizontal is the default, so a null orientation removes horizontal spacing.
            var layoutOptions = LayoutOptionsHelper.GetRemoveHorizontalSpacingOptions();
            switch (axisToRemoveSpacing)
            {
                case Orientation.Horizontal:
                    layoutOptions = LayoutOptionsHelper.GetRemoveHorizontalSpacingOptions();
                    break;
                case Orientation.Vertical:
                    layoutOptions = LayoutOptionsHelper.GetRemoveVerticalSpacingOptions();
                    break;
            }

            _layoutTool.Arrange(layoutOptions, rectanglesArray);
            return UpdateFramesSizeAndPosition(frames, rectanglesArray);
        });

        /// <summary>
        /// The first selected item is the anchor and is not moved; the gap between it and the
        /// second item sets the spacing for the rest. Example: first at X 0 with width 100 and
        /// second at X 130 gives spacing 30.
        /// </summary>
        public async Task DistributeCanvasesOnAxis(IEnumerable<IFrameModel> selectedList,
            Orientation? arg)
        {
            var first = selectedList.FirstOrDefault();
            // Every item equal to the first is excluded, so the anchor never enters the rectangle
            // array even when selected twice.
            var canvases = selectedList.Where(x=>!x.Equals(first)).ToList();
            var second = canvases.FirstOrDefault();
            // With fewer than two distinct items the method returns before any update, so nothing
            // is validated or published.
            if (first is null || second is null)
                return;
            await MoveFrames(() =>
            {
                var rectanglesArray = canvases.Select(x => new Rectangle(x.X, x.Y, x.Width, x.Height)).ToArray();

                var spacing = second.X - (first.X + first.Width);
                // Horizontal is the default, so a null orientation distributes along X.
                var layoutOptions = LayoutOptionsHelper.GetDistributeOptions(1, 0, spacing);
                switch (arg)
                {
                    case Orientation.Horizontal:
                        layoutOptions = LayoutOptionsHelper.GetDistributeOptions(1, 0, spacing);
                        break;
                    case Orientation.Vertical:
                        // The vertical gap uses Y and Height in the same way: first at Y 0 with
                        // height 50 and second at Y 60 gives spacing 10.
                        var verticalSpacing = second.Y - (first.Y + first.Height);
                        layoutOptions = LayoutOptionsHelper.GetDistributeOptions(0, 1, verticalSpacing);
                        break;
                }
                _layoutTool.Arrange(layoutOptions, rectanglesArray);
                return UpdateFramesSizeAndPosition(canvases, rectanglesArray);
            });
        }

        /// <summary>
        /// Pairs rectangle i with frame i; `frames` must have at least as many entries as the
        /// array.
        /// </summary>
        private List<IFrameModel> UpdateFramesSizeAndPosition(IList<IFrameModel> frames, Rectangle[] rectanglesArray)
        {
            var updatedFramesList = new List<IFrameModel>();
            for (int i = 0; i < rectanglesArray.Length; i++)
            {
                var updatedFrame = GetFrameCopyWithUpdatedSizeAndPosition(frames[i], rectanglesArray[i]);
                updatedFramesList.Add(updatedFrame);
            }

            return updatedFramesList;
        }

        /// <summary>
        /// Works on a clone, so the caller's frame is untouched; the model only changes when
        /// `UpdateItems` copies the clone in. Fractional coordinates are rounded by
        /// `Convert.ToInt32`.
        /// </summary>
        private static IFrameModel GetFrameCopyWithUpdatedSizeAndPosition(IFrameModel frame, Rectangle rectanglesArray)
        {
            var updatedFrame = frame.Clone();
            updatedFrame.X = Convert.ToInt32(rectanglesArray.X);
            updatedFrame.Y = Convert.ToInt32(rectanglesArray.Y);
            updatedFrame.Width = Convert.ToInt32(rectanglesArray.Width);
            updatedFrame.Height = Convert.ToInt32(rectanglesArray.Height);
            return updatedFrame;
        }

        /// <summary>
        /// Private overload for layout work: copies the returned clones into the model's pixel
        /// spaces by id, not into the configurator.
        /// </summary>
        private async Task UpdatePixelSpaces(
            Func<IEnumerable<IPixelSpaceSetupModel>> create) =>
            await InvokeConfigurationUpdate(() => UpdateItems(_configurationModel.PixelSpaces, create()));

        /// <summary>
        /// Public overload: copies each model into the configurator pixel space with the same id,
        /// passing the configurator's background sources along.
        /// </summary>
        public async Task UpdatePixelSpaces(IEnumerable<IPixelSpaceSetupModel> pixelSpaces) => await InvokeConfigurationUpdate(() =>
        {
            pixelSpaces.ForEach(ps => ps.CopyTo(_configurator.PixelSpaces.FirstOrDefault(p => p.Id == ps.Id), _configurator.BackgroundSources));
        });

        public async Task AddPixelSpace(IPixelSpaceSetupModel newPixelSpace) => await InvokeConfigurationUpdate(() =>
        {
            if (newPixelSpace is null)
                return;

            // Set the new id
            newPixelSpace.Id = _configurationModel.PixelSpaces.GetNewId(true);

            _configurator.PixelSpaces.Add(newPixelSpace.ToPixelSpaceProperties());
        });

        public async Task RemovePixelSpaces(IEnumerable<IPixelSpaceSetupModel> pixelSpacesToRemove) => await InvokeConfigurationUpdate(() =>
        {
            _configurator.RemovePixelSpaces(pixelSpacesToRemove.Select(p => p.Id).ToArray());
            // Keeps at least one pixel space: if all were removed, pixel space 0 is recreated with
            // the connector of the model's first frame.
            if(_configurator.PixelSpaces.Count == 0)
            {
                _configurator.PixelSpaces.Add(new PixelSpaceProperties(0) { Connector = ModelInfoFactory.GetModelInfo(_configurationModel.Frames.First().HardwareModel).Connector.ToIoConnector() });
            }
        });

        /// <summary>
        /// Same anchor-and-gap scheme as `DistributeCanvasesOnAxis`, applied to pixel spaces; fewer
        /// than two distinct items returns without an update.
        /// </summary>
        public async Task DistributePixelSpacesOnAxis(IEnumerable<IPixelSpaceSetupModel> pixelSpacesToArrange,
            Orientation axisToRemoveSpacing)
        {
            var first = pixelSpacesToArrange.FirstOrDefault();
            var pixelSpaces = pixelSpacesToArrange.Where(x => !x.Equals(first)).ToList();
            var second = pixelSpaces.FirstOrDefault();
            if (first is null || second is null)
                return;
            await UpdatePixelSpaces(() =>
            {

                var rectanglesArray = CreateRectanglesFromPixelSpaceBounds(pixelSpaces);

                var spacing = second.X - (first.X + first.Width);
                var layoutOptions = LayoutOptionsHelper.GetDistributeOptions(1, 0, spacing);
                switch (axisToRemoveSpacing)
                {
                    case Orientation.Horizontal:
                        layoutOptions = LayoutOptionsHelper.GetDistributeOptions(1, 0, spacing);
                        break;
                    case Orientation.Vertical:
                        var verticalSpacing = second.Y - (first.Y + first.Height);
                        layoutOptions = LayoutOptionsHelper.GetDistributeOptions(0, 1, verticalSpacing);
                        break;
                }

                _layoutTool.Arrange(layoutOptions, rectanglesArray);
                return UpdatePixelSpacesSizeAndPosition(pixelSpaces, rectanglesArray);
            });
        }

        public async Task RemovePixelSpacesSpacing(IEnumerable<IPixelSpaceSetupModel> pixelSpacesToArrange,
            Orientation axisToRemoveSpacing)
        {
            await UpdatePixelSpaces(() =>
            {
                var pixelSpaces = pixelSpacesToArrange.ToList();

                var rectanglesArray = CreateRectanglesFromPixelSpaceBounds(pixelSpaces);
                var layoutOptions = LayoutOptionsHelper.GetRemoveHorizontalSpacingOptions();
                switch (axisToRemoveSpacing)
                {
                    case Orientation.Horizontal:
                        layoutOptions = LayoutOptionsHelper.GetRemoveHorizontalSpacingOptions();
                        break;
                    case Orientation.Vertical:
                        layoutOptions = LayoutOptionsHelper.GetRemoveVerticalSpacingOptions();
                        break;
                }
                _layoutTool.Arrange(layoutOptions, rectanglesArray);
                return UpdatePixelSpacesSizeAndPosition(pixelSpaces, rectanglesArray);
            });
        }

        public async Task ArrangePixelSpacesInGrid(
            IEnumerable<IPixelSpaceSetupModel> pixelSpacesToAlign, LayoutOptions layoutOptions)
        {
            await UpdatePixelSpaces(() =>
            {
                // Materialized once so the rectangle array and the write-back use the same order.
                var models = pixelSpacesToAlign.ToList();

                var targetsRectangles = CreateRectanglesFromPixelSpaceBounds(models);

                var horizontalSpacing = Global.UserPixelSpaceHorizontalSpacing;
                // Grid arrangement snaps to the user's horizontal spacing and starts at the clip area's x, not
                // at the current position of the items.
                _layoutTool.ArrangeSnappedToHorizontalSpacing(options: layoutOptions, rectangles: targetsRectangles, horizontalSpacing: horizontalSpacing, verticalSpacing: layoutOptions.Spacing);

                // The rectangles now hold the grid positions from the snapped arrangement, paired
                // by index with `models`.
                return UpdatePixelSpacesSizeAndPosition(pixelSpaces: models, rectanglesArray: targetsRectangles);
            });
        }

        /// <summary>
        /// The target rectangle is given directly, so it need not be any pixel space's bounds.
        /// </summary>
        public async Task AlignPixelSpacesToRectangle(Rectangle referenceRectangle, IEnumerable<IPixelSpaceSetupModel> pixelSpacesToAlign, AlignAction alignAction)
        {
            await UpdatePixelSpaces(() =>
            {
                var models = pixelSpacesToAlign.ToList();

                var rectanglesArray = CreateRectanglesFromPixelSpaceBounds(models);

                _alignmentTool.Align(alignAction.MapToAlignmentType(), referenceRectangle, rectanglesArray);

                return UpdatePixelSpacesSizeAndPosition(pixelSpaces: models, rectanglesArray: rectanglesArray);
            });
        }

        public async Task AlignPixelSpaces(IPixelSpaceSetupModel referencePixelSpace, IEnumerable<IPixelSpaceSetupModel> pixelSpacesToAlign, AlignAction alignAction)
        {
            await UpdatePixelSpaces(() =>
            {
                var models = pixelSpacesToAlign.ToList();

                var targetsRectangles = pixelSpacesToAlign.Select(x => new Rectangle(x.X, x.Y, x.Width, x.Height)).ToList();
                var referenceRectangle = new Rectangle(referencePixelSpace.X, referencePixelSpace.Y, referencePixelSpace.Width, referencePixelSpace.Height);
                var rectanglesArray = targetsRectangles.ToArray();

                _alignmentTool.Align(alignAction.MapToAlignmentType(), referenceRectangle, rectanglesArray);

                return UpdatePixelSpacesSizeAndPosition(pixelSpaces: models, rectanglesArray: rectanglesArray);
            });
        }

        /// <summary>
        /// Same index pairing as for frames: clones pixel space i, writes rectangle i into it and
        /// returns the clones without touching the originals.
        /// </summary>
        private List<IPixelSpaceSetupModel> UpdatePixelSpacesSizeAndPosition(
            IList<IPixelSpaceSetupModel> pixelSpaces, Rectangle[] rectanglesArray)
        {
            var updatedLutsList = new List<IPixelSpaceSetupModel>();
            for (int i = 0; i < rectanglesArray.Length; i++)
            {
                var updatedLut = pixelSpaces[i].Clone();
                updatedLut.X = Convert.ToInt32(rectanglesArray[i].X);
                updatedLut.Y = Convert.ToInt32(rectanglesArray[i].Y);
                updatedLut.Width = Convert.ToInt32(rectanglesArray[i].Width);
                updatedLut.Height = Convert.ToInt32(rectanglesArray[i].Height);
                updatedLutsList.Add(updatedLut);
            }
            return updatedLutsList;
        }

        private Rectangle[] CreateRectanglesFromPixelSpaceBounds(IEnumerable<IPixelSpaceSetupModel> pixelSpacesToAlign) => pixelSpacesToAlign.Select(x => new Rectangle(x.X, x.Y, x.Width, x.Height)).ToArray();
        #endregion

        #region Output Arranging

        /// <summary>
        /// The stereo pass runs first, on the incoming list, so a left-eye output already carries
        /// its right eye's position when the items are copied into the model.
        /// </summary>
        private void UpdateOutputsSync(IEnumerable<IOutputModel> outputs)
        {
            UpdateStereoLinkedOutputs(outputs);
            UpdateItems(_configurationModel.Outputs, outputs);
        }
        private async Task UpdateOutputs(Func<IEnumerable<IOutputModel>> create) => await InvokeConfigurationUpdate(()=>UpdateOutputsSync(create()));
        public async Task UpdateOutputs(IEnumerable<IOutputModel> outputs) => await InvokeConfigurationUpdate(() => UpdateOutputsSync(outputs));

        /// <summary>
        /// Deactivates the caller's output objects in place and copies them into the model, so the
        /// outputs stay in the model as inactive entries.
        /// </summary>
        public async Task RemoveOutputs(IEnumerable<IOutputModel> outputsToRemove) => await UpdateOutputs(() =>
        {
            outputsToRemove.ForEach(o => DeactivateOutput(o));
            return outputsToRemove;
        });

        /// <summary>
        /// Zeroes position, size and active area, sets the stereo link to -1 (the value
        /// `UpdateStereoLinkedOutputs` treats as no link) and sets the mode to inactive.
        /// </summary>
        private void DeactivateOutput(IOutputModel output)
        {
            output.X = 0;
            output.Y = 0;
            output.Width = 0;
            output.Height = 0;
            output.HActive = 0;
            output.VActive = 0;
            output.StereoLinkedOutputId = -1;
            output.Mode = OutputMode.Inactive;
        }
        public async Task AlignOutputs(IOutputModel referenceOutput, IEnumerable<IOutputModel> outputsToAlign, AlignAction alignAction) => await UpdateOutputs(() =>
        {
            var outputs = outputsToAlign.ToList();
            // Rectangles use the rotated footprint, so a portrait output is aligned by its visible
            // width and height.
            var targetsRectangles = outputsToAlign.Select(x => new Rectangle(x.X, x.Y, GetWidthBasedOnRotation(x), GetHeightBasedOnRotation(x))).ToList();

            var referenceRectangle = new Rectangle(referenceOutput.X, referenceOutput.Y, GetWidthBasedOnRotation(referenceOutput), GetHeightBasedOnRotation(referenceOutput));
            var rectanglesArray = targetsRectangles.ToArray();
            _alignmentTool.Align(alignAction.MapToAlignmentType(), referenceRectangle, rectanglesArray);
            var updatedOutputsInBound = UpdateOutputsSizeAndPosition(outputs, rectanglesArray);
            return updatedOutputsInBound;
        });

        public async Task AlignOutputsToRectangle(Rectangle referenceRectangle, IEnumerable<IOutputModel> pixelSpacesToAlign, AlignAction alignAction) => await UpdateOutputs(() =>
        {
            var outputs = pixelSpacesToAlign.ToList();

            // Uses the same rotation-aware rectangles as `AlignOutputs`, against a caller-supplied
            // reference.
            var rectanglesArray = CreateRectanglesFromOutputBounds(outputs);

            _alignmentTool.Align(alignAction.MapToAlignmentType(), referenceRectangle, rectanglesArray);
            return UpdateOutputsSizeAndPosition(outputs, rectanglesArray);
        });

        public async Task ArrangeOutputsInGrid(IEnumerable<IOutputModel> outputsToAlign, LayoutOptions layoutOptions) => await UpdateOutputs(() =>
        {
            var outputs = outputsToAlign.ToList();

            var targetsRectangles = CreateRectanglesFromOutputBounds(outputs);

            _layoutTool.Arrange(layoutOptions, targetsRectangles);
            var updatedOutputsToAlign = UpdateOutputsSizeAndPosition(outputs, targetsRectangles);
            return updatedOutputsToAlign;
        });

        public async Task RemoveSpacing(IEnumerable<IOutputModel> outputsToArrange, Orientation axisToRemoveSpacing) => await UpdateOutputs(() =>
        {
            var outputs = outputsToArrange.ToList();
            var targetsRectangles = CreateRectanglesFromOutputBounds(outputs);

            // Horizontal is the default, and the switch covers both orientations.
            var layoutOptions = LayoutOptionsHelper.GetRemoveHorizontalSpacingOptions();
            switch (axisToRemoveSpacing)
            {
                case Orientation.Horizontal:
                    layoutOptions = LayoutOptionsHelper.GetRemoveHorizontalSpacingOptions();
                    break;
                case Orientation.Vertical:
                    layoutOptions = LayoutOptionsHelper.GetRemoveVerticalSpacingOptions();
                    break;
            }

            _layoutTool.Arrange(layoutOptions, targetsRectangles);
            var updatedOutputs = UpdateOutputsSizeAndPosition(outputs, targetsRectangles);
            return updatedOutputs;
        });

        /// <summary>
        /// Same anchor-and-gap scheme as the frame version, measured on the unrotated X, Y, Width
        /// and Height of the first two outputs.
        /// </summary>
        public async Task DistributeOnAxis(IEnumerable<IOutputModel> outputsToArrange, Orientation axisToDistributeOn)
        {
            var first = outputsToArrange.FirstOrDefault();
            var outputs = outputsToArrange.Where(x=>!x.Equals(first)).ToList();
            var second = outputs.FirstOrDefault();
            if (first is null || second is null)
                return;

            await UpdateOutputs(() =>
            {

                var rectanglesArray = CreateRectanglesFromOutputBounds(outputs);

                var spacing = second.X - (first.X + first.Width);
                var layoutOptions = LayoutOptionsHelper.GetDistributeOptions(1, 0, spacing);
                switch (axisToDistributeOn)
                {
                    case Orientation.Horizontal:
                        layoutOptions = LayoutOptionsHelper.GetDistributeOptions(1, 0, spacing);
                        break;
                    case Orientation.Vertical:
                        var verticalSpacing = second.Y - (first.Y + first.Height);
                        layoutOptions = LayoutOptionsHelper.GetDistributeOptions(0, 1, verticalSpacing);
                        break;
                }

                _layoutTool.Arrange(layoutOptions, rectanglesArray);
                var updatedOutputs = UpdateOutputsSizeAndPosition(outputs, rectanglesArray);
                return updatedOutputs;
            });

        }

        /// <summary>
        /// Spreads outputs across the bounds' width, overlapping them when their total width is
        /// larger. Example: bounds 3000 wide and three outputs 1080 wide give overlap −240 and
        /// spacing −120. Each inner edge then gets a 120-pixel blend.
        /// </summary>
        public async Task AutoBlendToRectangle(Rectangle pixelSpaceBounds, IEnumerable<IOutputModel> outputsToBlend)
        {
            var outputCount = outputsToBlend.Count();
            // At least two outputs are needed, because the spacing divides by the count minus one.
            if (outputCount < 2)
                return;

            await UpdateOutputs(() =>
            {
                var outputs = outputsToBlend.ToList();

                // Uses rotated widths, so portrait outputs count their height.
                var overlap = (int)(pixelSpaceBounds.Width - outputsToBlend.Aggregate(0, (totalWidth, o) => totalWidth += GetWidthBasedOnRotation(o)));
                // Integer division truncates toward zero: an overlap of −241 over two gaps gives
                // spacing −120.
                var outputSpacing = overlap / (outputCount - 1);
                var rectanglesArray = HorizontalStackOutputsWithinPixelSpaceBounds(pixelSpaceBounds, outputs, outputSpacing);
                var updatedOutputs = UpdateOutputsSizeAndPosition(outputs, rectanglesArray);
                AdjustBlendsBasedOnOutputSpacing(outputSpacing, updatedOutputs);
                return updatedOutputs;
            });
        }

        /// <summary>
        /// Blend size is the negated spacing; only negative spacing (overlap) enables blends,
        /// otherwise every blend is turned off. Inner edges link to their neighbour's id; the first
        /// output gets no left blend and the last no right blend.
        /// </summary>
        private void AdjustBlendsBasedOnOutputSpacing(int outputSpacing, List<IOutputModel> updatedOutputs)
        {
            var outputCount = updatedOutputs.Count();
            var blend = -1 * outputSpacing;
            for (var i = 0; i < outputCount; ++i)
            {
                var currentOutput = updatedOutputs[i];
                currentOutput.BlendData.Right.IsBlendEnabled = false;
                currentOutput.BlendData.Left.IsBlendEnabled = false;
                if (outputSpacing < 0)
                {
                    if (i != outputCount - 1)
                    {
                        currentOutput.BlendData.Right.IsBlendEnabled = true;
                        currentOutput.BlendData.Right.BlendSize = blend;
                        currentOutput.RightBlendAdjacentOutputId = updatedOutputs[i + 1].Id;
                    }
                    if (i != 0)
                    {
                        currentOutput.BlendData.Left.IsBlendEnabled = true;
                        currentOutput.BlendData.Left.BlendSize = blend;
                        currentOutput.LeftBlendAdjacentOutputId = updatedOutputs[i - 1].Id;
                    }
                }
            }
        }

        /// <summary>
        /// Lays the outputs out as a row with no resizing and the given spacing, then runs two
        /// alignments against the bounds; the Left alignment runs last, so its result is what the
        /// outputs keep.
        /// </summary>
        private Rectangle[] HorizontalStackOutputsWithinPixelSpaceBounds(Rectangle rectangle, IList<IOutputModel> outputs, int outputSpacing)
        {
            var rectanglesArray = CreateRectanglesFromOutputBounds(outputs);

            var layoutOptions = LayoutOptionsHelper.GetArrangeInGridOptions(1, 0);
            layoutOptions.HeightResizingMode =
                layoutOptions.WidthResizingMode =
                    FENVAVEL.Drawing.LayoutResizingMode.None;
            layoutOptions.Spacing = outputSpacing;
            _layoutTool.Arrange(layoutOptions, rectanglesArray);
            _alignmentTool.Align(AlignmentType.Right, rectangle, rectanglesArray);
            //Move to the left edge
            _alignmentTool.Align(AlignmentType.Left, rectangle, rectanglesArray);
            return rectanglesArray;
        }

        /// <summary>
        /// Portrait rotation swaps the axes: a 1920 × 1080 output in portrait occupies 1080
        /// horizontally.
        /// </summary>
        private int GetWidthBasedOnRotation(IOutputModel o) => o.Rotation.IsPortrait() ? o.Height : o.Width;
        private int GetHeightBasedOnRotation(IOutputModel o) => o.Rotation.IsPortrait() ? o.Width : o.Height;

        /// <summary>
        /// Outputs sharing a port are treated as one group: their rotated bounds are unioned and
        /// the whole group is shifted into its frame. A left or top edge outside the frame takes
        /// priority over a right or bottom overflow. Example: frame X 0 width 1920 and group
        /// spanning 1800–2100 shift by −180.
        /// </summary>
        private void EnsureOutputsStayInbounds(IEnumerable<IOutputModel> outputs)
        {
            foreach (var outputGroup in outputs.GroupBy(x => x.PortId))
            {
                // `Rect.Empty` as the start lets the first `Union` simply take the first output's
                // bounds.
                var rect = System.Windows.Rect.Empty;
                foreach (var o in outputGroup)
                {
                    var oWidth = GetWidthBasedOnRotation(o);
                    var oHeight = GetHeightBasedOnRotation(o);
                    rect.Union(new System.Windows.Rect(o.X, o.Y, oWidth, oHeight));
                }

                var xAdjustment = 0d;
                var yAdjustment = 0d;
                var frame = _configurationModel.Frames.FirstOrDefault(f => f.Id == outputGroup.Key.FrameId);

                // With no frame matching the port's frame id both adjustments stay 0 and the group
                // is not moved.
                if (frame != null)
                {
                    xAdjustment = rect.X < frame.X ? frame.X - rect.X : rect.Right > frame.X + frame.Width ? frame.X + frame.Width - rect.Right : xAdjustment;
                    yAdjustment = rect.Y < frame.Y ? frame.Y - rect.Y : rect.Bottom > frame.Y + frame.Height ? frame.Y + frame.Height - rect.Bottom : yAdjustment;
                }
                foreach (var output in outputGroup)
                {
                    output.X += (int)xAdjustment;
                    output.Y += (int)yAdjustment;
                }
            }
        }

        /// <summary>
        /// For each right-eye output linked to an output in the same list that is in left-eye mode,
        /// copies the right eye's X and Y onto the left eye. Links to outputs outside the list are
        /// ignored.
        /// </summary>
        private void UpdateStereoLinkedOutputs(IEnumerable<IOutputModel> outputs)
        {
            IOutputModel parent;
            foreach (var updatedModel in outputs)
            {
                if(updatedModel.Mode == OutputMode.StereoRightEye && updatedModel.StereoLinkedOutputId > -1 && 
                    (parent = outputs.FirstOrDefault(o => o.Id == updatedModel.StereoLinkedOutputId)) != null && parent.Mode == OutputMode.StereoLeftEye)
                {
                    parent.X = updatedModel.X;
                    parent.Y = updatedModel.Y;
                }
            }
        }

        /// <summary>
        /// Pairs rectangle i with output i and returns clones; the originals are not changed.
        /// </summary>
        private List<IOutputModel> UpdateOutputsSizeAndPosition(IList<IOutputModel> outputs, Rectangle[] rectanglesArray)
        {
            var updatedOutputsList = new List<IOutputModel>();
            for (int i = 0; i < rectanglesArray.Length; i++)
            {
                var updatedOuput = GetCopyWithUpdatedSizeAndPosition(outputs[i], rectanglesArray[i]);
                updatedOutputsList.Add(updatedOuput);
            }
            return updatedOutputsList;
        }

        /// <summary>
        /// Undoes the rotation swap used when the rectangles were built: for a portrait output, the
        /// rectangle's width goes back into Height and its height into Width.
        /// </summary>
        private static IOutputModel GetCopyWithUpdatedSizeAndPosition(IOutputModel outputs, Rectangle rectanglesArray)
        {
            var updatedOuput = outputs.Clone();
            updatedOuput.X = Convert.ToInt32(rectanglesArray.X);
            updatedOuput.Y = Convert.ToInt32(rectanglesArray.Y);
            var isPortrait = updatedOuput.Rotation.IsPortrait();
            updatedOuput.Width = Convert.ToInt32(isPortrait ? rectanglesArray.Height : rectanglesArray.Width);
            updatedOuput.Height = Convert.ToInt32(isPortrait ? rectanglesArray.Width : rectanglesArray.Height);
            return updatedOuput;
        }

        private Rectangle[] CreateRectanglesFromOutputBounds(IEnumerable<IOutputModel> outputsToAlign) => outputsToAlign.Select(o => new Rectangle(o.X, o.Y, GetWidthBasedOnRotation(o), GetHeightBasedOnRotation(o))).ToArray();
        #endregion

        #region Routers

        /// <summary>
        /// Works on the model's routers directly, removing by id; routers not found are ignored.
        /// </summary>
        public async Task RemoveRouters(IEnumerable<IRouterModel> routersToRemove) => await InvokeConfigurationUpdate(() => RemoveItems(_configurationModel.Routers, routersToRemove));

        public async Task AddRouter(IRouterModel routerModel) => await InvokeConfigurationUpdate(() =>
        {
            // The id is assigned on the caller's object, which is then added to the model itself
            // rather than a copy.
            routerModel.Id = _configurationModel.Routers.GetNewId(true);

            _configurationModel.Routers.Add(routerModel);
        });

        #endregion

        #region Configuration Elements

        /// <summary>
        /// Passes `validate` false, so no allocation, no configurator copy and no
        /// `ConfiguratorUpdated` run; only `ConfigurationUpdated` is raised after the elements are
        /// copied in.
        /// </summary>
        public async Task UpdateElements(IEnumerable<IConfigurationElementModel> elements) => await InvokeConfigurationUpdate(() => _configurationModel.Elements.CopyFrom(elements), false);

        #endregion

        #region Configuration Conventer

        /// <summary>
        /// Rebuilds both lists from scratch on each call. Ids follow the count in monitor order.
        /// Example: monitors Multiviewer×2, Aux×1, Multiviewer×1 give multiviewers 0–2 and aux 0.
        /// Monitors in other modes add nothing.
        /// </summary>
        public async Task UpdateMonitors(IEnumerable<IMonitorModel> monitors) => await InvokeConfigurationUpdate(() =>
        {
            _configurator.Multiviewers.Clear();
            _configurator.AuxOutputs.Clear();
            foreach (var monitor in monitors)
            {
                switch (monitor.Mode)
                {
                    case OutputMode.Multiviewer:
                        for (int i = 0; i < monitor.Count; i++)
                        {
                            _configurator.Multiviewers.Add(new MultiviewerProperties(_configurator.Multiviewers.Count)
                            {
                                Connector = monitor.Connector.ToIoConnector(),
                                UsedAs = ChannelCapFlags.Out_Multiviewer
                            });
                        }
                        break;
                    case OutputMode.Aux:
                        for (int i = 0; i < monitor.Count; i++)
                        {
                            _configurator.AuxOutputs.Add(new AuxOutputProperties(_configurator.AuxOutputs.Count)
                            {
                                Connector = monitor.Connector.ToIoConnector(),
                                UsedAs = ChannelCapFlags.Out_Aux
                            });
                        }
                        break;
                }
            }
        });

        /// <summary>
        /// Copies each mix effect into the configurator entry with the same id, using the model's
        /// layer mode.
        /// </summary>
        public async Task UpdateMixEffects(IEnumerable<IMixEffectModel> mixEffects) =>
            await InvokeConfigurationUpdate(() => mixEffects.ForEach(m => SyrovioConfigurationConverter.CopyTo(m, _configurator.MixEffects.FirstOrDefault(meProp => meProp.Id == m.Id), _configurationModel.LayerMode)));
        #endregion

        /// <summary>
        /// Updates the source collection of T with items in the updated collection. Note that if an item T is not found in the source collection, it is NOT added.
        /// </summary>
        /// <typeparam name="T">The copyable type that has an id.</typeparam>
        /// <param name="source">The source collection to update.</param>
        /// <param name="updated">The updated collection to copy from.</param>
        private static void UpdateItems<T>(IEnumerable<T> source, IEnumerable<T> updated) where T : IIdentifiable<int>, ICloneable<T>
        {
            // Items are copied into the existing source objects, so references held elsewhere see
            // the new values.
            foreach (var updatedItem in updated)
            {
                var item = source.FirstOrDefault(i => i.Id == updatedItem.Id);
                if (item is null)
                {
                    continue;
                }

                item.CopyFrom(updatedItem);
            }
        }

        /// <summary>
        /// Removes the source collection of T with items in the removed collection.
        /// </summary>
        /// <typeparam name="T">The identifiable type.</typeparam>
        /// <param name="source">The source collection to remove from.</param>
        /// <param name="removed">The collection to remove from the source.</param>
        private static void RemoveItems<T>(IList<T> source, IEnumerable<T> removed) where T : IIdentifiable<int>
        {
            foreach (var removedItem in removed)
            {
                // Each removed item takes out only the first source entry with a matching id.
                var item = source.FirstOrDefault(i => i.Id == removedItem.Id);
                if (item != null)
                    source.Remove(item);
            }
        }

        /// <summary>
        /// Runs the edit on a thread-pool task inside the lock, then, when `validate` is true,
        /// allocates, copies configurator to model and publishes both; otherwise only the model is
        /// published. Subscribers run on that background thread while the lock is held.
        /// </summary>
        private async Task InvokeConfigurationUpdate(Action work, bool validate = true)
        {
            await Task.Run(() =>
            {
                try
                {
                    lock (_lock)
                    {
                        work();
                        if (validate)
                        {
                            ValidateConfiguration();
                            //Copy to model
                            ConfiguratorConverter.CopyFrom(_configurationModel, _configurator);
                            _configuratorUpdated.OnNext(_configurator);
                        }

                        _configurationUpdated.OnNext(_configurationModel);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged here, so the returned task still completes normally
                    // and callers cannot see that the edit failed.
                    Log.Error(ex, $"Error while invoking configuration update: {ex.Message}");
                }
            });
        }

        /// <summary>
        /// Validates the configuration based on existing model and sets the IsValid property and ValidationMessage.
        /// </summary>
        private bool ValidateConfiguration()
        {
            try
            {
                _configurator.AllocateAll();
                _configurationModel.IsValid = true;
                _configurationModel.ValidationMessage = string.Empty;
            }
            catch (InvalidConfigurationException ice)
            {
                _configurationModel.IsValid = false;
                _configurationModel.ValidationMessage = ice.Message;
            }
            catch (Exception ex)
            {
                Log.Warn(ex, $"Configuration validation error: {ex.Message}");
                _configurationModel.IsValid = false;
                _configurationModel.ValidationMessage = ex.Message;
            }

            return _configurationModel.IsValid;
        }
    }
}
