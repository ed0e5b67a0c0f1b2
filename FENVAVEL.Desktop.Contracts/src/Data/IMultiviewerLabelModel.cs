/*
 * Holds the styling of a multiviewer label: its position, optional custom text, background and
 * foreground colours, font size, bold and italic flags, and a separator line.
 */
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IMultiviewerLabelModel : INotifyPropertyChanged
	{
		MultiviewerLabelPosition Position { get; set; }
		string CustomText { get; set; }
		Color BackgroundColor { get; set; }
		Color ForegroundColor { get; set; }
		double FontSize { get; set; }
		bool IsBold { get; set; }
		bool IsItalic { get; set; }
		bool HasSeparatorLine { get; set; }

		void CopyFrom(IMultiviewerLabelModel otherModel);

		IMultiviewerLabelModel Copy();
	}
}
