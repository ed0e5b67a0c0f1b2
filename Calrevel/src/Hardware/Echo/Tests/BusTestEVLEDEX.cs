/*
 * Tests the two tile buses of one node by reading the node's bus status twice, a measuring window
 * apart, and comparing each bus's frame and checksum error counters. Each bus is its own step, and
 * both steps reuse the _pre and _post arrays, which are overwritten on every run. The window and
 * the error threshold are user parameters with defaults of 2000 ms and 0.
 */
using System;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Logging;
using Calrevel.Testing;
using Bus = FENVAVEL.Echo.Discovery.Offsets.Status.Bus;

namespace Calrevel.Hardware.Echo.Tests
{
    /// <summary>
    /// Checks the two tile buses of one node: over a measuring window both must keep receiving
    /// frames and gain no more checksum errors than the threshold.
    /// </summary>
    internal class BusTestEVLEDEX : TestEVLEDEX
    {
        protected override TraceQueue Log => _log;
        private static readonly TraceQueue _log = new TraceQueue(typeof(BusTestEVLEDEX));

        private const string MeasureTime = "Measure Time mS";
        private const string ErrorsThreshold = "Error Threshold";
        private const int DefaultMeasureTime = 2000;
        private const int DefaultErrorsThreshold = 0;

        private readonly byte _onesBasedNodeIdx;
        private readonly uint[] _pre = new uint[Bus.COUNT];
        private readonly uint[] _post = new uint[Bus.COUNT];

        public BusTestEVLEDEX(SystemManager.SystemMgr sys, int frameId) : base(sys)
        {
            // Status requests use a ones-based node number, so frame 0 is node 1.
            _onesBasedNodeIdx = (byte)(frameId + 1);
            Node = $"Node {frameId} ({Hal.Frames[frameId].FrameGuid})";
            Name = "Bus Test";
            Subsystem = "Bus";

            Parameters.Add(MeasureTime, DefaultMeasureTime);
            Parameters.Add(ErrorsThreshold, DefaultErrorsThreshold);

            AddStep("Analyze Bus 0", r => AnalyzeBus(r, Bus.Bus0RxFrameCntr, Bus.Bus0RxChecksumErrorCounter));
            AddStep("Analyze Bus 1", r => AnalyzeBus(r, Bus.Bus1RxFrameCntr, Bus.Bus1RxChecksumErrorCounter));
        }

        private void AnalyzeBus(Result result, ushort rxFrames, ushort rxErrors)
        {
            // Each status read waits up to 500 ms; a failed read ends the step before any counter
            // is compared.
            if (!RequestStatus(_onesBasedNodeIdx, StatusType.BusTile, 0, 500, _pre))
            {
                StepFailed(result, "Failed to get initial Bus status after 500ms");
                return;
            }
            // Blocks the calling thread for the whole window.
            System.Threading.Thread.Sleep(GetParameter(MeasureTime, DefaultMeasureTime));
            if (!RequestStatus(_onesBasedNodeIdx, StatusType.BusTile, 0, 500, _post))
            {
                StepFailed(result, "Failed to get Bus status after 500ms");
                return;
            }

            // A bus whose frame counter did not move fails without its errors being checked.
            if (Difference(_pre[rxFrames], _post[rxFrames]) == 0)
            {
                StepFailed(result, $"Node {_onesBasedNodeIdx}: no frames received");
                return;
            }
            var errors = Difference(_pre[rxErrors], _post[rxErrors]);
            // Failing needs more errors than the threshold, so with the default 0 any counted
            // checksum error fails the step.
            if (errors > GetParameter(ErrorsThreshold, DefaultErrorsThreshold))
                StepFailed(result, $"Node {_onesBasedNodeIdx}: {errors} checksum errors");
        }
    }
}
