/*
 * Converts between device-side output objects and data objects. GetOutputData flattens an output
 * and its configuration into an OutputData, while CopyTo and MapToMultiviewerConfig translate an
 * operator-monitor configuration to and from a multiviewer view list. Those two multiviewer
 * methods rely on the same id layout: program view first, then preview if present, then large
 * tiles, then small tiles, numbered consecutively. CopyTo finds the tiles by counting up from the
 * lowest input id. The remaining methods compute a pixel clock from timing totals and map a
 * refresh rate to a faster rate for active stereo.
 */
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;
using Calrevel.Common;

namespace Calrevel.Extensions
{
    public static class OutputConfigExtensions
    {
        /// <summary>
        /// Returns null when the output or its Config is null. Base timing and format fields are
        /// copied one for one. Then each optional configuration interface the config implements
        /// adds its own fields. Finally the frame's model info supplies the model name and this
        /// port's resolution limits.
        /// </summary>
        public static OutputData GetOutputData(this OutputBase output)
        {
            var config = output?.Config;
            if (config == null)
            {
                return null;
            }

            // The genlock offsets are stored under the Timing* names; every other field keeps its
            // config name.
            var outputData = new OutputData
            {
                Id = config.Id,
                PortId = new VideoPortId(output.FrameID, output.PortID),
                Name = config.Name,
                Connector = config.Connector,
                HActive = config.HActive,
                VActive = config.VActive,
                HTotal = config.HTotal,
                VTotal = config.VTotal,
                HFrontPorch = config.HFrontPorch,
                VFrontPorch = config.VFrontPorch,
                HSyncWidth = config.HSyncWidth,
                VSyncWidth = config.VSyncWidth,
                RefreshRate = config.RefreshRate,
                ColorSpace = config.ColorSpace,
                Chroma = config.Chroma,
                ColorRange = config.ColorRange,
                HDR =config.HDR,
                BitDepth = config.BitDepth,
                Gamma = config.Gamma,
                Interlaced = config.Interlaced,
                FrameLock = config.FrameLock,
                UseAlternateOutputSync = config.UseAlternateOutputSync,
                TimingVerticalOffset = config.GenlockVOffset,
                TimingHorizontalOffset = config.GenlockHOffset,
                Mode = config.Mode,
                HStart = config.HStart,
                VStart = config.VStart,
                UnscaledAuxSourceType = config.UnscaledAuxSourceType,
                UnscaledAuxSourceId = config.UnscaledAuxSourceId
            };

            // A config can implement any mix of these interfaces, so the checks are independent
            // rather than else-if. Background, color levels, rotation, blend and MST also set a
            // Has* flag, so a reader can tell an absent feature from a default value. Scaled, aux,
            // stereo and SDI set their fields only.
            if (config is IOutputConfigBackground background)
            {
                outputData.HasBackgroundColor = true;
                outputData.BackgroundColor = background.BackgroundColor.ToColorData();
            }

            if (config is IOutputConfigScaled scaled)
            {
                outputData.ScaledSource = scaled.ScaledSource.ToRectangleData();
                outputData.ScaledDest = scaled.ScaledDest.ToRectangleData();
            }

            if (config is IOutputConfigAux aux)
            {
                outputData.AuxSource = aux.AuxSource;
                outputData.AuxSourceRect = aux.AuxSourceRect.ToRectangleData();
                outputData.AuxDestRect = aux.AuxDestRect.ToRectangleData();
            }

            if (config is IOutputConfigColorLevels levels)
            {
                outputData.HasColorLevels = true;
                outputData.Levels = levels.Levels;
            }

            if (config is IOutputConfigRotation rotation)
            {
                outputData.HasRotation = true;
                outputData.Rotation = rotation.Rotation;
            }

            if (config is IOutputConfigBlend blend)
            {
                outputData.HasBlend = true;
                outputData.Blends = blend.Blends;
                outputData.LeftBlendAdjacentOutputId = blend.LeftBlendAdjacentOutputID;
                outputData.RightBlendAdjacentOutputId = blend.RightBlendAdjacentOutputID;
            }

            if (config is IOutputConfigStereo stereo)
            {
                outputData.StereoFirstEye = stereo.StereoFirstEye;
            }

            if (config is IOutputConfigSDI sdi)
            {
                outputData.SDIMode = sdi.SDIMode;
            }

            if (config is IOutputConfigMST mst)
            {
                outputData.HasMST = true;
                outputData.MST = mst.MST;
            }

            // Model info comes from the frame configuration rather than the output config, so the
            // model and limits describe the hardware the output sits on.
            var modelInfo = ModelInfoFactory.GetModelInfo(output.FrameConfig.Model);
            outputData.HardwareModel = modelInfo.Model;
            outputData.Capabilities = output.PermittedAs;

            // Limits are requested by port id and unpacked into the four min/max fields.
            var (minHActive, maxHActive, minVActive, maxVActive) = modelInfo.GetOutputResolutionLimits(output.PortID);
            outputData.HActiveMin = minHActive;
            outputData.HActiveMax = maxHActive;
            outputData.VActiveMin = minVActive;
            outputData.VActiveMax = maxVActive;

            return outputData;
        }

