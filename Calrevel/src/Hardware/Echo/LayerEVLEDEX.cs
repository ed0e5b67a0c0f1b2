/*
 * Drives one layer on EVLEDEX hardware by filling a LAYER_N real-time packet and, when the content
 * is a mix effect, a RE_ENTRY packet. AppInit looks up both packets. If any preview pixel spaces
 * exist, it also computes the preview canvas rectangle and the scale factor from the preview
 * region to that canvas. writeKeyFrame fills the layer packet in one of two ways: in canvas
 * coordinates for program output, or through a 53-word offset with scaled, vertically shifted
 * geometry for preview layers and layers on preview pixel spaces. SetCrosspointAndContentIDs picks
 * which content ID the packet reads; it runs after every content change and at the end of each
 * vertical interrupt. Until AppInit has found the packets, both writers return early on null.
 */
using System;
using System.Linq;

using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Offsets;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;

using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.SystemManager;

using static FENVAVEL.Echo.Discovery.ConfigType;
using static FENVAVEL.Echo.Discovery.LogicalType;
using static FENVAVEL.Echo.Discovery.Offsets.Config.Layer;
using static FENVAVEL.Echo.Discovery.Offsets.Status.Layer;

namespace Calrevel.Hardware.Echo
{
	/// <summary>
	/// Layer driver for EVLEDEX hardware: turns the key frame into the LAYER_N and RE_ENTRY
	/// real-time packets, one path for program output and a scaled, flipped path for the preview
	/// stream.
	/// </summary>
	public class LayerEVLEDEX : LayerBase
	{
		/// <summary>
		/// LAYER_N packet; while it is null, writeKeyFrame returns before touching anything.
		/// </summary>
		private RTDPacket _layerPkt;
		/// <summary>
		/// Looked up only after _layerPkt was found, so a non-null value here implies a non-null
		/// _layerPkt, which SetCrosspointAndContentIDs relies on when it checks only this field.
		/// </summary>
		private RTDPacket _reEntryPkt;
		private readonly StreamControlEVLEDEX _streamCtrl;
		/// <summary>
		/// Compared against the current input's format on each vertical interrupt; setting it to
		/// null forces the next interrupt to request a frame update.
		/// </summary>
		private InputConfig _rtdDataIc; // Copy of the last RTD Input Config, for change detection
		/// <summary>
		/// Ratio of the scaled preview width to the preview region width. It stays 0 when no
		/// preview pixel space exists, so every scaled preview value then collapses to 0.
		/// </summary>
		private double _pvwScaleFactor = 0;
		/// <summary>
		/// Preview canvas rectangle whose Y is set to its own height, so adding this Y moves
		/// preview coordinates down by one canvas height.
		/// </summary>
		private RectangleI _pvwAOR = RectangleI.Empty;
		/// <summary>
		/// X distances from the leftmost rectangle to up to four other rectangles (the layer and
		/// its clones), rebuilt by SetCloneOffsets on every key frame write.
		/// </summary>
		private int[] _cloneOffsets = new int[4];

		protected override int MinimumCloneDistance => 32;

		public LayerEVLEDEX(SystemMgr sys, int layerID, FrameConfig frameCfg, int portID, bool createPreview)
			: base(sys, layerID, frameCfg, portID, createPreview)
		{
			// The constructor throws unless the system HAL is a HalEVLEDEX, so _streamCtrl is
			// never null after construction.
			if (sys.HAL is HalEVLEDEX hal) _streamCtrl = hal.StreamControl;
			else throw new ArgumentException("hal not halEVLEDEX");
			InputConfig.Connector = FENVAVEL.Data.ConnectorType.SDI;

			KeyFrame.CloneOffsets = new float[4];
			if (PreviewLayer != null) PreviewLayer.KeyFrame.CloneOffsets = new float[4];
		}

		/// <summary>
		/// createPreview is false so the preview layer does not create a preview of its own.
		/// </summary>
		protected override LayerBase DoCreatePreviewLayer(SystemMgr sys, int id, FrameConfig frameConfig, int portID)
			=> new LayerEVLEDEX(sys, id, frameConfig, portID, createPreview: false);

