/*
 * Names the offsets of the OutputEDID status block, tagged StatusType.OutputEDID. It has 64 value
 * slots, Value0 to Value63, followed by two checksum flags. Each ValueN sits at offset N, so the
 * value slots can be read as one run from 0 to 63.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class OutputEDID
    {
        public const StatusType Type = StatusType.OutputEDID;

        /// <summary>
        /// The value run begins at 0, and the offset of ValueN is N. For example, Value17 is offset
        /// 17.
        /// </summary>
        public const ushort Value0 = 0;
        public const ushort Value1 = 1;
        public const ushort Value2 = 2;
        public const ushort Value3 = 3;
        public const ushort Value4 = 4;
        public const ushort Value5 = 5;
        public const ushort Value6 = 6;
        public const ushort Value7 = 7;
        public const ushort Value8 = 8;
        public const ushort Value9 = 9;
        public const ushort Value10 = 10;
        public const ushort Value11 = 11;
        public const ushort Value12 = 12;
        public const ushort Value13 = 13;
        public const ushort Value14 = 14;
        public const ushort Value15 = 15;
        public const ushort Value16 = 16;
        public const ushort Value17 = 17;
        public const ushort Value18 = 18;
        public const ushort Value19 = 19;
        public const ushort Value20 = 20;
        public const ushort Value21 = 21;
        public const ushort Value22 = 22;
        public const ushort Value23 = 23;
        public const ushort Value24 = 24;
        public const ushort Value25 = 25;
        public const ushort Value26 = 26;
        public const ushort Value27 = 27;
        public const ushort Value28 = 28;
        public const ushort Value29 = 29;
        public const ushort Value30 = 30;
        public const ushort Value31 = 31;
        public const ushort Value32 = 32;
        public const ushort Value33 = 33;
        public const ushort Value34 = 34;
        public const ushort Value35 = 35;
        public const ushort Value36 = 36;
        public const ushort Value37 = 37;
        public const ushort Value38 = 38;
        public const ushort Value39 = 39;
        public const ushort Value40 = 40;
        public const ushort Value41 = 41;
        public const ushort Value42 = 42;
        public const ushort Value43 = 43;
        public const ushort Value44 = 44;
        public const ushort Value45 = 45;
        public const ushort Value46 = 46;
        public const ushort Value47 = 47;
        public const ushort Value48 = 48;
        public const ushort Value49 = 49;
        public const ushort Value50 = 50;
        public const ushort Value51 = 51;
        public const ushort Value52 = 52;
        public const ushort Value53 = 53;
        public const ushort Value54 = 54;
        public const ushort Value55 = 55;
        public const ushort Value56 = 56;
        public const ushort Value57 = 57;
        public const ushort Value58 = 58;
        public const ushort Value59 = 59;
        public const ushort Value60 = 60;
        public const ushort Value61 = 61;
        public const ushort Value62 = 62;
        public const ushort Value63 = 63;
        /// <summary>
        /// The checksum flags sit right after the 64 value slots, at 64 for block 0 and 65 for
        /// block 1.
        /// </summary>
        public const ushort ValidChecksumBlock0 = 64;
        public const ushort ValidChecksumBlock1 = 65;

        /// <summary>
        /// COUNT is 64 value slots plus 2 flags, which is 66. Any new slot must go after 65 and
        /// raise it.
        /// </summary>
        public const int COUNT = 66;
    }
}
