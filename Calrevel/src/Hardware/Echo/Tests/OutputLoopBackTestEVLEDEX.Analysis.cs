/*
 * Runs one output loopback check on an HDMI output. The factory format is written into the output
 * configuration, the output pattern generator is set to send a grid, and the input pattern checker
 * is set to check it. It then waits until the output reports connected on five reads in a row,
 * then waits until the output frame counter has advanced FrameCount frames. Finally it compares
 * the checker's error counter from before and after the run against the threshold. Any failed
 * read, timeout or limit ends the step through StepFailed and returns early.
 */
using System;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using Calrevel.Testing;

namespace Calrevel.Hardware.Echo.Tests
{
    internal partial class OutputLoopBackTestEVLEDEX
    {
        /// <summary>
        /// Ring of the last five "connected" words read from the output status, used to require
        /// five reads in a row; it is cleared before each wait.
        /// </summary>
        private readonly uint[] _connected = new uint[5];

        /// <summary>
        /// Drives the output in the given format with the output pattern generator and checks the
        /// pattern looped back into the input pattern checker: the output must connect, run
        /// FrameCount frames, and the checker count no more errors than the threshold.
        /// </summary>
        private void AnalyzeOutput(Result result, VideoMode format, string name)
        {
            // A null format table or a null entry for this format fails the step before any
            // configuration is sent.
            if (_sys.GetFactoryOutputFormats(ConnectorType.HDMI)?[(int)format] is not { } fmt)
            {
                StepFailed(result, $"{name}: no factory format {format}");
                return;
            }

            var port = (ushort)PortId.Value;
            var timeout = GetParameter(InputVidConnTimeout, DefaultInputVidConnTimeout);
            var frameCount = GetParameter(FrameCount, DefaultFrameCount);
            var frameTimeout = GetParameter(FrameCountTimeout, DefaultFrameCountTimeout);
            var errorsThresh = GetParameter(FrameErrorsThreshold, DefaultErrorThreshold);

            // A fractional rate is sent as the next whole rate with the fractional word set.
            var fractional = fmt.RefreshRate.IsFractional();
            // Words 9 and 10 carry the vertical front porch and sync width doubled; the other
            // timing words are the format's values as they stand.
            _cfgOutput[0] = (ushort)OutputMode.Normal;
            _cfgOutput[1] = (ushort)((int)fmt.RefreshRate + (fractional ? 1 : 0));
            _cfgOutput[2] = (ushort)(fractional ? 1 : 0);
            _cfgOutput[3] = (ushort)fmt.HTotal;
            _cfgOutput[4] = (ushort)fmt.HActive;
            _cfgOutput[5] = (ushort)fmt.HFrontPorch;
            _cfgOutput[6] = (ushort)fmt.HSyncWidth;
            _cfgOutput[7] = (ushort)fmt.VTotal;
            _cfgOutput[8] = (ushort)fmt.VActive;
            _cfgOutput[9] = (ushort)(fmt.VFrontPorch * 2);
            _cfgOutput[10] = (ushort)(fmt.VSyncWidth * 2);
            _cfgOutput[11] = (ushort)(fmt.Interlaced ? 1 : 0);

            // The output generator sends the grid; the input generator checks it.
            _cfgOutputTpg[0] = (ushort)TestPattern.TpgGrid;
            _cfgOutputTpg[1] = (ushort)fmt.HActive;
            _cfgOutputTpg[2] = (ushort)fmt.VActive;
            _cfgOutputTpg[8] = (ushort)TpgMode.Normal;
            _cfgInputTpg[0] = (ushort)TestPattern.TpgGrid;
            _cfgInputTpg[1] = (ushort)fmt.HActive;
            _cfgInputTpg[2] = (ushort)fmt.VActive;
            _cfgInputTpg[8] = (ushort)TpgMode.Error;

            // The configuration must be sent before any status is read, because the status reads
            // below measure what this configuration produces.
            if (!SendCfg(500))
            {
                StepFailed(result, "SendCfg failed");
                return;
            }

            // The checker's error counter is sampled before the output connects, so errors seen
            // while the link comes up count against the threshold.
            if (!RequestStatus(_onesBasedNodeIdx, StatusType.InputTPG, port, 500, _preInputTPGStatus))
            {
                StepFailed(result, "Failed to get initial InputTpg status after 500ms");
                return;
            }

            // The output counts as connected once five reads in a row report it.
            var connectedIdx = 0;
            // Every slot starts at 0, so at least five reads are needed. For example, reads
            // 1,1,0,1,1 leave slot 2 at 0, and the loop goes on until the eighth read overwrites
            // slot 2.
            Array.Clear(_connected, 0, _connected.Length);
            var connectAt = DateTime.UtcNow + TimeSpan.FromMilliseconds(timeout);
            do
            {
                if (!RequestStatus(_onesBasedNodeIdx, StatusType.Output, port, 500, _preOutputStatus))
                {
                    StepFailed(result, "Failed to get initial Output status after 500ms");
                    return;
                }
                _connected[connectedIdx] = _preOutputStatus[0];
                connectedIdx = (connectedIdx + 1) % _connected.Length;
            } while (_connected.Any(v => v == 0) && connectAt > DateTime.UtcNow);

            // Rechecked because the loop can also end on the timeout.
            if (!_connected.All(v => v != 0))
            {
                StepFailed(result, $"Node {_onesBasedNodeIdx} Output {port} not connected");
                return;
            }

            // The frame count runs from _preOutputStatus[3], the counter from the last read of the
            // connect loop, to the latest read.
            var frameDelta = 0u;
            var fcTime = DateTime.UtcNow + TimeSpan.FromMilliseconds(frameTimeout);
            do
            {
                if (!RequestStatus(_onesBasedNodeIdx, StatusType.Output, port, 500, _postOutputStatus))
                {
                    StepFailed(result, "Failed to get Output status after 500ms");
                    return;
                }
                frameDelta = Difference(_preOutputStatus[3], _postOutputStatus[3], uint.MaxValue);
                // The final checker status is read only once enough frames have passed, so
                // _postInputTPGStatus covers the whole run.
                if (frameDelta >= frameCount && !RequestStatus(_onesBasedNodeIdx, StatusType.InputTPG, port, 500, _postInputTPGStatus))
                {
                    StepFailed(result, "Failed to get InputTpg status after 500ms");
                    return;
                }
            } while (frameDelta < frameCount && DateTime.UtcNow < fcTime);

            if (frameDelta < frameCount)
            {
                StepFailed(result, $"Timed out waiting for {frameCount} frames, got {frameDelta}, [{_onesBasedNodeIdx},{port}]");
                return;
            }

            // The error counter is taken as a 16-bit difference, while the frame counter uses the
            // full 32-bit range.
            var frameErrors = Difference(_preInputTPGStatus[1], _postInputTPGStatus[1], ushort.MaxValue);
            if (frameErrors > errorsThresh)
            {
                StepFailed(result, $"Errors {frameErrors} exceed threshold of {errorsThresh}, [{_onesBasedNodeIdx},{port}]");
                return;
            }

            Log.Debug($"{name}({format}): {frameDelta} frames, {frameErrors} errors");
        }
    }
}
