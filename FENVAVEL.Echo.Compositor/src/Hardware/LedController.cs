/*
 * Drives front panel RGB LEDs by running i2c command-line tools, with one table of LED write
 * actions per hardware family. UpdateLeds picks the table from the HAL's BusStatus model, reads
 * this node's LED colour words from BusConfig, and runs an LED's command only when its word
 * differs from the cached CurrentState. LEDs beyond the configured LED count are then switched
 * off. Each colour word packs three 4-bit channels that GetChannelValues scales before the write.
 */
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Logging;
using System.Diagnostics;

namespace FENVAVEL.Echo.Compositor.Hardware;

/// <summary>
/// Hal-sperate class for driving front panel LEDs.
/// </summary>
class LedController
    {
    private static readonly TraceQueue Log = new(nameof(LedController));
    private readonly HalTpc _hal;
    private readonly ushort _ledCfgCount;

    /// <summary>
    /// Wrapps together a name to identify an LED, and the function that runs the
    /// command needed to actually update it.
    /// </summary>
    private struct LedDefinition
        {
        public string Name;
        public Action<ushort> UpdateCommand;
        public ushort CurrentState;

        /// <summary>
        /// A converted tuple starts with CurrentState at ushort.MaxValue, so the first UpdateLeds
        /// pass writes every LED unless its configured word is itself 0xFFFF, and the switch-off
        /// loop writes too because it compares against 0.
        /// </summary>
        public static implicit operator LedDefinition((string Name, Action<ushort> UpdateCommand) args)
            {
            return new LedDefinition { Name = args.Name, UpdateCommand = args.UpdateCommand, CurrentState = ushort.MaxValue };
            }
        }

    /// <summary>
    /// HDMI models have 24 LEDs total, first 16 in channel order (inputs, outputs, then network Left/Right pairs).
    /// This is followed by eight more LEDs for the HID capable ports.
    /// Order is HidIn1..4 followed by HidOut1..4.
    /// </summary>
    private readonly LedDefinition[] _hdmiIO = [
        ("Input 1", FmcI2CUpdate(0, 20, 11)),
        ("Input 2", FmcI2CUpdate(0, 20, 17)),
        ("Input 3", FmcI2CUpdate(1, 20, 11)),
        ("Input 4", FmcI2CUpdate(1, 20, 17)),
        ("Output 1", FmcI2CUpdate(0, 20, 14)),
        ("Output 2", FmcI2CUpdate(0, 20, 20)),
        ("Output 3", FmcI2CUpdate(1, 20, 14)),
        ("Output 4", FmcI2CUpdate(1, 20, 20)),
        ("Net1-Left", FmcI2CUpdate(4, 20, 14)),
        ("Net1-Right", FmcI2CUpdate(4, 20, 11)),
        ("Net2-Left", FmcI2CUpdate(4, 20, 20)),
        ("Net2-Right", FmcI2CUpdate(4, 20, 17)),
        ("Net3-Left", FmcI2CUpdate(2, 20, 14)),
        ("Net3-Right", FmcI2CUpdate(2, 20, 11)),
        ("Net4-Left", FmcI2CUpdate(2, 20, 20)),
        ("Net4-Right", FmcI2CUpdate(2, 20, 17)),
        ("HidIn1", I2CUpdate(1, 21, 11)),
        ("HidIn2", I2CUpdate(1, 21, 14)),
        ("HidIn3", I2CUpdate(1, 21, 17)),
        ("HidIn4", I2CUpdate(1, 21, 20)),
        ("HidOut1", I2CUpdate(1, 20, 11)),
        ("HidOut2", I2CUpdate(1, 20, 14)),
        ("HidOut3", I2CUpdate(1, 20, 17)),
        ("HidOut4", I2CUpdate(1, 20, 20))
        ];

    /// <summary>
    /// Same layout as _hdmiIO with the SDI buses and registers; the eight HID entries are identical
    /// in both tables.
    /// </summary>
    private readonly LedDefinition[] _sdiLeds = [
        ("A", FmcI2CUpdate(0, 21, 11)),
        ("B", FmcI2CUpdate(0, 21, 14)),
        ("C", FmcI2CUpdate(0, 21, 17)),
        ("D", FmcI2CUpdate(0, 21, 20)),
        ("E", FmcI2CUpdate(0, 20, 11)),
        ("F", FmcI2CUpdate(0, 20, 14)),
        ("G", FmcI2CUpdate(0, 20, 17)),
        ("H", FmcI2CUpdate(0, 20, 20)),
        ("Net1-Left", FmcI2CUpdate(3, 20, 14)),
        ("Net1-Right", FmcI2CUpdate(3, 20, 11)),
        ("Net2-Left", FmcI2CUpdate(3, 20, 20)),
        ("Net2-Right", FmcI2CUpdate(3, 20, 17)),
        ("Net3-Left", FmcI2CUpdate(1, 20, 14)),
        ("Net3-Right", FmcI2CUpdate(1, 20, 11)),
        ("Net4-Left", FmcI2CUpdate(1, 20, 20)),
        ("Net4-Right", FmcI2CUpdate(1, 20, 17)),
        ("HidIn1", I2CUpdate(1, 21, 11)),
        ("HidIn2", I2CUpdate(1, 21, 14)),
        ("HidIn3", I2CUpdate(1, 21, 17)),
        ("HidIn4", I2CUpdate(1, 21, 20)),
        ("HidOut1", I2CUpdate(1, 20, 11)),
        ("HidOut2", I2CUpdate(1, 20, 14)),
        ("HidOut3", I2CUpdate(1, 20, 17)),
        ("HidOut4", I2CUpdate(1, 20, 20))
        ];

    public LedController(HalTpc hal)
        {
        _hal = hal;

        // Takes the count from the first SystemLayerId_Number entry in the LED config types, or 0
        // when there is none, in which case UpdateLeds switches every LED off.
        _ledCfgCount = ModelInfo.ConfigTypes.GetValueOrDefault(LogicalType.LED, [])
            .Where(x => x.Item1 == ConfigType.SystemLayerId_Number)
            .Select(x => x.Item2)
            .FirstOrDefault();
        }

    public void UpdateLeds()
        {
        LedDefinition[] localDef = [];

        switch (_hal.BusStatus.HardwareModelAndVersion.Item1)
            {
            case HardwareModel.HDMI: localDef = _hdmiIO; break;
            case HardwareModel.SDI4x4:
            case HardwareModel.SDI4x4v2:
            case HardwareModel.SDI2x2: localDef = _sdiLeds; break;
            case HardwareModel.none:
            default:
                // FOS falls through to the HDMI table without an error, while none and unknown
                // models log one.
                if (_hal.BusStatus.HardwareModelAndVersion.Item1 != HardwareModel.FOS)
                    Log.Error($"Unsupported hardware type {_hal.BusStatus.HardwareModelAndVersion.Item1} defaulting to HDMI");
                localDef = _hdmiIO;
                break;
            }

        // Note that some LEDs are controlled by the main FPGA, not the FMC.  Commands are individually switched
        // to start with cy-i2c or i2c.
        if (_hal.BusConfig.TryGet((byte)_hal.NodeID, ConfigType.SystemLayerId_Number, 0, out var ledCfg))
            {
            // Only the first min(_ledCfgCount, table length) entries are driven from config; e.g.
            // a count of 16 against a 24-entry table drives entries 0 to 15 here.
            for (ushort i = 0; i < Math.Min(_ledCfgCount, localDef.Length); i++)
                {
                // A ref into the field array is needed so CurrentState changes persist across
                // calls; a copy of the struct would lose the cache and rewrite every LED each
                // time.
                ref LedDefinition led = ref localDef[i];
                ushort newRegister = ledCfg[i];

                if (newRegister == led.CurrentState) continue;
                led.CurrentState = newRegister;
                led.UpdateCommand(newRegister);
                }
            }
        else
            {
            Log.Debug($"LedController failed to read LED register");
            }


        // Runs even when the config read failed, switching off entries from _ledCfgCount onward;
        // e.g. with 16 configured, entries 16 to 23 are set to 0 once and skipped on later calls.
        for (int i = _ledCfgCount; i < localDef.Length; i++)
            {
            ref LedDefinition led = ref localDef[i];
            if (led.CurrentState == 0)
                continue;
            led.CurrentState = 0;
            led.UpdateCommand(0);
            }
        }

    /// <summary>
    /// Each channel is a 4-bit field scaled by 8, so values run from 0 to 120; e.g. 0x0F3 gives r
    /// 24, g 120, b 0, and bits 12 to 15 are ignored.
    /// </summary>
    private static (byte r, byte g, byte b) GetChannelValues(ushort color)
        {
        byte r = (byte)((color & 0x0F) * 8);
        byte g = (byte)(((color >> 4) & 0x0F) * 8);
        byte b = (byte)(((color >> 8) & 0x0F) * 8);
        return (r, g, b);
        }

    private static Action<ushort> FmcI2CUpdate(byte bus, byte devAddr, byte register)
        {
        return (color) =>
            {
            (byte r, byte g, byte b) = GetChannelValues(color);
            // cy-i2cset receives all three channel bytes in one call starting at the given
            // register.
            Shell("/usr/bin/cy-i2cset", $"{bus} 0x{devAddr:x2} 0x{register:x2} 0x{r:x2} 0x{g:x2} 0x{b:x2}");
            };
        }

    private static Action<ushort> I2CUpdate(byte bus, byte devAddr, byte register)
        {
        return (color) =>
            {
            (byte r, byte g, byte b) = GetChannelValues(color);
            // i2cset writes one byte per call, so red, green and blue go to register, register+1
            // and register+2, and -y skips its confirmation prompt; e.g. register 11 writes 0x0b,
            // 0x0c and 0x0d.
            Shell("/usr/bin/i2cset", $"-y {bus} 0x{devAddr:x2} 0x{register:x2} 0x{r:x2}");
            Shell("/usr/bin/i2cset", $"-y {bus} 0x{devAddr:x2} 0x{register + 1:x2} 0x{g:x2}");
            Shell("/usr/bin/i2cset", $"-y {bus} 0x{devAddr:x2} 0x{register + 2:x2} 0x{b:x2}");
            };
        }

    private static void Shell(string cmd, string args)
        {
        var proc = new Process
            {
            StartInfo = new ProcessStartInfo
                {
                FileName = cmd,
                Arguments = args,
                UseShellExecute = false,
                CreateNoWindow = true
                }
            };
        proc.Start();
        // Waits for the tool to finish, so commands run one at a time in table order and
        // UpdateLeds blocks for their whole duration.
        proc.WaitForExit();
        }
    }
