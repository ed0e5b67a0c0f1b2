/*
 * Stores serializable theme settings for OSD text and converts them into the hardware OsdTheme
 * model. Clone goes through the protected copy constructor, which runs CopyFrom for the appearance
 * fields and then copies Id separately, because CopyFrom leaves Id alone. CopyTo writes every
 * field, Id included, into an OsdTheme.
 */
using System;
using FENVAVEL;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.DataModels;

namespace Calrevel.Common
{
    /// <summary>
    /// Theme parameters that control the display of OSD text
    /// </summary>
    [Serializable]
    public class OsdThemeConfig : IIdentifiable<int>, ICloneable<OsdThemeConfig>
    {
        public OsdThemeConfig() { }

        protected OsdThemeConfig(OsdThemeConfig other)
        {
            CopyFrom(other);
            Id = other.Id;
        }

        public int Id { get; set; }
        public Color BorderColor { get; set; }
        public UInt16 BorderThickness { get; set; }
        public byte FontSize { get; set; }
        public byte FontIndex { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public VerticalAlignment LabelVerticalAlignment { get; set; }
        public HorizontalAlignment LabelHorizontalAlignment { get; set; }
        public UInt16 LabelMargin { get; set; }
        public UInt16 LabelWidth { get; set; }
        public UInt16 LabelHeight { get; set; }

        public void CopyTo(OsdTheme theme)
        {
            // Id is narrowed to UInt16 and the colors are turned into their ARGB ints
            // reinterpreted as UInt32. For example, opaque black becomes 0xFF000000.
            theme.Id = (UInt16)Id;
            theme.BorderColor = (UInt32)BorderColor.ToArgb();
            theme.BorderThickness = BorderThickness;
            theme.FontSize = FontSize;
            theme.FontIndex = FontIndex;
            theme.ForeColor = (UInt32)ForeColor.ToArgb();
            theme.BackColor = (UInt32)BackColor.ToArgb();
            theme.LabelVerticalAlignment = LabelVerticalAlignment;
            theme.LabelHorizontalAlignment = LabelHorizontalAlignment;
            theme.LabelMargin = LabelMargin;
            theme.LabelWidth = LabelWidth;
            theme.LabelHeight = LabelHeight;
        }

        #region ICloneable<OsdThemeConfig> Members

        public OsdThemeConfig Clone() => new OsdThemeConfig(this);

        /// <summary>
        /// Every field except Id is copied, so one theme can take another's look without changing
        /// its identity; other must not be null.
        /// </summary>
        public void CopyFrom(OsdThemeConfig other)
        {
            BorderColor = other.BorderColor;
            BorderThickness = other.BorderThickness;
            FontSize = other.FontSize;
            FontIndex = other.FontIndex;
            ForeColor = other.ForeColor;
            BackColor = other.BackColor;
            LabelVerticalAlignment = other.LabelVerticalAlignment;
            LabelHorizontalAlignment = other.LabelHorizontalAlignment;
            LabelMargin = other.LabelMargin;
            LabelWidth = other.LabelWidth;
            LabelHeight = other.LabelHeight;
        }

        #endregion
    }
}
