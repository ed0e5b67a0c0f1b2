/*
 * xUnit tests that load sample EDID byte arrays into EdidData and check how base blocks and
 * extension blocks are read, edited and written back. The tests cover an 18-byte descriptor
 * edited, saved to a temp file and reloaded with valid checksums, and CVT timings for 1080p60.
 * They also cover JSON round trips, true-4K detection through CEA and DisplayID extensions, and
 * rejection of bad input. Further tests check the consistency of the DMT and CEA timing tables and
 * the rebuild of an HDMI vendor block. The last few build DisplayID and CEA byte layouts by hand.
 * Tests that change bytes first take a ToArray copy of the sample.
 */
using System.IO;
using System.Linq;
using FENVAVEL.Edid;
using FENVAVEL.Edid.CEA;
using Newtonsoft.Json;
using Xunit;

namespace Edid.Tests;

public class EdidTests
{
    /// <summary>
    /// Adds the 128 bytes of one block modulo 256. An EDID block with a correct checksum byte sums
    /// to 0, so the tests expect 0 at offset 0 for the base block and at offset 128 for the first
    /// extension.
    /// </summary>
    private static int Sum(byte[] raw, int start) => raw.Skip(start).Take(128).Sum(b => b) % 256;

    [Fact]
    public void EdidParsesAndAnEditedDescriptorSavesWithValidChecksums()
    {
        var edid = new EdidData(EdidSample.Edid_4K_CEA_LargeRL_RGBOnly.ToArray());

        Assert.True(edid.IsValidEdidData);
        Assert.Equal("FNV 4K CEA", edid.Name);
        Assert.Equal(EdidVersionRevision.Version_1_4, edid.EdidVersion);
        var dtd = Assert.IsType<EdidDetailedTimingDescriptor>(edid.Get18ByteDescriptor(0));
        Assert.Equal((1920, 1080, 148500000, 2200, 1125), (dtd.HActive, dtd.VActive, dtd.PixelClockFrequencyHz, dtd.HTotal, dtd.VTotal));

        // Changing HActive makes the base block's checksum stale. The Sum checks after the reload
        // expect Save to have written correct checksums.
        dtd.HActive = 1280;
        edid.Set18ByteDescriptor(dtd, 0);
        var file = Path.GetTempFileName();
        try
        {
            Assert.True(edid.Save(file));
            var reloaded = new EdidData(file);
            Assert.True(reloaded.IsValidEdidData);
            Assert.Equal(0, Sum(reloaded.Raw, 0));
            Assert.Equal(0, Sum(reloaded.Raw, 128));
            Assert.Equal(1280, ((EdidDetailedTimingDescriptor)reloaded.Get18ByteDescriptor(0)).HActive);
        }
        finally
        {
            File.Delete(file);
        }
    }

    /// <summary>
    /// Expected clocks follow from total pixels times frame rate. For CVT-RB, 2080 × 1111 × 60 =
    /// 138.65 MHz, shown as 138.5. For RB v2, 2000 × 1111 × 60 = 133.32 MHz. For standard blanking,
    /// 2576 × 1120 × 60 = 173.1 MHz, shown as 173.0.
    /// </summary>
    [Theory]
    [InlineData(true, false, 2080, 1111, 138.5f)]   // CVT-RB
    [InlineData(false, false, 2576, 1120, 173.0f)]  // CVT standard blanking
    [InlineData(true, true, 2000, 1111, 133.32f)]   // CVT-RB v2
    public void Cvt12Gives1080p60Timings(bool reducedBlanking, bool reducedBlanking2, int hTotal, int vTotal, float pixelClockMHz)
    {
        var cvt = new VesaCVT12Generator3(1920, 1080, 60, reducedBlanking, false, false, reducedBlanking2);

        Assert.Equal((hTotal, vTotal), (cvt.HTotal, cvt.VTotal));
        // Precision 3 compares the two floats after rounding both to three decimals.
        Assert.Equal(pixelClockMHz, cvt.ActualPixelFrequency, 3);
    }

