/*
 * Writes configurator collections to an xlsx workbook, one sheet per dictionary key, and checks
 * the result. The first case imports those sheets by the same names and compares them with the
 * source. The second case opens the file with ClosedXML to inspect the header row directly.
 */
using System.Collections;
using ClosedXML.Excel;
using FENVAVEL.Echo.Configuration;
using Xunit;

namespace Configuration.Tests;

public class ExcelTests
{
	[Fact]
	public void ExportReadBackGivesTheSameConfiguration()
	{
		var sys = ConfiguratorTests.SmallSystem(groups: 2);
		sys.PixelSpaces[0].HGap = 8;
		sys.AllocateAll();
		// Captured before export so the last assertion can show that exporting leaves placement
		// unchanged.
		var placed = sys.PixelSpaces.Select(p => p.Position.Absolute).ToList();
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
			var pss = ExcelImporter.ImportFromExcel<PixelSpaceProperties>(file, "Pixelspaces");
			// HGap was set to 8 beforehand so at least one non-default gap has to survive the
			// round trip.
			Assert.Equal(sys.PixelSpaces.Select(p => (p.Id, p.Name, p.HActive, p.VActive, p.HCount, p.VCount, p.HGap, p.Connector, p.FrameRate, p.WithPreview)),
				pss.Select(p => (p.Id, p.Name, p.HActive, p.VActive, p.HCount, p.VCount, p.HGap, p.Connector, p.FrameRate, p.WithPreview)));
			// exporting reads every property and moves no pixel space
			Assert.Equal(placed, sys.PixelSpaces.Select(p => p.Position.Absolute));
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void AVerticalExportHeadsEachItemColumnWithItsOrdinal()
	{
		var file = Path.Combine(Path.GetTempPath(), $"vert-{Guid.NewGuid():N}.xlsx");
		try
		{
			ExcelExporter.ExportMultipleCollectionsToExcel(new Dictionary<string, IEnumerable>
			{
				["Frames"] = new[] { new FrameProperties(0), new FrameProperties(1) },
			}, file);

			using var book = new XLWorkbook(file);
			// paths in column A, the items from column C on, each headed by its ordinal
			Assert.Equal(new[] { "", "", "1", "2", "" }, Enumerable.Range(1, 5).Select(c => book.Worksheet("Frames").Cell(1, c).GetString()));
		}
		finally
		{
			File.Delete(file);
		}
	}
}
