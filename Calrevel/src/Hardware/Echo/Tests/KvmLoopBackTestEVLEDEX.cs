/*
 * Tests one node's KVM path by sending a mouse report through the output HID config and polling
 * the input HID status until the same value comes back or a timeout ends. The constructor claims
 * both HID resources, allocates a message sized for both configs and builds the two config packets
 * over it, addressed to the ones-based node and port 0. ApplyConfigDefaults resets both packets
 * and then enables input HID. The single step writes the report, sends the configuration and
 * polls.
 */
using System;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;
using Calrevel.Testing;
using ConfigPacket = FENVAVEL.Echo.Discovery.Protocol.ConfigPacket;
using InputHIDStatus = FENVAVEL.Echo.Discovery.Offsets.Status.InputHID;

namespace Calrevel.Hardware.Echo.Tests
{
    /// <summary>
    /// KVM loopback of one node: a mouse report sent out through the output HID port must come
    /// back in the input HID status.
    /// </summary>
    internal class KvmLoopBackTestEVLEDEX : TestEVLEDEX
    {
        protected override TraceQueue Log => _log;
        private static readonly TraceQueue _log = new TraceQueue(typeof(KvmLoopBackTestEVLEDEX));

        private const string ReportTimeout = "Report Timeout mS";
        private const int DefaultReportTimeout = 1000;

        private readonly byte _onesBasedNodeIdx;
        private readonly ConfigPacket _inputHidCfg;
        private readonly ConfigPacket _outputHidCfg;
        private readonly uint[] _status = new uint[InputHIDStatus.COUNT];
        /// <summary>
        /// Kept across runs, so each run sends the next value.
        /// </summary>
        private ushort _report;

        public KvmLoopBackTestEVLEDEX(SystemManager.SystemMgr sys, int frameId) : base(sys)
        {
            _onesBasedNodeIdx = (byte)(frameId + 1);
            Node = $"Node {frameId} ({Hal.Frames[frameId].FrameGuid})";
            Name = "KVM Loopback Test";
            Subsystem = "KVM";

            AddResource(ConfigType.InputHID, frameId);
            AddResource(ConfigType.OutputHID, frameId);
            Parameters.Add(ReportTimeout, DefaultReportTimeout);

            AllocateMessage(FENVAVEL.Echo.Discovery.Offsets.Config.InputHID.COUNT, FENVAVEL.Echo.Discovery.Offsets.Config.OutputHID.COUNT);
            _inputHidCfg = new ConfigPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.InputHID.COUNT)
            {
                Type = PacketType.Config,
                ConfigType = (ushort)ConfigType.InputHID,
                FrameID = _onesBasedNodeIdx,
                PortID = 0
            };
            _outputHidCfg = new ConfigPacket(Message, FENVAVEL.Echo.Discovery.Offsets.Config.OutputHID.COUNT)
            {
                Type = PacketType.Config,
                ConfigType = (ushort)ConfigType.OutputHID,
                FrameID = _onesBasedNodeIdx,
                PortID = 0
            };

            AddStep("Analyze Mouse Report Loopback", AnalyzeLoopBack);
        }

        protected override void ApplyConfigDefaults()
        {
            base.ApplyConfigDefaults();
            FENVAVEL.Echo.Discovery.Offsets.Config.InputHID.SetDefaults(_inputHidCfg, 0);
            FENVAVEL.Echo.Discovery.Offsets.Config.OutputHID.SetDefaults(_outputHidCfg, 0);
            // Enable is set after SetDefaults so the defaults cannot switch input HID back off.
            _inputHidCfg[FENVAVEL.Echo.Discovery.Offsets.Config.InputHID.Enable] = 1;
        }

        private void AnalyzeLoopBack(Result result)
        {
            // Each run sends a different report, so a stale status cannot pass.
            _report = (ushort)(_report % 0xFFFF + 1);
            // The report cycles through 1..0xFFFF and is never 0: 0 becomes 1, 0xFFFE becomes
            // 0xFFFF, and 0xFFFF wraps to 0xFFFF % 0xFFFF + 1 = 1; it is written to word 0 of the
            // output HID packet.
            _outputHidCfg[0] = _report;
            // A send that does not finish within 500 ms fails the step before any polling.
            if (!SendCfg(500))
            {
                StepFailed(result, "SendCfg failed");
                return;
            }

            // The loop is do-while, so at least one status read happens even with a zero timeout;
            // each read can itself wait 500 ms, so the whole poll may run past the timeout.
            var until = DateTime.UtcNow + TimeSpan.FromMilliseconds(GetParameter(ReportTimeout, DefaultReportTimeout));
            do
            {
                // Passes as soon as one read succeeds and its mouse report word equals the sent
                // value; failed reads simply retry until time runs out.
                if (RequestStatus(_onesBasedNodeIdx, StatusType.InputHID, 0, 500, _status) && _status[InputHIDStatus.MouseReport] == _report)
                    return;
            } while (DateTime.UtcNow < until);

            StepFailed(result, $"Node {_onesBasedNodeIdx}: mouse report {_report} not looped back");
        }
    }
}
