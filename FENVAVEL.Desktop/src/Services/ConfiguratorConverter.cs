/*
 * Converts configuration data in both directions between a device-side Configurator and the
 * desktop's editable model interfaces. CopyFrom fills an IConfigurationModel from a Configurator
 * in one pass: scalar settings first, then frames, pixel spaces with their background sources, mix
 * effects, and monitors grouped by connector. CopyTo writes the scalars back and then runs
 * UpdateFrames, UpdateMonitors, UpdateMixEffects and UpdatePixelSpaces. The frame, mix-effect and
 * pixel-space updates keep existing property objects by index, append the extra ones and trim the
 * tail, while monitors are rebuilt from scratch. Small switch helpers translate hardware model
 * ids, connectors, resolutions and frame rates; values they do not list fall to -1, Unknown, UNK
 * or HD.
 */
namespace FENVAVEL.Desktop.Services
{
	using FENVAVEL.Data;
	using FENVAVEL.Desktop.Contracts.Data;
	using FENVAVEL.Desktop.Contracts.Data.Configuration;
	using FENVAVEL.Desktop.Data;
	using FENVAVEL.Desktop.Data.Configuration;
	using FENVAVEL.Drawing;
	using FENVAVEL.Echo.Configuration;
	using FENVAVEL.Extensions;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Calrevel;
	using Calrevel.Common;

	using EchoConnector = FENVAVEL.Echo.Configuration.IoConnector;
	using ConnectorType = FENVAVEL.Data.ConnectorType;

	/// <summary>
	/// Every member is static and most are extension methods, so calls read as model.CopyTo(target)
	/// or prop.ToXxxModel().
	/// </summary>
	public static class ConfiguratorConverter
	{
		/// <summary>
		/// Only the three listed models have ids 0 to 2; anything else gives -1, which
		/// GetHardwareModelFromModelId maps back to Unknown.
		/// </summary>
		public static int ToHardwareModelId(this FENVAVEL.Data.HardwareModel model)
		{
			switch (model)
			{
				case FENVAVEL.Data.HardwareModel.E4K_EVLEDEX_HDMI_4x4: return 0;
				case FENVAVEL.Data.HardwareModel.E4K_EVLEDEX_SDI_4x4: return 1;
				case FENVAVEL.Data.HardwareModel.E4K_EVLEDEX_DP_4x4: return 2;
				default:  return -1;
			}
		}

		public static FENVAVEL.Data.HardwareModel GetHardwareModelFromModelId(int hardwareModelId)
		{
			switch (hardwareModelId)
			{
				case 0: return FENVAVEL.Data.HardwareModel.E4K_EVLEDEX_HDMI_4x4;
				case 1: return FENVAVEL.Data.HardwareModel.E4K_EVLEDEX_SDI_4x4;
				case 2: return FENVAVEL.Data.HardwareModel.E4K_EVLEDEX_DP_4x4;
				default: return FENVAVEL.Data.HardwareModel.Unknown;
			}
		}

		/// <summary>
		/// Only three connectors map across; every other value becomes Unknown, which ToIoConnector
		/// turns into UNK, so an unlisted connector comes back from a round trip as UNK.
		/// </summary>
		public static FENVAVEL.Data.ConnectorType ToConnectorType(this FENVAVEL.Echo.Configuration.IoConnector ioConnector)
		{
			switch (ioConnector)
			{
				case FENVAVEL.Echo.Configuration.IoConnector.SDI12G: return FENVAVEL.Data.ConnectorType.SDI;
				case FENVAVEL.Echo.Configuration.IoConnector.HDMI20: return FENVAVEL.Data.ConnectorType.HDMI;
				case FENVAVEL.Echo.Configuration.IoConnector.DP14: return FENVAVEL.Data.ConnectorType.DisplayPort;
				default: return FENVAVEL.Data.ConnectorType.Unknown;
			}
		}

