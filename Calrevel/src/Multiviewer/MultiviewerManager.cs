/*
 * Keeps the list of multiviewer configurations in step with the system's hardware outputs. A
 * config whose OutputPortId is zero or more is active, meaning it is bound to an output; a
 * negative port id marks an inactive preset. Update is the central write path: it refreshes
 * output-view source rectangles, validates the config, stores it, pushes it to the matching
 * multiviewer output and raises ConfigUpdated. Changes coming back from outputs arrive through
 * OutputConfigLoaded. That handler creates, replaces or removes the matching config, or else
 * refreshes other configs that show the output. _updatingOutputs stops a write to an output from
 * echoing back as a new change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.Extensions;
using Calrevel.SystemManager;

namespace Calrevel.Multiviewer
{
    /// <summary>
    /// Manages the multiviewer configurations
    /// </summary>
    public class MultiviewerManager
    {
        #region --- constants ---

        private static readonly TraceQueue Log = new TraceQueue(typeof(MultiviewerManager));

        #endregion

        #region --- events ---

        /// <summary>
        /// Raised when a config is added to the List
        /// </summary>
        public event Action ConfigAdded;

        /// <summary>
        /// Raised when a config is updated.
        /// </summary>
        public event Action<MultiviewerConfigData> ConfigUpdated;

        #endregion

        #region --- properties ---

        /// <summary>
        /// Gets the multiviewer configurations
        /// </summary>
        public MultiviewerList Configurations
        {
            // Set once in the constructor; every lookup, add and removal below goes through this
            // list.
            get;
        }
        #endregion

        #region --- fields ---
        /// <summary>
        /// Supplies the HAL outputs, output configs, frame configs and pixel spaces that the
        /// methods below read.
        /// </summary>
        private SystemMgr _sys;
        /// <summary>
        /// Holds the ids of outputs this manager is currently writing to. Update and
        /// OutputConfigLoaded add an id before the write and remove it afterwards, so the write
        /// does not echo back as a new change.
        /// </summary>
        private SynchronizedCollection<int> _updatingOutputs = new SynchronizedCollection<int>();

        #endregion

        #region --- constructor ---

        /// <summary>
        /// Constructs a new MultiviewerManager
        /// </summary>
        public MultiviewerManager(SystemMgr sys, MultiviewerList multiviewerList)
        {
            _sys = sys;
            Configurations = multiviewerList;
            // The manager reacts to output changes from here on, so sys must be non-null when
            // constructed.
            _sys.OutputConfigLoaded += OutputConfigLoaded;
        }
        #endregion
        #region --- public members --
        /// <summary>
        /// Gets all configs that aren't assigned to an output.
        /// </summary>
        /// <returns></returns>
        public IList<MultiviewerConfigData> GetInactiveConfigs()
        {
            // A null entry is left out, because IsInactive returns false for null.
            return Configurations.GetAllThatMatch(IsInactive);
        }
        /// <summary>
        /// gets MVs assigned to an output
        /// </summary>
        /// <returns></returns>
        public IList<MultiviewerConfigData> GetActiveConfigs()
        {
            // This is the complement of IsInactive, so it is meant to return every config with
            // OutputPortId of zero or more.
            return Configurations.GetAllThatMatch(c => IsInactive(c) == false);
        }

        /// <summary>
        /// Adds an inactive config to to the list.
        /// </summary>
        /// <param name="config"></param>
        /// <param name="newPresetName"></param>
        /// <returns></returns>
        public bool AddInactiveConfig(MultiviewerConfigData config, string newPresetName)
        {
            // Rejects an empty name, or a name already used by another inactive preset compared
            // case-insensitively; active configs with the same name do not block it.
            if (newPresetName.IsNullOrEmpty() || GetInactiveConfigs().Any(c => c.Name.EqualsIgnoreCase(newPresetName)))
                return false;

            // The edits below go to the clone, so the config passed in keeps its own port id and
            // name.
            var configClone = config.RecursiveMemberwiseClone();
            // Copies the current output config's position and size into the output view first, so
            // the stored preset matches the live output.
            UpdateOutputViewSourceData(configClone);
            //clear
            configClone.OutputPortId = -1;
            configClone.Name = newPresetName;

            if (IsValid(configClone))
            {
                Configurations.Add(configClone);
                // Raises ConfigUpdated rather than ConfigAdded; ConfigAdded is raised only when a
                // new output-bound config is created.
                ConfigUpdated?.Invoke(configClone);
               
                return true;
            }

            Log.Error("Didn't add {0} because it's invalid.", config);

            return false;
        }

        /// <summary>
        /// Removes an inactive config from the list.
        /// </summary>
        /// <param name="id"></param>
        public void RemoveInactiveConfig(int id)
        {
            // GetById can return null; a missing id then takes the error branch, because
            // IsInactive is false for null.
            var deviceConfig = Configurations.GetById(id);
            if (IsInactive(deviceConfig))
            {
                Configurations.Remove(id);
                ConfigUpdated?.Invoke(deviceConfig);
            }

            else
                Log.Error("Didn't remove id:{0} because it's an active configuration.", id);
        }

        /// <summary>
        /// Empties the list without raising ConfigUpdated or ConfigAdded.
        /// </summary>
        public void RemoveAll()
        {
            Configurations.Clear();
        }


        /// <summary>
        /// Gets a configuration.
        /// </summary>
        public MultiviewerConfigData GetConfig(int id)
        {
            return Configurations.GetById(id);
        }

        /// <summary>
        /// gets a configuartion
        /// </summary>
        public MultiviewerConfigData GetConfig(string name)
        {
            return Configurations.GetByName(name);
        }

        /// <summary>
        /// Gets a configuration.
        /// </summary>
        public MultiviewerConfigData GetConfig(int frameID, int outputPortID)
        {
            return Configurations.GetByOutputId(frameID, outputPortID);
        }

        /// <summary>
        /// Adds/Updates a configuration.
        /// </summary>
        public void Update(MultiviewerConfigData config, bool fromOutput = false)
        {
            // Refreshes the output view's source rectangle before validation, so both the stored
            // config and the copy pushed to the output carry current values.
            UpdateOutputViewSourceData(config);

            if (!IsValid(config))
            {
                Log.Error("Didn't update config id:{0} because it's invalid. Config:{1}", config.Id, config);
                return;
            }

            Configurations.Update(config);
            // When HAL is null, output stays null and only the stored list is updated.
            OutputBase output = _sys.HAL?.Outputs.FirstOrDefault(o => o.FrameID == config.FrameId && o.PortID == config.OutputPortId);

            // The config is pushed only when the change did not come from the output itself
            // (fromOutput), the output is in multiviewer mode, no push to it is already running,
            // and its config is an OpMonConfig.
            if (!fromOutput && output != null &&
                output.Mode.IsMultiviewer() && _updatingOutputs.Contains(output.Id) == false &&
                output.Config is OpMonConfig outputConfig)
            {
                // Marks the output before applying, so an OutputConfigLoaded raised by the write
                // is ignored by the handler.
                _updatingOutputs.Add(output.Id);
                // Edits a clone of the output's config rather than its current config, then
                // applies the clone as a whole.
                var copy = output.Config.Clone() as OpMonConfig;
                config.CopyTo(copy, _sys.PixelSpaces);
                output.ApplyOutputConfig(copy);
                _updatingOutputs.Remove(output.Id);
            }
            // Raised whether or not anything was pushed to an output.
            ConfigUpdated?.Invoke(config);
            return;
        }

        /// <summary>
        /// Looks only at the first view of type Output. If it is a MultiviewerViewOutputData and
        /// the system has an output config with an Id equal to its OutputNumber, that view's source
        /// is refreshed.
        /// </summary>
        private void UpdateOutputViewSourceData(MultiviewerConfigData configData)
        {
            OutputConfig outputConfig = null;
            var outputView = configData.Views.FirstOrDefault(x => x.ViewType == ViewType.Output);
            if (outputView is MultiviewerViewOutputData outputViewOutput && (outputConfig = _sys.OutputConfigs?.FirstOrDefault(x => x.Id == outputViewOutput.OutputNumber)) != null)
                UpdateOutputViewSourceData(configData, outputViewOutput.OutputNumber, outputConfig);
        }

        /// <summary>
        /// Returns true only when the view's source rectangle changed, so callers can skip a
        /// needless Update.
        /// </summary>
        private bool UpdateOutputViewSourceData(MultiviewerConfigData config, int outputId, OutputConfig outputConfig)
        {
            var outputView =  config.Views
                .OfType<MultiviewerViewOutputData>().FirstOrDefault(o => o.OutputNumber == outputId);

            if (outputView == null)
                return false;

            // A portrait rotation swaps width and height. For example, a 1920x1080 output rotated
            // to portrait gives a native size of 1080 wide by 1920 high.
            var rotated = outputConfig is IOutputConfigRotation outputConfigAnamorphic &&
                          outputConfigAnamorphic.Rotation.IsPortrait();
            var nativeW = rotated ? outputConfig.VActive : outputConfig.HActive;
            var nativeH = rotated ? outputConfig.HActive : outputConfig.VActive;

            // The source already matches, so nothing is written and false is returned.
            if (outputView.SourceLeft == outputConfig.HStart &&
                outputView.SourceTop == outputConfig.VStart &&
                outputView.SourceWidth == nativeW &&
                outputView.SourceHeight == nativeH)
            {
                return false;
            }

            outputView.SourceLeft = outputConfig.HStart;
            outputView.SourceTop = outputConfig.VStart;
            outputView.SourceWidth = nativeW;
            outputView.SourceHeight = nativeH;
            return true;
        }

        /// <summary>
        /// Finds every config on the same frame that has an output view showing this output number.
        /// Each config whose source rectangle changed goes through Update, which may push it to
        /// that config's own multiviewer output.
        /// </summary>
        private void OutputConfigUpdated(int frameId, int outputNumber, OutputConfig outputConfig)
        {
            var multiviewerConfigs = Configurations.GetAllThatMatch(config =>
                config.FrameId == frameId &&
                config.Views.Any(view => view is MultiviewerViewOutputData o &&
                                         o.OutputNumber == outputNumber));

            foreach (var config in multiviewerConfigs)
            {
               if (UpdateOutputViewSourceData(config, outputNumber, outputConfig))
                   Update(config);
            }
        }

        /// <summary>
        /// Returns true if the configuration is assigned to an output.
        /// </summary>
        public bool IsActive(MultiviewerConfigData config)
        {
            // A null config counts as neither active nor inactive.
            return config != null && config.OutputPortId > -1;
        }

        /// <summary>
        /// Returns true if the configuration is not assigned to an output.
        /// </summary>
        public bool IsInactive(MultiviewerConfigData config)
        {
            return config != null && config.OutputPortId < 0;
        }

        /// <summary>
        /// OpMon and SourceMon rebuild the active multiviewer from scratch. Custom copies an
        /// inactive preset onto it, but only when a preset id is set; every other case returns
        /// false.
        /// </summary>
        public bool LoadPreset(MultiViewerPreset preset)
        {
            if (preset == null)
                return false;

            switch (preset.PresetType)
            {
                case MultiviewerPresetType.OpMon:
                    return LoadOpMon(preset.ActiveMultiviewerId);
                case MultiviewerPresetType.SourceMon:
                    return LoadSourceMon(preset.ActiveMultiviewerId);
                case MultiviewerPresetType.Custom when preset.InactiveMultiviewerId > -1:
                    return LoadPreset(preset.ActiveMultiviewerId, preset.InactiveMultiviewerId);
            }
            return false;
        }

        /// <summary>
        /// Loads a MultiviewerPreset.
        /// </summary>
        /// <param name="mvID">The Active multiviewer id.</param>
        /// <param name="presetID">The Inactive multiviewer id.</param>
        /// <returns>Success.</returns>
        public bool LoadPreset(int mvID, int presetID)
        {
            // The first id is looked up among active configs only and the second among inactive
            // configs only, so swapping them fails.
            var mvConfig = GetActiveConfigs().FirstOrDefault(c => c.Id == mvID);

            if (mvConfig == null)
            {
                Log.Warn($"Could not find Multiviewer ID {mvID}.");
                return false;
            }

            var presetConfig = GetInactiveConfigs().FirstOrDefault(c => c.Id == presetID);

            if (presetConfig == null)
            {
                Log.Warn($"Could not find Multiviewer Preset ID {presetID}.");
                return false;
            }

            // Only the background colour and the views are taken from the preset; the frame, port,
            // id and name of the active config stay as they were.
            mvConfig.BackgroundColor = presetConfig.BackgroundColor;
            // The views are cloned, so editing the active multiviewer later leaves the preset's
            // views unchanged.
            mvConfig.Views = presetConfig.Views.RecursiveMemberwiseClone();

            // Update stores the config and pushes it to its output.
            Update(mvConfig);

            return true;
        }

        /// <summary>
        /// Loads the source monitor.
        /// </summary>
        /// <param name="mvID">The mv identifier.</param>
        /// <returns></returns>
        public bool LoadSourceMon(int mvID)
        {
            var mvConfig = GetActiveConfigs().FirstOrDefault(c => c.Id == mvID);

            if (mvConfig == null)
            {
                Log.Warn($"Could not find Multiviewer ID {mvID}.");
                return false;
            }
            
            // The output is found by the config's frame id and port id; its active size bounds the
            // grid built below.
            var output = _sys.HAL.Outputs.FirstOrDefault(o => o.FrameID == mvConfig.FrameId && o.PortID == mvConfig.OutputPortId);

            if (output == null)
            {
                Log.Warn($"Could not find Output {mvConfig.OutputPortId} on Frame ID {mvConfig.FrameId}.");
                return false;
            }

            // Returns the frame's input ids, which are zero-based; one cell is made for each.
            var inputs = _sys.GetInputIDs(mvConfig.FrameId).ToList();
            
            if (inputs.Count == 0)
            {
                Log.Warn($"Could not find Inputs for Frame ID {mvConfig.FrameId}.");
                return false;
            }

            // The grid uses floor(sqrt(n)) rows and n / rows columns, rounded up. For example, 10
            // inputs give 3 rows and 4 columns, so every input has a cell.
            var rows = (int)Math.Floor(Math.Sqrt(inputs.Count));
            // Integer ceiling of count divided by rows.
            var columns = (inputs.Count + rows - 1) / rows;
            // Width is capped at 4092 before dividing. For example, a 3840x2160 output with 10
            // inputs (4 columns, 3 rows) gives cells of 960 by 720.
            var thumb = new Rectangle(0d, 0d, Math.Min(output.Config.HActive, 4092) / columns, output.Config.VActive / rows);
            // Every cell starts with the same size at the origin; the arranged positions are read
            // back from this array after Arrange.
            var thumbs = inputs.Select(i => thumb).ToArray();
            var layout = new LayoutOptions { Columns = columns, Rows = rows, Spacing = 0, WidthResizingMode = FENVAVEL.Drawing.LayoutResizingMode.Largest, HeightResizingMode = FENVAVEL.Drawing.LayoutResizingMode.Largest, Alignment = FENVAVEL.Drawing.Orientation.Both };
            var tool = new LayoutTool();

            tool.Arrange(layout, thumbs);

            // Views are numbered by position. The label shows the input id plus one, while
            // InputNumber keeps the zero-based id.
            mvConfig.Views = Enumerable.Range(0, inputs.Count).Select(i =>
            {
                var bounds = thumbs[i];
                return new MultiviewerViewInputData
                {
                    Id = i,
                    Label = new MultiviewerLabelData { CustomText = $"Input {inputs[i] + 1}" },
                    Left = (int)bounds.Left,
                    Top = (int)bounds.Top,
                    Width = (int)bounds.Width,
                    Height = (int)bounds.Height,
                    InputNumber = inputs[i]
                };
            }).ToList();

            Update(mvConfig);

            return true;
        }

        /// <summary>
        /// bounds is where the view sits on the multiviewer screen; sectionBounds is the source
        /// region shown. psID is -1 when the section is a whole frame's area rather than one pixel
        /// space.
        /// </summary>
        internal static MultiviewerViewViData CreateViViewData(FENVAVEL.Data.Multiviewer.ViewType viewType, int id, string customText, ViSectionType sectionType, int psID, RectangleI bounds, RectangleI sectionBounds)
        {
            return new MultiviewerViewViData 
            {
                Id = id,
                ViewType = viewType,
                Label = new MultiviewerLabelData { CustomText = customText },
                Left = bounds.Left,
                Top = bounds.Top,
                Width = bounds.Width,
                Height = bounds.Height,

                SectionType = sectionType,
                PixelSpaceId = psID,
                SectionLeft = sectionBounds.Left,
                SectionTop = sectionBounds.Top,
                SectionWidth = sectionBounds.Width,
                SectionHeight = sectionBounds.Height,
            };
        }


        /// <summary>
        /// Loads the op MON.
        /// </summary>
        /// <param name="mvID">The mv identifier.</param>
        /// <param name="pixelSpaceId"></param>
        /// <returns></returns>
        public bool LoadOpMon(int mvID, int pixelSpaceId = -1)
        {
            // Builds a program view and, where one exists, a preview view. They come either from
            // one pixel space or from the combined program and preview areas of the frame.
            var mvConfig = GetActiveConfigs().FirstOrDefault(c => c.Id == mvID);

            if (mvConfig == null)
            {
                Log.Warn($"Could not find Multiviewer ID {mvID}.");
                return false;
            }

            var output = _sys.HAL.Outputs.FirstOrDefault(o => o.FrameID == mvConfig.FrameId && o.PortID == mvConfig.OutputPortId);

            if (output == null)
            {
                Log.Warn($"Could not find Output {mvConfig.OutputPortId} on Frame ID {mvConfig.FrameId}.");
                return false;
            }

            // FrameConfigs is indexed by the config's frame id.
            var frameConfig = _sys.FrameConfigs[mvConfig.FrameId];

            if (frameConfig == null)
            {
                Log.Warn($"Could not find Frame ID {mvConfig.FrameId}.");
                return false;
            }

            PixelSpace pixelSpace = null;
            // An explicit pixel space id wins. A preview pixel space is replaced by its program
            // counterpart, so the program is always the top or only view.
            if (pixelSpaceId > -1)
            {
                pixelSpace = _sys.GetPixelSpace(pixelSpaceId);
                if (pixelSpace?.IsPreview == true)
                    pixelSpace = _sys.GetProgramPixelSpace(pixelSpace.Id);
                if (pixelSpace == null)
                {
                    Log.Warn($"Could not find PixelSpace ID {pixelSpaceId}.");
                    return false;
                }

                if (!frameConfig.FrameAOR.IntersectsWith(pixelSpace.Rect))
                {
                    Log.Warn($"PixelSpace ID {pixelSpaceId} does not intersect with Frame ID {mvConfig.FrameId}.");
                    return false;
                }
            }
            else
            {
                // look for an "All Program" pixel space
                pixelSpace = _sys.PixelSpaces.FirstOrDefault(p => p.IsAllProgram && frameConfig.FrameAOR.Contains(p.Rect));
                // Fallback when there is no All Program pixel space. If exactly one program pixel
                // space touches the frame, the first program pixel space lying wholly inside the
                // frame is taken; this can still be null, and the combined-area branch then runs.
                if (pixelSpace == null && _sys.PixelSpaces.Count(p => p.IsProgram && frameConfig.FrameAOR.IntersectsWith(p.Rect)) == 1)
                    pixelSpace = _sys.PixelSpaces.FirstOrDefault(p => p.IsProgram && frameConfig.FrameAOR.Contains(p.Rect));
            }

            // The drawing area width is capped at 4092, as in LoadSourceMon.
            var areaSize = new SizeI(Math.Min(output.Config.HActive, 4092), output.Config.VActive);

            var views = new List<MultiviewerViewData>();
            // When a preview pixel space exists, the area is split into halves. For example,
            // VActive 1080 gives centerY 540: program fitted into rows 0 to 540 and preview into
            // 540 to 1080, each centred in its half.
            if (pixelSpace != null)
            {
                var previewPs = _sys.GetPreviewPixelSpace(pixelSpace.Id);
                if (previewPs != null)
                {
                    // draw PS/PVW
                    var centerY = areaSize.Height / 2;

                    var thumb = new RectangleI(PointI.Empty, DrawingHelper.DownscaleToMaximumSize(pixelSpace.Rect.Width, pixelSpace.Rect.Height, areaSize.Width, centerY, 0, true));
                    thumb.SetLocation(thumb.CenterTo(new RectangleI(0, 0, areaSize.Width, centerY)));
                    views.Add(CreateViViewData(ViewType.Program, 0, pixelSpace.DisplayName, ViSectionType.PixelSpace, pixelSpace.Id, thumb, pixelSpace.Rect));

                    thumb = new RectangleI(new PointI(), DrawingHelper.DownscaleToMaximumSize(previewPs.Rect.Width, previewPs.Rect.Height, areaSize.Width, centerY, 0, true));
                    thumb.SetLocation(thumb.CenterTo(new RectangleI(0, centerY, areaSize.Width, centerY)));
                    views.Add(CreateViViewData(ViewType.Preview, 1, previewPs.DisplayName, ViSectionType.PixelSpace, previewPs.Id, thumb, previewPs.Rect));
                }
                else
                {
                    // No preview: one program view fitted and centred in the whole area.
                    var thumb = new RectangleI(PointI.Empty, DrawingHelper.DownscaleToMaximumSize(pixelSpace.Rect.Width, pixelSpace.Rect.Height, areaSize.Width, areaSize.Height, 0, true));
                    thumb.SetLocation(thumb.CenterTo(new RectangleI(new PointI(), areaSize)));
                    views.Add(CreateViViewData(ViewType.Program, 0, pixelSpace.DisplayName, ViSectionType.PixelSpace, pixelSpace.Id, thumb, pixelSpace.Rect));
                }
            }
            else
            {
                // gather PGM area
                var srcIds = RectangleI.Intersect(frameConfig.FrameAOR, _sys.PixelSpaces.Where(p => p.IsProgram && frameConfig.FrameAOR.IntersectsWith(p.Rect)).Select(p => p.Rect).GetBounds());

                // Zero width or height means no program pixel space touches this frame, so no view
                // can be built.
                if (srcIds.Width == 0 || srcIds.Height == 0)
                {
                    Log.Warn($"Could not find a PixelSpace for Frame ID {mvConfig.FrameId}.");
                    return false;
                }

                // gather PST area
                var dstIds = RectangleI.Intersect(frameConfig.FrameAOR, _sys.PixelSpaces.Where(p => p.IsPreview && frameConfig.FrameAOR.IntersectsWith(p.Rect)).Select(p => p.Rect).GetBounds());

                if (!dstIds.IsEmptyArea())
                {
                    var centerY = areaSize.Height / 2;
                    
                    var thumb = new RectangleI(PointI.Empty, DrawingHelper.DownscaleToMaximumSize(srcIds.Width, srcIds.Height, areaSize.Width, centerY, 0, true));
                    thumb.SetLocation(thumb.CenterTo(new RectangleI(0, 0, areaSize.Width, centerY)));
                    views.Add(CreateViViewData(ViewType.Program, 0, $"ALL PGM {mvConfig.FrameId + 1}", ViSectionType.All, -1, thumb, srcIds));
                    
                    // The preview reuses the thumb size computed from the program area and is only
                    // moved to the bottom half.
                    thumb.SetLocation(thumb.CenterTo(new RectangleI(0, centerY, areaSize.Width, centerY)));
                    views.Add(CreateViViewData(ViewType.Preview, 1, $"ALL PVW {mvConfig.FrameId + 1}", ViSectionType.All, -1, thumb, dstIds));
                }
                else
                {
                    var thumb = new RectangleI(PointI.Empty, DrawingHelper.DownscaleToMaximumSize(srcIds.Width, srcIds.Height, areaSize.Width, areaSize.Height, 0, true));
                    thumb.SetLocation(thumb.CenterTo(new RectangleI(new PointI(), areaSize)));
                    views.Add(CreateViViewData(ViewType.Program, 0, $"ALL PGM {mvConfig.FrameId + 1}", ViSectionType.All, -1, thumb, srcIds));
                }
            }

            // Replaces all existing views of the config.
            mvConfig.Views = views;

            Update(mvConfig);

            return true;
        }

        /// <summary>
        /// Updates a config based on an output.
        /// </summary>
        public bool UpdateConfig(OutputBase output)
        {
            if (output == null)
                return false;
            
            bool isMultiviewer = output.Mode.IsMultiviewer();
            // The existing config for this output, if any, decides between add, replace and remove
            // below.
            var config = Configurations.GetByOutputId(output.FrameID, output.PortID);

            if (isMultiviewer)
            {
                // make sure there's a configuration for the output
                OpMonConfig opMonConfig = output.Config as OpMonConfig;
                // Converts the output's current settings into a multiviewer config; a null result
                // means the output cannot be described as one.
                var mvConfig = opMonConfig.MapToMultiviewerConfig(output.FrameID, output.PortID, output.Capabilities.HasFlag(OutputCapability.MultiviewerCustom), _sys.PixelSpaces);

                // First time this output is seen as a multiviewer, so its mapped config is added
                // and both events are raised.
                if (config == null)
                {
                    if (mvConfig == null)
                    {
                        Log.Warn($"{output} does not support multiviewer configuration.");
                        return false;
                    }

                    Log.Debug("Adding config, got a new multiviewer output:{0}.", output.Id);
                    Configurations.Add(mvConfig); // ok to add, it's checked for full config before being added to the list.
                    ConfigAdded?.Invoke();
                    ConfigUpdated?.Invoke(mvConfig);
                    return true;
                }

                if (mvConfig == null)
                    return false;

                // Takes the stored config's Id, so the comparison and the update below concern the
                // same entry.
                mvConfig.Id = config.Id;
                
                if (!config.Equals(mvConfig))
                {
                    // fromOutput is true, so the config is not pushed back to the output it was
                    // just read from.
                    Update(mvConfig, true);
                    return true;
                }

            
            }

            else if (config != null)
            {
                Log.Debug("Removing config {0} because the related output is not a multiviewer anymore.", config.Id);
                Configurations.Remove(config.Id);
                ConfigUpdated?.Invoke(config);
                return true;
            }

            // False means no config was added, changed or removed; OutputConfigLoaded then
            // refreshes the source rectangles instead.
            return false;
        }



        /// <summary>
        /// Whether the multiviewer config should be persisted to the config.
        /// </summary>
        private static bool IsValid(MultiviewerConfigData config)
        {
            // Checks only the frame id and each view; a config with no views passes.
            if (config.FrameId < 0)
            {
                Log.Warn("Invalid multiviewer config. FrameID is less than 0.");
                return false;
            }
            foreach (var view in config.Views)
            {
                if (view.BorderThickness < 0 || view.Height < 1 || view.Width < 1)
                {
                    Log.Warn($"Invalid multiviewer config: view border thickness < 0, view width/height < 1, or view top/left < 0.");
                    return false;
                }

                // Each view type must come with its matching data class; Program and Preview both
                // need MultiviewerViewViData. Any other view type makes the config invalid.
                switch (view.ViewType)
                {
                    case ViewType.Preview:
                    case ViewType.Program:
                        if (!(view is MultiviewerViewViData))
                        {
                            Log.Warn($"Invalid multiviewer config: ViewType is Preview, but type is not MultiviewerViewViData.");
                            return false;
                        }
                        break;
                    case ViewType.Input:
                        if (!(view is MultiviewerViewInputData))
                        {
                            Log.Warn($"Invalid multiviewer config: ViewType is Input, but type is not MultiviewerViewInputData.");
                            return false;
                        }
                        break;
                    case ViewType.Output:
                        if (!(view is MultiviewerViewOutputData))
                        {
                            Log.Warn($"Invalid multiviewer config: ViewType is Output, but type is not MultiviewerViewOutputData.");
                            return false;
                        }
                        break;
                    default:
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Skips the event when the sender is not an output, when the change is this manager's own
        /// write (its id is in _updatingOutputs), or when the system reports the output is
        /// configuring a source.
        /// </summary>
        private void OutputConfigLoaded(object sender, EventArgs e)
        {
            // output updated from somewhere - not monviewergeneralsettings. ex, AV Router Dialog.
            if (sender is OutputBase output && _updatingOutputs.Contains(output.Id) == false && _sys.IsOutputConfiguringSource(output.Id) == false)
            {
                try
                {
                    // Kept marked for the whole handler; finally clears the mark even if an update
                    // throws. Updates pushed to other multiviewer outputs are not blocked by this
                    // mark.
                    _updatingOutputs.Add(output.Id);
                    // When the output's own multiviewer config did not change, other multiviewers
                    // that show this output get their source rectangles refreshed.
                    if (!UpdateConfig(output))
                        OutputConfigUpdated(output.FrameID, output.PortID, output.Config);
                }
                finally
                {
                    _updatingOutputs.Remove(output.Id);
                }
            }
        }
        #endregion
    }
}