		public override void AppInit()
		{
			base.AppInit();

			if (!(_sys.HAL is HalEVLEDEX hal)) return;

			// Here is where we take care of any location-relative setup.
			RectangleI previewROR = (from p in _sys.PixelSpaces
									 where p.IsPreview
									 select p).Aggregate(RectangleI.Empty, (r, ps) => RectangleI.Union(r, ps.Rect));
			if (!previewROR.IsEmpty) // Protect against no preview
			{
				_pvwAOR = new RectangleI(PointI.Empty, _streamCtrl.PreviewCanvasSize);
				_pvwAOR.Y = _pvwAOR.Height; // Preview is flipped vertically
				// The factor is the width ScaleToNewSize returns for the preview region fitted to
				// the canvas, divided by the region width; for example, a 3840-wide region that
				// scales to 1920 gives 0.5.
				_pvwScaleFactor = (double)DrawingHelper.ScaleToNewSize(previewROR.Width, previewROR.Height, _pvwAOR.Width, _pvwAOR.Height).Width / previewROR.Width;
			}

			// Init the LAYER_N rtd packet
			_rtdDataIc = null; // Configure as dirty
			// The node ID is FrameID + 1 cast to a byte. The RE_ENTRY packet is requested only if
			// this lookup succeeds.
			_layerPkt = hal.ConfigFactory.GetRtdPacket((byte)(FrameID + 1), LogicalType.Layer, ConfigType.Layer, PortID);
			if (_layerPkt == null)
			{
				TraceQueue.Error(this, $"Failed to find rtd Packet, {ConfigType.Layer}, NodeId {FrameID + 1}, idx={PortID}");
			}
			else
			{
				// Init the LAYERx RE_ENTRY rtd packet
				_reEntryPkt = hal.ConfigFactory.GetRtdPacket((byte)(FrameID + 1), LogicalType.Layer, ReEntry, PortID);
				if (_reEntryPkt == null)
				{
					TraceQueue.Error(this, $"Failed to find ReEntry Packet, {ReEntry}, NodeId {FrameID + 1}, idx={PortID}");
				}
			}
		}

		/// <summary>
		/// After the base applies the content, the content IDs are recomputed so the packets follow
		/// the new content at once.
		/// </summary>
		public override void ApplyContent(IVideoContent content, bool doUpdateElement = false, bool applyBorderAndShadow = false)
		{
			base.ApplyContent(content, doUpdateElement, applyBorderAndShadow);
			SetCrosspointAndContentIDs();
		}

		protected override void OnCurrentContentMixEffectContentChanged(MixEffectBase mixEffect)
		{
			SetCrosspointAndContentIDs();
		}