		public static FENVAVEL.Echo.Configuration.IoConnector ToIoConnector(this FENVAVEL.Data.ConnectorType connector)
		{
			switch (connector)
			{
				case FENVAVEL.Data.ConnectorType.SDI: return FENVAVEL.Echo.Configuration.IoConnector.SDI12G;
				case FENVAVEL.Data.ConnectorType.HDMI: return FENVAVEL.Echo.Configuration.IoConnector.HDMI20;
				case FENVAVEL.Data.ConnectorType.DisplayPort: return FENVAVEL.Echo.Configuration.IoConnector.DP14;
				default: return FENVAVEL.Echo.Configuration.IoConnector.UNK;
			}
		}

		/// <summary>
		/// With value 31 and isFractional true, the result is the FrameRate whose underlying value
		/// is 30; with false, 31 is cast unchanged. The enum cast does not check that the number is
		/// a defined member.
		/// </summary>
		public static FENVAVEL.Data.FrameRate GetFrameRate(int value, bool isFractional)
		{
			//Fractional frame rates are stored one above the actual value
			if (isFractional)
				value -= 1;

			return (FENVAVEL.Data.FrameRate)value;
		}

		/// <summary>
		/// HD and UHD map straight across; any other mix-effect resolution becomes UNK.
		/// </summary>
		public static FixedResolution ToFixedResolution(this MixEffectResolution resolution)
		{
			switch (resolution)
			{
				case MixEffectResolution.HD: return FixedResolution.HD;
				case MixEffectResolution.UHD: return FixedResolution.UHD;
			}
			return FixedResolution.UNK;
		}

		/// <summary>
		/// The reverse mapping is not symmetric: only UHD stays UHD, and UNK or anything else is
		/// read as HD.
		/// </summary>
		public static MixEffectResolution ToMixEffectResolution(this FixedResolution resolution)
		{
			switch (resolution)
			{
				case FixedResolution.UHD: return MixEffectResolution.UHD;
			}
			return MixEffectResolution.HD;
		}

		public static void CopyFrom(this IConfigurationModel configurationModel, Configurator configurator)
		{
			// Configuration
			configurationModel.FrameRate = GetFrameRate(configurator.FrameRate, configurator.IsFractional);
			// Both rates are decoded with the configurator's single IsFractional flag, so they are
			// either both fractional or both whole.
			configurationModel.MixEffectFrameRate = GetFrameRate(configurator.MixEffectFrameRate, configurator.IsFractional);
			// Layer mode is on only for SystemLayerMode.Layers; CopyTo writes MixEffects back for
			// false, so any other stored mode is replaced on the next write.
			configurationModel.LayerMode = configurator.SystemLayerMode == SystemLayerMode.Layers;
			configurationModel.UHDMixEffectCount = configurator.MixEffectUhdCount;
			configurationModel.HDMixEffectCount = configurator.MixEffectHdCount;

			// Frames
			configurationModel.Frames.CopyFrom(configurator.Frames.Select(f => ToFrameModel(f)));

			// PixelSpaces
			configurationModel.PixelSpaces.CopyFrom(configurator.PixelSpaces.Select(p => ToPixelSpaceSetupModel(p, configurator.BackgroundSources)));

			// MixEffects
			configurationModel.MixEffects.CopyFrom(configurator.MixEffects.Select(m => SyrovioConfigurationConverter.ToMixEffectModel(m)));

			// Monitors
			configurationModel.Monitors.Clear();
			// GroupBy makes one MonitorModel per distinct connector, keyed in order of first
			// appearance; multiviewers on HDMI, SDI, HDMI give an HDMI entry with Count 2 and an
			// SDI entry with Count 1.
			var mvGroups = configurator.Multiviewers.GroupBy(c => c.Connector).ToList();
			foreach (var mvGroup in mvGroups)
				configurationModel.Monitors.Add(new MonitorModel { Mode = OutputMode.Multiviewer, Connector = ToConnectorType(mvGroup.Key), Count = mvGroup.Count() });

			var auxGroups = configurator.AuxOutputs.GroupBy(c => c.Connector).ToList();
			foreach (var auxGroup in auxGroups)
				configurationModel.Monitors.Add(new MonitorModel { Mode = OutputMode.Aux, Connector = ToConnectorType(auxGroup.Key), Count = auxGroup.Count() });
		}

