/*
 * Holds a plain copy of a mix effect for drawing: its identity, the names and thumbnails on both
 * inputs, the top opacity, freeze state and where it is used. It is filled either from a live mix
 * effect through the system manager or from another snapshot. Equals compares every field,
 * including the usages in order, so two snapshots tell whether anything shown has changed. The
 * hash uses only Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Net
{
	/// <summary>
	/// Snapshot of a mix effect for drawing: what sits on its top and bottom inputs, and where it is used.
	/// </summary>
	public class DrawingMixEffect
	{
		public int Id = -1;
		public string Name = string.Empty;
		public MixEffectType Type;
		public string BottomContentName = string.Empty;
		public string BottomContentThumbnail = string.Empty;
		public string TopContentName = string.Empty;
		public string TopContentThumbnail = string.Empty;
		/// <summary>
		/// Between 0 (top hidden) and 1 (top fully shown).
		/// </summary>
		public double TopContentOpacity = 1;
		/// <summary>
		/// -1 unless the mix effect is a background mix effect.
		/// </summary>
		public int BackgroundPixelSpaceId = -1;
		public List<DrawingMixEffectUsage> Usages = new List<DrawingMixEffectUsage>();
		public bool TopIsFrozen;
		public bool BottomIsFrozen;
		public bool TopSupportsFreeze;
		public bool BottomSupportsFreeze;

		public DrawingMixEffect() { }
		public DrawingMixEffect(SystemMgr sys, MixEffectBase mixEffect) { CopyFrom(sys, mixEffect); }
		public DrawingMixEffect(DrawingMixEffect copyFrom) { CopyFrom(copyFrom); }

		public void CopyFrom(SystemMgr sys, MixEffectBase mixEffect)
		{
			Id = mixEffect.Id;
			Name = mixEffect.Name;
			Type = mixEffect.Type;
			IVideoContent top = mixEffect.GetTopVideoContent();
			IVideoContent bottom = mixEffect.GetBottomVideoContent();
			TopContentName = top?.Name ?? string.Empty;
			TopContentThumbnail = top?.Thumbnail ?? string.Empty;
			BottomContentName = bottom?.Name ?? string.Empty;
			BottomContentThumbnail = bottom?.Thumbnail ?? string.Empty;
			// While mixing, the top input fades by the mix progress; at rest it is fully visible.
			TopContentOpacity = mixEffect.IsMixing ? 1.0 - (double)mixEffect.MixPosition / MixEffectBase.MaxTransparency : 1.0;
			BackgroundPixelSpaceId = (mixEffect as BackgroundMixEffectBase)?.PixelSpaceID ?? -1;
			// For a mix effect that cannot freeze, the four freeze fields are left as they were:
			// false for a new snapshot, the old values when an existing one is refilled.
			if (mixEffect is IFreezableMixEffect freezable)
			{
				TopIsFrozen = freezable.GetFreeze(MixEffectBus.Top);
				BottomIsFrozen = freezable.GetFreeze(MixEffectBus.Bottom);
				TopSupportsFreeze = freezable.ContentSupportsFreeze(MixEffectBus.Top);
				BottomSupportsFreeze = freezable.ContentSupportsFreeze(MixEffectBus.Bottom);
			}
			Usages.Clear();
			// Only a background mix effect with a pixel space gets a usage; its label is empty
			// when sys is null or the pixel space is not found.
			if (mixEffect.Type == MixEffectType.Background && BackgroundPixelSpaceId >= 0)
				Usages.Add(new DrawingMixEffectUsage { SourceId = BackgroundPixelSpaceId, UsageType = DrawingMixEffectUsageType.Background, Label = sys?.GetPixelSpace(BackgroundPixelSpaceId)?.DisplayName ?? string.Empty });
		}

		public void CopyFrom(DrawingMixEffect other)
		{
			Id = other.Id;
			Name = other.Name;
			Type = other.Type;
			BottomContentName = other.BottomContentName;
			BottomContentThumbnail = other.BottomContentThumbnail;
			TopContentName = other.TopContentName;
			TopContentThumbnail = other.TopContentThumbnail;
			TopContentOpacity = other.TopContentOpacity;
			BackgroundPixelSpaceId = other.BackgroundPixelSpaceId;
			// Builds new usage objects, so the two snapshots share no list or entries.
			Usages = other.Usages.Select(u => new DrawingMixEffectUsage { SourceId = u.SourceId, UsageType = u.UsageType, Label = u.Label }).ToList();
			TopIsFrozen = other.TopIsFrozen;
			BottomIsFrozen = other.BottomIsFrozen;
			TopSupportsFreeze = other.TopSupportsFreeze;
			BottomSupportsFreeze = other.BottomSupportsFreeze;
		}

		public override bool Equals(object obj)
		{
			return obj is DrawingMixEffect o && Id == o.Id && Name == o.Name && Type == o.Type &&
				BottomContentName == o.BottomContentName && BottomContentThumbnail == o.BottomContentThumbnail &&
				TopContentName == o.TopContentName && TopContentThumbnail == o.TopContentThumbnail &&
				TopContentOpacity == o.TopContentOpacity && BackgroundPixelSpaceId == o.BackgroundPixelSpaceId &&
				TopIsFrozen == o.TopIsFrozen && BottomIsFrozen == o.BottomIsFrozen &&
				TopSupportsFreeze == o.TopSupportsFreeze && BottomSupportsFreeze == o.BottomSupportsFreeze &&
				Usages.SequenceEqual(o.Usages);
		}

		/// <summary>
		/// Equal snapshots always share an Id, so hashing on Id alone agrees with Equals.
		/// </summary>
		public override int GetHashCode() => Id;
	}

	/// <summary>
	/// One place where a mix effect is used (a pixel space background, a layer, an output).
	/// </summary>
	public class DrawingMixEffectUsage
	{
		public int SourceId;
		public DrawingMixEffectUsageType UsageType;
		public string Label = string.Empty;

		public override bool Equals(object obj) => obj is DrawingMixEffectUsage o && SourceId == o.SourceId && UsageType == o.UsageType && Label == o.Label;
		/// <summary>
		/// Hashes on SourceId alone, which agrees with Equals.
		/// </summary>
		public override int GetHashCode() => SourceId;
	}
}
