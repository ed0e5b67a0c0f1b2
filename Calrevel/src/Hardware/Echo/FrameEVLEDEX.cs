/*
 * Runs one EVLEDEX device frame on top of the shared HalEVLEDEX layer. The constructor sizes the
 * frame from the discovery record and allocates the two status buffers. Startup picks a staggered
 * poll offset. AppInit registers periodic device and global status polls, finds the LED config
 * packet and orders this frame's inputs and outputs. Each vertical interrupt then, at most once
 * per StatusRequestPeriod, unpacks any new status words into fields and the frame GUID, and on
 * every tenth interrupt writes one LED color word per input or output; without AppInit no polls or
 * LED writes happen.
 */
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Logging;
using FENVAVEL.Reflection;
using FENVAVEL.Serialization;
using System;
using System.Net.NetworkInformation;
using System.Linq;
using System.Text;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Echo
{
    /// <summary>
    /// Frame used to support hardware (HAL) using EVLEDEX logic.
    /// </summary>
    internal class FrameEVLEDEX : FrameBase
    {
        private readonly Discovery _discovery;
        private readonly HalEVLEDEX _hal;
        /// <summary>
        /// Raw device status words, filled by _hal.TryGetNewStatus and indexed by
        /// DeviceStatusIndex; its length is DeviceStatusIndex.Count.
        /// </summary>
        private readonly uint[] _deviceStatus;
        private readonly uint[] _globalStatus;
        private ConfigPacket _ledsCfg;
        /// <summary>
        /// This frame's inputs sorted by Id followed by its outputs sorted by Id, so entry i drives
        /// LED word i of _ledsCfg.
        /// </summary>
        private IHardware[] _ledHardware;

        public TimeSpan StatusRequestPeriod = TimeSpan.FromSeconds(1);
        public TimeSpan StatusRequestOffset = TimeSpan.FromMilliseconds(100);
        /// <summary>
        /// Starts at MinValue so the first vertical interrupt after construction or Shutdown always
        /// passes the period check.
        /// </summary>
        protected DateTime _statusRequestedLast = DateTime.MinValue;
        /// <summary>
        /// Static, so the count is shared by every frame in the process and each Startup call gets
        /// its own index into the sequence.
        /// </summary>
        private static int _startupCalls = 0;

        protected int _r5VersionMajor;
        protected int _r5VersionMinor;
        protected int _r5VersionBuild;
        protected int _fpgaVersionMajor;
        protected int _fpgaVersionMinor;
        protected int _fpgaVersionBuild;
        protected uint _fpgaType;
        protected int _currentTempCelcius;
        protected int _maxTempCelcius;
        protected uint _r5OverrunCount;
        protected uint _a53OverrunCount;
        protected uint _loopTimeTotalUs;
        protected uint _loopTimeFsync2SysDataUs;
        protected uint _loopTimeSysDataUs;
        protected uint _loopTimeSysStatusUs;
        protected uint _maxLoopTimeTotalUs;
        protected uint _maxLoopTimeFsync2SysDataUs;
        protected uint _maxLoopTimeSysDataUs;
        protected uint _maxLoopTimeSysStatusUs;
        protected uint _fsyncIsrCount;
        protected uint _fsyncPeriodUs;
        protected int _statusNodeId;
        protected int _statusReturnNodeId;
        protected bool _upstreamNodeDetect;
        protected bool _downstreamNodeDetect;
        protected byte[] _nodeGuid = new byte[16];
        protected uint _measuredSyncFrameTime;

        public FrameEVLEDEX(SystemMgr sys, int id, Discovery discovery) : base(sys, id)
        {
            _discovery = discovery;
            ModelInfoEVLEDEX info = new ModelInfoEVLEDEX(discovery);
            // Fails construction unless the system HAL is a HalEVLEDEX, because polling, config
            // packets and the LED driver all come from it.
            _hal = sys.HAL as HalEVLEDEX ?? throw new System.ArgumentException("sys.HAL not HalEVLEDEX", nameof(sys));

            FrameConfig.Model = discovery.Model;
            FrameConfig.ModelRevision = discovery.Version;
            FrameConfig.FrameAOR = new RectangleI(0, 0, 23040, 2160);
            LayerCount = info.Layers;
            InputCount = info.Inputs;
            OutputCount = info.Outputs;
            _deviceStatus = new uint[(int)DeviceStatusIndex.Count];
            _globalStatus = new uint[(int)GlobalStatusIndex.Count];
        }

        public override void Startup()
        {
            base.Startup();
            _startupCalls++;
            // Staggers polls across frames: offset is the normalized sequence value times the
            // period in milliseconds, plus 100 ms; with the 1 s period and a value of 0.5 this
            // gives 600 ms.
            StatusRequestOffset = TimeSpan.FromMilliseconds(FENVAVEL.SequenceGenerators.R1PseudoRandomNormalized(_startupCalls) * StatusRequestPeriod.TotalMilliseconds + 100);
        }
        public override void Shutdown()
        {
            // Reset so the first interrupt after a restart reads status at once instead of waiting
            // a full period.
            _statusRequestedLast = DateTime.MinValue;
            base.Shutdown();
        }
        public override void AppInit()
        {
            base.AppInit();
            // The node id is FrameID plus one; the byte cast keeps only the low 8 bits, so FrameID
            // 255 gives node 0.
            byte echoNodeId = (byte)(FrameID + 1);
            
            _hal.PollStatus(this, echoNodeId, StatusType.DeviceStatus, 0, StatusRequestPeriod, StatusRequestOffset);
            _hal.PollStatus(this, echoNodeId, StatusType.GlobalStatus, 0, StatusRequestPeriod, StatusRequestOffset);


            // If no Led16BitConfig packet exists the error is logged and the LED block in
            // VerticalInterruptProcessing is skipped on every interrupt.
            _ledsCfg = _hal.ConfigFactory.GetConfigPacket(echoNodeId, LogicalType.D88b, ConfigType.Led16BitConfig, 0);
            if(_ledsCfg == null)
            {
                TraceQueue.Error(this, $"Failed to find Config Packet, {ConfigType.Led16BitConfig}, NodeId {echoNodeId}, idx={0}");
            }


            _ledHardware = _hal.Inputs.Where(i => i.FrameID == FrameID).OrderBy(i => i.Id).Cast<IHardware>()
                .Concat(_hal.Outputs.Where(o => o.FrameID == FrameID).OrderBy(o => o.Id).Cast<IHardware>()).ToArray();
        }
        public override void VerticalInterruptProcessing(ulong viCount)
        {
            base.VerticalInterruptProcessing(viCount);

            DateTime utcNow = DateTime.UtcNow;
            // Limits status reads to one per StatusRequestPeriod, whatever the interrupt rate.
            if ((utcNow - _statusRequestedLast) > StatusRequestPeriod)
            {
                byte echoNodeId = (byte)(FrameID + 1);

                // Given the time of the previous check, so a true result means the buffer was
                // refreshed since then.
                if (_hal.TryGetNewStatus(echoNodeId, StatusType.DeviceStatus, 0, _statusRequestedLast, _deviceStatus))
                {
                    uint versionWord;
                    versionWord = _deviceStatus[(int)DeviceStatusIndex.VersionR5];
                    // Each version word packs major in bits 0-7, minor in bits 8-15 and build in
                    // bits 16-31; 0x00120304 gives major 4, minor 3, build 18.
                    _r5VersionMajor = (int)(versionWord & 0xff);
                    _r5VersionMinor = (int)((versionWord >> 8) & 0xff);
                    _r5VersionBuild = (int)((versionWord >> 16) & 0xffff);
                    versionWord = _deviceStatus[(int)DeviceStatusIndex.VersionFpga];
                    _fpgaVersionMajor = (int)(versionWord & 0xff);
                    _fpgaVersionMinor = (int)((versionWord >> 8) & 0xff);
                    _fpgaVersionBuild = (int)((versionWord >> 16) & 0xffff);
                    _fpgaType = _deviceStatus[(int)DeviceStatusIndex.FpgaType];
                    // The uint is reinterpreted as int, so a word of 0xFFFFFFFF reads as -1.
                    _currentTempCelcius = (int)_deviceStatus[(int)DeviceStatusIndex.CurrentTemperature];
                    _maxTempCelcius = (int)_deviceStatus[(int)DeviceStatusIndex.MaxTemperature];
                    _r5OverrunCount = _deviceStatus[(int)DeviceStatusIndex.R5OverrunCount];
                    _a53OverrunCount = _deviceStatus[(int)DeviceStatusIndex.A53OverrunCount];
                    _loopTimeTotalUs = _deviceStatus[(int)DeviceStatusIndex.LoopTimeTotalUs];
                    _loopTimeFsync2SysDataUs = _deviceStatus[(int)DeviceStatusIndex.LoopTimeFsync2SysDataUs];
                    _loopTimeSysDataUs = _deviceStatus[(int)DeviceStatusIndex.LoopTimeSysDataUs];
                    _loopTimeSysStatusUs = _deviceStatus[(int)DeviceStatusIndex.LoopTimeSysStatusUs];
                    _maxLoopTimeTotalUs = _deviceStatus[(int)DeviceStatusIndex.MaxLoopTimeTotalUs];
                    _maxLoopTimeFsync2SysDataUs = _deviceStatus[(int)DeviceStatusIndex.MaxLoopTimeFsync2SysDataUs];
                    _maxLoopTimeSysDataUs = _deviceStatus[(int)DeviceStatusIndex.MaxLoopTimeSysDataUs];
                    _maxLoopTimeSysStatusUs = _deviceStatus[(int)DeviceStatusIndex.MaxLoopTimeSysStatusUs];
                    _fsyncIsrCount = _deviceStatus[(int)DeviceStatusIndex.FsyncIsrCount];
                    _fsyncPeriodUs = _deviceStatus[(int)DeviceStatusIndex.FsyncPeriodUs];
                    // The four 32-bit GUID words are laid end to end, each in the machine's byte
                    // order, to form the 16 bytes for the Guid.
                    Buffer.BlockCopy(BitConverter.GetBytes(_deviceStatus[(int)DeviceStatusIndex.Guid0]), 0, _nodeGuid, 0, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(_deviceStatus[(int)DeviceStatusIndex.Guid1]), 0, _nodeGuid, 4, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(_deviceStatus[(int)DeviceStatusIndex.Guid2]), 0, _nodeGuid, 8, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(_deviceStatus[(int)DeviceStatusIndex.Guid3]), 0, _nodeGuid, 12, 4);
                    FrameGuid = new Guid(_nodeGuid);
                }
                if (_hal.TryGetNewStatus(echoNodeId, StatusType.GlobalStatus, 0, _statusRequestedLast, _globalStatus))
                {
                    _statusNodeId = (int)_globalStatus[(int)GlobalStatusIndex.StatusNodeId];
                    _statusReturnNodeId = (int)_globalStatus[(int)GlobalStatusIndex.StatusReturnNodeId];
                    // Any nonzero word counts as detected.
                    _upstreamNodeDetect = (_globalStatus[(int)GlobalStatusIndex.UpstreamNodeDetect] != 0);
                    _downstreamNodeDetect = (_globalStatus[(int)GlobalStatusIndex.DownstreamNodeDetect] != 0);
                    _measuredSyncFrameTime = _globalStatus[(int)GlobalStatusIndex.MeasuredSyncFrameTime];
                }

                // Updated even when neither status was new, so the next check waits a full period.
                _statusRequestedLast = utcNow;
            }

            // Runs on interrupts 0, 10, 20 and so on, and only once a config packet was found.
            if((_ledsCfg != null) && ((viCount % 10) == 0))
            {
                _ledsCfg.DataChanged = false;
                uint dim;
                // Writes only as many words as both the packet and the hardware list allow: 12
                // data words with 8 devices writes words 0 to 7.
                for (int i = 0; i < Math.Min(_ledsCfg.DataWords, _ledHardware.Length); i++)
                {
                    dim = 0;
                    // Hardware that is neither an EVLEDEX input nor output keeps the None color
                    // with dim 0.
                    LedColorFunctional ledFunctional = LedColorFunctional.None;
                    if (_ledHardware[i] is InputEVLEDEX input)
                    {
                        ledFunctional = _hal.LedDriver.ConvertToLedColorFunctional(input);
                        // Dim is 0 when a connection is detected and 85 when not; outputs use
                        // video connection instead.
                        dim = input.ConnectionDetected ? 0u : 85u;
                    }
                    else
                    {
                        if (_ledHardware[i] is OutputEVLEDEX output)
                        {
                            ledFunctional = _hal.LedDriver.ConvertToLedColorFunctional(output);
                            dim = output.IsVidConnected ? 0u : 85u;
                        }
                    }

                    var ledColor = _hal.LedDriver.LedFunctional[ledFunctional];
                    ledColor.DimPercent = (byte)dim;
                    // The driver's color entry is changed in place before its ColorWord is read,
                    // so the dim set here is part of the word written to slot i.
                    _ledsCfg[i] = ledColor.ColorWord;
                }
            }
        }
    }
}
