/*
 * Decodes fields of an EdgeOutStatus table lazily from a FlatBuffer input buffer, one field at a
 * time, on first access. Each property getter tests its own bit in a byte-wide mask field. When
 * the bit is clear, the getter calls the matching static ReadIndexNValue helper with the stored
 * buffer, table offset, vtable and remaining depth, caches the result in an __indexNValue field
 * and then sets the bit, so later reads skip the buffer. Field index N maps to mask N / 8 and bit
 * N % 8. Every setter here calls FSThrow.NotMutable instead of storing. The ReadIndex helpers
 * return the schema default for an absent field, or otherwise parse it at the table offset plus
 * its vtable slot.
 */
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8;

internal static partial class Helpers
{
    internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
    {
        /// <summary>
        /// Field index 43 is cached in __index43Value and tracked by bit 3 of __mask5, because 43 =
        /// 5 * 8 + 3; the same index arithmetic places every property below.
        /// </summary>
        public override ushort VLink1MissingOrOutOfOrderPackets
        {
            get
            {
                // A clear bit means this field has not been decoded yet for this instance, so the
                // buffer must be read; a set bit means __index43Value already holds the answer.
                if ((__mask5 & (1 << 3)) == 0)
                {
                    // The result is stored in the cache field before the mask bit is set. If
                    // ReadIndex43Value throws, the bit stays clear and the next access retries the
                    // read instead of returning an unfilled zero.
                    __index43Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex43Value(__buffer, __offset, __vtable, __remainingDepth);
                    // Setting the bit only after the value is stored makes later calls return the
                    // cached field and never parse the buffer again for this property.
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 1 << 3);
                }

                // On the first call this is the freshly parsed value; on every later call it is
                // the cached copy, so repeated reads cost one mask test.
                return __index43Value;
            }
            set
            {
                // The setter stores nothing and calls FSThrow.NotMutable, so this value can only
                // come from the buffer.
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VLink0LossOfLinkDetected
        {
            get
            {
                // Index 44 uses the next bit of the same byte: 44 = 5 * 8 + 4, so bit 4 of
                // __mask5.
                if ((__mask5 & (1 << 4)) == 0)
                {
                    // The four context values passed here are the instance's own fields, so every
                    // property of one object reads from the same table in the same buffer.
                    __index44Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex44Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 1 << 4);
                }

                return __index44Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VLink1LossOfLinkDetected
        {
            get
            {
                // Index 45 = 5 * 8 + 5, so bit 5 of __mask5 guards __index45Value.
                if ((__mask5 & (1 << 5)) == 0)
                {
                    __index45Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex45Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 1 << 5);
                }

                return __index45Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VFrameRepeatCount
        {
            get
            {
                // Index 46 = 5 * 8 + 6, so this getter tests bit 6 of __mask5.
                if ((__mask5 & (1 << 6)) == 0)
                {
                    __index46Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex46Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 1 << 6);
                }

                return __index46Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VFrameSkipCount
        {
            get
            {
                // Index 47 = 5 * 8 + 7 uses the top bit of __mask5, 1 << 7 = 128, the last bit
                // that fits in the byte.
                if ((__mask5 & (1 << 7)) == 0)
                {
                    __index47Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex47Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 1 << 7);
                }

                return __index47Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// The mask byte changes here: index 48 = 6 * 8 + 0, so this property starts __mask6 at bit
        /// 0.
        /// </summary>
        public override ushort VFrameWDResetSwitchStreamsCount
        {
            get
            {
                // Testing __mask6 rather than __mask5 keeps each byte to eight fields; bit 0 of
                // __mask6 belongs only to index 48.
                if ((__mask6 & (1 << 0)) == 0)
                {
                    __index48Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex48Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 0);
                }

                return __index48Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// Index 49 = 6 * 8 + 1 maps to bit 1 of __mask6.
        /// </summary>
        public override ushort VFrameReadSeqNumOutofOrderErrorCount
        {
            get
            {
                if ((__mask6 & (1 << 1)) == 0)
                {
                    __index49Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex49Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 1);
                }

                return __index49Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// Index 50 = 6 * 8 + 2 maps to bit 2 of __mask6.
        /// </summary>
        public override ushort VExpectedFrameSizePacketCount
        {
            get
            {
                if ((__mask6 & (1 << 2)) == 0)
                {
                    __index50Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex50Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 2);
                }

                return __index50Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// This field is a uint rather than a ushort, so ReadIndex51Value and __index51Value must
        /// share that wider type; the mask scheme is the same.
        /// </summary>
        public override uint VWriteFrameCount
        {
            get
            {
                // Index 51 = 6 * 8 + 3 maps to bit 3 of __mask6.
                if ((__mask6 & (1 << 3)) == 0)
                {
                    __index51Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex51Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 3);
                }

                return __index51Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VWritePartialFramesCount
        {
            get
            {
                // Index 52 = 6 * 8 + 4 maps to bit 4 of __mask6.
                if ((__mask6 & (1 << 4)) == 0)
                {
                    __index52Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex52Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 4);
                }

                return __index52Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VWriteOversizeFramesCount
        {
            get
            {
                // Index 53 = 6 * 8 + 5 maps to bit 5 of __mask6.
                if ((__mask6 & (1 << 5)) == 0)
                {
                    __index53Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex53Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 5);
                }

                return __index53Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// Another uint field; the cache field __index54Value must keep the same type as the
        /// getter's return.
        /// </summary>
        public override uint VReadFramesCount
        {
            get
            {
                // Index 54 = 6 * 8 + 6 maps to bit 6 of __mask6.
                if ((__mask6 & (1 << 6)) == 0)
                {
                    __index54Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex54Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 6);
                }

                return __index54Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VReadPartialFramesCount
        {
            get
            {
                // Index 55 = 6 * 8 + 7 takes the last bit of __mask6.
                if ((__mask6 & (1 << 7)) == 0)
                {
                    __index55Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex55Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1 << 7);
                }

                return __index55Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// Index 56 = 7 * 8 + 0 starts __mask7, so this getter tests bit 0 of that byte.
        /// </summary>
        public override ushort VReadOversizeFramesCount
        {
            get
            {
                if ((__mask7 & (1 << 0)) == 0)
                {
                    __index56Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex56Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 0);
                }

                return __index56Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VWriteDroppedPacketsFrameCount
        {
            get
            {
                // Index 57 = 7 * 8 + 1 maps to bit 1 of __mask7.
                if ((__mask7 & (1 << 1)) == 0)
                {
                    __index57Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex57Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 1);
                }

                return __index57Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VReadOversizePacketsCount
        {
            get
            {
                // Index 58 = 7 * 8 + 2 maps to bit 2 of __mask7.
                if ((__mask7 & (1 << 2)) == 0)
                {
                    __index58Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex58Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 2);
                }

                return __index58Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort VFrameRepeatBlankCount
        {
            get
            {
                // Index 59 = 7 * 8 + 3 maps to bit 3 of __mask7.
                if ((__mask7 & (1 << 3)) == 0)
                {
                    __index59Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex59Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 3);
                }

                return __index59Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// A byte-typed field still uses a whole mask bit and its own cache field; the value width
        /// has no effect on the mask layout.
        /// </summary>
        public override byte VVideoForcedTimingCount
        {
            get
            {
                // Index 60 = 7 * 8 + 4 maps to bit 4 of __mask7.
                if ((__mask7 & (1 << 4)) == 0)
                {
                    __index60Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex60Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 4);
                }

                return __index60Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override uint AFailsafeChOutPacketCount
        {
            get
            {
                // Index 61 = 7 * 8 + 5 maps to bit 5 of __mask7.
                if ((__mask7 & (1 << 5)) == 0)
                {
                    __index61Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex61Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 5);
                }

                return __index61Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override byte AChId
        {
            get
            {
                // Index 62 = 7 * 8 + 6 maps to bit 6 of __mask7.
                if ((__mask7 & (1 << 6)) == 0)
                {
                    __index62Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex62Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 6);
                }

                return __index62Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override byte AChEn
        {
            get
            {
                // Index 63 = 7 * 8 + 7 fills the last bit of __mask7.
                if ((__mask7 & (1 << 7)) == 0)
                {
                    __index63Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex63Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1 << 7);
                }

                return __index63Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort APktBufferSize
        {
            get
            {
                // Index 64 = 8 * 8 + 0 moves to __mask8 and tests bit 0.
                if ((__mask8 & (1 << 0)) == 0)
                {
                    __index64Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex64Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 0);
                }

                return __index64Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override byte ALink1StreamDetected
        {
            get
            {
                // Index 65 = 8 * 8 + 1 maps to bit 1 of __mask8.
                if ((__mask8 & (1 << 1)) == 0)
                {
                    __index65Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex65Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 1);
                }

                return __index65Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override byte ALink0StreamDetected
        {
            get
            {
                // Index 66 = 8 * 8 + 2 maps to bit 2 of __mask8.
                if ((__mask8 & (1 << 2)) == 0)
                {
                    __index66Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex66Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 2);
                }

                return __index66Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override byte ALinkSkewIsValid
        {
            get
            {
                // Index 67 = 8 * 8 + 3 maps to bit 3 of __mask8.
                if ((__mask8 & (1 << 3)) == 0)
                {
                    __index67Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex67Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 3);
                }

                return __index67Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override byte ALink1IsAheadOfLink0
        {
            get
            {
                // Index 68 = 8 * 8 + 4 maps to bit 4 of __mask8.
                if ((__mask8 & (1 << 4)) == 0)
                {
                    __index68Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex68Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 4);
                }

                return __index68Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override uint AEstimatedLinkSkewInNs
        {
            get
            {
                // Index 69 = 8 * 8 + 5 maps to bit 5 of __mask8; the cached uint is stored in
                // __index69Value.
                if ((__mask8 & (1 << 5)) == 0)
                {
                    __index69Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex69Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 5);
                }

                return __index69Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ALink0LatePacketsDetected
        {
            get
            {
                // Index 70 = 8 * 8 + 6 maps to bit 6 of __mask8.
                if ((__mask8 & (1 << 6)) == 0)
                {
                    __index70Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex70Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 6);
                }

                return __index70Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ALink1LatePacketsDetected
        {
            get
            {
                // Index 71 = 8 * 8 + 7 takes the last bit of __mask8.
                if ((__mask8 & (1 << 7)) == 0)
                {
                    __index71Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex71Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1 << 7);
                }

                return __index71Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ALink0MissingOrOutOfOrderPackets
        {
            get
            {
                // Index 72 = 9 * 8 + 0 begins __mask9 at bit 0.
                if ((__mask9 & (1 << 0)) == 0)
                {
                    __index72Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex72Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 0);
                }

                return __index72Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ALink1MissingOrOutOfOrderPackets
        {
            get
            {
                // Index 73 = 9 * 8 + 1 maps to bit 1 of __mask9.
                if ((__mask9 & (1 << 1)) == 0)
                {
                    __index73Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex73Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 1);
                }

                return __index73Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ALink0LossOfLinkDetected
        {
            get
            {
                // Index 74 = 9 * 8 + 2 maps to bit 2 of __mask9.
                if ((__mask9 & (1 << 2)) == 0)
                {
                    __index74Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex74Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 2);
                }

                return __index74Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ALink1LossOfLinkDetected
        {
            get
            {
                // Index 75 = 9 * 8 + 3 maps to bit 3 of __mask9.
                if ((__mask9 & (1 << 3)) == 0)
                {
                    __index75Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex75Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 3);
                }

                return __index75Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort APacketCountActual
        {
            get
            {
                // Index 76 = 9 * 8 + 4 maps to bit 4 of __mask9.
                if ((__mask9 & (1 << 4)) == 0)
                {
                    __index76Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex76Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 4);
                }

                return __index76Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort APacketPointerDifference
        {
            get
            {
                // Index 77 = 9 * 8 + 5 maps to bit 5 of __mask9.
                if ((__mask9 & (1 << 5)) == 0)
                {
                    __index77Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex77Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 5);
                }

                return __index77Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort AAcceptedPacketCount
        {
            get
            {
                // Index 78 = 9 * 8 + 6 maps to bit 6 of __mask9.
                if ((__mask9 & (1 << 6)) == 0)
                {
                    __index78Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex78Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 6);
                }

                return __index78Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ADroppedPacketCount
        {
            get
            {
                // Index 79 = 9 * 8 + 7 takes the last bit of __mask9.
                if ((__mask9 & (1 << 7)) == 0)
                {
                    __index79Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex79Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1 << 7);
                }

                return __index79Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort AWDResetCount
        {
            get
            {
                // Index 80 = 10 * 8 + 0 starts __mask10 at bit 0.
                if ((__mask10 & (1 << 0)) == 0)
                {
                    __index80Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex80Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1 << 0);
                }

                return __index80Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override ushort ASeqNrOffset
        {
            get
            {
                // Index 81 = 10 * 8 + 1 maps to bit 1 of __mask10.
                if ((__mask10 & (1 << 1)) == 0)
                {
                    __index81Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex81Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1 << 1);
                }

                return __index81Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override uint APacketTimeBtwWritesNs
        {
            get
            {
                // Index 82 = 10 * 8 + 2 maps to bit 2 of __mask10.
                if ((__mask10 & (1 << 2)) == 0)
                {
                    __index82Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex82Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1 << 2);
                }

                return __index82Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override uint APacketTimeBtwWritesMaxNs
        {
            get
            {
                // Index 83 = 10 * 8 + 3 maps to bit 3 of __mask10.
                if ((__mask10 & (1 << 3)) == 0)
                {
                    __index83Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex83Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1 << 3);
                }

                return __index83Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override uint APacketTimeBtwReadsNs
        {
            get
            {
                // Index 84 = 10 * 8 + 4 maps to bit 4 of __mask10.
                if ((__mask10 & (1 << 4)) == 0)
                {
                    __index84Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex84Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1 << 4);
                }

                return __index84Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override uint APacketTimeBtwReadsMaxNs
        {
            get
            {
                // Index 85 = 10 * 8 + 5 maps to bit 5 of __mask10.
                if ((__mask10 & (1 << 5)) == 0)
                {
                    __index85Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex85Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1 << 5);
                }

                return __index85Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        public override byte Clkspilock
        {
            get
            {
                // Index 86 = 10 * 8 + 6 maps to bit 6 of __mask10. Changing a property's index
                // means changing the mask, the bit, the cache field and the ReadIndex helper
                // together.
                if ((__mask10 & (1 << 6)) == 0)
                {
                    __index86Value = Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>.ReadIndex86Value(__buffer, __offset, __vtable, __remainingDepth);
                    global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1 << 6);
                }

                return __index86Value;
            }
            set
            {
                global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        }
        /// <summary>
        /// Reads field 0 of the table. It looks up the field's slot in the vtable, returns the
        /// schema default when the slot is empty, and otherwise hands the absolute position to that
        /// field type's Parse helper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // A vtable entry of 0 means the field was not written to this table, which FlatBuffers
            // uses for fields left at their default.
            if ((count = vtable.OffsetOf(buffer, 0)) == 0)
            {
                // An absent field and a field explicitly stored as EdgeOutStatusFlags.None give
                // the same result, so callers cannot tell the two apart.
                return global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags.None; // DefaultValue
            }

            // The vtable entry is relative to the table start. For example, a table at offset 100
            // with entry 12 gives 112.
            int baseOffset = offset + count;
            // remainingDepth is passed to the parser unchanged; this reader does not decrement it
            // itself.
            return global::FlatSharp.Compiler.Generated.NFAD7A79D3FEA2A163EDA89A7E345111B58A84A086F6DC1267D648797B1FF20B7.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static byte ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // Field 1 is a byte; a zero vtable entry makes this return 0 without reading the
            // buffer.
            if ((count = vtable.OffsetOf(buffer, 1)) == 0)
            {
                return 0; // DefaultValue
            }

            // The value is read at the table offset plus the field's vtable entry, the same
            // arithmetic as field 0.
            int baseOffset = offset + count;
            return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // If field 2 is missing from the vtable, the result is VideoMode.UNKNOWN rather than
            // whatever enum value is numerically zero.
            if ((count = vtable.OffsetOf(buffer, 2)) == 0)
            {
                return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; // DefaultValue
            }

            int baseOffset = offset + count;
            // The enum value is produced by its own type's Parse helper, so ranges and conversion
            // for VideoMode are handled there and not in this reader.
            return global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // Field 3 is a ushort that defaults to 0 when its vtable slot is empty.
            if ((count = vtable.OffsetOf(buffer, 3)) == 0)
            {
                return 0; // DefaultValue
            }

            int baseOffset = offset + count;
            // Fields 3 and 4 are both ushort and call the same Parse helper; only their vtable
            // slot differs.
            return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // Field 4 uses vtable slot 4. Passing the wrong slot number here would silently return
            // another field's bytes.
            if ((count = vtable.OffsetOf(buffer, 4)) == 0)
            {
                return 0; // DefaultValue
            }

            // For example, a table at offset 40 whose slot-4 entry is 8 makes the parser read at
            // 48.
            int baseOffset = offset + count;
            return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // An absent field 5 reads as BitDepth.Unknown.
            if ((count = vtable.OffsetOf(buffer, 5)) == 0)
            {
                return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown; // DefaultValue
            }

            int baseOffset = offset + count;
            // BitDepth is decoded by its own generated Parse helper, which receives the absolute
            // position computed above.
            return global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static float ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // Field 6 is a float; the integer literal 0 returned for an absent field converts to
            // 0.0f.
            if ((count = vtable.OffsetOf(buffer, 6)) == 0)
            {
                return 0; // DefaultValue
            }

            int baseOffset = offset + count;
            // The float is read at the table offset plus the slot-6 entry.
            return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // For an absent field 7 the default is Colorspace.RGB, so a stored RGB and a missing
            // field cannot be told apart from this value.
            if ((count = vtable.OffsetOf(buffer, 7)) == 0)
            {
                return global::FENVAVEL.Echo.DataModels.Colorspace.RGB; // DefaultValue
            }

            int baseOffset = offset + count;
            // Colorspace has its own Parse helper, separate from the helpers used for the other
            // enum fields.
            return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // A missing field 8 reads as Chroma.Ss444.
            if ((count = vtable.OffsetOf(buffer, 8)) == 0)
            {
                return global::FENVAVEL.Echo.DataModels.Chroma.Ss444; // DefaultValue
            }

            int baseOffset = offset + count;
            // The Chroma value is decoded by its own Parse helper at the computed absolute
            // position.
            return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            int count;
            // A missing field 9 reads as InterlaceMode.Progressive.
            if ((count = vtable.OffsetOf(buffer, 9)) == 0)
            {
                return global::FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; // DefaultValue
            }

            int baseOffset = offset + count;
            // Like every helper here, this one never caches; caching is done by the property
            // getter that calls it, so calling it directly reads the buffer again.
            return global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse(buffer, baseOffset, remainingDepth);
        }
    }
}
