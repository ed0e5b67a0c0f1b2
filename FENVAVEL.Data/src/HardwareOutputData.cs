using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Data
{
	//NCC-1701-B / 68000-20736-000 Rev C, 4.10.4 Hardware Outputs. Separate item from clause 4.9.4,
	//even though they have the same definition. Item B2 status in XLS is "Gold."
	public class HardwareOutputData
	{
		/// <summary>
		/// Id is a plain int here, unlike the Guid ids on inputs. The physical port is carried
		/// separately in PortId.
		/// </summary>
		public int Id { get; set; } //B2.1
        public VideoPortId PortId { get; set; } //B2.2
		public ConnectorType Connector { get; set; } //B2.3
		public OutputMode Mode { get; set; } //B2.4
		public ColorSpace Colorspace { get; set; } //B2.5
        public ChromaSampling Chroma { get; set; } //B2.6

        /// <summary>
        /// B2.7 has no member; the numbering skips from Chroma to BitDepth.
        /// </summary>
        public BitDepth BitDepth { get; set; } //B2.8
        public bool UseHdmiTxMode { get; set; } //B2.9
		public FrameRate RefreshRate { get; set; } //B2.10

        //B2.11
        public int HActive { get; set; }

        public int VActive { get; set; } //B2.12

        public int HTotal { get; set; } //B2.13

        public int VTotal { get; set; } //B2.14

        public int HFrontPorch { get; set; } //B2.15

        /// <summary>
        /// Vertical porch and sync widths are float, so they can hold fractional lines. Horizontal
        /// values stay whole pixels.
        /// </summary>
        public float VFrontPorch { get; set; } //B2.16

        public int HSyncWidth { get; set; } //B2.17

        public float VSyncWidth { get; set; } //B2.18


        public RectangleData SourceBounds { get; set; } //B2.20

        public RectangleData DestinationBounds { get; set; } //B2.21
        public ColorData BackgroundColor { get; set; } //B2.22
		public float Gamma { get; set; } //B2.23
		public ColorLevelsData Levels { get; set; } //B2.24
		public bool UseAlternateOutputSync { get; set; } //B2.25
        public int TimingVerticalOffset { get; set; } //B2.26
        public int TimingHorizontalOffset { get; set; } //B2.27
		public bool Interlaced { get; set; } //B2.28
		public bool FrameLock { get; set; } //B2.29

		/// <summary>
		/// Rotation (B2.32) is declared before ScaledSourceSizeBeforeCrop (B2.31); the member order
		/// does not follow the item numbers.
		/// </summary>
		public RotationMode Rotation { get; set; } //B2.32
        public SizeData ScaledSourceSizeBeforeCrop { get; set; } //B2.31
        public ColorRange ColorRange { get; set; } //B.2.33
        public SDIMode SDIMode { get; set; } //B.2.34

        public HDR HDR { get; set; } //B2.35
        public MST MST { get; set; } //B2.36

        /// <summary>
        /// AuxInput is an int index, where OutputData names its aux source with a string.
        /// </summary>
        public int AuxInput { get; set; }  //B2.37

		public int ActiveStereoOffset { get; set; } //B2.38

		public StereoFirstEye StereoFirstEye { get; set; } // B.2.39
    }
}
