/*
 * Converts a Configurator model to a SyrovioConfiguration and back, as a pair of extension methods
 * plus private mapping helpers. The forward path copies frames, outputs, pixel spaces, background
 * sources and stills, locked layers and mix effects, then appends one generated background mix
 * effect per pixel space that carries background content. The reverse path rebuilds these in
 * dependency order: pixel spaces before the background content that looks them up by id. It
 * recomputes each pixel space's tiling from the outputs that lie inside it and skips the generated
 * background mix effects. Several helper mappings collapse values, so a round trip can lose the
 * exact hardware model, the fractional flag at 25 or 50 and unrecognized frame rates.
 */
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.Common;
namespace FENVAVEL.Echo.Configuration.Converters
{
    /// <summary>
    /// Provides extension methods to convert between <see cref="Configurator"/> and <see cref="SyrovioConfiguration"/> objects.
    /// </summary>
    public static class ConfiguratorToSyrovioConfigurationConverter
    {
        /// <summary>
        /// Converts a <see cref="Configurator"/> object to a <see cref="SyrovioConfiguration"/> object.
        /// </summary>
        /// <param name="configurator">The source <see cref="Configurator"/> object.</param>
        /// <returns>A new <see cref="SyrovioConfiguration"/> object populated with data from the <paramref name="configurator"/>.</returns>
        public static SyrovioConfiguration ToSyrovioConfiguration(this Configurator configurator)
        {
            // A null source is rejected before any member is read.
            if (configurator == null) throw new ArgumentNullException(nameof(configurator));

            // Bit depth and stereo mode are fixed here and not taken from the configurator. The
            // collections start empty so the loops below can append to them.
            var syrovioConfig = new SyrovioConfiguration
            {
                VIFieldRate = ConvertToFrameRate(configurator.FrameRate, configurator.IsFractional),
                SystemLayerMode = configurator.SystemLayerMode,
                VIBitDepth = BitDepth.Bits10,
                StereoMode = StereoMode.Off,
                FrameConfigs = new List<FrameConfig>(),
                OutputConfigurations = new List<OutputConfig>(),
                PixelSpaces = new List<PixelSpace>(),
                BackgroundContents = new List<BackgroundContent>(),
                MixEffects = new List<MixEffectConfig>(),
                Routers = new List<RouterData>(),
                PreviewEnabledPixelSpaces = new List<int>()
            };

            // Convert Frame Properties
            foreach (var frame in configurator.Frames)
            {
                // Model goes through GetHardwareModelFromUnique, so Unique 1 always becomes the
                // SDI 4x4 model and any value other than 0, 1 or 2 becomes Unknown.
                var frameConfig = new FrameConfig
                {
                    Id = frame.Id,
                    FrameAOR = frame.AOR.Relative,
                    RenewMasterFrameID = frame.RenewalMasterId,
                    Model = GetHardwareModelFromUnique(frame.Unique)
                };
                syrovioConfig.FrameConfigs.Add(frameConfig);
            }

            // Convert Output Configurations
            bool hasMixEffects = configurator.MixEffects.Any(me => me.Type == MixEffectType.Normal || me.Type == MixEffectType.Aux);
            // UnscaledAux outputs are adjusted by whether any Normal or Aux mix effect exists. If
            // one does, the output takes its source from mix effect source id 0. If none does, the
            // output is demoted to Normal because nothing could feed it.
            syrovioConfig.OutputConfigurations.AddRange(configurator.Outputs.Select(o =>
            {
                OutputConfig oc = o.ToOutputConfig();
                if (oc.Mode == OutputMode.UnscaledAux)
                {
                    if (hasMixEffects)
                    {
                        oc.UnscaledAuxSourceType = UnscaledAuxSourceType.MixEffect;
                        // The id is always 0, whichever mix effects the configurator actually
                        // defines.
                        oc.UnscaledAuxSourceId = 0;
                    }
                    else
                    {
                        oc.Mode = OutputMode.Normal;
                    }
                }
                return oc;
            }));

            // Convert PixelSpaces
            foreach (var ps in configurator.PixelSpaces)
            {
                // Only id, name, absolute rectangle and a default bus are written. Tile counts and
                // active sizes are not stored here; ToConfigurator derives them again from the
                // outputs.
                var pixelSpace = new PixelSpace
                {
                    Id = ps.Id,
                    Name = ps.Name,
                    Rect = ps.Position.Absolute,
                    Bus = default(MixerBus),
                };
                syrovioConfig.PixelSpaces.Add(pixelSpace);
                // ToConfigurator reads this id list back to restore WithPreview, since PixelSpace
                // itself has no preview flag.
                if (ps.WithPreview)
                {
                    // Track which pixel spaces should have preview outputs configured
                    syrovioConfig.PreviewEnabledPixelSpaces.Add(ps.Id);
                }
            }
            // Convert Background Sources
            foreach (var bgs in configurator.BackgroundSources)
            {
                // A source with no pixel space gets -1. The background mix effect loop below then
                // finds no matching pixel space for it, unless one has id -1, and ToConfigurator
                // skips it.
                var bgSource = new BackgroundSource
                {
                    Id = bgs.Id,
                    Name = bgs.Name,
                    PixelSpaceID = bgs.PixelSpace?.Id ?? -1,
                    Crop = bgs.Position.Crop,
                    HCount = bgs.HCount,
                    VCount = bgs.VCount,
                    HActive = bgs.HActive,
                    VActive = bgs.VActive,
                    BackgroundInputs = new Dictionary<int, BackgroundSourceInput>()
                };

                // Each channel becomes one input keyed by channel id, and Dictionary.Add throws on
                // a repeated id. Every input records the source's active size, not the channel's
                // own, as its original resolution.
                for (int i = 0; i < bgs.Channels.Count; i++)
                {
                    var channel = bgs.Channels[i];
                    var bgInput = new BackgroundSourceInput(
                        channel.Position.Crop,
                        channel.Position.Relative,
                        new SizeI(bgs.HActive, bgs.VActive));
                    bgSource.BackgroundInputs.Add(channel.Id, bgInput);
                }
                syrovioConfig.BackgroundContents.Add(bgSource);
            }
            // Convert Background Stills
            foreach (var bgStill in configurator.BackgroundStills)
            {
                // A still is kept only if some background source uses the same pixel space id.
                // Stills on a pixel space without a background source are dropped.
                if (configurator.BackgroundSources.Any(bs => bs.PixelSpaceId == bgStill.PixelSpaceId))
                {
                    // The thumbnail is set to the still's file name, and ToConfigurator does not
                    // read it back.
                    var bgStillContent = new BackgroundStill
                    {
                        Id = bgStill.Id,
                        Name = bgStill.Name,
                        FileName = bgStill.FileName,
                        Thumbnail = bgStill.FileName,
                        PixelSpaceID = bgStill.PixelSpaceId
                    };
                    syrovioConfig.BackgroundContents.Add(bgStillContent);
                }
            }
            // Handle Locked Layers
            for (int i = 0; i < configurator.LayerProperties.Count; i++)
            {
                LayerProperties layer = configurator.LayerProperties[i];
                // Only the ids of locked layers are carried over; other layer properties are not.
                if (layer.IsLocked) syrovioConfig.LockedLayers.Add(layer.Id);
            }
            // Convert MixEffects
            foreach (MixEffectConfig mixEffectBase in configurator.MixEffects)
            {
                // A new instance is built with only id, name, type and resolution, so the result
                // does not share mix effect objects with the configurator.
                MixEffectConfig mixEffectConfig = new MixEffectConfig
                {
                    Id = mixEffectBase.Id,
                    Name = mixEffectBase.Name,
                    Type = mixEffectBase.Type,
                    Resolution = mixEffectBase.Resolution,
                };
                syrovioConfig.MixEffects.Add(mixEffectConfig);
            }

            // Generated ids start at one past the highest existing id, but never below 100. Ids 1,
            // 2 and 5 give Max(100, 6) = 100, ids up to 120 give 121, and no mix effects gives
            // 100.
            var mixEffectId = Math.Max(100, syrovioConfig.MixEffects.Any() ? syrovioConfig.MixEffects.Max(m => m.Id) + 1 : 0);
            // One BackgroundMixEffectConfig is added per distinct pixel space id, in the order the
            // contents appear, and is named after that pixel space. For example, contents on pixel
            // spaces 3, 3 and 7 with a starting id of 100 yield ids 100 and 101.
            foreach (var pixelSpaceId in syrovioConfig.BackgroundContents.Select(bs => bs.PixelSpaceID).Distinct())
            {
                var pixelSpace = syrovioConfig.PixelSpaces.FirstOrDefault(ps => ps.Id == pixelSpaceId);
                if (pixelSpace != null)
                {
                    var mixEffect = new BackgroundMixEffectConfig(pixelSpaceId) { Id = mixEffectId++, Name = pixelSpace.Name };
                    syrovioConfig.MixEffects.Add(mixEffect);
                }
            }

            return syrovioConfig;
        }