		public static void CopyTo(this IConfigurationModel model, Configurator configurator)
		{
			// Configuration
			configurator.SystemLayerMode = model.LayerMode ? SystemLayerMode.Layers : SystemLayerMode.MixEffects;
			configurator.MixEffectUhdCount = model.UHDMixEffectCount;
			configurator.MixEffectHdCount = model.HDMixEffectCount;
			configurator.FrameRate = model.FrameRate.Round();
			configurator.MixEffectFrameRate = model.MixEffectFrameRate.Round();
			// The fractional flag comes from FrameRate alone and is shared with MixEffectFrameRate
			// when CopyFrom reads it back.
			configurator.IsFractional = model.FrameRate.IsFractional();

			// Frames, monitors and mix effects are written before pixel spaces; UpdatePixelSpaces
			// then merges background sources against the configurator's list.
			UpdateFrames(configurator, model.Frames);
			UpdateMonitors(configurator, model.Monitors);
			UpdateMixEffects(configurator, model.MixEffects, model.LayerMode);
			UpdatePixelSpaces(configurator, model.PixelSpaces);
		}

		/// <summary>
		/// Both output lists are cleared and rebuilt from the monitor entries, so no previous
		/// MultiviewerProperties or AuxOutputProperties object survives the call.
		/// </summary>
		public static void UpdateMonitors(this Configurator configurator, IList<IMonitorModel> monitors)
		{
			configurator.Multiviewers.Clear();
			configurator.AuxOutputs.Clear();

			foreach (var monitor in monitors)
			{

				switch (monitor.Mode)
				{
					case OutputMode.Multiviewer:
						for (int i = 0; i < monitor.Count; i++)
							configurator.Multiviewers.Add(new MultiviewerProperties(configurator.Multiviewers.Count) { Connector = ToIoConnector(monitor.Connector) } );
						break;
					case OutputMode.Aux:
						for (int i = 0; i < monitor.Count; i++)
							configurator.AuxOutputs.Add(new AuxOutputProperties(configurator.AuxOutputs.Count) { Connector = ToIoConnector(monitor.Connector) });
							break;
					// Monitors in any other mode are skipped and produce no output.
					default: break;
				}
			}
		}

		/// <summary>
		/// Updates in place, then grows or shrinks to match. With 3 models and 5 existing frames, n
		/// is 3, the first three are overwritten, nothing is appended and the last two are removed.
		/// Objects at matching indexes keep their identity.
		/// </summary>
		public static void UpdateFrames(this Configurator configurator, IList<IFrameModel> frames)
		{
			var n = Math.Min(frames.Count, configurator.Frames.Count);

			for (var i = 0; i < n; i++)
				frames[i].CopyTo(configurator.Frames[i]);

			for (var i = n; i < frames.Count; i++)
				configurator.Frames.Add(frames[i].ToFrameProperties());

			while (configurator.Frames.Count > frames.Count)
				configurator.Frames.RemoveAt(configurator.Frames.Count - 1);
		}

		/// <summary>
		/// Same index-based sync as UpdateFrames; layerMode is passed to every copy and to every
		/// newly created mix effect.
		/// </summary>
		public static void UpdateMixEffects(this Configurator configurator, IList<IMixEffectModel> mixEffect, bool layerMode)
		{
			var n = Math.Min(mixEffect.Count, configurator.MixEffects.Count);

			for (var i = 0; i < n; i++)
				mixEffect[i].CopyTo(configurator.MixEffects[i], layerMode);

			for (var i = n; i < mixEffect.Count; i++)
				configurator.MixEffects.Add(mixEffect[i].ToMixEffectConfig(layerMode));

			while (configurator.MixEffects.Count > mixEffect.Count)
				configurator.MixEffects.RemoveAt(configurator.MixEffects.Count - 1);
		}