        /// <summary>
        /// Reads a multiviewer view list back into an operator-monitor config. It does nothing
        /// unless both objects are present and the monitor is in Multiviewer mode. pixelSpaces
        /// resolves the pixel-space ids stored on the program and preview views.
        /// </summary>
        public static void CopyTo(this MultiviewerConfigData mvConfig, OpMonConfig opMonConfig, SortedCollection<PixelSpace> pixelSpaces)
        {
            if (mvConfig == null || opMonConfig == null || opMonConfig.Mode != OutputMode.Multiviewer)
            {
                return;
            }

            // MapToMultiviewerConfig stores ToArgb as a uint, and casting back to int restores the
            // same bit pattern for the Color constructor.
            opMonConfig.BackgroundColor = new Color((int)mvConfig.BackgroundColor);

            // Takes the first VI view of each type whose section is a pixel space. If there is
            // none, the result is null and SetAsOpMon receives null for that role.
            var opMonProgram = mvConfig.Views.OfType<MultiviewerViewViData>().Where(v => v.ViewType == ViewType.Program && v.SectionType == ViSectionType.PixelSpace).Select(v => pixelSpaces[v.PixelSpaceId]).FirstOrDefault();
            var opMonPreview = mvConfig.Views.OfType<MultiviewerViewViData>().Where(v => v.ViewType == ViewType.Preview && v.SectionType == ViSectionType.PixelSpace).Select(v => pixelSpaces[v.PixelSpaceId]).FirstOrDefault();
            opMonConfig.SetAsOpMon(opMonProgram, opMonPreview);

            // Tiles are matched by id, not by position in the list. i starts at the lowest input
            // view id and counts up across the large tiles and then the small tiles, matching the
            // order MapToMultiviewerConfig assigns. For example, with program and preview at ids 0
            // and 1 and four large tiles, the large tiles read ids 2 to 5 and the small tiles
            // start at 6. Min throws if there are no input views.
            var i = mvConfig.Views.OfType<MultiviewerViewInputData>().Select(v => v.Id).Min();
            for (var j = 0; j < opMonConfig.LargeTileSourceIds.Length; j++)
            {
                // When no input view has this id, the slot keeps its current source, but i still
                // advances so later slots stay aligned.
                var view = mvConfig.Views.FirstOrDefault(v => v.Id == i) as MultiviewerViewInputData;
                if (view != null)
                {
                    opMonConfig.LargeTileSourceIds[j] = view.InputNumber;
                }

                i++;
            }

            for (var j = 0; j < opMonConfig.SmallTileSourceIds.Count; j++)
            {
                var view = mvConfig.Views.FirstOrDefault(v => v.Id == i) as MultiviewerViewInputData;
                if (view != null)
                {
                    opMonConfig.SmallTileSourceIds[j] = view.InputNumber;
                }

                i++;
            }
        }

