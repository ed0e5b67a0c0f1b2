/*
 * Produces OutputFormat lists from two sources: the SMPTE image format tables and the detailed
 * timing descriptors of a monitor EDID. Both paths copy the timing fields one for one and map the
 * pair of sync polarities to an OutputSyncType. Both also number formats by their position in the
 * result list. The EDID path first snaps each descriptor's frame rate to the nearest known refresh
 * rate, then picks a color space from the EDID color encoding and the resolution.
 * GetPixelClockInMhz applies the same timing product to a format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Smpte;

namespace Calrevel.Extensions
{
    public static class OutputFormatExtensions
    {
        /// <summary>
        /// A null format yields 0. Otherwise the result is the refresh rate times HTotal times
        /// VTotal, halved when interlaced.
        /// </summary>
        public static float GetPixelClockInMhz(this OutputFormat format)
        {
            if (format == null)
            {
                return 0f;
            }

            var pixelclock = format.RefreshRate.ToSingle() * format.HTotal * format.VTotal;
            if (format.Interlaced) { pixelclock /= 2f; }

            return pixelclock;
        }

        public static List<OutputFormat> GetSmpteFormats()
        {
            List<OutputFormat> outputFormats = new List<OutputFormat>();

            SmpteImageFormat smpteImageFormat = new SmpteImageFormat();
            List<SmpteImageFormat> imageFormats = smpteImageFormat.SupportedImageFormats();

            foreach (SmpteImageFormat imageFormat in imageFormats)
            {
                // An image format can list several detailed timings, and each timing becomes its
                // own entry.
                foreach (SmpteDetailedTiming detailedTiming in imageFormat.SupportDetailedTimings)
                {
                    OutputFormat outputFormat = new OutputFormat();

                    outputFormat.ColorSpace = imageFormat.ColorSpace;
                    outputFormat.HActive = detailedTiming.HActive;
                    outputFormat.HFrontPorch = detailedTiming.HFront;
                    outputFormat.HSyncWidth = detailedTiming.HSync;
                    outputFormat.HTotal = detailedTiming.HTotal;
                    // Id is the count before adding, so ids run 0, 1, 2 across all image formats
                    // without restarting for each format.
                    outputFormat.Id = outputFormats.Count;
                    outputFormat.VActive = detailedTiming.VActive;
                    outputFormat.VFrontPorch = detailedTiming.VFront;
                    outputFormat.VSyncWidth = detailedTiming.VSync;
                    outputFormat.VTotal = detailedTiming.VTotal;

                    outputFormat.RefreshRate = detailedTiming.RefreshRate;

                    // Each of the four polarity combinations selects one sync type; any other
                    // polarity value falls through to Custom.
                    if (detailedTiming.HSyncPolarity == SyncPolarity.Positive && detailedTiming.VSyncPolarity == SyncPolarity.Positive)
                    {
                        outputFormat.SyncType = OutputSyncType.negHposV;
                    }
                    else if (detailedTiming.HSyncPolarity == SyncPolarity.Negative && detailedTiming.VSyncPolarity == SyncPolarity.Positive)
                    {
                        outputFormat.SyncType = OutputSyncType.posHV;
                    }
                    else if (detailedTiming.HSyncPolarity == SyncPolarity.Positive && detailedTiming.VSyncPolarity == SyncPolarity.Negative)
                    {
                        outputFormat.SyncType = OutputSyncType.negHV;
                    }
                    else if (detailedTiming.HSyncPolarity == SyncPolarity.Negative && detailedTiming.VSyncPolarity == SyncPolarity.Negative)
                    {
                        outputFormat.SyncType = OutputSyncType.posHnegV;
                    }
                    else
                    {
                        outputFormat.SyncType = OutputSyncType.Custom;
                    }

                    outputFormat.Name = $"{outputFormat.HActive}x{outputFormat.VActive} @ {outputFormat.RefreshRate.GetDescription()}";

                    outputFormats.Add(outputFormat);
                }

            }

            return outputFormats;
        }

        public static List<OutputFormat> ParseMonitorEdid(byte[] edidBytes)
        {
            List<OutputFormat> newFormats = new List<OutputFormat>();

            // An EDID that cannot be parsed yields null, and the method then returns an empty list
            // rather than null.
            var edid = EdidHelper.ParseMonitorEdid(edidBytes);
            if (edid == null)
            {
                return newFormats;
            }

            foreach (DetailedTimingDesc desc in edid.DetailedTimingDescriptions)
            {
                // Descriptors whose frame rate is not within 1 of a known refresh rate are skipped
                // entirely.
                if (!TryParseRefreshRateFromClosedValue(desc.FrameRate, 1f, out var refreshRate))
                {
                    continue;
                }
            
                OutputFormat format = new OutputFormat();
                format.IsPreferred = desc.IsPrefered;
                format.ColorSpace = ColorSpaceFrom(edid.ColorFormat, desc);
                format.Gamma = edid.Gamma;
                format.HActive = desc.HActive;
                format.HFrontPorch = desc.HFrontPorch;
                format.HSyncWidth = desc.HSyncWidth;
                format.HTotal = desc.HTotal;
                // Only accepted descriptors are counted, so ids stay gap-free even when some
                // descriptors are skipped.
                format.Id = newFormats.Count;
                format.Name = desc.ToString();
                format.VActive = desc.VActive;
                format.VFrontPorch = desc.VFrontPorch;
                format.VSyncWidth = desc.VSyncWidth;
                format.VTotal = desc.VTotal;

                // The matched refresh rate is converted to FrameRate through its underlying
                // integer value.
                format.RefreshRate = (FrameRate)(int)refreshRate;

                if (desc.HSyncPolType == SyncPolarity.Positive && desc.VSyncPolType == SyncPolarity.Positive)
                {
                    format.SyncType = OutputSyncType.negHposV;
                }
                else if (desc.HSyncPolType == SyncPolarity.Negative && desc.VSyncPolType == SyncPolarity.Positive)
                {
                    format.SyncType = OutputSyncType.posHV;
                }
                else if (desc.HSyncPolType == SyncPolarity.Positive && desc.VSyncPolType == SyncPolarity.Negative)
                {
                    format.SyncType = OutputSyncType.negHV;
                }
                else if (desc.HSyncPolType == SyncPolarity.Negative && desc.VSyncPolType == SyncPolarity.Negative)
                {
                    format.SyncType = OutputSyncType.posHnegV;
                }
                else
                {
                    format.SyncType = OutputSyncType.Custom;
                }

                newFormats.Add(format);
            }

            return newFormats;
        }

        /// <summary>
        /// Scans every VerticalRefreshRate value and keeps the one closest to frameRate whose
        /// distance is under maxDifference. difference starts at 100 and stays there only if
        /// nothing matched, which makes the final check fail. With maxDifference of 1, as used
        /// here, any match leaves it below 1. For example, 59.93 is about 0.01 from 59.94 and
        /// succeeds. A rate more than 1 from every value returns false, with refreshRate left at
        /// FR_24.
        /// </summary>
        private static bool TryParseRefreshRateFromClosedValue(float frameRate, float maxDifference, out VerticalRefreshRate refreshRate)
        {
            var difference = 100f;
            refreshRate = VerticalRefreshRate.FR_24;
            foreach (var rr in (VerticalRefreshRate[])Enum.GetValues(typeof(VerticalRefreshRate)))
            {
                var newDifference = Math.Abs(rr.ToSingle() - frameRate);
                if (newDifference < difference && newDifference < maxDifference)
                {
                    difference = newDifference;
                    refreshRate = rr;
                }
            }

            return difference <= 99.5f;
        }

        /// <summary>
        /// Only the RGB 4:4:4 and YCrCb 4:4:4/4:2:2 encodings are examined further; any other
        /// encoding gives BT709.
        /// </summary>
        private static FENVAVEL.Data.ColorSpace ColorSpaceFrom(ColorEncodingFormat colorFormat, DetailedTimingDesc desc)
        {
            switch (colorFormat)
            {
                case ColorEncodingFormat.RGB444:
                case ColorEncodingFormat.YCrCb444:
                case ColorEncodingFormat.YCrCb422:
                    /* "DCI 4096" writes rec so Make it a 709, but eh */
                    var vRes = Math.Max(desc.HActive, desc.VActive);
                    if (vRes < 3840)
                    {
                        return FENVAVEL.Data.ColorSpace.RGB;
                    }
                    else
                    {
                        // The flags are negative. BT2020 is returned unless the descriptor rules
                        // out both BT.2020 RGB and BT.2020 YCC; only then does it fall back to
                        // BT709.
                        if (!desc.IsNotSupportBT2020RGB || !desc.IsNotSupportBT2020YCC)
                        {
                            return FENVAVEL.Data.ColorSpace.BT2020;
                        }

                        return FENVAVEL.Data.ColorSpace.BT709;
                    }
                default:
                    return FENVAVEL.Data.ColorSpace.BT709;
            }
        }
    }
}
