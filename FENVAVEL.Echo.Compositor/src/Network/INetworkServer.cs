/*
 * Contract for a server that starts, closes, sends system data or status, and raises events for
 * received data and connection changes.
 */
using System;

namespace FENVAVEL.Echo.Compositor.Network
{
	public enum DataType
	{
		SystemData = 0,
		SystemStatus = 1,
		EdgeIn = 2,
		EdgeOut = 3
	};

	public interface INetworkServer
	{
		event EventHandler<NetworkDataEventArgs>? DataReceived;
		event Action? ConnectionChanged;

		bool IsConnected { get; }

		void Start();
		void Close();

		void SendSystemData(byte[] data);
		void SendSystemStatus(byte[] data);
	}
}
