/*
 * Describes a named rectangle on a mixer bus, with grid counts, active sizes, gaps and layer title
 * styling. Bus marks it as program or preview, and an Id of 100 or more marks the all-space
 * variants. DisplayName derives the preview label from the name. CopyFrom copies every setting
 * including Id and Bus. CopyFromOtherBus copies the rest but keeps this instance's Id and Bus, so
 * one bus's space can take on another's layout.
 */
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using System;

namespace Calrevel.Common
{
	[Serializable]
	public class PixelSpace : IIdentifiable<int>, ICloneable<PixelSpace>, IComparable
	{
		#region  IIdentifiable 
		public int Id { get; set; } = -1;
		#endregion
		public int HCount { get; set; } = 1;
		public int VCount { get; set; } = 1;
		public MixerBus Bus { get; set; } = MixerBus.Program;
		public int HActive { get; set; }
		public int VActive { get; set; }
		public int HGap { get; set; }
		public int VGap { get; set; }
		public bool IsProgram { get => Bus == MixerBus.Program; }
		public bool IsPreview { get => Bus == MixerBus.Preview; }
		/// <summary>
		/// Both all-space tests need the matching bus, so an Id of 100 or more on its own is not
		/// enough.
		/// </summary>
		public bool IsAllProgram { get => IsProgram && Id >= 100; }
		public bool IsAllPreview { get => IsPreview && Id >= 100; }
		public string DisplayName
		{
			get
			{
				// Examples: program space "Main" gives "Main"; preview Id 101 "Wall PGM" gives
				// "Wall PVW"; preview Id 5 "Main" gives "Main - PVW". Id 100 fails the strict
				// test, so "Wall PGM" with Id 100 gives "Wall PGM - PVW".
				if (IsProgram || string.IsNullOrEmpty(Name)) return Name;
				else if (Id > 100 && Name.Contains(" PGM")) return Name.Replace(" PGM", " PVW");
				else return Name + " - PVW";
			}
		}
		public string Name = string.Empty;
		public RectangleI Rect = new RectangleI(0, 0, 0, 0);
		public bool Stereoscopic;

		public bool LayerTitleEnabled;
		public TitleLocation LayerTitleLocation = TitleLocation.OutsideOfLayer;
		public TitlePosition LayerTitlePosition = TitlePosition.BottomCenter;
		public TitleSize LayerTitleSize = TitleSize.Medium;
		public Color LayerTitleForeground = Color.White;
		public Color LayerTitleBackground = Color.Black;
		
		#region Public Members

		/// <summary>
		/// Changes only through SetHideLayers or a copy.
		/// </summary>
		public bool HideLayers { get; private set; }

		#endregion

		public PixelSpace() { }
		public PixelSpace(PixelSpace copyFrom) { CopyFrom(copyFrom); }
		public PixelSpace(int id, string name, RectangleI rect) { Id = id; Name = name; Rect = rect; }

		public void SetHideLayers(bool hideLayers) => HideLayers = hideLayers;

		public bool IsTouching(RectangleI r)
		{
			// Every test is strict, so rectangles that only share an edge do not touch; for
			// example, r.Left equal to Rect.Right returns false.
			if (!(r.Left < Rect.Right)) return false;
			else if (!(r.Top < Rect.Bottom)) return false;
			else if (!(r.Left + r.Width > Rect.Left)) return false;
			else if (!(r.Top + r.Height > Rect.Top)) return false;
			return true;
		}

		#region ICloneable Members

		public virtual void CopyFrom(PixelSpace other) => CopyFrom(other, false);
		public virtual void CopyFromOtherBus(PixelSpace other) => CopyFrom(other, true);
		protected void CopyFrom(PixelSpace other, bool otherBus)
		{
			// In the other-bus case Id and Bus are left alone, so the space keeps its identity and
			// bus while taking the other's layout and titles.
			if (!otherBus)
			{
				Id = other.Id;
				Bus = other.Bus;
			}
			Rect = other.Rect;
			HCount = other.HCount;
			VCount = other.VCount;
			HActive = other.HActive;
			VActive = other.VActive;
			HGap = other.HGap;
			VGap = other.VGap;
			Name = other.Name;
			HideLayers = other.HideLayers;
			Stereoscopic = other.Stereoscopic;
			LayerTitleEnabled = other.LayerTitleEnabled;
			LayerTitleForeground = other.LayerTitleForeground;
			LayerTitleBackground = other.LayerTitleBackground;
			LayerTitleLocation = other.LayerTitleLocation;
			LayerTitlePosition = other.LayerTitlePosition;
			LayerTitleSize = other.LayerTitleSize;
		}
		public virtual PixelSpace Clone() => new PixelSpace(this);

		#endregion
		
		public override string ToString() => DisplayName;
		public override bool Equals(object obj)
		{
			if (obj is PixelSpace other)
			{
				// HCount, VCount, HActive, VActive, HGap and VGap are not compared, so spaces
				// differing only in grid settings count as equal.
				if (Id != other.Id) return false;
				else if (Bus != other.Bus) return false;
				else if (Name != other.Name) return false;
				else if (Rect != other.Rect) return false;
				else if (HideLayers != other.HideLayers) return false;
				else if (Stereoscopic != other.Stereoscopic) return false;
				else if (LayerTitleBackground != other.LayerTitleBackground) return false;
				else if (LayerTitleEnabled != other.LayerTitleEnabled) return false;
				else if (LayerTitleForeground != other.LayerTitleForeground) return false;
				else if (LayerTitleLocation != other.LayerTitleLocation) return false;
				else if (LayerTitlePosition != other.LayerTitlePosition) return false;
				else if (LayerTitleSize != other.LayerTitleSize) return false;
				else return true;
			}
			else
				return false;
		}
		public override int GetHashCode() => base.GetHashCode();

		#region IComparable Members

		/// <summary>
		/// The cast throws InvalidCastException for a non-PixelSpace and NullReferenceException for
		/// null.
		/// </summary>
		public int CompareTo(object obj) { return Id.CompareTo(((PixelSpace)obj).Id); }

		#endregion
	}
}
