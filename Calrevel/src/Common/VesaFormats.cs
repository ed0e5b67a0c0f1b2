/*
 * Builds VESA CVT timings from an active size and rate, then copies the calculated results into
 * input settings, output formats or an EDID detailed timing descriptor. Each Generate method
 * creates a generator and hands it to a To or CopyTo method. The InputConfig and OutputFormat
 * CopyTo methods call Calculate on the generator before reading its fields, so a freshly built
 * generator needs no separate calculation step. Output rates are bucketed into FrameRate values by
 * ConvertToFrameRate.
 */
using System;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Logging;

namespace Calrevel.Common
{

	public static class VesaFormats
	{
		public static VesaCVT12Generator3 GenerateVesaFormat(int hActive, int vActive, bool interlaced, float fieldRate, bool reducedBlanking = false, bool reducedBlanking2 = false)
		{
			// Margins and the video-optimized option are always off; only blanking mode, interlace
			// and rate come from the caller.
			VesaCVT12Generator3 generator = new VesaCVT12Generator3(hActive: hActive, vActive: vActive, verticalFrequency: fieldRate, reducedBlanking: reducedBlanking, interlaced: interlaced, margins: false, reducedBlanking2: reducedBlanking2, video: false);
			return generator;
		}

		public static InputConfig GenerateInputConfig(int hActive, int vActive, bool interlaced, float fieldRate)
		{
			return GenerateInputConfig(hActive, vActive, interlaced, fieldRate, false);
		}

		public static InputConfig GenerateInputConfig(int hActive, int vActive, bool interlaced, float fieldRate, bool reducedBlanking)
		{
			InputConfig config;
			VesaCVT12Generator3 generator;
			generator = GenerateVesaFormat(hActive, vActive, interlaced, fieldRate, reducedBlanking);
			config = ToInputConfig(generator);
			return config;
		}

		public static OutputFormat GenerateOutputFormat(int hActive, int vActive, bool interlaced, float frameRate, bool reducedBlanking = false, bool reducedBlanking2 = false)
		{
			// The frame rate is handed to the generator as its field rate.
			VesaCVT12Generator3 generator = GenerateVesaFormat(hActive: hActive, vActive: vActive, interlaced: interlaced, fieldRate: frameRate, reducedBlanking: reducedBlanking, reducedBlanking2: reducedBlanking2);
			return ToOutputFormat(generator);
		}
		public static OutputFormat GenerateOutputFormat(int hActive, int vActive, bool interlaced, VerticalRefreshRate frameRate, bool reducedBlanking = false, bool reducedBlanking2 = false)
			=> GenerateOutputFormat(hActive, vActive, interlaced, frameRate.ToSingle(), reducedBlanking, reducedBlanking2);

		public static InputConfig ToInputConfig(VesaCVT12Generator3 generator)
		{
			InputConfig config = new InputConfig();
			CopyTo(generator, config);
			return config;
		}
		public static void CopyTo(VesaCVT12Generator3 generator, InputConfig config)
		{
			// A null config is ignored without calculating anything.
			if (config == null) return;
			generator.Calculate();
			// Hold-off is the blanking after the front porch, that is sync width plus back porch;
			// the vertical value is rounded to whole lines.
			config.HHoldOff = generator.HBlanking - generator.HFrontPorch;
			config.VHoldOff = (int)Math.Round(generator.VBlanking - generator.VFrontPorch);
			config.HActive = generator.HActive;
			config.HTotal = generator.HTotal;
			config.Interlaced = generator.Interlaced;
			config.VerticalFreq = generator.ActualRefreshRate;
			config.VActive = generator.VActive;
			config.VTotal = generator.VTotal;
			// Aspect ratio is the plain pixel ratio, so 1920x1080 gives about 1.7778.
			config.AspectRatio = generator.HActive / (float)generator.VActive;
		}


