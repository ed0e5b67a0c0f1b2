/*
 * Checks the table SmpteImageFormat returns: the 1080p60 entry matches the standard timing, and
 * for every timing totals equal active plus blanking, blanking equals front porch plus sync plus
 * back porch, and the pixel clock agrees with the totals and frame rate. The color space must be
 * BT2020 when the first timing has at least 2160 active lines, otherwise BT709.
 */
using System;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Smpte;
using Xunit;

namespace Smpte.Tests;

public class SmpteTests
{
    [Fact]
    public void Lookup1080p60GivesSmpte274Timing()
    {
        // Single also asserts that exactly one format holds a 1920x1080 timing, and only one 60 Hz
        // timing within it.
        var format = new SmpteImageFormat().SupportedImageFormats()
            .Single(f => f.SupportDetailedTimings.Any(t => t.HActive == 1920 && t.VActive == 1080));
        var timing = format.SupportDetailedTimings.Single(t => t.RefreshRate == FrameRate.FR_60);

        Assert.Equal(ColorSpace.BT709, format.ColorSpace);
        Assert.Equal((2200, 1125, 148.5f), (timing.HTotal, timing.VTotal, timing.PixelFreqMHz));
        Assert.Equal(60f, timing.FrameRate);
    }

    [Fact]
    public void SupportedFormatsHaveConsistentTimings()
    {
        var formats = new SmpteImageFormat().SupportedImageFormats();

        foreach (var format in formats)
        {
            // Only the first timing decides the expected color space for the whole format.
            Assert.Equal(format.SupportDetailedTimings[0].VActive >= 2160 ? ColorSpace.BT2020 : ColorSpace.BT709, format.ColorSpace);
            foreach (var t in format.SupportDetailedTimings)
            {
                Assert.Equal(t.HTotal, t.HActive + t.HBlank);
                Assert.Equal(t.HBlank, t.HFront + t.HSync + t.HBack);
                Assert.Equal(t.VTotal, t.VActive + (int)t.VBlank);
                Assert.Equal((int)t.VBlank, t.VFront + t.VSync + t.VBack);
                // Pixel clock = HTotal x VTotal x rate, within rounding of the listed figures.
                var clock = t.HTotal * t.VTotal * t.FrameRate / 1e6f;
                // The tolerance is 0.05% of the computed clock; 2200 x 1125 x 60 / 1e6 gives
                // exactly 148.5 MHz.
                Assert.True(Math.Abs(clock - t.PixelFreqMHz) < 0.0005f * clock, $"{t}: {t.PixelFreqMHz} MHz, expected {clock}");
            }
        }
    }
}
