/*
 * Contract for a client that connects to a server, sends system data, and raises events for
 * received data, status and connection changes.
 */
using System;

using FENVAVEL.Echo.DataModels;

namespace FENVAVEL.Echo.Compositor.Network
{
	public interface INetworkClient
	{
		event Action<SystemData>? SystemDataReceived;
		event Action<SystemStatus>? SystemStatusReceived;
		event Action? ConnectionChanged;

		bool IsConnected { get; }

		void Connect(string serverIpAddress, bool keepAlive);
		void Close();

		void SendSystemData(byte[] data);
	}
}
