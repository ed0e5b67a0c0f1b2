/*
 * Describes one output as a three-tier tile layout: one 4x4 Full group, four 2x2 Halves and
 * sixteen 1x1 Quarters, numbered row-major across a 4x4 grid, each held as a TileGroupConfig whose
 * id is derived from the output id. Two static tables relate the tiers: ParentLookup maps a
 * quarter to its half and a half to Full, and ChildLookup maps the other way. GetParentOf and
 * GetChildrenOf resolve those pairs against the live arrays. ApplySourceIds assigns sources and
 * switches Active flags so a finer tier covers its ancestors, and reports what changed. The
 * CopyFrom overloads merge another config or a TiledOutputPreset into the existing group objects,
 * growing arrays and filling gaps with default groups.
 */
using FENVAVEL;
using FENVAVEL.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Common.Tiling
{
	[Serializable]
	public class TiledOutputConfig : OutputConfig, IOutputConfigTiled, ICloneable<TiledOutputConfig>
	{
		/// <summary>
		/// Bit flags so ApplySourceIds can report both kinds of change at once, e.g. SourceChange |
		/// SizeChange = 3.
		/// </summary>
		[Flags]
		public enum ApplyResult
		{
			NoChange = 0,
			SourceChange = 1,
			SizeChange = 2
		}

		public override int Id
		{
			get => base.Id;
			// Renumbering runs only on an actual change, and every existing group is re-keyed
			// through the *GroupId helpers so group ids keep following the output id.
			set
			{
				if (value != base.Id)
				{
					base.Id = value;
					if (Full != null)
					{
						Full.Id = FullGroupId(value);
					}

					for (var i = 0; i < Halves.Length; ++i)
					{
						Halves[i].Id = HalfGroupId(value, i);
					}

					for (var i = 0; i < Quarters.Length; ++i)
					{
						Quarters[i].Id = QuarterGroupId(value, i);
					}
				}
			}
		}

		public int OsdThemeId { get; set; }
		public TileGroupConfig Full { get; set; }
		/// <summary>
		/// Starts empty so the Id setter and the CopyFrom length checks can read Length before any
		/// layout exists.
		/// </summary>
		public TileGroupConfig[] Halves { get; set; } = Array.Empty<TileGroupConfig>();
		public TileGroupConfig[] Quarters { get; set; } = Array.Empty<TileGroupConfig>();

		public TiledOutputConfig() {}

		public TiledOutputConfig(TiledOutputConfig other)
			: base(other) {}

		/// <summary>
		/// Builds the default layout for output id: Full covers all 4x4 tiles, each half is 2x2 at
		/// its corner, and each quarter is 1x1; X and Y are offsets within the parent group.
		/// </summary>
		public TiledOutputConfig(int id)
			: this()
		{
			Id = id;
			Name = Name = $"Output {id + 1}";

			Full = new TileGroupConfig
			{
				Id = FullGroupId(id),
				WidthInTiles = 4,
				HeightInTiles = 4
			};

			// Halves are numbered row-major in a 2x2 arrangement: idx 3 gives X = (3 % 2) * 2 = 2
			// and Y = (3 / 2) * 2 = 2, the bottom-right corner in tile units.
			Halves = Enumerable.Range(HalfGroupId(id, 0), 4).Select((grpId, idx) => new TileGroupConfig
			{
				Id = grpId,
				WidthInTiles = 2,
				HeightInTiles = 2,
				X = (idx % 2) * 2,
				Y = (idx / 2) * 2
			}).ToArray();

			// Quarters are numbered row-major across the 4x4 grid, so X = idx % 2 and Y = (idx /
			// 4) % 2 are the column and row inside the parent half: idx 6 sits in row 1, column 2,
			// which gives X 0, Y 1 inside half 1, as listed in ParentLookup. Width and height keep
			// TileGroupConfig's defaults.
			Quarters = Enumerable.Range(QuarterGroupId(id, 0), 16).Select((grpId, idx) => new TileGroupConfig
			{
				Id = grpId,
				X = (idx % 2),
				Y = (idx / 4) % 2
			}).ToArray();
		}

		public override OutputConfig Clone() => new TiledOutputConfig(this);
		/// <summary>
		/// The explicit interface form forwards to the virtual Clone, which here always creates a
		/// TiledOutputConfig for the cast.
		/// </summary>
		TiledOutputConfig ICloneable<TiledOutputConfig>.Clone() => Clone() as TiledOutputConfig;

		/// <summary>
		/// Dispatches on the runtime type: a tiled source goes to the typed overload, which also
		/// copies the tile groups, and anything else copies only the base OutputConfig fields.
		/// </summary>
		public override void CopyFrom(OutputConfig other)
		{
			if (other is TiledOutputConfig toc)
			{
				CopyFrom(toc);
			}
			else
			{
				base.CopyFrom(other);
			}
		}

		/// <summary>
		/// Merges other into this instance in place. Groups present on both sides are updated
		/// through TileGroupConfig.CopyFrom, so existing object references stay the same. A group
		/// missing in the source becomes a fresh default keyed to this instance's Id with
		/// NoSourceId, and a group missing locally receives a clone of the source's.
		/// </summary>
		public void CopyFrom(TiledOutputConfig other)
		{
			if (ReferenceEquals(this, other) || other == null)
			{
				return;
			}

			base.CopyFrom(other);
			OsdThemeId = other.OsdThemeId;

			if (Full != null && other.Full != null)
			{
				Full.CopyFrom(other.Full);
			}
			else
			{
				Full = other.Full?.Clone() ?? new TileGroupConfig { Id = FullGroupId(Id), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 4, HeightInTiles = 4 };
			}

			// Guarantees at least four halves; Array.Copy keeps the existing groups and leaves new
			// slots null for the loop below to fill. The arrays grow but never shrink.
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
					Halves[i] = new TileGroupConfig { Id = HalfGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 2, HeightInTiles = 2, X = (i % 2) * 2, Y = (i / 2) * 2 };
				}
				else
				{
					Halves[i] = other.Halves[i].Clone();
				}
			}

			// Quarters grow to max(16, other.Quarters.Length), so a larger source keeps its extra
			// entries: with 12 local and 20 remote, 20 slots result, and slots 12..19 are cloned
			// from other where present.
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
					// A default quarter uses the same row-major-to-local position formula as the
					// constructor.
					Quarters[i] = new TileGroupConfig { Id = QuarterGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, X = (i % 2), Y = (i / 4) % 2 };
				}
				else
				{
					Quarters[i] = other.Quarters[i].Clone();
				}
			}
		}

		/// <summary>
		/// Applies a preset selectively. A quarter is overwritten only when both sides have it
		/// Active, and a half only when all its child quarters are Active on both sides. Full is
		/// copied in every case. The preset's Name and MixDuration are not taken.
		/// </summary>
		public void CopyFrom(TiledOutputPreset other)
		{
			if (other == null)
			{
				return;
			}

			OsdThemeId = other.OsdThemeId;

			if (Quarters.Length < Math.Max(16, other.Quarters.Length))
			{
				var t = new TileGroupConfig[Math.Max(16, other.Quarters.Length)];
				Array.Copy(Quarters, t, Quarters.Length);
				Quarters = t;
			}

			// Quarters run before halves because the half checks below read the quarters' Active
			// flags as left by this step.
			for (var i = 0; i < Quarters.Length; ++i)
			{
				if (Quarters[i] != null && i < other.Quarters.Length && other.Quarters[i] != null)
				{
					if (Quarters[i].Active && other.Quarters[i].Active)
						Quarters[i].CopyFrom(other.Quarters[i]);
				}
				else if (i >= other.Quarters.Length || other.Quarters[i] == null)
				{
					Quarters[i] = new TileGroupConfig { Id = QuarterGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, X = (i % 2), Y = (i / 4) % 2 };
				}
				else
				{
					Quarters[i] = other.Quarters[i].Clone();
				}
			}

			if (Halves.Length < 4)
			{
				var t = new TileGroupConfig[4];
				Array.Copy(Halves, t, Halves.Length);
				Halves = t;
			}

			// One list serves both child queries; each successful GetChildrenOf call clears it
			// before filling, so each All test sees only the children just fetched.
			var childrenScratchpad = new List<TileGroupConfig>();
			for (var i = 0; i < Halves.Length; ++i)
			{
				if (Halves[i] != null && i < other.Halves.Length && other.Halves[i] != null)
				{
					// Short-circuit order matters: the second GetChildrenOf overwrites the
					// scratchpad, so the local children must be tested before the preset's are
					// loaded. A lookup miss or an empty preset quarter array leaves the half
					// unchanged.
					if (GetChildrenOf(TileGroupType.Half, i, childrenScratchpad) &&
					    childrenScratchpad.All(t => t.Active) &&
					    GetChildrenOf(TileGroupType.Half, i, other.Quarters, childrenScratchpad) &&
						childrenScratchpad.All(t => t.Active))
					{
						Halves[i].CopyFrom(other.Halves[i]);
					}
				}
				else if (i >= other.Halves.Length || other.Halves[i] == null)
				{
					Halves[i] = new TileGroupConfig { Id = HalfGroupId(Id, i), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 2, HeightInTiles = 2, X = (i % 2) * 2, Y = (i / 2) * 2 };
				}
				else
				{
					Halves[i] = other.Halves[i].Clone();
				}
			}

			// Full is merged last, whatever the Active state of the tiers below.
			if (Full != null && other.Full != null)
			{
				Full.CopyFrom(other.Full);
			}
			else
			{
				Full = other.Full?.Clone() ?? new TileGroupConfig { Id = FullGroupId(Id), SourceId = TileGroupConfig.NoSourceId, WidthInTiles = 4, HeightInTiles = 4 };
			}
		}


		/// <summary>
		/// Equal only to another TiledOutputConfig whose base fields, Full group and both group
		/// arrays match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is TiledOutputConfig other)
				return
					base.Equals(other) &&
					object.Equals(Full, other.Full) &&
					Halves.SequenceEqualOrNull(other.Halves) &&
					Quarters.SequenceEqualOrNull(other.Quarters);
			else
				return false;
		}

		/// <summary>
		/// Mixes the base hash, OsdThemeId, Full and every half and quarter with the
		/// multiply-and-add pattern. A null group adds 0 but still multiplies, so the array length
		/// affects the result.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -1923777923;
			hashCode = hashCode * -1521134295 + base.GetHashCode();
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

		// This will be parent on the next highest level of tiling
		// e.g. a quarter-group will return the correct half-group
		// a half-group will return the whole "full" group
		public TileGroupConfig GetParentOf(TileGroupType groupType, int index)
		{
			// Returns null when there is no lookup entry (Full itself, or an index outside the
			// table) or when Halves is too short for the parent index. A Full parent is returned
			// directly, since the table only names Full 0.
			if (ParentLookup.TryGetValue((groupType, index), out var parent))
			{
				switch (parent.groupType)
				{
					case TileGroupType.Half:
						if (parent.index < Halves.Length)
						{
							return Halves[parent.index];
						}

						break;

					case TileGroupType.Full:
						return Full;
				}
			}

			return null;
		}

		// This will return child groups of the same configuration, replacing the contents of outChildren
		public bool GetChildrenOf(TileGroupType groupType, int index, List<TileGroupConfig> outChildren)
		{
			// On a lookup miss outChildren is left untouched. On a hit it is cleared and filled in
			// table order, and indices past the end of the array are skipped, so a short Quarters
			// array yields fewer than four children while still returning true. Quarters have no
			// entry, so a quarter returns false.
			if (ChildLookup.TryGetValue((groupType, index), out var children))
			{
				outChildren.Clear();
				TileGroupConfig[] source;
				switch (children.groupType)
				{
					case TileGroupType.Half:
						source = Halves;
						break;

					case TileGroupType.Quarter:
						source = Quarters;
						break;

					default:
						return false;
				}

				for (var i = 0; i < children.indeces.Length; ++i)
				{
					var idx = children.indeces[i];
					if (idx < source.Length)
					{
						outChildren.Add(source[idx]);
					}
				}

				return true;
			}

			return false;
		}

		// This will return child groups from the given child configs, replacing the contents of outChildren
		public static bool GetChildrenOf(TileGroupType groupType, int index, IList<TileGroupConfig> childConfigs, List<TileGroupConfig> outChildren)
		{
			// Walks the same table but reads the children from childConfigs, whatever tier that
			// list holds. A null or empty list returns false without clearing outChildren.
			if (!childConfigs.IsNullOrEmpty() && ChildLookup.TryGetValue((groupType, index), out var children))
			{
				outChildren.Clear();
				for (var i = 0; i < children.indeces.Length; ++i)
				{
					var idx = children.indeces[i];
					if (idx < childConfigs.Count)
					{
						outChildren.Add(childConfigs[idx]);
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Assigns sourceIds to consecutive groups starting at startGroupIndex and stops at the
		/// array end. Each target is made Active and its ancestors are deactivated, so the finest
		/// assigned tier is the one shown; descendants keep their Active state.
		/// </summary>
		public ApplyResult ApplySourceIds(TileGroupType groupType, int startGroupIndex, params int[] sourceIds)
		{
			var result = ApplyResult.NoChange;
			if (sourceIds.Length == 0)
			{
				return result;
			}

			switch (groupType)
			{
				case TileGroupType.Full:
					if (startGroupIndex == 0)
					{
						// Full accepts only index 0 and uses only sourceIds[0]. Halves and
						// quarters are not deactivated here.
						result |= !Full.Active ? ApplyResult.SizeChange : ApplyResult.NoChange;
						Full.Active = true;
						result |= Full.SourceId != sourceIds[0] ? ApplyResult.SourceChange : ApplyResult.NoChange;
						Full.SourceId = sourceIds[0];
					}

					break;

				case TileGroupType.Half:
					for (var i = 0; i < sourceIds.Length && startGroupIndex + i < Halves.Length; ++i)
					{
						var idx = startGroupIndex + i;
						result |= Halves[idx].SourceId != sourceIds[i] ? ApplyResult.SourceChange : ApplyResult.NoChange;
						Halves[idx].SourceId = sourceIds[i];

						result |= !Halves[idx].Active ? ApplyResult.SizeChange : ApplyResult.NoChange;
						Halves[idx].Active = true;

						// Turning a half on always turns Full off, which counts as a size change
						// if Full was active.
						result |= Full.Active ? ApplyResult.SizeChange : ApplyResult.NoChange;
						Full.Active = false;
					}

					break;

				case TileGroupType.Quarter:
					for (var i = 0; i < sourceIds.Length && startGroupIndex + i < Quarters.Length; ++i)
					{
						var idx = startGroupIndex + i;
						result |= Quarters[idx].SourceId != sourceIds[i] ? ApplyResult.SourceChange : ApplyResult.NoChange;
						Quarters[idx].SourceId = sourceIds[i];
						result |= !Quarters[idx].Active ? ApplyResult.SizeChange : ApplyResult.NoChange;
						Quarters[idx].Active = true;

						// ParentLookup maps each quarter 0..15 to its half. For example, assigning
						// source 7 to quarter 5 on a layout where only Full is active yields
						// SourceChange | SizeChange when the old source was not 7: the quarter is
						// switched on, and half 0 and Full are switched off.
						var halfGroup = GetParentOf(groupType, idx);
						result |= halfGroup.Active ? ApplyResult.SizeChange : ApplyResult.NoChange;
						halfGroup.Active = false;

						result |= Full.Active ? ApplyResult.SizeChange : ApplyResult.NoChange;
						Full.Active = false;
					}

					break;
			}

			return result;
		}

		/// <summary>
		/// Compares only SourceId and Active of each group, ignoring geometry and ids. The loops
		/// follow this instance's array lengths.
		/// </summary>
		public bool TileSourcesAreEqual(TiledOutputConfig other)
		{
			if (other.Full.SourceId != Full.SourceId ||
				other.Full.Active != Full.Active)
			{
				return false;
			}

			for (var i = 0; i < Halves.Length; ++i)
			{
				if (Halves[i].SourceId != other.Halves[i].SourceId ||
					Halves[i].Active != other.Halves[i].Active)
				{
					return false;
				}
			}

			for (var i = 0; i < Quarters.Length; ++i)
			{
				if (Quarters[i].SourceId != other.Quarters[i].SourceId ||
					Quarters[i].Active != other.Quarters[i].Active)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Group ids pack the output id into hundreds: output 2 gets Full 200, halves 201..204 and
		/// quarters 210..225.
		/// </summary>
		internal static int FullGroupId(int outputId) => 100 * outputId;
		internal static int HalfGroupId(int outputId, int groupIdx) => 100 * outputId + 1 + groupIdx;
		internal static int QuarterGroupId(int outputId, int groupIdx) => 100 * outputId + 10 + groupIdx;

		/// <summary>
		/// Quarter indices are row-major over the 4x4 grid, so each half owns two quarters from one
		/// row and two from the next; e.g. quarters 0, 1, 4 and 5 belong to half 0.
		/// </summary>
		private static readonly Dictionary<(TileGroupType groupType, int index), (TileGroupType groupType, int index)> ParentLookup =
			new Dictionary<(TileGroupType groupType, int index), (TileGroupType groupType, int index)>
			{
				{ (TileGroupType.Quarter, 0), (TileGroupType.Half, 0) },
				{ (TileGroupType.Quarter, 1), (TileGroupType.Half, 0) },
				{ (TileGroupType.Quarter, 2), (TileGroupType.Half, 1) },
				{ (TileGroupType.Quarter, 3), (TileGroupType.Half, 1) },

				{ (TileGroupType.Quarter, 4), (TileGroupType.Half, 0) },
				{ (TileGroupType.Quarter, 5), (TileGroupType.Half, 0) },
				{ (TileGroupType.Quarter, 6), (TileGroupType.Half, 1) },
				{ (TileGroupType.Quarter, 7), (TileGroupType.Half, 1) },

				{ (TileGroupType.Quarter, 8), (TileGroupType.Half, 2) },
				{ (TileGroupType.Quarter, 9), (TileGroupType.Half, 2) },
				{ (TileGroupType.Quarter, 10), (TileGroupType.Half, 3) },
				{ (TileGroupType.Quarter, 11), (TileGroupType.Half, 3) },

				{ (TileGroupType.Quarter, 12), (TileGroupType.Half, 2) },
				{ (TileGroupType.Quarter, 13), (TileGroupType.Half, 2) },
				{ (TileGroupType.Quarter, 14), (TileGroupType.Half, 3) },
				{ (TileGroupType.Quarter, 15), (TileGroupType.Half, 3) },

				{ (TileGroupType.Half, 0), (TileGroupType.Full, 0) },
				{ (TileGroupType.Half, 1), (TileGroupType.Full, 0) },
				{ (TileGroupType.Half, 2), (TileGroupType.Full, 0) },
				{ (TileGroupType.Half, 3), (TileGroupType.Full, 0) }
			};

		/// <summary>
		/// The inverse of ParentLookup, with each half's quarters listed in row-major order.
		/// Quarters have no entry, so they have no children.
		/// </summary>
		private static readonly Dictionary<(TileGroupType groupType, int index), (TileGroupType groupType, int[] indeces)> ChildLookup =
			new Dictionary<(TileGroupType groupType, int index), (TileGroupType groupType, int[] indeces)>
			{
				{ (TileGroupType.Full, 0), (TileGroupType.Half, new[] { 0, 1, 2, 3 }) },

				{ (TileGroupType.Half, 0), (TileGroupType.Quarter, new[] { 0, 1, 4, 5 }) },
				{ (TileGroupType.Half, 1), (TileGroupType.Quarter, new[] { 2, 3, 6, 7 }) },
				{ (TileGroupType.Half, 2), (TileGroupType.Quarter, new[] { 8, 9, 12, 13 }) },
				{ (TileGroupType.Half, 3), (TileGroupType.Quarter, new[] { 10, 11, 14, 15 }) },
			};
	}
}
