/*
 * Exercises the configurator's allocation checks and per-channel output settings. It covers
 * hardware limits that must refuse a configuration with a matching message, the aux output mode
 * chosen for each layer mode, module rectangles laid out from a pixel space's absolute origin, and
 * the chroma sampling picked for SDI by width. Most cases start from ConfiguratorTests.SmallSystem
 * and call AllocateAll.
 */
using Calrevel;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Echo.Configuration.Converters;
using Xunit;

namespace Configuration.Tests;

public class AllocationRuleTests
{
	[Theory]
	[InlineData(IoConnector.SDI12G, 3840, 4, 1, "connector type (SDI12G)")]
	[InlineData(IoConnector.HDMI20, 3840, 5, 1, "Area of Responsibility")]
	[InlineData(IoConnector.HDMI20, 1920, 8, 1, "Not enough channels")]
	[InlineData(IoConnector.HDMI20, 3840, 4, 6, "bandwidth exceeded")]
	public void SystemsTheHardwareCannotServeAreRefused(IoConnector connector, int hActive, int hCount, int uhdMixEffects, string reason)
	{
		var sys = ConfiguratorTests.SmallSystem(uhdMixEffects);
		_ = new Configurator(); // another one alive (ToConfigurator's): the one allocated is judged
		sys.BackgroundSources.Clear();
		var ps = sys.PixelSpaces[0];
		(ps.Connector, ps.HActive, ps.HCount) = (connector, hActive, hCount);

		// Each row's reason is matched as a substring of the exception message, so rewording those
		// messages breaks these rows.
		var ex = Assert.Throws<InvalidConfigurationException>(sys.AllocateAll);
		Assert.Contains(reason, ex.Message);
	}

	[Theory]
	[InlineData(SystemLayerMode.MixEffects, OutputMode.UnscaledAux)]
	[InlineData(SystemLayerMode.Layers, OutputMode.Normal)]
	public void AnUnscaledAuxNeedsAMixEffectToFeedIt(SystemLayerMode mode, OutputMode expected)
	{
		var sys = ConfiguratorTests.SmallSystem();
		sys.SystemLayerMode = mode;
		sys.AuxOutputs.Add(new AuxOutputProperties(0) { Connector = IoConnector.HDMI20 });
		sys.AllocateAll();

		// Single also asserts that exactly one output was allocated as an aux.
		var aux = Assert.Single(sys.Outputs, o => o.UsedAs == ChannelCapFlags.Out_Aux);
		var config = sys.ToSyrovioConfiguration().OutputConfigurations.Single(o => o.Id == aux.Id);
		Assert.Equal(expected, config.Mode);
	}

	[Fact]
	public void ModulePositionsStartAtThePixelSpaceOrigin()
	{
		var ps = new PixelSpaceProperties(0) { HActive = 1920, VActive = 1080, HCount = 2, VCount = 1, HGap = 10 };
		ps.Position.Absolute = new RectangleI(100, 50, 3850, 1080);
		// With a 10-pixel HGap, the second 1920-wide module starts at 100 + 1920 + 10 = 2030, and
		// both modules keep the absolute Y of 50.
		Assert.Equal(new[] { new RectangleI(100, 50, 1920, 1080), new RectangleI(2030, 50, 1920, 1080) }, ps.GetCalculatedAbsPositions(null!));
	}

	[Theory]
	[InlineData(3840, ChromaSampling.YCbCr420)]
	[InlineData(1920, ChromaSampling.YCbCr422)]
	public void SdiWiderThan2048Uses420(int width, ChromaSampling expected)
	{
		var channel = new ChannelProperties(0) { Connector = IoConnector.SDI12G };
		channel.Position.Absolute = new RectangleI(0, 0, width, 2160);
		Assert.Equal(expected, channel.ToOutputConfig().Chroma);
	}
}
