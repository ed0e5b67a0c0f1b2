using System;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Logging;
using Calrevel.Common;
using OutputOffsets = FENVAVEL.Echo.Discovery.Offsets.Config.Output;
using OutputStatus = FENVAVEL.Echo.Discovery.Offsets.Status.Output;

namespace Calrevel.Hardware.Echo
{
    /// <summary>
    /// Output port of the EVLEDEX family without a device behind it; the virtual HAL builds these.
    /// </summary>
    class OutputEVLEDEXBase : OutputBase
    {
        public OutputEVLEDEXBase(SystemManager.SystemMgr sys, int id, FrameConfig frameCfg, int portId)
            : base(sys, id, frameCfg, portId)
        {
        }
    }

    /// <summary>
    /// Drives one output port of a frame: writes the output config packet (mode, refresh rate and
    /// timing) and reads the polled output status.
    /// </summary>
    class OutputEVLEDEX : OutputEVLEDEXBase
    {
        private readonly HalEVLEDEX _hal;
        private readonly DiscoveryEntry _discovery;
        private ConfigPacket _cfgPacket;
        private readonly uint[] _statusData = new uint[OutputStatus.COUNT];

        public TimeSpan StatusRequestPeriod = TimeSpan.FromSeconds(1);

        /// <summary>
        /// From the VidConnected word of the last output status; false until a status arrives.
        /// </summary>
        public bool IsVidConnected { get; private set; }

        public OutputEVLEDEX(SystemManager.SystemMgr sys, int id, FrameConfig frameCfg, int portId, DiscoveryEntry de)
            : base(sys, id, frameCfg, portId)
        {
            _discovery = de;
            _hal = _sys.HAL as HalEVLEDEX ?? throw new ArgumentException("sys.HAL is not HalEVLEDEX", nameof(sys));
        }

        public override void Shutdown()
        {
            _cfgPacket = null;
            IsVidConnected = false;
            base.Shutdown();
        }

        public override void AppInit()
        {
            base.AppInit();

            // Frame IDs are zero-based here while the hardware node ID is ones-based.
            byte nodeId = (byte)(FrameID + 1);
            _hal.PollStatus(this, nodeId, StatusType.Output, (ushort)PortID, StatusRequestPeriod, TimeSpan.Zero);

            _cfgPacket = _hal.ConfigFactory.GetConfigPacket(nodeId, _discovery.Type, ConfigType.Output, PortID);
            if (_cfgPacket == null)
            {
                TraceQueue.Error(this, $"Failed to find Config Packet, {ConfigType.Output}, NodeId {nodeId}, idx={PortID}");
                return;
            }

            OutputConfig cfg = Config;
            _cfgPacket.DataChanged = false;
            _cfgPacket[OutputOffsets.Mode] = (ushort)cfg.Mode;
            // A fractional rate is sent as the next whole rate with the fractional flag set, e.g.
            // 59.94 becomes 60 and 1.
            bool fractional = cfg.RefreshRate.IsFractional();
            _cfgPacket[OutputOffsets.RefreshRate] = (ushort)((int)cfg.RefreshRate + (fractional ? 1 : 0));
            _cfgPacket[OutputOffsets.IsFractional] = (ushort)(fractional ? 1 : 0);
            _cfgPacket[OutputOffsets.HTotal] = (ushort)cfg.HTotal;
            _cfgPacket[OutputOffsets.HActive] = (ushort)cfg.HActive;
            _cfgPacket[OutputOffsets.HFrontPorch] = (ushort)cfg.HFrontPorch;
            _cfgPacket[OutputOffsets.HSyncWidth] = (ushort)cfg.HSyncWidth;
            _cfgPacket[OutputOffsets.VTotal] = (ushort)cfg.VTotal;
            _cfgPacket[OutputOffsets.VActive] = (ushort)cfg.VActive;
            // The vertical front porch and sync width are sent doubled (they may be half lines).
            _cfgPacket[OutputOffsets.VFrontPorch] = (ushort)(cfg.VFrontPorch * 2);
            _cfgPacket[OutputOffsets.VSyncWidth] = (ushort)(cfg.VSyncWidth * 2);
            _cfgPacket[OutputOffsets.Interlaced] = (ushort)(cfg.Interlaced ? 1 : 0);
            _cfgPacket[OutputOffsets.ColorSpace] = (ushort)cfg.ColorSpace;
            _cfgPacket[OutputOffsets.Gamma] = (ushort)(cfg.Gamma * 100);
        }

        public override void VerticalInterruptProcessing(ulong viCount)
        {
            base.VerticalInterruptProcessing(viCount);

            // Only a new status changes the connection state; otherwise the last one stands.
            if (_hal.TryGetStatus((byte)(FrameID + 1), StatusType.Output, (ushort)PortID, _statusData))
                IsVidConnected = _statusData[OutputStatus.VidConnected] != 0;
        }
    }
}
