using System;
using System.Xml.Serialization;

namespace FENVAVEL.Data
{
    /// <summary>
    /// The following structure abstract what can be changed on an output port.
    /// </summary>
    /// <remarks>
    /// Portrait orientation assumes height is larger than width - unfortunately the computer/monitor setup utilities describe these parameters the opposite.
    /// </remarks>
    public struct EditOutputData
    {
        /// <summary>
        /// Uniquely identify a port.
        /// </summary>
        public VideoPortId Id;
        /// <summary>
        /// Change the control name.
        /// </summary>
        public string Name;
        /// <summary>
        /// The type of connection DVI, HDMI or DispLink.
        /// </summary>
        public ConnectorType Connector;
        /// <summary>
        /// How far from the overall graphic desktop (GPU control) from the left corner the output is located.
        /// </summary>
        public int X;
        /// <summary>
        /// How far from the overall graphic desktop (GPU control) from the top the output is located.
        /// </summary>
        public int Y;
        /// <summary>
        /// The resolution width the output should create.
        /// </summary>
        public int Width;
        /// <summary>
        /// The resolution height the output should create.
        /// </summary>
        public int Height;
        /// <summary>
        /// Can be different than the width, this is to compensate for situations when an output is rotated.
        /// </summary>
        public int ResolutionWidth;
        /// <summary>
        /// Can be different than the height, this is to compensate for situations when an output is rotated.
        /// </summary>
        public int ResolutionHeight;
        /// <summary>
        /// The refresh rate specified in Hz.
        /// </summary>
        public FrameRate RefreshRate;
        /// <summary>
        /// The colorimetry including the black level, the gamma, saturation, red, green and blue coefficient.
        /// </summary>
        public ColorLevelsData Levels;
        /// <summary>
        /// Specify whether this port is using custom timing or not.
        /// </summary>
        public bool UseCustomTiming;
        /// <summary>
        /// How far the whole screen should be shifted up or down (for custom timing only).
        /// </summary>
        public int TimingVerticalOffset;
        /// <summary>
        /// How far the whole screen should be shifted left or right (for custom timing only).
        /// </summary>
        public int TimingHorizontalOffset;
        /// <summary>
        /// Specify whether the signal is interlaced or not.
        /// </summary>
        public bool Interlaced;
        /// <summary>
        /// Specify whether a test pattern is active or not.
        /// </summary>
        public bool IsTestPatternActive;
        /// <summary>
        /// If a test pattern is active, which pattern is it and some extra configuration.
        /// </summary>
        public TestPatternData TestPattern;
        /// <summary>
        /// The output mode describe how many windows an output port can host and howthis windows are displayed.
        /// </summary>
        public OutputMode Mode;
        /// <summary>
        /// Like every field of this struct, this one is copied when the struct is assigned, so
        /// changing a copy does not reach the original value.
        /// </summary>
        public VideoPortId InputToShow;
        /// <summary>
        /// A function to display meaningful text when inheriting from object and using the Console.Write method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only the id, connector, position, size, rate, mode and test pattern flag are
            // printed. Name, ResolutionWidth, ResolutionHeight, timing, Levels and InputToShow are
            // left out, so two different outputs can print the same text.
            return string.Format("EditOutputData: Id:{0}, {1} ({2},{3}) ({4}x{5} {6} Mode:{7} IsTestPatternActive:{8}", this.Id, this.Connector, this.X, this.Y, this.Width, this.Height, this.RefreshRate, this.Mode, this.IsTestPatternActive);
        }
    }
}
