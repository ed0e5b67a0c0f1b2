using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Calrevel.Net
{
	/// <summary>
	/// Version arrays hold up to four parts and are empty when unknown, so check Length before
	/// comparing the requesting and hosting versions.
	/// </summary>
	public interface IRemoteServerManager
	{
		/// <summary>
		/// Returns a three element tuple.  The first element is the (up to) four element version hosted on 
		/// the server requesting the check.  The second element is the (up to) four element version hosted
		/// on the server being checked.  If either version cannot be determined, 
		/// then the element will be an empty array
		/// </summary>
		(int[] requesting, int[] hosting, string host) ServerRequiresUpdate(IPAddress serverIP);
		/// <summary>
		/// The second overload reports a single bool for the whole set of servers.
		/// </summary>
		Task<bool> UpdateServerVersion(IPAddress serverIP);
		Task<bool> UpdateServerVersion(IEnumerable<IPAddress> serverIPs);

		IEnumerable<ServerInfo> GetServersByGuid(IEnumerable<Guid> guids, TimeSpan timeout);

		Calrevel.Licensing.SyrovioLicensedOptions GetLicense(IPAddress serverIP);
	}
}
