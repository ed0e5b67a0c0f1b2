using System;

namespace Calrevel.Controller.Net
{
    /// <summary>
    /// Console to server, 530 bytes: packet type, revision, UI command count and header bytes (18),
    /// 32 port status blocks of 8 bytes, then up to 64 UI commands of 4 bytes.
    /// </summary>
    public class IPStatusPacket
    {
        public const int SIZE = 530, HEADER_SIZE = 18, PORT_COUNT = 32, UICMD_OFFSET = HEADER_SIZE + PORT_COUNT * IPPortStatus.SIZE, MAX_UICMDS = 64;

        public byte[] Data;

        public IPStatusPacket()
        {
            Data = new byte[SIZE];
        }

        public IPStatusPacket(byte[] data)
        {
            Data = data;
        }

        public byte PktType
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }

        public int Revision
        {
            get { return Data[1]; }
            set { Data[1] = (byte)value; }
        }

        public int UICmdCount
        {
            get { return Data[2]; }
            set { Data[2] = (byte)value; }
        }

        public UICueCmd GetUICmd(int index)
        {
            return new UICueCmd(Data, UICMD_OFFSET + index * UICueCmd.SIZE);
        }

        public void SetUICmd(int index, int portID, int controlID, int controlValue)
        {
            new UICueCmd() { PortID = portID, ControlID = controlID, ControlValue = controlValue }
                .Write(Data, UICMD_OFFSET + index * UICueCmd.SIZE);
        }
    }

    /// <summary>
    /// A port's block in a status packet: module status, then joystick X, Y, Z (128 at rest).
    /// </summary>
    public class IPPortStatus
    {
        public const int SIZE = 8;

        public PortStatus Status;

        public int JoyX, JoyY, JoyZ;

        public IPPortStatus(byte[] data, int port)
        {
            int offset = IPStatusPacket.HEADER_SIZE + port * SIZE;
            Status = (PortStatus)data[offset];
            JoyX = data[offset + 1];
            JoyY = data[offset + 2];
            JoyZ = data[offset + 3];
        }
    }

    /// <summary>
    /// A button or rotary event: port, control, and a 16 bit little endian value (1 = down, 0 = up
    /// for buttons, a signed step for rotaries).
    /// </summary>
    public class UICueCmd
    {
        public const int SIZE = 4;

        public int PortID, ControlID, ControlValue;

        public UICueCmd()
        {
        }

        public UICueCmd(byte[] data, int offset)
        {
            PortID = data[offset];
            ControlID = data[offset + 1];
            ControlValue = data[offset + 2] | data[offset + 3] << 8;
        }

        public void Write(byte[] data, int offset)
        {
            data[offset] = (byte)PortID;
            data[offset + 1] = (byte)ControlID;
            data[offset + 2] = (byte)ControlValue;
            data[offset + 3] = (byte)(ControlValue >> 8);
        }
    }
}
