namespace FENVAVEL.Echo.Discovery
{
    /// <summary>
    /// Message (block) kinds of the config buffer as the device names them; each value is also
    /// the <see cref="ConfigType"/> of the block (ConfigFactory casts one to the other).
    /// </summary>
    public enum MsgType : ushort
    {
        GLOBAL_PARAMETERS = 1,
        GEN_STREAM_CONFIG,
        OSD_THEME_CONFIG,
        EFFECTS_CONFIG,
        EDID_STREAM,
        NODE_CONFIG,
        BUS_CONFIG,
        EXTERNAL_LEDS_CONFIG,
        OUTPUT_HID_CONFIG,
        INPUT_HID_CONFIG,
        INPUT_CONFIG,
        MULTI_VIEW_INPUT,
        OUTPUT_CONFIG,
        OUTPUT_OSD_MIXER,
        TILED_OUTPUT_CONFIG,
        OSD_TILE_CONFIG,
        LAYER_CONFIG,
        RE_ENTRY_CONFIG,
        OPMON_CONFIG,
        STILL_LOAD_CONFIG,
    }
}
