using Calrevel.CommandKeys;
using Calrevel.Common;
using Calrevel.Elements;
using Calrevel.SystemManager;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using Xunit;

// SystemMgr, its HAL and the trace queue keep process-wide state: the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calrevel.Tests;

/// <summary>
/// The smallest SystemMgr the code allows: settings in a temp folder, the virtual HAL (no
/// hardware type set), one program pixel space and <c>layers</c> layers on it. The manager
/// makes its data folders under the server's data root.
/// </summary>
static class VirtualSystem
{
	public static SystemMgr Create(int layers)
	{
		var dir = Directory.CreateTempSubdirectory("cta-sys").FullName;
		var sys = new SystemMgr(Path.Combine(dir, "SystemSettings.xml"));
		sys.PixelSpaces.Add(new PixelSpace(1, "Wall", new RectangleI(0, 0, 1920, 1080)));
		for (int i = 0; i < layers; i++)
			sys.HAL.Layers.Add(new LayerBase(sys, i, 0) { AspectRatio = 16f / 9f });
		return sys;
	}

	/// <summary>The layer on the wall, visible, at the key frame.</summary>
	public static LayerBase Show(SystemMgr sys, int layerID, KeyFrame kf)
	{
		var layer = sys.HAL.Layers[layerID];
		layer.ApplyPixelSpace(sys.GetPixelSpace(1));
		layer.ApplyKeyFrame(kf);
		layer.IsVisible = true;
		return layer;
	}
}

public class SystemManagerTests
{
	[Fact]
	public void PresetLearnsTheWallAndCutsBackToIt()
	{
		var sys = VirtualSystem.Create(2);
		var layer = VirtualSystem.Show(sys, 0, new KeyFrame { HPos = 0.5f, HSize = 960 });

		var preset = sys.LearnBasicPreset(5);
		// Layer 1 has no pixel space: it is not part of the preset.
		Assert.Equal(0, Assert.Single(preset.Elements).LayerID);

		layer.ApplyKeyFrame(new KeyFrame { HSize = 200 });
		layer.IsVisible = false;
		sys.ApplyBasicPreset(5, 0);

		Assert.True(layer.IsVisible);
		Assert.Equal((0.5f, 960), (layer.KeyFrame.HPos, layer.KeyFrame.HSize));
	}

	[Fact]
	public void PresetMasksSelectLayersAndUnknownPresetsDoNothing()
	{
		var sys = VirtualSystem.Create(33);
		for (int i = 0; i < 33; i++)
			VirtualSystem.Show(sys, i, new KeyFrame { HSize = 960 });

		// The default learn mask holds layers 0 to 31 only.
		var preset = sys.LearnBasicPreset(1);
		Assert.Equal(Enumerable.Range(0, 32), preset.Elements.Select(e => e.LayerID));

		var (l0, l1) = (sys.HAL.Layers[0], sys.HAL.Layers[1]);
		l0.ApplyKeyFrame(new KeyFrame { HSize = 200 });
		l1.ApplyKeyFrame(new KeyFrame { HSize = 200 });
		sys.ApplyBasicPreset(7, 0);
		Assert.Equal(200, l0.KeyFrame.HSize);

		// A mix to the preset with mask 0b10 moves layer 1 only.
		sys.ApplyBasicPreset(1, 4, 0b10);
		for (ulong vi = 0; vi < 8; vi++) l1.VerticalInterruptProcessing(vi);
		Assert.Equal((200, 960), (l0.KeyFrame.HSize, l1.KeyFrame.HSize));
	}

	[Fact]
	public void CommandKeyScriptIsStoredAndRecalled()
	{
		var sys = VirtualSystem.Create(1);
		var script = new ScriptFile();
		var element = script.AddElement(ElementType.Source, 1, 0);
		element.PixelSpaceID = 1;
		element.AddKeyFrame(0, new KeyFrame { HPos = -0.5f, HSize = 640 });
		sys.ScriptManager.SetScript(3, script);
		sys.ScriptManager.SetCommandKey(new CommandKey(2, 0, "Left", 3) { ScriptType = FENVAVEL.Data.ScriptType.AbsoluteSingle });

		// Stored to a file and read back into the manager.
		var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
		Assert.True(sys.ScriptManager.GetScriptsData().Save(file));
		var stored = new ScriptsData();
		Assert.True(stored.Load(file));
		sys.ScriptManager.Load(stored);
		File.Delete(file);

		var key = sys.ScriptManager.GetCommandKey(2);
		Assert.Equal(("Left", 3, true), (key.DisplayText, key.ScriptID, key.Absolute));

		sys.ScriptManager.RunScript(key.ScriptID, 1);
		var layer = sys.HAL.Layers[0];
		Assert.True(SpinWait.SpinUntil(() => layer.IsVisible, 2000));
		Assert.Equal((-0.5f, 640), (layer.KeyFrame.HPos, layer.KeyFrame.HSize));
		Assert.Equal(3, layer.LastScript);
	}

