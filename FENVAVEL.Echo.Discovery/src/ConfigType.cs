/*
 * Config block kinds as 16-bit values, in three ranges: members that mirror MsgType, an explicit
 * run starting at 32, and another starting at 64.
 */
using System;

namespace FENVAVEL.Echo.Discovery
{
    /// <summary>
    /// Kind of a config block, stored as the packet's ConfigType word and as the map entry type.
    /// The blocks the config factory lays out carry the value of their <see cref="MsgType"/>.
    /// </summary>
    public enum ConfigType : ushort
    {
        Unknown = 0,
        Global = MsgType.GLOBAL_PARAMETERS,
        StreamGenerator = MsgType.GEN_STREAM_CONFIG,
        OsdTheme = MsgType.OSD_THEME_CONFIG,
        MixerEffect = MsgType.EFFECTS_CONFIG,
        Edid = MsgType.EDID_STREAM,
        Node = MsgType.NODE_CONFIG,
        BusControl = MsgType.BUS_CONFIG,
        ExternalLEDs = MsgType.EXTERNAL_LEDS_CONFIG,
        OutputHID = MsgType.OUTPUT_HID_CONFIG,
        InputHID = MsgType.INPUT_HID_CONFIG,
        Input = MsgType.INPUT_CONFIG,
        MultiViewInput = MsgType.MULTI_VIEW_INPUT,
        Output = MsgType.OUTPUT_CONFIG,
        OutputOsdMixer = MsgType.OUTPUT_OSD_MIXER,
        TiledOutput = MsgType.TILED_OUTPUT_CONFIG,
        OsdTile = MsgType.OSD_TILE_CONFIG,
        Layer = MsgType.LAYER_CONFIG,
        ReEntry = MsgType.RE_ENTRY_CONFIG,
        OpMon = MsgType.OPMON_CONFIG,
        StillLoad = MsgType.STILL_LOAD_CONFIG,
        /// <summary>
        /// BgXPoint fixes the value 32, and each following member counts up by one, so Crosspoint
        /// is 33 and KvmUsbC is 44. Inserting a member in the middle shifts every later value.
        /// </summary>
        [Obsolete]
        BgXPoint = 32,
        Crosspoint,
        InputTpg,
        OutputTpg,
        OutputTiles,
        TpgInput,
        TpgOutput,
        RaptorInput,
        RtdInput,
        Led16BitConfig,
        SystemLayerId_Number,
        UsbCMode,
        KvmUsbC,
        /// <summary>
        /// The count restarts at 64, giving EchoControlChange 65 through RoboticArmConfigChange 78.
        /// C# accepts duplicate enum values silently, so a MsgType value that falls in 32–44 or
        /// 64–78 would give two names the same value.
        /// </summary>
        EchoConfigChange = 64,
        EchoControlChange,
        EchoOrderAssigned,
        EchoRegistryChange,
        EchoRegistryChange2,
        IlluminationConfigChange,
        IlluminationControlChange,
        IlluminationOrderAssigned,
        IlluminationRegistryChange,
        LaserConfigChange,
        LaserControlChange,
        UVLEDConfigChange,
        UVLEDControlChange,
        ShutterConfigChange,
        RoboticArmConfigChange,
    }
}
