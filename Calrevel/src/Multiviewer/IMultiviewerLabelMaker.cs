/*
 * Contract producing a label string from a multiviewer view's data.
 */
namespace Calrevel.Multiviewer {
	public interface IMultiviewerLabelMaker {
		string GetLabel(FENVAVEL.Data.Multiviewer.MultiviewerViewData viewData);
	}
}