	[Fact]
	public void ImportedStereoOutputsTurnNormalWithoutAStereoLicence()
	{
		var sys = VirtualSystem.Create(0);
		Assert.False(sys.IsStereoLicensed);
		var outputs = new SortedCollection<OutputConfig>();
		foreach (var (id, mode) in new[] { (0, OutputMode.PassiveLeft), (1, OutputMode.StereoRightEyeInverted), (2, OutputMode.StereoHorizontal), (3, OutputMode.Scaled) })
			outputs.Add(new OutputConfig { Id = id, Mode = mode });

		sys.SetSystemConfiguration(DataTypes.OutputConfigs, new SystemConfiguration { OutputConfigs = outputs });

		Assert.Equal(new[] { OutputMode.Normal, OutputMode.Normal, OutputMode.Normal, OutputMode.Scaled }, sys.OutputConfigs.Select(oc => oc.Mode));
	}

	[Fact]
	public void PixelSpaceKeepsItsGridWhenStoredAndGivenAPreview()
	{
		var sys = VirtualSystem.Create(0);
		var grid = (4, 2, 960, 540, 8, 4);
		sys.AddPixelSpace(new PixelSpace(2, "Grid", new RectangleI(0, 0, 3864, 1084)) { HCount = 4, VCount = 2, HActive = 960, VActive = 540, HGap = 8, VGap = 4 }, true);

		foreach (var ps in new[] { sys.GetPixelSpace(2), sys.GetPreviewPixelSpace(2) })
			Assert.Equal(grid, (ps.HCount, ps.VCount, ps.HActive, ps.VActive, ps.HGap, ps.VGap));
	}

	[Fact]
	public void AppliedOpMonConfigKeepsThePortsConnectorAndTakesTheTheme()
	{
		var sys = VirtualSystem.Create(0);
		var frame = new FrameConfig { Id = 0, FrameAOR = new RectangleI(0, 0, 1920, 1080) };
		sys.FrameConfigs.Add(frame);
		var output = new OutputBase(sys, 0, frame, 0, new OpMonConfig(0) { Mode = OutputMode.OpMon });
		sys.HAL.Outputs.Add(output);
		var connector = output.Config.Connector;

		var oc = (OpMonConfig)output.Config.Clone();
		oc.OsdThemeIdOpMon = 2;
		oc.HActive = 3840;
		oc.Connector = connector == ConnectorType.SDI ? ConnectorType.HDMI : ConnectorType.SDI;
		sys.ApplyOutputConfig(0, oc);

		var applied = (OpMonConfig)output.Config;
		Assert.Equal((3840, connector, 2), (applied.HActive, applied.Connector, applied.OsdThemeIdOpMon));
	}

	[Fact]
	public void BackupArchiveKeepsFileTimesAndRestoresFolderEntries()
	{
		var root = Directory.CreateTempSubdirectory("cta-zip").FullName;
		var file = Path.Combine(root, "Edids", "a.edid");
		Directory.CreateDirectory(Path.GetDirectoryName(file)!);
		File.WriteAllText(file, "edid");
		File.SetLastWriteTime(file, new DateTime(2024, 5, 6, 7, 8, 9));
		var zip = Path.Combine(root, "backup.zip");

		// A new archive, then a sync of the unchanged file: the entry keeps the file's time
		// (zip times hold even seconds).
		foreach (var pass in new[] { "create", "sync" })
		{
			IO.ZipPackager.Archive(zip, new[] { file }, root);
			using var read = System.IO.Compression.ZipFile.OpenRead(zip);
			Assert.Equal((pass, new DateTime(2024, 5, 6, 7, 8, 8)), (pass, Assert.Single(read.Entries).LastWriteTime.DateTime));
		}

		// Archives made by other tools hold folder entries too.
		using (var update = System.IO.Compression.ZipFile.Open(zip, System.IO.Compression.ZipArchiveMode.Update))
			update.CreateEntry("Edids/");
		var target = Path.Combine(root, "restore");
		IO.ZipPackager.Extract(zip, target);
		Assert.Equal("edid", File.ReadAllText(Path.Combine(target, "Edids", "a.edid")));
	}

	[Fact]
	public void LayerTestPatternIsWrittenAsABmpFile()
	{
		var sys = VirtualSystem.Create(1);
		var layer = VirtualSystem.Show(sys, 0, new KeyFrame { HSize = 960 });
		(layer.InputConfig.HActive, layer.InputConfig.VActive) = (30, 20);
		var name = "cta-" + Guid.NewGuid().ToString("N");

		var pattern = new TestPatternData { Type = FENVAVEL.Data.TestPatternType.ColorBarsGrayscaleLower };
		Assert.True(sys.GenerateTestPatternForLayer(pattern, layer.ActiveBus, 0, load: false, persistImage: false, name));

		// The file reads back as the generated pattern, rows the right way up.
		var file = Path.Combine(Constants.TempImageFolder, name + ".bmp");
		var bytes = File.ReadAllBytes(file);
		File.Delete(file);
		using var read = SkiaSharp.SKBitmap.Decode(bytes);
		using var made = new FENVAVEL.Drawing.TestPatterns.TestPatternGenerator().GetBitmap(pattern.ToTestPattern(), 30, 20);
		Assert.Equal(("BM", 30, 20), (System.Text.Encoding.ASCII.GetString(bytes, 0, 2), read.Width, read.Height));
		Assert.Equal(made.Pixels, read.Pixels);
	}
}
