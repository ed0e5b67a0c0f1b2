/*
 * Holds the settings of one video output: raster timing, refresh rate, color format, genlock
 * offsets, mode, placement, a capability flag set, an Id and a Name. A config can be seeded from
 * an OutputFormat, which supplies only timing, refresh rate, color space, gamma and interlace. It
 * can also be copied from another config, where CopyFrom(OutputConfig) takes every setting except
 * Id and PermittedCapabilities and the copy constructor adds those two, which Clone relies on.
 * Equals compares all of these settings, and GetOutputRect turns start position and active size
 * into a rectangle.
 */
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Calrevel.Common
{
    [Serializable]
    public class OutputConfig
        : IIdentifiable<int>
        , ICloneable<OutputConfig>
    {
        public ConnectorType Connector;

        public string Name = string.Empty;

        /// <summary>
        /// Starts at -1 until assigned. Equals compares it and the copy constructor carries it
        /// over, but CopyFrom(OutputConfig) does not, so CopyFrom alone leaves the target's own Id
        /// in place.
        /// </summary>
        public virtual int Id { get; set; } = -1;
        public UnscaledAuxSourceType UnscaledAuxSourceType { get;set;}
        public int UnscaledAuxSourceId { get; set; } = 0;
        public int HActive;
        public int VActive;

        public int HTotal;
        public int VTotal;

        public int HFrontPorch;
        public float VFrontPorch;

        public int HSyncWidth;
        public float VSyncWidth;

        public int HStart { get; set; }
        public int VStart { get; set; }

        /// <summary>
        /// These defaults apply to the parameterless and OutputFormat constructors;
        /// CopyFrom(OutputFormat) replaces refresh rate, color space and gamma but leaves chroma,
        /// range, HDR, bit depth, FrameLock, the sync flag and Mode at their current values.
        /// </summary>
        public FrameRate RefreshRate = FrameRate.FR_59_94;

        public ColorSpace ColorSpace = ColorSpace.BT709;
        public ChromaSampling Chroma = ChromaSampling.YCbCr422;
       
        public ColorRange ColorRange = ColorRange.Full;

        public HDR HDR = HDR.SDR;
        public BitDepth BitDepth = BitDepth.Bits10;

        public float Gamma = 1f;

        public bool Interlaced;
        public bool FrameLock = true;
        public bool UseAlternateOutputSync = true;

        public int GenlockHOffset;
        public int GenlockVOffset;

        public OutputMode Mode = OutputMode.Normal;

        /// <summary>
        /// XmlSerializer writes the capability flags as a plain long under the element
        /// "PermittedCapabilities". The enum-typed property itself is ignored, so renaming this
        /// element breaks reading previously saved data.
        /// </summary>
        [XmlElement("PermittedCapabilities")]
        [Browsable(false)]
        public long RawPermittedCapabilities
        {
            get => (long)PermittedCapabilities;
            // Any long is accepted and cast unchecked, so combined flag bits round-trip unchanged.
            set => PermittedCapabilities = (OutputCapability)value;
        }

        [XmlIgnore]
        public OutputCapability PermittedCapabilities { get; set; } = OutputCapability.None;

        public OutputConfig()
        {
        }

        /// <summary>
        /// Requires a non-null other: CopyFrom tolerates null, but the two assignments below read
        /// other directly. Because CopyFrom is virtual, a subclass override runs here before that
        /// subclass's own constructor body.
        /// </summary>
        public OutputConfig(OutputConfig other)
        {
            CopyFrom(other);

            // Id and the capability flags are set here because CopyFrom(OutputConfig) skips them;
            // without these lines a clone would compare unequal to its source.
            Id = other.Id;
            PermittedCapabilities = other.PermittedCapabilities;
        }

        public OutputConfig(OutputFormat outputFormat)
        {
            CopyFrom(outputFormat);      
        }

        /// <summary>
        /// Needs a non-null format. Name, Connector, HStart, VStart and the remaining color and
        /// sync settings keep whatever the target already holds.
        /// </summary>
        public void CopyFrom(OutputFormat outputFormat)
        {
            HActive = outputFormat.HActive;
            VActive = outputFormat.VActive;

            HTotal = outputFormat.HTotal;
            VTotal = outputFormat.VTotal;

            HFrontPorch = outputFormat.HFrontPorch;
            VFrontPorch = outputFormat.VFrontPorch;

            HSyncWidth = outputFormat.HSyncWidth;
            VSyncWidth = outputFormat.VSyncWidth;

            RefreshRate = outputFormat.RefreshRate;

            ColorSpace = outputFormat.ColorSpace;
            Gamma = outputFormat.Gamma;

            Interlaced = outputFormat.Interlaced;
        }

        public virtual void CopyFrom(OutputConfig other)
        {
            // A null source is ignored and leaves every field unchanged.
            if (other == null)
                return;

            Name = other.Name;

            Connector = other.Connector;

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

            Chroma = other.Chroma;
            ColorRange = other.ColorRange;
            HDR = other.HDR;
            BitDepth = other.BitDepth;

            Gamma = other.Gamma;

            Interlaced = other.Interlaced;

            FrameLock = other.FrameLock;
            UseAlternateOutputSync = other.UseAlternateOutputSync;

            GenlockHOffset = other.GenlockHOffset;
            GenlockVOffset = other.GenlockVOffset;

            Mode = other.Mode;

            UnscaledAuxSourceType = other.UnscaledAuxSourceType;
            UnscaledAuxSourceId = other.UnscaledAuxSourceId;
            HStart = other.HStart;
            VStart = other.VStart;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            var config = obj as OutputConfig;
            if (null == config) return false;

            // Id and Name take part, so two configs with identical timing and format but different
            // identities are not equal.
            if (Id != config.Id) return false;   
            if (Name != config.Name) return false;
            if (Connector != config.Connector) return false;

            if (Mode != config.Mode) return false;

            if (UnscaledAuxSourceType != config.UnscaledAuxSourceType) return false;
            if (UnscaledAuxSourceId != config.UnscaledAuxSourceId) return false;
            if (VStart != config.VStart) return false;
            if (HStart != config.HStart) return false;

            if (HActive != config.HActive) return false;
            if (VActive != config.VActive) return false;

            if (HTotal != config.HTotal) return false;
            if (VTotal != config.VTotal) return false;

            if (HFrontPorch != config.HFrontPorch) return false;
            if (VFrontPorch != config.VFrontPorch) return false;

            if (HSyncWidth != config.HSyncWidth) return false;
            if (VSyncWidth != config.VSyncWidth) return false;

            if (RefreshRate != config.RefreshRate) return false;

            if (ColorSpace != config.ColorSpace) return false;
            if (config.Chroma != Chroma) return false;
            if (config.ColorRange != ColorRange) return false;
            if (config.HDR != HDR) return false;
            if (config.BitDepth != BitDepth) return false;

            if (Gamma != config.Gamma) return false;

            if (Interlaced != config.Interlaced) return false;
            if (FrameLock != config.FrameLock) return false;
            if (UseAlternateOutputSync != config.UseAlternateOutputSync) return false;
            if (GenlockHOffset != config.GenlockHOffset) return false;
            if (GenlockVOffset != config.GenlockVOffset) return false;
            if (PermittedCapabilities != config.PermittedCapabilities) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Falls back to a generated label only when Name is null, e.g. Id 5 gives
            // "OutputConfig ID 5".
            return Name ?? $"{nameof(OutputConfig)} ID {Id}";
        }

        public RectangleI GetOutputRect()
        {
            // Rotation is only seen when the runtime type also implements IOutputConfigRotation.
            // With Rotate90 or Rotate270 and HActive 1920, VActive 1080, the rectangle at (HStart,
            // VStart) is 1080 wide and 1920 tall; any other rotation, or none, keeps 1920 by 1080.
            var hasRotation = this as IOutputConfigRotation;
            if (hasRotation != null &&
                (hasRotation.Rotation == RotationMode.Rotate90 || hasRotation.Rotation == RotationMode.Rotate270))
            {
                //we are swapping height and width for outputs that are rotated
                return new RectangleI(HStart, VStart, VActive, HActive);
            }
            return new RectangleI(HStart, VStart, HActive, VActive);
        }

        public virtual OutputConfig Clone()
        {
            // Builds a plain OutputConfig through the copy constructor, so a subclass must
            // override this to keep its own type and extra state.
            return new OutputConfig(this);
        }
    }
}
