/*
 * Holds one drawing frame's description: its ID, area rectangle, renew master frame ID, hardware
 * model and capability flags. Instances are filled either field by field from another frame or
 * from a FrameConfig. In the FrameConfig case, capabilities are looked up from the model. Equals
 * compares all five fields.
 */
using System;
using System.Collections.Immutable;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Drawing;
using FENVAVEL.Reflection;
using FENVAVEL.Tracy;
using FENVAVEL.Sys;
using FENVAVEL.Serialization;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Net
{
    [Serializable]
    public class DrawingFrame
    {
        public int FrameID;

        public RectangleI FrameAOR;
        public int RenewMasterFrameID;
        public HardwareModel Model;
        public ModelCapability Capabilities;

        public DrawingFrame()
        {
        }

        public DrawingFrame(DrawingFrame other)
        {
            CopyFrom(other);
        }

        public DrawingFrame(FrameConfig config)
        {
            CopyFrom(config);
        }

        /// <summary>
        /// Enum.HasFlag is true only when every bit of capability is set, so a zero-valued
        /// capability always returns true.
        /// </summary>
        public bool HasCapability(ModelCapability capability) => Capabilities.HasFlag(capability);

        public void CopyFrom(DrawingFrame other)
        {
            // A null source leaves every field unchanged, so the copy constructor given null
            // yields a default frame.
            if (other == null) return;

            FrameID = other.FrameID;
            FrameAOR = other.FrameAOR;
            RenewMasterFrameID = other.RenewMasterFrameID;
            Model = other.Model;
            Capabilities = other.Capabilities;
        }

        public void CopyFrom(FrameConfig config)
        {
            if (config == null) return;

            FrameID = config.Id;
            FrameAOR = config.FrameAOR;
            RenewMasterFrameID = config.RenewMasterFrameID;
            Model = config.Model;
            // Capabilities are derived from the config's model rather than copied, so they follow
            // the model's lookup at copy time.
            Capabilities = ModelInfoFactory.GetCapabilities(config.Model);
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for null or non-DrawingFrame arguments, making Equals return
            // false.
            var that = obj as DrawingFrame;
            return that != null &&
                FrameID == that.FrameID &&
                FrameAOR == that.FrameAOR &&
                RenewMasterFrameID == that.RenewMasterFrameID &&
                Model == that.Model &&
                Capabilities == that.Capabilities;
        }

        public override int GetHashCode() => this.GenerateHashCode();
    }
}
