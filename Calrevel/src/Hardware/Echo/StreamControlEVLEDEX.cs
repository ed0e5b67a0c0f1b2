using System;
using System.Collections.Generic;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Discovery;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using StreamGenerator = FENVAVEL.Echo.Discovery.Offsets.Config.StreamGenerator;

namespace Calrevel.Hardware.Echo
{
    /// <summary>
    /// Stream control of the EVLEDEX nodes: turns the full and half slots assigned by
    /// StreamControlBase into the content ids of the stream generators. Each generator instance
    /// owns the 16 ids from its StreamGenerator ContentIdStart: instance 0 the full tiles, 1 the
    /// half tiles, 3 the per-input quarter tiles, 4 the canvas and 5 the preview stream.
    /// </summary>
    class StreamControlEVLEDEX : StreamControlBase
    {
        public StreamControlEVLEDEX(SystemManager.SystemMgr sys, IReadOnlyList<Discovery> nodeDiscovery) : base(sys)
        {
        }

        public ushort FullsContentId => StreamGenerator.GetDefault(StreamGenerator.ContentIdStart, 0);
        public ushort HalvesContentId => StreamGenerator.GetDefault(StreamGenerator.ContentIdStart, 1);
        public ushort QuartersContentId => StreamGenerator.GetDefault(StreamGenerator.ContentIdStart, 3);
        public ushort CanvasContentId => StreamGenerator.GetDefault(StreamGenerator.ContentIdStart, 4);
        public ushort PreviewContentId => StreamGenerator.GetDefault(StreamGenerator.ContentIdStart, 5);

        /// <summary>
        /// The preview stream is one tile in size.
        /// </summary>
        public SizeI PreviewCanvasSize => new SizeI(TileWidth, TileHeight);

        /// <summary>
        /// Content ids of the tiles of the given size that carry the input (or mix effect block)
        /// id: a full or half tile only when a slot is assigned, a quarter tile for every id from 0
        /// on. Empty when there is none.
        /// </summary>
        public IEnumerable<ushort> this[TileGroupType type, int id]
        {
            get
            {
                if (id < 0) return Array.Empty<ushort>();
                if (type == TileGroupType.Quarter) return new[] { (ushort)(QuartersContentId + id) };

                lock (_assignmentsLock)
                {
                    if (_assignments.TryGetValue(id, out var src))
                    {
                        if (type == TileGroupType.Full && src.FullSrcId != null) return new[] { (ushort)(FullsContentId + src.FullSrcId.Value) };
                        if (type == TileGroupType.Half && src.HalfSrcId != null) return new[] { (ushort)(HalvesContentId + src.HalfSrcId.Value) };
                    }
                }
                return Array.Empty<ushort>();
            }
        }
    }
}