		/// <summary>
		/// Pixel spaces are synced by index first; background sources are merged afterwards by Id,
		/// because they live in a separate flat list on the configurator.
		/// </summary>
		public static void UpdatePixelSpaces(this Configurator configurator, IList<IPixelSpaceSetupModel> pixelSpaces)
		{
			var n = Math.Min(pixelSpaces.Count, configurator.PixelSpaces.Count);

			for (var i = 0; i < n; i++)
				pixelSpaces[i].CopyTo(configurator.PixelSpaces[i]);

			for (var i = n; i < pixelSpaces.Count; i++)
				configurator.PixelSpaces.Add(pixelSpaces[i].ToPixelSpaceProperties());

			while (configurator.PixelSpaces.Count > pixelSpaces.Count)
				configurator.PixelSpaces.RemoveAt(configurator.PixelSpaces.Count - 1);

			foreach (var ps in pixelSpaces)
			{
				// The parent is looked up by Id after the sync, so new sources link to the freshly
				// added or updated PixelSpaceProperties.
				var localPs = configurator.PixelSpaces.FirstOrDefault(p => p.Id == ps.Id);
				foreach (var bs in ps.BackgroundSources)
				{
					// Matching is by Id across all background sources, not only those of this
					// pixel space; a match is updated in place and keeps its existing pixel-space
					// link.
					var localBs = configurator.BackgroundSources.FirstOrDefault(b => b.Id == bs.Id);
					if (localBs != null)
						bs.CopyTo(localBs);
					else
						configurator.BackgroundSources.Add(bs.ToBackgroundSourceProperties(localPs));
				}
			}

			//remove deleted background sources
			var bsIds = pixelSpaces.SelectMany(p => p.BackgroundSources).Select(bs => bs.Id).ToList();
			// A configurator source survives only if some model pixel space lists its Id; with
			// model Ids 1 and 2 and configurator Ids 1, 2 and 3, source 3 is removed.
			var deletedBsProps = configurator.BackgroundSources.Where(bs => !bsIds.Contains(bs.Id)).ToList();
			deletedBsProps.ForEach(bs => configurator.BackgroundSources.Remove(bs));
		}

		/// <summary>
		/// Only the hardware model, Id, RenewalMasterId and the relative AOR rectangle are carried
		/// into the new frame model.
		/// </summary>
		public static IFrameModel ToFrameModel(this FrameProperties frameProp)
		{
			// An unknown Unique id maps to Unknown, and ToHardwareModelId turns Unknown back into -1.
			var frame = GetHardwareModelFromModelId(frameProp.Unique).ToFrameModel(-1, 0);
			frame.Id = frameProp.Id;
			frame.RenewalMasterId = frameProp.RenewalMasterId;
			var rect = frameProp.AOR.Relative;
			frame.X = rect.X;
			frame.Y = rect.Y;
			frame.Width = rect.Width;
			frame.Height = rect.Height;
			return frame;
		}

		/// <summary>
		/// A null source leaves the model unchanged.
		/// </summary>
		public static void CopyFrom(this IFrameModel model, FrameProperties frameProp)
		{
			if (frameProp == null)
				return;

			model.Id = frameProp.Id;
			model.HardwareModel = GetHardwareModelFromModelId(frameProp.Unique);
			model.RenewalMasterId = frameProp.RenewalMasterId;

			var rect = frameProp.AOR.Relative;
			model.X = rect.X;
			model.Y = rect.Y;
			model.Width = rect.Width;
			model.Height = rect.Height;
		}

		/// <summary>
		/// Unique is rewritten from the hardware model, so any model outside the three known ones
		/// is stored as -1.
		/// </summary>
		public static void CopyTo(this IFrameModel model, FrameProperties frameProp)
		{
			if (frameProp == null)
				return;

			frameProp.Id = model.Id;
			frameProp.Unique = ToHardwareModelId(model.HardwareModel);
			frameProp.RenewalMasterId = model.RenewalMasterId;
			// The relative AOR is replaced with a new rectangle built from the model's four
			// values.
			var rect = new RectangleI(model.X, model.Y, model.Width, model.Height);
			frameProp.AOR.Relative = rect;
		}

		/// <summary>
		/// A fresh FrameProperties goes through the same CopyTo as an in-place update, so both
		/// paths store identical values.
		/// </summary>
		public static FrameProperties ToFrameProperties(this IFrameModel model)
		{
			var frameProperties = new FrameProperties();
			model.CopyTo(frameProperties);
			return frameProperties;
		}

