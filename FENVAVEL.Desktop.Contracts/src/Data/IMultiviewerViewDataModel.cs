/*
 * Describes one view inside a multiviewer: its pixel rectangle, border, label and label stacking
 * direction, plus selection and resize flags. Header and OriginName are read-only. A second
 * CopyFrom overload takes a keepTheme flag besides the source view.
 */
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;

using System.ComponentModel;
using System.Windows.Controls;
using Orientation = System.Windows.Controls.Orientation;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IMultiviewerViewDataModel : IIdentifiable<int>, INotifyPropertyChanged
	{
		string Header { get; }
		string OriginName { get; }
		IMultiviewerLabelModel Label { get; set; }
		string LabelText { get; set; }
		ViewType ViewType { get; set; }
		int Top { get; set; }
		int Left { get; set; }
		int Width { get; set; }
		int Height { get; set; }
		Color BorderColor { get; set; }
		double BorderThickness { get; set; }
		Orientation LabelStacking { get; set; }
		bool ShowCustomLabel { get; set; }
		int FrameId { get; set; }
		bool IsSelected { get; set; }
		bool CanChangeSizeAndPosition { get; set; }

		void CopyFrom(IMultiviewerViewDataModel multiviewerViewDataModel);

		void CopyFrom(IMultiviewerViewDataModel other, bool keepTheme);

		IMultiviewerViewDataModel Copy();
	}
}
