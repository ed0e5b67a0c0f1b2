/*
 * Builds a fixed, process-wide table that turns raw status words into display data, keyed by a
 * status type paired with a word offset. Each entry gives the UserDiagnostic constructor the same
 * type and offset again, along with a DiagnosticType category, a label, a units string (empty,
 * "°C" or "µs"), a boolean, a formatter and a predicate over the raw value. Most formatters print
 * the number as it is. The few yes/no and connected fields map 0 and 1 to words and anything else
 * to an empty string. Only SyncUnstableCount has a predicate that can return true, and it does so
 * for values above 1.
 */
using System.Collections.Generic;
using FENVAVEL.Data.Diagnostics;

namespace FENVAVEL.Echo.Discovery
{
    /// <summary>
    /// Static table of every diagnostic known for display, keyed by status type and word offset. A
    /// status word missing here has no display name, units, formatter or warning rule.
    /// </summary>
    public static class UserDiagnostics
    {
        /// <summary>
        /// The dictionary is exposed as a mutable IDictionary, so changes made through it affect
        /// every caller for the rest of the process.
        /// </summary>
        public static IDictionary<(StatusType, ushort), UserDiagnostic> Lookup => _items;

        private static readonly Dictionary<(StatusType, ushort), UserDiagnostic>
            _items =
                new Dictionary<(StatusType, ushort), UserDiagnostic>
                {
                    {
                    (StatusType.Global, FENVAVEL.Echo.Discovery.Offsets.Status.Global.ReturnNodeId),
                    new UserDiagnostic( StatusType.Global, FENVAVEL.Echo.Discovery.Offsets.Status.Global.ReturnNodeId,
                                        DiagnosticType.Custom, "ReturnNodeId", "", false, value => $"{value}",
                                        value => false) },

                    {
                    (StatusType.Global, Offsets.Status.Global.UpstreamNodeDetect),
                    new UserDiagnostic( StatusType.Global, Offsets.Status.Global.UpstreamNodeDetect,
                                        DiagnosticType.Custom, "UpstreamNodeDetect", "", false,
                                        value =>
                                            value switch
                                            {
                                                0 => "No",
                                                1 => "Yes",
                                                _ => string.Empty
                                            }, value => false) },
                    {
                    (StatusType.Global, Offsets.Status.Global.DownstreamNodeDetect),
                    new UserDiagnostic( StatusType.Global, Offsets.Status.Global.DownstreamNodeDetect,
                                        DiagnosticType.Custom, "DownstreamNodeDetect",
                                        "",
                                        false, value => $"{value}", value => false) },
                    {
                    (StatusType.Global, Offsets.Status.Global.UpstreamNodeDisconnectCount),
                    new UserDiagnostic( StatusType.Global, Offsets.Status.Global.UpstreamNodeDisconnectCount,
                                        DiagnosticType.Custom, "UpstreamNodeDisconnectCount", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Global, Offsets.Status.Global.DownstreamNodeDisconnectCount),
                    new UserDiagnostic( StatusType.Global, Offsets.Status.Global.DownstreamNodeDisconnectCount,
                                        DiagnosticType.Custom, "DownstreamNodeDisconnectCount",
                                        "",
                                        false, value => $"{value}", value => false) },
                    {
                    (StatusType.Global, Offsets.Status.Global.ConfigDataNumPacketsReceived),
                    new UserDiagnostic( StatusType.Global, Offsets.Status.Global.ConfigDataNumPacketsReceived,
                                        DiagnosticType.Memory, "ConfigDataNumPacketsReceived", "",
                                        false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Global, Offsets.Status.Global.ConfigDataNumChecksumErrors),
                    new UserDiagnostic( StatusType.Global, Offsets.Status.Global.ConfigDataNumChecksumErrors,
                                        DiagnosticType.Memory, "ConfigDataNumChecksumErrors", "",
                                        false,
                                        value => $"{value}", value => false) },

                    {
                    (StatusType.Device, Offsets.Status.Device.RpuVersion),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.RpuVersion,
                                        DiagnosticType.Version, "RpuVersion", "", false, value => $"{value}",
                                        value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.FpgaVersion),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.FpgaVersion,
                                        DiagnosticType.Version, "FpgaVersion", "", false, value => $"{value}",
                                        value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.FpgaType),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.FpgaType, DiagnosticType.Version,
                                        "FpgaType", "",
                                        false, value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.Temperature),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.Temperature,
                                        DiagnosticType.Temperature, "Current Temperature", "°C", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.TempMax),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.TempMax, DiagnosticType.Temperature,
                                        "Max Temperature",
                                        "°C", false, value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.R5OverrunCount),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.R5OverrunCount,
                                        DiagnosticType.Custom, "R5OverrunCount", "", false, value => $"{value}",
                                        value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.A53OverrunCount),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.A53OverrunCount,
                                        DiagnosticType.Custom, "A53OverrunCount", "", false, value => $"{value}",
                                        value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeTotal),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeTotal, DiagnosticType.Custom,
                                        "Loop Time - Total", "µs", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeFsyncData),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeFsyncData,
                                        DiagnosticType.Custom, "Loop Time - Fsync Data", "µs",
                                        false, value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeData),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeData, DiagnosticType.Custom,
                                        "Loop Time - Data", "µs", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeStatus),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeStatus,
                                        DiagnosticType.Custom, "Loop Time - Status", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeTotalMax),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeTotalMax,
                                        DiagnosticType.Custom, "Loop Time (Max) - Total", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeFsyncDataMax),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeFsyncDataMax,
                                        DiagnosticType.Custom, "Loop Time (Max) - Fsync Data",
                                        "", false, value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeDataMax),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeDataMax, DiagnosticType.Custom,
                                        "Loop Time (Max) - Data", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopTimeStatusMax),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopTimeStatusMax,
                                        DiagnosticType.Custom, "Loop Time (Max) - Status", "",
                                        false, value => $"{value}", value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopCount),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopCount, DiagnosticType.Custom,
                                        "Loop Count", "", true, value => $"{value}",
                                        value => false) },
                    {
                    (StatusType.Device, Offsets.Status.Device.LoopFsyncDuration),
                    new UserDiagnostic( StatusType.Device, Offsets.Status.Device.LoopFsyncDuration,
                                        DiagnosticType.Custom, "Loop FSync Duration",
                                        "µs", false, value => $"{value}", value => false) },

                    {
                    (StatusType.Input, Offsets.Status.Input.VidConnected),
                    new UserDiagnostic( StatusType.Input, Offsets.Status.Input.VidConnected,
                                        DiagnosticType.Network, "Input Connection Detected", "",
                                        false,
                                        value =>
                                            value switch
                                            {
                                                0 => "Not Connected",
                                                1 => "Connected",
                                                _ => string.Empty
                                            }, value => false) },

                    {
                    (StatusType.InputStats, Offsets.Status.InputStats.FormatChangeCount),
                    new UserDiagnostic( StatusType.InputStats, Offsets.Status.InputStats.FormatChangeCount,
                                        DiagnosticType.Network, "FormatChangeCount", "", false,
                                        value => $"{value}", value => false) },

                    {
                    (StatusType.Output, Offsets.Status.Output.LockStatus),
                    new UserDiagnostic( StatusType.Output, Offsets.Status.Output.LockStatus,
                                        DiagnosticType.Network, "LockStatus", "", false, value => $"{value}",
                                        value => false) },
                    {
                    (StatusType.Output, Offsets.Status.Output.VsyncPhase),
                    new UserDiagnostic( StatusType.Output, Offsets.Status.Output.VsyncPhase,
                                        DiagnosticType.Network, "VsyncPhase", "", false, value => $"{value}",
                                        value => false) },
                    {
                    (StatusType.Output, Offsets.Status.Output.FrameCntr),
                    new UserDiagnostic( StatusType.Output, Offsets.Status.Output.FrameCntr, DiagnosticType.Network,
                                        "Frame Count", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Output, Offsets.Status.Output.VidDisconnectCount),
                    new UserDiagnostic( StatusType.Output, Offsets.Status.Output.VidDisconnectCount,
                                        DiagnosticType.Network, "Disconnect Count", "",
                                        false, value => $"{value}", value => false) },
                    {
                    (StatusType.Output, Offsets.Status.Output.LockLossCount),
                    new UserDiagnostic( StatusType.Output, Offsets.Status.Output.LockLossCount,
                                        DiagnosticType.Network, "LockLossCount", "", false,
                                        value => $"{value}", value => false) },


                    {
                    (StatusType.Crosspoint, Offsets.Status.CrossPoint.LayerDroppedDataBeats),
                    new UserDiagnostic( StatusType.Crosspoint, Offsets.Status.CrossPoint.LayerDroppedDataBeats,
                                        DiagnosticType.Network, "Layer Dropped Data Beat Count", "",
                                        true,
                                        value => $"{value}", value => false) },

                    {
                    (StatusType.Crosspoint, Offsets.Status.CrossPoint.MultiViewerDroppedDataBeats),
                    new UserDiagnostic( StatusType.Crosspoint, Offsets.Status.CrossPoint.MultiViewerDroppedDataBeats,
                                        DiagnosticType.Network, "Multiviewer Dropped Data Beat Count",
                                        "", true, value => $"{value}", value => false) },

                    {
                    (StatusType.GenlockInput, Offsets.Status.GenlockInput.Progressive),
                    new UserDiagnostic( StatusType.GenlockInput, Offsets.Status.GenlockInput.Progressive,
                                        DiagnosticType.Framerate, "Progressive", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.GenlockInput, Offsets.Status.GenlockInput.LinesPerFrame),
                    new UserDiagnostic( StatusType.GenlockInput, Offsets.Status.GenlockInput.LinesPerFrame,
                                        DiagnosticType.Framerate, "LinesPerFrame", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.GenlockInput, Offsets.Status.GenlockInput.FrameRate),
                    new UserDiagnostic( StatusType.GenlockInput, Offsets.Status.GenlockInput.FrameRate,
                                        DiagnosticType.Framerate, "FrameRate", "", false,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.GenlockInput, Offsets.Status.GenlockInput.IsFractional),
                    new UserDiagnostic( StatusType.GenlockInput, Offsets.Status.GenlockInput.IsFractional,
                                        DiagnosticType.Framerate, "IsFractional", "", false,
                                        value =>
                                            value switch
                                            {
                                                0 => "No",
                                                1 => "Yes",
                                                _ => string.Empty
                                            }, value => false) },
                    {
                    (StatusType.GenlockInput, Offsets.Status.GenlockInput.SyncStable),
                    new UserDiagnostic( StatusType.GenlockInput, Offsets.Status.GenlockInput.SyncStable,
                                        DiagnosticType.Framerate, "SyncStable", "", false,
                                        value =>
                                            value switch
                                            {
                                                0 => "No",
                                                1 => "Yes",
                                                _ => string.Empty
                                            }, value => false) },
                    {
                    (StatusType.GenlockInput, Offsets.Status.GenlockInput.SyncUnstableCount),
                    new UserDiagnostic( StatusType.GenlockInput, Offsets.Status.GenlockInput.SyncUnstableCount,
                                        DiagnosticType.Framerate, "SyncUnstableCount", "", true,
                                        value => $"{value}", value => value is > 1) },

                    {
                    (StatusType.BusTile, Offsets.Status.Bus.Bus0RxFrameCntr),
                    new UserDiagnostic( StatusType.BusTile, Offsets.Status.Bus.Bus0RxFrameCntr,
                                        DiagnosticType.Network, "Bus0RxFrameCntr", "", true,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.BusTile, Offsets.Status.Bus.Bus0RxChecksumErrorCounter),
                    new UserDiagnostic( StatusType.BusTile, Offsets.Status.Bus.Bus0RxChecksumErrorCounter,
                                        DiagnosticType.Network, "Bus0RxChecksumErrorCount", "", true,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.BusTile, Offsets.Status.Bus.Bus0TxFrameCntr),
                    new UserDiagnostic( StatusType.BusTile, Offsets.Status.Bus.Bus0TxFrameCntr,
                                        DiagnosticType.Network, "Bus0TxFrameCntr", "", true,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.BusTile, Offsets.Status.Bus.Bus1RxFrameCntr),
                    new UserDiagnostic( StatusType.BusTile, Offsets.Status.Bus.Bus1RxFrameCntr,
                                        DiagnosticType.Network, "Bus1RxFrameCntr", "", true,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.BusTile, Offsets.Status.Bus.Bus1RxChecksumErrorCounter),
                    new UserDiagnostic( StatusType.BusTile, Offsets.Status.Bus.Bus1RxChecksumErrorCounter,
                                        DiagnosticType.Network, "Bus1RxChecksumErrorCount",
                                        "", true, value => $"{value}", value => false) },
                    {
                    (StatusType.BusTile, Offsets.Status.Bus.Bus1TxFrameCntr),
                    new UserDiagnostic( StatusType.BusTile, Offsets.Status.Bus.Bus1TxFrameCntr,
                                        DiagnosticType.Network, "Bus1TxFrameCntr", "", true,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Interface100G, Offsets.Status.Interface100G.EthTxLocalFaultCount),
                    new UserDiagnostic( StatusType.Interface100G, Offsets.Status.Interface100G.EthTxLocalFaultCount,
                                        DiagnosticType.Memory, "EthTxLocalFaultCount", "", true,
                                        value => $"{value}", value => false) },
                    {
                    (StatusType.Interface100G, Offsets.Status.Interface100G.EthRxUnlockCount),
                    new UserDiagnostic( StatusType.Interface100G, Offsets.Status.Interface100G.EthRxUnlockCount,
                                        DiagnosticType.Memory, "EthRxUnlockCount", "", true,
                                        value => $"{value}", value => false) }
                };
    }
}
