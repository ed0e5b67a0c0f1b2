/*
 * Exposes the EDID vendor block as typed properties that read and write a shared buffer in place.
 * The block starts at offset 8 by default and holds a 2-byte manufacturer ID, a 2-byte product
 * code and a 4-byte serial number, all little-endian, followed by a week byte and a year byte.
 * ManufacturerIdName turns the ID into three letters from its 5-bit fields.
 */
using System;
using System.Text;

namespace FENVAVEL.Edid
{
    [Serializable]
    public class EdidVendorInformation
    {
        public const int START_ADDRESS = 8;
        int _startAddress;
        byte[] _raw;

        public EdidVendorInformation(ref byte[] buffer, int readStartIndex = START_ADDRESS)
        {
            _raw = buffer;
            _startAddress = readStartIndex;
        }


        public ushort ManufacturerID
        {
            get
            {
                return (ushort)(_raw[_startAddress] | (_raw[_startAddress + 1] << 8));
            }
            set
            {
                _raw[_startAddress] = (byte)(value & 0xff);
                _raw[_startAddress + 1] = (byte)((value >> 8) & 0xff);
            }
        }

        public ushort ProductCode
        {
            get
            {
                return (ushort)(_raw[_startAddress + 2] | (_raw[_startAddress + 3] << 8));
            }
            set
            {
                _raw[_startAddress + 2] = (byte)(value & 0xff);
                _raw[_startAddress + 3] = (byte)((value >> 8) & 0xff);
            }
        }

        public int SerialNumber
        {
            get
            {
                // Byte 7 shifted by 24 sets the sign bit, so serials at or above 0x80000000 read
                // back as negative.
                return 0 | _raw[_startAddress + 4] | (_raw[_startAddress + 5] << 8) | (_raw[_startAddress + 6] << 16) | (_raw[_startAddress + 7] << 24);
            }
            set
            {
                _raw[_startAddress + 4] = (byte)(value & 0xff);
                _raw[_startAddress + 5] = (byte)((value >> 8) & 0xff);
                _raw[_startAddress + 6] = (byte)((value >> 16) & 0xff);
                _raw[_startAddress + 7] = (byte)((value >> 24) & 0xff);
            }
        }

        public DateTime ManufacturedDate
        {
            get
            {
                int weeks = _raw[_startAddress + 8];
                // For example, week 10 with a year byte of 30 gives 1 January 2020 plus 69 days,
                // which is 10 March 2020. Week 0 falls on 31 December of the year before.
                int year = 1990 + _raw[_startAddress + 9];
                DateTime date = new DateTime(year, 1, 1);
                date = date.AddDays(weeks * 7 - 1);
                return date;
            }
            set
            {
                TimeSpan weeks = value.Subtract(new DateTime(value.Year, 1, 1));
                // Days since 1 January are rounded to the nearest week, so 10 March 2020 gives 69
                // / 7 + 0.5 ≈ 10.36, which stores 10. The byte casts keep only the low eight bits.
                _raw[_startAddress + 8] = (byte)((weeks.Days / 7f) + 0.5f);
                _raw[_startAddress + 9] = (byte)(value.Year - 1990);
            }
        }

        public string ManufacturerIdName()
        {
            return EdidManufacturerIdName(ManufacturerID);
        }

        string EdidManufacturerIdName(ushort id)
        {
            // The stored first byte becomes the high byte here, so the fields are read in
            // big-endian order.
            ushort value = SwapBytesOrderInUshort(id);

            // A value with the top bit set returns null, except exactly 32768.
            if (value > 32768)
                return null;

            ushort[] masks = { 0x001f, 0x03e0, 0x7c00 };
            char[] no = new char[3];

            for (int i = 0; i < 3; i++)
            {
                // Each 5-bit field minus one gives a letter index from 0 to 25; a zero field wraps
                // to 255.
                byte temp = (byte)(((value & masks[i]) >> i * 5) - 1);
                // Letters fill from the right, so fields 1, 2 and 3 from high to low give "ABC".
                no[2 - i] = CompressedAscii(temp);
            }
            return new String(no);
        }

        ushort SwapBytesOrderInUshort(ushort v)
        {
            // Swapping the two array bytes reverses the order whatever the machine's endianness.
            byte[] vv = BitConverter.GetBytes(v);
            byte vvv = vv[0];
            vv[0] = vv[1];
            vv[1] = vvv;
            return BitConverter.ToUInt16(vv, 0);
        }

        char CompressedAscii(byte id)
        {
            char[] map = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
            // Any index from 26 to 255 maps to a space.
            if (id < 26) return map[id];
            return ' '; //default as space value
        }
    }
}