		/// <summary>
		/// Resolution passes through ToMixEffectResolution, so an UNK resolution in the properties
		/// appears as HD here.
		/// </summary>
		public static IMixEffectModel ToMixEffectModel(this MixEffectProperties meProp)
		{
			return new MixEffectModel
			{
				Id = meProp.Id,
				Name = meProp.Name,
				Resolution = meProp.Resolution.ToMixEffectResolution(),
			};
		}

		public static void CopyTo(this IMixEffectModel model, MixEffectProperties meProp)
		{
			meProp.Id = model.Id;
			meProp.Name = model.Name;
			meProp.Resolution = model.Resolution.ToFixedResolution();
		}

		public static MixEffectProperties ToMixEffectProperties(this IMixEffectModel model)
		{
			var mixEffectProperties = new MixEffectProperties();
			model.CopyTo(mixEffectProperties);
			return mixEffectProperties;
		}

		/// <summary>
		/// Background sources are chosen by the Id of their PixelSpace reference, not their
		/// PixelSpaceId field.
		/// </summary>
		public static IPixelSpaceSetupModel ToPixelSpaceSetupModel(this PixelSpaceProperties psProp, IEnumerable<BackgroundSourceProperties> backgroundSources)
		{
			var relativeRectangle = psProp.Position.Relative;

			var pixelSpace = new PixelSpaceSetupModel
			{
				Id = psProp.Id,
				Name = psProp.Name,
				Connector = psProp.Connector.ToConnectorType(),
				FrameRate = (FENVAVEL.Data.FrameRate)(psProp.IsFractional ? psProp.FrameRate - 1 : psProp.FrameRate),
				X = relativeRectangle.X,
				Y = relativeRectangle.Y,
				Width = relativeRectangle.Width,
				Height = relativeRectangle.Height,
				HActive = psProp.HActive,
				VActive = psProp.VActive,
				HSpacing = psProp.HGap,
				VSpacing = psProp.VGap,
				HCount = psProp.HCount,
				VCount = psProp.VCount,
				Preview = psProp.WithPreview,
			};
			
			pixelSpace.Outputs.AddRange(psProp.Channels.Select(c => c.ToNamedRectangleModel()));
			// Each matching source is converted on its own, so the pixel-space model owns copies,
			// not the property objects.
			pixelSpace.BackgroundSources.AddRange(backgroundSources.Where(b => b.PixelSpace.Id == psProp.Id).Select(b => b.ToBackgroundSourceModel()));
			return pixelSpace;
		}

		/// <summary>
		/// When no list is given, only the pixel space's own fields are written and background
		/// sources are left alone.
		/// </summary>
		public static void CopyTo(this IPixelSpaceSetupModel ps, PixelSpaceProperties psProp, List<BackgroundSourceProperties> backgroundSources = null)
		{
			if (psProp == null)
				return;

			psProp.Id = ps.Id;

			// An empty or null model name keeps the existing stored name.
			if (ps.Name.IsNotNullOrEmpty())
				psProp.Name = ps.Name;

			psProp.Connector = ps.Connector.ToIoConnector();
			psProp.FrameRate = ps.FrameRate.Round();
			psProp.IsFractional = ps.FrameRate.IsFractional();
			psProp.HActive = ps.HActive;
			psProp.VActive = ps.VActive;
			psProp.HCount = ps.HCount;
			psProp.VCount = ps.VCount;
			psProp.HGap = ps.HSpacing;
			psProp.VGap = ps.VSpacing;
			psProp.WithPreview = ps.Preview;
			psProp.Position.Relative = new RectangleI(ps.X, ps.Y, ps.Width, ps.Height);

			if (backgroundSources != null)
			{
				foreach (var bs in ps.BackgroundSources)
				{
					var conBs = backgroundSources.FirstOrDefault(b => b.Id == bs.Id);
					if (conBs != null)
						bs.CopyTo(conBs);
					else
						backgroundSources.Add(bs.ToBackgroundSourceProperties(psProp));
				}

				//remove deleted background sources
				var bsIds = ps.BackgroundSources.Select(bs => bs.Id).ToList();
				// Deletion is limited to sources whose PixelSpaceId equals this pixel space's Id,
				// so sources of other pixel spaces in the shared list are untouched.
				var deletedBsProps = backgroundSources.Where(bs => bs.PixelSpaceId == ps.Id && !bsIds.Contains(bs.Id)).ToList();
				deletedBsProps.ForEach(bs => backgroundSources.Remove(bs));
			}
		}

