/*
 * Converts output settings between the OutputConfig form and the ChannelProperties form, in both
 * directions. Frame rates cross as an integer plus a fractional flag, connectors map between two
 * enums, and output mode maps to the channel's single UsedAs flag. ToOutputConfig also fills
 * colour and sync defaults chosen by connector, then derives timing in CalculateTimingValues. That
 * method uses fixed values for 3840x2160, 1920x1080 and 1280x720 at listed rates and a
 * blanking-ratio estimate for every other case. The two Update methods copy only geometry,
 * identity, rate and connector onto existing objects, and no method keeps state between calls.
 */
using System;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;
using Calrevel.Common;
using Calrevel.Common.Tiling;

namespace FENVAVEL.Echo.Configuration.Converters
{
    /// <summary>
    /// Converts between OutputConfig and ChannelProperties objects.
    /// </summary>
    public static class OutputConfigValueConverter
    {
        /// <summary>
        /// Converts an OutputConfig to ChannelProperties.
        /// </summary>
        /// <param name="outputConfig">The output configuration to convert.</param>
        /// <returns>The equivalent ChannelProperties.</returns>
        public static ChannelProperties ToChannelProperties(this OutputConfig outputConfig)
        {
            // A null source throws at once, before any ChannelProperties is built, so a caller
            // never receives a half-filled object.
            if (outputConfig == null)
                throw new ArgumentNullException(nameof(outputConfig));

            // The channel's use follows the mode, the reverse of ConvertToOutputMode; any other
            // mode gives a canvas output.
            var retVal = new ChannelProperties(outputConfig.Id)
            {
                Name = outputConfig.Name,
                HActive = outputConfig.HActive,
                VActive = outputConfig.VActive,
                HStart = outputConfig.HStart,
                VStart = outputConfig.VStart,
                FrameRate = ConvertFrameRateToInt(outputConfig.RefreshRate),
                IsFractional = IsFrameRateFractional(outputConfig.RefreshRate),
                Connector = ConvertConnectorType(outputConfig.Connector),
                UsedAs = outputConfig.Mode switch
                {
                    OutputMode.UnscaledAux => ChannelCapFlags.Out_Aux,
                    OutputMode.OpMon => ChannelCapFlags.Out_OpMonitor,
                    OutputMode.Multiviewer => ChannelCapFlags.Out_Multiviewer,
                    _ => ChannelCapFlags.Out_Canvas
                }
            };

            // Position.Relative receives the same start offsets and active size already copied
            // onto the properties above, so both views of the geometry begin from one set of
            // numbers.
            retVal.Position.Relative = new RectangleI(
                outputConfig.HStart,
                outputConfig.VStart,
                outputConfig.HActive,
                outputConfig.VActive);

            return retVal;
        }

