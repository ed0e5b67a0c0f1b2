/*
 * Captures and restores the per-port settings of a console's segments. LearnLayout snapshots each
 * segment into a SegmentConfig keyed by port. RecallLayout writes the stored Type, ConfigB and
 * ConfigC back to segments whose port has an entry. Copying replaces the config list through
 * RecursiveMemberwiseClone.
 */
using System;
using System.Collections.Generic;
using FENVAVEL;
using FENVAVEL.Extensions;

using Calrevel.Controller;
using Calrevel.Controller.Modules;
using Console = Calrevel.Controller.Console;

namespace Calrevel.Common
{
	[Serializable]
	public class PanelLayout : IIdentifiable<int>, ICloneable<PanelLayout>
	{
		#region  IIdentifiable 
		public int Id { get; set; } = -1;
		#endregion

		public SortedList<int, SegmentConfig> SegmentConfigs = new SortedList<int, SegmentConfig>();

		public PanelLayout() { }
		public PanelLayout(PanelLayout other)
		{
			CopyFrom(other);
		}

		public void LearnLayout(Console con)
		{
			foreach (Segment seg in con.Segments.Values)
			{
				var cfg = new SegmentConfig(seg);
				// SortedList.Add throws on a duplicate key, so any earlier entry for this port is
				// removed first; learning again overwrites it.
				if (SegmentConfigs.ContainsKey(seg.PortID))
					SegmentConfigs.Remove(seg.PortID);
				SegmentConfigs.Add(cfg.PortID, cfg);
			}
		}

		public void RecallLayout(Console con)
		{
			foreach (Segment seg in con.Segments.Values)
			{
				// Segments with no stored entry keep their current settings, and stored entries
				// for ports the console lacks are ignored.
				if (SegmentConfigs.ContainsKey(seg.PortID))
				{
					var cfg = SegmentConfigs[seg.PortID];
					seg.ConfigA = (int)cfg.Type;
					seg.ConfigB = cfg.ConfigB;
					seg.ConfigC = cfg.ConfigC;
				}
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is PanelLayout other)
			{
				if (Id != other.Id)
					return false;
				if (!SegmentConfigs.MemberwiseEquals(other.SegmentConfigs))
					return false;
				return true;
			}
			else
				return false;
		}
		public override int GetHashCode() => base.GetHashCode();

		#region  ICloneable 
		public PanelLayout Clone() => new PanelLayout(this);
		public void CopyFrom(PanelLayout other)
		{
			// A null source leaves this layout unchanged.
			if (other != null)
			{
				Id = other.Id;
				SegmentConfigs = other.SegmentConfigs.RecursiveMemberwiseClone();
			}
		}
		#endregion
	}
}