    [Fact]
    public void JsonRoundTripKeepsBytesAndMetadata()
    {
        // The object initializer sets Id, Name and Usage after the constructor has parsed the
        // bytes, so the JSON must carry this metadata as well as the raw data.
        var edid = new EdidData(EdidSample.Edid_HD_DID_LargeRL.ToArray()) { Id = 7, Name = "Desk", Usage = EdidUsage.User };

        var back = JsonConvert.DeserializeObject<EdidData>(JsonConvert.SerializeObject(edid));

        Assert.Equal((7, "Desk", EdidUsage.User), (back.Id, back.Name, back.Usage));
        Assert.Equal(edid.Raw, back.Raw);
        // A hand-written object holding only Id and a short RawData must fail with JsonException
        // rather than return an object.
        Assert.Throws<JsonException>(() => JsonConvert.DeserializeObject<EdidData>("{\"Id\":1,\"RawData\":\"AAAA\"}"));
    }

    [Fact]
    public void CeaExtensionDataBlocksParse()
    {
        var edid = new EdidData(EdidSample.Edid_4K_CEA_LargeRL_RGBOnly.ToArray());

        // Single also asserts that this sample has exactly one CEA extension block.
        var blocks = edid.ExtendedData.CeaEdidExtensionBlocks.Single().DataBlocks;
        Assert.Equal(new byte[] { 16, 4, 95, 98, 99, 100, 102 }, blocks.VideoDataBlock.ShortVideoDescriptors.Select(s => (byte)s.Vic));
        Assert.Equal(new byte[] { 0x10, 0x00 }, blocks.VendorSpecificDataBlocks.Single().Payload);
        Assert.True(edid.HasTrue4K);
        Assert.Equal(new float[] { 24, 25, 30, 60 }, edid.FrameRatesOfTrue4K);
    }

    [Fact]
    public void DisplayIdExtensionGivesItsTrue4KTiming()
    {
        var edid = new EdidData(EdidSample.Edid_4K_DID_LargeRL.ToArray());

        Assert.True(edid.IsValidEdidData && edid.HasDIDExtension && edid.HasTrue4K);
        var timing = edid.VideoDetailedTimingOfTrue4KAt(60);
        Assert.Equal((4400, 2250), (timing.HTotal, timing.VTotal));
    }

    [Fact]
    public void BadChecksumShortArrayAndMissingFileAreRejected()
    {
        var raw = EdidSample.Edid_4K_CEA_LargeRL_RGBOnly.ToArray();
        // Flipping one bit of a byte inside the base block breaks that block's modulo-256 sum, and
        // nothing else changes.
        raw[20] ^= 0x01;
        var badChecksum = new EdidData(raw);
        Assert.False(badChecksum.IsValidEdidData);
        Assert.False(badChecksum.Result.Success);

        // 100 bytes is shorter than one 128-byte block, so no descriptor can be read and
        // Get18ByteDescriptor returns null instead of throwing.
        var shortArray = new EdidData(new byte[100]);
        Assert.False(shortArray.IsValidEdidData);
        Assert.Null(shortArray.Get18ByteDescriptor(0));

        Assert.Throws<FileNotFoundException>(() => new EdidData(Path.Combine(Path.GetTempPath(), "no-such-edid.bin")));
    }

    [Fact]
    public void DmtAndCeaTablePorchesAndSyncsAddUpToTheBlanking()
    {
        foreach (var dmt in FENVAVEL.Edid.DisplayID.VesaDefaultDMTimings.StandardDMTimings.Values)
        {
            var t = dmt.DetailedTiming;
            Assert.True(t.HBlank == t.HFront + t.HSync + t.HBack && t.VBlank == t.VFront + t.VSync + t.VBack, dmt.Name);
            // Pixel clock divided by total pixels per frame gives the refresh rate. For example,
            // 148.5 MHz / (2200 × 1125) = 60 Hz. The range allows ±1 Hz for fractional rates.
            Assert.InRange(t.PixelClockMHz * 1e6 / (t.HTotal * t.VTotal), dmt.FrameRate - 1, dmt.FrameRate + 1);
        }
        foreach (var t in CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings.Values.SelectMany(x => x).Where(x => x != null))
        {
            Assert.Equal(t.HBlank, t.HFront + t.HSync + t.HBack);
            Assert.Equal((int)t.VBlank, t.VFront + t.VSync + t.VBack); // per field: 22.5 lines hold 22 plus a half line
        }
    }

