using System;
using FENVAVEL.Data;

namespace FENVAVEL.Data
{
    /// <summary>
    /// Hardware input status contains all the information you might query to hardware about the status of an input port.
    /// </summary>
    [Serializable]
    public class HardwareInputStatusData : ICloneable
    {
        /// <summary>
        /// The port identification.
        /// </summary>
        public VideoPortId Id { get; }
        /// <summary>
        /// The type of connector DVI, HDMI or DispLink.
        /// </summary>
        public ConnectorType Connector { get; }
        /// <summary>
        /// Specify whether the input port is connected to a video source or not.
        /// </summary>
        public bool IsConnected { get; }
        /// <summary>
        /// The width of the resolution received at this port.
        /// </summary>
        public int Width { get; }
        /// <summary>
        /// The height of the resolution received at this port.
        /// </summary>
        public int Height { get; }
        /// <summary>
        /// The refresh rate of the resolution received at this port.
        /// </summary>
        public double RefreshRate { get; }
        /// <summary>
        /// Specify whether the signal is interlaced or not.
        /// </summary>
        public bool IsInterlaced { get; }
        /// <summary>
        /// The chroma sampling of the video signal.
        /// </summary>
        public ChromaSampling Chroma { get; }
        /// <summary>
        /// The colorspace of the video signal.
        /// </summary>
        public ColorSpace Colorspace { get; }
        /// <summary>
        /// The bitdepth of the video signal.
        /// </summary>
        public BitDepth BitDepth { get; }
        /// <summary>
        /// The color range of the video signal.
        /// </summary>
        public ColorRange ColorRange { get; }
        /// <summary>
        /// The HDCP 1.4 status of the port.
        /// </summary>
        /// <remarks>
        /// It control HDCP encoding as well as indicating if sender support HDCP or not.
        /// </remarks>
        public HdcpStatus Hdcp14Status { get; }
        /// <summary>
        /// The HDCP 2.2 status of the port.
        /// </summary>
        /// <remarks>
        /// It control HDCP encoding as well as indicating if sender support HDCP or not.
        /// </remarks>
        public HdcpStatus Hdcp22Status { get; }
        /// <summary>
        /// Specify if the video signal in 3D Active Sync.
        /// </summary>
        public bool IsActiveStereo { get; }
        /// <summary>
        /// The refresh rate of the resolution received at this port if the signal is 3D Active Sync.
        /// </summary>
        public int ActiveStereoRefreshRate { get; }
        /// <summary>
        /// A structure containing information help troubleshoot issue with the hardware.
        /// </summary>
        public HardwareInputDiagnosticStatusData DiagStatus { get; set; }
        /// <summary>
        /// Create a fresh hardware input status with some default value and initialized the one that isn't submitted.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="connector"></param>
        /// <param name="isConnected"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="refreshRate"></param>
        /// <param name="isInterlaced"></param>
        /// <param name="hdcp14Status"></param>
        /// <param name="hdcp22Status"></param>
        /// <param name="chroma"></param>
        /// <param name="colorspace"></param>
        /// <param name="colorRange"></param>
        /// <param name="isActiveStereo"></param>
        /// <param name="activeStereoRefreshRate"></param>
        public HardwareInputStatusData(VideoPortId id, ConnectorType connector, bool isConnected = false, int width = 0, int height = 0, double refreshRate = 0, bool isInterlaced = false, HdcpStatus hdcp14Status = HdcpStatus.NotConnected, HdcpStatus hdcp22Status = HdcpStatus.NotConnected, ChromaSampling chroma = ChromaSampling.RGB, ColorSpace colorspace = ColorSpace.RGB, BitDepth bitDepth = BitDepth.Undefined, ColorRange colorRange = ColorRange.Full, bool isActiveStereo = false, int activeStereoRefreshRate = 0)
        {
            // Every property except DiagStatus is get-only, so this constructor is the only place
            // they can be set. The defaults describe a disconnected port: zero size and rate, HDCP
            // NotConnected, RGB chroma and colorspace, full range and Undefined bit depth.
            // DiagStatus is not set here and stays null until it is assigned.
            Id = id;
            Connector = connector;
            IsConnected = isConnected;
            Width = width;
            Height = height;
            RefreshRate = refreshRate;
            IsInterlaced = isInterlaced;
            Chroma = chroma;
            Colorspace = colorspace;
            BitDepth = bitDepth;
            ColorRange = colorRange;
            Hdcp14Status = hdcp14Status;
            Hdcp22Status = hdcp22Status;
            IsActiveStereo = isActiveStereo;
            ActiveStereoRefreshRate = activeStereoRefreshRate;
        }
        /// <summary>
        /// A simple function to create a mirror image of this class. Will be used to copy all the value at once in the real world instead of taking one field at a time (taking the whole structure is less error-prone than copying each field one at a time).
        /// </summary>
        /// <returns>A copy of itself in the form of an object.</returns>
        public object Clone()
        {
            // This is a shallow copy: each property value is copied as is. If DiagStatus holds a
            // reference type, the clone and the original share that same instance, and changing
            // its contents shows in both. Because of the get-only properties, this is the only way
            // to duplicate a status without passing every value back through the constructor.
            return this.MemberwiseClone();
        }
    }
}
