/*
 * Presents an IPrimitiveAccessor as 32-bit status words, with index n at byte offset 4n, and turns
 * a word into an enum value. TryGetEnum reads the full 32-bit word, checks that it fits the enum's
 * underlying type and accepts it only if the number is a declared member.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;

    public class PrimitiveToStatusAdapter
    {
        public PrimitiveToStatusAdapter(IPrimitiveAccessor primitive)
        {
            Root = primitive;
        }

        public IPrimitiveAccessor Root
        {
            get; set;
        }

        public uint this[int index]
        {
            get { return Root.ReadUInt32(index * 4); }
            set { Root.Write(index * 4, value); }
        }

        public bool TryGetEnum<T>(int index, out T result)
            where T : Enum
        {
            int offset = index * 4;
            // result stays default(T) on every false return.
            result = default(T);
            object raw;

            // Enums backed by long or ulong fall to the default case and return false.
            Type underlyingType = Enum.GetUnderlyingType(typeof(T));
            switch (underlyingType)
            {
                case Type _ when underlyingType == typeof(int):
                    raw = Root.ReadInt32(offset);
                    break;

                // Narrow signed types read the word as int and reject anything outside their
                // range: for a short enum, 0xFFFF8000 reads as -32768 and passes, while 0x00008000
                // reads as 32768 and fails.
                case Type _ when underlyingType == typeof(short):
                    int val = Root.ReadInt32(offset);

                    if (val < short.MinValue || val > short.MaxValue)
                    {
                        return false;
                    }

                    raw = val;
                    break;

                case Type _ when underlyingType == typeof(sbyte):
                    val = Root.ReadInt32(offset);

                    if (val < sbyte.MinValue || val > sbyte.MaxValue)
                    {
                        return false;
                    }

                    raw = val;
                    break;

                case Type _ when underlyingType == typeof(uint):
                    raw = Root.ReadUInt32(offset);
                    break;

                // For a byte enum, 0x105 reads as 261 and fails, while 5 goes on to the member
                // check.
                case Type _ when underlyingType == typeof(ushort):
                    uint val2 = Root.ReadUInt32(offset);

                    if (val2 < ushort.MinValue || val2 > ushort.MaxValue)
                    {
                        return false;
                    }

                    raw = val2;
                    break;

                case Type _ when underlyingType == typeof(byte):
                    val2 = Root.ReadUInt32(offset);

                    if (val2 < byte.MinValue || val2 > byte.MaxValue)
                    {
                        return false;
                    }

                    raw = val2;
                    break;

                default:
                    return false;
            }

            // IsDefined throws when given another integral type, so the boxed int or uint is
            // converted to the underlying type first; an undeclared combination of flag members
            // returns false.
            if (Enum.IsDefined(typeof(T), Convert.ChangeType(raw, underlyingType)))
            {
                result = (T)Convert.ChangeType(raw, underlyingType);
                return true;
            }

            return false;
        }
    }
}
