/*
 * Holds the treatments in a sorted collection and tracks which one is the default by its ID, with
 * -1 meaning none. Clear and Remove reset that ID when the default disappears, and CopyFrom and
 * Clone carry it across. Event arguments bundle a treatment with the layers it applies to.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Calrevel.Common
{
	public class ApplyTreatmentEventArgs(Treatment treatment, ArrayList layerIDs, ArrayList previewLayerIDs) : EventArgs() {
		public Treatment Treatment { get; set; } = treatment;
		public ArrayList LayerIDs { get; set; } = layerIDs;
		public ArrayList PreviewLayerIDs { get; set; } = previewLayerIDs;
	}

	[Serializable]
	[SuppressMessage("Style", "IDE0063:Use simple 'using' statement")]
	public class TreatmentList : SortedCollection<Treatment> {
		[FENVAVEL.Serialization.XmlSerializer(false)]
		public Treatment DefaultTreatment {
			// Looks up the entry stored under DefaultTreatmentID.
			get { return this[DefaultTreatmentID]; }
		}

		[FENVAVEL.Serialization.XmlSerializer(false)]
		public int DefaultTreatmentID {
			get;
			set;
		} = -1;

		public override void Clear() {
			DefaultTreatmentID = -1;
			base.Clear();
		}

		public override bool Remove(int id) {
			// Drops the default marker before removal so it never names a missing entry.
			if (id == DefaultTreatmentID) DefaultTreatmentID = -1;
			return base.Remove(id);
		}

		public override void CopyFrom(SortedCollection<Treatment> other) {
			// The ID is copied only when the source is also a TreatmentList; a plain
			// SortedCollection leaves it unchanged.
			if (other is TreatmentList tlOther) DefaultTreatmentID = tlOther.DefaultTreatmentID;
			base.CopyFrom(other);
		}

		public TreatmentList Clone() {
			TreatmentList nl = new();
			nl.CopyFrom(this);
			return nl;
		}
	}
}
