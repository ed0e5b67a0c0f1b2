/*
 * Runs a frame buffer loopback check on every output of every node: one shared message holds a
 * packet per config type, plus one multiview input packet for each input across all nodes. The
 * constructor registers parameters and resources, builds those packets and adds one test step per
 * output. Outputs that can use a frame buffer get a second, tiled step. ApplyConfigDefaults fills
 * the packets from a 3840x2160 50p SDI format. Each step, AnalyzeOutput, points the output packets
 * at its node and port, sends the config, waits until the output reports connected, counts frames,
 * then checks the output pattern generator's error count against a threshold.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Offsets.Config;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.SystemManager;
using Calrevel.Testing;
using Packet = FENVAVEL.Echo.Hardware.Packet;
using StreamGenerator = FENVAVEL.Echo.Discovery.Offsets.Config.StreamGenerator;

namespace Calrevel.Hardware.Echo.Tests;

/// <summary>
/// The packets and status buffers below are instance fields shared by every step, so each step
/// overwrites what the previous step left in them.
/// </summary>
internal class FrameBufferLoopbackTestEVLEDEX : TestEVLEDEX
{
    #region Private Members

    private static readonly TraceQueue _log = new TraceQueue(typeof(FrameBufferLoopbackTestEVLEDEX));

    private readonly ConfigPacket _streamGenCfg;
    private readonly ConfigPacket _outputCfg;
    private readonly ConfigPacket _inputTpgCfg;
    private readonly ConfigPacket _outputTpgCfg;
    private readonly RTDPacket _xPointCfg;
    private readonly ConfigPacket _layerCfg;
    private readonly ConfigPacket _outputTilesCfg;
    private readonly List<RTDPacket> _multiViewInputCfgs = new();
    /// <summary>
    /// Pre/post pairs snapshot status before and after a run: Output word 0 is read as the connect
    /// flag, word 3 as the frame counter, and OutputTpg word 1 as the error counter.
    /// </summary>
    private readonly uint[] _preOutputTPGStatus = new uint[3];
    private readonly uint[] _postOutputTPGStatus = new uint[3];
    private readonly uint[] _preOutputStatus = new uint[12];
    private readonly uint[] _postOutputStatus = new uint[12];
    /// <summary>
    /// Ring of the last five Output connect readings; an output counts as connected only when all
    /// five are nonzero.
    /// </summary>
    private readonly uint[] _connected = new uint[5];
    /// <summary>
    /// Parameter keys; each is registered with the matching default constant in the constructor and
    /// read back at the start of every step.
    /// </summary>
    private const string OutputVidConnTimeout = "Output Connect Timeout mS";
    private const string FrameCount = "Frames to Test";
    private const string FrameCountTimeout = "Frame Count Timeout mS";
    private const string FrameErrorsThreshold = "Error Threshold";
    private const int DefaultFrameCountTimeout = 35000;
    private const int DefaultFrameCount = 2000;
    private const int DefaultErrorThreshold = 100;
    private const int DefaultOutputVidConnTimeout = 2000;

    #endregion

    protected override TraceQueue Log => _log;

    public FrameBufferLoopbackTestEVLEDEX(SystemMgr sys, IReadOnlyList<FrameBase> nodes) : base(sys)
    {
        Node = string.Empty;
        PortId = null;
        Name = "Video Frame Buffer Loopback Test";
        Subsystem = "Video";

        Parameters.Add(OutputVidConnTimeout, DefaultOutputVidConnTimeout);
        Parameters.Add(FrameCount, DefaultFrameCount);
        Parameters.Add(FrameCountTimeout, DefaultFrameCountTimeout);
        Parameters.Add(FrameErrorsThreshold, DefaultErrorThreshold);

        AddResource(ConfigType.StreamGenerator, 0, 2);
        AddResource(ConfigType.Output);
        AddResource(ConfigType.InputTpg, 1);
        AddResource(ConfigType.OutputTpg);
        AddResource(ConfigType.Layer, 1);
        AddResource(ConfigType.OutputTiles);
        AddResource(ConfigType.Crosspoint);
        AddResource(ConfigType.MultiViewInput);

        // One size entry per packet, with the multiview entry repeated once per input summed over
        // all nodes, e.g. two nodes with 4 and 2 inputs append six entries of 21.
        AllocateMessage
        (
            Array.Empty<int>()
                .Append(11)    // StreamGenerator
                .Append(30)    // Output
                .Append(9)     // InputTpg
                .Append(9)     // OutputTpg
                .Append(53)    // Layer
                .Append(48)    // OutputTiles
                .Append(1)     // Crosspoint
                .Concat
                (
                    Enumerable.Range(0, nodes.Sum(m => m.InputCount)).Select(_ => 21) // MultiViewInput
                )
                .ToArray()
        );

        // PortID 2 agrees with the instance passed to AddResource for the generator and to
        // StreamGenerator.SetDefaults.
        _streamGenCfg = new ConfigPacket(Message, StreamGenerator.SizeInWords)
        {
            Type = PacketType.Config,
            ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.StreamGenerator,
            FrameID = 0x00,
            PortID = 0x02                       // Single instance of generator
        };

        _outputCfg = new ConfigPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.Output.SizeInWords)
        {
			Type = PacketType.Config,
			ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.Output,
			FrameID = 0x00,
			PortID = 0x00
		};

        _inputTpgCfg = new ConfigPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.InputTpg.SizeInWords)
        {
            Type = PacketType.Config,
            ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.InputTpg,
            FrameID = 0x01,
            PortID = 0x00
        };

        _outputTpgCfg = new ConfigPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.OutputTpg.SizeInWords)
        {
            Type = PacketType.Config,
            ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.OutputTpg,
            FrameID = 0x00,
            PortID = 0x00
        };

        _xPointCfg = new RTDPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.Crosspoint.SizeInWords)
        {
			Type = PacketType.RTD,
			ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.Crosspoint,
			FrameID = 0x00,
			PortID = 0x00
		};

        // Pairs each node with its 1-based position, so the second node with 3 inputs yields
        // packets with FrameID 2 and PortID 0, 1 and 2.
        foreach (var (modelIdx, inputs) in nodes.Select((m, i) => (i + 1, m.InputCount)))
        {
            // all is a multiview in
            for (byte port = 0; port < inputs; port++)
            {
                _multiViewInputCfgs.Add(new RTDPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.MultiViewInput.SizeInWords)
                {
                    Type = PacketType.RTD,
                    ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.MultiViewInput,
                    FrameID = (byte)modelIdx,
                    PortID = port
                });
            }
        }

        _layerCfg = new ConfigPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.Layer.SizeInWords)
        {
			Type = PacketType.Config,
			ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.Layer,
			FrameID = 0x01,
			PortID = 0x00
		};

        _outputTilesCfg = new ConfigPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.OutputTiles.SizeInWords)
        {
            Type = PacketType.Config,
            ConfigType = (ushort)FENVAVEL.Echo.Discovery.ConfigType.OutputTiles,
            FrameID = 0,
            PortID = 0
        };

        // Steps are grouped into a per-node bucket; node numbering is 1-based to match the FrameID
        // values used for the multiview packets.
        for (var n = 0; n < nodes.Count; n++)
        {
            var node = nodes[n];
            var mi = ModelInfoFactory.GetModelInfo(node.Model);
            byte onesBasedNodeId = (byte)(n + 1);

            for (var o = 0; o < mi.Outputs; o++)
            {
                var bucket = string.Format("Node {0} ({1})", node.FrameID, node.FrameGuid);
                var port = (byte)o;

                // onesBasedNodeId and port are declared inside the loops, so each lambda captures
                // its own copy rather than the final loop values.
                AddStep(string.Format("Analyze Node {0} Output {1} through Layer", onesBasedNodeId, port),
                        r => AnalyzeOutput(r, onesBasedNodeId, port, OutputMode.Normal), bucket, Subsystem, port);

                // Only outputs whose capabilities include FrameBuffer get the tiled step; all
                // others stop after the layer step.
                if (!mi.GetOutputCapabilities(port).HasFlag(OutputCapability.FrameBuffer))
                {
                    continue;
                }

                AddStep(string.Format("Analyze Node {0} Output {1} through Tiles", onesBasedNodeId, port),
                        r => AnalyzeOutput(r, onesBasedNodeId, port, OutputMode.Tiled), bucket, Subsystem, port);
            }
        }
    }

    /// <summary>
    /// Packets are first reset to their library defaults and then overwritten with format-specific
    /// values; if the format lookup fails, only a warning is logged and the defaults stay in place.
    /// </summary>
    protected override void ApplyConfigDefaults()
    {
        base.ApplyConfigDefaults();

        StreamGenerator.SetDefaults(_streamGenCfg, 2);
        FENVAVEL.Echo.Discovery.Offsets.Config.Output.SetDefaults(_outputCfg);
        FENVAVEL.Echo.Discovery.Offsets.Config.InputTpg.SetDefaults(_inputTpgCfg);
        FENVAVEL.Echo.Discovery.Offsets.Config.OutputTpg.SetDefaults(_outputTpgCfg);
        FENVAVEL.Echo.Discovery.Offsets.Config.Layer.SetDefaults(_layerCfg);
        FENVAVEL.Echo.Discovery.Offsets.Config.Crosspoint.SetDefaults(_xPointCfg);

        // Multiview inputs get consecutive ids starting from the generator's default, e.g. a start
        // of 10 gives 10, 11, 12 for three inputs.
        var startId = StreamGenerator.GetDefault(0, 3);

        for (var idx = 0; idx < _multiViewInputCfgs.Count; idx++)
        {
            var cfg = _multiViewInputCfgs[idx];
            FENVAVEL.Echo.Discovery.Offsets.Config.MultiViewInput.SetDefaults(cfg);
            // Words 4 and 5 are cleared on every multiview packet; only the first packet's word 4
            // is set again below, from the generator's word 0.
            cfg[4] = 0;
            cfg[5] = 0;
            cfg[6] = (ushort)(startId + idx);
        }

        // A null format table falls through the null-conditional into the warning branch, as does
        // a null entry.
        if (_sys.GetFactoryOutputFormats(ConnectorType.SDI)?[(int)VideoMode.VM_3840x2160_50_P] is not { } fmt)
        {
            Log.Warn($"Failed to get format information for {VideoMode.VM_3840x2160_50_P}");
        }
        else
        {
            _streamGenCfg[2] = 0;
            // With HActive 3840 this writes 7680, while word 3 keeps the single display width.
            _streamGenCfg[1] = (ushort)(fmt.HActive * 2); // Each texture is 2x the width of a UHD display
            _streamGenCfg[3] = (ushort)fmt.HActive;

            _multiViewInputCfgs[0][4] = _streamGenCfg[0];

            // The tile table holds 16 entries three words apart; word 0 of entry idx gets the
            // generator base plus idx, e.g. a base of 5 gives 5 through 20.
            for (var idx = 0; idx < 16; idx++)
            {
                var opkt = new OffsetPacketAccess(_outputTilesCfg, idx * 3);
                opkt[0] = (ushort)(_streamGenCfg[0] + idx);
            }

            _inputTpgCfg[0] = (ushort)TestPattern.TpgGrid;
            _inputTpgCfg[1] = (ushort)fmt.HActive;
            _inputTpgCfg[2] = (ushort)fmt.VActive;
            _inputTpgCfg[3] = 1;
            _inputTpgCfg[4] = 0;                                    // Normal grid
            _inputTpgCfg[8] = 0;                                    // Normal

            // The rate is cast to int for the low word; when IsFractional reports true, the low
            // word is raised by one and the high word set to 1, so a cast result of 59 becomes 60
            // with flag 1.
            var refreshLo = (ushort)(int)fmt.RefreshRate;
            var refreshHi = (ushort)0;
            if (fmt.RefreshRate.IsFractional())
            {
                refreshLo += 1;
                refreshHi = 1;
            }

            _outputCfg[1] = refreshLo;
            _outputCfg[2] = refreshHi;
            // Word 0 is overwritten at the start of every step with that step's mode.
            _outputCfg[0] = (ushort)OutputMode.Normal;
            _outputCfg[3] = (ushort)fmt.HTotal;
            _outputCfg[4] = (ushort)fmt.HActive;
            _outputCfg[5] = (ushort)fmt.HFrontPorch;
            _outputCfg[6] = (ushort)fmt.HSyncWidth;
            _outputCfg[7] = (ushort)fmt.VTotal;
            _outputCfg[8] = (ushort)fmt.VActive;
            _outputCfg[9] = (ushort)(fmt.VFrontPorch * 2);
            _outputCfg[10] = (ushort)(fmt.VSyncWidth * 2);
            _outputCfg[11] = (ushort)(fmt.Interlaced ? 1 : 0);
            _outputCfg[12] = (ushort)fmt.ColorSpace;
            // Gamma is sent scaled by 100, e.g. 2.4 becomes 240.
            _outputCfg[17] = (ushort)(fmt.Gamma * 100);

            _outputTpgCfg[0] = 0;
            _outputTpgCfg[1] = (ushort)fmt.HActive;
            _outputTpgCfg[2] = (ushort)fmt.VActive;
            _outputTpgCfg[3] = 1;
            _outputTpgCfg[4] = 0;
            // The output pattern generator runs in error mode; AnalyzeOutput reads its status word
            // 1 as the error count.
            _outputTpgCfg[8] = (ushort)TpgMode.Error;

            _layerCfg[10] = (ushort)fmt.VActive; // Vdisplay
            _layerCfg[8] = (ushort)fmt.HActive; // Video Input Width
            _layerCfg[9] = 0; // Video Window X offset
            _layerCfg[2] = (ushort)fmt.HActive; // Video Width
            _layerCfg[3] = (ushort)fmt.VActive; // Video Height
            _layerCfg[8] = (ushort)fmt.HActive; // Output Width
            _layerCfg[10] = (ushort)fmt.VActive; // Display Height
            _layerCfg[14] = (ushort)fmt.VActive; // BoxHeight
            _layerCfg[15] = (ushort)fmt.HActive; // Box Width
            _layerCfg[17] = 256; // Frame Rate
        }
    }

    /// <summary>
    /// Runs one step; every failure path calls StepFailed and returns, so reaching the final debug
    /// line means the step passed.
    /// </summary>
    private void AnalyzeOutput(Result result, byte onesBasedNodeIdx, byte port, OutputMode mode)
    {
        // Only the output, output TPG and tiles packets follow the step's node and port; the other
        // packets keep the targets set in the constructor.
        _outputCfg.FrameID = onesBasedNodeIdx;
        _outputCfg.PortID = port;

        _outputTpgCfg.FrameID = onesBasedNodeIdx;
        _outputTpgCfg.PortID = port;

        _outputTilesCfg.FrameID = onesBasedNodeIdx;
        _outputTilesCfg.PortID = port;

        _outputCfg[0] = (ushort)mode;

        var timeout = GetParameter(OutputVidConnTimeout, DefaultOutputVidConnTimeout);
        var frameCount = GetParameter(FrameCount, DefaultFrameCount);
        var frameTimeout = GetParameter(FrameCountTimeout, DefaultFrameCountTimeout);
        var errorsThresh = GetParameter(FrameErrorsThreshold, DefaultErrorThreshold);

        if (!SendCfg(500))
        {
            StepFailed(result, "SendCfg failed");
            return;
        }

        // Baseline for the error count, taken before any frames are counted.
        if (!RequestStatus(onesBasedNodeIdx, StatusType.OutputTpg, port, 500, _preOutputTPGStatus))
        {
            StepFailed(result, "Failed to get initial OutputTpg status after 500ms");
            return;
        }

        // Check for connected

        var connectedIdx = 0;
        // Clearing the ring keeps readings left over from a previous step from counting as
        // connected.
        Array.Clear(_connected, 0, _connected.Length);
        var connectAt = DateTime.UtcNow + TimeSpan.FromMilliseconds(timeout);
        // Runs at least once even with a zero timeout, and needs at least five polls to fill the
        // ring; the last poll also serves as the frame-count baseline in _preOutputStatus.
        do
        {
            if (!RequestStatus(onesBasedNodeIdx, StatusType.Output, port, 500, _preOutputStatus))
            {
                StepFailed(result, "Failed to get initial Output status after 500ms");
                return;
            }

            _connected[connectedIdx] = _preOutputStatus[0];
            connectedIdx = (connectedIdx + 1) % _connected.Length;

        } while (_connected.Any(v => v == 0) && connectAt > DateTime.UtcNow);

        // Reached either on success or on deadline, so the ring is checked again to tell the two
        // apart.
        if (!_connected.All(v => v != 0))
        {
            StepFailed(result, $"Node {onesBasedNodeIdx} Output {port} not connected");
            return;
        }

        var frameDelta = 0u;
        var fcTime = DateTime.UtcNow + TimeSpan.FromMilliseconds(frameTimeout);
        do
        {
            if (!RequestStatus(onesBasedNodeIdx, StatusType.Output, port, 500, _postOutputStatus))
            {
                StepFailed(result, "Failed to get Output status after 500ms");
                return;
            }

            // The frame delta is measured from the last connect poll; uint.MaxValue is passed as
            // the counter limit, while the error count below uses ushort.MaxValue.
            frameDelta = Difference(_preOutputStatus[3], _postOutputStatus[3], uint.MaxValue);
            // The post TPG snapshot is taken only once the frame target is reached, so the error
            // delta covers the same window as the counted frames.
            if (frameDelta >= frameCount)
            {
                if (!RequestStatus(onesBasedNodeIdx, StatusType.OutputTpg, port, 500, _postOutputTPGStatus))
                {
                    StepFailed(result, "Failed to get OutputTpg status after 500ms");
                    return;
                }
            }

        } while (frameDelta < frameCount && DateTime.UtcNow < fcTime);

        // The loop can also end on the deadline, so the count is checked again to tell a timeout
        // from success.
        if (frameDelta < frameCount)
        {
            Log.Warn($"Frames Start: {_preOutputStatus[3]}, End:{_postOutputStatus[3]}");
            StepFailed(result, $"Timed out waiting for {frameCount} frames, got {frameDelta},  [{onesBasedNodeIdx},{port}]");
            return;
        }

        // With the default threshold of 100, a counter going from 0 to 150 fails the step, while
        // exactly 100 still passes.
        var frameErrors = Difference(_preOutputTPGStatus[1], _postOutputTPGStatus[1], ushort.MaxValue);
        if (frameErrors > errorsThresh)
        {
            Log.Warn($"Errors Start: {_preOutputTPGStatus[1]}, End:{_postOutputTPGStatus[1]}");
            StepFailed(result, $"Errors {frameErrors} exceed threshold of {errorsThresh},[{onesBasedNodeIdx},{port}]");
            return;
        }

        Log.Debug($"{nameof(AnalyzeOutput)}({mode}):{frameDelta} frames, {frameErrors} errors");
    }
}
