/*
 * Builds the test-pattern state of one output from the library's per-output defaults in the
 * constructor, then at AppInit finds that output's config packet and writes the state into it. The
 * constructor requires a HalEVLEDEX and throws otherwise. AppInit must run before the packet holds
 * anything; if no packet is found it logs and leaves the packet null, and Shutdown drops it again.
 */
using System;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Logging;
using Calrevel.Common;
using OutputTpg = FENVAVEL.Echo.Discovery.Offsets.Config.OutputTpg;

namespace Calrevel.Hardware.Echo
{
    /// <summary>
    /// Sets up an output's test-pattern generator, in the same word layout as InputTPGBBC; its
    /// initial state comes from the default packet values.
    /// </summary>
    class OutputTPGBBC : TestPatternGenBase
    {
        private readonly HalEVLEDEX _hal;
        private readonly DiscoveryEntry _discovery;
        private ConfigPacket _packet;
        private static readonly TraceQueue _log = new TraceQueue(typeof(OutputTPGBBC));

        protected override TraceQueue Log => _log;

        public OutputTPGBBC(SystemManager.SystemMgr sys, int id, int frameId, int portId, DiscoveryEntry de)
            : base(sys, id, frameId, portId)
        {
            _discovery = de;
            _hal = sys.HAL as HalEVLEDEX
                   ?? throw new InvalidOperationException($"{sys.HAL.GetType().Name} doesn't support OutputTPGBBC");

            // The pattern default is applied only when the output is enabled by default; otherwise
            // Config.Type is left as it was.
            Config.Enabled = OutputTpg.GetDefault(OutputTpg.Enable, Id) != 0;
            if (Config.Enabled)
            {
                InputTPGBBC.UpdateTestPattern(Config, OutputTpg.GetDefault(OutputTpg.Pattern, Id));
            }

            // Each colour default is narrowed to a byte.
            Config.FlatColor = new Color(
                (byte)OutputTpg.GetDefault(OutputTpg.Red, Id),
                (byte)OutputTpg.GetDefault(OutputTpg.Green, Id),
                (byte)OutputTpg.GetDefault(OutputTpg.Blue, Id));
            Config.ShowAnimation = OutputTpg.GetDefault(OutputTpg.Animation, Id) != 0;
        }

        public override void AppInit()
        {
            base.AppInit();

            // The config factory is addressed by a ones-based node number, so frame 0 asks for
            // node 1.
            _packet = _hal.ConfigFactory.GetConfigPacket((byte)(FrameID + 1), _discovery.Type, ConfigType.OutputTpg, PortID);
            if (_packet == null)
            {
                Log.Error($"Id {Id}: Failed to find config packet {ConfigType.OutputTpg}, NodeId {FrameID + 1}, idx={PortID}");
                return;
            }

            // Unmapped types fall back to index 0, which is color bars.
            ushort tpIndex = Config.Type switch
            {
                TestPatternType.ColorBarsHorizontal => 0,
                TestPatternType.Grid32 => 1,
                TestPatternType.SweepLR => 2,
                TestPatternType.ColorRamps8Bit => 3,
                _ => 0,
            };

            _packet.DataChanged = false;
            // Flags are written as 1 or 0; Width is cast to ushort, while Height is assigned as it
            // is.
            _packet[OutputTpg.Enable] = (ushort)(Config.Enabled ? 1 : 0);
            _packet[OutputTpg.Width] = (ushort)Config.Width;
            _packet[OutputTpg.Height] = Config.Height;
            // Example: Grid32 writes pattern 1, and any type outside the four listed writes 0.
            _packet[OutputTpg.Pattern] = tpIndex;
            _packet[OutputTpg.Animation] = (ushort)(Config.ShowAnimation ? 1 : 0);
            _packet[OutputTpg.Red] = Config.FlatColor.R;
            _packet[OutputTpg.Green] = Config.FlatColor.G;
            _packet[OutputTpg.Blue] = Config.FlatColor.B;
        }

        public override void Shutdown()
        {
            base.Shutdown();
            // After Shutdown the packet is gone until AppInit runs again.
            _packet = null;
        }
    }
}
