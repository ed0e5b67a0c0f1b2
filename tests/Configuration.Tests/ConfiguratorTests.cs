using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Echo.Configuration.Allocations;
using Xunit;

// SystemCalc and PropertyBase keep the current configuration and the id counters in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Configuration.Tests;

public class ConfiguratorTests
{
	// Per group: two frames sharing one 15360x2160 area (the groups side by side), a 4x1 UHD pixel
	// space with a background source covering it; one UHD mix effect.
	internal static Configurator SmallSystem(int uhdMixEffects = 1, int groups = 1)
	{
		var sys = SystemCalc.Create();
		for (int g = 0; g < groups; g++)
		{
			sys.Frames.Add(new FrameProperties(2 * g));
			sys.Frames.Add(new FrameProperties(2 * g + 1));
			sys.AddFrameGroupToConfiguration(2 * g, 2, new RectangleI(g * 15360, 0, 15360, 2160));
			var ps = new PixelSpaceProperties(g) { HActive = 3840, VActive = 2160, HCount = 4, VCount = 1, Connector = IoConnector.HDMI20 };
			sys.PixelSpaces.Add(ps);
			sys.BackgroundSources.Add(new BackgroundSourceProperties(g) { PixelSpace = ps, Connector = IoConnector.HDMI20 });
		}
		sys.MixEffectUhdCount = uhdMixEffects;
		sys.SystemLayerMode = Calrevel.SystemLayerMode.MixEffects;
		return sys;
	}

	[Fact]
	public void AllocatesASmallSystemWithinTheBusBandwidth()
	{
		var sys = SmallSystem();
		sys.AllocateAll();

		var ps = sys.PixelSpaces[0];
		Assert.Equal(4, ps.Channels.Count);
		Assert.All(ps.Channels, c => Assert.Equal(ChannelCapFlags.Out_Canvas, c.UsedAs));
		Assert.Equal(new RectangleI(0, 0, 15360, 2160), ps.Position.Absolute);
		Assert.Equal(4, sys.BackgroundSources[0].Channels.Count);
		Assert.All(sys.BackgroundSources[0].Channels, c => Assert.True(c.CanBackground && c.IsBackground));
		// every hardware channel is claimed once at most
		var used = ps.Channels.Concat(sys.BackgroundSources[0].Channels).Concat(sys.OpMonitors.Select(o => o.Channel)).ToList();
		Assert.Equal(used.Count, used.Select(c => c.FramePortId).Distinct().Count());
		// the preview op monitor takes the last op-monitor-capable port of the last frame
		Assert.Equal((ushort)0x0107, Assert.Single(sys.OpMonitors).Channel.FramePortId);
		Assert.Single(sys.MixEffects);
		Assert.True(sys.TotalBusBandwidthUsed <= SystemCalc.MaxBandwidth);
		Assert.False(sys.RequiresRenewal);
	}

	[Fact]
	public void AWideStreamsBandwidthDoesNotWrap()
	{
		// 16 UHD tiles side by side at 60 Hz: 61440 * 2160 * 60 pixels a second
		Assert.Equal(7.962624, new StreamProperties { Width = 61440, Height = 2160 }.GetBandwidth(null), 6);
	}

	[Fact]
	public void AWideStreamCountsWholeInTheStreamManagersBandwidth()
	{
		var streams = new StreamManagerProperties();
		streams.AddStreamProperties("group", new List<StreamProperties> { new() { Width = 61440, Height = 2160 } });
		Assert.Equal(7.962624, streams.BandwidthUsed, 6);
	}

	[Fact]
	public void ABackgroundSourceTakesTheInputsOfTheNodesUnderItsPixelSpace()
	{
		var sys = SmallSystem(groups: 2);
		sys.AllocateAll();

		Assert.Equal(15360, sys.PixelSpaces[1].Position.Absolute.X);
		Assert.Equal(new[] { 2, 2, 2, 2 }, sys.BackgroundSources[1].Channels.Select(c => c.Frame.RenewalMasterId));
	}
}
