/*
 * Describes one video output in full. It covers the output's port identity, its placement and
 * size, and its signal timing (active and total sizes, porches, sync widths and offsets). It also
 * covers colour format and picture adjustments, rotation, blending, stereo, HDR, MST and auxiliary
 * source settings. Capability values such as HasRotation, HasBlend, the active-size Min and Max
 * values and the hardware model sit beside the settings themselves. CopyFrom takes two flags
 * besides the source output, and SetFormat takes a video format model.
 */
using FENVAVEL.Data;
using FENVAVEL.Drawing;

using System;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IOutputModel : INotifyPropertyChanged, ICloneable<IOutputModel>, IIdentifiable<int>
	{
		VideoPortIdModel PortId { get; set; }
		string Name { get; set; }
		int X { get; set; }
		int Y { get; set; }
		int Width { get; set; }
		int Height { get; set; }
		OutputMode Mode { get; set; }
		int HActive { get; set; }
		int VActive { get; set; }
		ConnectorType Connector { get; set; }
		FrameRate RefreshRate { get; set; }
		ColorSpace ColorSpace { get; set; }
		ChromaSampling Chroma { get; set; }
		ColorRange ColorRange { get; set; }
		BitDepth BitDepth { get; set; }
		int HTotal { get; set; }
		int VTotal { get; set; }
		int HFrontPorch { get; set; }
		float VFrontPorch { get; set; }
		int HSyncWidth { get; set; }
		float VSyncWidth { get; set; }
		float Brightness { get; set; }
		float Contrast { get; set; }
		float Hue { get; set; }
		float Saturation { get; set; }
		float Gamma { get; set; }
		bool Interlaced { get; set; }
		bool FrameLock { get; set; }
		RotationMode Rotation { get; set; }
		string AuxSource { get; set; }
		bool UseAlternateOutputSync { get; set; }
		int TimingHorizontalOffset { get; set; }
		int TimingVerticalOffset { get; set; }
		RectangleI ScaledSource { get; set; }
		RectangleI ScaledDest { get; set; }
		Color BackgroundColor { get; set; }
		IBlendModel BlendData { get; set; }
		/// <summary>
		/// IsActive has no setter, so callers cannot switch it through this interface.
		/// </summary>
		bool IsActive { get; }
		SDIMode SDIMode { get; set; }
		HDR HDR { get; set; }
		MST MST { get; set; }
		StereoFirstEye StereoFirstEye { get; set; }

		/// <summary>
		/// These hold integer Ids that refer to other outputs, for left and right blending and for
		/// the stereo pairing.
		/// </summary>
		int LeftBlendAdjacentOutputId { get; set; }
		int RightBlendAdjacentOutputId { get; set; }
		int StereoLinkedOutputId { get; set; }

		int HActiveMin { get; set; }
		int HActiveMax { get; set; }
		int VActiveMin { get; set; }
		int VActiveMax { get; set; }
		bool HasRotation { get; set; }
		bool HasColorLevels { get; set; }
		bool HasBlend { get; set; }
		bool HasBackgroundColor { get; set; }
		bool HasMST { get; set; }
		OutputCapability Capabilities { get; set; }
		HardwareModel HardwareModel { get; set; }
		UnscaledAuxSourceType UnscaledAuxSourceType { get; set; }
		int UnscaledAuxSourceId { get; set; }

		void CopyFrom(IOutputModel other, bool withLocation, bool withBlending);

		void SetFormat(IVideoFormatModel value);
	}
}
