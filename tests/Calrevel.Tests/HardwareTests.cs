using System.Net;
using Calrevel.Common;
using Calrevel.Hardware.Echo;
using Calrevel.Hardware.Packets;
using Calrevel.SystemManager;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Hardware;
using Xunit;

namespace Calrevel.Tests;

// A virtual server's SystemMgr listens for discovery packets: run inside netns-run.
public class HalTests
{
	// FENVAVEL.Echo.Discovery declares no EVLEDEX register maps, so every model's info has no ports and the virtual HAL builds
	// none: the layer its Startup would make is added by hand.
	static SystemMgr VirtualServer()
	{
		var dir = Directory.CreateTempSubdirectory("ctb-hal").FullName;
		var sys = new SystemMgr(Path.Combine(dir, "SystemSettings.xml"));
		sys.Post();
		var frame = sys.FrameConfigs.GetByIndex(0);
		var layer = new LayerBase(sys, 0, frame, 0, true);
		layer.Startup();
		sys.HAL.Layers.Add(layer);
		return sys;
	}

	static void Stop(SystemMgr sys)
	{
		sys.HAL.Shutdown();
		sys.ServerList.Shutdown();
	}

	[Fact]
	public void SimulatedInterruptDrivesTheLayersEveryServicedField()
	{
		var sys = VirtualServer();
		var hal = sys.HAL;
		try
		{
			Assert.True(hal.SimulatingInterrupt);
			var layer = hal.Layers[0];
			int fields = 0, moved = 0;
			float last = layer.KeyFrame.HPos;
			hal.ProgressiveFrame += (s, e) =>
			{
				// Layers run before this event in each field, so each serviced field moves the morph one step.
				if (layer.KeyFrame.HPos != last) moved++;
				last = layer.KeyFrame.HPos;
				fields++;
			};
			layer.MorphToKeyFrame(new KeyFrame { HPos = 1f }, 100000);
			ulong first = hal.InterruptsSinceBoot;
			Thread.Sleep(1000);
			int seen = fields, stepped = moved;
			double interrupts = hal.InterruptsSinceBoot - first;
			// The timer ticks every 5 ms; the VI thread may merge ticks but must service most of them.
			Assert.InRange(interrupts, 50, 400);
			Assert.InRange(seen / interrupts, 0.5, 1.05);
			Assert.InRange(stepped, seen - 2, seen + 1);
		}
		finally
		{
			Stop(sys);
		}
	}

	[Fact]
	public void LayerTestRunsOnTheVirtualHalAndReportsABadLayer()
	{
		var sys = VirtualServer();
		try
		{
			var test = Assert.Single(sys.Tests, t => t.Name == "Layer Performance");
			test.SetParameter("Zoom Loop Count", 1);
			test.Run(DateTime.UtcNow, TimeSpan.FromMilliseconds(1));
			Assert.All(test.Steps, s => Assert.Equal((1, 0), (s.Result.RunCount, s.Result.ErrorCount)));
			Assert.Equal(10, sys.HAL.Layers[0].KeyFrame.BorderThickness);

			test.Reset();
			test.SetParameter("Layer Id", 99);
			test.Run(DateTime.UtcNow, TimeSpan.FromMilliseconds(1));
			// Failing steps are quick, so the test may make several passes within its duration: each one fails.
			Assert.All(test.Steps, s => Assert.Equal((s.Result.RunCount, "No Layer with ID 99"), (s.Result.ErrorCount, s.Result.ErrorMsg)));
			Assert.All(test.Steps, s => Assert.True(s.Result.RunCount >= 1));
		}
		finally
		{
			Stop(sys);
		}
	}
}

public class PacketTests
{
	[Fact]
	public void IdentPacketNamesItsModuleAndDataBeyondThePacketIsRefused()
	{
		var ident = new IdentPacket { FrameID = 2, PortID = 5 };
		ident.Raw[Packet.HEADERBYTES] = 510 & 0xFF;
		ident.Raw[Packet.HEADERBYTES + 1] = 510 >> 8;
		Assert.Equal("Type = CricketInput, Frame = 2, Port = 5", ident.ToString());

		var pkt = new DataIOPacket();
		Assert.Throws<ArgumentOutOfRangeException>(() => pkt.SetDataBytes(new byte[600], 0, 600));
		Assert.Throws<ArgumentOutOfRangeException>(() => pkt.SetDataBytes(new byte[8], 4, 8));
	}
}

// Starts the real ImageLoader program, which maps a file named MmapCompositor in the working directory.
public class ImageLoaderTests
{
	static void WaitFor(Func<bool> done) => Assert.True(SpinWait.SpinUntil(done, 20000));

	static string WritePpm(int width, int height)
	{
		var file = Path.Combine(Directory.CreateTempSubdirectory("ctb-img").FullName, "bars.ppm");
		var header = System.Text.Encoding.ASCII.GetBytes($"P6 {width} {height} 255\n");
		var pixels = new byte[width * height * 3];
		for (int i = 0; i < pixels.Length; i++) pixels[i] = (byte)(i * 7);
		File.WriteAllBytes(file, [.. header, .. pixels]);
		return file;
	}

	[Fact]
	public void LoaderOpensResizesAndLoadsAnImage()
	{
		var file = WritePpm(40, 20);
		using var loader = new ImageLoader(file, IPAddress.Loopback);
		WaitFor(() => loader.FileName != null);
		Assert.Contains(file, loader.FileName);
		Assert.Equal("Idle", loader.State);

		loader.Resize = new SizeI(32, 16);
		WaitFor(() => loader.Resize == new SizeI(32, 16));
		loader.Load();
		WaitFor(() => loader.State == "Image Loaded");
		Assert.True(loader.HasStateChanged);
	}
}

public class DiagnosticsReportTests
{
	[Fact]
	public void DiagnosticDataIsReturnedAsXmlText()
	{
		string xml = new Calrevel.Hardware.Diagnostics.ServerDiagnosticsData().ToXmlString();
		var doc = System.Xml.Linq.XDocument.Parse(xml);
		Assert.Equal("UserDiagnostics", doc.Root!.Name.LocalName);
		Assert.Equal("NotRun", doc.Root.Element("Status")!.Value);
		Assert.NotNull(doc.Root.Element("Frames"));
	}

	[Fact]
	public void CopiedTestKeepsItsOwnResults()
	{
		var original = new Calrevel.Hardware.Diagnostics.TestDefinition();
		original.LastTestRunInfo.Add(0, new Calrevel.Hardware.Diagnostics.TestInfo("fan", Calrevel.Hardware.Diagnostics.DiagnosticStatus.Error));
		var copy = new Calrevel.Hardware.Diagnostics.TestDefinition(original);
		copy.ResetState();
		Assert.Equal(Calrevel.Hardware.Diagnostics.DiagnosticStatus.Error, original.LastRunStatus);
	}
}
