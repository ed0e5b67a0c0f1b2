/*
 * Gives read access to configuration blocks held in four DMA-mapped receive buffers, always using
 * the buffer that the receive DMA core's status register currently selects. TryGet scans that
 * buffer's ConfigMap for a block matching node, type and index, caches the block's offset and byte
 * length, and returns a Data view over that slice as 16-bit words. The cache is shared across
 * calls under a reader/writer lock and is cleared whenever the map's total size or change counter
 * differs from the values last seen. DevMem must be initialized before construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;

namespace FENVAVEL.Echo.Hardware
{
    public class BusConfig
    {
        /// <summary>
        /// Register index within the DMA core whose bits 4 and 5 hold the active buffer number.
        /// </summary>
        private const int RX_DMA_STATUS_IDX = 3;

        private static readonly Dictionary<string, ushort> EmptyFieldDictionary = new Dictionary<string, ushort>();

        /// <summary>
        /// Read-only view over one block's region, exposing it as Size 16-bit words.
        /// </summary>
        public readonly ref struct Data
        {
            private readonly IPrimitiveAccessor _accessor;
            private readonly ushort _count;

            internal Data(IPrimitiveAccessor accessor, ushort count)
            {
                _accessor = accessor;
                _count = count;
            }

            
            public ushort Size { get => _count; }

            /// <summary>
            /// Reads the index-th 16-bit word, at byte offset index * 2 within the region.
            /// </summary>
            public ushort this [int index] { get => _accessor.ReadUInt16(index * 2); }
        }

        /// <summary>
        /// One entry per value BufferIndex can return (0 to 3), pairing each buffer with the map
        /// parsed from it.
        /// </summary>
        private readonly unsafe ValueTuple<IDmaBuffer, ConfigMap>[] _rxBuffers;
        private readonly ReaderWriterLockSlim _lock;
        /// <summary>
        /// Maps (node, type, index) to (byte offset, byte length); an offset of 0 records a block
        /// that was not found.
        /// </summary>
        private readonly Dictionary<(byte, ConfigType, ushort), (uint, ushort)> _cacheLookup;

        private readonly FpgaCore _rxDmaCore;

        /// <summary>
        /// Starts at -1, so the first TryGet sees a mismatch unless the map's counter is also -1.
        /// </summary>
        private short _mapChangeCounter;
        private uint _mapSize;

        public unsafe BusConfig()
        {
            _rxBuffers = new (IDmaBuffer, ConfigMap)[4];
            _lock = new ReaderWriterLockSlim();
            _cacheLookup = new Dictionary<(byte, ConfigType, ushort), (uint, ushort)>();
            _mapChangeCounter = -1;

            if (!DevMem.Initialized)
            {
                throw new InvalidOperationException("DevMem not initialized");
            }

            var baseAddrs = stackalloc long[] { 0x7FCC0000, 0x7FD20000, 0x7FD80000, 0x7FDE0000 };

            var addrs = new Span<long>(baseAddrs, 4);

            for (var i = 0; i < addrs.Length; i++)
            {
                var buffer = DevMem.GetDmaBuffer(addrs[i], 0x00020000, 64, false);
                _rxBuffers[i] = (buffer, new ConfigMap(buffer));
            }

            if (!DevMem.OpenCore("fenvavel.int:user:pbus2wr_dma:1.0", m => m.FullName.EndsWith("dma_wr_status"), out _rxDmaCore))
            {
                throw new NotImplementedException("Could not find Rx DMA Core");
            }
        }

        /// <summary>
        /// Extracts bits 4 and 5 of the status register, for example 0x25 gives (0x25 &gt;&gt; 4)
        /// &amp; 3 = 2.
        /// </summary>
        private int BufferIndex { get => (int)(_rxDmaCore[RX_DMA_STATUS_IDX] >> 0x04 & 0x03); }

        unsafe public bool TryGet(
            byte nodeId,
            ConfigType configType,
            ushort index,
            out Data results)
        {
            // The buffer is chosen before the lock is taken, so a later switch by the DMA core
            // does not affect this call.
            var (bufferAccessor, configMap) = _rxBuffers[BufferIndex];

            var mapCoords = (0u, (ushort)0);

            try
            {
                // An upgradeable read lock is held by one thread at a time and may be raised to a
                // write lock, so the compare, clear and insert below cannot interleave with
                // another TryGet.
                _lock.EnterUpgradeableReadLock();

                // A change in either value means the offsets cached earlier may no longer match
                // the buffer's layout.
                if (configMap.TotalSize != _mapSize || configMap.ChangeCounter != _mapChangeCounter)
                {
                    try
                    {
                        _lock.EnterWriteLock();
                        _mapChangeCounter = configMap.ChangeCounter;
                        _mapSize = configMap.TotalSize;
                        _cacheLookup.Clear();
                    }
                    finally
                    {
                        _lock.ExitWriteLock();
                    }
                }

                // A miss also stores the result, so a block that is not found is cached with
                // offset 0 and is not searched for again until the map changes.
                if (!_cacheLookup.TryGetValue((nodeId, configType, index), out mapCoords))
                {
                    for (var blkCount = 0; blkCount < configMap.Count; blkCount++)
                    {
                        var blk = configMap[blkCount];
                        if (blk.Type == configType && blk.NodeId == nodeId && blk.Index == index)
                        {
                            if (!ConfigTypeLookup.TryGetValue(configType, out var configMetaType))
                            {
                                configMetaType = EmptyFieldDictionary;
                            }

                            mapCoords.Item1 = blk.Offset;
                            // Byte length is fields per entry times 2 bytes times the block's
                            // entry count, for example 3 fields and Count 4 give 24 bytes.
                            mapCoords.Item2 = (ushort)(configMetaType.Count * 2 * blk.Count);

                            break;
                        }
                    }

                    try
                    {
                        _lock.EnterWriteLock();
                        _cacheLookup[(nodeId, configType, index)] = mapCoords;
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

            // Offset 0 is the not-found marker set above.
            if (mapCoords.Item1 == 0)
            {
                results = default;
                return false;
            }

            if (!bufferAccessor.TrySlice((int)mapCoords.Item1, mapCoords.Item2, out var region))
            {
                results = default;
                return false;
            }

            // The length is halved to a word count, so 24 bytes give Size 12.
            results = new Data(region, (ushort)(mapCoords.Item2 / 2));

            return true;
        }

        /// <summary>
        /// Disposing the writer also closes the caller's stream.
        /// </summary>
        public void ExportToCSV(Stream stream, string seperator)
        {
            using (var writer = new StreamWriter(stream))
            {
                var (_, configMap) = _rxBuffers[BufferIndex];

                configMap.ExportToCSV(writer, seperator);
                writer.Flush();
            }
        }
    }
}
