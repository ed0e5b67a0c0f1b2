/*
 * Runs a test-pattern generator input. The constructor seeds the enabled flag, pattern, flat color
 * and animation from the default InputTpg table, and AppInit writes the current config into the
 * hardware config packet. UpdateTestPattern and the switch in AppInit convert between hardware
 * codes 0 to 3 and pattern types.
 */
using System;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Logging;
using Calrevel.Common;
using Offsets = FENVAVEL.Echo.Discovery.Offsets;

namespace Calrevel.Hardware.Echo
{
    class InputTPGBBC : TestPatternGenBase
    {
        private readonly HalEVLEDEX _hal;
        private ConfigPacket _packet;
        private static readonly TraceQueue _log = new TraceQueue(typeof(InputTPGBBC));

        protected override TraceQueue Log => _log;
        
        public InputTPGBBC(SystemManager.SystemMgr sys, int id, int frameId, int portId
        
        ) : base(sys, id, frameId, portId)
        {
            // Any other HAL type makes construction fail, so later code uses _hal unguarded.
            _hal = sys.HAL as HalEVLEDEX
                   ?? throw new InvalidOperationException($"{sys.HAL.GetType().Name} doesn't support InputTPGBBC");

            Config.Enabled = Offsets.Config.InputTpg.GetDefault(0, Id) != 0;
            if (Config.Enabled)
            {
                // The default pattern code is applied only when the default enables the generator;
                // otherwise Type stays as the base left it.
                UpdateTestPattern(Config, Offsets.Config.InputTpg.GetDefault(3, Id));
            }

            Config.FlatColor = new Color(
                (byte)Offsets.Config.InputTpg.GetDefault(5, Id),
                (byte)Offsets.Config.InputTpg.GetDefault(6, Id),
                (byte)Offsets.Config.InputTpg.GetDefault(7, Id));
            Config.ShowAnimation = Offsets.Config.InputTpg.GetDefault(4, Id) != 0;
        }

        internal static void UpdateTestPattern(TestPatternConfig config, ushort hardwareValue)
        {
            // Codes other than 0 to 3 leave config.Type unchanged.
            switch (hardwareValue)
            {
                case 0:
                    config.Type = TestPatternType.ColorBarsHorizontal;
                    break;
                case 1:
                    config.Type = TestPatternType.Grid32;
                    break;
                case 2:
                    config.Type = TestPatternType.SweepLR;
                    break;
                case 3:
                    config.Type = TestPatternType.ColorRamps8Bit;
                    break;
            }
        }

        public override void AppInit()
        {
            base.AppInit();

            _packet = _hal.ConfigFactory.GetConfigPacket(
                (byte)(FrameID + 1),
                LogicalType.TestPgs,
                ConfigType.InputTpg,
                PortID);

            if (_packet == null)
            {
                Log.Error($"Id {Id}: Failed to find config packet {ConfigType.InputTpg}, NodeId {FrameID+1}, idx={PortID}");
            }
            else
            {
                // Reverse of UpdateTestPattern; types it does not map are sent as 0, the
                // horizontal color bars code.
                ushort tpIndex =  Config.Type switch
                {
                    TestPatternType.ColorBarsHorizontal => 0,
                    TestPatternType.Grid32 => 1,
                    TestPatternType.SweepLR => 2,
                    TestPatternType.ColorRamps8Bit => 3,
                    _ => 0,
                };
                
                _packet.DataChanged = false;
                _packet[0] = (ushort)(Config.Enabled ? 1 : 0);
                _packet[1] = (ushort)Config.Width;
                _packet[2] = Config.Height;
                _packet[3] = tpIndex;
                _packet[4] = (ushort)(Config.ShowAnimation ? 1 : 0);
                _packet[5] = Config.FlatColor.R;
                _packet[6] = Config.FlatColor.G;
                _packet[7] = Config.FlatColor.B;
            }
        }

        public override void Shutdown()
        {
            base.Shutdown();
            // Runs after base shutdown; AppInit must run again to obtain a packet.
            _packet = null;
        }
    }
}
