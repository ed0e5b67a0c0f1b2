/*
 * Reads per-node status blocks from four DMA-mapped receive buffers per node, for sixteen nodes,
 * using the buffer the receive DMA core's status register selects. The first two 16-bit words of a
 * buffer give hardware model and version. TryGet uses that pair to find the block layout in
 * StatusDeclarations, caches each block's start and field count per type and index, and copies the
 * fields out as 32-bit values. The cache is cleared under the write lock whenever the model or
 * version read from the buffer changes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;

namespace FENVAVEL.Echo.Hardware
{
    public class BusStatus
    {
        private const int RX_DMA_STATUS_IDX = 3;

        private static readonly Dictionary<string, ushort> EmptyFieldDictionary = new Dictionary<string, ushort>();

        private readonly IDmaBuffer[] _rxBuffers;
        private readonly ReaderWriterLockSlim _lock;
        /// <summary>
        /// Maps (type, index) to (start offset, field count); a start of 0 records a block with no
        /// match.
        /// </summary>
        private readonly Dictionary<(StatusType, ushort), (uint, int)> _cacheLookup;

        private readonly FpgaCore _rxDmaCore;
        private readonly int _nodeIndex;

        /// <summary>
        /// Model and version seen on the last TryGet; the cache is valid only for this pair.
        /// </summary>
        private HardwareModel _model;
        private ushort _version;
        
        unsafe public BusStatus(byte nodeIndexFromZero)
        {
            _rxBuffers    = new IDmaBuffer[4];
            _lock         = new ReaderWriterLockSlim();
            _cacheLookup  = new Dictionary<(StatusType, ushort), (uint, int)>();

            if (!DevMem.Initialized)
            {
                throw new InvalidOperationException("DevMem not initialized");
            }

            if (nodeIndexFromZero >= 16)
            {
                throw new ArgumentOutOfRangeException(
                    "nodeIndexFromZero",
                    $"No status for zero-based Index {nodeIndexFromZero}, must be in the range [0,{16})");
            }

            // Stored one-based, so node 0 reports NodeIndex 1.
            _nodeIndex = nodeIndexFromZero + 1;

            // Each node's region is 0x4000 bytes past the previous one, so node 2 starts 0x8000
            // above the base.
            var addrBase = (long) 0x7FCE_0000 + nodeIndexFromZero * 0x4000;

            // The four buffers for one node are spaced 0x6_0000 apart, one per value of
            // BufferIndex.
            var baseAddrs = stackalloc long[]
            {
                addrBase + 0 * 0x0006_0000,
                addrBase + 1 * 0x0006_0000,
                addrBase + 2 * 0x0006_0000,
                addrBase + 3 * 0x0006_0000
            };

            var addrs = new Span<long>(baseAddrs, 4);

            for (var i = 0; i < addrs.Length; i++)
            {
                _rxBuffers[i] = DevMem.GetDmaBuffer(addrs[i], 0x00_4000, (ushort) (80 + nodeIndexFromZero), false);
            }

            if (!DevMem.OpenCore(
                "fenvavel.int:user:pbus2wr_dma:1.0", m => m.FullName.EndsWith("dma_wr_status"), out _rxDmaCore))
            {
                throw new NotImplementedException("Could not find Rx DMA Core");
            }
        }

        /// <summary>
        /// Active buffer number from bits 4 and 5 of the DMA status register, in the range 0 to 3.
        /// </summary>
        public int BufferIndex { get => (int)(_rxDmaCore[RX_DMA_STATUS_IDX] >> 0x04 & 0x03); }

        public int NodeIndex { get => _nodeIndex; }

        public (HardwareModel, ushort) HardwareModelAndVersion
        { 
            get {
                var buffer = _rxBuffers[BufferIndex];
                
                // Byte 0 holds the model and byte 2 the version, each as a 16-bit word.
                var model = (HardwareModel)buffer.ReadUInt16(0);

                var version = buffer.ReadUInt16(2);

                if (!Enum.IsDefined(typeof(HardwareModel), model))
                {
                    // If model is invalid, change it to Unknown
                    model = HardwareModel.Unknown;
                    version = 0;
                }
                return (model, version);
            }
        }

        unsafe public bool TryGet(StatusType statusType, ushort index, Span<uint> results)
        {
            var buffer = _rxBuffers[BufferIndex];

            var mapCoords = (0u, 0);

            try
            {
                _lock.EnterUpgradeableReadLock();

                // Model and version are read from the same buffer the fields are later copied
                // from.
                var model   = (HardwareModel)buffer.ReadUInt16(0);

                var version = buffer.ReadUInt16(2);

                // Clears the cache when the layout source changes, since block starts depend on
                // the model and version pair.
                if (_model != model || _version != version)
                {
                    try
                    {
                        _lock.EnterWriteLock();
                        _model = model;
                        _version = version;
                        _cacheLookup.Clear();
                    }
                    finally
                    {
                        _lock.ExitWriteLock();
                    }
                }

                // An undefined or Unknown model returns false; the finally block still releases
                // the lock.
                if (!Enum.IsDefined(typeof(HardwareModel), model) || model == HardwareModel.Unknown)
                {
                    return false;
                }

                if (!_cacheLookup.TryGetValue((statusType, index), out mapCoords))
                {
                    // A model and version pair with no declaration has no blocks, so the method
                    // returns false.
                    if (!StatusDeclarations.Blocks.TryGetValue((_model, version), out var blocks))
                    {
                        return false;
                    }
                    // Stops at the first block whose type and index match; if none match,
                    // mapCoords stays at (0, 0).
                    foreach (var blk in blocks)
                    {
                        var (type, blkIndex, blkStart) = blk;
                        if (type == statusType && blkIndex == index)
                        {
                            if (!StatusTypeLookup.TryGetValue(statusType, out var metaType))
                            {
                                metaType = EmptyFieldDictionary;
                            }
                            
                            mapCoords.Item1 = blkStart;
                            // The field count comes from the size of the type's field table, or 0
                            // when the type has no entry.
                            mapCoords.Item2 = (ushort)metaType.Count;

                            break;
                        }
                    }

                    // The result is cached even when no block matched, so repeat misses skip the
                    // scan until model or version change.
                    try
                    {
                        _lock.EnterWriteLock();
                        _cacheLookup[(statusType, index)] = mapCoords;
                    }
                    finally
                    {
                        _lock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }

            // Start 0 is the not-found marker.
            if (mapCoords.Item1 == 0)
            {
                return false;
            }
            
            // Copies at most as many values as results can hold, so 5 fields into a 3-element span
            // fill 3 and still return true.
            for (var j = 0; j < Math.Min(mapCoords.Item2, results.Length); j++)
            {
                // Each field is a 32-bit word, 4 bytes past the previous one.
                results[j] = buffer.ReadUInt32((int)mapCoords.Item1 + j * 4);
            }

            return true;
        }

        public IDmaBuffer RawBuffer { get => _rxBuffers[BufferIndex]; }

        public bool ExportToCSV(Stream stream, string seperator)
        {
            using (var writer = new StreamWriter(stream))
            {
                writer.AutoFlush = true;
                // A null separator falls back to a comma; AutoFlush pushes each write through
                // before the writer closes the stream.
                return StatusDeclarations.ExportToCSV(RawBuffer, writer, seperator ?? ",");
            }
        }
    }
}
