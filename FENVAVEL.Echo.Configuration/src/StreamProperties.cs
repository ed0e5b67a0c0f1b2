using System.Linq;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// StreamProperties define a video stream with width, height, frame rate and
    /// synchronization divider and desired distribution over outputs.
    /// </summary>
    public class StreamProperties : PropertyBase, IBandwidthReader
    {
        /// <summary>
        /// Address of the hardware to configure this channel. During allocations
        /// this is NOT assigned. Use Allocator to determine ContentId
        /// </summary>
        public int ContentId
        {
            // Derived from Id: Id 0 maps to 0x400 and each later id adds 0x40, so Id 2 gives
            // 0x480. Assigning it has no effect.
            get { return ((Id * 0x40) + 0x400); }
            set { /* do nothing*/ }
        }

        /// <summary>
        /// Capabilities as input and/or output
        /// </summary>
        public ChannelCapFlags Capabilities
        {
            get { return _capabilities; }
            set { _capabilities = value; }
        }

        /// <summary>
        /// Width of video frame in pixels
        /// </summary>
        public int Width { get; set; } = 0;

        /// <summary>
        /// Height of video frame in pixels
        /// </summary>
        public int Height { get; set; } = 0;

        /// <summary>
        /// Frame rate of video frame in Hz
        /// </summary>
        public int FrameRate { get; set; } = 60;

        /// <summary>
        /// sync divider to cause video driver to resynchronize minimizing
        /// frame buffer use
        /// </summary>
        public int SyncDivider { get; set; } = 0;

        /// <summary>
        /// Pages in the frame buffer to pace against
        /// </summary>
        public int PacingInactive { get; set; } = 0;

        /// <summary>
        /// Enables scroll bar test pattern to move thru the video frame
        /// </summary>
        public int TpgScrollBarEna { get; set; } = 0;

        /// <summary>
        /// Choose between various test patterns
        /// </summary>
        public int TpgType { get; set; } = 0;

        /// <summary>
        /// Choose among various colors for the test pattern
        /// </summary>
        public int TpgColor { get; set; } = 0;

        /// <summary>
        /// Enable loop back from the upstream loop back input to this channel
        /// </summary>
        public bool UpstreamLoopbackEna { get; set; } = false;

        private ChannelCapFlags _capabilities = ChannelCapFlags.None;

        public StreamProperties() : base(-1) { }

        public StreamProperties(int id) : base(id) { }

        /// <summary>
        /// Copies only Id and Name from the base; dimensions, rate and test-pattern settings keep
        /// their defaults.
        /// </summary>
        public StreamProperties( StreamProperties copyFrom ) : base(copyFrom)
        {
        }
        public double GetBandwidth(Configurator sys)
        {
            // simple multiple of width and height, might need to consider the bandwidth on the selected
            // output type (e.g. directly on 12g-sdi, or as part of QuadLink output)
            return (double)Width * Height * FrameRate / 1_000_000_000.0;
        }

        public override string ToString() => this.GetLogicalName();
    }
}
