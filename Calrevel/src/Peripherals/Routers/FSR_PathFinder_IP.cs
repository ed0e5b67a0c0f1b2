/*
 * Connects FSR_PathFinder through a Telnet socket instead of a serial port, exposing the address,
 * port and login settings that the IP and Telnet router interfaces ask for. initializeTransport
 * needs RemoteIP to parse as an address. It then builds the socket on RemotePort, 23 by default,
 * and returns the result of its startup.
 */
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
	public class FSR_PathFinder_IP : FSR_PathFinder, ITelnetRouter, IPRouter
	{
		#region ITelnetRouter Members

		public int RemotePort { get; set; } = 23;
		#endregion

		public FSR_PathFinder_IP()
			: base() 
		{

		}

		protected override bool initializeTransport()
		{
			System.Net.IPAddress remoteAddress;
			// An unparseable or null address logs a warning and fails without creating a new
			// transport.
			if (!System.Net.IPAddress.TryParse(this.RemoteIP, out remoteAddress))
			{
				TraceQueue.Warn(this, "Invalid IP address specified for router: " + this.RemoteIP);
				return false;
			}
			this.transport = new Calrevel.Peripherals.Transports.TelnetSocket(new System.Net.IPEndPoint(remoteAddress, this.RemotePort));
			return transport.Startup();
		}


		#region ITelnetRouter Members

		public bool UsernamePasswordRequired
		{
			get { return false; }
		}

		public string Username { get; set; }

		public string Password { get; set; }

		#endregion

		#region IPRouter Members

		public string RemoteIP { get; set; }

		public bool RemoteIPUserDefinable
		{
			get { return true; }
		}

		public bool RemotePortUserDefinable
		{
			get { return true; }
		}

		#endregion
	}
}
