/*
 * Models a multi-channel background input tied to a pixel space. Assigning PixelSpace, or
 * constructing from one, copies its active size, counts and id onto this source. Every constructor
 * adds In_Background to UsedAs without clearing other bits. The pixel-space constructor also
 * places this source's position under the pixel space's position and sizes it to cover the whole
 * pixel space.
 */
using FENVAVEL.Drawing;
using System;

namespace FENVAVEL.Echo.Configuration
{
    public class BackgroundSourceProperties : MultiChannelProperties
    {
        private bool _isUsingLayers = false;
        /// <summary>
        /// -1 means no pixel space has been assigned; the PixelSpace setter and the pixel-space and
        /// copy constructors overwrite it.
        /// </summary>
        public int PixelSpaceId { get; set; } = -1;
        public bool IsUsingLayers
        {
            get { return _isUsingLayers; }
            set { _isUsingLayers = value; }
        }

        public override void AllocateChannels(Configurator sys)
        {
            base.AllocateChannels(sys);
        }

        /// <summary>
        /// Reads and writes the crop held in Position, so it changes together with the position
        /// data.
        /// </summary>
        [Obsolete] public ThicknessI Crop { get => Position.Crop; set=> Position.Crop = value; }

        private PixelSpaceProperties _pixelSpace;
        public PixelSpaceProperties PixelSpace
        {
            get { return _pixelSpace; }
            // A null value only clears the reference; the size fields and PixelSpaceId keep their
            // last values.
            set
            {
                if (value != null)
                {
                    this.HActive = value.HActive;
                    this.VActive = value.VActive;
                    this.HCount = value.HCount;
                    this.VCount = value.VCount;
                    this.PixelSpaceId = value.Id;
                }
                _pixelSpace = value;
            }
        }

        public BackgroundSourceProperties() : base()
        {
            this.UsedAs |= ChannelCapFlags.In_Background;
        }

        public BackgroundSourceProperties(PixelSpaceProperties parent) : base()
        {
            this.UsedAs |= ChannelCapFlags.In_Background;
            PixelSpace = parent;

            // Position becomes relative to the pixel space, starting at its origin with the same
            // width and height, so the source spans it fully.
            this.Position.Parent = parent.Position;
            this.Position.Relative = new RectangleI(new PointI(0, 0),new SizeI(parent.Position.Relative.Width, parent.Position.Relative.Height));

            this.HActive = parent.HActive;
            this.VActive = parent.VActive;
            this.HCount = parent.HCount;
            this.VCount = parent.VCount;
            this.PixelSpaceId = parent.Id;

            // Channels is emptied before the parent's channels are walked.
            Channels.Clear();
            for (var i = 0; i < parent.Channels.Count; i++)
            {
                ChannelProperties c = parent.Channels[i];
                // Each parent channel yields a background input cut by this source's crop, placed
                // and sized by that channel's relative rectangle, with the pixel space's active
                // size as its original resolution and no input crop.
                Calrevel.Common.BackgroundSourceInput bgCh = new Calrevel.Common.BackgroundSourceInput(this.Position.Crop, c.Position.Relative,new SizeI(c.Position.Relative.Width, c.Position.Relative.Height));
                bgCh.DisplayRect = parent.Channels[i].Position.Relative;
                bgCh.OriginalInputResolution = new SizeI(parent.HActive, parent.VActive);
                bgCh.InputCrop = default(ThicknessI);
            }
        }

        public BackgroundSourceProperties(int id) : base(id)
        {
            this.UsedAs |= ChannelCapFlags.In_Background;
        }

        public BackgroundSourceProperties(BackgroundSourceProperties source) : base(source)
        {
            // Only the id and the layer flag are copied; the PixelSpace reference stays unset on
            // the new object.
            this.PixelSpaceId = source.PixelSpaceId;
            this.IsUsingLayers = source.IsUsingLayers;
            this.UsedAs |= ChannelCapFlags.In_Background;

            this.Position.Relative = source.Position.Relative;
            source.Position.Parent = this.PixelSpace?.Position;
            source.Position.Relative = new RectangleI(new SizeI(HActive, VActive));
        }

        public override string ToString()
        {
            return this.GetLogicalName();
        }
    }
}
