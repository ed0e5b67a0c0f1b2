/*
 * Builds, from a list of discovered nodes, default configuration and live-data packets, plus a map
 * that records each block's type, frame id, port, copy count and byte offset, and can flatten them
 * all into one byte buffer. Three static tables drive it: word sizes and default writers per block
 * type, the global block rows, and the block list for each board. GenerateConfig must run first.
 * It sizes one message holder per logical type and stream flag, then builds packets on those
 * holders in a fixed order while appending map entries. The getters then look packets up by frame
 * id, logical type, block and port, and GetConfigBuffer copies the map and every matched payload
 * to the mapped offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery.Offsets.Config;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.Discovery
{
    /// <summary>
    /// Lays out the configuration and live-data (RTD) packets for a set of discovered nodes. It
    /// fills each packet with default values and records where every block sits, both in a config
    /// map and in a flat buffer. Frame id 0 holds the global blocks, and node i in the discovery
    /// list uses frame id i + 1.
    /// </summary>
    public class ConfigFactory
    {
        /// <summary>
        /// Per block type: dim is the payload length in 16-bit words (map offsets advance by 2 *
        /// dim bytes per copy), and init writes the defaults for one copy. Every block type used in
        /// GlobalData or NodeData must have an entry here, or the indexer lookups in GenerateConfig
        /// throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ConfigType, (ushort dim, Action<IPacketAccess, int> init)> ConfigData;
        /// <summary>
        /// Global blocks, one row per instance id. Rows of the same block type must stay
        /// contiguous, because RedimensionGlobals detects a new group only when the block type
        /// changes. Each (block, id) pair may appear only once, since packets are stored with
        /// Dictionary.Add.
        /// </summary>
        private static readonly List<  (LogicalType log, ConfigType block,                              byte  id,  byte count, bool isStream)  > GlobalData;
        /// <summary>
        /// Blocks each board carries, keyed by (model, version). A node whose pair is absent adds
        /// no packets and no map entries. Within one list, (log, block, port) must be unique, or
        /// Dictionary.Add throws while the packets are built.
        /// </summary>
        private static readonly Dictionary<(HardwareModel model, ushort version), List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>> NodeData;

        /// <summary>
        /// Runs once, before ConfigFactory is first used, and fills the three lookup tables that
        /// every instance shares. Nothing here checks the tables against each other, so keeping
        /// them consistent rests entirely on the entries themselves.
        /// </summary>
        static ConfigFactory()
        {
            // Each key is a MsgType value cast through ushort to ConfigType, so a block type and
            // its message type share one number. Sizes vary widely: NODE_CONFIG and
            // STILL_LOAD_CONFIG take 2 words, or 4 bytes, per copy, while EDID_STREAM takes 128
            // words. Each EDID copy therefore adds 256 bytes to the map's TotalSize and reserves
            // 264 bytes, header included, in its holder. The init delegate receives a view shifted
            // to one copy, plus an instance number.
            ConfigData = new Dictionary<ConfigType, (ushort, Action<IPacketAccess, int>)>()
            {
                { (ConfigType)(ushort)MsgType.GLOBAL_PARAMETERS,   (10, GlobalParameters. SetDefaults) },
                { (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   (11, StreamGenerator.  SetDefaults) },
                { (ConfigType)(ushort)MsgType.OSD_THEME_CONFIG,    (13, OsdTheme.          SetDefaults) },
                { (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      ( 5, MixerEffect.       SetDefaults) },
                { (ConfigType)(ushort)MsgType.EDID_STREAM,         (128,Edid.              SetDefaults) },
                { (ConfigType)(ushort)MsgType.NODE_CONFIG,         (02, Node.              SetDefaults) },
                { (ConfigType)(ushort)MsgType.BUS_CONFIG,          (11, BusControl.        SetDefaults) },
                { (ConfigType)(ushort)MsgType.EXTERNAL_LEDS_CONFIG,( 1, ExternalLEDs.      SetDefaults) },
                { (ConfigType)(ushort)MsgType.OUTPUT_HID_CONFIG,   ( 6, OutputHID.         SetDefaults) },
                { (ConfigType)(ushort)MsgType.INPUT_HID_CONFIG,    ( 1, InputHID.          SetDefaults) },
                { (ConfigType)(ushort)MsgType.INPUT_CONFIG,        ( 3, Input.             SetDefaults) },
                { (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,    (21, MultiViewInput.    SetDefaults) },
                { (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,       (30, Output.            SetDefaults) },
                { (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,    ( 6, OutputOsdMixer.    SetDefaults) },
                { (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, ( 3, TiledOutput.       SetDefaults) },
                { (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     (10, OsdTile.           SetDefaults) },
                { (ConfigType)(ushort)MsgType.LAYER_CONFIG,        (53, Layer.             SetDefaults) },
                { (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,     ( 6, ReEntry.           SetDefaults) },
                { (ConfigType)(ushort)MsgType.OPMON_CONFIG,        (66, OpMon.             SetDefaults) },
                { (ConfigType)(ushort)MsgType.STILL_LOAD_CONFIG,   (02, StillLoad.         SetDefaults) },
            };

            // Every row uses logical type GLOBAL_PARAMETERS and a count of 1, so the ids, not the
            // counts, decide how many instances exist. The groups are one GLOBAL_PARAMETERS row,
            // eight GEN_STREAM_CONFIG rows, four OSD_THEME_CONFIG rows, sixty EFFECTS_CONFIG rows
            // and sixteen EDID_STREAM rows, with ids counting up from 0 in each. Only the
            // EFFECTS_CONFIG rows are flagged as streams, so among the globals they alone become
            // RTD packets. At dim 5 they reserve (5 * 2 + 8) * 60 = 1080 bytes in the
            // GLOBAL_PARAMETERS RTD holder.
            GlobalData = new List<(LogicalType log, ConfigType block, byte id, byte count, bool isStream)> 
            {
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GLOBAL_PARAMETERS,   0,  1, false),

                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   0,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   1,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   2,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   3,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   4,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   5,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   6,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.GEN_STREAM_CONFIG,   7,  1, false),

                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.OSD_THEME_CONFIG,    0,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.OSD_THEME_CONFIG,    1,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.OSD_THEME_CONFIG,    2,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.OSD_THEME_CONFIG,    3,  1, false),

                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      0,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      1,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      2,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      3,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      4,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      5,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      6,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      7,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      8,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,      9,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     10,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     11,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     12,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     13,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     14,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     15,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     16,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     17,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     18,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     19,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     20,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     21,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     22,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     23,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     24,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     25,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     26,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     27,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     28,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     29,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     30,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     31,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     32,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     33,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     34,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     35,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     36,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     37,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     38,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     39,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     40,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     41,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     42,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     43,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     44,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     45,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     46,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     47,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     48,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     49,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     50,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     51,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     52,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     53,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     54,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     55,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     56,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     57,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     58,  1, true),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EFFECTS_CONFIG,     59,  1, true),

                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         0,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         1,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         2,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         3,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         4,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         5,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         6,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         7,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         8,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,         9,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,        10,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,        11,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,        12,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,        13,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,        14,  1, false),
                (LogicalType.GLOBAL_PARAMETERS,  (ConfigType)(ushort)MsgType.EDID_STREAM,        15,  1, false),

            };

            // Six boards are listed, all at version 1, so a listed model reporting any other
            // version adds nothing. Every list opens with the same five GLOBAL_PARAMETERS blocks
            // at port 0, so these share holders with the global rows that have the same stream
            // flag. Ports count from 0 within each logical type. A block with a count above 1
            // becomes one packet and one map entry holding that many consecutive copies, for
            // example 16 EXTERNAL_LEDS_CONFIG copies of 1 word each.
            NodeData = new Dictionary<(HardwareModel model, ushort version), List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>>
            {
                {
                    (model: HardwareModel.A1FR_DISPLAY,   version: 1),
                    new List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>
                    {
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.NODE_CONFIG,          1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.BUS_CONFIG,           1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.EXTERNAL_LEDS_CONFIG, 16, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.OUTPUT_HID_CONFIG,    5, true ),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.INPUT_HID_CONFIG,     5, false),
                        (LogicalType.A1FRU_BACKPLANE,   0, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A1FRU_BACKPLANE,   1, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A1FRU_BACKPLANE,   2, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A1FRU_BACKPLANE,   3, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A1FRU_BACKPLANE,   0, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A1FRU_BACKPLANE,   1, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A1FRU_BACKPLANE,   2, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A1FRU_BACKPLANE,   3, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A1FRU_LAYER,       0, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_LAYER,       1, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_LAYER,       2, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_LAYER,       3, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_LAYER,       0, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_LAYER,       1, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_LAYER,       2, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_LAYER,       3, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_LAYER,       0, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_LAYER,       1, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_LAYER,       2, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_LAYER,       3, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_LAYER,       0, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_LAYER,       1, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_LAYER,       2, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_LAYER,       3, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     22, false),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A2FRU_MON_EMB,     0, (ConfigType)(ushort)MsgType.OPMON_CONFIG,         1, false),
                        (LogicalType.STILL_LOAD,        0, (ConfigType)(ushort)MsgType.STILL_LOAD_CONFIG,    1, false),
                    }
                },
                {
                    (model: HardwareModel.A2FR_INPUT,     version: 1),
                    new List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>
                    {
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.NODE_CONFIG,          1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.BUS_CONFIG,           1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.EXTERNAL_LEDS_CONFIG, 16, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.OUTPUT_HID_CONFIG,    5, true ),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.INPUT_HID_CONFIG,     5, false),
                        (LogicalType.A2FRU_INPUT,       0, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       1, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       2, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       3, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       4, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       5, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       6, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       7, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       0, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       1, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       2, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       3, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       4, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       5, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       6, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       7, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   4, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   5, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   6, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   7, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   4, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   5, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   6, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   7, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                    }
                },
                {
                    (model: HardwareModel.A3FR_DISPLAY,   version: 1),
                    new List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>
                    {
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.NODE_CONFIG,          1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.BUS_CONFIG,           1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.EXTERNAL_LEDS_CONFIG, 16, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.OUTPUT_HID_CONFIG,    5, true ),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.INPUT_HID_CONFIG,     5, false),
                        (LogicalType.A3FRU_INPUT,       0, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A3FRU_INPUT,       1, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A3FRU_INPUT,       2, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A3FRU_INPUT,       3, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A3FRU_INPUT,       0, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A3FRU_INPUT,       1, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A3FRU_INPUT,       2, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A3FRU_INPUT,       3, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A3FRU_LAYER,       0, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A3FRU_LAYER,       1, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A3FRU_LAYER,       2, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A3FRU_LAYER,       3, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A3FRU_LAYER,       0, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A3FRU_LAYER,       1, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A3FRU_LAYER,       2, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A3FRU_LAYER,       3, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A3FRU_LAYER,       0, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A3FRU_LAYER,       1, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A3FRU_LAYER,       2, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A3FRU_LAYER,       3, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A3FRU_LAYER,       0, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A3FRU_LAYER,       1, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A3FRU_LAYER,       2, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A3FRU_LAYER,       3, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     22, false),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A2FRU_MON_EMB,     0, (ConfigType)(ushort)MsgType.OPMON_CONFIG,         1, false),
                        (LogicalType.STILL_LOAD,        0, (ConfigType)(ushort)MsgType.STILL_LOAD_CONFIG,    1, false),
                    }
                },
                {
                    (model: HardwareModel.A1FR_OSDMIX,    version: 1),
                    new List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>
                    {
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.NODE_CONFIG,          1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.BUS_CONFIG,           1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.EXTERNAL_LEDS_CONFIG, 16, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.OUTPUT_HID_CONFIG,    5, true ),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.INPUT_HID_CONFIG,     5, false),
                        (LogicalType.A2FRU_INPUT,       0, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       1, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       2, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       3, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       4, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       5, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       6, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       7, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       8, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       9, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,      10, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,      11, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,      12, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,      13, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,      14, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,      15, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       0, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       1, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       2, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       3, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       4, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       5, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       6, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       7, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       8, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       9, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,      10, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,      11, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,      12, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,      13, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,      14, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,      15, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   4, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   5, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   6, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   7, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   4, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   5, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   6, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   7, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                    }
                },
                {
                    (model: HardwareModel.A1FR_BACKPLANE, version: 1),
                    new List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>
                    {
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.NODE_CONFIG,          1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.BUS_CONFIG,           1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.EXTERNAL_LEDS_CONFIG, 16, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.OUTPUT_HID_CONFIG,    5, true ),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.INPUT_HID_CONFIG,     5, false),
                        (LogicalType.A2FRU_INPUT,       0, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       1, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       2, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       3, (ConfigType)(ushort)MsgType.INPUT_CONFIG,         1, false),
                        (LogicalType.A2FRU_INPUT,       0, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       1, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       2, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A2FRU_INPUT,       3, (ConfigType)(ushort)MsgType.MULTI_VIEW_INPUT,     1, true ),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     22, false),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.LAYER_CONFIG,         2, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   0, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   1, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   2, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A1FRU_OSD_MIXER,   3, (ConfigType)(ushort)MsgType.RE_ENTRY_CONFIG,      1, true ),
                        (LogicalType.A2FRU_MON_EMB,     0, (ConfigType)(ushort)MsgType.OPMON_CONFIG,         1, false),
                        (LogicalType.STILL_LOAD,        0, (ConfigType)(ushort)MsgType.STILL_LOAD_CONFIG,    1, false),
                    }
                },
                {
                    (model: HardwareModel.A1FR_TILED, version: 1),
                    new List<(LogicalType log, byte port, ConfigType block, byte count, bool isStream)>
                    {
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.NODE_CONFIG,          1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.BUS_CONFIG,           1, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.EXTERNAL_LEDS_CONFIG, 16, false),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.OUTPUT_HID_CONFIG,    5, true ),
                        (LogicalType.GLOBAL_PARAMETERS, 0, (ConfigType)(ushort)MsgType.INPUT_HID_CONFIG,     5, false),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       4, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       5, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       6, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       7, (ConfigType)(ushort)MsgType.OUTPUT_CONFIG,        1, false),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       4, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       5, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       6, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       7, (ConfigType)(ushort)MsgType.OUTPUT_OSD_MIXER,     1, false),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       4, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       5, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       6, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       7, (ConfigType)(ushort)MsgType.TILED_OUTPUT_CONFIG, 16, true ),
                        (LogicalType.A1FRU_MIXER,       0, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       1, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       2, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       3, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       4, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       5, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       6, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     16, false),
                        (LogicalType.A1FRU_MIXER,       7, (ConfigType)(ushort)MsgType.OSD_TILE_CONFIG,     22, false),
                        (LogicalType.A2FRU_MON_EMB,     0, (ConfigType)(ushort)MsgType.OPMON_CONFIG,         1, false),
                    }
                },
            };
        }

        /// <summary>
        /// Holds the non-stream packets from the last GenerateConfig run. The key is the frame id
        /// (0 for globals, list position + 1 for nodes), then the logical type, block type and
        /// port. Each packet is built on the message of one holder in _cfgMessages, and this
        /// dictionary only indexes it for the getters.
        /// </summary>
        private readonly Dictionary<(byte nodeId, LogicalType logicalType, ConfigType blockType, int index), ConfigPacket> _cfgPackets = new Dictionary<(byte nodeId, LogicalType logicalType, ConfigType blockType, int index), ConfigPacket>();
        /// <summary>
        /// Uses the same keys as _cfgPackets, but for blocks flagged as streams. A block lands here
        /// or in _cfgPackets depending only on its isStream flag.
        /// </summary>
        private readonly Dictionary<(byte nodeId, LogicalType logicalType, ConfigType blockType, int index), RTDPacket> _rtdPackets = new Dictionary<(byte nodeId, LogicalType logicalType, ConfigType blockType, int index), RTDPacket>();
        /// <summary>
        /// Holds one holder per logical type that has at least one non-stream block. Each holder is
        /// sized in GenerateConfig before any packet is created on it.
        /// </summary>
        private readonly List<MsgHolder<ConfigUpdateMessage>> _cfgMessages = new List<MsgHolder<ConfigUpdateMessage>>();
        /// <summary>
        /// Holds one holder per logical type that has stream blocks. GetConfigBuffer walks these
        /// after the config holders.
        /// </summary>
        private readonly List<MsgHolder<ConfigUpdateMessage>> _rtdMessages = new List<MsgHolder<ConfigUpdateMessage>>();

        /// <summary>
        /// Creates an empty factory. Until GenerateConfig has built a map, the getters return null,
        /// ConfigMessages and RtdMessages are empty, and GetConfigBuffer returns false.
        /// </summary>
        public ConfigFactory()
        {
        }

        /// <summary>
        /// Rebuilds everything from scratch: a new map message, and new packet and message
        /// collections. Only the first 16 nodes get packets. globalCountOverrides changes how many
        /// instances of a global block type exist; see RedimensionGlobals.
        /// </summary>
        public void GenerateConfig(
            IReadOnlyList<Discovery> nodes,
            params (ConfigType confType, byte count)[] globalCountOverrides)
        {
            // This is a lazy iterator, and it is enumerated three times below. Each pass re-runs
            // the override logic, so all passes see the same sequence only because GlobalData and
            // the overrides do not change in between.
            var globalDims = RedimensionGlobals(globalCountOverrides);
            // Entry capacity of the new map: the global rows after overrides, plus the table
            // length of every node whose (model, version) is known. For example, no overrides with
            // one A1FR_DISPLAY node gives 93 + 41 = 134.
            ushort numPktTypes = (ushort)(globalDims    .Aggregate(     0,  (r, g)  => r + g.count   )
                                        + nodes         .Aggregate(     0,  (r, n)  => r + (NodeData.TryGetValue((n.Model, n.Version), out var l) ? l.Count : 0)));
            // Bumps the change counter relative to the previous map. The cast to byte makes 255
            // wrap to 0, and the first call, with no previous map, starts at 0.
            ConfigMapUpdateMessage = MapUpdateMessage.CreateHolder(numPktTypes, (byte)(ConfigMapUpdateMessage?.Message?.Map.ChangeCounter + 1 ?? 0));
            // The old packets are dropped only here, after the new map message has been assigned.
            // If nodes or the override array is null, the Aggregate calls above throw first, and
            // the previous map and packets stay untouched. A failure further down, such as a
            // missing ConfigData key, leaves the new map and collections partly filled.
            _cfgPackets.Clear();
            // Clearing is required because the later Add calls throw on any key left over from an
            // earlier run.
            _cfgMessages.Clear();
            // The RTD side is reset the same way. Otherwise GetRtdPacket would still return
            // packets for nodes that are no longer in the list.
            _rtdPackets.Clear();
            _rtdMessages.Clear();

            // Total copies per block type, grouped by (logical type, stream flag). Each group
            // becomes one message holder. Stream groups hold RTD packets and the others hold
            // config packets.
            var packetSizes = new Dictionary<(LogicalType logicalType, bool isStream), Dictionary<ConfigType, int>>();

            // The first sizing pass covers the global rows after overrides. With a
            // (GEN_STREAM_CONFIG, 10) override, this pass sees ten rows for that type, so its
            // holder grows to match the ten packets created later.
            foreach (var item in globalDims)
            {
                // The id plays no part in sizing; only the per-type total of the counts matters.
                var (logicalType, blockType, _, count, isStream) = item;

                // A group is created on the first block seen for a given (logical type, stream
                // flag) pair.
                if (!packetSizes.TryGetValue((logicalType, isStream), out var items))
                {
                    items = new Dictionary<ConfigType, int>();
                    packetSizes.Add((logicalType, isStream), items);
                }
                // Repeated rows of one type add up. The sixty EFFECTS_CONFIG rows, each with count
                // 1, end as a single entry of 60.
                if (!items.ContainsKey(blockType))
                {
                    items.Add(blockType, count);
                }
                else
                {
                    items[blockType] += count;
                }
            }
            // nodeId is the position in the discovery list, capped at 16. It must match the cap in
            // the second node pass below, so that the sizes computed here cover exactly the
            // packets created there.
            for (byte nodeId = 0; nodeId < Math.Min(nodes.Count, 16); nodeId++)
            {
                // nodes is indexed directly, so its order decides both the frame ids and what each
                // holder contains.
                var node = nodes[nodeId];
                // Boards absent from NodeData are skipped without error but still use up a list
                // position. The next board's frame id is therefore not shifted down.
                if (NodeData.TryGetValue((node.Model, node.Version), out var list))
                {
                    // Every row of a known board counts here, including the GLOBAL_PARAMETERS
                    // rows, which merge into the same groups as the global rows.
                    foreach (var item in list)
                    {
                        var (logicalType, _, blockType, count, isStream) = item;

                        if (!packetSizes.TryGetValue((logicalType, isStream), out var items))
                        {
                            items = new Dictionary<ConfigType, int>();
                            packetSizes.Add((logicalType, isStream), items);
                        }
                        // Totals also accumulate across boards. Two A1FR_DISPLAY nodes give
                        // LAYER_CONFIG a total of 16 under A1FRU_OSD_MIXER, because each node has
                        // four ports with count 2.
                        if (!items.ContainsKey(blockType))
                        {
                            items.Add(blockType, count);
                        }
                        else
                        {
                            items[blockType] += count;
                        }

                    }
                }
            }

            // Holders are kept per logical type in two separate dictionaries. The packet loops
            // below can then find the right holder from a row's logical type and stream flag
            // alone.
            var cfgHolders = new Dictionary<LogicalType, MsgHolder<ConfigUpdateMessage>>();
            var rtdHolders = new Dictionary<LogicalType, MsgHolder<ConfigUpdateMessage>>();
            // One holder is created per group, so its capacity must cover every packet the later
            // loops place on it. The counts come from the same globalDims sequence and the same
            // 16-node cap used there.
            foreach (var kvp in packetSizes)
            {
                var (logicalType, isStream) = kvp.Key;
                // Holder size in bytes: each counted copy reserves an 8-byte header plus dim
                // 16-bit words. For example, the eight GEN_STREAM_CONFIG globals give (11 * 2 + 8)
                // * 8 = 240 bytes. Four ports with LAYER_CONFIG count 2 give (53 * 2 + 8) * 8 =
                // 912 bytes.
                var holder = ConfigUpdateMessage.CreateHolder(kvp.Value.Aggregate(0, (r, b) => r + (ConfigData[b.Key].dim * 2 + 8) * b.Value));
                // The key includes isStream, and each kind goes into its own dictionary, so no
                // logical type is added twice to either dictionary.
                if (isStream)
                {
                    // Stream groups go to the RTD side, for example GLOBAL_PARAMETERS, which
                    // collects the EFFECTS_CONFIG globals and each node's OUTPUT_HID_CONFIG block.
                    rtdHolders.Add(logicalType, holder);
                }
                else
                {
                    // Non-stream groups go here, for example GLOBAL_PARAMETERS, which collects
                    // GEN_STREAM_CONFIG, OSD_THEME_CONFIG, EDID_STREAM and each node's
                    // NODE_CONFIG, BUS_CONFIG and similar blocks.
                    cfgHolders.Add(logicalType, holder);
                }
            }
            // GetConfigBuffer later walks the packets through these holder messages, not through
            // the packet dictionaries.
            _cfgMessages.AddRange(cfgHolders.Values);
            _rtdMessages.AddRange(rtdHolders.Values);

            // The order here fixes the map order and the offsets: all globals first, then nodes in
            // list order and in table order within each node. Reordering the tables moves every
            // later offset.
            foreach (var item in globalDims)
            {
                // The row's id serves as the port for both the map entry and the packet, so global
                // instance n is later found under index n.
                var (logicalType, blockType, portId, count, isStream ) = item;
                // dim is counted in 16-bit words, and init writes the defaults for one copy.
                var (dim, init) = ConfigData[blockType];

                // Appends a map entry and lays blocks out back to back. The offset is the running
                // TotalSize, which then grows by 2 * dim * count bytes. For example,
                // GLOBAL_PARAMETERS (dim 10, count 1) takes 20 bytes, so the next entry starts 20
                // bytes later.
                var cfgEntry = CurrentMap[CurrentMap.Count++];
                cfgEntry.Type = blockType;
                // Global blocks always use node id 0, which is why node blocks use nodeId + 1.
                cfgEntry.NodeId = 0;
                // Index takes the global id. For example, the map entry (EFFECTS_CONFIG, node 0,
                // index 7) describes the eighth effects block.
                cfgEntry.Index = portId;
                // Count times dim gives the span, in words, by which TotalSize grows just below.
                cfgEntry.Count = count;
                cfgEntry.Offset = CurrentMap.TotalSize;
                CurrentMap.TotalSize += (uint)(2 * dim * count);

                // pkt lets the default-writing loop treat both packet kinds the same way.
                Packet pkt;
                if (isStream)
                {
                    // The payload holds count copies of dim words. The packet is carved from the
                    // holder sized above, so its size must agree with the formula at 506.
                    var rtdPacket = new RTDPacket(rtdHolders[logicalType].Message, dim * count) { Type = PacketType.RTD, ConfigType = (ushort)blockType, FrameID = 0, PortID = portId };
                    // Node id 0 in the key matches the FrameID, and it is the key GetGlobalRtd
                    // looks up. A repeated (block, id) pair would throw ArgumentException here.
                    _rtdPackets.Add((0, logicalType, blockType, portId), rtdPacket);
                    pkt = rtdPacket;
                }
                else
                {
                    var cfgPacket = new ConfigPacket(cfgHolders[logicalType].Message, dim * count) { Type = PacketType.Config, ConfigType = (ushort)blockType, FrameID = 0, PortID = portId };
                    // GetGlobalConfig looks up this key with logical type GLOBAL_PARAMETERS, the
                    // only logical type GlobalData uses.
                    _cfgPackets.Add((0, logicalType, blockType, portId), cfgPacket);
                    pkt = cfgPacket;
                }

                // Each copy gets its defaults at word offset offsetIdx * dim. Global blocks
                // receive their own id as the instance number.
                for (int offsetIdx = 0; offsetIdx < count; offsetIdx++)
                {
                    // Every global row has count 1, so this loop runs once, at word offset 0.
                    var offsetPktAccess = new OffsetPacketAccess(pkt, offsetIdx * dim);
                    // Rows added by an override get ids beyond the listed ones. A
                    // GEN_STREAM_CONFIG override of 10 makes init run with 8 and 9 for the two
                    // added blocks.
                    init(offsetPktAccess, portId);
                }
            }

            // Records every (node, logical, block, port) seen so far. Its running count per
            // (logical, block) gives each node instance a number that is unique across all nodes.
            var nodeInstanceIndices = new HashSet<(byte nodeId, LogicalType, ConfigType, byte)>();

            // Runs after all global entries have been placed, so the first node block's map offset
            // equals the combined size of all globals.
            for (byte nodeId = 0; nodeId < Math.Min(nodes.Count, 16); nodeId++)
            {
                var node = nodes[nodeId];
                // Uses the same lookup as the sizing pass, so unknown boards add neither entries
                // nor packets here.
                if (NodeData.TryGetValue((node.Model, node.Version), out var list))
                {
                    foreach (var item in list)
                    {
                        // portId here is the board-local port from the table.
                        var (logicalType, portId, blockType, count, isStream) = item;
                        // The entry is added before the count below, so the current block is
                        // included, and subtracting 1 gives a zero-based number.
                        nodeInstanceIndices.Add((nodeId, logicalType, blockType, portId));

                        var (dim, init) = ConfigData[blockType];
                        // Offset by one so that node ids never collide with frame id 0, which the
                        // globals use.
                        byte frameId = (byte)(nodeId + 1);

                        // Node entries continue the same running offset, so each node's blocks sit
                        // right after the previous node's blocks.
                        var cfgEntry = CurrentMap[CurrentMap.Count++];
                        cfgEntry.Type = blockType;
                        // The map's NodeId field holds the frame id, so the map entry and the
                        // packet's FrameID agree. GetConfigBuffer relies on this when it matches
                        // packets to offsets.
                        cfgEntry.NodeId = frameId;
                        cfgEntry.Index = portId;
                        cfgEntry.Count = count;
                        cfgEntry.Offset = CurrentMap.TotalSize;
                        // For example, OSD_TILE_CONFIG with count 22 and dim 10 advances TotalSize
                        // by 2 * 10 * 22 = 440 bytes. LAYER_CONFIG with count 2 advances it by 2 *
                        // 53 * 2 = 212 bytes.
                        CurrentMap.TotalSize += (uint)(2 * dim * count);

                        Packet pkt;
                        if (isStream)
                        {
                            // The FrameID and PortID set here are what GetConfigBuffer uses to
                            // find this packet's map entry.
                            var rtdPacket = new RTDPacket(rtdHolders[logicalType].Message, dim * count) { Type = PacketType.RTD, ConfigType = (ushort)blockType, FrameID = frameId, PortID = portId };
                            // Keyed by frame id, so callers of GetRtdPacket pass the list position
                            // + 1.
                            _rtdPackets.Add((frameId, logicalType, blockType, portId), rtdPacket);
                            pkt = rtdPacket;
                        }
                        else
                        {
                            var cfgPacket = new ConfigPacket(cfgHolders[logicalType].Message, dim * count) { Type = PacketType.Config, ConfigType = (ushort)blockType, FrameID = frameId, PortID = portId };
                            _cfgPackets.Add((frameId, logicalType, blockType, portId), cfgPacket);
                            pkt = cfgPacket;
                        }

                        // Zero-based instance number of this block across all nodes processed so
                        // far, not the port number. For example, with two A1FR_DISPLAY nodes,
                        // INPUT_CONFIG port 0 on the second node gets 4. Set entries always differ
                        // here, because each one includes its nodeId and a port that is unique
                        // within the node.
                        int plId = nodeInstanceIndices.Count(x => x.Item2 == logicalType && x.Item3 == blockType) - 1;
                        // Copies with a count above 1 are laid out back to back. LAYER_CONFIG with
                        // count 2 writes copies at words 0 and 53, and both receive the same
                        // instance number.
                        for (int offsetIdx = 0; offsetIdx < count; offsetIdx++)
                        {
                            var offsetPktAccess = new OffsetPacketAccess(pkt, offsetIdx * dim);
                            // Instance numbers are shared by every board that uses the same
                            // logical type, even across models. An A2FR_INPUT node followed by an
                            // A1FR_OSDMIX node gives the second node's A2FRU_INPUT INPUT_CONFIG
                            // port 0 the number 8, after the first node's ports 0 to 7.
                            init(offsetPktAccess, plId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields the GlobalData rows, resized per block type by the first override for that type.
        /// Rows with id &gt;= the override are dropped. If the override exceeds the listed ids,
        /// extra rows are produced by copying the group's last row with increasing ids. For
        /// example, (GEN_STREAM_CONFIG, 10) yields ids 0..9, and (EFFECTS_CONFIG, 4) yields ids
        /// 0..3. Types with no override pass through unchanged.
        /// </summary>
        private IEnumerable<(LogicalType logicalType, ConfigType blockType, byte id, byte count, bool isStream)> RedimensionGlobals((ConfigType confType, byte count)[] globalCountOverrides)
        {
            (LogicalType logicalType, ConfigType blockType, byte id, byte count, bool isStream)? last = null;
            // dim holds the override count for the current group, or null when there is no
            // override. It is not the word size from ConfigData.
            int? dim = null;

            // Relies on GlobalData being grouped by block type, with each group's ids counting up.
            foreach (var item in GlobalData)
            {
                // A change of block type closes the previous group. Any remaining ids up to its
                // override are produced before the new group starts.
                if (item.block != last?.blockType)
                {
                    // last holds the group's final row even when that row was skipped. When a
                    // group was truncated, last.id + 1 is already >= dim, so no rows are added.
                    while (last.HasValue && dim.HasValue && last.Value.id + 1 < dim.Value)
                    {
                        // Each added row copies the logical type, count and stream flag of the
                        // group's final row and only advances the id. With an override of 10 for
                        // GEN_STREAM_CONFIG, last.id is 7, so ids 8 and 9 are produced and the
                        // loop stops at 10.
                        last = (last.Value.logicalType, last.Value.blockType, (byte)(last.Value.id + 1), last.Value.count, last.Value.isStream);
                        yield return last.Value;
                    }
                    // Resetting both values marks the next row as the first of its group, which
                    // triggers the override lookup below.
                    last = null;
                    dim = null;
                }

                // The override is looked up once per group, at its first row. It stays null when
                // no override names this type, which keeps every row.
                if (!dim.HasValue && !last.HasValue)
                {
                    // The cast to int? matters. Without it, FirstOrDefault would return 0 for a
                    // type with no override, and every row of that type would be dropped instead
                    // of kept.
                    dim = globalCountOverrides.Where(o => o.confType == item.block).Select(o => (int?)o.count).FirstOrDefault();
                }

                // last is updated before the skip test, so truncated rows still move it forward.
                // That is why a truncated group never gets added rows.
                last = item;
                // An override of 0 drops every row of the type, which removes it from the map and
                // the holders altogether.
                if (dim.HasValue && item.id >= dim.Value)
                {
                    continue;
                }
                yield return item;
            }

            // The final group, EDID_STREAM in the current table, has no type change after it, so
            // its added rows are produced after the loop. An override of 20 there yields ids 16 to
            // 19 from this loop.
            while (last.HasValue && dim.HasValue && last.Value.id + 1 < dim.Value)
            {
                // The override is a byte, so counts stop at 255, which gives ids up to 254.
                last = (last.Value.logicalType, last.Value.blockType, (byte)(last.Value.id + 1), last.Value.count, last.Value.isStream);
                yield return last.Value;
            }
        }

        /// <summary>
        /// Valid only after GenerateConfig has run. Before that, ConfigMapUpdateMessage is null and
        /// access throws.
        /// </summary>
        private ConfigMap CurrentMap => ConfigMapUpdateMessage.Message.Map;

        /// <summary>
        /// Global blocks are stored under node id 0. Returns null when the type or index was not
        /// generated, including when an override removed it, or when the block is an RTD block.
        /// </summary>
        public ConfigPacket GetGlobalConfig(ConfigType blockType, int index)
        {
            // Only logical type GLOBAL_PARAMETERS at frame id 0 is searched. The NODE_CONFIG and
            // other GLOBAL_PARAMETERS blocks that nodes carry sit under their own frame ids and
            // must be fetched with GetConfigPacket.
            if (_cfgPackets.TryGetValue((0, LogicalType.GLOBAL_PARAMETERS, blockType, index), out var idx))
            {
                return idx;
            }
            return null;
        }

        /// <summary>
        /// Works like GetGlobalConfig but for stream blocks. With the current tables only
        /// EFFECTS_CONFIG globals are found here, and it returns null for any index an override
        /// removed.
        /// </summary>
        public RTDPacket GetGlobalRtd(ConfigType blockType, int index)
        {
            if (_rtdPackets.TryGetValue((0, LogicalType.GLOBAL_PARAMETERS, blockType, index), out var idx))
            {
                return idx;
            }
            return null;
        }

        /// <summary>
        /// nodeId here is the frame id, that is, the list position + 1 for nodes and 0 for globals.
        /// index is the port, not the instance number passed to init.
        /// </summary>
        public ConfigPacket GetConfigPacket(byte nodeId, LogicalType logicalType, ConfigType blockType, int index)
        {
            // Returns null for stream blocks, for nodes past the sixteenth, and for boards with no
            // table entry.
            if (_cfgPackets.TryGetValue((nodeId, logicalType, blockType, index), out var idx))
            {
                return idx;
            }
            return null;
        }

        /// <summary>
        /// Works like GetConfigPacket but for stream blocks. For example, (1, A1FRU_OSD_MIXER,
        /// LAYER_CONFIG, 2) returns the port 2 layer packet of the first node when that node is an
        /// A1FR_DISPLAY.
        /// </summary>
        public RTDPacket GetRtdPacket(byte nodeId, LogicalType logicalType, ConfigType blockType, int index)
        {
            if (_rtdPackets.TryGetValue((nodeId, logicalType, blockType, index), out var idx))
            {
                return idx;
            }
            return null;
        }

        /// <summary>
        /// These return the same list instances on every call. GenerateConfig clears and refills
        /// them, so a caller holding a reference sees the new holders.
        /// </summary>
        public IReadOnlyList<MsgHolder<ConfigUpdateMessage>> ConfigMessages => _cfgMessages;
        public IReadOnlyList<MsgHolder<ConfigUpdateMessage>> RtdMessages => _rtdMessages;

        /// <summary>
        /// Null until the first GenerateConfig call. Each run assigns a new holder whose change
        /// counter continues from the previous one.
        /// </summary>
        public MsgHolder<MapUpdateMessage> ConfigMapUpdateMessage { get; private set; }

        /// <summary>
        /// Writes the raw map at the start of the buffer, then copies each packet payload to its
        /// map offset. Returns false if the buffer is shorter than the map's TotalSize, or if any
        /// step throws. Duplicate map keys and slices past the buffer's end both end up here. An
        /// empty buffer is replaced by a new one of TotalSize bytes, which the caller receives.
        /// </summary>
        public bool GetConfigBuffer(ref Memory<byte> buffer)
        {
            try
            {
                // If GenerateConfig has not run, this dereference throws, and the catch turns that
                // into false.
                var configMap = ConfigMapUpdateMessage.Message.Map;
                // TotalSize is where the last mapped block ends, so a buffer of this size holds
                // every payload.
                var bufSize = (int)configMap.TotalSize;

                if (buffer.IsEmpty)
                {
                    // The new array reaches the caller through ref and is sized exactly to
                    // TotalSize.
                    buffer = new byte[bufSize];
                }
                else if (buffer.Length < bufSize)
                {
                    return false;
                }

                // The raw map is taken starting 3 bytes into the holder buffer, and its length is
                // MapSize.
                var mapRaw = ConfigMapUpdateMessage.Buffer.AsSpan(3, configMap.MapSize);
                // CopyTo throws if MapSize exceeds the buffer's length, and that also ends in
                // false.
                mapRaw.CopyTo(buffer.Span);

                // Keyed exactly as packets identify themselves: type, frame id and port. Packets
                // without a matching entry are skipped.
                var configEntries = new Dictionary<(ConfigType confType, byte nodeId, ushort index), uint>();
                // Adds one entry per map row, taking the offsets that GenerateConfig set from the
                // running TotalSize.
                foreach (var map in configMap.Entries)
                {
                    configEntries.Add((map.Type, map.NodeId, map.Index), map.Offset);
                }

                // Both packet kinds are written into the same buffer, and only their map offsets
                // keep them apart.
                foreach (var configHolder in Enumerable.Concat(_cfgMessages, _rtdMessages).Select(x => x.Message))
                {
                    // Packets is consumed as an enumerator and disposed when the block ends, even
                    // if a copy throws partway.
                    using (var en = configHolder.Packets)
                    {
                        while (en.MoveNext())
                        {
                            var pkt = en.Current;

                            // FrameID and PortID are compared against the map's NodeId and Index,
                            // the same values GenerateConfig wrote into both.
                            if (configEntries.TryGetValue(((ConfigType)pkt.ConfigType, pkt.FrameID, pkt.PortID), out var offset))
                            {
                                var pktRaw = pkt.Raw;
                                // Drops the 8-byte packet header, so only the dim * count words of
                                // payload land at the offset.
                                pktRaw = pktRaw.Slice(8);

                                // Writes the payload starting at the block's offset and leaves the
                                // bytes after it untouched.
                                pktRaw.CopyTo(buffer.Span.Slice((int)offset));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception yields false, but bytes already copied stay in the buffer, and a
                // newly allocated buffer has already been handed to the caller.
                return false;
            }

            // Reached only after every packet with a matching map entry has been copied.
            return true;
        }
    }
}
