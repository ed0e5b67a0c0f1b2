/*
 * Stores a reusable tile layout with the same Full, Halves and Quarters tiers and the same
 * group-id scheme as TiledOutputConfig, plus a name and a mix duration. A preset is filled from a
 * live config or from another preset through the CopyFrom overloads. These merge into the existing
 * group objects, grow the arrays to at least 4 halves and 16 quarters, and fill gaps with default
 * groups. TiledOutputConfig.CopyFrom(TiledOutputPreset) applies a preset back to an output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Extensions;

namespace Calrevel.Common.Tiling
{
	[Serializable]
	public class TiledOutputPreset : IIdentifiable<int>, ICloneable<TiledOutputPreset>
	{
		/// <summary>
		/// -1 marks a preset with no assigned id. The config-based constructor keeps it, so its
		/// groups get ids FullGroupId(-1) = -100, halves -99..-96 and quarters -90..-75.
		/// </summary>
		private int _id = -1;

		public int Id
		{
			get => _id;
			// Re-keys every group through the TiledOutputConfig id helpers whenever the id
			// actually changes, keeping group ids consistent with the preset id.
			set
			{
				if (value != _id)
				{
					_id = value;
					if (Full != null)
					{
						Full.Id = TiledOutputConfig.FullGroupId(value);
					}

					for (var i = 0; i < Halves.Length; ++i)
					{
						Halves[i].Id = TiledOutputConfig.HalfGroupId(value, i);
					}

					for (var i = 0; i < Quarters.Length; ++i)
					{
						Quarters[i].Id = TiledOutputConfig.QuarterGroupId(value, i);
					}
				}
			}
		}

		public string Name { get; set; } = string.Empty;
		public int OsdThemeId { get; set; }
		public ushort MixDuration { get; set; }
		public TileGroupConfig Full { get; set; }
		public TileGroupConfig[] Halves { get; set; } = Array.Empty<TileGroupConfig>();
		public TileGroupConfig[] Quarters { get; set; } = Array.Empty<TileGroupConfig>();

		public TiledOutputPreset() { }

		public TiledOutputPreset(int id)
			: this()
		{
			// Sets the field directly; the group arrays are still empty at this point, and the
			// groups below are created with ids for id.
			_id = id;
			Full = new TileGroupConfig
			{
				Id = TiledOutputConfig.FullGroupId(id),
				WidthInTiles = 4,
				HeightInTiles = 4
			};

			Halves = Enumerable.Range(TiledOutputConfig.HalfGroupId(id, 0), 4).Select(grpId => new TileGroupConfig
			{
				Id = grpId,
				WidthInTiles = 2,
				HeightInTiles = 2
			}).ToArray();

			Quarters = Enumerable.Range(TiledOutputConfig.QuarterGroupId(id, 0), 16).Select(grpId => new TileGroupConfig
			{
				Id = grpId
			}).ToArray();

			// Positions come from grid coordinates. Each half gets its corner, and then its four
			// quarters are found by the row-major index z = y * 4 + x and given their local
			// offset. For half 3 (X 2, Y 2) and j = 1: x = 3, y = 2, z = 11, so quarter 11 gets X
			// 1, Y 0.
			for (var i = 0; i < Halves.Length; ++i)
			{
				Halves[i].X = ((i % 2) * 2);
				Halves[i].Y = ((i / 2) * 2);

				for (var j = 0; j < 4; ++j)
				{
					var qlX = (j % 2);
					var qlY = (j / 2);
					var x = (Halves[i].X + qlX);
					var y = (Halves[i].Y + qlY);
					var z = (y * 4) + x;
					Quarters[z].X = qlX;
					Quarters[z].Y = qlY;
				}
			}


		}

		/// <summary>
		/// Builds default groups with id -1 first so CopyFrom can merge into existing objects. Name
		/// and MixDuration stay at their defaults.
		/// </summary>
		public TiledOutputPreset(TiledOutputConfig config)
			: this(-1)
		{
			CopyFrom(config);
		}

		/// <summary>
		/// Copies into a fresh default layout through CopyFrom, so the clone holds its own
		/// TileGroupConfig objects and does not share this instance's.
		/// </summary>
		public TiledOutputPreset Clone()
		{
			var clone = new TiledOutputPreset(_id);
			clone.CopyFrom(this);
			return clone;
		}

		/// <summary>
		/// Copies Name and MixDuration as well.
		/// </summary>
		public void CopyFrom(TiledOutputPreset other)
		{
			// Copying from itself or from null does nothing.
			if (ReferenceEquals(this, other) || other == null)
			{
				return;
			}

			OsdThemeId = other.OsdThemeId;
			Name = other.Name;
			MixDuration = other.MixDuration;

			// Groups on both sides are updated in place, missing source groups become defaults
			// with NoSourceId, and missing local groups receive clones. The arrays grow but never
			// shrink.
			if (Full != null && other.Full != null)
			{
				Full.CopyFrom(other.Full);
			}
			else
			{
				Full = other.Full?.Clone() ?? new TileGroupConfig { Id = TiledOutputConfig.FullGroupId(Id), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 4, HeightInTiles = 4 };
			}

			if (Halves.Length < 4)
			{
				var t = new TileGroupConfig[4];
				Array.Copy(Halves, t, Halves.Length);
				Halves = t;
			}

			for (var i = 0; i < Halves.Length; ++i)
			{
				if (Halves[i] != null && i < other.Halves.Length && other.Halves[i] != null)
				{
					Halves[i].CopyFrom(other.Halves[i]);
				}
				else if (i >= other.Halves.Length || other.Halves[i] == null)
				{
					Halves[i] = new TileGroupConfig { Id = TiledOutputConfig.HalfGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 2, HeightInTiles = 2, X = (i % 2) * 2, Y = (i / 2) * 2 };
				}
				else
				{
					Halves[i] = other.Halves[i].Clone();
				}
			}

			// Quarters grow to max(16, other.Quarters.Length), so extra source quarters are kept.
			if (Quarters.Length < Math.Max(16, other.Quarters.Length))
			{
				var t = new TileGroupConfig[Math.Max(16, other.Quarters.Length)];
				Array.Copy(Quarters, t, Quarters.Length);
				Quarters = t;
			}

			for (var i = 0; i < Quarters.Length; ++i)
			{
				if (Quarters[i] != null && i < other.Quarters.Length && other.Quarters[i] != null)
				{
					Quarters[i].CopyFrom(other.Quarters[i]);
				}
				else if (i >= other.Quarters.Length || other.Quarters[i] == null)
				{
					Quarters[i] = new TileGroupConfig { Id = TiledOutputConfig.QuarterGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, X = (i % 2), Y = (i / 4) % 2 };
				}
				else
				{
					Quarters[i] = other.Quarters[i].Clone();
				}
			}

		}

		/// <summary>
		/// Takes OsdThemeId and the tile groups from a live config but keeps this preset's Name,
		/// MixDuration and Id. Unlike the reverse direction, each group is copied whatever its
		/// Active state.
		/// </summary>
		public void CopyFrom(TiledOutputConfig other)
		{
			if (other == null)
			{
				return;
			}

			OsdThemeId = other.OsdThemeId;

			if (Full != null && other.Full != null)
			{
				Full.CopyFrom(other.Full);
			}
			else
			{
				Full = other.Full?.Clone() ?? new TileGroupConfig { Id = TiledOutputConfig.FullGroupId(Id), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 4, HeightInTiles = 4 };
			}

			if (Halves.Length < 4)
			{
				var t = new TileGroupConfig[4];
				Array.Copy(Halves, t, Halves.Length);
				Halves = t;
			}

			for (var i = 0; i < Halves.Length; ++i)
			{
				if (Halves[i] != null && i < other.Halves.Length && other.Halves[i] != null)
				{
					Halves[i].CopyFrom(other.Halves[i]);
				}
				else if (i >= other.Halves.Length || other.Halves[i] == null)
				{
					Halves[i] = new TileGroupConfig { Id = TiledOutputConfig.HalfGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 2, HeightInTiles = 2, X = (i % 2) * 2, Y = (i / 2) * 2 };
				}
				else
				{
					Halves[i] = other.Halves[i].Clone();
				}
			}

			if (Quarters.Length < Math.Max(16, other.Quarters.Length))
			{
				var t = new TileGroupConfig[Math.Max(16, other.Quarters.Length)];
				Array.Copy(Quarters, t, Quarters.Length);
				Quarters = t;
			}

			for (var i = 0; i < Quarters.Length; ++i)
			{
				if (Quarters[i] != null && i < other.Quarters.Length && other.Quarters[i] != null)
				{
					Quarters[i].CopyFrom(other.Quarters[i]);
				}
				else if (i >= other.Quarters.Length || other.Quarters[i] == null)
				{
					Quarters[i] = new TileGroupConfig { Id = TiledOutputConfig.QuarterGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, X = (i % 2), Y = (i / 4) % 2 };
				}
				else
				{
					Quarters[i] = other.Quarters[i].Clone();
				}
			}
		}

		/// <summary>
		/// Presets compare by OsdThemeId and tile groups only; Id, Name and MixDuration do not
		/// affect equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			else if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj is TiledOutputPreset other)
				return
					OsdThemeId == other.OsdThemeId &&
					Equals(Full, other.Full) &&
					Halves.SequenceEqualOrNull(other.Halves) &&
					Quarters.SequenceEqualOrNull(other.Quarters);
			else
				return false;
		}

		/// <summary>
		/// typeof(TiledOutputPreset) adds a constant term; the other inputs match those compared in
		/// Equals.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -1923777923;
			hashCode = hashCode * -1521134295 + typeof(TiledOutputPreset).GetHashCode();
			hashCode = hashCode * -1521134295 + OsdThemeId.GetHashCode();
			if (Full != null)
			{
				hashCode = hashCode * -1521134295 + Full.GetHashCode();
			}

			foreach (var g in Halves ?? Array.Empty<TileGroupConfig>())
				hashCode = hashCode * -1521134295 + (g?.GetHashCode() ?? 0);
			foreach (var g in Quarters ?? Array.Empty<TileGroupConfig>())
				hashCode = hashCode * -1521134295 + (g?.GetHashCode() ?? 0);
			return hashCode;
		}
	}
}
