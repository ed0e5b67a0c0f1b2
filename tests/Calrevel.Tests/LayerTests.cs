/*
 * Checks layer geometry, effects and mixers on bare objects, calling VerticalInterruptProcessing
 * by hand so each assertion sees an exact number of fields. Positions are in the -1..1 range
 * across a 1920x1080 pixel space and sizes in pixels, with height derived from the 16:9 aspect
 * ratio. The last tests cover copying, cloning and equality of configuration types.
 */
using Calrevel.Common;
using Calrevel.SystemManager;
using FENVAVEL.Drawing;
using Xunit;

namespace Calrevel.Tests;

public class LayerTests
{
	/// <summary>
	/// A layer with no SystemMgr on a 1920x1080 wall; 16:9 makes a 960-wide layer 540 high.
	/// </summary>
	static LayerBase Layer()
	{
		var layer = new LayerBase(0) { AspectRatio = 16f / 9f };
		layer.ApplyPixelSpace(new PixelSpace(1, "Wall", new RectangleI(0, 0, 1920, 1080)));
		return layer;
	}

	[Fact]
	public void KeyFrameMovesAndSizesLayer()
	{
		var layer = Layer();
		// HPos 0.5 puts the centre at 960 + 0.5 * 960 = 1440, so the left edge is 1440 - 480 =
		// 960; VPos -0.5 gives centre 270 and top 270 - 270 = 0.
		layer.ApplyKeyFrame(new KeyFrame { HPos = 0.5f, VPos = -0.5f, HSize = 960 });
		// Centre at 3/4 across and 1/4 down; 960 wide, 540 high.
		Assert.Equal(new RectangleI(960, 0, 960, 540), layer.GetAbsoluteRectangle());
	}

	[Fact]
	public void CropAnchorDecidesWhereTheCroppedWindowSits()
	{
		var layer = Layer();
		var kf = new KeyFrame { HSize = 960, LeftCrop = 0.5f };
		layer.ApplyKeyFrame(kf);
		// Cropping half of a 960x540 input leaves 480x540; by default the remaining window is
		// centred, so x = 960 - 240 = 720.
		Assert.Equal(new RectangleI(720, 270, 480, 540), layer.GetAbsoluteRectangle());
		// Anchored on the input centre, the uncropped input keeps spanning 480 to 1440, so its
		// right half stays at 960.
		kf.CropAnchor = CropAnchorTypes.InputCenter;
		layer.ApplyKeyFrame(kf);
		Assert.Equal(new RectangleI(960, 270, 480, 540), layer.GetAbsoluteRectangle());
	}

	[Fact]
	public void MirrorCloneSitsAtTheMirroredPosition()
	{
		var layer = Layer();
		layer.ApplyKeyFrame(new KeyFrame { HPos = -0.5f, HSize = 480, CloneMode = CloneMode.Mirror });
		var rect = layer.GetAbsoluteRectangle();
		// HPos -0.5 centres the 480-wide layer at 480; the mirror clone is centred at 1440, so its
		// left edge is 1440 - 240 = 1200.
		Assert.Equal(new[] { new RectangleI(1200, rect.Y, 480, rect.Height) }, layer.GetCloneRectangles(rect));
	}

	[Fact]
	public void EffectRunsOneFieldPerInterruptAndStopsOnTheLastKeyFrame()
	{
		var layer = Layer();
		int completed = 0;
		layer.EffectCompleted += l => completed++;
		layer.MorphToKeyFrame(new KeyFrame { HPos = 1f, HSize = 800 }, 4);
		// A four-field morph from HPos 0 to 1 moves 0.25 per field, so three fields leave 0.75
		// with the effect still running; the fields after the fourth check that EffectCompleted
		// fires only once.
		for (ulong vi = 0; vi < 3; vi++) layer.VerticalInterruptProcessing(vi);
		Assert.True(layer.EffectRunning);
		Assert.Equal(0.75f, layer.KeyFrame.HPos, 3);
		for (ulong vi = 3; vi < 6; vi++) layer.VerticalInterruptProcessing(vi);
		Assert.False(layer.EffectRunning);
		Assert.Equal(1, completed);
		Assert.Equal(800, layer.KeyFrame.HSize);
	}

	[Fact]
	public void GridOfAutomaticSizeFitsThreeLayersInTwoColumns()
	{
		var sys = VirtualSystem.Create(3);
		for (int i = 0; i < 3; i++)
			VirtualSystem.Show(sys, i, new KeyFrame { HSize = 400 });
		new LayerAlignment<SystemMgr>(sys).ApplyLayerAlignment(new LayerAlignmentOptions
		{
			AlignEffect = AlignmentEffect.StackGrid, LayerIDs = [0, 1, 2], HResizeSetting = LayerAlignmentHResizing.FitToPixelSpace, Duration = 0
		});
		var kfs = Enumerable.Range(0, 3).Select(i => sys.HAL.Layers[i].KeyFrame).ToList();
		// Two columns across 1920 pixels give 960 each, centred at -0.5 and 0.5; Duration 0
		// applies the layout at once.
		Assert.All(kfs, kf => Assert.Equal(960, kf.HSize));
		// Two columns: the third layer starts the second row, one window height (1 of the -1..1 range) under the first.
		Assert.Equal((-0.5f, 0.5f, -0.5f), (kfs[0].HPos, kfs[1].HPos, kfs[2].HPos));
		Assert.Equal(1f, kfs[2].VPos - kfs[0].VPos, 3);
	}

