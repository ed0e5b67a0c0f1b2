/*
 * Exercises the controller's command protocols from outside. The slave string processor must split
 * long replies into pieces fetched with RCM, and the master processor is checked on a virtual
 * system for layer ids, its TCP control port and router crosspoints. Odetics and VDCP frames built
 * by small helpers are fed in whole or in pieces and their reply bytes compared, then the client's
 * UDP commands and display snapshots are checked.
 */
using System.Text;
using Calrevel.CommandKeys;
using Calrevel.CommandProcessor;
using Calrevel.Common;
using Calrevel.Elements;
using Calrevel.Peripherals.Routers;
using Calrevel.SystemManager;
using Xunit;

namespace Calrevel.Tests;

public class StringReplyTests
{
	[Fact]
	public void LongReplyIsSplitAndFetchedWithRcm()
	{
		Assert.Equal(StringCommandError.Success, new SlaveStringCommandProcessor().ProcessCommand("RHI", out string whole));
		var processor = new SlaveStringCommandProcessor { MaxResponseLength = 16 };

		var error = processor.ProcessCommand("RHI", out string reply);
		var parts = new List<string>();
		while (error == StringCommandError.SuccessWithContinuation)
		{
			Assert.True(reply.Length <= 16);
			// Each continuation piece reads "7", an id, then text: splitting into at most 3 fields
			// keeps spaces inside the text.
			var fields = reply.Split(' ', 3);
			Assert.Equal("7", fields[0]);
			parts.Add(fields[2]);
			error = processor.ProcessCommand("RCM " + fields[1], out reply);
		}
		Assert.Equal(StringCommandError.Success, error);
		// The last piece has no id field, so it and the whole reply both lose only their first two
		// characters before comparing.
		parts.Add(reply[2..]);
		Assert.True(parts.Count > 1);
		Assert.Equal(whole[2..], string.Concat(parts));
	}

	[Fact]
	public void RcmAndUnknownCommandsAnswerTheirErrorCodes()
	{
		var processor = new SlaveStringCommandProcessor { MaxResponseLength = 16 };
		processor.ProcessCommand("RHI", out string reply);
		string id = reply.Split(' ')[1];
		Assert.Equal(StringCommandError.SuccessWithContinuation, processor.ProcessCommand("RCM " + id, out _));

		// A continuation is handed out once.
		Assert.Equal(StringCommandError.ArgValue, processor.ProcessCommand("RCM 99", out reply));
		Assert.Equal("4", reply);
		// A non-numeric id answers ArgValue like an unknown one, a missing id ArgCount, and each
		// error reply is just its code as text.
		Assert.Equal(StringCommandError.ArgValue, processor.ProcessCommand("RCM x", out reply));
		Assert.Equal(StringCommandError.ArgCount, processor.ProcessCommand("RCM", out reply));
		Assert.Equal("3", reply);
		Assert.Equal(StringCommandError.Header, processor.ProcessCommand("XYZ 1", out reply));
		Assert.Equal("2", reply);
	}
}

// SystemMgr listens for discovery packets: run inside netns-run.
public class MasterStringCommandTests
{
	static StringCommandProcessor Start(SystemMgr sys)
	{
		var processor = new StringCommandProcessor();
		processor.Startup(sys);
		return processor;
	}

	[Fact]
	public void LayerCommandsRefuseALayerThatDoesNotExist()
	{
		var processor = Start(VirtualSystem.Create(1));
		// The system has a single layer, id 0, and each command names layer 999, so each must be
		// refused with ArgValue.
		foreach (var cmd in new[] { "RLK 999", "KSZ 640 999", "KBD 999 4", "TRN 1 0 999" })
			Assert.Equal(StringCommandError.ArgValue, processor.ProcessCommand(cmd, out _));
	}

