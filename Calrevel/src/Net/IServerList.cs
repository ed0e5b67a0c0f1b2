/*
 * Server registry with startup and shutdown, a change event, lookups by IP string or Guid, and an
 * IP listing that can include slaves.
 */
using System;
using System.Net;

namespace Calrevel.Net
{
	public interface IServerList
	{
		event Action ListChanged;

		bool IsRunning { get; }
		IPAddress LocalIPAddress { get; }
		void Startup();
		void Shutdown();
		ServerInfo GetServer(string ipAddress);
		ServerInfo GetServerByGuid(Guid guid);

		string[] GetIPAddresses(bool includeSlaves);
	}
}
