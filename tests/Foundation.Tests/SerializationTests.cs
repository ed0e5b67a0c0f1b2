/*
 * These tests cover FENVAVEL.Serialization. The static XmlSerializer methods work on file paths,
 * and the instance XmlSerializer and JsonSerializer methods work on byte arrays. Sample and
 * SampleGroup give simple shapes with a string, an int, a list of doubles and a nested list. Their
 * initializers leave the lists non-null when a document omits them. The tests check round trips,
 * errors for a cut-off XML file, and reading XML whose recorded list type differs from the
 * member's type. They also check that JSON with nested arrays, read into an ExpandoObject, is
 * written back unchanged.
 */
using System.Runtime.Serialization;
using FENVAVEL.Serialization;
using Xunit;

namespace Foundation.Tests;

public class Sample
{
    public string Name { get; set; } = "";
    public int Count { get; set; }
    public List<double> Values { get; set; } = [];
}

public class SampleGroup
{
    public List<Sample> Samples { get; set; } = [];
}

public class SerializationTests
{
    [Fact]
    public void XmlSerializer_RoundTripsAnObjectThroughAFile()
    {
        string file = Path.GetTempFileName();
        try
        {
            // Values such as 1.5 and 2.25 are exact in binary, so the doubles can be compared for
            // equality after the round trip.
            var sample = new Sample { Name = "edge", Count = 3, Values = [1.5, 2.25] };
            XmlSerializer.Serialize(file, sample);
            var back = XmlSerializer.Deserialize<Sample>(file);

            Assert.Equal("edge", back.Name);
            Assert.Equal(3, back.Count);
            Assert.Equal([1.5, 2.25], back.Values);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void XmlSerializer_ReportsABrokenFile_OrReturnsDefaultWhenErrorsAreIgnored()
    {
        string file = Path.GetTempFileName();
        try
        {
            // The XML is cut off inside an element, so it can never parse.
            File.WriteAllText(file, "<Sample><Name>cut");
            Assert.Throws<SerializationException>(() => XmlSerializer.Deserialize<Sample>(file));
            // With ignoreErrors the same broken file gives the default for the type, null here,
            // instead of an exception.
            Assert.Null(XmlSerializer.Deserialize<Sample>(file, ignoreErrors: true));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void XmlSerializer_IgnoresATypeNameTheMemberCannotHold()
    {
        // Written with an ExpandoObject root, as a status message is, the list is named List<object>.
        var serializer = new XmlSerializer();
        byte[] data = serializer.Serialize(new SampleGroup { Samples = [new Sample { Name = "a", Values = [1.5] }] }, typeof(System.Dynamic.ExpandoObject));
        // The marker check shows the output really records the list as a list of object before it
        // is read back.
        Assert.Contains("[[object]]", System.Text.Encoding.UTF8.GetString(data));

        // SampleGroup declares List<Sample>, so the recorded element type has to be ignored for
        // Samples to fill with Sample objects.
        var back = serializer.Deserialize<SampleGroup>(data);

        Assert.Equal("a", Assert.Single(back.Samples).Name);
        Assert.Equal([1.5], back.Samples[0].Values);
    }

    [Fact]
    public void JsonSerializer_RoundTripsAnObject()
    {
        var serializer = new JsonSerializer();
        byte[] data = serializer.Serialize(new Sample { Name = "n", Count = 7, Values = [0.5] });
        var back = serializer.Deserialize<Sample>(data);

        Assert.Equal("n", back.Name);
        Assert.Equal(7, back.Count);
        Assert.Equal([0.5], back.Values);
    }

    [Fact]
    public void JsonSerializer_RoundTripsNestedArraysOfAnExpandoObject()
    {
        var serializer = new JsonSerializer();
        var expando = serializer.Deserialize<System.Dynamic.ExpandoObject>(System.Text.Encoding.UTF8.GetBytes("{\"m\":[[1,2],[3]]}"));

        // An exact string match means the nested arrays keep their order and nesting and no
        // whitespace is added.
        Assert.Equal("{\"m\":[[1,2],[3]]}", System.Text.Encoding.UTF8.GetString(serializer.Serialize(expando)));
    }
}