	[Fact]
	public void TcpControlPortAnswersEachCommandOfOnePacket()
	{
		var sys = VirtualSystem.Create(1);
		// The TCP control port is served by a hardware server only.
		sys.SystemSettings.IsVirtualServer = false;
		var port = new SerialCommandProcessor();
		Assert.True(port.Startup(sys));
		try
		{
			var address = FENVAVEL.Sys.Network.NetworkStatusMgr.GetFirstLocalIPAddress() ?? System.Net.IPAddress.Loopback;
			using var tcp = new System.Net.Sockets.TcpClient(address.ToString(), sys.FrameConfiguration.TcpControlPort);
			var stream = tcp.GetStream();
			stream.ReadTimeout = 5000;
			// Two commands go in one write, each ended by CR LF, so the server must split one
			// packet into two commands.
			stream.Write(Encoding.ASCII.GetBytes("RLC\r\nRLC\r\n"));
			// Each command is answered with its reply and a '>' prompt.
			var replies = "";
			var buffer = new byte[256];
			// Stops after two '>' prompts or at end of stream; a read waiting past 5 seconds
			// throws IOException, failing the test.
			for (int n; replies.Count(c => c == '>') < 2 && (n = stream.Read(buffer)) > 0;)
				replies += Encoding.ASCII.GetString(buffer, 0, n);
			Assert.Equal("\r\n0 1>\r\n0 1>", replies);
		}
		finally
		{
			port.Shutdown();
		}
	}

	[Fact]
	public void QrcNumbersOutputsAsRcrTakesThem()
	{
		var sys = VirtualSystem.Create(0);
		sys.RouterHAL = new RouterHAL();
		sys.RouterHAL.Startup(true);
		var data = new RouterData { Id = -1, RouterType = "Sierra_IP", IPAddress = "127.0.0.1", Inputs = 4, Outputs = 3 };
		Assert.True(sys.RouterHAL.AddRouters(data));
		var processor = Start(sys);

		// RCR takes the router id and then output and input pairs: output 0 gets input 2 and
		// output 2 gets input 1; unset output 1 shows as -1.
		Assert.Equal(StringCommandError.Success, processor.ProcessCommand($"RCR {data.Id} 0 2 2 1", out _));
		processor.ProcessCommand($"QRC {data.Id}", out string all);
		processor.ProcessCommand($"QRC {data.Id} 2", out string one);
		Assert.Equal($"0 {data.Id} 0:2 1:-1 2:1", all);
		Assert.Equal($"0 {data.Id} 2:1", one);
	}
}

// SystemMgr listens for discovery packets: run inside netns-run.
public class MachineProtocolTests
{
	/// <summary>
	/// One SystemMgr, built on first use in a temp folder, is shared by every test in this class,
	/// so the script and key one test sets stay for the others.
	/// </summary>
	static readonly Lazy<SystemMgr> Sys = new(() =>
		new SystemMgr(Path.Combine(Directory.CreateTempSubdirectory("ctb-proto").FullName, "SystemSettings.xml")));

	/// <summary>
	/// An Odetics frame is the command bytes and then their sum cut to one byte; 0x61 0x0C 0x01
	/// sums to 0x6E.
	/// </summary>
	static byte[] Odetics(params byte[] cmd) => [.. cmd, (byte)cmd.Sum(b => b)];

	/// <summary>
	/// A VDCP frame is 0x02, the count of command bytes, the bytes, and the negated sum of those
	/// bytes only: Vdcp(0x20, 0x7E) is 02 02 20 7E 62, five bytes.
	/// </summary>
	static byte[] Vdcp(params byte[] cmd) => [0x02, (byte)cmd.Length, .. cmd, (byte)-cmd.Sum(b => b)];

	static byte[] VdcpID(byte cmd1, byte cmd2, string id) => Vdcp([cmd1, cmd2, .. Encoding.ASCII.GetBytes(id.PadRight(8))]);

