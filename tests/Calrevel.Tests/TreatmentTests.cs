/*
 * Checks that a Treatment copies only the property groups switched active onto a KeyFrame and then
 * matches it, that KeyFrame.Clone gives an independent offsets array, and that a system learns a
 * layer's frame as a named treatment.
 */
using Calrevel.Common;
using FENVAVEL.Data;
using Xunit;

namespace Calrevel.Tests;

public class TreatmentTests
{
	[Fact]
	public void TreatmentAppliesOnlyItsActiveGroups()
	{
		var treatment = new Treatment(false) { HPos = 0.25f, VPos = 0.5f, HSize = 100, BorderThickness = 8 };
		treatment.PositionActive = true;
		treatment.BorderActive = true;
		var kf = new KeyFrame { HSize = 640, Duration = 30 };

		treatment.ApplyTreatment(kf);

		// HSize stays 640 and Duration 30 because the size group is not active, so only the
		// position and border values come from the treatment.
		Assert.Equal((0.25f, 0.5f, 640, 8, 30), (kf.HPos, kf.VPos, kf.HSize, kf.BorderThickness, kf.Duration));
		Assert.True(treatment.Matches(kf));
		kf.BorderThickness = 2;
		Assert.False(treatment.Matches(kf));
	}

	[Fact]
	public void KeyFrameCopiesDoNotShareCloneOffsets()
	{
		var kf = new KeyFrame { CloneMode = CloneMode.Offset, CloneOffsets = [0.5f] };
		var copy = kf.Clone();
		copy.CloneOffsets[0] = 1f;
		Assert.Equal(0.5f, kf.CloneOffsets[0]);
		Assert.False(kf.Equals(copy));
	}

	[Fact]
	public void LayerIsLearnedAsATreatmentAndAnUnknownLayerIsRefused()
	{
		var sys = VirtualSystem.Create(1);
		VirtualSystem.Show(sys, 0, new KeyFrame { HSize = 640 });

		int id = sys.LearnTreatment(MixerBus.Program, 0, "Wide");

		Assert.Equal(("Wide", 640), (sys.Treatments[id].Name, sys.Treatments[id].HSize));
		Assert.Equal(-1, sys.LearnTreatment(MixerBus.Program, 5, "None"));
	}
}
