using FENVAVEL.Drawing;

namespace Calrevel.Controller.Net
{
    /// <summary>
    /// Modules a console can be configured as.
    /// </summary>
    public enum PanelModuleType
    {
        MN3000Core = 1
    }

    /// <summary>
    /// Server to console, 144 bytes: type, blink rate, dim level, hardware version, module type,
    /// serial number (4 bytes, little endian), LCD back light and contrast, joystick X/Y/Z and
    /// T-bar zero windows, one reserved byte, 32 port board types, then 32 palette colours as RGB.
    /// </summary>
    public class IPConfigPacket
    {
        public const int BOARD_OFFSET = 16, PORT_COUNT = 32, PALETTE_OFFSET = BOARD_OFFSET + PORT_COUNT, PALETTE_SIZE = 32;

        public byte[] Data = new byte[PALETTE_OFFSET + PALETTE_SIZE * 3];

        public IPPacketType Type
        {
            get { return (IPPacketType)Data[0]; }
            set { Data[0] = (byte)value; }
        }

        public int BlinkRate { get { return Data[1]; } set { Data[1] = (byte)value; } }

        public int DimLevel { get { return Data[2]; } set { Data[2] = (byte)value; } }

        public int HWVersion { get { return Data[3]; } set { Data[3] = (byte)value; } }

        public int ModuleType { get { return Data[4]; } set { Data[4] = (byte)value; } }

        public int SerialNum
        {
            get { return System.BitConverter.ToInt32(Data, 5); }
            set { System.BitConverter.TryWriteBytes(new System.Span<byte>(Data, 5, 4), value); }
        }

        public int LCDBackLight { get { return Data[9]; } set { Data[9] = (byte)value; } }

        public int LCDContrast { get { return Data[10]; } set { Data[10] = (byte)value; } }

        public int JoyXZeroWindow { get { return Data[11]; } set { Data[11] = (byte)value; } }

        public int JoyYZeroWindow { get { return Data[12]; } set { Data[12] = (byte)value; } }

        public int JoyZZeroWindow { get { return Data[13]; } set { Data[13] = (byte)value; } }

        public int TBarRailWindow { get { return Data[14]; } set { Data[14] = (byte)value; } }

        public void SetBoardType(int port, PortStatus type)
        {
            Data[BOARD_OFFSET + port] = (byte)type;
        }

        public void SetPaletteColor(int index, Color color)
        {
            int offset = PALETTE_OFFSET + index * 3;
            Data[offset] = color.R;
            Data[offset + 1] = color.G;
            Data[offset + 2] = color.B;
        }
    }
}