	[Fact]
	public void OdeticsCueIsAnsweredAndReadBackAsTimecode()
	{
		var odetics = new OdeticsCommandProcessor(Sys.Value);
		// Cue to 01:02:03:04 (script 61, cue 91), sent in two pieces as a serial line delivers it.
		var cue = Odetics(0x24, 0x31, 0x04, 0x03, 0x02, 0x01);
		// Given 3 of the 7 bytes, the processor reports all 3 used and no reply; the call from
		// byte 3 then completes the frame, so the partial one is kept.
		Assert.Empty(odetics.ProcessChars(cue, 0, 3, null, out _, out int used));
		Assert.Equal(3, used);
		Assert.Equal(new byte[] { 0x10, 0x01, 0x11 }, odetics.ProcessChars(cue, 3, cue.Length - 3, null, out var result, out _));
		Assert.Equal(StringCommandError.Success, result);
		Assert.Equal((61, 91), (odetics.CurrentScriptID, odetics.CurrentScriptCue));

		var time = odetics.ProcessCommand(Odetics(0x61, 0x0C, 0x01), null, out _);
		Assert.Equal(Odetics(0x74, 0x04, 0x04, 0x03, 0x02, 0x01), time);
	}

	[Fact]
	public void OdeticsRefusesABadChecksumAndAnUnknownCommand()
	{
		var odetics = new OdeticsCommandProcessor(Sys.Value);
		var bad = Odetics(0x61, 0x0C, 0x01);
		bad[^1]++;
		Assert.Equal(Odetics(0x11, 0x12, 0x04), odetics.ProcessCommand(bad, null, out var result));
		Assert.Equal(StringCommandError.Checksum, result);
		// Both refusals start 0x11 0x12 and differ in the last command byte: 0x04 for the
		// checksum, 0x01 for the unknown command 0x00 0x7F.
		Assert.Equal(Odetics(0x11, 0x12, 0x01), odetics.ProcessCommand(Odetics(0x00, 0x7F), null, out _));
	}

	[Fact]
	public void VdcpPortStatusIsAnswered()
	{
		var vdcp = new VdcpCommandProcessor(Sys.Value);
		var status = Vdcp(0x30, 0x05, 0x01);
		Assert.Empty(vdcp.ProcessChars(status, 0, 2, null, out _, out _));
		var reply = vdcp.ProcessChars(status, 2, status.Length - 2, null, out var result, out _);
		Assert.Equal(StringCommandError.Success, result);
		// Long form reply: the command's high bit set, the request type, then state "stopped".
		Assert.Equal(Vdcp(0x30, 0x85, 0x01, 0x01, 0x01), reply);
	}

	[Fact]
	public void VdcpFramesEachCommandOfOneReadByItsOwnByteCount()
	{
		var vdcp = new VdcpCommandProcessor(Sys.Value);
		// A port status request and then a shorter command, as one serial read delivers them.
		byte[] read = [.. Vdcp(0x30, 0x05, 0x01), .. Vdcp(0x20, 0x7E)];
		Assert.Equal(Vdcp(0x30, 0x85, 0x01, 0x01, 0x01), vdcp.ProcessChars(read, 0, read.Length, null, out _, out int used));
		// Vdcp(0x30, 0x05, 0x01) is 6 bytes with lead, count and checksum, so the second call
		// starts on the 5-byte frame after it.
		Assert.Equal(6, used);
		Assert.Equal(new byte[] { 0x04 }, vdcp.ProcessChars(read, used, read.Length - used, null, out var result, out used));
		Assert.Equal((StringCommandError.Success, 5), (result, used));
	}

	[Fact]
	public void VdcpNaksABadChecksumAndFlagsAnUnsupportedCommand()
	{
		var vdcp = new VdcpCommandProcessor(Sys.Value);
		var bad = Vdcp(0x30, 0x08);
		bad[^1]++;
		Assert.Equal(new byte[] { 0x15, 0x04 }, vdcp.ProcessCommand(bad, null, out var result));
		Assert.Equal(StringCommandError.Checksum, result);
		// An unknown command is acknowledged, and the next port status reports it as not supported.
		Assert.Equal(new byte[] { 0x04 }, vdcp.ProcessCommand(Vdcp(0x20, 0x7E), null, out _));
		Assert.Equal(Vdcp(0x30, 0x85, 0x04, 0x80, 0x00, 0x00), vdcp.ProcessCommand(Vdcp(0x30, 0x05, 0x04), null, out _));
	}

