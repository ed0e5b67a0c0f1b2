/*
 * Drives a connect/disconnect toggle and a server simulator toggle over the shared
 * Program.EchoClient, and lists node addresses found by a NodeDiscovery instance started in the
 * constructor. Discovery results are moved onto the UI thread into NodeIpAddresses. If a
 * connection made through ConnectHandler drops and its last address shows up as reachable again,
 * the view model reconnects to it. _wasConnected tracks this: it is set after a successful Connect
 * and cleared by DisconnectHandler or when a reconnect is scheduled.
 */
using Avalonia.Input;

using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.Network;
using FENVAVEL.Echo.ViewModels;
using FENVAVEL.Logging;

using ReactiveUI;

using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace FENVAVEL.Echo.DiagnosticsView.ViewModels;

internal class ConnectionViewModel : ViewModelBase
{
	private readonly NodeDiscovery _nodeDiscovery;

	private static readonly TraceQueue Log = new TraceQueue("ConnectionViewModel");

	/// <summary>
	/// True after a successful connect that DisconnectHandler has not ended, so a dropped link can
	/// be told apart from one the user closed.
	/// </summary>
	private bool _wasConnected;
	/// <summary>
	/// Keeps the last non-empty selection as the reconnect target, even after NodeIpAddress is
	/// cleared.
	/// </summary>
	private string _lastNodeIpAddress;
	private string _nodeIpAddress;
	private string[] _nodeIpAddresses;
	public string NodeIpAddress
	{
		get => _nodeIpAddress;
		set
		{
			if (_nodeIpAddress != value)
			{
				_nodeIpAddress = value;

				if (!string.IsNullOrEmpty(value))
					_lastNodeIpAddress = value;

				this.RaisePropertyChanged(nameof(NodeIpAddress));
			}
		}
	}

	public string[] NodeIpAddresses
	{
		get => _nodeIpAddresses;
		private set => this.RaiseAndSetIfChanged(ref _nodeIpAddresses, value);
	}
	public Cursor CurrentCursor
	{
		get => _currentCursor;
		private set => this.RaiseAndSetIfChanged(ref _currentCursor, value);
	}

	public bool IsClientConnected => Program.EchoClient.IsConnected;
	public bool IsServerRunning => Program.IsServerRunning;
	public bool IsServerVisible => !Constants.IsEmbeddedPlatform;

	public string ConnectButtonText => IsClientConnected ? "Disconnect" : "Connect";
	public string ServerButtonText => IsServerRunning ? "Stop Server Simulator" : "Start Server Simulator";

	public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ConnectCommand { get; }
	public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ServerCommand { get; }

	Cursor _waitCursor = new Cursor(StandardCursorType.Wait);

	private Cursor _currentCursor = Cursor.Default;

	public ConnectionViewModel()
	{
		ConnectCommand = ReactiveCommand.Create(ConnectHandler);
		ServerCommand = ReactiveCommand.Create(ServerCommandHandler);

		Program.EchoClient.ConnectionChanged += EchoClient_ConnectionChanged;

		// On embedded platforms with an existing connection, the list and selection start with the
		// client's current address before discovery reports anything.
		if (Constants.IsEmbeddedPlatform && Program.EchoClient.IsConnected)
		{
			_nodeIpAddresses = new[] { Program.EchoClient.IpAddress };
			NodeIpAddress = Program.EchoClient.IpAddress;
		}

		// Handlers are attached before Start so that updates raised after starting reach
		// NodeDiscovery_NodesUpdated.
		_nodeDiscovery = new NodeDiscovery(5000);
		_nodeDiscovery.NodesUpdated += NodeDiscovery_NodesUpdated;
		_nodeDiscovery.Start();
	}

	private void EchoClient_ConnectionChanged()
	{
		this.RaisePropertyChanged(nameof(IsClientConnected));
		this.RaisePropertyChanged(nameof(ConnectButtonText));
	}

	/// <summary>
	/// Builds the address list on the thread that raised the event and assigns it on the UI thread.
	/// </summary>
	private void NodeDiscovery_NodesUpdated(NodeDiscovery sender)
	{
		var addresses = sender.GetReachableIPAddresses("EVLEDEX");
		var nodeIpAddresses = addresses.Select(ip => ip.ToString()).ToArray();
		Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() =>
			{
				NodeIpAddresses = nodeIpAddresses;
			},
			Avalonia.Threading.DispatcherPriority.Normal);

		// Reconnects only if a connection made here was lost rather than closed, and the last
		// address parses and is reachable. _wasConnected is cleared before dispatching so that
		// later discovery updates do not queue a second reconnect.
		if (_wasConnected && !IsClientConnected && IPAddress.TryParse(_lastNodeIpAddress, out var ipAddress) && addresses.Contains(ipAddress))
		{
			_wasConnected = false;

			Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() =>
				{
					NodeIpAddress = _lastNodeIpAddress;
					ConnectHandler();
				},
				Avalonia.Threading.DispatcherPriority.Normal);
		}
	}

	/// <summary>
	/// Acts as a toggle: when connected it disconnects. Otherwise it shows the wait cursor around
	/// Connect. A failure is logged and leaves _wasConnected unset.
	/// </summary>
	private void ConnectHandler()
	{
		if (IsClientConnected)
		{
			DisconnectHandler();
			return;
		}

		CurrentCursor = _waitCursor;

		try
		{
			Program.EchoClient.Connect(NodeIpAddress, false);
			this.RaisePropertyChanged(nameof(ConnectButtonText));
			_wasConnected = true;
		}
		catch (Exception ex)
		{
			Log.Warn(ex, "Error while connecting to EchoServer: " + ex.Message);
		}

		// Reached on success and on failure, because the exception is caught above.
		CurrentCursor = Cursor.Default;
	}

	private void DisconnectHandler()
	{
		Program.EchoClient.Close();
		_wasConnected = false;
	}

	private void ServerCommandHandler()
	{
		// IsServerRunning reads Program state, so both dependent properties are raised by hand
		// after each change.
		if (IsServerRunning)
		{
			Program.CloseServer();
			this.RaisePropertyChanged(nameof(IsServerRunning));
			this.RaisePropertyChanged(nameof(ServerButtonText));
			return;
		}

		try
		{
			Program.StartServer();
			this.RaisePropertyChanged(nameof(IsServerRunning));
			this.RaisePropertyChanged(nameof(ServerButtonText));
		}
		catch (Exception ex)
		{
			Log.Warn(ex, "Error while staring EchoServer: " + ex.Message);
		}
	}
}
