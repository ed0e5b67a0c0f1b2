using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Echo.Configuration.Allocations;
using Xunit;

// SystemCalc and PropertyBase keep the current configuration and the id counters in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Configuration.Tests;

public class ConfiguratorTests
{
	// Two frames sharing one 15360x2160 area, a 4x1 UHD pixel space with a background source
	// covering it, one UHD mix effect.
	internal static Configurator SmallSystem(int uhdMixEffects = 1)
	{
		var sys = SystemCalc.Create();
		sys.Frames.Add(new FrameProperties(0));
		sys.Frames.Add(new FrameProperties(1));
		sys.AddFrameGroupToConfiguration(0, 2, new RectangleI(0, 0, 15360, 2160));
		var ps = new PixelSpaceProperties(0) { HActive = 3840, VActive = 2160, HCount = 4, VCount = 1, Connector = IoConnector.HDMI20 };
		sys.PixelSpaces.Add(ps);
		sys.BackgroundSources.Add(new BackgroundSourceProperties(0) { PixelSpace = ps, Connector = IoConnector.HDMI20 });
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
	public void RefusesASystemBeyondTheBusBandwidth()
	{
		var sys = SmallSystem(uhdMixEffects: 6);
		var ex = Assert.Throws<InvalidConfigurationException>(sys.AllocateAll);
		Assert.Contains("bandwidth exceeded", ex.Message);
		Assert.True(sys.RequiresRenewal);
	}
}
