/*
 * Checks that RectanglePacker.Pack keeps each input's size and order, places every rectangle at
 * non-negative coordinates within a shelf width, and lets no two overlap.
 */
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;
using Xunit;

namespace Configuration.Tests;

public class RectanglePackerTests
{
	[Fact]
	public void PacksWithoutOverlapInsideTheShelfWidth()
	{
		var rects = new List<RectangleI>
		{
			new(0, 0, 1920, 1080), new(0, 0, 3840, 2160), new(0, 0, 1280, 720),
			new(0, 0, 1920, 1080), new(0, 0, 640, 480), new(0, 0, 1920, 1080),
		};
		var packed = RectanglePacker.Pack(rects);

		long area = rects.Sum(r => (long)r.Width * r.Height);
		// Here the total area is 15,744,000 pixels, whose square root rounds up to 3968, wider
		// than the 3840-wide rectangle.
		var shelfWidth = Math.Max(rects.Max(r => r.Width), (int)Math.Ceiling(Math.Sqrt(area)));
		Assert.Equal(rects.Count, packed.Count);
		for (int i = 0; i < packed.Count; i++)
		{
			Assert.Equal(rects[i].Size, packed[i].Size);
			Assert.True(packed[i].X >= 0 && packed[i].Y >= 0 && packed[i].Right <= shelfWidth);
			for (int j = i + 1; j < packed.Count; j++)
				Assert.False(packed[i].IntersectsWith(packed[j]), $"{packed[i]} overlaps {packed[j]}");
		}
		// tallest first: the UHD rectangle opens the top-left corner
		Assert.Equal(new PointI(0, 0), packed[1].Location);
	}
}