        /// <summary>
        /// Converts a ChannelProperties to OutputConfig.
        /// </summary>
        /// <param name="channelProperties">The channel properties to convert.</param>
        /// <returns>The equivalent OutputConfig.</returns>
        public static OutputConfig ToOutputConfig(this ChannelProperties channelProperties)
        {
            // Null input throws before any OutputConfig is created.
            if (channelProperties == null)
                throw new ArgumentNullException(nameof(channelProperties));

            // Each branch below assigns this variable, so the type of the returned object depends
            // only on UsedAs.
            OutputConfig outputConfig;
            
            // Determine the OutputConfig type and mode based on UsedAs
            if (channelProperties.UsedAs == ChannelCapFlags.Out_OpMonitor)
            {
                outputConfig = new OpMonConfig();
                // Mode is set again further down from ConvertToOutputMode, which also returns
                // OpMon for Out_OpMonitor, so the value ends up the same.
                outputConfig.Mode = OutputMode.OpMon;
            }
            else if (channelProperties.UsedAs == ChannelCapFlags.Out_Multiviewer)
            {
                // Multiviewer channels get the same OpMonConfig type as OpMon channels; only the
                // mode tells them apart.
                outputConfig = new OpMonConfig();
                outputConfig.Mode = OutputMode.Multiviewer;
            }
            else
            {
                // Canvas, aux and unset channels get a plain OutputConfig, and its Mode comes from
                // ConvertToOutputMode below: Normal for None or Out_Canvas, UnscaledAux for
                // Out_Aux.
                outputConfig = new OutputConfig();
            }

            // Basic properties
            outputConfig.Id = channelProperties.Id;
            outputConfig.Name = channelProperties.Name;
            // Size and start are read from Position.Absolute here, whereas UpdateOutputConfig
            // reads the HActive, VActive, HStart and VStart fields directly.
            outputConfig.HActive = channelProperties.Position.Absolute.Width;
            outputConfig.VActive = channelProperties.Position.Absolute.Height;
            outputConfig.HStart = channelProperties.Position.Absolute.X;
            outputConfig.VStart = channelProperties.Position.Absolute.Y;
            
            // Conversion of custom types
            outputConfig.RefreshRate = ConvertIntToFrameRate(channelProperties.FrameRate, channelProperties.IsFractional);
            // The connector must be known at this point, because the factory format lookup and the
            // SDI branch below both depend on it.
            outputConfig.Connector = ConvertIoConnectorType(channelProperties.Connector);
            
            // Set mode
            outputConfig.Mode = ConvertToOutputMode(channelProperties.UsedAs);

            // Look up the factory format matching the relative size and refresh rate
            var availableFormats = (System.Collections.Generic.IEnumerable<OutputFormat>)OutputFormatFactorySortedList.GetFactoryFormats(outputConfig.Connector).Values;
            var matchingFormat = System.Linq.Enumerable.FirstOrDefault(availableFormats, f =>
                f.HActive == channelProperties.Position.Relative.Width &&
                f.VActive == channelProperties.Position.Relative.Height &&
                f.RefreshRate == outputConfig.RefreshRate
            );

            // Set capabilities based on selected mode and other properties
            var capabilities = channelProperties.Capabilities;
            // Only the OpMonitor capability is trimmed here. For example, capabilities
            // Out_OpMonitor with Out_Canvas on a channel used as Out_Canvas become Out_Canvas
            // alone, which ConvertToOutputCapabilities turns into NormalMode with HDR and no
            // thumbnail.
            if (channelProperties.Capabilities.HasFlag(ChannelCapFlags.Out_OpMonitor) && 
                channelProperties.UsedAs != ChannelCapFlags.Out_OpMonitor)
            {
                // Drop the OpMonitor flag unless the channel is used as an OpMonitor
                capabilities &= ~ChannelCapFlags.Out_OpMonitor;
            }
            outputConfig.PermittedCapabilities = ConvertToOutputCapabilities(capabilities);
            
            // Set video format properties based on format and connector
            // SDI uses different settings than the other connectors
            if (outputConfig.Connector == ConnectorType.SDI)
            {
                // SDI above 2048 active pixels wide uses 4:2:0, so 3840 gets 4:2:0 while 1920
                // gets 4:2:2.
                outputConfig.ColorSpace = ColorSpace.BT709;
                outputConfig.Chroma = outputConfig.HActive > 2048 ? ChromaSampling.YCbCr420 : ChromaSampling.YCbCr422;
                outputConfig.ColorRange = ColorRange.Video;
                outputConfig.BitDepth = BitDepth.Bits10;
            }
            else
            {
                // Every connector other than SDI gets full-range 8-bit RGB, with no dependence on
                // resolution.
                outputConfig.ColorSpace = ColorSpace.RGB;
                outputConfig.Chroma = ChromaSampling.RGB;
                outputConfig.ColorRange = ColorRange.Full;
                outputConfig.BitDepth = BitDepth.Bits8;
            }
            // These settings are written the same way for every connector and mode, so any value
            // an OpMonConfig or OutputConfig constructor set for them is replaced.
            outputConfig.HDR = HDR.SDR;
            outputConfig.Gamma = 1.0f;
            outputConfig.Interlaced = false;
            outputConfig.FrameLock = true;
            outputConfig.UseAlternateOutputSync = true;

            // Calculate timing values based on known standards
            CalculateTimingValues(outputConfig);

            return outputConfig;
        }

