/*
 * Describes one edge of an edge blend, with property-change notification. It holds the edge's
 * location, its calculation type with Bezier, gamma and velocity controls, and the blend size. It
 * also holds an optional black-level ramp with start, end and two rounding values. Copy and
 * CopyFrom duplicate settings or overwrite them from another edge model.
 */
using FENVAVEL.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IBlendEdgeModel : INotifyPropertyChanged
	{
		BlendEdgeLocation EdgeLocation { get; set; }
		BlendCalculationType BlendCalculationType { get; set; }
		bool IsBlendEnabled { get; set; }
		float BezierControl1 { get; set; }
		float BezierControl2 { get; set; }
		float GammaControl1 { get; set; }
		float VelocityControl1 { get; set; }
		float VelocityControl2 { get; set; }
		int BlendSize { get; set; }
		bool IsBlackLevelEnabled { get; set; }
		int BlackLevelRampStart { get; set; }
		int BlackLevelRampEnd { get; set; }
		float BlackLevelRampRound1 { get; set; }
		float BlackLevelRampRound2 { get; set; }
		/// <summary>
		/// Read-only set of calculation types that an implementation offers for
		/// BlendCalculationType.
		/// </summary>
		IEnumerable<BlendCalculationType> AvailableBlendCalculationTypes { get; }

		IBlendEdgeModel Copy();

		void CopyFrom(IBlendEdgeModel otherModel);
	}
}