		public static PixelSpaceProperties ToPixelSpaceProperties(this IPixelSpaceSetupModel ps)
		{
			// The constructor takes the Id up front; CopyTo then sets it again, along with every
			// other field.
			var pixelSpaceProperties = new PixelSpaceProperties(ps.Id);
			ps.CopyTo(pixelSpaceProperties);
			return pixelSpaceProperties;
		}

		public static void CopyTo(this IBackgroundSourceModel model, BackgroundSourceProperties bsProp)
		{
			bsProp.Id = model.Id;
			bsProp.IsFractional = model.FrameRate.IsFractional();
			// Stored as one above the enum value when fractional, the inverse of the subtraction
			// in GetFrameRate and ToBackgroundSourceModel; enum value 30 fractional is stored as
			// 31.
			bsProp.FrameRate = bsProp.IsFractional ? (int)model.FrameRate + 1 : (int)model.FrameRate;
			bsProp.HActive = model.HActive;
			bsProp.VActive = model.VActive;
			bsProp.HCount = model.HCount;
			bsProp.VCount = model.VCount;
			bsProp.Position.Crop = new ThicknessI(model.CropLeft, model.CropTop, model.CropRight, model.CropBottom);

			if (!model.Name.IsNullOrEmpty())
				bsProp.Name = model.Name;
		}

		/// <summary>
		/// The parent is set both by Id and by reference, because ToPixelSpaceSetupModel filters on
		/// the reference and the CopyTo merge filters on the Id.
		/// </summary>
		public static BackgroundSourceProperties ToBackgroundSourceProperties(this IBackgroundSourceModel model, PixelSpaceProperties parentPS)
		{
			var bsProp = new BackgroundSourceProperties(model.Id);
			model.CopyTo(bsProp);
			bsProp.PixelSpaceId = parentPS.Id;
			bsProp.PixelSpace = parentPS;
			return bsProp;
		}

		/// <summary>
		/// Crop edges map one to one, in the same left, top, right, bottom order that CopyTo uses
		/// when it rebuilds the ThicknessI.
		/// </summary>
		public static IBackgroundSourceModel ToBackgroundSourceModel(this BackgroundSourceProperties bsProp)
		{
			var rawRect = bsProp.Position.Crop;

			var bs = new BackgroundSourceModel
			{
				Id = bsProp.Id,
				Name = bsProp.Name,
				FrameRate = (FENVAVEL.Data.FrameRate)(bsProp.IsFractional ? bsProp.FrameRate - 1 : bsProp.FrameRate),
				HActive = bsProp.HActive,
				VActive = bsProp.VActive,
				HCount = bsProp.HCount,
				VCount = bsProp.VCount,
				CropLeft = rawRect.Left,
				CropTop = rawRect.Top,
				CropRight = rawRect.Right,
				CropBottom = rawRect.Bottom
			};
			// Channels become the source's Inputs, whereas a pixel space's channels become its
			// Outputs.
			bs.Inputs.AddRange(bsProp.Channels.Select(c => c.ToNamedRectangleModel()));
			return bs;
		}

		/// <summary>
		/// Only the channel's relative position is read; no conversion back to ChannelProperties
		/// exists among these helpers.
		/// </summary>
		private static INamedRectangleModel ToNamedRectangleModel(this ChannelProperties ch)
		{
			var rect = ch.Position.Relative;
			return new NamedRectangleModel
			{
				Id = ch.Id,
				Name = ch.Name,
				X = rect.X,
				Y = rect.Y,
				Width = rect.Width,
				Height = rect.Height
			};
		}
	}
}
