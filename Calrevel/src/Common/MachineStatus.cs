using System;

namespace Calrevel.Common
{
    /// <summary>
    /// Transport state of a playback machine, as the flags of the Sony 9-pin (BVW-75) status
    /// block: byte 0 local/tape out, byte 1 the transport mode, byte 2 cue/still/servo, byte 3
    /// auto mode.
    /// </summary>
    [Serializable]
    public class MachineStatus
    {
        public bool Local;
        public bool TapeOut;
        public bool ServoRefMissing;
        public bool Playing;
        public bool Recording;
        public bool FastForwarding;
        public bool Rewinding;
        public bool Ejecting;
        public bool Stopped;
        public bool Standby;
        public bool Cued;
        public bool Still;
        public bool TapeDir;
        public bool Var;
        public bool Jog;
        public bool Shuttle;
        public bool TsoMode;
        public bool ServoLock;
        public bool AutoMode;

        /// <summary>
        /// Number of status bytes this class knows (status bytes 0 to 3).
        /// </summary>
        public const int Bvw75ByteCount = 4;

        /// <summary>
        /// Reads count status bytes from buffer at offset; the first of them is status byte
        /// startByte. Bytes outside status bytes 0 to 3 are ignored.
        /// </summary>
        public static MachineStatus Parse(byte[] buffer, int offset, int startByte, int count)
        {
            MachineStatus status = new MachineStatus();
            for (int i = 0; i < count && offset + i < buffer.Length; i++)
                status.setBvw75Byte(startByte + i, buffer[offset + i]);
            return status;
        }

        /// <summary>
        /// The status bytes 0 to 3 as a deck reports them in its status sense reply.
        /// </summary>
        public byte[] ToBvw75Bytes()
        {
            byte[] bytes = new byte[Bvw75ByteCount];
            bytes[0] = toByte(Local, false, false, false, false, TapeOut, false, ServoRefMissing);
            bytes[1] = toByte(Playing, Recording, FastForwarding, Rewinding, Ejecting, Stopped, false, Standby);
            bytes[2] = toByte(Cued, Still, TapeDir, Var, Jog, Shuttle, TsoMode, ServoLock);
            bytes[3] = toByte(false, false, false, false, false, false, false, AutoMode);
            return bytes;
        }

        private void setBvw75Byte(int index, byte value)
        {
            Func<int, bool> bit = b => (value & (1 << b)) != 0;
            switch (index)
            {
                case 0:
                    Local = bit(0); TapeOut = bit(5); ServoRefMissing = bit(7);
                    break;
                case 1:
                    Playing = bit(0); Recording = bit(1); FastForwarding = bit(2); Rewinding = bit(3);
                    Ejecting = bit(4); Stopped = bit(5); Standby = bit(7);
                    break;
                case 2:
                    Cued = bit(0); Still = bit(1); TapeDir = bit(2); Var = bit(3);
                    Jog = bit(4); Shuttle = bit(5); TsoMode = bit(6); ServoLock = bit(7);
                    break;
                case 3:
                    AutoMode = bit(7);
                    break;
            }
        }

        private static byte toByte(params bool[] bits)
        {
            int value = 0;
            for (int i = 0; i < bits.Length; i++)
                if (bits[i])
                    value |= 1 << i;
            return (byte)value;
        }

        /// <summary>
        /// A null source leaves this status as it was.
        /// </summary>
        public void CopyFrom(MachineStatus status)
        {
            if (status == null)
                return;

            Local = status.Local;
            TapeOut = status.TapeOut;
            ServoRefMissing = status.ServoRefMissing;
            Playing = status.Playing;
            Recording = status.Recording;
            FastForwarding = status.FastForwarding;
            Rewinding = status.Rewinding;
            Ejecting = status.Ejecting;
            Stopped = status.Stopped;
            Standby = status.Standby;
            Cued = status.Cued;
            Still = status.Still;
            TapeDir = status.TapeDir;
            Var = status.Var;
            Jog = status.Jog;
            Shuttle = status.Shuttle;
            TsoMode = status.TsoMode;
            ServoLock = status.ServoLock;
            AutoMode = status.AutoMode;
        }

        public override bool Equals(object obj)
        {
            MachineStatus other = obj as MachineStatus;
            if (other == null)
                return false;

            byte[] mine = ToBvw75Bytes(), theirs = other.ToBvw75Bytes();
            for (int i = 0; i < mine.Length; i++)
                if (mine[i] != theirs[i])
                    return false;
            return true;
        }

        public override int GetHashCode()
        {
            return BitConverter.ToInt32(ToBvw75Bytes(), 0);
        }
    }
}
