/*
 * A video output timing description: active and total size, porches, sync widths, refresh rate,
 * color space, gamma, scan mode, sync type and the connector standards that can carry it. CopyFrom
 * is the one place that moves every field, and the copy constructor and Clone both go through it.
 * Equals compares every field, while GetHashCode uses a subset of them, so equal formats still
 * hash alike. CompareTo orders formats from smaller to larger pixel area, as used when sorting
 * lists of formats.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class OutputFormat : ICloneable<OutputFormat>, IComparable<OutputFormat>, IIdentifiable<int>
    {
        public bool IsPreferred;
        /// <summary>
        /// -1 is the starting value until an id is assigned.
        /// </summary>
        public int Id { get; set; } = -1;
        public string Name = string.Empty;
        public int HActive;
        public int VActive;
        public int HTotal;
        public int VTotal;
        public int HFrontPorch;
        public float VFrontPorch;
        public int HSyncWidth;
        public float VSyncWidth;
        public FrameRate RefreshRate;
        public ColorSpace ColorSpace;
        public float Gamma = 1.0f;
        public bool Interlaced;
        public OutputSyncType SyncType;
        public ConnectorType SupportedOutputStandards;

        public OutputFormat() { }

        /// <summary>
        /// A null source leaves the defaults in place: Id -1, an empty Name and a Gamma of 1.
        /// </summary>
        public OutputFormat(OutputFormat other) => CopyFrom(other);

        /// <summary>
        /// True only when every bit set in type is also set in SupportedOutputStandards.
        /// </summary>
        public bool Supports(ConnectorType type) => SupportedOutputStandards.HasFlag(type);

        public virtual void CopyFrom(OutputFormat other)
        {
            // A null source leaves this instance unchanged instead of throwing.
            if (other is null)
            {
                return;
            }

            Id = other.Id;
            Name = other.Name;
            IsPreferred = other.IsPreferred;
            HActive = other.HActive;
            VActive = other.VActive;
            HTotal = other.HTotal;
            VTotal = other.VTotal;
            HFrontPorch = other.HFrontPorch;
            VFrontPorch = other.VFrontPorch;
            HSyncWidth = other.HSyncWidth;
            VSyncWidth = other.VSyncWidth;
            RefreshRate = other.RefreshRate;
            ColorSpace = other.ColorSpace;
            Gamma = other.Gamma;
            Interlaced = other.Interlaced;
            SyncType = other.SyncType;
            SupportedOutputStandards = other.SupportedOutputStandards;
        }

        /// <summary>
        /// The float fields VFrontPorch, VSyncWidth and Gamma are compared exactly, so any tiny
        /// difference makes two formats unequal.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is OutputFormat ot
            && Id == ot.Id
            && Name == ot.Name
            && IsPreferred == ot.IsPreferred
            && HActive == ot.HActive
            && VActive == ot.VActive
            && HTotal == ot.HTotal
            && VTotal == ot.VTotal
            && HFrontPorch == ot.HFrontPorch
            && VFrontPorch == ot.VFrontPorch
            && HSyncWidth == ot.HSyncWidth
            && VSyncWidth == ot.VSyncWidth
            && RefreshRate == ot.RefreshRate
            && ColorSpace == ot.ColorSpace
            && Gamma == ot.Gamma
            && Interlaced == ot.Interlaced
            && SyncType == ot.SyncType
            && SupportedOutputStandards == ot.SupportedOutputStandards;

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds Id, Name, HActive, VActive, HTotal and VTotal with a multiplier of 31.
                // Overflow wraps inside unchecked, and a null Name adds 0.
                int hash = Id;
                hash = hash * 31 + (Name?.GetHashCode() ?? 0);
                hash = hash * 31 + HActive;
                hash = hash * 31 + VActive;
                hash = hash * 31 + HTotal;
                hash = hash * 31 + VTotal;
                return hash;
            }
        }

        public override string ToString() => Name;

        public OutputFormat Clone() => new OutputFormat(this);

        /// <summary>
        /// A null argument returns -1, so this instance sorts before the null.
        /// </summary>
        public int CompareTo(OutputFormat other)
        {
            if (other is null)
            {
                return -1;
            }

            // Larger area sorts later. For example, 1280x720 (921600) compared with 1920x1080
            // (2073600) gives a negative result. Equal areas fall through to width, then refresh
            // rate.
            int result = (HActive * VActive).CompareTo(other.HActive * other.VActive);
            if (result == 0)
            {
                result = HActive.CompareTo(other.HActive);
            }

            if (result == 0)
            {
                result = RefreshRate.CompareTo(other.RefreshRate);
            }

            if (result == 0)
            {
                // The operands are swapped, so when everything else ties, an interlaced format
                // sorts before a progressive one: false.CompareTo(true) is -1.
                result = other.Interlaced.CompareTo(Interlaced);
            }

            return result;
        }
    }
}