        /// <summary>
        /// Builds a multiviewer view list from an operator-monitor config, or returns null when the
        /// config is absent or not in Multiviewer mode. All views draw their ids from one shared
        /// counter, so ids follow insertion order: program, preview, large tiles, small tiles.
        /// </summary>
        public static MultiviewerConfigData MapToMultiviewerConfig(this OpMonConfig opMonConfig, int frameId, int portId, bool showPreview, SortedCollection<PixelSpace> pixelSpaces)
        {
            if (opMonConfig == null || opMonConfig.Mode != OutputMode.Multiviewer)
            {
                return null;
            }

            var views = new List<MultiviewerViewData>();
            var mvConfig = new MultiviewerConfigData { FrameId = frameId, OutputPortId = portId, Name = opMonConfig.Name, BackgroundColor = (uint)opMonConfig.BackgroundColor.ToArgb(), Views = views };

            var id = 0;
            var opMonProgram = pixelSpaces[opMonConfig.OpMonProgramPixelSpaceId];
            // The preview is looked up only when showPreview is true. When it is false, no preview
            // view is added and the program view is scaled to MaxOpMonPgmSize.
            var opMonPreview = showPreview ? pixelSpaces[opMonConfig.OpMonPreviewPixelSpaceId] : null;

            if (opMonProgram != null)
            {
                var opMonProgramPixelSpace = opMonProgram.Rect;
                // ScaleSource fits the pixel-space rectangle into the chosen box. The result sets
                // Left/Top/Width/Height for placement on the monitor, while the Section* fields
                // keep the unscaled source rectangle.
                var opMonProgramOnProgram = OpMonConfig.ScaleSource(opMonProgramPixelSpace, opMonPreview == null ? OpMonConfig.MaxOpMonPgmSize : OpMonConfig.MaxOpMonPvwSize);
                views.Add(new MultiviewerViewViData
                {
                    Id = id++, ViewType = ViewType.Program, PixelSpaceId = opMonConfig.OpMonProgramPixelSpaceId,
                    Label = new MultiviewerLabelData { Position = MultiviewerLabelPosition.TopIn, BackgroundColor = 0xFF646464 },
                    ShowPixelSpaceName = true, BorderColor = 0xFF7F7F7F, BorderThickness = 5,
                    Left = opMonProgramOnProgram.X, Top = opMonProgramOnProgram.Y, Width = opMonProgramOnProgram.Width, Height = opMonProgramOnProgram.Height,
                    SectionType = ViSectionType.PixelSpace, SectionLeft = opMonProgramPixelSpace.X, SectionTop = opMonProgramPixelSpace.Y,
                    SectionWidth = opMonProgramPixelSpace.Width, SectionHeight = opMonProgramPixelSpace.Height
                });
            }
            
            if (opMonPreview != null)
            {
                var opMonPreviewPixelSpace = opMonPreview.Rect;
                var opMonPreviewOnProgram = OpMonConfig.ScaleSource(opMonPreviewPixelSpace, OpMonConfig.MaxOpMonPvwSize);
                // Shifting down by the preview box height stacks the preview under the program
                // view, which is scaled to that same box size whenever a preview exists.
                opMonPreviewOnProgram.Y += OpMonConfig.MaxOpMonPvwSize.Height;
                views.Add(new MultiviewerViewViData
                {
                    Id = id++, ViewType = ViewType.Preview, PixelSpaceId = opMonConfig.OpMonPreviewPixelSpaceId, 
                    Label = new MultiviewerLabelData { Position = MultiviewerLabelPosition.TopIn, BackgroundColor = 0xFF646464 },
                    ShowPixelSpaceName = true, BorderColor = 0xFF7F7F7F, BorderThickness = 5,
                    Left = opMonPreviewOnProgram.X, Top = opMonPreviewOnProgram.Y, Width = opMonPreviewOnProgram.Width, Height = opMonPreviewOnProgram.Height,
                    SectionType = ViSectionType.PixelSpace, SectionLeft = opMonPreviewPixelSpace.X, SectionTop = opMonPreviewPixelSpace.Y,
                    SectionWidth = opMonPreviewPixelSpace.Width, SectionHeight = opMonPreviewPixelSpace.Height
                });
            }

            // Rectangles are consumed in one sequence, large tiles first. The list must therefore
            // hold at least as many entries as both tile collections together.
            var tileRectangles = opMonConfig.GetOsdTilesRectangles();
            var rectangleIndex = 0;

            for (var i = 0; i < opMonConfig.LargeTileSourceIds.Length; i++)
            {
                views.Add(MakeMultiviewerInput(id++, opMonConfig.LargeTileSourceIds[i], tileRectangles[rectangleIndex++]));
            }

            for (var i = 0; i < opMonConfig.SmallTileSourceIds.Count; i++)
            {
                views.Add(MakeMultiviewerInput(id++, opMonConfig.SmallTileSourceIds[i], tileRectangles[rectangleIndex++]));
            }

            return mvConfig;
        }

