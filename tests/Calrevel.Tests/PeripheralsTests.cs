/*
 * Tests router and machine-control drivers against fake devices on the loopback interface.
 * LoopbackDevice plays a TCP router: it records each command up to a chosen terminator and answers
 * with what a function returns, so a test can compare the exact bytes a driver sent and the
 * routing table it parsed. LoopbackSourceMaster does the same for UDP SourceMaster requests.
 * Router tests start a RouterHAL, add one router aimed at the fake port and shut the HAL down at
 * the end.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Calrevel.Common;
using Calrevel.Peripherals.MachineControl;
using Calrevel.Peripherals.Routers;
using Xunit;

namespace Calrevel.Tests;

/// <summary>
/// A router on 127.0.0.1: answers each command ending in <c>end</c> with what <c>reply</c> gives.
/// </summary>
sealed class LoopbackDevice : IDisposable
{
	/// <summary>
	/// Port 0 lets the system pick a free port; Port reads it back once Start has run.
	/// </summary>
	readonly TcpListener listener = new(IPAddress.Loopback, 0);
	public readonly List<string> Commands = new();
	public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

	public LoopbackDevice(string end, Func<string, string> reply)
	{
		listener.Start();
		// Only one client is accepted. Bytes are read one by one and cast to char, so each keeps
		// its value and binary frames can be matched as strings; a command ends when the buffer
		// ends with end, compared ordinally.
		Task.Run(() =>
		{
			try
			{
				using var client = listener.AcceptTcpClient();
				var stream = client.GetStream();
				var text = new StringBuilder();
				for (int b; (b = stream.ReadByte()) != -1;)
				{
					text.Append((char)b);
					if (!text.ToString().EndsWith(end, StringComparison.Ordinal)) continue;
					var command = text.ToString();
					text.Clear();
					lock (Commands) Commands.Add(command);
					// A null reply writes nothing. Encoding.ASCII turns characters above 127 into
					// '?', so replies must stay within 0 to 127.
					var answer = Encoding.ASCII.GetBytes(reply(command) ?? string.Empty);
					stream.Write(answer, 0, answer.Length);
				}
			}
			catch (Exception) { }
		});
	}

	public void Dispose() => listener.Stop();
}

public class PeripheralsTests
{
	/// <summary>
	/// AddRouters is expected to write the assigned Id back into data, which is why Id -1 goes in
	/// and data.Id comes out.
	/// </summary>
	static RouterHAL StartRouter(string type, int port, out int id)
	{
		var hal = new RouterHAL();
		hal.Startup(false);
		Thread.Sleep(200); // the start-up query of the still empty HAL runs on the pool
		var data = new RouterData { Id = -1, RouterType = type, IPAddress = "127.0.0.1", Port = port, Inputs = 16, Outputs = 16 };
		Assert.True(hal.AddRouters(data));
		id = data.Id;
		return hal;
	}

	[Fact]
	public void VideoHubSwitchesACrosspointAndReadsTheRoutingTable()
	{
		// VideoHub blocks end in a blank line; the routing query is answered with output 0 on
		// input 3 and output 1 on input 7, anything else with ACK.
		using var hub = new LoopbackDevice("\r\n\r\n", cmd => cmd.StartsWith("VIDEO OUTPUT ROUTING:\r\n\r\n")
			? "VIDEO OUTPUT ROUTING:\n0 3\n1 7\n\n*"
			: "ACK\n\n");
		var hal = StartRouter("BlackMagic_VideoHub_IP", hub.Port, out int id);
		var switched = new List<(int, int)>();
		hal.PhysicalCrosspointSwitched += (s, r, o, i) => switched.Add((o, i));

		hal.SetOutputStatus(id, 2, 5);
		Assert.True(hal.QueryOutputs(id));

		Assert.Equal(new[] { "PING:\r\n\r\n", "VIDEO OUTPUT ROUTING:\r\n2 5\r\n\r\n", "VIDEO OUTPUT ROUTING:\r\n\r\n" }, hub.Commands);
		// Outputs 0 and 1 come from the queried table; output 2 is absent from it and keeps input
		// 5 from the switch.
		Assert.Equal(new[] { 3, 7, 5 }, hal.GetOutputs(id).Take(3));
		Assert.Contains((2, 5), switched);
		hal.Shutdown();
	}

	[Fact]
	public void SierraSendsItsSerialProtocolOverTelnetAndParsesStatus()
	{
		// Sierra frames end in !!; a status query answers output 1 on input 4 and output 2 on
		// input 2, both one-based.
		using var sierra = new LoopbackDevice("!!", cmd => cmd == "**S!!" ? "X1,4,1 X2,2,1 OK!" : "OK!");
		var hal = StartRouter("Sierra_IP", sierra.Port, out int id);

		hal.SetOutputStatus(id, 0, 2);
		Assert.True(hal.QueryOutputs(id));

		// Each switch first turns off change reporting; numbers on the wire are one-based.
		Assert.Equal(new[] { "**U0!!", "**X1,3,0 !!", "**S!!" }, sierra.Commands);
		// One-based X1,4 becomes output 0 on input 3, replacing the 2 set by the switch, and X2,2
		// becomes output 1 on input 1.
		Assert.Equal(new[] { 3, 1 }, hal.GetOutputs(id).Take(2));
		hal.Shutdown();
	}

	[Fact]
	public void UnknownRouterTypeOrIdIsRefused()
	{
		var hal = new RouterHAL();
		hal.Startup(true);
		Assert.False(hal.AddRouters(new RouterData { Id = 4, RouterType = "NoSuchRouter" }));
		// Every call for the refused Id 4 falls back: null outputs, status -1 and a false query.
		Assert.False(hal.RouterExists(4));
		Assert.Null(hal.GetOutputs(4));
		Assert.Equal(-1, hal.GetOutputStatus(4, 0));
		Assert.False(hal.QueryOutputs(4));
	}

	[Fact]
	public void DeviceThatDoesNotAnswerFailsTheQueryInTime()
	{
		// The device records commands but never answers, so the query must fail within 3 s, raise
		// CommunicationFailure once and leave output 0 at -1.
		using var silent = new LoopbackDevice("!!", cmd => null);
		var hal = StartRouter("Sierra_IP", silent.Port, out int id);
		int failures = 0;
		hal.GetRouter(id).CommunicationFailure += (s, e) => failures++;

		var watch = System.Diagnostics.Stopwatch.StartNew();
		Assert.False(hal.QueryOutputs(id));
		Assert.True(watch.ElapsedMilliseconds < 3000);
		Assert.Equal(1, failures);
		Assert.Equal(-1, hal.GetOutputStatus(id, 0));
		hal.Shutdown();
	}

	[Fact]
	public void VirtualMachineCuesPlaysAndStops()
	{
		var hal = new MachineHAL();
		hal.Startup(true);
		try
		{
			Assert.True(hal.AddMachine(new MachineData { Port = 0 }));
			// MachineFlags is read as one bit per port: 1 selects port 0 only, 3 selects ports 0
			// and 1.
			var pi = new PlayItem("Clip") { Id = 1, MachineFlags = 1, PrerollFrames = 0, InTime = new TimeCode(0, 0, 10, 0), OutTime = new TimeCode(0, 1, 0, 0) };

			hal.Cue(pi);
			// Status and timecode are taken from the machine separately: wait until both show the cue.
			SpinWait.SpinUntil(() => hal.GetPlayItemStatus(pi) == PlayItemStatus.Cued, 1000);
			Assert.True(hal.GetMachineStatus(0).Cued);
			Assert.Equal(PlayItemStatus.Cued, hal.GetPlayItemStatus(pi));

			hal.Play(pi);
			// Lets the virtual machine run so its time passes the 10 s InTime.
			Thread.Sleep(300);
			Assert.True(hal.GetMachineStatus(0).Playing);
			Assert.True(hal.GetMachineTime(0) > pi.InTime);
			Assert.Contains(1, hal.PlayItemsRunning);

			// Stop takes effect at once: status and the running list are checked without waiting.
			hal.Stop(pi);
			Assert.True(hal.GetMachineStatus(0).Stopped);
			Assert.Empty(hal.PlayItemsRunning);
		}
		finally
		{
			hal.Shutdown();
		}
	}

	[Fact]
	public void MachineHALRefusesCommandsBeforeStartupAndBadPorts()
	{
		var hal = new MachineHAL();
		// Before Startup a command throws; port 8 is refused and a port without a machine has no
		// time.
		Assert.Throws<InvalidOperationException>(() => hal.Play(1));
		Assert.False(hal.AddMachine(new MachineData { Port = 8 }));
		Assert.Null(hal.GetMachineTime(3));
	}

	[Fact]
	public void ProBelSwp08IpCarriesOutputsAbove127InMultiplierBits4To6()
	{
		// A binary device: frames end in DLE ETX, each is acknowledged with DLE ACK, and a query
		// (command 0x01) is also answered with a tally: output 383 (2 * 128 + 127) has input 7.
		using var device = new LoopbackDevice("\x10\x03", cmd => cmd[2] == '\x01'
			? "\x10\x06\x10\x02\x03\x00\x20\x7F\x07\x05\x52\x10\x03"
			: "\x10\x06");
		var hal = StartRouter("ProBel_SWP08_IP", device.Port, out int id);
		int failures = 0;
		hal.GetRouter(id).CommunicationFailure += (s, e) => failures++;
		var switched = new List<(int, int)>();
		hal.PhysicalCrosspointSwitched += (s, r, o, i) => switched.Add((o, i));

		// Output 300 on input 5, then a query of output 383; the fake acknowledges each frame, so
		// no failure is counted.
		hal.SetOutputStatus(id, 300, 5);
		Assert.True(hal.QueryOutput(id, 383));

		// Output 300 is 2 * 128 + 44: the 2 goes into bits 4 to 6 of the multiplier byte (0x20).
		Assert.Equal(new[] { "10020200202C0505A81003", "10020100207F045C1003" }, device.Commands.Select(c => Convert.ToHexString(Encoding.Latin1.GetBytes(c))));
		Assert.Equal(7, hal.GetOutputStatus(id, 383));
		Assert.Contains((383, 7), switched);
		Assert.Equal(0, failures);
		hal.Shutdown();
	}

	[Fact]
	public void RgbSpectrumLinxReadsTheRoutingOfOneOutput()
	{
		using var linx = new LoopbackDevice("\r", cmd => cmd switch
		{
			"RGB\r" => "\n",
			"ECHO OFF\r" => ">",
			_ => "#3,5\r\n.", // the driver reads the reply up to '.'
		});
		var hal = StartRouter("RGB_Spectrum_Linx_IP", linx.Port, out int id);

		// The query sends output 2 one-based as OUTSRC 3; the reply #3,5 names input 5, stored
		// zero-based as 4.
		Assert.True(hal.QueryOutput(id, 2));

		Assert.Contains("OUTSRC 3\r", linx.Commands);
		Assert.Equal(4, hal.GetOutputStatus(id, 2));
		hal.Shutdown();
	}

	[Fact]
	public void DefaultPatchOfAnExternalRouterFeedsTheExternalRouterDownstream()
	{
		var upstream = new RouterData(0, 8, 4, "Sierra_IP");
		var downstream = new RouterData(1, 8, 8, "Sierra_IP");

		// The test expects four patch entries on the upstream router, feeding downstream router 1
		// at inputs 0 to 3 in order.
		RouterPatchHelper.BuildDefaultPatch(0, 8, 0, upstream, downstream);

		Assert.Equal(new[] { 0, 1, 2, 3 }, upstream.Patch.Values.Select(p => p.DownstreamRouterInput));
		Assert.All(upstream.Patch.Values, p => Assert.Equal(1, p.DownstreamRouterID));
	}

	[Fact]
	public void PlayAndStopSkipNullItemsAndPortsWithoutMachine()
	{
		var hal = new MachineHAL();
		hal.Startup(true);
		try
		{
			Assert.True(hal.AddMachine(new MachineData { Port = 0 }));
			// The item names port 1 as well, which has no machine.
			var pi = new PlayItem("Clip") { Id = 1, MachineFlags = 3, PrerollFrames = 0, InTime = new TimeCode(0, 0, 10, 0), OutTime = new TimeCode(0, 1, 0, 0) };

			// The null second item and port 1, which has no machine, are skipped, while port 0
			// still plays and stops.
			hal.Play(pi, null);
			SpinWait.SpinUntil(() => hal.GetMachineStatus(0).Playing, 1000);
			Assert.True(hal.GetMachineStatus(0).Playing);
			Assert.Contains(1, hal.PlayItemsRunning);

			hal.Stop(pi, null);
			Assert.True(hal.GetMachineStatus(0).Stopped);
			Assert.Empty(hal.PlayItemsRunning);
		}
		finally
		{
			hal.Shutdown();
		}
	}

	/// <summary>
	/// Length termination goes on the wire as type 0 with its count, Value termination as type 1
	/// with the byte to stop at.
	/// </summary>
	[Theory]
	[InlineData(Calrevel.Peripherals.Transports.TerminationType.Length, 7, 0, 7)]
	[InlineData(Calrevel.Peripherals.Transports.TerminationType.Value, 0x0D, 1, 0x0D)]
	public void SourceMasterPortAsksTheUnitForTheCallersTermination(Calrevel.Peripherals.Transports.TerminationType type, int value, byte wireType, byte wireValue)
	{
		using var unit = new LoopbackSourceMaster(new byte[] { 0x74, 0x04, 0x10, 0x20, 0x30, 0x02, 0xDA });
		var rx = new byte[7];
		// The fake answers with seven bytes, and rx, of the same size, must start with the first
		// of them.
		Assert.True(new Calrevel.Peripherals.Transports.SourceMasterSerialPort(0).Retrieve(new byte[] { 0x61, 0x0C, 0x03, 0x70 }, rx, type, value, 100));

		// Header bytes 9 and 10 carry the termination type and its value.
		Assert.Equal(new[] { wireType, wireValue }, unit.LastRequest.Skip(9).Take(2));
		Assert.Equal(0x74, rx[0]);
	}

	[Fact]
	public void Bvw75EjectSendsTheEjectCommand()
	{
		using var unit = new LoopbackSourceMaster(new byte[] { 0x10, 0x01, 0x11 });
		Assert.True(new Bvw75(new Calrevel.Peripherals.Transports.SourceMasterSerialPort(0)).Eject());
		// The deck command follows the 12-byte SourceMaster header.
		Assert.Equal(new byte[] { 0x20, 0x0F, 0x2F }, unit.LastRequest.Skip(12));
	}

	[Fact]
	public void IsisRouterSharesTheDevicePortAndShutsDown()
	{
		// SourceMaster and SR208 units answer on the same local port the Isis router binds.
		Calrevel.Peripherals.Transports.SharedDeviceSocket.GetInstance(9999);
		// The shared socket on 9999 is created before the Isis router starts; the test passes if
		// startup and shutdown complete without throwing.
		var hal = StartRouter("Isis_IP", 9999, out _);
		hal.Shutdown();
	}

	[Fact]
	public void NVisionSendsAFourWordHeaderAndReadsEveryOutput()
	{
		// Packets are big-endian 32-bit words.
		static string Words(params int[] words) => string.Concat(words.Select(w => new string(new[] { (char)(w >> 24), (char)((w >> 16) & 0xFF), (char)((w >> 8) & 0xFF), (char)(w & 0xFF) })));
		// Header (magic, sequence, length: not read, type 0x5E), level 0, from output 1, 16 outputs,
		// then controller type and one-based input per output: output n (0-based) gets input 16 - n.
		var reply = Words(0x0C, 0, 0, 0x5E, 0, 0, 1, 16) + string.Concat(Enumerable.Range(0, 16).Select(o => Words(0, 16 - o)));
		// The terminator is the word 16, the output count that closes the seven-word, 28-byte
		// request; no earlier word matches it.
		using var nv = new LoopbackDevice(Words(16), cmd => reply);
		var hal = StartRouter("NVision_IP", nv.Port, out int id);

		Assert.True(hal.QueryOutputs(id));

		// Magic, sequence 0, length 28 bytes, type 0x5E, then level 0, first output 1, count 16.
		Assert.Equal(Words(0x0C, 0, 28, 0x5E, 0, 1, 16), nv.Commands[0]);
		// One-based input 16 - n becomes zero-based 15 - n for each output n.
		Assert.Equal(Enumerable.Range(0, 16).Select(o => 15 - o), hal.GetOutputs(id).Take(16));
		hal.Shutdown();
	}

	[Fact]
	public void ImagineMXReadsTheLevelDataAfterTheHeaderLine()
	{
		// pairs reads 1,16; 2,15; and so on: one-based output o on input 17 - o, expected back
		// zero-based as input 15 - k for output k = o - 1.
		var pairs = string.Join("; ", Enumerable.Range(1, 16).Select(o => $"{o},{17 - o}"));
		using var mx = new LoopbackDevice("\r\n", cmd => cmd switch
		{
			"leitch\r\n" => "Password:",
			"T OFF\r\n" => null,
			"R\r\n" => $"xPoint maximal level data:\tL1;L2;L3\r\nLevel 0: {pairs}\r\n>",
			_ => ">",
		});
		var hal = StartRouter("Imagine_Platinum_MX_IP", mx.Port, out int id);

		Assert.True(hal.QueryOutputs(id));
		Assert.Equal(Enumerable.Range(0, 16).Select(o => 15 - o), hal.GetOutputs(id).Take(16));
		hal.Shutdown();
	}

	[Fact]
	public void PesaRedundantTakesTheRoutesFromItsDeviceQueryReply()
	{
		// Only the frame status and the whole-device query are answered; anything else gets an error.
		using var pesa = new LoopbackDevice("\x04", cmd => cmd.Contains(",KCM,") ? "\x01P1N,0,R,KCM,(ACTIVE)00\x04"
			: cmd.Contains(",UD1,") ? "\x01P1N,0,R,UD1,(1,L,3)(2,L,5)00\x04"
			: "\x01P1N,0,R,ER,(E)00\x04");
		var hal = StartRouter("Pesa_P1N_Redundant_IP", pesa.Port, out int id);

		Assert.True(hal.QueryOutputs(id));
		// The UD1 reply (1,L,3)(2,L,5) gives outputs 0 and 1 inputs 2 and 4 once made zero-based.
		Assert.Equal(new[] { 2, 4 }, hal.GetOutputs(id).Take(2));
		hal.Shutdown();
	}

	[Fact]
	public void VirtualCrestronKeepsTheRouteWithoutACommunicationFailure()
	{
		var hal = new RouterHAL();
		// The virtual Crestron router has no port and no fake; the switch is expected to be kept
		// without a communication failure.
		hal.Startup(true);
		var data = new RouterData { Id = -1, RouterType = "Crestron", IPAddress = "127.0.0.1", Inputs = 16, Outputs = 16 };
		Assert.True(hal.AddRouters(data));
		int failures = 0;
		hal.GetRouter(data.Id).CommunicationFailure += (s, e) => failures++;

		hal.SetOutputStatus(data.Id, 1, 3);

		Assert.Equal(3, hal.GetOutputStatus(data.Id, 1));
		Assert.Equal(0, failures);
	}

	[Fact]
	public void EqualMachineDataIsOneEntryInASet()
	{
		// Two MachineData objects with equal fields must compare and hash equal.
		var set = new HashSet<MachineData> { new MachineData { Port = 2, Name = "Deck" }, new MachineData { Port = 2, Name = "Deck" } };
		Assert.Single(set);
	}

	[Fact]
	public void CurtisWrightOverIPLogsInWithItsUsernameAndPassword()
	{
		// A blank line gets no prompt, so the router is not yet logged in.
		using var cw = new LoopbackDevice("\r\n", cmd => cmd == "\r\n" ? null : cmd == "operator\r\n" ? "Password:" : ">");
		// The username and password are each sent as a line, the password after the fake's
		// Password: prompt; no other commands are expected.
		var router = new CurtisWright_IP { RemoteIP = "127.0.0.1", RemotePort = cw.Port, Username = "operator", Password = "s3cret" };
		router.Startup(false);

		Assert.Equal(new[] { "\r\n", "operator\r\n", "s3cret\r\n" }, cw.Commands);
		router.Shutdown();
	}
}

/// <summary>
/// A SourceMaster unit on 127.0.0.1: answers every request with a success header and <c>reply</c>.
/// </summary>
sealed class LoopbackSourceMaster : IDisposable
{
	/// <summary>
	/// Bound to SourceMaster.SRM_PORT on loopback, so requests sent there arrive here.
	/// </summary>
	readonly UdpClient unit = new(new IPEndPoint(IPAddress.Loopback, Calrevel.Peripherals.Transports.SourceMaster.SRM_PORT));
	public byte[] LastRequest;

	public LoopbackSourceMaster(byte[] reply)
	{
		// The tests rely on the object from SourceMaster.Create sending to loopback once MasterIP
		// is set here.
		Calrevel.Peripherals.Transports.SourceMaster.Create().MasterIP = IPAddress.Loopback;
		// Each answer is a six-byte header whose fifth byte holds the reply length, followed by
		// the reply.
		var answer = new byte[] { 4, 5, 0, 0, (byte)reply.Length, 0 }.Concat(reply).ToArray();
		Task.Run(() =>
		{
			try
			{
				for (; ; )
				{
					IPEndPoint from = null;
					// Only the latest datagram is kept; the loop ends when Dispose closes the
					// client and Receive throws.
					LastRequest = unit.Receive(ref from);
					unit.Send(answer, answer.Length, from);
				}
			}
			catch (Exception) { }
		});
	}

	public void Dispose() => unit.Close();
}
