using System;
using System.Net;

using FENVAVEL.Echo.DataModels;

namespace FENVAVEL.Echo.Compositor.Network
{
	/// <summary>
	/// The last SystemData and SystemStatus heard from one node, and the address it sends from.
	/// </summary>
	public class NodeData
	{
		public NodeData(SystemData systemData, IPAddress ipAddress)
		{
			SystemData = systemData;
			IPAddress = ipAddress;
		}

		public SystemData SystemData { get; internal set; }
		public SystemStatus SystemStatus { get; internal set; }
		public IPAddress IPAddress { get; internal set; }

		/// <summary>
		/// Environment.TickCount64 of the last SystemData received.
		/// </summary>
		internal long LastReceived { get; set; } = Environment.TickCount64;
	}
}