        /// <summary>
        /// Updates an existing OutputConfig with values from ChannelProperties.
        /// </summary>
        /// <param name="outputConfig">The OutputConfig to update.</param>
        /// <param name="channelProperties">The source ChannelProperties.</param>
        public static void UpdateOutputConfig(OutputConfig outputConfig, ChannelProperties channelProperties)
        {
            // Only identity, geometry, refresh rate and connector are refreshed. Mode,
            // capabilities and colour settings already on outputConfig are left as they were.
            if (outputConfig == null)
                throw new ArgumentNullException(nameof(outputConfig));
            if (channelProperties == null)
                throw new ArgumentNullException(nameof(channelProperties));

            // Timing is recalculated afterwards from the new size and rate, so stale totals and
            // porches from the previous size are replaced.
            outputConfig.Id = channelProperties.Id;
            outputConfig.Name = channelProperties.Name;
            outputConfig.HActive = channelProperties.HActive;
            outputConfig.VActive = channelProperties.VActive;
            outputConfig.HStart = channelProperties.HStart;
            outputConfig.VStart = channelProperties.VStart;
            outputConfig.RefreshRate = ConvertIntToFrameRate(channelProperties.FrameRate, channelProperties.IsFractional);
            outputConfig.Connector = ConvertIoConnectorType(channelProperties.Connector);
            
            // Recalculate timing values
            CalculateTimingValues(outputConfig);
        }

        /// <summary>
        /// Updates ChannelProperties with values from an OutputConfig.
        /// </summary>
        /// <param name="channelProperties">The ChannelProperties to update.</param>
        /// <param name="outputConfig">The source OutputConfig.</param>
        public static void UpdateChannelProperties(ChannelProperties channelProperties, OutputConfig outputConfig)
        {
            // UsedAs, capabilities and Position are not touched, so the channel keeps its role and
            // its position rectangles while its size and rate change.
            if (channelProperties == null)
                throw new ArgumentNullException(nameof(channelProperties));
            if (outputConfig == null)
                throw new ArgumentNullException(nameof(outputConfig));

            channelProperties.Id = outputConfig.Id;
            channelProperties.Name = outputConfig.Name;
            channelProperties.HActive = outputConfig.HActive;
            channelProperties.VActive = outputConfig.VActive;
            channelProperties.HStart = outputConfig.HStart;
            channelProperties.VStart = outputConfig.VStart;
            // The rate is split into a rounded integer and a fractional flag. For example,
            // FR_29_97 becomes FrameRate 30 with IsFractional true.
            channelProperties.FrameRate = ConvertFrameRateToInt(outputConfig.RefreshRate);
            channelProperties.IsFractional = IsFrameRateFractional(outputConfig.RefreshRate);
            channelProperties.Connector = ConvertConnectorType(outputConfig.Connector);
        }

        #region Private Conversion Methods

        /// <summary>
        /// Fractional rates round up to the next whole rate, so FR_59_94 and FR_60 both give 60.
        /// IsFrameRateFractional keeps the difference between them. Any enum value not listed gives
        /// 60, which IsFrameRateFractional marks as not fractional, so ConvertIntToFrameRate turns
        /// it back into FR_60.
        /// </summary>
        private static int ConvertFrameRateToInt(FrameRate frameRate)
        {
            switch (frameRate)
            {
                case FrameRate.FR_23_98:
                    return 24;
                case FrameRate.FR_24:
                    return 24;
                case FrameRate.FR_25:
                    return 25;
                case FrameRate.FR_29_97:
                    return 30;
                case FrameRate.FR_30:
                    return 30;
                case FrameRate.FR_47_95:
                    return 48;
                case FrameRate.FR_48:
                    return 48;
                case FrameRate.FR_50:
                    return 50;
                case FrameRate.FR_59_94:
                    return 60;
                case FrameRate.FR_60:
                    return 60;
                case FrameRate.FR_100:
                    return 100;
                case FrameRate.FR_119_88:
                    return 120;
                case FrameRate.FR_120:
                    return 120;
                default:
                    return 60;
            }
        }