		/// <summary>
		/// Program layers with mix-effect content write the mix effect's content ID into RE_ENTRY
		/// word 0 and set layer word 52 to 8. Other program layers write the current input's port
		/// ID into word 52, or the configured default for that word. Preview-side layers instead
		/// write, through the 53-word offset, the Quarter tile content ID of their input. If no
		/// Quarter tile exists, they fall back to QuartersContentId + PortID. If no input can be
		/// found, nothing is written.
		/// </summary>
		private void SetCrosspointAndContentIDs()
		{
			if (_reEntryPkt == null) return;

			if (CurrentContent is MixEffectEVLEDEX me)
			{
				if (!IsPreviewLayer && !(PixelSpace?.IsPreview ?? false))
				{
					_reEntryPkt[0] = me.ContentID;
					_layerPkt[52] = 8;
				}
				else
				{
					// A program layer sitting on a preview pixel space is the hide-preview case
					// that writeKeyFrame also checks, so the packet is left as it is.
					if (ProgramLayer?.PixelSpace?.IsPreview ?? false) return;
					int inputID = -1;

					IVideoContent content = UnwrapCurrentContent();
					// Maps the unwrapped source's router ID and router input to a HAL input ID;
					// with no match, or when the content is not a Source, the ID stays -1.
					if (content is Source s) inputID = (from i in _sys.HAL.Inputs
														where i.FrameID == s.RouterID && i.PortID == s.RouterInput
														select i.Id).DefaultIfEmpty(-1).First();
					if (inputID == -1)
					{
						TraceQueue.Warn(this, $"Failed to find input for layer {LayerID} (1)");
						return;
					}

					// Through this accessor, offset by 53, index 52 addresses the preview copy of
					// the field rather than the program one.
					OffsetPacketAccess layerPkt = new OffsetPacketAccess(_layerPkt, 53);
					layerPkt[52] = _streamCtrl[TileGroupType.Quarter, inputID].DefaultIfEmpty((ushort)(_streamCtrl.QuartersContentId + PortID)).First();
				}
			}
			else
			{
				if (!IsPreviewLayer && !(PixelSpace?.IsPreview ?? false))
				{
					// Falls back to the layer config default for word 52 at this port when there
					// is no current input.
					_layerPkt[52] = (ushort)(CurrentInput?.PortID ?? FENVAVEL.Echo.Discovery.Offsets.Config.Layer.GetDefault(52, PortID));
				}
				else
				{
					if (ProgramLayer?.PixelSpace?.IsPreview ?? false) return;
					int inputID = CurrentInput?.Id ?? -1;
					if (inputID == -1)
					{
						TraceQueue.Warn(this, $"Failed to find input for layer {LayerID} (2)");
						return;
					}

					OffsetPacketAccess layerPkt = new OffsetPacketAccess(_layerPkt, 53);
					layerPkt[52] = _streamCtrl[TileGroupType.Quarter, inputID].DefaultIfEmpty((ushort)(_streamCtrl.QuartersContentId + PortID)).First();
				}
			}
		}
		/// <summary>
		/// Fills the layer packet from the key frame, pixel space and frame config, then lets the
		/// base class finish the write. Each branch first gathers the placement (aor), geometry
		/// (gor), border edges (hlbt), border, shadow and clone values; the shared tail then writes
		/// them all to the chosen packet view. If the key frame or pixel space is missing, word 17
		/// is zeroed and nothing else is written.
		/// </summary>
		protected override void writeKeyFrame()
		{
			if (_layerPkt == null) return;
			_layerPkt.DataChanged = false;

			// Clone on first use and CopyFrom afterwards, so _rtdDataIc holds a copy of the input
			// config rather than a reference to it.
			if (_inputConfig != null) // Copy the incoming InputConfig
			{
				if (_rtdDataIc == null) _rtdDataIc = _inputConfig.Clone();
				else _rtdDataIc.CopyFrom(_inputConfig);
			}

			IPacketAccess layerPkt;
			RectangleI aor = RectangleI.Empty;
			RectangleI gor = RectangleI.Empty;
			ThicknessI hlbt = ThicknessI.None;
			KeyFrame kf = KeyFrame;
			PixelSpace ps = PixelSpace;
			SizeI borderThickness = SizeI.Empty;
			int borderOutsideSoftness = 0;
			// Built as a rectangle from left, top, right and bottom edges so it can be scaled as
			// one value; for example, left 2 and right 10 become X 2 and width 8, and Right reads
			// 10 again.
			RectangleI borderLumaOffset = kf == null ? RectangleI.Empty : new RectangleI(kf.BorderLumaOSLeft, kf.BorderLumaOSTop, kf.BorderLumaOSRight - kf.BorderLumaOSLeft, kf.BorderLumaOSBot - kf.BorderLumaOSTop);
			PointI shadowOffset = PointI.Empty;
			int shadowSize = 0;
			int shadowSoftness = 0;

			if (IsPreviewLayer || (ps?.IsPreview ?? false))
			{
				// This is a preview layer, or it is on the preview stream

				// Use relative resampling control set.
				layerPkt = new OffsetPacketAccess(_layerPkt, 53);
				// Preview writes go to the preview content ID; the program branch uses the canvas
				// content ID in the same word.
				layerPkt[44] = _streamCtrl.PreviewContentId;

				if (IsPreviewLayer) // This is a preview layer
				{
					// Handle "hide preview" special case
					if (ProgramLayer?.PixelSpace?.IsPreview ?? false) return;
				}
				else
				{
					// A program layer on a preview pixel space zeroes word 17 of the program field
					// set, the word that otherwise receives the transparency value.
					_layerPkt[17] = 0;
				}

				// Do not display background layer in preview if there is no layer assigned
				if (kf == null || ps == null)
				{
					// Zeroes word 17 of the preview field set, since the layer writes no geometry
					// in this case.
					layerPkt[17] = 0;
					return;
				}

				// Placement rectangle is in tile units
				aor = GetAOIRectangle(_sys.HAL.StreamControl.TileWidth, _sys.HAL.StreamControl.TileHeight);

				// Border position is relative to the AOR
				if (!ps.HideLayers)
				{
					// Start with the PixelSpace rectangle, bound within the canvas
					RectangleI pvwBorderPosition = ps.Rect;
					// Scales the pixel space into preview units, then shifts it by the preview Y
					// offset.
					RectangleI.Scale(ref pvwBorderPosition, _pvwScaleFactor);
					pvwBorderPosition.Y += _pvwAOR.Y;
					// Bound within the AOR
					RectangleI frameAOR = FrameConfig.FrameAOR;
					RectangleI pvwAOR = RectangleI.Scale(ref frameAOR, _pvwScaleFactor);
					pvwAOR.Y += _pvwAOR.Y;
					// The border edges are clipped three ways: to the scaled pixel space, to the
					// scaled frame AOR and to the preview canvas itself.
					RectangleI finalRect = RectangleI.Intersect(pvwBorderPosition, pvwAOR, _pvwAOR);

					// In the preview branch these edges are absolute preview coordinates; the
					// program branch stores them relative to the frame AOR.
					hlbt.Top = finalRect.Top;
					hlbt.Left = finalRect.Left;
					hlbt.Right = finalRect.Right;
					hlbt.Bottom = finalRect.Bottom;
				}

				// Perform clone offsets and scaling
				RectangleI layerRect = GetAbsoluteRectangle();
				// Replaces layerRect with the leftmost of the layer and its clones, and fills
				// _cloneOffsets in unscaled units, which the loop below then scales.
				SetCloneOffsets(ref layerRect);

				gor = RectangleI.Scale(ref layerRect, _pvwScaleFactor);
				gor.Y += _pvwAOR.Y;

				for (int i = 0; i < _cloneOffsets.Length; ++i)
				{
					_cloneOffsets[i] = DrawingHelper.Scale(_cloneOffsets[i], _pvwScaleFactor);
				}

				// Process border controls
				borderThickness.Width = DrawingHelper.Scale(kf.BorderThickness, _pvwScaleFactor);
				borderThickness.Height = borderThickness.Width;

				borderOutsideSoftness = DrawingHelper.Scale(kf.BorderOutsideSoftness, _pvwScaleFactor);

				borderLumaOffset.Scale(_pvwScaleFactor);

				// Process shadow controls
				if (kf.ShadowIsEnabled)
				{
					shadowOffset.X = DrawingHelper.Scale(kf.ShadowHOffset, _pvwScaleFactor);
					shadowOffset.Y = DrawingHelper.Scale(kf.ShadowVOffset, _pvwScaleFactor);
					shadowSize = DrawingHelper.Scale(kf.ShadowSize, _pvwScaleFactor);
					shadowSoftness = DrawingHelper.Scale(kf.ShadowSoftness, _pvwScaleFactor);
				}
			}
			else
			{
				layerPkt = _layerPkt;
				layerPkt[44] = _streamCtrl.CanvasContentId;

				// Do not display background layer if there is no layer assigned
				if (kf == null || ps == null)
				{
					layerPkt[17] = 0;
					return;
				}

				// Placement rectangle is in full-canvas units
				aor = GetAOIRectangle();

				// Border position is relative to the AOR
				RectangleI frameAOR = FrameConfig?.FrameAOR ?? RectangleI.Empty;
				if (!ps.HideLayers)
				{
					RectangleI layerRect = ps.Rect;

					// Edges are measured from the frame AOR origin, clamped at 0 on the top and
					// left and clipped to the AOR on the bottom and right; for example, with an
					// AOR spanning X 1920 to 3840 and a layer from 1800 to 4000, Left is 0 and
					// Right is 1920.
					hlbt.Top = Math.Max(0, layerRect.Top - frameAOR.Top);
					hlbt.Left = Math.Max(0, layerRect.Left - frameAOR.Left);
					hlbt.Right = Math.Min(layerRect.Right, frameAOR.Right) - frameAOR.Left;
					hlbt.Bottom = Math.Min(layerRect.Bottom, frameAOR.Bottom) - frameAOR.Top;
				}

				// Perform clone offsets and scaling
				RectangleI layerRect2 = GetAbsoluteRectangle();
				SetCloneOffsets(ref layerRect2);

				// Geometry is relative to the frame AOR origin, with the size left unscaled.
				gor = new RectangleI(layerRect2.X - frameAOR.X, layerRect2.Y - frameAOR.Y, layerRect2.Width, layerRect2.Height);

				borderThickness.Width = kf.BorderThickness;
				borderThickness.Height = borderThickness.Width;

				borderOutsideSoftness = kf.BorderOutsideSoftness;

				if (kf.ShadowIsEnabled)
				{
					shadowOffset.X = kf.ShadowHOffset;
					shadowOffset.Y = kf.ShadowVOffset;
					shadowSize = kf.ShadowSize;
					shadowSoftness = kf.ShadowSoftness;
				}
			}

			layerPkt[0] = (ushort)aor.X;
			layerPkt[1] = (ushort)aor.Y;
			layerPkt[2] = (ushort)aor.Width;
			layerPkt[3] = (ushort)aor.Height;
			// Values that may exceed 16 bits are split into a low word and a high word; for
			// example, gor.X = 70000 gives 4464 and 1, and a negative value such as -1 gives
			// 0xFFFF in both words.
			layerPkt[4] = (ushort)(gor.X & 0xFFFF);
			layerPkt[5] = (ushort)((gor.X >> 16) & 0xFFFF);
			layerPkt[6] = (ushort)(gor.Y & 0xFFFF);
			layerPkt[7] = (ushort)((gor.Y >> 16) & 0xFFFF);
			layerPkt[8] = (ushort)(gor.Width & 0xFFFF);
			layerPkt[9] = (ushort)((gor.Width >> 16) & 0xFFFF);
			layerPkt[10] = (ushort)gor.Height;
			layerPkt[11] = (ushort)hlbt.Top;
			layerPkt[12] = (ushort)(hlbt.Left & 0xFFFF);
			layerPkt[13] = (ushort)((hlbt.Left >> 16) & 0xFFFF);
			layerPkt[14] = (ushort)hlbt.Bottom;
			layerPkt[15] = (ushort)(hlbt.Right & 0xFFFF);
			layerPkt[16] = (ushort)((hlbt.Right >> 16) & 0xFFFF);
			// Maps transparency to a count that falls as transparency rises, adding 1 above 127;
			// for example, 0 gives 256, 127 gives 129, 128 gives 127 and 255 gives 0.
			layerPkt[17] = (ushort)(256 - (Transparency > 127 ? Transparency + 1 : Transparency));
			layerPkt[18] = (ushort)(_cloneOffsets[0] & 0xFFFF);
			layerPkt[19] = (ushort)((_cloneOffsets[0] >> 16) & 0xFFFF);
			layerPkt[20] = (ushort)(_cloneOffsets[1] & 0xFFFF);
			layerPkt[21] = (ushort)((_cloneOffsets[1] >> 16) & 0xFFFF);
			layerPkt[22] = (ushort)(_cloneOffsets[2] & 0xFFFF);
			layerPkt[23] = (ushort)((_cloneOffsets[2] >> 16) & 0xFFFF);
			layerPkt[24] = (ushort)(_cloneOffsets[3] & 0xFFFF);
			layerPkt[25] = (ushort)((_cloneOffsets[3] >> 16) & 0xFFFF);
			layerPkt[45] = 0; // Bypass
			layerPkt[29] = (ushort)borderThickness.Width;
			layerPkt[30] = (ushort)borderThickness.Height;
			layerPkt[31] = kf.BorderRed;
			layerPkt[32] = kf.BorderGreen;
			layerPkt[33] = kf.BorderBlue;
			layerPkt[38] = (ushort)shadowOffset.X;
			layerPkt[39] = (ushort)shadowOffset.Y;
			layerPkt[40] = (ushort)shadowSize;
			layerPkt[43] = (ushort)(                     // 0=Opaque, 1023 = Bypass
				(255 - Math.Min(kf.ShadowTransparency, 255)) * 1023 / 255);
			layerPkt[42] = (ushort)shadowSoftness;
			// Right is bit 3, left bit 2, bottom bit 1 and top bit 0; for example, soft left and
			// top edges give 5. The whole word is 0 when the key frame reports no outside
			// softness.
			layerPkt[28] = (ushort)(kf.HasOutsideSoftness() ? ((kf.BorderOutsideSoftRight ? 1 << 3 : 0) +
				(kf.BorderOutsideSoftLeft ? 1 << 2 : 0) +
				(kf.BorderOutsideSoftBottom ? 1 << 1 : 0) +
				(kf.BorderOutsideSoftTop ? 1 : 0)) : 0); // Bitmask, bypass on bits not set
			layerPkt[26] = (ushort)borderOutsideSoftness;
			layerPkt[34] = (ushort)borderLumaOffset.Left;
			layerPkt[35] = (ushort)borderLumaOffset.Right;
			layerPkt[36] = (ushort)borderLumaOffset.Top;
			layerPkt[37] = (ushort)borderLumaOffset.Bottom;

			// Finally, do the base class stuff after the header packet is formed
			base.writeKeyFrame();
		}

