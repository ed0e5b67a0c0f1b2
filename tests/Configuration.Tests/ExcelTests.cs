using System.Collections;
using FENVAVEL.Echo.Configuration;
using Xunit;

namespace Configuration.Tests;

public class ExcelTests
{
	[Fact]
	public void ExportReadBackGivesTheSameConfiguration()
	{
		var sys = ConfiguratorTests.SmallSystem();
		sys.PixelSpaces[0].HGap = 8;
		sys.AllocateAll();
		var file = Path.Combine(Path.GetTempPath(), $"conf-{Guid.NewGuid():N}.xlsx");
		try
		{
			ExcelExporter.ExportMultipleCollectionsToExcel(new Dictionary<string, IEnumerable>
			{
				["Frames"] = sys.Frames, ["Pixelspaces"] = sys.PixelSpaces,
			}, file, 0, false);

			var frames = ExcelImporter.ImportFromExcel<FrameProperties>(file, "Frames");
			Assert.Equal(sys.Frames.Select(f => (f.Id, f.Name, f.RenewalMasterId, f.AORString)),
				frames.Select(f => (f.Id, f.Name, f.RenewalMasterId, f.AORString)));
			var ps = Assert.Single(ExcelImporter.ImportFromExcel<PixelSpaceProperties>(file, "Pixelspaces"));
			var orig = sys.PixelSpaces[0];
			Assert.Equal((orig.Id, orig.Name, orig.HActive, orig.VActive, orig.HCount, orig.VCount, orig.HGap, orig.Connector, orig.FrameRate, orig.WithPreview),
				(ps.Id, ps.Name, ps.HActive, ps.VActive, ps.HCount, ps.VCount, ps.HGap, ps.Connector, ps.FrameRate, ps.WithPreview));
		}
		finally
		{
			File.Delete(file);
		}
	}
}