	[Fact]
	public void VelocityEffectWithoutEaseMovesTheLayerAtConstantSpeed()
	{
		var layer = Layer();
		var effect = new Effect { MotionType = CalcType.Velocity, SpeedType = CalcType.Linear };
		effect.KeyFrames.Add(new KeyFrame { HPos = 0f, HSize = 960, Duration = 4 });
		effect.KeyFrames.Add(new KeyFrame { HPos = 1f, HSize = 960, Duration = 1 });
		layer.RunEffect(effect);
		// The velocity effect spends the first key frame's Duration of 4 fields going from 0 to 1,
		// so after 2 fields the layer is halfway.
		for (ulong vi = 0; vi < 2; vi++) layer.VerticalInterruptProcessing(vi);
		Assert.Equal(0.5f, layer.KeyFrame.HPos, 3);
	}

	[Fact]
	public void ClonedPositionTreeKeepsItsGeometryAndEqualsTheSource()
	{
		var wall = new Calrevel.Drawing.AbsolutePositionSize { Relative = new RectangleI(0, 0, 3840, 2160) };
		// The child is linked to wall through its constructor; the clone must keep its absolute
		// rectangle and crop and compare and hash equal to the source tree.
		new Calrevel.Drawing.AbsolutePositionSize(wall) { Relative = new RectangleI(1920, 0, 1920, 1080), Crop = new ThicknessI(8, 0, 8, 0) };
		var copy = wall.Clone();
		Assert.Equal(new RectangleI(1920, 0, 1920, 1080), copy.Single().Absolute);
		Assert.Equal(new ThicknessI(8, 0, 8, 0), copy.Single().Crop);
		Assert.True(copy.Equals(wall));
		Assert.True(new HashSet<Calrevel.Drawing.AbsolutePositionSize> { wall }.Contains(copy));
	}

	[Fact]
	public void FirstFadeInFromTheStartRaisesMadeVisible()
	{
		var mixer = new MixerBase(LayerBase.MaxTransparency);
		mixer.AppInit();
		var visible = new ManualResetEventSlim();
		mixer.MadeVisible += m => visible.Set();

		mixer.MixOn(4);
		mixer.VerticalInterruptProcessing(0);

		// Waited on an event because MadeVisible may be raised off the calling thread.
		Assert.True(visible.Wait(2000));
	}

	[Fact]
	public void StoppedVideoTimerRaisesNoMoreElapsed()
	{
		var timer = new VideoTimer();
		int ticks = 0;
		timer.Elapsed += (s, e) => Interlocked.Increment(ref ticks);
		timer.Start(5);
		Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref ticks) > 0, 2000));

		timer.Stop();
		Thread.Sleep(20);
		int stoppedAt = Volatile.Read(ref ticks);
		Thread.Sleep(100);

		Assert.Equal(stoppedAt, Volatile.Read(ref ticks));
	}

	[Fact]
	public void EqualTileGroupsWithOtherIdsFindEachOtherInAHashSet()
	{
		var group = new Calrevel.Common.Tiling.TileGroupConfig { Id = 1, WidthInTiles = 2, HeightInTiles = 2, SourceId = 3 };
		var copy = new Calrevel.Common.Tiling.TileGroupConfig { Id = 2 };
		// The copy was created with another Id, yet it is expected to compare equal and land in
		// the same hash bucket as the source.
		copy.CopyFrom(group);

		Assert.Equal(group, copy);
		Assert.Contains(copy, new HashSet<Calrevel.Common.Tiling.TileGroupConfig> { group });
	}

	[Fact]
	public void EqualInputConfigsWithOtherIdsFindEachOtherInAHashSet()
	{
		var config = new InputConfig { Id = 1, Name = "Cam", HActive = 1920, VActive = 1080 };
		var copy = new InputConfig { Id = 2 };
		copy.CopyFrom(config);

		Assert.Equal(config, copy);
		Assert.Contains(copy, new HashSet<InputConfig> { config });
	}

	[Fact]
	public void HandlerThatSubscribesAgainInItsCallbackHearsTheNextCrossing()
	{
		var mixer = new MixerBase(LayerBase.MaxTransparency) { Transparency = 0 };
		int opaque = 0;
		Action<MixerBase> handler = null;
		// The handler subscribes itself again each time it runs; the second MixOn, 100 ms later,
		// checks that a subscription made during a raise hears the next crossing.
		handler = m => { mixer.MadeOpaque += handler; Interlocked.Increment(ref opaque); };
		mixer.MadeOpaque += handler;

		mixer.MixOn(4);
		Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref opaque) == 1, 2000));
		Thread.Sleep(100);
		mixer.MixOn(4);

		Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref opaque) == 2, 2000));
	}

	[Fact]
	public void ClonedTiledOutputPresetKeepsItsMixDuration()
	{
		var preset = new Calrevel.Common.Tiling.TiledOutputPreset(1) { MixDuration = 30 };

		Assert.Equal(30, preset.Clone().MixDuration);
	}

	[Fact]
	public void FadeOfNoFieldsLandsOnItsTargetOnTheFirstField()
	{
		var mixer = new MixerBase(LayerBase.MaxTransparency) { Transparency = 0 };
		// A zero-field fade towards 512 is expected to land on its target in the first field.
		mixer.MixTo(0, 512);
		mixer.VerticalInterruptProcessing(0);

		Assert.Equal(512, mixer.Transparency);
	}
}
