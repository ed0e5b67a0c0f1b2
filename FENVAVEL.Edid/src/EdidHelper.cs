/*
 * Turns a raw EDID byte buffer into a few display parameters and a flat list of timings.
 * ParseMonitorEdid wraps the buffer in an Edid, stops if IsValidEdid fails, and copies color
 * format, gamma, bit depth and serration support, falling back to defaults when a part is absent.
 * It then calls AvailableTimings. AvailableTimings walks the base block's established timings,
 * eight standard timing slots and four 18-byte descriptors, then each CEA extension block and each
 * DisplayID extension block, appending one DetailedTimingDesc per timing found. Timings given only
 * as a VIC or DMT code are expanded through the static default tables, and entries are appended in
 * source order with no duplicate removal.
 */
using System.Collections.Generic;
using FENVAVEL.Edid.CEA;
using FENVAVEL.Edid.DisplayID;

namespace FENVAVEL.Edid
{
    public class EdidHelper
    {
        /// <summary>
        /// Returns null for a buffer that fails validation, so callers must check before reading
        /// the result; otherwise the timing list comes from AvailableTimings on the same Edid.
        /// </summary>
        public static DisplayAvailableTimings ParseMonitorEdid(byte[] buffer)
        {
            var edid = new Edid(buffer);
            if (!edid.IsValidEdid())
            {
                return null;
            }

            // Each ?? supplies a fallback when a level of DisplayParameters is null. For example,
            // a missing VideoInput gives ColorBitDepth8 and no serration support, and a missing
            // DisplayFeatures gives RGB444.
            var disp = new DisplayAvailableTimings()
            {
                ColorFormat = edid.EdidData.DisplayParameters?.DisplayFeatures?.SupportedColorEncodingFormat ?? ColorEncodingFormat.RGB444,
                Gamma = edid.EdidData.DisplayParameters?.Gamma ?? 1f,
                ClrBitDepth = edid.EdidData.DisplayParameters?.VideoInput?.SupportedColorBitDepth ?? ColorBitDepth.ColorBitDepth8,
                IsSerrationInVSyncSupported = edid.EdidData.DisplayParameters?.VideoInput?.IsSerrationInVSyncSupported ?? false,

                DetailedTimingDescriptions = AvailableTimings(edid)
            };

            return disp;
        }

