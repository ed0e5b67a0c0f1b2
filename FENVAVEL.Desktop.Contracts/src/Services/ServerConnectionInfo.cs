/*
 * Wraps a server host name in a Tuple for value equality.
 */
using System;

namespace FENVAVEL.Desktop.Contracts.Services
{
	public class ServerConnectionInfo : Tuple<string>
	{
		public string Host => Item1;
		public ServerConnectionInfo(string host) : base(host)
		{
		}
	}
}
