/*
 * A multiviewer identified by an integer Id, bound to a frame and output port that this interface
 * cannot change, with a name, size, background colour and list of views.
 */
using FENVAVEL.Drawing;

using System.Collections.Generic;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IMultiviewerModel : IIdentifiable<int>
	{
		int FrameId { get; }
		int OutputPortId { get; }
		string Name { get; set; }
		Color BackgroundColor { get; set; }
		IList<IMultiviewerViewDataModel> MultiviewerViews { get; }
		int Width { get; set; }
		int Height { get; set; }

		void CopyFrom(IMultiviewerModel otherModel);

		IMultiviewerModel Copy();
	}
}
