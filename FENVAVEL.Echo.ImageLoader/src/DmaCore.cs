#nullable enable

using System;
using System.Threading;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.ImageLoader
{
    internal class DmaCore
    {
        public enum SendResult { Success, Timeout, ExistingTransfer, Cancelled }

        [Flags]
        private enum DmaConfigure : uint
        {
            Disable = 0x00,
            ReplacementMode = 0x02,
            InsertionMode = 0x03,
            SendEveryVSync = 0x00,
            SendNextVSync = 0x04,
            SendNow = 0x08,
        }

        // Possible values for the TX DMA Status register field
        private enum DmaStatus : uint
        {
            // Transmitter is configured for normal operation. Writes to the TX_LENGTH registers
            // actually update the RAM here.
            Disabled = 0x00,

            // Data is being transferred from DDR to media bus interface. Length register is read-only.
            Sending = 0x02,

            // Transfer complete. Length register is read-only.
            TXComplete = 0x04,

            // DMA is in control of blanking period, waiting for the right time to kick off a 
            // transfer. This state only happens in what is called replacement mode. Writes to the
            // TX_LENGTH registers will actually update the RAM in the block design here.
            WaitingForVSync = 0x06
        }

        private const int TX_DMA_STATUS_IDX = 3;
        private const int TX_DMA_CONFIG_EN_IDX = 4;
        private const int TX_DMA_DDR_READ_START_IDX = 5;
        private const int TX_DMA_DDR_READ_LENGTH_IDX = 6;
        private const int TX_DMA_CONTENT_ID_IDX = 7;
        private const int TX_DMA_MIN_PACE_COUNT_IDX = 8;
        private const int TX_DMA_HORZ_BEAT_START_IDX = 9;
        private const int TX_DMA_HORZ_BURST_LEN_IDX = 10;
        private const int TX_DMA_VERT_LINE_START_IDX = 11;
        private const int TX_DMA_SYNC_IDX = 31;

        private const int TX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES = 8;

        private readonly FpgaCore _core;
        private readonly ushort _pace;

        public DmaCore(FpgaCore core, ushort pace)
        {
            _core = core;
            _pace = pace;
        }

        /// <summary>
        /// Starts a transfer of dmaLength bytes from the shared buffer and polls until the core
        /// reports completion or timeout milliseconds pass. A length of zero disables the core and
        /// returns Cancelled without looking at the status.
        /// </summary>
        public SendResult Send(uint dmaLength, int timeout)
        {
            if (dmaLength == 0)
            {
                _core[TX_DMA_CONFIG_EN_IDX] = (uint)DmaConfigure.Disable;
                // Writing 1 to the sync register makes the core apply the configuration written
                // before it, so it must come last.
                _core[TX_DMA_SYNC_IDX] = 1;
                return SendResult.Cancelled;
            }

            // Only bits 1 and 2 carry the status; the mask keeps other bits of the register from
            // hiding a state.
            switch (_core[TX_DMA_STATUS_IDX] & 0x0006)
            {
                case (uint)DmaStatus.Disabled:
                case (uint)DmaStatus.TXComplete:
                    {
                        // SendEveryVSync is zero, so this value is InsertionMode with
                        // SendNextVSync.
                        _core[TX_DMA_CONFIG_EN_IDX] = (uint)(DmaConfigure.InsertionMode | DmaConfigure.SendEveryVSync | DmaConfigure.SendNextVSync);

                        // set up DDR read start and length, min pace count, beat start =0, 
                        // #beats/2, transaction start line = 0
                        _core[TX_DMA_DDR_READ_START_IDX] = 0x77D70;

                        _core[TX_DMA_MIN_PACE_COUNT_IDX] = _pace;
                        _core[TX_DMA_HORZ_BEAT_START_IDX] = 0;
                        _core[TX_DMA_HORZ_BURST_LEN_IDX] = 0;
                        _core[TX_DMA_VERT_LINE_START_IDX] = 0;
                        // The register counts 8-byte units, so a 64-byte beat is 8 units; e.g.
                        // 3840 bytes gives 480. The top bit is always cleared.
                        _core[TX_DMA_DDR_READ_LENGTH_IDX] = (dmaLength / TX_DMA_DDR_READ_LENGTH_UNITS_IN_BYTES) & 0x7FFFFFFF;

                        _core[TX_DMA_SYNC_IDX] = 1; // this starts the data transfer.


                        // The loop checks the status at least once per 16 ms sleep, so a
                        // completion can be seen up to about 16 ms late, and a timeout of zero
                        // returns Timeout without checking.
                        var timeOut = DateTime.UtcNow.AddMilliseconds(timeout);
                        while (DateTime.UtcNow < timeOut)
                        {
                            if ((_core[TX_DMA_STATUS_IDX] & 0x0006) == (uint)DmaStatus.TXComplete)
                            {
                                return SendResult.Success;
                            }
                            Thread.Sleep(16);
                        }
                        return SendResult.Timeout;

                    }
                // we're in the middle of tx, we shouldn't get in here
                case (uint)DmaStatus.WaitingForVSync:
                case (uint)DmaStatus.Sending:
                default:
                    return SendResult.ExistingTransfer;
            }

        }

        /// <summary>
        /// Uses the same two status bits as Send.
        /// </summary>
        public bool IsDone => (_core[TX_DMA_STATUS_IDX] & 0x0006) == (uint)DmaStatus.TXComplete;
    }
}
