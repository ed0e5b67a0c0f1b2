/*
 * Pins CanvasCalculator's 10-bit limits: clamping and area narrowing, the size it allows for the
 * other dimension, and step rounding.
 */
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Util;
using Xunit;

namespace Drawing.Tests;

public class CanvasCalculatorTests
{
	private readonly CanvasCalculator _calculator = new();

	[Fact]
	public void ValidateSize_ClampsToTheLimitsThenNarrowsToTheMaximumArea()
	{
		// Minimum 1280x720, maximum height 2160, at most 49,766,400 pixels.
		Assert.Equal(new SizeI(1280, 720), _calculator.ValidateSize(BitDepth.Bits10, 500, 100));
		// 49,766,400 / 2160 = 23,040, so after the height is clamped to 2160 the width is narrowed
		// to that value.
		Assert.Equal(new SizeI(23040, 2160), _calculator.ValidateSize(BitDepth.Bits10, 100000, 5000));
		Assert.True(_calculator.IsValid(BitDepth.Bits10, 3840, 2160));
		Assert.False(_calculator.IsValid(BitDepth.Bits10, 30000, 2160));
	}

	[Fact]
	public void NewWidthAndHeight_AreZeroOutsideTheLimits()
	{
		Assert.Equal(23040, _calculator.GetNewWidth(BitDepth.Bits10, 2160));
		Assert.Equal(0, _calculator.GetNewWidth(BitDepth.Bits10, 5000));
		Assert.Equal(0, _calculator.GetNewHeight(BitDepth.Bits10, 100));
	}

	[Fact]
	public void GetNextStep_RoundsInTheDirectionOfChange()
	{
		// Rounds to a multiple of the step, up when growing and down when shrinking: 101 becomes
		// 104, 99 becomes 96, and 100 stays 100.
		Assert.Equal(104, _calculator.GetNextStep(100, 101, 4));
		Assert.Equal(96, _calculator.GetNextStep(100, 99, 4));
		Assert.Equal(100, _calculator.GetNextStep(96, 100, 4));
	}
}
