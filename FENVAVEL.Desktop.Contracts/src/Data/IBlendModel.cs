/*
 * Groups blend edges under a shared black level and calculation type; Left, Right, Top and Bottom
 * are read-only accessors beside the replaceable Edges collection.
 */
using FENVAVEL.Data;

using System.Collections.ObjectModel;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IBlendModel : INotifyPropertyChanged
	{
		int BlackLevel { get; set; }
		BlendCalculationType BlendCalculation { get; set; }
		ObservableCollection<IBlendEdgeModel> Edges { get; set; }
		IBlendEdgeModel Left { get; }
		IBlendEdgeModel Right { get; }
		IBlendEdgeModel Top { get; }
		IBlendEdgeModel Bottom { get; }

		IBlendModel Copy();

		void CopyFrom(IBlendModel otherModel);
	}
}
