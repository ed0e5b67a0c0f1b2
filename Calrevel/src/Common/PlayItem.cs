/*
 * Describes a clip to play: source, clip name, preroll and rollout frame counts, machine flags,
 * and an in and out timecode at a frame rate. Each setter of InTime, OutTime and FPS, and the
 * Duration getter, pushes the item's rate into both timecodes so their arithmetic uses one rate.
 * Duration is derived as out minus in, and setting it moves only the out point. GetMasterMachineID
 * picks the lowest set machine bit.
 */
using System;

using FENVAVEL;
using FENVAVEL.Data;

namespace Calrevel.Common
{
	[Serializable]
	public class PlayItem : IIdentifiable<int>, ICloneable<PlayItem>
	{
		#region  IIdentifiable 
		public int Id { get; set; } = -1;
		#endregion

		public string DefaultSource = string.Empty;
		public string Name = string.Empty;
		public int PrerollFrames = 60;
		public int RolloutFrames = 60;
		public ushort MachineFlags;

		protected ulong duration = 900;
		protected FrameRate fieldRate = FrameRate.FR_59_94;

		public PlayItem() { }
		public string ClipName = string.Empty;
		public string Thumbnail = string.Empty;
		#region  SMPTE 
		protected TimeCode inTime = new TimeCode(0, 1, 0, 0);
		public TimeCode InTime
		{
			get { return inTime; }
			set { inTime = value; updateFieldRate(); }
		}
		protected TimeCode outTime = new TimeCode(0, 1, 30, 0);
		public TimeCode OutTime
		{
			get { return outTime; }
			set { outTime = value; updateFieldRate(); }
		}
		public FrameRate FPS
		{
			get { return fieldRate; }
			set { fieldRate = value; updateFieldRate(); }
		}
		#endregion

		public PlayItem(string Name) { this.Name = Name; }
		public PlayItem(PlayItem copyFrom) { CopyFrom(copyFrom); }

		#region  Methods 

		public TimeCode Duration
		{
			get
			{
				// The rate is pushed before subtracting so both operands share fieldRate, even if
				// a timecode object was changed from outside.
				updateFieldRate();
				return outTime - inTime;
			}
			set
			{
				// The in point stays fixed, so a new duration is reached by moving the out point.
				outTime = inTime + value;
				updateFieldRate();
			}
		}
		public override string ToString() => Name ?? string.Empty;

		public override bool Equals(object obj)
		{
			if (obj is PlayItem other)
			{
				if (Id != other.Id) return false;
				else if (DefaultSource != other.DefaultSource) return false;
				else if (ClipName != other.ClipName) return false;
				else if (FPS != other.FPS) return false;
				else if (!InTime.Equals(other.InTime)) return false;
				else if (MachineFlags != other.MachineFlags) return false;
				else if (Name != other.Name) return false;
				else if (!OutTime.Equals(other.OutTime)) return false;
				else if (PrerollFrames != other.PrerollFrames) return false;
				else if (RolloutFrames != other.RolloutFrames) return false;
				else if (Thumbnail != other.Thumbnail) return false;
				else return true;
			}
			else
				return false;
		}
		public override int GetHashCode() => base.GetHashCode();
		#endregion

		#region  ICloneable 
		public PlayItem Clone() => new PlayItem(this);

		public void CopyFrom(PlayItem origonal)
		{
			if (origonal == null) return;
			Id = origonal.Id;
			DefaultSource = origonal.DefaultSource;
			ClipName = origonal.ClipName;
			FPS = origonal.FPS;
			// The timecodes are filled in place through their CopyFrom, so this item keeps its own
			// TimeCode objects instead of taking the source's references.
			InTime.CopyFrom(origonal.InTime);
			MachineFlags = origonal.MachineFlags;
			Name = origonal.Name;
			OutTime.CopyFrom(origonal.OutTime);
			PrerollFrames = origonal.PrerollFrames;
			RolloutFrames = origonal.RolloutFrames;
			Thumbnail = origonal.Thumbnail;
		}
		#endregion

		public int GetMasterMachineID()
		{
			// Only bits 0 to 7 are checked and the lowest set bit wins; for example, flags 6 (bits
			// 1 and 2) return 1, while 0 or only higher bits return -1.
			for (int i = 0; i < 8; i++)
				if ((MachineFlags & (1 << i)) > 0)
					return i;
			return -1;
		}

		#region Non-public members
		protected void updateFieldRate()
		{
			// A null timecode is skipped.
			if (inTime != null) inTime.FPS = fieldRate;
			if (outTime != null) outTime.FPS = fieldRate;
		}

		#endregion
	}

}
