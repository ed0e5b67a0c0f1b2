using System.Collections.Generic;
using System.Linq;
using Calrevel.Drawing;
using FENVAVEL.Drawing;
using System;


namespace FENVAVEL.Echo.Configuration
{
    [Serializable]
    public class MultiChannelProperties : PropertyBase , IArrangeChannels
    {
        /// <summary>
        /// Hides the base UsedAs, so code holding a PropertyBase reference reads the base value,
        /// not this one.
        /// </summary>
        public new ChannelCapFlags UsedAs { get; set; } = ChannelCapFlags.None;

        public IoConnector Connector { get; set; } = IoConnector.UNK;

        /// <summary>
        /// Setting the horizontal count also resets the calculated count to match.
        /// </summary>
        public int HCount { get => _hCount; set { _hCount = value; _calculatedHCount = value; } }
        
        public int VCount { get => _vCount; set => _vCount = value; }
        
        public int FrameRate { get; set; } = 60;
        
        public bool IsFractional { get; set; } = true;

        public int HActive { get; set; } = 3840;
        
        public int VActive { get; set; } = 2160;

        public AbsolutePositionSize Position { get; } = new AbsolutePositionSize();

        /// <summary>
        /// Indicates that the Layer Properties is an Pixel Space vs BackgroundSource
        /// </summary>
        public bool IsPixelSpace { get => this is PixelSpaceProperties; }

        /// <summary>
        /// Indicates that the Layer Properties is a BackgroundSource vs Pixel Space
        /// </summary>
        public bool IsBackgroundSource { get => this is BackgroundSourceProperties; }

        private int _hCount = 1;
        private int _vCount = 1;

        public List<ChannelProperties> Channels = new List<ChannelProperties>();

        public MultiChannelProperties() { }

        public MultiChannelProperties(int id) : base(id)
        {
        }

        /// <summary>
        /// The copy sets UsedAs from the exact runtime type; subclasses of the two known types keep
        /// None.
        /// </summary>
        public MultiChannelProperties(MultiChannelProperties channel) : base(channel)
        {
            this.HCount = channel.HCount;
            this.VCount = channel.VCount;

            if (this.GetType() == typeof(PixelSpaceProperties))
            {
                this.UsedAs = ChannelCapFlags.Out_Canvas;
            }

            if (this.GetType() == typeof(BackgroundSourceProperties))
            {
                this.UsedAs = ChannelCapFlags.In_Background;
            }
        }

        public virtual double GetRequiredBandwidth(Configurator sys)
        {
            var bandwidth = 0.0;
            // The product is widened to long because 3840×2160×4×4×60 exceeds int range.
            var rate = (long)this.HActive * this.VActive * this.HCount * this.VCount * this.FrameRate;
            bandwidth = rate;
            // Result is in billions of pixels per second; the defaults with a 1×1 grid give
            // 497664000 or 0.498.
            return Math.Round(bandwidth / 1e9, 3);
        }

        public RectangleI BoundingRectangleAbsolute
        {
  
            get
            {
                // An empty layout returns an empty rectangle; the channels' bounds are read
                // without moving this layout's position.
                if (Channels.Count == 0) return RectangleI.Empty;
                return RectangleI.Union(Channels.Select(c => c.Position.Absolute));
            }
            set
            {
                Position.Absolute = value;
            }

        }

        protected bool isAllocated = false;
        protected int _calculatedHCount = 0;

        /// <summary>
        /// finds a Pixel Space by name
        /// </summary>
        public virtual PixelSpaceProperties GetPixelSpace(Configurator sys,  string name)
        {
            // Matches by exact name and returns the first match, or null if none.
            return sys.PixelSpaces.FirstOrDefault(ps=>ps.Name == name);
        }

        /// <summary>
        /// The logical utility will mark out a match the channels and assign the channels that can be applied to this layer
        /// </summary>
        /// <param name="sys"></param>
        public virtual void AllocateChannels(Configurator sys)
        {
            var flags =
                   this.GetType() == typeof(PixelSpaceProperties) ? ChannelCapFlags.Out_Canvas :
                   this.GetType() == typeof(BackgroundSourceProperties) ? ChannelCapFlags.In_Background :
                   ChannelCapFlags.None;

        }

        /// <summary>
        /// Tiles are HActive by VActive with the pixel space gaps between them; for example h index
        /// 2 with width 1920 and gap 10 starts at x 3860. Other types use no gap.
        /// </summary>
        public RectangleI GetRelativeRectangle(int vIdx, int hIdx) => new RectangleI(hIdx * this.HActive + (((this as PixelSpaceProperties)?.HGap ?? 0) * hIdx), vIdx * this.VActive + (((this as PixelSpaceProperties)?.VGap ?? 0) * vIdx), this.HActive, this.VActive);

        /// <summary>
        /// The logical utility will mark out a match the channels and assign the channels that can be applied to the arranged layer -- note this is seperated cause data and gui is not complete
        /// </summary>
        /// <param name="sys"></param>
        public virtual void ArrangeChannels(Configurator sys)
        {

            var pixSRect = new RectangleI(0, 0, this.HActive, this.VActive );

            for (int v = 0; v < this.VCount; v++)
            {
                for (int h = 0; h < this.HCount; h++)
                {
                    // Channels fill the grid row by row; extra grid cells with no channel stay
                    // empty, and channels beyond the grid are not positioned.
                    int index = v * this.HCount + h;

                    if (index < Channels.Count)
                    {
                        var channel = Channels[index];
                        channel.Position.Relative = GetRelativeRectangle(v, h);
                        // The parent link is what lets the channel's relative position resolve to
                        // an absolute one.
                        channel.Parent = this;
                    }
                }
            }

            // Recomputes this layout's bounds from its now positioned children.
            Position.WrapChildren();
        }

        /// <summary>
        /// Clears allocated channels - so the user can try re-allocating
        /// </summary>
        public virtual void ClearChannelAllocations(Configurator sys)
        {
            foreach (var channel in this.Channels)
            {
                // Channels are released before the list is cleared so they can be allocated again
                // elsewhere.
                channel.UsedAs = ChannelCapFlags.None;
            }

            Channels.Clear();
            isAllocated = false;
        }


        public override string ToString() => this.GetLogicalName();
        
        /// <summary>
        /// The purpose of this is to get the AORs on the connectors so the user can assign their monitors accordingly - calls this.ArrangeChannels
        /// </summary>
        public virtual List<RectangleI> GetCalculatedAbsPositions(Configurator sys)
        {
            // Rearranges first so the absolute positions reflect the current counts and sizes.
            this.ArrangeChannels(sys);
            return this.Channels.Select(c => c.Position.Absolute).ToList();
        }
    }
}
