/*
 * Tests how the multiviewer manager fills a viewer's view list. OpMonSystem builds a virtual
 * system with a 3840x1080 frame 0, a 1920x1080 output on port 0 and an empty viewer on it, and
 * each test reads back the views that LoadOpMon or LoadSourceMon leaves there.
 */
using Calrevel.Common;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;
using Xunit;

namespace Calrevel.Tests;

public class MultiviewerTests
{
	// A virtual system with frame 0 over the wall and a 1920x1080 output (port 0) holding multiviewer 1.
	static (SystemManager.SystemMgr sys, int mvID) OpMonSystem()
	{
		var sys = VirtualSystem.Create(0);
		var frame = new FrameConfig { Id = 0, FrameAOR = new RectangleI(0, 0, 3840, 1080) };
		sys.FrameConfigs.Add(frame);
		sys.HAL.Outputs.Add(new OutputBase(sys, 0, frame, 0, new OutputConfig { Id = 0, HActive = 1920, VActive = 1080 }));
		var config = new MultiviewerConfigData { FrameId = 0, OutputPortId = 0, Name = "MV", Views = new List<MultiviewerViewData>() };
		sys.MultiviewerManager.Configurations.Add(config);
		return (sys, config.Id);
	}

	[Fact]
	public void OpMonSplitsTheOutputIntoProgramAndPreview()
	{
		var (sys, mvID) = OpMonSystem();
		sys.PixelSpaces.Add(new PixelSpace(2, "Wall PVW", new RectangleI(1920, 0, 1920, 1080)) { Bus = FENVAVEL.Data.MixerBus.Preview });
		// Maps program pixel space 1 to preview pixel space 2, which LoadOpMon(mvID, 1) uses for
		// the lower view.
		sys.PreviewPixelSpaces.Add(1, 2);

		Assert.True(sys.MultiviewerManager.LoadOpMon(mvID, 1));

		// Each 16:9 canvas fits the 1920x540 half and is centred in it.
		var views = sys.MultiviewerManager.GetConfig(mvID).Views.Cast<MultiviewerViewViData>().ToList();
		// A 1920x540 half is wider than 16:9, so height limits the canvas: 540 high gives 960
		// wide, and (1920 - 960) / 2 = 480 is the left offset in both halves.
		Assert.Equal(new[] { (ViewType.Program, 1, 480, 0, 960, 540), (ViewType.Preview, 2, 480, 540, 960, 540) },
			views.Select(v => (v.ViewType, v.PixelSpaceId, v.Left, v.Top, v.Width, v.Height)));
	}

	[Fact]
	public void OpMonRefusesUnknownViewersAndCanvasesOutsideTheFrame()
	{
		var (sys, mvID) = OpMonSystem();
		sys.PixelSpaces.Add(new PixelSpace(3, "Far", new RectangleI(5000, 0, 1920, 1080)));

		// An unknown viewer id, an unknown pixel space 9, and pixel space 3, which starts at x
		// 5000 beyond the frame's 3840 width, must each be refused without adding views.
		Assert.False(sys.MultiviewerManager.LoadOpMon(mvID + 1));
		Assert.False(sys.MultiviewerManager.LoadOpMon(mvID, 9));
		Assert.False(sys.MultiviewerManager.LoadOpMon(mvID, 3));
		Assert.Empty(sys.MultiviewerManager.GetConfig(mvID).Views);
	}

	// A hardware frame reporting the given number of inputs.
	class InputFrame : FrameBase
	{
		public InputFrame(SystemManager.SystemMgr sys, int inputs) : base(sys, 0) { InputCount = inputs; }
	}

	[Theory]
	[InlineData(5)]
	[InlineData(10)]
	public void SourceMonGivesEveryInputACellOnTheOutput(int inputs)
	{
		var (sys, mvID) = OpMonSystem();
		sys.SystemSettings.IsVirtualServer = false;
		// The frame goes into HALBase's private _frames list by reflection; renaming that field
		// breaks this test only at run time.
		var frames = (List<FrameBase>)typeof(HALBase).GetField("_frames", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(sys.HAL)!;
		frames.Add(new InputFrame(sys, inputs));

		Assert.True(sys.MultiviewerManager.LoadSourceMon(mvID));

		var views = sys.MultiviewerManager.GetConfig(mvID).Views.Cast<MultiviewerViewInputData>().ToList();
		Assert.Equal(Enumerable.Range(0, inputs), views.Select(v => v.InputNumber));
		Assert.All(views, v => Assert.True(v.Left + v.Width <= 1920 && v.Top + v.Height <= 1080, $"{v.InputNumber}: {v.Left},{v.Top} {v.Width}x{v.Height}"));
	}
}
