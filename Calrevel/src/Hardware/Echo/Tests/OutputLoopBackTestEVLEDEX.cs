/*
 * Runs a loopback test on one video output port of one node, checking the output at high, medium
 * and low resolution. The constructor reserves the three config resources the test uses and seeds
 * tunable parameters with defaults derived from the system field rate. It also lays three config
 * packets (test pattern output, test pattern input and output) into one message buffer allocated
 * through the base class. ApplyConfigDefaults, called from the base PreRun, writes default values
 * into those packets before the buffer is copied for sending. Each analysis step reads its format
 * parameter, falling back to the computed default, and hands it to AnalyzeOutput with the step
 * name.
 */
using System;
using System.Linq;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;
using Calrevel.Extensions;
using Calrevel.Testing;
using ConfigPacket = FENVAVEL.Echo.Discovery.Protocol.ConfigPacket;
using Offsets = FENVAVEL.Echo.Discovery.Offsets;

namespace Calrevel.Hardware.Echo.Tests
{
    internal partial class OutputLoopBackTestEVLEDEX : TestEVLEDEX
    {
        protected override TraceQueue Log => _log;
        private static readonly TraceQueue _log = new TraceQueue(typeof(OutputLoopBackTestEVLEDEX));

        private ConfigPacket _cfgOutputTpg;
        private ConfigPacket _cfgInputTpg;
        private ConfigPacket _cfgOutput;

        /// <summary>
        /// Frame index plus one, written as FrameID into every packet; the resource names built by
        /// AddResource use the same ones-based form.
        /// </summary>
        private readonly byte _onesBasedNodeIdx;
        private readonly uint[] _preInputTPGStatus = new uint[3];
        private readonly uint[] _preOutputStatus = new uint[12];
        private readonly uint[] _postInputTPGStatus = new uint[3];
        private readonly uint[] _postOutputStatus = new uint[12];
        /// <summary>
        /// Parameter keys, used both to register defaults in the constructor and to read values
        /// back through GetParameter.
        /// </summary>
        private const string MediumResFormat = "Medium Resolution Format";
        private const string LowResFormat = "Low Resolution Format";
        private const string HighResFormat = "High Resolution Format";
        private const string InputVidConnTimeout = "Input Connect Timeout mS";
        private const string FrameCount = "Frames to Test";
        private const string FrameCountTimeout = "Frame Count Timeout mS";
        private const string FrameErrorsThreshold = "Error Threshold";
        private const int DefaultInputVidConnTimeout = 2000;
        private const int DefaultFrameCount = 2000;
        private const int DefaultErrorThreshold = 100;
        /// <summary>
        /// Lower bound on the pixel clock value for the low-resolution default; formats below it
        /// are never chosen.
        /// </summary>
        private const float MinPixelClockHz = 6.125e7f;

        public OutputLoopBackTestEVLEDEX(SystemManager.SystemMgr sys, int frameId, int port) : base(sys)
        {
            // frameId is zero-based, so frame 0 is addressed as node 1 in the packets.
            _onesBasedNodeIdx = (byte) (frameId + 1);
            Node = $"Node {frameId} ({Hal.Frames[frameId].FrameGuid})";
            PortId = port;
            Name = "Output Loopback Test";
            Subsystem = "Video Endpoint";
            Log.Info($"Created for Node:{Node}, Port: {PortId}");

            // Reserves TpgInput, Output and TpgOutput for this single frame and port; for example,
            // frame 0, port 2 gives "Output[1,2]".
            AddResource(ConfigType.TpgInput, frameId, port);
            AddResource(ConfigType.Output, frameId, port);
            AddResource(ConfigType.TpgOutput, frameId, port);

            Parameters.Add(LowResFormat, DefaultLowResFormat);
            Parameters.Add(MediumResFormat, DefaultMediumResFormat);
            Parameters.Add(HighResFormat, DefaultHighResFormat);
            Parameters.Add(InputVidConnTimeout, DefaultInputVidConnTimeout);
            Parameters.Add(FrameCount, DefaultFrameCount);
            Parameters.Add(FrameCountTimeout, DefaultFrameCountTimeout);
            Parameters.Add(FrameErrorsThreshold, DefaultErrorThreshold);

            // Message length sums 8 + 2 × count per packet: (8+18) + (8+18) + (8+60) = 120. The
            // counts line up, in order, with the three packets built below with 9, 9 and 30.
            AllocateMessage(9, 9, 30);
            _cfgOutputTpg = new ConfigPacket(Message, 9)
            {
                Type = PacketType.Config,
                ConfigType = (ushort) ConfigType.TpgOutput,
                FrameID = _onesBasedNodeIdx,
                PortID = (byte) PortId.Value
            };
            _cfgInputTpg = new ConfigPacket(Message, 9)
            {
                Type = PacketType.Config,
                ConfigType = (ushort) ConfigType.TpgInput,
                FrameID = _onesBasedNodeIdx,
                PortID = (byte) PortId.Value
            };
            _cfgOutput = new ConfigPacket(Message, 30)
            {
                Type = PacketType.Config,
                ConfigType = (ushort) ConfigType.Output,
                FrameID = _onesBasedNodeIdx,
                PortID = (byte) PortId.Value
            };

            // Steps are registered high, then medium, then low resolution.
            AddStep("Analyze High Res Output", AnalyzeHighResOutput);
            AddStep("Analyze Medium Res Output", AnalyzeMedResOutput);
            AddStep("Analyze Low Res Output", AnalyzeLowResOutput);
        }

