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
	readonly TcpListener listener = new(IPAddress.Loopback, 0);
	public readonly List<string> Commands = new();
	public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

	public LoopbackDevice(string end, Func<string, string> reply)
	{
		listener.Start();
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
					if (!text.ToString().EndsWith(end)) continue;
					var command = text.ToString();
					text.Clear();
					lock (Commands) Commands.Add(command);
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
		using var hub = new LoopbackDevice("\r\n\r\n", cmd => cmd.StartsWith("VIDEO OUTPUT ROUTING:\r\n\r\n")
			? "VIDEO OUTPUT ROUTING:\n0 3\n1 7\n\n*"
			: "ACK\n\n");
		var hal = StartRouter("BlackMagic_VideoHub_IP", hub.Port, out int id);
		var switched = new List<(int, int)>();
		hal.PhysicalCrosspointSwitched += (s, r, o, i) => switched.Add((o, i));

		hal.SetOutputStatus(id, 2, 5);
		Assert.True(hal.QueryOutputs(id));

		Assert.Equal(new[] { "PING:\r\n\r\n", "VIDEO OUTPUT ROUTING:\r\n2 5\r\n\r\n", "VIDEO OUTPUT ROUTING:\r\n\r\n" }, hub.Commands);
		Assert.Equal(new[] { 3, 7, 5 }, hal.GetOutputs(id).Take(3));
		Assert.Contains((2, 5), switched);
		hal.Shutdown();
	}

	[Fact]
	public void SierraSendsItsSerialProtocolOverTelnetAndParsesStatus()
	{
		using var sierra = new LoopbackDevice("!!", cmd => cmd == "**S!!" ? "X1,4,1 X2,2,1 OK!" : "OK!");
		var hal = StartRouter("Sierra_IP", sierra.Port, out int id);

		hal.SetOutputStatus(id, 0, 2);
		Assert.True(hal.QueryOutputs(id));

		// Each switch first turns off change reporting; numbers on the wire are one-based.
		Assert.Equal(new[] { "**U0!!", "**X1,3,0 !!", "**S!!" }, sierra.Commands);
		Assert.Equal(new[] { 3, 1 }, hal.GetOutputs(id).Take(2));
		hal.Shutdown();
	}

	[Fact]
	public void UnknownRouterTypeOrIdIsRefused()
	{
		var hal = new RouterHAL();
		hal.Startup(true);
		Assert.False(hal.AddRouters(new RouterData { Id = 4, RouterType = "NoSuchRouter" }));
		Assert.False(hal.RouterExists(4));
		Assert.Null(hal.GetOutputs(4));
		Assert.Equal(-1, hal.GetOutputStatus(4, 0));
		Assert.False(hal.QueryOutputs(4));
	}

	[Fact]
	public void DeviceThatDoesNotAnswerFailsTheQueryInTime()
	{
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
			var pi = new PlayItem("Clip") { Id = 1, MachineFlags = 1, PrerollFrames = 0, InTime = new TimeCode(0, 0, 10, 0), OutTime = new TimeCode(0, 1, 0, 0) };

			hal.Cue(pi);
			// Status and timecode are taken from the machine separately: wait until both show the cue.
			SpinWait.SpinUntil(() => hal.GetPlayItemStatus(pi) == PlayItemStatus.Cued, 1000);
			Assert.True(hal.GetMachineStatus(0).Cued);
			Assert.Equal(PlayItemStatus.Cued, hal.GetPlayItemStatus(pi));

			hal.Play(pi);
			Thread.Sleep(300);
			Assert.True(hal.GetMachineStatus(0).Playing);
			Assert.True(hal.GetMachineTime(0) > pi.InTime);
			Assert.Contains(1, hal.PlayItemsRunning);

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
		Assert.Throws<InvalidOperationException>(() => hal.Play((ushort)1));
		Assert.False(hal.AddMachine(new MachineData { Port = 8 }));
		Assert.Null(hal.GetMachineTime(3));
	}
}