        /// <summary>
        /// Input tiles share the label and border styling of the program and preview views; only
        /// the id, the source input and the placement vary.
        /// </summary>
        private static MultiviewerViewInputData MakeMultiviewerInput(int id, int input, RectangleI rect) =>
            new MultiviewerViewInputData
            {
                Id = id, ViewType = ViewType.Input, InputNumber = input, Label = new MultiviewerLabelData { Position = MultiviewerLabelPosition.TopIn, BackgroundColor = 0xFF646464 }, ShowSourceName = true,
                BorderColor = 0xFF7F7F7F, BorderThickness = 5, Left = rect.X, Top = rect.Y, Width = rect.Width, Height = rect.Height
            };

        /// <summary>
        /// Multiplies the refresh rate by HTotal and VTotal and halves the result for interlaced
        /// timing; a null config yields 0. For 60, 2200 and 1125 the product is 148,500,000, or
        /// 74,250,000 when interlaced.
        /// </summary>
        public static float GetPixelClockInMhz(this OutputConfig config)
        {
            if (config == null)
            {
                return 0f;
            }

            var pixelclock = config.RefreshRate.ToSingle() * config.HTotal * config.VTotal;
            if (config.Interlaced) { pixelclock /= 2f; }

            return pixelclock;
        }

        /// <summary>
        /// Same computation for a DrawingOutput, whose RefreshRate is used directly as a number
        /// without ToSingle.
        /// </summary>
        public static float GetPixelClockInMhz(this Net.DrawingOutput config)
        {
            if (config == null)
            {
                return 0f;
            }

            var pixelclock = config.RefreshRate * config.HTotal * config.VTotal;
            if (config.Interlaced) { pixelclock /= 2f; }

            return pixelclock;
        }

        /// <summary>
        /// Maps a frame rate to its active-stereo rate: 23.98 and 29.97 both become 59.94, and each
        /// other listed rate doubles. Any other value is returned unchanged.
        /// </summary>
        public static FENVAVEL.Edid.VerticalRefreshRate GetActiveStereoRate(this FENVAVEL.Edid.VerticalRefreshRate verticalRefreshRate)
        {
            switch (verticalRefreshRate)
            {
                case FENVAVEL.Edid.VerticalRefreshRate.FR_23_98: return FENVAVEL.Edid.VerticalRefreshRate.FR_59_94;
                case FENVAVEL.Edid.VerticalRefreshRate.FR_25: return FENVAVEL.Edid.VerticalRefreshRate.FR_50;
                case FENVAVEL.Edid.VerticalRefreshRate.FR_29_97: return FENVAVEL.Edid.VerticalRefreshRate.FR_59_94;
                case FENVAVEL.Edid.VerticalRefreshRate.FR_48: return FENVAVEL.Edid.VerticalRefreshRate.FR_96;
                case FENVAVEL.Edid.VerticalRefreshRate.FR_50: return FENVAVEL.Edid.VerticalRefreshRate.FR_100;
                case FENVAVEL.Edid.VerticalRefreshRate.FR_59_94: return FENVAVEL.Edid.VerticalRefreshRate.FR_119_88;
                case FENVAVEL.Edid.VerticalRefreshRate.FR_60: return FENVAVEL.Edid.VerticalRefreshRate.FR_120;
            }

            return verticalRefreshRate;
        }
    }
}