        /// <summary>
        /// Returns null when validation fails, or a list that may be empty. Called from
        /// ParseMonitorEdid with an Edid that has already passed the check, so validation runs
        /// twice on that path.
        /// </summary>
        public static List<DetailedTimingDesc> AvailableTimings(Edid edid)
        {
            if (!edid.IsValidEdid())
            {
                return null;
            }

            var availTimings = new List<DetailedTimingDesc>();

            if (edid.EdidData.EstablishedTimings != null)
            {
                // Every member of the enum is tried in declaration order, and each one the
                // established timings report as supported adds its stored parameters.
                foreach (EdidEstablishedTimingTable timing in System.Enum.GetValues(typeof(EdidEstablishedTimingTable)))
                {
                    if (edid.EdidData.EstablishedTimings.GetSupportedEstablishedTiming(timing))
                    {
                        availTimings.Add(edid.EdidData.EstablishedTimings.GetEstablishedTimingParam(timing));
                    }
                }
            }

            if (edid.EdidData.StandardTimings != null)
            {
                // Exactly eight standard timing slots are read, so StandardTiming must hold at
                // least eight entries. A slot is kept only when enabled and its width, height and
                // refresh rate are all positive; a slot with refresh rate 0 is skipped.
                for (int i = 0; i < 8; i++)
                {
                    if (edid.EdidData.StandardTimings.StandardTiming[i].Enable)
                    {
                        var std = edid.EdidData.StandardTimings.StandardTiming[i];
                        if (std.HActive > 0 && std.VActive > 0 && std.RefreshRate > 0)
                        {
                            // A standard timing carries only active size and refresh rate, so the
                            // total, porch and sync-width arguments are passed as zero with
                            // negative polarities.
                            availTimings.Add(new DetailedTimingDesc(std.HActive, std.VActive,
                                std.RefreshRate, false, false, true, false,
                                0, 0, 0, SyncPolarity.Negative, 0, 0f, 0f,
                                SyncPolarity.Negative, EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false));
                        }
                    }
                }
            }

            for (int i = 0; i < 4; i++)
            {
                // The as cast yields null for a slot whose descriptor is another 18-byte type, so
                // display names, range limits and similar entries are skipped by the null check
                // below.
                var descriptor = edid.EdidData.Get18ByteDescriptor(i, Edid18ByteDescriporType.DetailedTimeDescripter) as EdidDetailedTimingDescriptor;
                if (descriptor == null)
                {
                    continue;
                }

                if (!descriptor.IsSupported)
                {
                    continue;
                }

                // The first descriptor slot is flagged as preferred through i == 0. A timing found
                // in slot 2 gets false, even if slot 0 held no timing at all.
                availTimings.Add(new DetailedTimingDesc(descriptor.HActive, 
                    descriptor.VActive, 
                    descriptor.FrameRate,
                    descriptor.UsedReducedBlanking,
                    descriptor.UsedReducedBlankingVer2, 
                    true, 
                    descriptor.Interlaced,
                    descriptor.HTotal, 
                    descriptor.HFrontPorch, 
                    descriptor.HSyncWidth, 
                    descriptor.HSyncPolarity,
                    descriptor.VTotal, 
                    descriptor.VFrontPorch, 
                    descriptor.VSyncWidth, 
                    descriptor.VSyncPolarity,
                    descriptor.StereoViewingSupport, 
                    i == 0,
                    false, 
                    false,
                    false));
            }

            //EDID Extension
            var extensionCounts = edid.EdidData.ExtendedData?.CeaEdidExtensionBlocks?.Count;
            // extensionCounts is a nullable int. When ExtendedData or the CEA block list is null,
            // the comparison with null is false and the loop body never runs.
            for (int exten = 0; exten < extensionCounts; exten++)
            {
                var extension = edid.EdidData.ExtendedData.CeaEdidExtensionBlocks[exten];

                // The BT.2020 flags are read once per CEA block and copied onto every timing
                // produced from that block's short video descriptors, YCC 4:2:0 descriptors and
                // detailed timing descriptors.
                var imgSupportsBt2020RGB = extension.DataBlocks?.ColorimetryDataBlock?.Bt2020RGB ?? false;
                var imgSupportsBt2020YCC = extension.DataBlocks?.ColorimetryDataBlock?.Bt2020YCC ?? false;


                var dbSvd = extension?.DataBlocks?.VideoDataBlock?.ShortVideoDescriptors ?? null;
                if (dbSvd != null)
                {
                    foreach (var svd in dbSvd)
                    {
                        // A VIC selects one active format plus a collection of detailed timings.
                        // Each timing in that collection becomes a separate entry sharing the same
                        // active width, height and frame rate.
                        var defaultFormat = CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[svd.Vic];
                        foreach (var timing in CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings[svd.Vic])
                        {
                            availTimings.Add(new DetailedTimingDesc(defaultFormat.HActive, defaultFormat.VActive,
                                defaultFormat.FrameRate, false, false, false, timing.Interlaced, timing.HTotal,
                                timing.HFront, timing.HSync, timing.HSyncPolarity, timing.VTotal,
                                timing.VFront, timing.VSync, timing.VSyncPolarity,
                                EdidDTDStereoViewingMode.NormalDisplay, false, imgSupportsBt2020RGB,
                                imgSupportsBt2020YCC, false)
                            );
                        }
                    }
                }

                // SVDs in the YCC 4:2:0 block are expanded exactly like the video data block. A
                // VIC listed in both blocks therefore produces its entries twice.
                var svdsYCC = extension?.DataBlocks?.YCC420VideoDataBlock?.SVDsSupportYCC420 ?? null;
                if (svdsYCC != null)
                {
                    foreach (var svd in svdsYCC)
                    {
                        var defaultFormat = CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[svd.Vic];
                        foreach (var timing in CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings[svd.Vic])
                        {
                            availTimings.Add(new DetailedTimingDesc(defaultFormat.HActive, defaultFormat.VActive,
                                defaultFormat.FrameRate, false, false, false, timing.Interlaced, timing.HTotal,
                                timing.HFront, timing.HSync, timing.HSyncPolarity, timing.VTotal,
                                timing.VFront, timing.VSync, timing.VSyncPolarity,
                                EdidDTDStereoViewingMode.NormalDisplay, false, imgSupportsBt2020RGB,
                                imgSupportsBt2020YCC, false)
                            );
                        }
                    }
                }

                // Detailed timing descriptors from the CEA block keep their own blanking,
                // interlace and sync values, but stereo mode is fixed to NormalDisplay and the
                // preferred flag to false.
                var dtds = extension?.DetailedTimingBlocks?.DetailedTimingBlocks ?? null;
                if (dtds != null)
                {
                    foreach (var dtd in dtds)
                    {
                        availTimings.Add(new DetailedTimingDesc(dtd.HActive, dtd.VActive, dtd.FrameRate,
                            dtd.UsedReducedBlanking, dtd.UsedReducedBlankingVer2, true, dtd.Interlaced, dtd.HTotal,
                            dtd.HFrontPorch, dtd.HSyncWidth, dtd.HSyncPolarity, dtd.VTotal, dtd.VFrontPorch, dtd.VSyncWidth,
                            dtd.VSyncPolarity, EdidDTDStereoViewingMode.NormalDisplay, false, imgSupportsBt2020RGB,
                            imgSupportsBt2020YCC, false)
                        );
                    }
                }
            }

            // Uses the same nullable-count pattern as the CEA loop, so a missing DisplayID list
            // skips this whole section.
            var didExtenCounts = edid.EdidData.ExtendedData?.DIDEdidExtensionBlocks?.Count;
            for (int exten = 0; exten < didExtenCounts; exten++)
            {
                var extension = edid.EdidData.ExtendedData.DIDEdidExtensionBlocks[exten];

                // Each DMT id is looked up in the DisplayID VESA default table. Reduced blanking
                // comes from that table, while the second reduced blanking flag is always false.
                var didVesaIds = extension.DIDExtension?.VesaStandardTimingDB?.SupportVesaDMTIds ?? null;
                if (didVesaIds != null)
                {
                    foreach (var vesa in didVesaIds)
                    {
                        var format = FENVAVEL.Edid.DisplayID.VesaDefaultDMTimings.StandardDMTimings[vesa];
                        availTimings.Add(new DetailedTimingDesc(format.HActive, format.VActive, format.FrameRate,
                            format.UsedReducedBlanking, false, true, format.Interlaced,
                            format.DetailedTiming.HTotal, format.DetailedTiming.HFront,
                            format.DetailedTiming.HSync, format.DetailedTiming.HSyncPolarity,
                            format.DetailedTiming.VTotal, format.DetailedTiming.VFront,
                            format.DetailedTiming.VSync, format.DetailedTiming.VSyncPolarity, EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false)
                        );
                    }
                }

                var didDtdti = extension.DIDExtension?.DetailedTimingTypeIDB?.DetailedTimingTypeI ?? null;
                if (didDtdti != null)
                {
                    foreach (var dtd in didDtdti)
                    {
                        availTimings.Add(new DetailedTimingDesc(dtd.HActive, dtd.VActive, dtd.FrameRate,
                            dtd.UsedReducedBlanking, dtd.UsedReducedBlankingVer2, true, dtd.Interlaced, dtd.HTotal,
                            dtd.HFrontPorch, dtd.HSyncWidth, dtd.HSyncPolarity, dtd.VTotal,
                            dtd.VFrontPorch, dtd.VSyncWidth, dtd.VSyncPolarity,
                            EdidDTDStereoViewingMode.NormalDisplay, dtd.Preferred,
                            false, false, false)
                        );
                    }
                }

                // Type II entries take their frame rate from DetailedTiming.VFreqHz and their
                // stereo mode from ToStereoViewingMode. All other sync values are read from the
                // nested DetailedTiming.
                var didDtdtii = extension.DIDExtension?.DetailedTimingTypeIIDB?.DetailedTimingTypeII ?? null;
                if (didDtdtii != null)
                {
                    foreach (var dtd in didDtdtii)
                    {
                        availTimings.Add(new DetailedTimingDesc(dtd.HActive, dtd.VActive, dtd.DetailedTiming.VFreqHz, 
                            dtd.UsedReducedBlanking, dtd.UsedReducedBlankingVer2, true, dtd.Interlaced, dtd.DetailedTiming.HTotal, 
                            dtd.DetailedTiming.HFront, dtd.DetailedTiming.HSync, dtd.DetailedTiming.HSyncPolarity, 
                            dtd.DetailedTiming.VTotal, dtd.DetailedTiming.VFront, dtd.DetailedTiming.VSync, dtd.DetailedTiming.VSyncPolarity, 
                            dtd.ToStereoViewingMode, dtd.PreferredDT, false, false, false)
                        );
                    }
                }

                var didStti = extension.DIDExtension?.ShortTimingTypeIIIDB?.ShortTimingIII ?? null;
                if (didStti != null)
                {
                    foreach (var stti in didStti)
                    {
                        // The timing algorithm enum is reduced to a bool. Only
                        // VESA_CVT_Reduced_Blanking gives true, and every other algorithm gives
                        // false.
                        availTimings.Add(new DetailedTimingDesc(stti.HActive, stti.VActive, stti.FrameRate,
                            stti.UsedReducedBlanking == DIDTimingAlgorithm.VESA_CVT_Reduced_Blanking,
                            false, true, stti.Interlaced, stti.DetailedTiming.HTotal,
                            stti.DetailedTiming.HFront, stti.DetailedTiming.HSync, stti.DetailedTiming.HSyncPolarity,
                            stti.DetailedTiming.VTotal, stti.DetailedTiming.VFront, stti.DetailedTiming.VSync, stti.DetailedTiming.VSyncPolarity,
                            EdidDTDStereoViewingMode.NormalDisplay, stti.IsPreferedTiming,
                            false, false, false)
                        );
                    }
                }

                // Type IV DMT codes are expanded through the same VESA default table as the VESA
                // standard timing block.
                var didsttiv = extension.DIDExtension?.ShortTimingTypeIVDB?.DMTTimingCodes ?? null;
                if (didsttiv != null)
                {
                    foreach (var vesaId in didsttiv)
                    {
                        var format = FENVAVEL.Edid.DisplayID.VesaDefaultDMTimings.StandardDMTimings[vesaId];
                        availTimings.Add(new DetailedTimingDesc(format.HActive, format.VActive,
                            format.FrameRate, format.UsedReducedBlanking, false, true,
                            format.Interlaced, format.DetailedTiming.HTotal, format.DetailedTiming.HFront,
                            format.DetailedTiming.HSync, format.DetailedTiming.HSyncPolarity,
                            format.DetailedTiming.VTotal, format.DetailedTiming.VFront,
                            format.DetailedTiming.VSync, format.DetailedTiming.VSyncPolarity, EdidDTDStereoViewingMode.NormalDisplay, false,
                            false, false, false)
                        );
                    }
                }

                // CEA VICs listed in a DisplayID block use the CEA tables, like the SVD loops. The
                // BT.2020 flags are passed as false because no colorimetry data is read for
                // DisplayID blocks.
                var didStcti = extension.DIDExtension?.CeaStanardTimingDB?.SupportedCeaVICs ?? null;
                if (didStcti != null)
                {
                    foreach (var vic in didStcti)
                    {
                        var defaultFormat = CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[vic];
                        foreach (var timing in CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings[vic])
                        {
                            availTimings.Add(new DetailedTimingDesc(defaultFormat.HActive, defaultFormat.VActive,
                                defaultFormat.FrameRate, false, false, false, timing.Interlaced, timing.HTotal,
                                timing.HFront, timing.HSync, timing.HSyncPolarity, timing.VTotal,
                                timing.VFront, timing.VSync, timing.VSyncPolarity,
                                EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false)
                            );
                        }
                    }
                }
            }

            // Order is established, standard, base descriptors, then per CEA block SVD, YCC 4:2:0
            // and DTD entries, then per DisplayID block VESA, type I, type II, type III, type IV
            // and CEA entries.
            return availTimings;
        }

        /// <summary>
        /// Every other member is static, and this constructor does nothing.
        /// </summary>
        public EdidHelper()
        {
        }
    }
}