        /// <summary>
        /// Converts a <see cref="SyrovioConfiguration"/> object to a <see cref="Configurator"/> object.
        /// </summary>
        /// <param name="syrovioConfig">The source <see cref="SyrovioConfiguration"/> object.</param>
        /// <returns>A new <see cref="Configurator"/> object populated with data from the <paramref name="syrovioConfig"/>.</returns>
        public static Configurator ToConfigurator(this SyrovioConfiguration syrovioConfig)
        {
            // A null source is rejected before any member is read.
            if (syrovioConfig == null) throw new ArgumentNullException(nameof(syrovioConfig));

            var configurator = new Configurator();
            // The decoded integer rate and fractional flag are reused below for pixel spaces,
            // background sources and their inputs, unless an output overrides them in
            // UpdatePixelSpaceProperties.
            var (fieldRate, isFractional) = ConvertFromFrameRate(syrovioConfig.VIFieldRate);
            configurator.FrameRate = fieldRate;
            configurator.IsFractional = isFractional;
            configurator.SystemLayerMode = syrovioConfig.SystemLayerMode;
            // Only Normal and Aux mix effects are counted per resolution.
            configurator.MixEffectUhdCount = syrovioConfig.MixEffects.Count(m => m.Resolution == MixEffectResolution.UHD && (m.Type == MixEffectType.Normal || m.Type == MixEffectType.Aux));
            configurator.MixEffectHdCount = syrovioConfig.MixEffects.Count(m => m.Resolution == MixEffectResolution.HD && (m.Type == MixEffectType.Normal || m.Type == MixEffectType.Aux));
            // Convert Frame Properties
            if (syrovioConfig.FrameConfigs != null)
            {
                foreach (var frameConfig in syrovioConfig.FrameConfigs)
                {
                    // The frame name is synthesized as "F-" plus the id, since FrameConfig holds
                    // no name. Unique collapses all SDI variants to 1. AOR is set after
                    // construction through the object's AOR member.
                    var frameProps = new FrameProperties(frameConfig.Id)
                    {
                        RenewalMasterId = frameConfig.RenewMasterFrameID,
                        Name = $"F-{frameConfig.Id}",
                        Unique = GetUniqueFromHardwareModel(frameConfig.Model),
                    };
                    frameProps.AOR.Relative = frameConfig.FrameAOR;
                    configurator.Frames.Add(frameProps);
                }
            }
            // Convert Output/Input Channels Properties
            if (syrovioConfig.OutputConfigurations != null)
            {
                foreach (OutputConfig outputConfig in syrovioConfig.OutputConfigurations)
                {
                    // Every output becomes a channel. UnscaledAux and Multiviewer outputs also add
                    // an aux or multiviewer entry whose id is the current count of that list (0,
                    // 1, 2 and so on), sharing the channel's connector.
                    var channelProp = outputConfig.ToChannelProperties();
                    if (outputConfig.Mode == OutputMode.UnscaledAux)
                    {
                        configurator.AuxOutputs.Add(new AuxOutputProperties(configurator.AuxOutputs.Count) { Connector = channelProp.Connector });
                    }
                    else if (outputConfig.Mode == OutputMode.Multiviewer)
                    {
                        configurator.Multiviewers.Add(new MultiviewerProperties(configurator.Multiviewers.Count) { Connector = channelProp.Connector });
                    }
                    configurator.Channels.Add(channelProp);
                }
            }
            // Convert Pixel Space Properties
            if (syrovioConfig.PixelSpaces != null)
            {
                foreach (PixelSpace ps in syrovioConfig.PixelSpaces)
                {
                    // The counts and active sizes copied here are overwritten by
                    // UpdatePixelSpaceProperties when an output fits inside the pixel space
                    // rectangle.
                    var psProp = new PixelSpaceProperties(ps.Id)
                    {
                        Name = ps.Name,
                        FrameRate = fieldRate,
                        IsFractional = isFractional,
                        HCount = ps.HCount,
                        VCount = ps.VCount,
                        HActive = ps.HActive,
                        VActive = ps.VActive,
                        WithPreview = syrovioConfig.PreviewEnabledPixelSpaces?.Contains(ps.Id) ?? false,
                    };
                    psProp.Position.Absolute = ps.Rect;
                    // The whole output list is searched, so a pixel space's tiling depends on
                    // which Normal outputs fall inside its rectangle.
                    UpdatePixelSpaceProperties(psProp, ps.Rect, syrovioConfig.OutputConfigurations);
                    configurator.PixelSpaces.Add(psProp);
                }
            }
            // Convert Background Sources and Stills
            if (syrovioConfig.BackgroundContents != null)
            {
                foreach (var bgContent in syrovioConfig.BackgroundContents)
                {
                    // Pixel spaces are matched among those already converted above. Content whose
                    // pixel space id has no match, such as -1, is skipped.
                    var pixelSpaceProp = configurator.PixelSpaces.FirstOrDefault(ps => ps.Id == bgContent.PixelSpaceID);
                    if (pixelSpaceProp is null) continue;
                    // Background Source
                    if (bgContent is BackgroundSource bgSource)
                    {
                        // The active size is taken from the matched pixel space, which may have
                        // been recomputed from an output, and not from the stored source's own
                        // HActive and VActive.
                        var bgsProp = new BackgroundSourceProperties(pixelSpaceProp)
                        {
                            Id = bgSource.Id,
                            Name = bgSource.Name,
                            PixelSpace = pixelSpaceProp,
                            HCount = bgSource.HCount,
                            VCount = bgSource.VCount,
                            HActive = pixelSpaceProp?.HActive ?? 3840,
                            VActive = pixelSpaceProp?.VActive ?? 2160,
                            FrameRate = fieldRate,
                            IsFractional = isFractional,
                        };
                        bgsProp.Position.Crop = bgSource.Crop;

                        if (bgSource.BackgroundInputs != null)
                        {
                            foreach (var bgInputPair in bgSource.BackgroundInputs)
                            {
                                var bgInput = bgInputPair.Value;
                                var inputId = bgInputPair.Key;
                                // Each stored input becomes an input channel with the dictionary
                                // key as its id and a name of "BG-In-" plus that id. Its size
                                // comes from the recorded original resolution and its relative
                                // position from the display rectangle.
                                var inputProps = new InputProperties(inputId)
                                {
                                    Name = $"BG-In-{inputId}",
                                    FrameRate = fieldRate,
                                    IsFractional = isFractional,
                                    Parent = bgsProp,
                                    UsedAs = ChannelCapFlags.In_Background,
                                    HActive = bgInput.OriginalInputResolution.Width,
                                    VActive = bgInput.OriginalInputResolution.Height
                                };
                                inputProps.Position.Relative = bgInput.DisplayRect;
                                configurator.Channels.Add(inputProps);
                            }
                        }
                        configurator.BackgroundSources.Add(bgsProp);
                    }
                    // Background Still
                    else if (bgContent is BackgroundStill bgStill)
                    {
                        // Only id, name, file name and pixel space are restored.
                        var stillProp = new BackgroundStillProperties
                        {
                            Id = bgStill.Id,
                            Name = bgStill.Name,
                            FileName = bgStill.FileName,
                            PixelSpace = pixelSpaceProp
                        };
                        configurator.BackgroundStills.Add(stillProp);
                    }
                }
            }
            // Convert MixEffects
            if (syrovioConfig.MixEffects != null)
            {
                foreach (MixEffectConfig mixEffectBase in syrovioConfig.MixEffects)
                {
                    // Only id, name, resolution and type are copied. Background mix effects are
                    // skipped because the forward conversion generates them again.
                    if (mixEffectBase is BackgroundMixEffectConfig) continue;
                    MixEffectConfig mixEffectConfig = new MixEffectConfig();
                    mixEffectConfig.Id = mixEffectBase.Id;
                    mixEffectConfig.Name = mixEffectBase.Name;
                    mixEffectConfig.Resolution = mixEffectBase.Resolution;
                    mixEffectConfig.Type = mixEffectBase.Type;
                    configurator.MixEffects.Add(mixEffectConfig);
                }
            }

            return configurator;
        }
        /// <summary>
        /// Finds the Normal output with a positive size that lies wholly inside the pixel space
        /// rectangle and is first by HStart, then by VStart. From it, the tile count and gap per
        /// axis, active size, frame rate and connector are derived. If no output qualifies, the
        /// pixel space keeps its copied values.
        /// </summary>
        private static void UpdatePixelSpaceProperties(PixelSpaceProperties ps, RectangleI psRect, IEnumerable<OutputConfig> outputConfigs)
        {
            OutputConfig outputConfig = outputConfigs
                .Where(o => o.Mode == OutputMode.Normal
                && o.HActive > 0
                && o.VActive > 0
                && psRect.Contains(new RectangleI(o.HStart, o.VStart, o.HActive, o.VActive)))
                .OrderBy(o => o.HStart)
                .ThenBy(o => o.VStart)
                .FirstOrDefault();
            if (outputConfig is not null)
            {
                // Counts and gaps change only when the rectangle is larger than one output on that
                // axis. For example, a width of 3900 with HActive 1920 gives HCount 2 and HGap
                // (3900 - 3840) / 1 = 60. Max keeps the count at least 2, so the divisor is never
                // zero.
                if (psRect.Width > outputConfig.HActive)
                {
                    ps.HCount = Math.Max(psRect.Width / outputConfig.HActive, 2);
                    ps.HGap = (psRect.Width - outputConfig.HActive * ps.HCount) / (ps.HCount - 1);
                }
                // Same rule on the vertical axis. For example, a height of 2200 with VActive 1080
                // gives VCount 2 and VGap (2200 - 2160) / 1 = 40.
                if (psRect.Height > outputConfig.VActive)
                {
                    ps.VCount = Math.Max(psRect.Height / outputConfig.VActive, 2);
                    ps.VGap = (psRect.Height - outputConfig.VActive * ps.VCount) / (ps.VCount - 1);
                }
                ps.HActive = outputConfig.HActive;
                ps.VActive = outputConfig.VActive;
                // The output's refresh rate replaces the global rate for this pixel space.
                var (frameRate, isFractional) = ConvertFromFrameRate(outputConfig.RefreshRate);
                ps.FrameRate = frameRate;
                ps.IsFractional = isFractional;
                ps.Connector = ConvertToIoConnector(outputConfig.Connector);
            }
        }
        /// <summary>
        /// Maps an integer rate and fractional flag to an enum value. At 25 and 50 the flag is
        /// ignored, so a round trip turns (25, true) into (25, false). Any other integer, such as
        /// 120, falls back to 59.94.
        /// </summary>
        private static FrameRate ConvertToFrameRate(int frameRate, bool isFractional)
        {
            if (frameRate == 24 && isFractional) return FrameRate.FR_23_98;
            if (frameRate == 24 && !isFractional) return FrameRate.FR_24;
            if (frameRate == 25) return FrameRate.FR_25;
            if (frameRate == 30 && isFractional) return FrameRate.FR_29_97;
            if (frameRate == 30 && !isFractional) return FrameRate.FR_30;
            if (frameRate == 48 && isFractional) return FrameRate.FR_47_95;
            if (frameRate == 48 && !isFractional) return FrameRate.FR_48;
            if (frameRate == 50) return FrameRate.FR_50;
            if (frameRate == 60 && isFractional) return FrameRate.FR_59_94;
            if (frameRate == 60 && !isFractional) return FrameRate.FR_60;
            return FrameRate.FR_59_94; // default/fallback
        }
        /// <summary>
        /// Inverse of ConvertToFrameRate. An unlisted enum value gives (60, true), the same result
        /// as that method's fallback.
        /// </summary>
        private static (int fieldRate, bool isFractional) ConvertFromFrameRate(FrameRate frameRate)
        {
            switch (frameRate)
            {
                case FrameRate.FR_23_98: return (24, true);
                case FrameRate.FR_24: return (24, false);
                case FrameRate.FR_25: return (25, false);
                case FrameRate.FR_29_97: return (30, true);
                case FrameRate.FR_30: return (30, false);
                case FrameRate.FR_47_95: return (48, true);
                case FrameRate.FR_48: return (48, false);
                case FrameRate.FR_50: return (50, false);
                case FrameRate.FR_59_94: return (60, true);
                case FrameRate.FR_60: return (60, false);
                default: return (60, true); // fallback
            }
        }
        /// <summary>
        /// Several models collapse to 1, and anything unlisted becomes 3.
        /// GetHardwareModelFromUnique maps 1 back only to E4K_EVLEDEX_SDI_4x4 and maps 3 to Unknown, so
        /// the exact model is not kept on a round trip.
        /// </summary>
        private static int GetUniqueFromHardwareModel(HardwareModel hardwareModel)
        {
            return hardwareModel switch
            {
                HardwareModel.E4K_EVLEDEX_HDMI_4x4 => 0,
                HardwareModel.E4K_EVLEDEX_SDI_8x0 or HardwareModel.E4K_EVLEDEX_SDI_16x0 or HardwareModel.E4K_EVLEDEX_SDI_4x4 or HardwareModel.E4K_EVLEDEX_SDI_0x8 => 1,
                HardwareModel.E4K_EVLEDEX_DP_4x4 => 2,
                _ => 3,
            };
        }
        /// <summary>
        /// Used by the forward conversion for each frame's Unique. Only 0, 1 and 2 name a model.
        /// </summary>
        private static HardwareModel GetHardwareModelFromUnique(int unique)
        {
            switch (unique)
            {
                case 0:
                    return HardwareModel.E4K_EVLEDEX_HDMI_4x4;
                case 1:
                    return HardwareModel.E4K_EVLEDEX_SDI_4x4;
                case 2:
                    return HardwareModel.E4K_EVLEDEX_DP_4x4;
                default:
                    return HardwareModel.Unknown;
            }
        }
        /// <summary>
        /// Maps only HD and UHD; any other value becomes HD.
        /// </summary>
        private static MixEffectResolution ConvertToMixEffectResolution(FixedResolution resolution)
        {
            return resolution switch
            {
                FixedResolution.HD => MixEffectResolution.HD,
                FixedResolution.UHD => MixEffectResolution.UHD,
                _ => MixEffectResolution.HD,
            };
        }
        /// <summary>
        /// Maps only HD and UHD; any other value becomes HD.
        /// </summary>
        private static FixedResolution ConvertFromMixEffectResolution(MixEffectResolution resolution)
        {
            return resolution switch
            {
                MixEffectResolution.HD => FixedResolution.HD,
                MixEffectResolution.UHD => FixedResolution.UHD,
                _ => FixedResolution.HD,
            };
        }
        /// <summary>
        /// Both SDI connector types map to SDI12G, and unlisted types map to UNK.
        /// UpdatePixelSpaceProperties uses this to turn an output's connector into the pixel
        /// space's connector.
        /// </summary>
        private static IoConnector ConvertToIoConnector(ConnectorType connector)
        {
            return connector switch
            {
                ConnectorType.HDMI => IoConnector.HDMI20,
                ConnectorType.SDI or ConnectorType.SDI12G => IoConnector.SDI12G,
                ConnectorType.DisplayPort => IoConnector.DP14,
                _ => IoConnector.UNK,
            };
        }
    }
}