    [Fact]
    public void HdmiVendorBlockOuiIsReadAndRebuiltLeastSignificantByteFirst()
    {
        var edid = new EdidData(EdidSample.Edid_4K_CEA_LargeRL_RGBOnly.ToArray());
        var ext = edid.ExtendedData.CeaEdidExtensionBlocks.Single();
        var param = ext.GetDataBlockParamsFromExtension(ext);

        // 0x000C03 is the IEEE OUI registered for HDMI.
        Assert.Equal(0x000C03, param.IeeeOUIAndPayloads.Single().Item1);
        // The extension already holds an HDMI block, so adding one must not create a second entry.
        param.AddHDMIVSDB();
        Assert.Single(param.IeeeOUIAndPayloads);

        Assert.True(ext.CreateDataBlocks(param) && ext.Parse());
        // The CEA data blocks start at 128 + 4 = 132, and the 8-byte video block (one header byte
        // plus seven VICs) ends at 140. The header byte packs tag 3 with length 5, and the OUI
        // follows low byte first as 03 0C 00, then the payload.
        Assert.Equal(new byte[] { 0x03 << 5 | 5, 0x03, 0x0C, 0x00, 0x10, 0x00 }, edid.Raw.Skip(140).Take(6));
    }

    [Fact]
    public void DisplayIdTypeITimingBackPorchIsBlankingMinusFrontPorchAndSync()
    {
        var edid = new EdidData(EdidSample.Edid_4K_DID_LargeRL.ToArray());

        var timing = edid.VideoDetailedTimingOfTrue4KAt(60);
        // The back porch is derived from the other values: 304 − 88 − 88 = 128.
        Assert.Equal((304, 88, 88, 128), (timing.HBlank, timing.HFront, timing.HSync, timing.HBack));
    }

    [Fact]
    public void DisplayIdSectionParsesBlocksAfterAProductSerialNumberBlock()
    {
        var src = EdidSample.Edid_4K_DID_LargeRL;
        var raw = new byte[128];
        // The DisplayID section header starts at offset 129, after the extension tag byte at 128.
        Array.Copy(src, 129, raw, 0, 4);
        // The section's byte count grows by the 7-byte block inserted below.
        raw[1] += 7;
        // This block has tag 0x0A, revision 0 and a 4-byte payload.
        new byte[] { 0x0A, 0, 4, 1, 2, 3, 4 }.CopyTo(raw, 4);
        // src[130] is the section byte count before the +7, so exactly the original data blocks
        // are copied in behind the new block.
        Array.Copy(src, 133, raw, 11, src[130]);
        var section = new FENVAVEL.Edid.DisplayID.DIDSection(ref raw, 0);
        // The bytes were edited, so the checksum is rewritten before Parse validates the section.
        section.UpdateChecksum();

        Assert.True(section.Parse());
        Assert.NotNull(section.ProductSerialNumDB);
        Assert.True(section.HasTrue4K);
    }

    [Fact]
    public void ReadingADataBlockCollectionTwiceKeepsOneVendorBlock()
    {
        var raw = new byte[] { 0x03 << 5 | 5, 0x03, 0x0C, 0x00, 0x10, 0x00 };
        var blocks = new CeaDataBlockCollection(ref raw, 0, raw.Length);

        // Reading HasTrue4KSVD twice and then expecting one vendor block checks that repeated
        // reads do not append to the collection again.
        Assert.False(blocks.HasTrue4KSVD);
        Assert.False(blocks.HasTrue4KSVD);
        Assert.Single(blocks.VendorSpecificDataBlocks);
    }

    [Fact]
    public void CeaExtensionTakesA4KVideoBlockAgainAfterItsOnlyBlockIsRemoved()
    {
        var raw = new byte[128];
        // This builds a CEA header with tag 0x02, revision 3 and DTD offset 6. That offset is 4
        // header bytes plus a 2-byte video block with tag 2 and length 1 holding VIC 102.
        new byte[] { 0x02, 3, 6, 0, 2 << 5 | 1, 102 }.CopyTo(raw, 0);
        var ext = new EdidCeaExtension(ref raw, 0);
        Assert.True(ext.Parse() && ext.HasTrue4K);

        ext.HasTrue4K = false;
        // With its only video block removed, the DTD offset falls back to 4, right after the
        // header.
        Assert.Equal(4, ext.DTDOffsetInBytes);
        ext.HasTrue4K = true;

        Assert.True(ext.HasTrue4K);
        // Setting HasTrue4K again must insert a new video block, which moves the DTD offset past
        // the header.
        Assert.True(ext.DTDOffsetInBytes > 4);
    }
}
