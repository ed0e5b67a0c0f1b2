using System;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;

namespace Calrevel.Common
{
    /// <summary>
    /// Persistable frame configuration.
    /// </summary>
    [Serializable]
    public class FrameConfig : IIdentifiable<int> , ICloneable<FrameConfig>
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="FrameConfig"/> class.
        /// </summary>
        public FrameConfig()
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="FrameConfig"/> class.
        /// </summary>
        public FrameConfig(FrameConfig other)
        {
            // CopyFrom copies only the mutable fields, so the identity fields are assigned
            // separately afterwards; a null other throws on other.Id.
            CopyFrom(other);
            Id = other.Id;
            Model = other.Model;
            ModelRevision = other.ModelRevision;
        }

        /// <inheritdoc/>
        public FrameConfig Clone() => new FrameConfig(this);
        
        /// <summary>
        /// Copy properties from another instance.
        /// </summary>
        /// <param name="other">
        /// The <see cref="FrameConfig"/> reference.
        /// </param>
        public void CopyFrom(FrameConfig other)
        {
            // Null is ignored, so FrameBase.FrameConfig can pass its value through without a
            // check.
            if(other == null) return;
            RenewMasterFrameID = other.RenewMasterFrameID;
            FrameAOR = other.FrameAOR;
            IPAddress = other.IPAddress;
        }

        /// <summary>
        /// The 0-based frame ID.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The 0-based frame ID for the master renew frame.
        /// </summary>
         public int RenewMasterFrameID { get; set; }

        /// <summary>
        /// The model of hardware frame.
        /// </summary>
        public HardwareModel Model { get; set; }

        /// <summary>
        /// The model revision of the hardware frame.
        /// </summary>
        public int ModelRevision { get; set; }

        /// <summary>
        /// The frame AOR assigned to the frame.
        /// </summary>
        public RectangleI FrameAOR { get; set; } = RectangleI.Empty;

        /// <summary>
        /// Frame IP address assicated with the frame.
        /// </summary>
        public string IPAddress { get; set; } = string.Empty;

        /// <summary>
        /// True when this frame is its own renew master, which is also the case for new
        /// configurations where both values are 0.
        /// </summary>
        public bool IsRenewMaster => Id == RenewMasterFrameID;

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Equality ignores ModelRevision, so two configurations that differ only in revision
            // compare as equal.
            return obj is FrameConfig other 
                && (Id == other.Id)
                && (RenewMasterFrameID == other.RenewMasterFrameID)
                && (Model == other.Model)
                && (FrameAOR == other.FrameAOR)
                && (IPAddress == other.IPAddress);
        }

        /// <inheritdoc/>
        public override int GetHashCode() => this.GenerateHashCode();

        /// <inheritdoc/>
        public override string ToString() => $@"{nameof(FrameConfig)} ID {Id}";
    }
}
