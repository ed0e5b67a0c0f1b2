using System.Net;
using FENVAVEL.Echo.Messages;
using FENVAVEL.Echo.Messages.GalleroHttpRequest;
using FENVAVEL.Sys.Network;
using Google.Protobuf;
using Xunit;

namespace Sys.Tests;

public class NetworkAndMessageTests
{
    [Fact]
    public void NetworkStatusMgr_ListsThisMachinesAdaptersWithLoopback()
    {
        var loopback = Assert.Single(NetworkStatusMgr.AvailableNetworkAdapters, a => IPAddress.Loopback.Equals(a.IPv4Address));

        Assert.Same(loopback, NetworkStatusMgr.GetAdapterByName(loopback.Name));
        Assert.DoesNotContain("127.0.0.1", NetworkStatusMgr.GetLocalIPAddressList());
    }

    [Fact]
    public void MemIoMessage_RoundTripsThroughProtobuf()
    {
        var msg = new MemIoMessage { VerticalInterruptCounter = 1UL << 40 };
        msg.Commands.Add(new Register { IsWrite = true, Address = 0x1004, Value = 0xABCD, StartBit = 4, EndBit = 19 });
        msg.Commands.Add(new Register { Address = 0xFFFFFFFC });

        var parsed = MemIoMessage.Parser.ParseFrom(msg.ToByteArray());

        Assert.Equal(msg, parsed);
        Assert.Equal(0xFFFFFFFCu, parsed.Commands[1].Address);
    }

    [Fact]
    public void HttpResponse_KeepsHeaderContentAndDescribesItsOwnFields()
    {
        // Field 1 (a string) of a header from a peer that knows its fields.
        var header = HttpHeader.Parser.ParseFrom([0x0A, 0x01, (byte)'x']);
        var response = new HttpResponse { ResponseCode = 404, ResponseText = "nf", Header = header };

        var parsed = HttpResponse.Parser.ParseFrom(response.ToByteArray());

        Assert.Equal(header.ToByteArray(), parsed.Header.ToByteArray());
        Assert.Contains("\"responseText\": \"nf\"", parsed.ToString());
    }
}
