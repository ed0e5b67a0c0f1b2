/*
 * Converts a device-level SyrovioConfiguration to and from the desktop's editable model
 * interfaces, one field group at a time. CopyFrom fills an IConfigurationModel from a
 * configuration and then counts monitors from the outputs it has just loaded.
 * ToSyrovioConfiguration builds a new configuration from the model, starting each OutputConfig
 * from a Clone of the entry with the same id in a supplied list. Output ids are matched to frame
 * ports by position. Pixel-space grid layout is worked out from the Normal outputs inside each
 * space, and background inputs are renumbered with one counter on save. The helpers for frames,
 * outputs, routers and blends copy fields both ways.
 */
namespace FENVAVEL.Desktop.Services
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using FENVAVEL.Data;
	using FENVAVEL.Desktop.Contracts.Data;
	using FENVAVEL.Desktop.Contracts.Data.Configuration;
	using FENVAVEL.Desktop.Data;
	using FENVAVEL.Desktop.Data.Configuration;
	using FENVAVEL.Drawing;
	using FENVAVEL.Extensions;
	using Calrevel;
	using Calrevel.Common;

	public static class SyrovioConfigurationConverter
	{
		/// <summary>
		/// Marks the model valid and overwrites each part from the configuration. Outputs must be
		/// filled before the monitor loop below, because that loop reads configurationModel.Outputs
		/// and not the raw output configurations.
		/// </summary>
		public static void CopyFrom(this IConfigurationModel configurationModel, SyrovioConfiguration syrovioConfiguration)
		{
			configurationModel.IsValid = true;
			configurationModel.FrameRate = syrovioConfiguration.VIFieldRate;
			configurationModel.BitDepth = syrovioConfiguration.VIBitDepth;
			configurationModel.StereoMode = syrovioConfiguration.StereoMode;
			// The layer mode flag is true only for Layers, and any other value loads as false. On
			// save, false becomes MixEffects.
			configurationModel.LayerMode = syrovioConfiguration.SystemLayerMode == SystemLayerMode.Layers;
			configurationModel.EnableAllPGM = syrovioConfiguration.EnableAllPGM;
			configurationModel.EnableAllPVW = syrovioConfiguration.EnableAllPVW;
			configurationModel.Frames.CopyFrom(syrovioConfiguration.FrameConfigs.Select(f => f.ToFrameModel()));
			configurationModel.MixEffects.CopyFrom(syrovioConfiguration.MixEffects.Select(f => f.ToMixEffectModel()));
			configurationModel.Outputs.CopyFrom(MakeConfigurationOutputsModel(syrovioConfiguration));
			// A pixel space's Preview flag is true when its id appears in
			// PreviewEnabledPixelSpaces. OfType passes on only the BackgroundSource entries, so
			// other BackgroundContent kinds are not loaded here.
			configurationModel.PixelSpaces.CopyFrom(syrovioConfiguration.PixelSpaces.Select(p => p.ToPixelSpaceSetupModel(syrovioConfiguration.PreviewEnabledPixelSpaces.Contains(p.Id), syrovioConfiguration.OutputConfigurations, syrovioConfiguration.BackgroundContents.OfType<BackgroundSource>())));
			configurationModel.Routers.CopyFrom(syrovioConfiguration.Routers.Select(r => r.ToRouterModel()));
			configurationModel.Elements.CopyFrom(syrovioConfiguration.DataTypesToClear.ToConfigurationElementModels());

			// Monitors are rebuilt from scratch on each load. There is one entry per mode and
			// connector pair among the Multiviewer, Aux and OpMon outputs, and Count holds
			// how many outputs share it.
			configurationModel.Monitors.Clear();
			foreach (var output in configurationModel.Outputs)
			{
				if (!((output.Mode == OutputMode.Multiviewer) ||
									(output.Mode == OutputMode.Aux) || (output.Mode == OutputMode.OpMon)))
					continue;

				// An entry matches only when both Mode and Connector are equal. For example, two
				// Multiviewer outputs and one Aux output, all on the same connector, give two
				// entries with counts 2 and 1.
				var monitor = configurationModel.Monitors.FirstOrDefault(m => (m.Mode == output.Mode) && (m.Connector == output.Connector));
				if (monitor == null)
				{
					monitor = new MonitorModel
					{
						Mode = output.Mode,
						Connector = output.Connector,
					};

					configurationModel.Monitors.Add(monitor);
				}

				// This runs for new and existing entries alike, so the output that created an
				// entry is counted as well.
				monitor.Count++;
			}
		}

		/// <summary>
		/// The outputConfigs list supplies the starting objects for the outputs, matched by id, so
		/// fields the output model does not carry keep their earlier values. A false LayerMode
		/// saves as MixEffects. Preview ids are collected from the pixel spaces whose Preview flag
		/// is set.
		/// </summary>
		private static SyrovioConfiguration ToSyrovioConfiguration(this IConfigurationModel configurationModel, IEnumerable<OutputConfig> outputConfigs)
		{
			// One input counter is shared by all pixel spaces and sources and is passed by ref, so
			// input keys are unique across the whole configuration. For example, a source with 2
			// inputs gets keys 0 and 1, and the next source with 3 inputs gets 2, 3 and 4. ToList
			// forces the lambdas to run in pixel-space order.
			var bgSourceInputId = 0;

			return new SyrovioConfiguration
			{
				VIFieldRate = configurationModel.FrameRate,
				VIBitDepth = configurationModel.BitDepth,
				StereoMode = configurationModel.StereoMode,
				SystemLayerMode = configurationModel.LayerMode ? SystemLayerMode.Layers : SystemLayerMode.MixEffects,
				EnableAllPGM = configurationModel.EnableAllPGM,
				EnableAllPVW = configurationModel.EnableAllPVW,
				FrameConfigs = configurationModel.Frames.Select(f => f.ToFrameConfig()).ToList(),
				OutputConfigurations = configurationModel.Outputs.Select(o => CopyOrCreateOutputConfig(o, outputConfigs)).ToList(),
				PixelSpaces = configurationModel.PixelSpaces.Select(p => p.ToPixelSpace()).ToList(),
				PreviewEnabledPixelSpaces = configurationModel.PixelSpaces.Where(p => p.Preview).Select(p => p.Id).ToList(),
				MixEffects = configurationModel.MixEffects.Select(m => m.ToMixEffectConfig(configurationModel.LayerMode)).ToList(),
				BackgroundContents = configurationModel.PixelSpaces.SelectMany(p => p.BackgroundSources.Select(b =>
				{
					// ToBackgroundSource always builds a BackgroundSource, so this cast holds. It
					// does not set PixelSpaceID, so it is set here. On load,
					// ToPixelSpaceSetupModel uses that id to attach the source to its space again.
					var bs = (BackgroundSource)b.ToBackgroundSource(ref bgSourceInputId);
					bs.PixelSpaceID = p.Id;
					return (BackgroundContent)bs;
				})).ToList(),
				Routers = configurationModel.Routers.Select(r => r.ToRouterData()).ToList(),
				DataTypesToClear = configurationModel.Elements.ToDataTypes()
			};
		}

		/// <summary>
		/// Each output's id is treated as its global port index. Frames are taken in FrameConfigs
		/// order, and each adds as many ports as its hardware model reports. For example, with
		/// frames of 4 and 2 outputs, ids 0–3 map to ports 0–3 of the first frame and ids 4–5 to
		/// ports 0–1 of the second. A configuration whose id is past the last port is never loaded.
		/// </summary>
		private static List<IOutputModel> MakeConfigurationOutputsModel(SyrovioConfiguration syrovioConfiguration)
		{
			var outputsModel = new List<IOutputModel>();
			var outputCounter = 0;

			foreach (var frame in syrovioConfiguration.FrameConfigs)
			{
				var minfo = ModelInfoFactory.GetModelInfo(frame.Model);
				for (var i = 0; i < minfo.Outputs; i++)
				{
					var output = syrovioConfiguration.OutputConfigurations.FirstOrDefault(it => it.Id == outputCounter)?.ToOutputModel(frame.Id, i, frame.Model);
                    if (output != null)
						outputsModel.Add(output);
					// The counter advances even when a port has no configuration, so the ids of
					// later ports stay aligned.
					outputCounter++;
				}
			}
			return outputsModel;
		}

		/// <summary>
		/// This starts from a Clone of the configuration with the same id, or from a new
		/// OutputConfig if there is none. CopyTo then overwrites the fields the model carries, and
		/// any other fields keep the values the clone or new object already had.
		/// </summary>
		private static OutputConfig CopyOrCreateOutputConfig(IOutputModel model, IEnumerable<OutputConfig> outputConfigs)
		{
			var outputConfig = outputConfigs.FirstOrDefault(o => o.Id == model.Id)?.Clone() ?? new OutputConfig();

			model.CopyTo(outputConfig);

			return outputConfig;
		}

		#region Frame

		/// <summary>
		/// Layer, input and output counts come from the hardware model's info, not from the stored
		/// configuration. A null or empty IP address is shown as the virtual-frame placeholder
		/// text.
		/// </summary>
		public static IFrameModel ToFrameModel(this FrameConfig config)
		{
			var modelInfo = ModelInfoFactory.GetModelInfo(config.Model);
			var model = new FrameModel
			{
				Id = config.Id,
				IpAddress = config.IPAddress.IsNullOrEmpty() ? "< Virtual Frame >" : config.IPAddress,
				HardwareModel = config.Model,
				HardwareRevision = config.ModelRevision,
				LayerCount = modelInfo.Layers,
				InputCount = modelInfo.Inputs,
				OutputCount = modelInfo.Outputs,
				X = config.FrameAOR.X,
				Y = config.FrameAOR.Y,
				Width = config.FrameAOR.Width,
				Height = config.FrameAOR.Height
			};

			return model;
		}

		/// <summary>
		/// The placeholder text turns back into a null IP address, so an empty address that was
		/// loaded is saved as null. The counts that came from model info are not stored.
		/// </summary>
		public static FrameConfig ToFrameConfig(this IFrameModel model)
		{
			var config = new FrameConfig
			{
				Id = model.Id,
				IPAddress = model.IpAddress == "< Virtual Frame >" ? null : model.IpAddress,
				Model = model.HardwareModel,
				ModelRevision = model.HardwareRevision,
				FrameAOR = new RectangleI(model.X, model.Y, model.Width, model.Height)
			};

			return config;
		}

		#endregion

		#region MixEffects

		public static IMixEffectModel ToMixEffectModel(this MixEffectConfig config)
		{
			var model = new MixEffectModel()
			{
				Id = config.Id,
				Name = config.Name,
				Resolution = config.Resolution
			};

			return model;
		}

		public static MixEffectConfig ToMixEffectConfig(this IMixEffectModel model, bool layerMode)
		{
			var meConfig = new MixEffectConfig();
			model.CopyTo(meConfig, layerMode);

			return meConfig;
		}

		/// <summary>
		/// Type is always set to Normal, whatever the model holds.
		/// </summary>
		public static void CopyTo(this IMixEffectModel model, MixEffectConfig meConfig, bool layerMode)
		{
			meConfig.Id = model.Id;
			meConfig.Name = model.Name;
			meConfig.Resolution = model.Resolution;
			meConfig.Type = MixEffectType.Normal;
		}

		#endregion

		#region PixelSpace

		/// <summary>
		/// Builds a setup model from a pixel space and infers its output grid from one reference
		/// output. That output's resolution and refresh rate also become the setup model's. If no
		/// output qualifies, the grid, resolution and frame-rate fields keep the setup model's
		/// defaults.
		/// </summary>
		public static IPixelSpaceSetupModel ToPixelSpaceSetupModel(this PixelSpace ps, bool enablePreview, List<OutputConfig> outputConfigs, IEnumerable<BackgroundSource> backgroundSources)
		{
			var setupModel = new PixelSpaceSetupModel
			{
				Id = ps.Id,
				Name = ps.Name,
				X = ps.Rect.X,
				Y = ps.Rect.Y,
				Width = ps.Rect.Width,
				Height = ps.Rect.Height,
				Stereoscopic = ps.Stereoscopic,
				Preview = enablePreview,
			};

			// Only Normal outputs with a non-zero active size that lie wholly inside the pixel
			// space count. The size check also keeps the divisions below from dividing by zero.
			var outputs = outputConfigs.Where(o => (o.Mode == OutputMode.Normal) && (o.HActive > 0) && (o.VActive > 0) && ps.Rect.Contains(new RectangleI(o.HStart, o.VStart, o.HActive, o.VActive)));
			var output = outputs.FirstOrDefault();
			if (output != null)
			{
				foreach (var op in outputs)
				{
					// An output replaces the current pick only when it starts strictly left of it
					// and strictly above it. So (0,0) replaces a first pick at (1920,0), but
					// (1920,0) does not replace a first pick at (0,1080).
					if ((op.HStart < output.HStart) && (op.VStart < output.VStart))
						output = op;
				}

				if (ps.Rect.Width > output.HActive)
				{
					// Integer division truncates, and the count is at least 2. A width of 4000
					// with HActive 1920 gives a count of 2 and a spacing of (4000-3840)/1 = 160. A
					// width of 5760 gives 3 and 0. A width of 3000 gives 1, raised to 2, and a
					// spacing of -840. If the space is no wider than one output, the count and
					// spacing keep their defaults.
					setupModel.HCount = System.Math.Max(ps.Rect.Width / output.HActive, 2);
					setupModel.HSpacing = (ps.Rect.Width - (output.HActive * setupModel.HCount)) / (setupModel.HCount - 1);
				}

				if (ps.Rect.Height > output.VActive)
				{
					// This uses the same rule vertically. A height of 2160 with VActive 1080 gives
					// a count of 2 and a spacing of 0.
					setupModel.VCount = System.Math.Max(ps.Rect.Height / output.VActive, 2);
					setupModel.VSpacing = (ps.Rect.Height - (output.VActive * setupModel.VCount)) / (setupModel.VCount - 1);
				}

				setupModel.HActive = output.HActive;
				setupModel.VActive = output.VActive;
				setupModel.FrameRate = output.RefreshRate;
			}
			// This must come after the layout above, because ToBackgroundSourceModel copies
			// FrameRate, HCount and VCount from setupModel. Sources are picked by matching
			// PixelSpaceID.
			setupModel.BackgroundSources.AddRange(backgroundSources.Where(b => b.PixelSpaceID == ps.Id).Select(b => b.ToBackgroundSourceModel(setupModel)));
			return setupModel;
		}

		/// <summary>
		/// The frame rate and grid counts come from the pixel space's setup model, not from the
		/// stored source. Each input keeps its dictionary key as its Id and is named from that
		/// zero-based key plus one, so key 4 becomes "In5".
		/// </summary>
		public static IBackgroundSourceModel ToBackgroundSourceModel(this BackgroundSource bs, PixelSpaceSetupModel pss)
		{
			var crop = bs.Crop;
			var model = new BackgroundSourceModel
			{
				Id = bs.Id,
				Name = bs.Name,
				FrameRate = pss.FrameRate,
				HCount = pss.HCount,
				VCount = pss.VCount,
				CropLeft = crop.Left,
				CropTop = crop.Top,
				CropRight = crop.Right,
				CropBottom = crop.Bottom
			};

			foreach (var input in bs.BackgroundInputs)
			{
				var displayRect = input.Value.DisplayRect;
				model.Inputs.Add(new NamedRectangleModel
				{
					Id = input.Key,
					Name = $"In{input.Key + 1}",
					X = displayRect.X,
					Y = displayRect.Y,
					Width = displayRect.Width,
					Height = displayRect.Height
				});
			}

			return model;
		}

		/// <summary>
		/// The model's input ids are ignored. Inputs are renumbered from startInputId in list
		/// order, and the caller gets the advanced value back through ref. Because the counter only
		/// grows, Dictionary.Add never sees a duplicate key. Only each input's DisplayRect is
		/// stored, and PixelSpaceID is left for the caller to set.
		/// </summary>
		public static BackgroundContent ToBackgroundSource(this IBackgroundSourceModel model, ref int startInputId)
		{
			var bs = new BackgroundSource
			{
				Id = model.Id,
				Name = model.Name,
				HCount = model.HCount,
				VCount = model.VCount,
				Crop = new ThicknessI(model.CropLeft, model.CropTop, model.CropRight, model.CropBottom)
			};

			var inputs = new Dictionary<int, BackgroundSourceInput>();
			foreach (var input in model.Inputs)
				inputs.Add(startInputId++, new BackgroundSourceInput { DisplayRect = new RectangleI(input.X, input.Y, input.Width, input.Height) });
			bs.BackgroundInputs = inputs;

			return bs; 
		}

		/// <summary>
		/// Only the id, name, rectangle and stereo flag are stored. The grid fields are rebuilt
		/// from the outputs on load, and the preview flag is saved through
		/// PreviewEnabledPixelSpaces.
		/// </summary>
		public static PixelSpace ToPixelSpace(this IPixelSpaceSetupModel model)
		{
			return new PixelSpace
			{
				Id = model.Id,
				Name = model.Name,
				Rect = new RectangleI(model.X, model.Y, model.Width, model.Height),
				Stereoscopic = model.Stereoscopic,
			};
		}

		#endregion

		#region Outputs

		/// <summary>
		/// PortId is built from the frame and port index, and the capabilities and resolution
		/// limits come from the hardware model's info for that port. Optional features are read
		/// only when the configuration's runtime type implements the matching interface. The Has
		/// flags are set only for background color, color levels, rotation, blend and MST.
		/// </summary>
		public static IOutputModel ToOutputModel(this OutputConfig config, int frameId, int port, HardwareModel hardwareModel)
		{
			var model = new OutputModel
			{
				Id = config.Id,
				PortId = new VideoPortIdModel(frameId, port),
				HardwareModel = hardwareModel,
				Name = config.Name,
				Connector = config.Connector,
				HActive = config.HActive,
				VActive = config.VActive,
				HTotal = config.HTotal,
				VTotal = config.VTotal,
				HFrontPorch = config.HFrontPorch,
				VFrontPorch = config.VFrontPorch,
				HSyncWidth = config.HSyncWidth,
				VSyncWidth = config.VSyncWidth,
				RefreshRate = config.RefreshRate,
				ColorSpace = config.ColorSpace,
				Chroma = config.Chroma,
				ColorRange = config.ColorRange,
				HDR = config.HDR,
				BitDepth = config.BitDepth,
				Gamma = config.Gamma,
				Interlaced = config.Interlaced,
				FrameLock = config.FrameLock,
				UseAlternateOutputSync = config.UseAlternateOutputSync,
				TimingVerticalOffset = config.GenlockVOffset,
				TimingHorizontalOffset = config.GenlockHOffset,
				Mode = config.Mode,
				X = config.HStart,
				Y = config.VStart,
				Width = config.HActive,
				Height = config.VActive,
				UnscaledAuxSourceType = config.UnscaledAuxSourceType,
				UnscaledAuxSourceId = config.UnscaledAuxSourceId,
			};

			if (config is IOutputConfigBackground iob)
			{
				model.HasBackgroundColor = true;
				model.BackgroundColor = iob.BackgroundColor;
			}

			if (config is IOutputConfigScaled ios)
			{
				model.ScaledSource = ios.ScaledSource;
				model.ScaledDest = ios.ScaledDest;
			}

			// For aux outputs, the position and size show the aux source rectangle instead of the
			// output start and active size. CopyTo writes these values back into AuxSourceRect.
			if (config is IOutputConfigAux ioa)
			{
				model.AuxSource = ioa.AuxSource;
				model.X = ioa.AuxSourceRect.X;
				model.Y = ioa.AuxSourceRect.Y;
				model.Width = ioa.AuxSourceRect.Width;
				model.Height = ioa.AuxSourceRect.Height;
			}

			if (config is IOutputConfigColorLevels iol)
			{
				model.HasColorLevels = true;
				model.Brightness = iol.Levels.Brightness;
				model.Contrast = iol.Levels.Contrast;
				model.Hue = iol.Levels.Hue;
				model.Saturation = iol.Levels.Saturation;
			}

			if (config is IOutputConfigRotation ior)
			{
				model.HasRotation = true;
				model.Rotation = ior.Rotation;
			}

			if (config is IOutputConfigBlend iobl)
			{
				model.HasBlend = true;
				model.BlendData = iobl.Blends.ToBlendModel();
				model.LeftBlendAdjacentOutputId = iobl.LeftBlendAdjacentOutputID;
				model.RightBlendAdjacentOutputId = iobl.RightBlendAdjacentOutputID;
			}

			if (config is IOutputConfigStereo ios2)
			{
				model.StereoFirstEye = ios2.StereoFirstEye;
			}

			if (config is IOutputConfigSDI iosdi)
			{
				model.SDIMode = iosdi.SDIMode;
			}

			if (config is IOutputConfigMST iost)
			{
				model.HasMST = true;
				model.MST = iost.MST;
			}

			var minfo = ModelInfoFactory.GetModelInfo(hardwareModel);
			model.Capabilities = minfo.GetOutputCapabilities(port);

			(model.HActiveMin, model.HActiveMax, model.VActiveMin, model.VActiveMax) = minfo.GetOutputResolutionLimits(port);

			return model;
		}

		/// <summary>
		/// Reverses ToOutputModel, except that HActive and VActive come from the model's own
		/// fields, not from Width and Height. Whether an optional block is written depends only on
		/// the configuration's runtime type. The model's Has flags are not checked.
		/// </summary>
		public static void CopyTo(this IOutputModel model, OutputConfig config)
		{
			config.Id = model.Id;
			config.Name = model.Name;
			config.Connector = model.Connector;
			config.HActive = model.HActive;
			config.VActive = model.VActive;
			config.HTotal = model.HTotal;
			config.VTotal = model.VTotal;
			config.HFrontPorch = model.HFrontPorch;
			config.VFrontPorch = model.VFrontPorch;
			config.HSyncWidth = model.HSyncWidth;
			config.VSyncWidth = model.VSyncWidth;
			config.RefreshRate = model.RefreshRate;
			config.ColorSpace = model.ColorSpace;
			config.Chroma = model.Chroma;
			config.ColorRange = model.ColorRange;
			config.HDR = model.HDR;
			config.BitDepth = model.BitDepth;
			config.Gamma = model.Gamma;
			config.Interlaced = model.Interlaced;
			config.FrameLock = model.FrameLock;
			config.UseAlternateOutputSync = model.UseAlternateOutputSync;
			config.GenlockVOffset = model.TimingVerticalOffset;
			config.GenlockHOffset = model.TimingHorizontalOffset;
			config.Mode = model.Mode;
			config.HStart = model.X;
			config.VStart = model.Y;
			config.UnscaledAuxSourceType = model.UnscaledAuxSourceType;
			config.UnscaledAuxSourceId = model.UnscaledAuxSourceId;

			if (config is IOutputConfigBackground iob)
			{
				iob.BackgroundColor = model.BackgroundColor;
			}

			if (config is IOutputConfigScaled ios)
			{
				ios.ScaledSource = model.ScaledSource;
				ios.ScaledDest = model.ScaledDest;
			}

			if (config is IOutputConfigAux ioa)
			{
				ioa.AuxSource = model.AuxSource;
				ioa.AuxSourceRect = new RectangleI(model.X, model.Y, model.Width, model.Height);
				// The destination rectangle is not stored in the model. It is worked out again on
				// each save from the source size and the active area.
				ioa.AuxDestRect = FitSourceToDestination(model);
			}

			if (config is IOutputConfigColorLevels iol)
			{
				iol.Levels = new ColorLevelsData
				{
					Brightness = model.Brightness,
					Contrast = model.Contrast,
					Hue = model.Hue,
					Saturation = model.Saturation
				};
			}

			if (config is IOutputConfigRotation ior)
			{
				ior.Rotation = model.Rotation;
			}

			if (config is IOutputConfigBlend iobl)
			{
				// A null BlendData stays null, because ToBlendData returns null for null input.
				iobl.Blends = model.BlendData.ToBlendData();
				iobl.LeftBlendAdjacentOutputID = model.LeftBlendAdjacentOutputId;
				iobl.RightBlendAdjacentOutputID = model.RightBlendAdjacentOutputId;
			}

			if (config is IOutputConfigStereo ios2)
			{
				ios2.StereoFirstEye = model.StereoFirstEye;
			}

			if (config is IOutputConfigSDI iosdi)
			{
				iosdi.SDIMode = model.SDIMode;
			}

			if (config is IOutputConfigMST iost)
			{
				iost.MST = model.MST;
			}
		}

		/// <summary>
		/// Converts the whole sequence into a list right away, in input order.
		/// </summary>
		public static IEnumerable<IOutputModel> ToOutputModels(this IEnumerable<OutputData> datas)
		{
			var models = new List<IOutputModel>();
			foreach (var data in datas)
				models.Add(data.ToOutputModel());
			return models;
		}

		/// <summary>
		/// Builds the model from live output data. The Has flags, limits and capabilities come from
		/// the data, not from hardware model info. Position and size start as the output start and
		/// active area, and the branches below may replace them.
		/// </summary>
		public static IOutputModel ToOutputModel(this OutputData data)
		{
			var model = new OutputModel
			{
				Id = data.Id,
				Name = data.Name,
				X = data.HStart,
				Y = data.VStart,
				Width = data.HActive,
				Height = data.VActive,
				HActive = data.HActive,
				VActive = data.VActive,
				RefreshRate = data.RefreshRate,
				Connector = data.Connector,
				Mode = data.Mode,
				PortId = data.PortId.ToVideoPortIdModel(),
				ColorSpace = data.ColorSpace,
				HTotal = data.HTotal,
				VTotal = data.VTotal,
				HFrontPorch = data.HFrontPorch,
				VFrontPorch = data.VFrontPorch,
				HSyncWidth = data.HSyncWidth,
				VSyncWidth = data.VSyncWidth,
				Gamma = data.Gamma,
				Brightness = data.Levels.Brightness,
				Contrast = data.Levels.Contrast,
				Hue = data.Levels.Hue,
				Saturation = data.Levels.Saturation,
				Interlaced = data.Interlaced,
				Rotation = data.Rotation,
				AuxSource = data.AuxSource,
				UseAlternateOutputSync = data.UseAlternateOutputSync,
				TimingHorizontalOffset = data.TimingHorizontalOffset,
				TimingVerticalOffset = data.TimingVerticalOffset,
				ScaledSource = data.ScaledSource.ToRectangleI(),
				ScaledDest = data.ScaledDest.ToRectangleI(),
				BackgroundColor = data.BackgroundColor.ToFenvavelColor(),
				BlendData = data.Blends.ToBlendModel(),
				BitDepth = data.BitDepth,
				Chroma = data.Chroma,
				ColorRange = data.ColorRange,
				FrameLock = data.FrameLock,
				SDIMode = data.SDIMode,
				HDR = data.HDR,
				MST = data.MST,
				StereoFirstEye = data.StereoFirstEye,
				LeftBlendAdjacentOutputId = data.LeftBlendAdjacentOutputId,
				RightBlendAdjacentOutputId = data.RightBlendAdjacentOutputId,
				HActiveMin = data.HActiveMin,
				HActiveMax = data.HActiveMax,
				VActiveMin = data.VActiveMin,
				VActiveMax = data.VActiveMax,

				HasRotation = data.HasRotation,
				HasColorLevels = data.HasColorLevels,
				HasBlend = data.HasBlend,
				HasBackgroundColor = data.HasBackgroundColor,
				HasMST = data.HasMST,
				Capabilities = data.Capabilities,
				HardwareModel = data.HardwareModel,
				UnscaledAuxSourceType = data.UnscaledAuxSourceType,
				UnscaledAuxSourceId = data.UnscaledAuxSourceId,
			};

			// A scaled output shows its scaled source region.
			if (data.Mode == OutputMode.Scaled)
			{
				model.X = data.ScaledSource.X;
				model.Y = data.ScaledSource.Y;
				model.Width = data.ScaledSource.Width;
				model.Height = data.ScaledSource.Height;
			}
			else if ((data.Connector == ConnectorType.DisplayPort) && (data.MST != 0))
			{
				// On a DisplayPort output with a non-zero MST value, the width and height become
				// the size MST.GetMatrixSize returns for the active resolution, while X and Y keep
				// the output start.
				var size = data.MST.GetMatrixSize(data.HActive, data.VActive);
				model.Width = size.Width;
				model.Height = size.Height;
			}

			return model;
		}
		
		/// <summary>
		/// Fits the source size (Width by Height) into the active area, keeping its aspect ratio,
		/// never making it larger than it is, and centering it. For 1920x1080 into 1280x1024:
		/// dx=1280, dy=1024, the height becomes 720 and the width 1280, giving (0,152,1280,720).
		/// For 1000x2000 into 1920x1080, the height of 2000 is capped at 1080 and the width becomes
		/// 540, giving (690,0,540,1080). A zero or negative size returns a default rectangle.
		/// </summary>
		private static RectangleI FitSourceToDestination(IOutputModel model)
		{
			var retVal = new RectangleI();
			if (model.Height > 0 && model.Width > 0)
			{
				var dx = model.Width < model.HActive ? model.Width : model.HActive;
				var dy = model.Height < model.VActive ? model.Height : model.VActive;
				var aspectRatio = model.Width / (model.Height * 1.0);
				// Convert.ToInt32 rounds to the nearest integer, and exact halves go to the even
				// neighbor.
				var newHeight = System.Convert.ToInt32(dx / aspectRatio);
				var newWidth = System.Convert.ToInt32(newHeight * aspectRatio);
				
				if (newHeight > dy)
				{
					newHeight = dy;
					newWidth = System.Convert.ToInt32(newHeight * aspectRatio);
				}

				retVal.X = (model.HActive - newWidth) / 2;
				retVal.Y = (model.VActive - newHeight) / 2;
				retVal.Width = newWidth;
				retVal.Height = newHeight;
			}

			return retVal;
		}

		#endregion

		#region Routrer

		/// <summary>
		/// The model gets its own SortedList copied from data.Patch, so later edits to the model's
		/// patch leave the RouterData untouched.
		/// </summary>
		public static IRouterModel ToRouterModel(this RouterData data)
		{
			var model = new RouterModel
			{
				Id = data.Id,
				Name = data.Name,
				Type = data.RouterType,
				Connector = data.ConnectorType,
				InputCount = data.Inputs,
				OutputCount = data.Outputs,
				IpAddress = data.IPAddress,
				LevelControlledRouter = data.LevelControlledRouter,
				LevelCount = data.LevelCount,
				ControlLevel = data.ControlLevel,
				Patch = new SortedList<int, RouterPatch>(data.Patch),
			};

			return model;
		}

		/// <summary>
		/// A null Patch stays null. Otherwise it is copied into a new SortedList.
		/// </summary>
		public static RouterData ToRouterData(this IRouterModel model)
		{
			var data = new RouterData(model.Id, model.InputCount, model.OutputCount, model.Type, model.Name, false)
			{
				ConnectorType = model.Connector,
				IPAddress = model.IpAddress,
				LevelControlledRouter = model.LevelControlledRouter,
				LevelCount = model.LevelCount,
				ControlLevel = model.ControlLevel,
				Patch = model.Patch != null ? new SortedList<int, RouterPatch>(model.Patch) : null,
			};
			return data;
		}

		#endregion

		#region Blend

		/// <summary>
		/// A null input returns null. Every edge model receives the blend-wide calculation type,
		/// and edges follow the dictionary's enumeration order.
		/// </summary>
		public static IBlendModel ToBlendModel(this BlendData data)
		{
			if (data == null)
				return null;

			return new BlendModel
			{
				BlackLevel = data.BlackLevel,
				BlendCalculation = data.BlendCalcType,
				Edges = new System.Collections.ObjectModel.ObservableCollection<IBlendEdgeModel>(data.Edges.ToBlendEdgeModels(data.BlendCalcType))
			};
		}

		public static IEnumerable<IBlendEdgeModel> ToBlendEdgeModels(this IDictionary<BlendEdgeLocation, BlendEdge> edges, BlendCalculationType calculationType)
		{
			var retVal = new List<IBlendEdgeModel>();
			foreach (var edge in edges)
				retVal.Add(edge.Value.ToBlendEdgeModel(edge.Key, calculationType));
			return retVal;
		}

		public static IBlendEdgeModel ToBlendEdgeModel(this BlendEdge edge, BlendEdgeLocation outputEdge, BlendCalculationType calculationType)
		{
			return new BlendEdgeModel
			{
				EdgeLocation = outputEdge,
				BlendCalculationType = calculationType,
				BezierControl1 = edge.BezierControl1,
				BezierControl2 = edge.BezierControl2,
				GammaControl1 = edge.GammaControl1,
				VelocityControl1 = edge.VelocityControl1,
				VelocityControl2 = edge.VelocityControl2,
				IsBlendEnabled = edge.BlendEnabled,
				BlendSize = edge.BlendSize,
				IsBlackLevelEnabled = edge.BlacklevelEnabled,
				BlackLevelRampStart = edge.BlcRampStart,
				BlackLevelRampEnd = edge.BlcRampEnd,
				BlackLevelRampRound1 = edge.BlcRampRound1,
				BlackLevelRampRound2 = edge.BlcRampRound2
			};
		}

		/// <summary>
		/// A null input returns null. bd is created first because each edge is built with it as a
		/// constructor argument. For each side, the first edge model with that location is used,
		/// and a side with no edge is left null. Each edge model's own BlendCalculationType is not
		/// read, only model.BlendCalculation.
		/// </summary>
		public static BlendData ToBlendData(this IBlendModel model)
		{
			if (model == null)
				return null;

			var bd = new BlendData { BlackLevel = model.BlackLevel, BlendCalcType = model.BlendCalculation };
			bd.Top = model.Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Top)?.ToBlendEdge(bd);
			bd.Bottom = model.Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Bottom)?.ToBlendEdge(bd);
			bd.Left = model.Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Left)?.ToBlendEdge(bd);
			bd.Right = model.Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Right)?.ToBlendEdge(bd);
			return bd;
		}

		public static BlendEdge ToBlendEdge(this IBlendEdgeModel edgeModel, BlendData data)
		{
			return new BlendEdge(data)
			{
				BlendEnabled = edgeModel.IsBlendEnabled,
				BezierControl1 = edgeModel.BezierControl1,
				BezierControl2 = edgeModel.BezierControl2,
				GammaControl1 = edgeModel.GammaControl1,
				VelocityControl1 = edgeModel.VelocityControl1,
				VelocityControl2 = edgeModel.VelocityControl2,
				BlendSize = edgeModel.BlendSize,
				BlacklevelEnabled = edgeModel.IsBlackLevelEnabled,
				BlcRampStart = edgeModel.BlackLevelRampStart,
				BlcRampEnd = edgeModel.BlackLevelRampEnd,
				BlcRampRound1 = edgeModel.BlackLevelRampRound1,
				BlcRampRound2 = edgeModel.BlackLevelRampRound2,
			};
		}

		#endregion
	}
}