	[Fact]
	public void VdcpNamesTheCuedIdAndFlagsAnUnknownOne()
	{
		Sys.Value.SetScript(3, new ScriptFile());
		Sys.Value.SetCommandKey(new CommandKey(0, 0, "Intro", 3));
		var vdcp = new VdcpCommandProcessor(Sys.Value);
		// Page 0 key 0 is ID 1001; the active ID is asked before any port status.
		Assert.Equal(new byte[] { 0x04 }, vdcp.ProcessCommand(VdcpID(0x20, 0x24, "1001"), null, out _));
		// The active ID reply holds 0x00 and then 8 ASCII characters: "1001" followed by the first
		// four letters of the key text.
		Assert.Equal(Vdcp([0x30, 0x87, 0x00, .. Encoding.ASCII.GetBytes("1001Intr")]), vdcp.ProcessCommand(Vdcp(0x30, 0x07), null, out _));

		vdcp.ProcessCommand(VdcpID(0x20, 0x24, "1002"), null, out var result);
		Assert.Equal(StringCommandError.ArgValue, result);
		// After a cue for an unknown ID the same status request gives 0x00 0x02 0x00, where an
		// unsupported command gave 0x80 0x00 0x00.
		Assert.Equal(Vdcp(0x30, 0x85, 0x04, 0x00, 0x02, 0x00), vdcp.ProcessCommand(Vdcp(0x30, 0x05, 0x04), null, out _));
	}
}

// The client's UDP control commands, read by a listener on the host's control port: run inside netns-run.
public class ClientUdpCommandTests
{
	[Fact]
	public void FractionsGoOnTheWireWithAPointInACommaLocale()
	{
		// Port 11116 on loopback is bound before the client starts, so the datagram Crop sends
		// waits in this socket's buffer until Receive below.
		using var host = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 11116));
		host.Client.ReceiveTimeout = 5000;
		var client = new Calrevel.Net.ClientUdpInterface();
		Assert.True(client.Startup(System.Net.IPAddress.Loopback));
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		try
		{
			// German formats 0.25 as "0,25", so the assert below only passes if the client writes
			// numbers without the current culture.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			client.Crop(0.25f, 0, 0, 1.5f, 3);
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
			client.Shutdown();
		}
		System.Net.IPEndPoint from = null;
		Assert.Equal("CRP 0.25 0 0 1.5 3", Encoding.ASCII.GetString(host.Receive(ref from)[10..]));
	}

	[Fact]
	public void ACommandBeforeStartupFailsWithoutThrowing()
	{
		var client = new Calrevel.Net.ClientUdpInterface();
		Assert.False(client.Crop(0.25f, 0, 0, 0, 3));
		Assert.Equal(Calrevel.Net.UdpCommandResponse.FailedToSend, client.GenericStringRetrieve(out _, "RLC"));
	}
}

public class DrawingDataTests
{
	[Fact]
	public void ASnapshotDiffersFromTheLastSentOneWhenACountdownRuns()
	{
		// Mix effect ids as the hardware numbers them, not 0..n-1.
		var current = new Calrevel.Net.DrawingData();
		current.MixEffects.Add(1, new Calrevel.Net.DrawingMixEffect { Id = 1 });
		current.MixEffects.Add(2, new Calrevel.Net.DrawingMixEffect { Id = 2 });
		current.RunningScripts.Add(3, 100);
		// As the display updater keeps what it sent and compares the next snapshot with it.
		var lastSent = new Calrevel.Net.DrawingData(current);
		Assert.True(lastSent.Equals(current));

		current.RunningScripts[3] = 40;
		Assert.False(lastSent.Equals(current));
	}
}