        /// <summary>
        /// Expected time for the frame count in ms, plus 10%. If the field rate converts to 50,
        /// then 2000 / 50 = 40 s, and 40 × 1100 gives 44000 ms.
        /// </summary>
        private int DefaultFrameCountTimeout => (int) (DefaultFrameCount / _sys.VIFieldRate.ToSingle() * 1100);

        /// <summary>
        /// Maps the field rate to 1920x1080 progressive at the same rate; 60 and any rate not
        /// listed fall to the default case.
        /// </summary>
        private VideoMode DefaultMediumResFormat
        {
            get
            {
                switch (_sys.VIFieldRate)
                {
                    case FrameRate.FR_23_98:
                        return VideoMode.VM_1920x1080_23_P;
                    case FrameRate.FR_24:
                        return VideoMode.VM_1920x1080_24_P;
                    case FrameRate.FR_25:
                        return VideoMode.VM_1920x1080_25_P;
                    case FrameRate.FR_29_97:
                        return VideoMode.VM_1920x1080_29_P;
                    case FrameRate.FR_30:
                        return VideoMode.VM_1920x1080_30_P;
                    case FrameRate.FR_47_95:
                        return VideoMode.VM_1920x1080_47_P;
                    case FrameRate.FR_48:
                        return VideoMode.VM_1920x1080_48_P;
                    case FrameRate.FR_50:
                        return VideoMode.VM_1920x1080_50_P;
                    case FrameRate.FR_59_94:
                        return VideoMode.VM_1920x1080_59_P;
                    default:
                        return VideoMode.VM_1920x1080_60_P;
                }
            }
        }

        /// <summary>
        /// Among factory HDMI formats at the current field rate, picks the one with the lowest
        /// pixel clock that is still at least MinPixelClockHz. First throws
        /// InvalidOperationException when no format passes both filters.
        /// </summary>
        private VideoMode DefaultLowResFormat => _sys.GetFactoryOutputFormats(ConnectorType.HDMI).Values
            .Where(f => f.RefreshRate == _sys.VIFieldRate)
            .Select(f => (pixclk: f.GetPixelClockInMhz(), resid: (VideoMode) f.Id))
            .Where(r => r.pixclk >= MinPixelClockHz)
            .OrderBy(r => r.pixclk)
            .Select(r => r.resid)
            .First();

        /// <summary>
        /// Uses the same field-rate mapping as the medium default, but to 3840x2160 progressive.
        /// </summary>
        private VideoMode DefaultHighResFormat
        {
            get
            {
                switch (_sys.VIFieldRate)
                {
                    case FrameRate.FR_23_98:
                        return VideoMode.VM_3840x2160_23_P;
                    case FrameRate.FR_24:
                        return VideoMode.VM_3840x2160_24_P;
                    case FrameRate.FR_25:
                        return VideoMode.VM_3840x2160_25_P;
                    case FrameRate.FR_29_97:
                        return VideoMode.VM_3840x2160_29_P;
                    case FrameRate.FR_30:
                        return VideoMode.VM_3840x2160_30_P;
                    case FrameRate.FR_47_95:
                        return VideoMode.VM_3840x2160_47_P;
                    case FrameRate.FR_48:
                        return VideoMode.VM_3840x2160_48_P;
                    case FrameRate.FR_50:
                        return VideoMode.VM_3840x2160_50_P;
                    case FrameRate.FR_59_94:
                        return VideoMode.VM_3840x2160_59_P;
                    default:
                        return VideoMode.VM_3840x2160_60_P;
                }
            }
        }

        /// <summary>
        /// Runs after the base defaults and writes each packet's defaults for this port into the
        /// working buffer, which PreRun then copies for sending.
        /// </summary>
        protected override void ApplyConfigDefaults()
        {
            base.ApplyConfigDefaults();
            Offsets.Config.OutputTpg.SetDefaults(_cfgOutputTpg, PortId.Value);
            Offsets.Config.InputTpg.SetDefaults(_cfgInputTpg, PortId.Value);
            Offsets.Config.Output.SetDefaults(_cfgOutput, PortId.Value);
        }

        /// <summary>
        /// A stored parameter value overrides the computed default, and the step's own name is
        /// passed along for AnalyzeOutput.
        /// </summary>
        private void AnalyzeHighResOutput(Result result) => AnalyzeOutput(result, GetParameter(HighResFormat, DefaultHighResFormat), $"{nameof(AnalyzeHighResOutput)}");
        private void AnalyzeMedResOutput(Result result) => AnalyzeOutput(result, GetParameter(MediumResFormat, DefaultMediumResFormat), $"{nameof(AnalyzeMedResOutput)}");
        private void AnalyzeLowResOutput(Result result) => AnalyzeOutput(result, GetParameter(LowResFormat, DefaultLowResFormat), $"{nameof(AnalyzeLowResOutput)}");
    }
}
