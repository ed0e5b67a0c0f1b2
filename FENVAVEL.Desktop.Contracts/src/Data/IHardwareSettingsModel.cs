/*
 * Holds canvas format settings (bit depth, frame rate, width and height) alongside read-only
 * minimum and maximum width and height values, with copy support.
 */
using FENVAVEL.Data;

using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IHardwareSettingsModel : INotifyPropertyChanged
	{
		BitDepth CanvasBitDepth { get; set; }
		FrameRate CanvasFrameRate { get; set; }
		int CanvasWidth { get; set; }
		int CanvasHeight { get; set; }
		int MinCanvasWidth { get; }
		int MinCanvasHeight { get; }
		int MaxCanvasWidth { get; }
		int MaxCanvasHeight { get; }

		void CopyFrom(IHardwareSettingsModel otherProjectModel);

		IHardwareSettingsModel Copy();
	}
}