		// Figure out the first canvas coordinate of each layer in the animation source.
		private void SetCloneOffsets(ref RectangleI layerRect)
		{
			// Cleared first so that offsets from a previous write with more clones do not linger.
			for (int i = 0; i < _cloneOffsets.Length; ++i) _cloneOffsets[i] = 0;

			RectangleI[] cloneRects = GetCloneRectangles(layerRect);

			// Sorts the layer and its clones by X. The leftmost becomes layerRect, and each of the
			// others stores its X distance from it. For example, a layer at X 100 with clones at
			// 50 and 300 gives layerRect X 50 and offsets 50, 250, 0, 0. Rectangles beyond the
			// fourth extra are dropped.
			var sortedRects = cloneRects.Append(layerRect).OrderBy(r => r.X);
			layerRect = sortedRects.First();
			foreach (var (r, i) in sortedRects.Skip(1).Select((c, i) => (c, i)))
			{
				if (i < _cloneOffsets.Length)
				{
					_cloneOffsets[i] = r.X - layerRect.X;
				}
			}
		}

		/// <summary>
		/// Requests a frame update on the first interrupt after the stored config was reset, and
		/// whenever the input format differs from the copy made at the last key frame write. It
		/// also requests one when the mix effect's aspect ratio moves by more than 0.001. The
		/// incoming format is copied into _inputConfig, the base processing runs, and the content
		/// IDs are refreshed.
		/// </summary>
		public override void VerticalInterruptProcessing(ulong viCount)
		{
			if (CurrentInput is InputEVLEDEX inputEVLEDEX)
			{
				// Update input config here and check for change
				InputConfig incomingConfig = CurrentInput.InputConfig;
				if (_rtdDataIc == null) // First request for this input
				{
					_frameNeedsUpdate = true;
				}
				else if (!_rtdDataIc.FormatEquals(incomingConfig))
				{
					_frameNeedsUpdate = true;
				}
				_inputConfig.CopyFormatFrom(incomingConfig);
			}

			if (CurrentContent is MixEffectBase me)
			{
				// Preview layers read the aspect ratio of the bottom bus; program layers read the
				// top bus.
				MixEffectBus bus = IsPreviewLayer ? MixEffectBus.Bottom : MixEffectBus.Top;
				float newAspectRatio = me.GetEffectiveAspectRatio(bus);

				if (Math.Abs(AspectRatio - newAspectRatio) > 0.001f)
				{
					AspectRatio = newAspectRatio;
					_frameNeedsUpdate = true;
				}
			}

			base.VerticalInterruptProcessing(viCount);
			SetCrosspointAndContentIDs();
		}
	}
}
