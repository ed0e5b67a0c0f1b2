/*
 * Runs scripts, elements and effects on VirtualSystem instances and checks what reaches the HAL
 * layers. Each script test builds a ScriptFile whose elements carry distinct HSize values, hands
 * it to ScriptManager, runs a cue and waits for the matching layer, because layers become visible
 * asynchronously. Time is stepped by invoking the private TimeChanged delegate through reflection,
 * so a Wait trigger advances one field per call. Effect tests call VerticalInterruptProcessing on
 * a layer directly instead.
 */
using System.Reflection;
using Calrevel.Common;
using Calrevel.Elements;
using Calrevel.SystemManager;
using Xunit;

namespace Calrevel.Tests;

public class ElementsTests
{
	// One field of the server's time thread (started by the full AppInit): it raises TimeChanged.
	static void Tick(SystemMgr sys) =>
		((EventHandler)typeof(SystemMgr).GetField("TimeChanged", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(sys))?.Invoke(null, null);

	/// <summary>
	/// Builds a Source element on the given cue and layer in pixel space 1, with one key frame at
	/// index 0; its HSize only serves as a marker so a test can tell which element reached a layer.
	/// </summary>
	static ElementBase Add(ScriptFile script, int cue, int layer, int hSize)
	{
		var element = script.AddElement(ElementType.Source, cue, layer);
		element.PixelSpaceID = 1;
		element.AddKeyFrame(0, new KeyFrame { HSize = hSize });
		return element;
	}

	[Fact]
	public void WaitTriggerRunsTheNextCueAfterItsFrames()
	{
		var sys = VirtualSystem.Create(2);
		var script = new ScriptFile();
		Add(script, 1, 0, 400);
		Add(script, 2, 1, 800);
		// Cue 1 waits three frames (TimeCode 0:0:0:3) before moving on; cue 2 has no trigger, so
		// the script ends after it.
		script.AddCueData(1, new CueData(1, "Open") { TriggerType = CueTrigger.Wait, TriggerTime = new TimeCode(0, 0, 0, 3) });
		script.AddCueData(2, new CueData(2, "Second"));
		sys.ScriptManager.SetScript(1, script);
		sys.ScriptManager.Startup();
		var ran = new List<int>();
		// Subscribed after Startup and before RunScript; only completions are recorded, so ran
		// lists cues in the order they finished.
		sys.ScriptRun += (s, id, cue, complete) => { if (complete) ran.Add(cue); };

		sys.ScriptManager.RunScript(1, 1);
		var (l0, l1) = (sys.HAL.Layers[0], sys.HAL.Layers[1]);
		Assert.True(SpinWait.SpinUntil(() => l0.IsVisible, 2000));
		Assert.Equal(400, l0.KeyFrame.HSize);
		Assert.False(l1.IsVisible);
		Assert.True(sys.ScriptManager.IsScriptRunning(1));
		Assert.Equal("Second", sys.ScriptManager.NextCueLabel);

		// Two fields are not enough: cue 1 has completed but cue 2 does not run until the third
		// field.
		Tick(sys);
		Tick(sys);
		Assert.Equal(new[] { 1 }, ran);
		Tick(sys);

		Assert.Equal(new[] { 1, 2 }, ran);
		Assert.True(SpinWait.SpinUntil(() => l1.IsVisible, 2000));
		Assert.Equal(800, l1.KeyFrame.HSize);
		// The first element ends on cue 2 and mixes off (MadeInVisible is raised on a task); cue 2
		// has no trigger, so the script stops.
		Assert.True(SpinWait.SpinUntil(() => l0.IsMixingOff || !l0.IsVisible, 2000));
		Assert.False(sys.ScriptManager.IsScriptRunning(1));
		Assert.Equal(2, sys.ScriptManager.LastScriptCue);
	}

	[Fact]
	public void DirectJumpAndUnknownScripts()
	{
		var sys = VirtualSystem.Create(1);
		var script = new ScriptFile();
		Add(script, 3, 0, 300);
		script.AddCueData(1, new CueData(1, "Go") { JumpType = JumpType.Direct, JumpTo = 3 });
		script.AddCueData(3, new CueData(3, "Three"));
		sys.ScriptManager.SetScript(1, script);

		// Running cue 1 jumps straight to cue 3.
		sys.ScriptManager.RunScript(1, 1);
		Assert.Equal(3, sys.ScriptManager.LastScriptCue);
		Assert.True(SpinWait.SpinUntil(() => sys.HAL.Layers[0].IsVisible, 2000));
		Assert.Equal(300, sys.HAL.Layers[0].KeyFrame.HSize);

		// Script 9 was never set, so instead of throwing the manager is expected to reset its last
		// cue to -1 and its next label to empty.
		sys.ScriptManager.RunScript(9, 1);
		Assert.Equal((-1, string.Empty), (sys.ScriptManager.LastScriptCue, sys.ScriptManager.NextCueLabel));
	}

	[Fact]
	public void SourceWithoutInputConfigLoadsOnItsLayer()
	{
		var sys = VirtualSystem.Create(1);
		// A source with no input config (InputConfigID -1).
		sys.Sources.Add(new Source("Cam", -1, -1, -1));
		var script = new ScriptFile();
		((ElementSource)Add(script, 1, 0, 400)).Source = "Cam";
		script.AddCueData(1, new CueData(1, "Cam"));
		sys.ScriptManager.SetScript(1, script);

		sys.ScriptManager.RunScript(1, 1);

		var layer = sys.HAL.Layers[0];
		Assert.True(SpinWait.SpinUntil(() => layer.IsVisible, 3000));
		Assert.Equal(400, layer.KeyFrame.HSize);
	}

	[Fact]
	public void OffElementUnderGlobalSettingsFadesAtTheGlobalMixOffRate()
	{
		var sys = VirtualSystem.Create(1);
		// With global settings on, the global mix-off rate of 2 fields is expected to apply, so
		// two interrupts take the opaque layer (transparency 0) to MaxTransparency.
		sys.FrameConfiguration.EnableElementsGlobalSettings = true;
		sys.FrameConfiguration.ElementsGlobalMixOnRate = 100;
		sys.FrameConfiguration.ElementsGlobalMixOffRate = 2;
		var layer = VirtualSystem.Show(sys, 0, new KeyFrame { HSize = 400 });
		layer.ApplyTransparency(0);

		new ElementOff().Run(sys, layer, 1, 1);
		layer.VerticalInterruptProcessing(0);
		layer.VerticalInterruptProcessing(1);

		Assert.Equal(LayerBase.MaxTransparency, layer.Transparency);
	}

	[Fact]
	public void SlideEffectTakesTheSlidesTransition()
	{
		var sys = VirtualSystem.Create(1);
		var slide = new Net.SlideLayoutEntry { Size = new FENVAVEL.Drawing.Size(640, 360), TransitionType = Net.SlideTransitionType.Fade, TransitionDuration = 20 };

		var effect = new CommandProcessor.SlideEffectBuilder().BuildEffect(sys, slide, 1, out int mixOnDuration);

		// The slide's TransitionDuration of 20 is expected both on the first key frame and in the
		// mix-on duration returned through out.
		Assert.Equal((20, 20), (effect.KeyFrames[0].Duration, mixOnDuration));
	}

	[Fact]
	public void ElementLearnedFromAMixEffectLayerIsValidWithTheEffectAndItsSource()
	{
		var sys = VirtualSystem.Create(1);
		var cam = new Source("Cam", -1, -1, -1);
		sys.Sources.Add(cam);
		var effect = new MixEffectBase(sys, new MixEffectConfig { Id = 1 });
		effect.ApplyContent(MixEffectBus.Top, cam);
		sys.HAL.MixEffects.Add(effect);
		var layer = VirtualSystem.Show(sys, 0, new KeyFrame { HSize = 400 });
		// The layer shows the effect, not the source, yet the learned element is expected to list
		// the effect's Top source as its first content; both the effect and Cam are registered in
		// the system for IsValid.
		layer.ApplyContent(effect);

		var element = (ElementMixEffect)layer.CreateElementFromLayer(sys);

		Assert.Equal("Cam", element.Contents[0].Name);
		Assert.True(element.IsValid(sys));
	}
}