		public static OutputFormat ToOutputFormat(VesaCVT12Generator3 generator)
		{
			OutputFormat config = new OutputFormat();
			CopyTo(generator, config);
			return config;
		}
		public static void CopyTo(VesaCVT12Generator3 generator, OutputFormat config)
		{
			if (config == null) return;
			generator.Calculate();
			config.HActive = generator.HActive;
			config.HFrontPorch = generator.HFrontPorch;
			config.HSyncWidth = generator.HSyncWidth;
			config.HTotal = generator.HTotal;
			config.Interlaced = generator.Interlaced;
			// The bucket comes from the generator's frame rate, not the requested field rate.
			config.RefreshRate = ConvertToFrameRate(generator.FrameRate);
			// The two polarities together choose one of four sync types; positive/positive, and
			// any other combination, fall through to posHV.
			if (generator.HSyncPolarity == SyncPolarity.Negative && generator.VSyncPolarity == SyncPolarity.Negative)
				config.SyncType = OutputSyncType.negHV;
			else
			if (generator.HSyncPolarity == SyncPolarity.Negative && generator.VSyncPolarity == SyncPolarity.Positive)
				config.SyncType = OutputSyncType.negHposV;
			else
			if (generator.HSyncPolarity == SyncPolarity.Positive && generator.VSyncPolarity == SyncPolarity.Negative)
				config.SyncType = OutputSyncType.posHnegV;
			else
				config.SyncType = OutputSyncType.posHV;
			config.VActive = generator.VActive;
			config.VFrontPorch = generator.VFrontPorch;
			config.VSyncWidth = generator.VSyncWidth;
			config.VTotal = generator.VTotal;
		}


		/// <summary>
		/// Each threshold sends a rate up to just below the next nominal value to the lower bucket,
		/// so 59.94 gives FR_59_94 and 60.0 gives FR_60; rates between listed values collapse
		/// downward, so 75 or 85 also give FR_60, and anything from 120 up gives FR_120.
		/// </summary>
		public static FrameRate ConvertToFrameRate(float vFreq)
		{
			if (vFreq < 24) return FrameRate.FR_23_98;
			if (vFreq < 25) return FrameRate.FR_24;
			if (vFreq < 29) return FrameRate.FR_25;
			if (vFreq < 30) return FrameRate.FR_29_97;
			if (vFreq < 47) return FrameRate.FR_30;
			if (vFreq < 48) return FrameRate.FR_47_95;
			if (vFreq < 50) return FrameRate.FR_48;
			if (vFreq < 59) return FrameRate.FR_50;
			if (vFreq < 60) return FrameRate.FR_59_94;
			if (vFreq < 96) return FrameRate.FR_60;
			if (vFreq < 100) return FrameRate.FR_96;
			if (vFreq < 119) return FrameRate.FR_100;
			if (vFreq < 120) return FrameRate.FR_119_88;
			return FrameRate.FR_120;
		}

		public static void CopyTo(VesaCVT12Generator3 generator, EdidData edid)
		{
			CopyTo(generator, edid, 0);
		}
		public static void CopyTo(VesaCVT12Generator3 generator, EdidData edid, int descriptionBlockIndex)
		{
			OutputFormat config = ToOutputFormat(generator);
			// The slot must already hold a detailed timing descriptor; otherwise the as-cast
			// yields null and the first assignment throws.
			EdidDetailedTimingDescriptor descriptor = edid.Get18ByteDescriptor(descriptionBlockIndex) as EdidDetailedTimingDescriptor;
			descriptor.HActive = generator.HActive;
			descriptor.HBlank = generator.HBlanking;
			descriptor.HSyncPolarity = generator.HSyncPolarity;
			descriptor.Interlaced = generator.Interlaced;
			descriptor.HSyncWidth = generator.HSyncWidth;
			descriptor.HFrontPorch = generator.HFrontPorch;
			// Scales the pixel clock by a million into whole hertz, truncating, so 148.5 becomes
			// 148500000.
			descriptor.PixelClockFrequencyHz = (int)(generator.ActualPixelFrequency * 1000000);
			descriptor.VActive = generator.VActive;
			descriptor.VBlank = generator.VBlanking;
			descriptor.VSyncPolarity = generator.VSyncPolarity;
			descriptor.VSyncWidth = (int)Math.Round(generator.VSyncWidth);
			descriptor.VFrontPorch = (int)Math.Round(generator.VFrontPorch);
			// The edited descriptor is stored back into the same slot.
			edid.Set18ByteDescriptor(descriptor, descriptionBlockIndex); 
		}
	}
}
