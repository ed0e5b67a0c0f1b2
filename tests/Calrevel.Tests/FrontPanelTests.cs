/*
 * Tests the front panel presentation: buttons and LCD text set on one presentation must survive a
 * trip through its byte form, then be drawn onto segment objects, as button labels in button mode
 * and as text lines in segment mode, while a segment on a port the presentation lacks is cleared.
 * A second test checks that property changes made while display updates are suspended come out as
 * one DislayUpdated event.
 */
using Calrevel.Controller;
using Calrevel.Controller.Modules;
using Calrevel.FrontPanel;
using Calrevel.FrontPanel.Bindable;
using Xunit;

namespace Calrevel.Tests;

public class FrontPanelTests
{
	[Fact]
	public void PresentationTravelsAsBytesAndDrawsOnASegment()
	{
		var source = new FrontPanelPresentation(true);
		var strip = source.GetSegment(1);
		strip.Buttons.Add(new BindableColorButton { ButtonIndex = 0, Label = "CAMERA", ColorIndex = 2, AlternateColorIndex = 3, Dim = true });
		strip.Buttons.Add(new BindableColorButton { ButtonIndex = 9, Label = "PGM", ColorIndex = 5 });
		var keypad = source.GetSegment(2);
		keypad.LcdMode = LcdDisplayMode.Segment;
		keypad.TextLine3 = "Erasing Flash";

		var copy = new FrontPanelPresentation();
		copy.Deserialize(source.Serialize());
		Assert.Equal("Erasing Flash", copy.GetSegment(2).TextLine3);
		Assert.True(copy.GetSegment(1).GetButton(0).Dim);

		// Button mode: the strip's LCD rows are the button labels, cut to 4 characters.
		var seg = new Segment2x8CD(1);
		copy.Serialize(seg);
		Assert.Equal("CAME", seg.DisplayLines[0].TrimEnd());
		Assert.Equal("     PGM", seg.DisplayLines[1].TrimEnd());
		var pad = new Segment4x4CD(2);
		copy.Serialize(pad);
		Assert.Equal("Erasing Flash", pad.DisplayLines[2].TrimEnd());
		// A port the presentation does not hold is cleared.
		var other = new Segment2x8CD(7);
		other.SetDisplay("old");
		copy.Serialize(other);
		Assert.Equal(string.Empty, other.DisplayLines[0].Trim());
	}

	[Fact]
	public void ButtonChangesRaiseOneDisplayUpdateWhileSuspended()
	{
		var presentation = new FrontPanelPresentation(true);
		var button = new BindableColorButton { ButtonIndex = 4 };
		presentation.GetSegment(0).Buttons.Add(button);
		int updates = 0;
		presentation.DislayUpdated += (s, e) => updates++;

		presentation.SuspendDisplayUpdatedEvent();
		button.IsPressed = true;
		button.Label = "HOME";
		Assert.Equal(0, updates);
		// Passing true raises one event on resume for everything changed while suspended, here two
		// property changes.
		presentation.ResumeDisplayUpdatedEvents(true);
		Assert.Equal(1, updates);
	}
}
