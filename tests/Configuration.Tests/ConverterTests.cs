/*
 * Converts a small configurator system to the Syrovio configuration and back, then compares the
 * fields the round trip must keep. Two shorter cases check that a channel's rate maps to an output
 * refresh rate and that an output's mode survives a trip through a channel.
 */
using Calrevel.Common;
using FENVAVEL.Data;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Echo.Configuration.Converters;
using Xunit;

namespace Configuration.Tests;

public class ConverterTests
{
	[Fact]
	public void SyrovioConfigurationAndBackKeepsTheValues()
	{
		var sys = ConfiguratorTests.SmallSystem();
		(sys.Frames[0].Unique, sys.Frames[1].Unique) = (1, 2);
		sys.PixelSpaces[0].Connector = sys.BackgroundSources[0].Connector = IoConnector.SDI12G;
		sys.Multiviewers.Add(new MultiviewerProperties(0) { Connector = IoConnector.DP14 });
		// Allocation runs before the conversion so pixel spaces have placed positions to carry.
		sys.AllocateAll();

		var syrovio = sys.ToSyrovioConfiguration();
		Assert.Equal(FrameRate.FR_59_94, syrovio.VIFieldRate);
		Assert.Equal(HardwareModel.E4K_EVLEDEX_DP_4x4, syrovio.FrameConfigs[1].Model);
		// the UHD mix effect plus one background mix effect for the pixel space
		Assert.Equal(2, syrovio.MixEffects.Count);
		var back = syrovio.ToConfigurator();

		Assert.Equal((60, true, sys.SystemLayerMode, 1), (back.FrameRate, back.IsFractional, back.SystemLayerMode, back.MixEffectUhdCount));
		Assert.Equal(sys.Frames.Select(f => (f.Id, f.RenewalMasterId, f.Unique, f.AOR.Relative)),
			back.Frames.Select(f => (f.Id, f.RenewalMasterId, f.Unique, f.AOR.Relative)));
		var ps = Assert.Single(back.PixelSpaces);
		var orig = sys.PixelSpaces[0];
		// The original's absolute position must come back as the converted pixel space's relative
		// position.
		Assert.Equal((orig.Id, orig.Name, orig.Position.Absolute, orig.HCount, orig.VCount, orig.HActive, orig.VActive, orig.Connector, orig.WithPreview),
			(ps.Id, ps.Name, ps.Position.Relative, ps.HCount, ps.VCount, ps.HActive, ps.VActive, ps.Connector, ps.WithPreview));
		Assert.Equal(IoConnector.DP14, Assert.Single(back.Multiviewers).Connector);
		var bg = Assert.Single(back.BackgroundSources);
		Assert.Equal((0, 4, 1), (bg.PixelSpaceId, bg.HCount, bg.VCount));
		// The one background source is a 4 by 1 grid, so it owns four background channels.
		Assert.Equal(4, back.Channels.Count(c => c.IsBackground && c.Parent == bg));
	}

	[Fact]
	public void ChannelsAt100And120HzKeepTheirRateAsOutputs()
	{
		// Fractional 120 maps to 119.88, while whole 100 and 120 map to themselves.
		Assert.Equal(new[] { FrameRate.FR_100, FrameRate.FR_119_88, FrameRate.FR_120 },
			new[] { (100, false), (120, true), (120, false) }.Select(r => new ChannelProperties(0) { FrameRate = r.Item1, IsFractional = r.Item2 }.ToOutputConfig().RefreshRate));
	}

	[Fact]
	public void AnOutputsModeSurvivesTheWayThroughAChannel()
	{
		var modes = new[] { OutputMode.OpMon, OutputMode.Multiviewer, OutputMode.UnscaledAux, OutputMode.Normal };
		// Only OpMon and Multiviewer come back typed as OpMonConfig, and every mode comes back
		// unchanged.
		Assert.Equal(modes.Select(m => (m, m is OutputMode.OpMon or OutputMode.Multiviewer)),
			modes.Select(m => new OutputConfig { Mode = m }.ToChannelProperties().ToOutputConfig()).Select(o => (o.Mode, o is OpMonConfig)));
	}
}
