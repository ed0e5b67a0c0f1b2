/*
 * Drives the console server's UDP exchange end to end: a socket acting as a control panel binds
 * the server's transmit port on the first local address, sends a status packet to its receive port
 * and must get back a refresh packet describing a 2x8 strip, with one console registered. The
 * server is shut down even when an assertion fails.
 */
using System.Net;
using System.Net.Sockets;
using Calrevel.Controller.Modules;
using Calrevel.Controller.Net;
using Xunit;

namespace Calrevel.Tests;

// Binds the console ports on the first non-loopback address: run inside netns-run.
public class ConsolePanelTests
{
	[Fact]
	public void ConsoleServerAnswersAStatusPacketWithRefreshPackets()
	{
		var ip = FENVAVEL.Sys.Network.NetworkStatusMgr.GetFirstLocalIPAddress();
		var server = new ConsoleServer();
		Assert.True(server.Startup(null));
		using var panel = new UdpClient(new IPEndPoint(ip, ConsoleServer.TX_PORT));
		// Without this timeout a missing reply would block Receive forever; with it Receive throws
		// and the test fails.
		panel.Client.ReceiveTimeout = 3000;
		try
		{
			var rx = new IPEndPoint(ip, ConsoleServer.RX_PORT);
			var status = new IPStatusPacket { PktType = (byte)IPPacketType.Status, Revision = 1, UICmdCount = 1 };
			status.SetUICmd(0, 3, 5, 1);
			panel.Send(status.Data, status.Data.Length, rx);

			var from = new IPEndPoint(IPAddress.Any, 0);
			var reply = panel.Receive(ref from);
			Assert.Equal((byte)IPPacketType.Refresh, reply[0]);
			Assert.Equal(1, reply[1]);
			// First slot: port 0, a 2x8 strip, with its 40+40 character LCD text.
			Assert.Equal(0, reply[IPRefreshPacket.HEADER_SIZE]);
			Assert.Equal((byte)PortStatus.Mod_2x8D, reply[IPRefreshPacket.HEADER_SIZE + 1]);
			Assert.Equal(IPRefreshPacket.HEADER_SIZE + 8 * Segment.REFRESH_SIZE, reply.Length);
			Assert.Single(server.Consoles);
		}
		finally
		{
			server.Shutdown();
		}
	}
}
