using System.Buffers.Binary;
using System.Diagnostics;
using System.IO.Compression;
using System.Runtime.InteropServices;
using ImageMagick;
using Xunit;

namespace ImageLoader.Tests;

/// <summary>
/// Runs FENVAVEL.Echo.ImageLoader as Calrevel.Hardware.Echo.ImageLoader does: a child process
/// fed rows on stdin, in a temp working folder that receives the MmapCompositor map file.
/// </summary>
public class ImageLoaderTests : IDisposable
{
    // Linux Arm64 counts as the device: the loader then needs an XSA with its DMA core, and -mmap
    // keeps it on the map file instead of /dev/mem. On x64 both arguments change nothing.
    private static readonly bool IsDevice = OperatingSystem.IsLinux() && RuntimeInformation.OSArchitecture == Architecture.Arm64;

    private readonly string _dir = Directory.CreateTempSubdirectory("imageloader-").FullName;

    public ImageLoaderTests()
    {
        // 64x4: left half orange (255,128,0), right half blue (0,64,255).
        using var left = new MagickImage(new MagickColor(255, 128, 0), 32, 4);
        using var right = new MagickImage(new MagickColor(0, 64, 255), 32, 4);
        using var images = new MagickImageCollection { left.Clone(), right.Clone() };
        using var image = images.AppendHorizontally();
        image.Write(Path.Combine(_dir, "img.png"), MagickFormat.Png);

        using var zip = ZipFile.Open(Path.Combine(_dir, "platform.xsa"), ZipArchiveMode.Create);
        using (var w = new StreamWriter(zip.CreateEntry("sysdef.xml").Open()))
            w.Write("<Project><File Type=\"HW_HANDOFF\" Name=\"design.hwh\"/></Project>");
        using (var w = new StreamWriter(zip.CreateEntry("design.hwh").Open()))
            w.Write("<EDKSYSTEM><MODULES><MODULE FULLNAME=\"/dma_still_load\" VLNV=\"fenvavel.int:user:rd_dma2pbus_tx:1.0\">" +
                    "<PARAMETERS><PARAMETER NAME=\"C_BASEADDR\" VALUE=\"0xA0000000\"/></PARAMETERS></MODULE></MODULES></EDKSYSTEM>");
    }

    public void Dispose() => Directory.Delete(_dir, true);

    private (string[] Out, string[] Err) Run(params string[] rows)
    {
        var start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "FENVAVEL.Echo.ImageLoader"), "-mmap MmapCompositor -xsa platform.xsa")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            WorkingDirectory = _dir,
        };
        using var process = Process.Start(start)!;
        var stdout = process.StandardOutput.ReadToEndAsync();
        var stderr = process.StandardError.ReadToEndAsync();
        foreach (var row in rows)
            process.StandardInput.WriteLine(row);
        process.StandardInput.Close();
        Assert.True(process.WaitForExit(60000));
        return (stdout.Result.Split('\n', StringSplitOptions.RemoveEmptyEntries),
                stderr.Result.Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }

    private byte[] Beats(int count)
    {
        using var map = File.OpenRead(Path.Combine(_dir, "MmapCompositor"));
        var beats = new byte[count * 64];
        map.ReadExactly(beats);
        return beats;
    }

    // Pixel i of a beat: green, blue, red as 10-bit fields from bit 30*i.
    private static (int R, int G, int B) Pixel(byte[] beats, int beat, int i)
    {
        int Field(int bit) => (int)(BinaryPrimitives.ReadUInt32LittleEndian(beats.AsSpan(beat * 64 + bit / 8)) >> (bit % 8)) & 0x3FF;
        return (Field(30 * i + 20), Field(30 * i), Field(30 * i + 10));
    }

    private static uint Header(byte[] beats, int beat) => BinaryPrimitives.ReadUInt32LittleEndian(beats.AsSpan(beat * 64 + 60));

    [Fact]
    public void LoadResizesAndPacksBeatsIntoTheMap()
    {
        var (output, errors) = Run("Path|img.png", "Resize|32x2", "ContentId|0x123", "Load|");

        Assert.Empty(errors);
        Assert.Equal(new[] { "State|Idle", "Path|\"img.png\"", "Resize|32x2", "ContentId|0x123", "State|Opening Image",
            "State|Image Opened", "State|Image Converted", "State|Image Resized", "State|Image Sliced", "State|Image Loaded", "Size|256" }, output);

        // 32x2 pixels: two beats per row, four beats in all.
        var beats = Beats(4);
        Assert.Equal((1023, 514, 0), Pixel(beats, 0, 0));
        Assert.Equal((0, 257, 1023), Pixel(beats, 1, 15));
        Assert.Equal((1023, 514, 0), Pixel(beats, 2, 0));
        Assert.Equal(0x123u << 3 | 0x2, Header(beats, 0)); // SOF
        Assert.Equal(0x123u << 3 | 0x1, Header(beats, 1)); // last beat of the row
        Assert.Equal(0x123u << 3, Header(beats, 2));
        Assert.Equal(0x123u << 3 | 0x4 | 0x1, Header(beats, 3)); // EOF
    }

    [Fact]
    public void LoadWithoutContentIdTagsTheBeatsWithTheDefaultId()
    {
        // 043 never sends ContentId, so every still carries the default id 0xE0.
        var (output, _) = Run("Path|img.png", "Slice|{0,0,16,1}", "Load|");

        Assert.Equal("Size|64", output[^1]);
        Assert.Equal(0xE0u, Header(Beats(1), 0) >> 3);
    }

    [Fact]
    public void SliceCropsTheImage()
    {
        // A slice past the image's edge answers State|Error and the loader reads on.
        var (output, errors) = Run("Path|img.png", "Slice|{56,0,16,1}", "Load|", "Slice|{32,0,16,1}", "Load|");

        Assert.Equal(new[] { "Failed to get pixel data from img.png, {56,0,16,1}" }, errors);
        Assert.Contains("State|Error", output);
        Assert.Contains("Slice|{32,0,16,1}", output);
        Assert.Equal("Size|64", output[^1]);
        var beats = Beats(1);
        Assert.Equal((0, 257, 1023), Pixel(beats, 0, 0));
        Assert.Equal(0x7u, Header(beats, 0) & 0x7); // SOF, EOF and row end in the one beat
    }

    [Fact]
    public void TransferAnswersAsThePlatformAllows()
    {
        var (output, errors) = Run("Path|img.png", "Slice|{0,0,16,1}", "Load|", "TxTimeout|50", "Transfer|");

        // On a PC no DMA core exists; on Arm64 the core in the map file never reports completion.
        Assert.Equal("State|Error", output[^1]);
        Assert.Equal(IsDevice ? "DMA failed to complete after 50ms" : "DMA not initalized", errors[^1]);
    }

    [Fact]
    public void ErrorsAnswerStateErrorWithTheReasonOnStderr()
    {
        var (output, errors) = Run("Bogus|1", "Path|missing.png", "Resize|-1x16", "Transfer|");

        // An unknown command gets no reply at all.
        Assert.Equal(new[] { "State|Idle", "State|Error", "State|Error", "State|Error" }, output);
        Assert.Equal(new[] { "File not found: missing.png", "Malform resize syntax: \"-1x16\", should be WxH", "No image in DMA Buffer" }, errors);
    }
}
