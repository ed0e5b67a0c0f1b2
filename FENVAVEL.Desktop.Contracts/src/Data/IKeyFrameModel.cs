/*
 * Places and styles a layer's content: position, size, zoom, panning, crop on each side and
 * opacity, plus border and shadow settings that are each switched on by their own IsEnabled flag.
 * AspectRatio has no setter. EnableBorder and EnableShadow are declared as operations separate
 * from those flags. CopyFrom and Copy move every setting between key frames.
 */
using FENVAVEL.Drawing;

using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IKeyFrameModel : INotifyPropertyChanged
	{
		bool BorderIsEnabled { get; set; }
		Color BorderColor { get; set; }
		double BorderThickness { get; set; }
		double CropBottom { get; set; }
		double CropLeft { get; set; }
		double CropRight { get; set; }
		double CropTop { get; set; }
		double Width { get; set; }
		double Height { get; set; }
		double AspectRatio { get; }
		double Opacity { get; set; }
		double PanningX { get; set; }
		double PanningY { get; set; }
		bool ShadowIsEnabled { get; set; }
		double ShadowBlurRadius { get; set; }
		Color ShadowColor { get; set; }
		double ShadowDepth { get; set; }
		double ShadowDirection { get; set; }
		double ShadowOpacity { get; set; }
		double X { get; set; }
		double Y { get; set; }
		double Zoom { get; set; }

		void CopyFrom(IKeyFrameModel keyFrameData);

		IKeyFrameModel Copy();

		void EnableBorder();

		void EnableShadow();
	}
}