        /// <summary>
        /// Exactly the five NTSC-style rates set the flag. FR_25, FR_50 and FR_100 have no
        /// fractional twin here, so they report false.
        /// </summary>
        private static bool IsFrameRateFractional(FrameRate frameRate)
        {
            switch (frameRate)
            {
                case FrameRate.FR_23_98:
                case FrameRate.FR_29_97:
                case FrameRate.FR_47_95:
                case FrameRate.FR_59_94:
                case FrameRate.FR_119_88:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The rates ConvertFrameRateToInt gives are mapped back; any other falls to the default.
        /// 25, 50 and 100 ignore the fractional flag.
        /// </summary>
        private static FrameRate ConvertIntToFrameRate(int frameRate, bool isFractional)
        {
            // Map integer and fractional combination to FrameRate enum
            if (frameRate == 24 && isFractional) return FrameRate.FR_23_98;
            // The fractional flag only decides between the two enum values that share an integer.
            if (frameRate == 24 && !isFractional) return FrameRate.FR_24;
            if (frameRate == 25) return FrameRate.FR_25;
            if (frameRate == 30 && isFractional) return FrameRate.FR_29_97;
            if (frameRate == 30 && !isFractional) return FrameRate.FR_30;
            if (frameRate == 48 && isFractional) return FrameRate.FR_47_95;
            if (frameRate == 48 && !isFractional) return FrameRate.FR_48;
            if (frameRate == 50) return FrameRate.FR_50;
            if (frameRate == 60 && isFractional) return FrameRate.FR_59_94;
            if (frameRate == 60 && !isFractional) return FrameRate.FR_60;
            if (frameRate == 100) return FrameRate.FR_100;
            if (frameRate == 120 && isFractional) return FrameRate.FR_119_88;
            if (frameRate == 120 && !isFractional) return FrameRate.FR_120;
            // Integers outside the listed set, such as 72, come back as FR_59_94, while an unknown
            // enum going the other way yields 60 non-fractional. This means the two directions use
            // different fallbacks.
            return FrameRate.FR_59_94; // Default
        }

        /// <summary>
        /// The three named connectors map one to one onto specific IoConnector members. Anything
        /// else, DVI included, becomes UNK.
        /// </summary>
        private static IoConnector ConvertConnectorType(ConnectorType connectorType)
        {
            switch (connectorType)
            {
                case ConnectorType.HDMI:
                    return IoConnector.HDMI20;
                case ConnectorType.DisplayPort:
                    return IoConnector.DP14;
                case ConnectorType.SDI:
                    return IoConnector.SDI12G;
                default:
                    return IoConnector.UNK;
            }
        }

        /// <summary>
        /// UNK and any other unlisted IoConnector come back as DVI, so DVI survives a round trip
        /// through UNK.
        /// </summary>
        private static ConnectorType ConvertIoConnectorType(IoConnector ioConnector)
        {
            switch (ioConnector)
            {
                case IoConnector.HDMI20:
                    return ConnectorType.HDMI;
                case IoConnector.DP14:
                    return ConnectorType.DisplayPort;
                case IoConnector.SDI12G:
                    return ConnectorType.SDI;
                default:
                    return ConnectorType.DVI;
            }
        }

        /// <summary>
        /// Matching uses equality, not flag tests, so a combined value falls to Normal. For
        /// example, Out_Aux together with Out_Canvas matches none of the cases and returns Normal.
        /// </summary>
        private static OutputMode ConvertToOutputMode(ChannelCapFlags capFlags)
        {
            // Determine mode based on capability flags
            if (capFlags == ChannelCapFlags.None || capFlags == ChannelCapFlags.Out_Canvas)
                return OutputMode.Normal;
            if (capFlags == ChannelCapFlags.Out_Aux)
                return OutputMode.UnscaledAux;
            if (capFlags == ChannelCapFlags.Out_OpMonitor)
                return OutputMode.OpMon;
            if (capFlags == ChannelCapFlags.Out_Multiviewer)
                return OutputMode.Multiviewer;
            return OutputMode.Normal;
        }

        /// <summary>
        /// Each channel flag is tested on its own, so a channel with several output flags gets the
        /// union of their capabilities. Out_Canvas alone gives NormalMode and HDR; None gives None.
        /// </summary>
        private static OutputCapability ConvertToOutputCapabilities(ChannelCapFlags flags)
        {
            OutputCapability caps = OutputCapability.None;
            
            // We intentionally do NOT map maintenance flags (Ctrl_*, Preset_Container, Lut_Container)
            // to OutputCapability. These are canvas inputs that get routed to outputs, not output capabilities.
            
            if (flags.HasFlag(ChannelCapFlags.Out_Canvas))
            {
                caps |= OutputCapability.NormalMode;
                caps |= OutputCapability.HDR;
            }
            
            if (flags.HasFlag(ChannelCapFlags.Out_Aux))
            {
                caps |= OutputCapability.UnscaledAuxMode;
            }
            
            if (flags.HasFlag(ChannelCapFlags.Out_OpMonitor))
            {
                caps |= OutputCapability.OpMonMode;
                caps |= OutputCapability.HasThumbnail;
            }
            
            if (flags.HasFlag(ChannelCapFlags.Out_Multiviewer))
            {
                caps |= OutputCapability.MultiviewerMode;
            }
            
            return caps;
        }

        /// <summary>
        /// The standard table is tried first, keyed on active size and rate. Only when it has no
        /// entry does the ratio estimate run.
        /// </summary>
        private static void CalculateTimingValues(OutputConfig outputConfig)
        {
            // Known standard timing configurations (based on CTA-861 and CEA-861-D standards)
            if (TryGetStandardTiming(outputConfig.HActive, outputConfig.VActive, outputConfig.RefreshRate, out var timing))
            {
                outputConfig.HTotal = timing.HTotal;
                outputConfig.VTotal = timing.VTotal;
                outputConfig.HFrontPorch = timing.HFrontPorch;
                outputConfig.VFrontPorch = timing.VFrontPorch;
                outputConfig.HSyncWidth = timing.HSyncWidth;
                outputConfig.VSyncWidth = timing.VSyncWidth;
            }
            else
            {
                // Generic calculation based on typical blanking percentages
                // Horizontal blanking: approximately 12% of total width
                // Vertical blanking: approximately 5% of total height
                double hBlankingPercent = 0.12;
                // The fallback treats 12% of the horizontal total and 5% of the vertical total as
                // blanking. It therefore divides the active size by 0.88 and 0.95 rather than
                // multiplying.
                double vBlankingPercent = 0.05;

                // The int cast truncates the totals. For example, HActive 1000 gives 1000 / 0.88 =
                // 1136.36, so HTotal is 1136 and horizontal blanking is 136. VActive 1000 gives
                // 1052 and blanking 52.
                outputConfig.HTotal = (int)(outputConfig.HActive / (1.0 - hBlankingPercent));
                outputConfig.VTotal = (int)(outputConfig.VActive / (1.0 - vBlankingPercent));

                // Split blanking between front porch and sync
                int hBlanking = outputConfig.HTotal - outputConfig.HActive;
                int vBlanking = outputConfig.VTotal - outputConfig.VActive;

                // Front porch and sync each take a third of the blanking, and the back porch is
                // whatever is left. Horizontally, integer division turns 136 into 45 and 45.
                // Vertically, the 3f divisor keeps fractions, so 52 gives 17.333 each, which is
                // why the vertical fields are float.
                outputConfig.HFrontPorch = hBlanking / 3;           // Representative split
                outputConfig.VFrontPorch = vBlanking / 3f;
                outputConfig.HSyncWidth = hBlanking / 3;
                outputConfig.VSyncWidth = vBlanking / 3f;
            }
        }

        /// <summary>
        /// Returns true with filled values only for the size and rate pairs listed. Any other size,
        /// or a listed size at an unlisted rate, returns false. For example, 3840x2160 at FR_50, or
        /// 1280x720 at FR_24, falls through to the generic estimate.
        /// </summary>
        private static bool TryGetStandardTiming(
            int hActive,
            int vActive,
            FrameRate refreshRate,
            out TimingValues timing)
        {
            // Assigning default first satisfies the out parameter on every path that returns
            // false.
            timing = default;

            // 4K UHD (3840x2160)
            if (hActive == 3840 && vActive == 2160)
            {
                // Across the 4K rates, the vertical values stay fixed and only the horizontal
                // total and front porch grow as the rate drops. 30p and 60p share one entry, 4400
                // by 2250.
                switch (refreshRate)
                {
                    case FrameRate.FR_60:
                    case FrameRate.FR_59_94:
                    case FrameRate.FR_29_97:
                    case FrameRate.FR_30:
                        // 4K30p / 4K60p standard timing (CTA-861-H)
                        timing = new TimingValues
                        {
                            HTotal = 4400,
                            VTotal = 2250,
                            HFrontPorch = 176,
                            VFrontPorch = 8,
                            HSyncWidth = 88,
                            VSyncWidth = 10
                        };
                        return true;
                    // Going from 4400 to 5280, the 880 extra pixels of total width all go into the
                    // front porch, which grows from 176 to 1056.
                    case FrameRate.FR_25:
                        timing = new TimingValues
                        {
                            HTotal = 5280,
                            VTotal = 2250,
                            HFrontPorch = 1056,
                            VFrontPorch = 8,
                            HSyncWidth = 88,
                            VSyncWidth = 10
                        };
                        return true;
                    case FrameRate.FR_23_98:
                    case FrameRate.FR_24:
                        timing = new TimingValues
                        {
                            HTotal = 5500,
                            VTotal = 2250,
                            HFrontPorch = 1276,
                            VFrontPorch = 8,
                            HSyncWidth = 88,
                            VSyncWidth = 10
                        };
                        return true;
                }
            }
            // 1080p (1920x1080)
            else if (hActive == 1920 && vActive == 1080)
            {
                // The same pattern holds at 1080 lines. 2200 total serves 30p and 60p; 2640 serves
                // 25 and 50; 2750 serves 24, with the growth again landing in the front porch.
                switch (refreshRate)
                {
                    case FrameRate.FR_60:
                    case FrameRate.FR_59_94:
                    case FrameRate.FR_29_97:
                    case FrameRate.FR_30:
                        // 1080p60 standard timing (CEA-861-D)
                        timing = new TimingValues
                        {
                            HTotal = 2200,
                            VTotal = 1125,
                            HFrontPorch = 88,
                            VFrontPorch = 4,
                            HSyncWidth = 44,
                            VSyncWidth = 5
                        };
                        return true;
                    case FrameRate.FR_25:
                    case FrameRate.FR_50:
                        timing = new TimingValues
                        {
                            HTotal = 2640,
                            VTotal = 1125,
                            HFrontPorch = 528,
                            VFrontPorch = 4,
                            HSyncWidth = 44,
                            VSyncWidth = 5
                        };
                        return true;
                    case FrameRate.FR_23_98:
                    case FrameRate.FR_24:
                        timing = new TimingValues
                        {
                            HTotal = 2750,
                            VTotal = 1125,
                            HFrontPorch = 638,
                            VFrontPorch = 4,
                            HSyncWidth = 44,
                            VSyncWidth = 5
                        };
                        return true;
                }
            }
            // 720p (1280x720)
            else if (hActive == 1280 && vActive == 720)
            {
                // At 720 lines, only the 50 Hz and 60 Hz families have entries, 1980 and 1650
                // total respectively.
                switch (refreshRate)
                {
                    case FrameRate.FR_59_94:
                    case FrameRate.FR_60:
                        // 720p60 standard timing (CEA-861-D)
                        timing = new TimingValues
                        {
                            HTotal = 1650,
                            VTotal = 750,
                            HFrontPorch = 110,
                            VFrontPorch = 5,
                            HSyncWidth = 40,
                            VSyncWidth = 5
                        };
                        return true;
                    case FrameRate.FR_50:
                        timing = new TimingValues
                        {
                            HTotal = 1980,
                            VTotal = 750,
                            HFrontPorch = 440,
                            VFrontPorch = 5,
                            HSyncWidth = 40,
                            VSyncWidth = 5
                        };
                        return true;
                }
            }

            // Reached when the size is not one of the three listed, or when the rate switch had no
            // matching case.
            return false;
        }

        #endregion

        /// <summary>
        /// Holds one set of timing values copied field by field into OutputConfig. The vertical
        /// porch and sync are float so they can hold the fractional thirds the fallback produces.
        /// </summary>
        private struct TimingValues
        {
            public int HTotal;
            public int VTotal;
            public int HFrontPorch;
            public float VFrontPorch;
            public int HSyncWidth;
            public float VSyncWidth;
        }
    }
}
