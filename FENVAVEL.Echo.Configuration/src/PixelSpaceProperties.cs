using FENVAVEL.Drawing;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// represents the buffered space of pixels in the __fpga_ device
    /// equivalent to __RenewalChannel__
    /// </summary>
    public class PixelSpaceProperties : MultiChannelProperties, IBandwidthChannelFrameBuffer
    {
        /// <summary>
        /// Grow block vertically for each block at same vertical range
        /// </summary>
        public int VGap { get; set; } = 0;
        /// <summary>
        /// Grow block horizontally for each block at same horizontal range
        /// </summary>
        public int HGap { get; set; } = 0;
        /// <summary>
        /// will add a preview stream to the pixel space
        /// </summary>
        public bool WithPreview { get; set; } = true;

        /// <summary>
        /// This overload leaves Id at 0 and Name unset, unlike the int overload.
        /// </summary>
        public PixelSpaceProperties() : base() { }

        public PixelSpaceProperties(int id) : base(id) {
            Name = this.GetLogicalLocation();
        }
        /// <summary>
        /// Copies the gaps and preview flag on top of what the base copy constructor carries over.
        /// </summary>
        public PixelSpaceProperties(PixelSpaceProperties pixelSpace) : base(pixelSpace)
        {
            HGap = pixelSpace.HGap;
            VGap = pixelSpace.VGap;
            WithPreview = pixelSpace.WithPreview;
        }

        /// <summary>
        /// Estimate the bandwidth required in Gbps, bandwidth is equivalent to pixel throughput
        /// </summary>
        /// <remarks>
        /// Estimate is only providing the total bandwidth. Any reduction due to vgaps or hgaps is not estimated.
        /// </remarks>
        /// <param name="sys">configuration with current resources</param>
        /// <returns>
        /// bandwidth in Gb's 
        /// </returns>
        public double GetBandwidth(Configurator sys)
        {
            // find frame rate
            double frameRate = 1.0 * 60.0;

            // Calculate the area (1920x1080 = 2,073,600 pixels)

            // pixels
            RectangleI rec = Position.Relative;
            // Uses only the relative position's size at a fixed 60 Hz; for example 1920x1080 gives
            // 2,073,600 pixels, times 60 is 124,416,000 pixels per second, or about 0.124 Gbps.
            double area = rec.Width * rec.Height;

            // pixels per second
            double pps = area * frameRate;

            // convert to bandwidth in Gbps
            double bw = pps / (double)1000_000_000.0;

            return bw;
        }

        /// <summary>
        /// One canvas output channel per tile of the HCount x VCount grid.
        /// </summary>
        public int GetChannelCount(Configurator sys) => HCount * VCount;

        /// <summary>
        /// The frame buffers are read out at the pixel rate of every tile.
        /// </summary>
        public double FrameBufferBandwidth(Configurator sys) => GetRequiredBandwidth(sys);

        public override string ToString() => this.GetLogicalName();

        /// <summary>
        /// Provides absolute positions not including preview streams.
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        public override System.Collections.Generic.List<RectangleI> GetCalculatedAbsPositions(Configurator sys)
        {
            // Rows fill top to bottom and each row left to right, so index row*HCount+col maps to
            // a grid cell; a zero HCount or VCount yields an empty list.
            System.Collections.Generic.List<RectangleI> positions = new System.Collections.Generic.List<RectangleI>();
            // Calculate positions for each module in the grid
            for ( int row = 0; row < VCount; row++)
            {
                for (int col = 0; col < HCount; col++)
                {
                    int absX = Position.Absolute.X;
                    int absY = Position.Absolute.Y;
                    // With X = 100, column 1, HActive 1920 and HGap 10 the left edge is 100+1920+10 = 2030.
                    RectangleI rect = new RectangleI(
                        absX + col * HActive + (col * HGap),
                        absY + row * VActive + (row * VGap),
                        HActive,
                        VActive
                    );
                    positions.Add(rect);
                }
            }
            return positions;
        }
    }
}
