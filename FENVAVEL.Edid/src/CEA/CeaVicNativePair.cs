using System;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// Identify the underlying selected video format that requires an ambiguous VIC mapping value as well as clear whether the VIC is native or not
    /// </summary>
    [Serializable()]
    public class CeaVicNativePair : IEquatable<CeaVicNativePair>
    {
        public CeaVic Vic;
        public bool IsNative;

        public CeaVicNativePair(CeaVic vic, bool native)
        {
            Vic = vic;
            IsNative = native;
        }

        public bool IsPairValidate
        {
            get
            {
                if (IsNative)
                {
                    // Only VICs 1..64 can carry the native flag in a one-byte descriptor.
                    if ((byte)Vic >= 1 && (byte)Vic <= 64)
                    { return true; }
                    else { return false; }
                }
                else
                {
                    return true;
                }
            }
        }

        public bool Equals(CeaVicNativePair other)
        {
            // Throws if other is null.
            if ((this.Vic == other.Vic) && (this.IsNative == other.IsNative))
            {
                return true;
            }
            else { return false; }
        }
        public override int GetHashCode()
        {
            // Bit 8 holds the native flag so native and non-native pairs for the same VIC hash
            // apart.
            return ((byte)Vic) + (IsNative ? 0x100 : 0);
        }
    }
}
