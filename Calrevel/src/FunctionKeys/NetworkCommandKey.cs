using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FENVAVEL.Logging;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
	/// <summary>
	///     <para>
	///         Sends a TCP or UDP command to a device on the network.
	///     </para>
	/// </summary>
	[Serializable]
	public class NetworkCommandKey : FunctionKey
	{
		/// <summary>
		/// <para>An integer value representing the host port to use for the connection.</para>
		/// </summary>
		public int Port = 80;

		/// <summary>
		/// <para>A string value representing the command to send.</para>
		/// </summary>
		public string Command = string.Empty;

		/// <summary>
		/// <para>A string value representing the host address.</para>
		/// </summary>
		public string ServerAddress = string.Empty;

		/// <summary>
		/// <para>An enumerated NetworkCommandType representing either a TCP or UDP command type to send.</para>
		/// </summary>
		public NetworkCommandType CommandType = NetworkCommandType.UDP;

		/// <summary>
		/// <para>Initializes a new instance of the NetworkCommandKey class.</para>
		/// </summary>
		public NetworkCommandKey()
			: base("Network Command", false)
		{
		}

		#region Public Methods

		/// <summary>
		/// Copies this key's own fields first, then the base state.
		/// </summary>
		public override void CopyFrom(FunctionKey copyFrom)
		{
			var key = copyFrom as NetworkCommandKey;
			if (key != null)
			{
				Port = key.Port;
				ServerAddress = key.ServerAddress;
				Command = key.Command;
				CommandType = key.CommandType;
			}
			base.CopyFrom(copyFrom);
		}

		public override bool Equals(object obj)
		{
			var other = obj as NetworkCommandKey;

			if (other == null)
				return false;

			if (other.CommandType != CommandType)
				return false;

			if (other.Command != Command)
				return false;

			if (other.ServerAddress != ServerAddress)
				return false;

			if (other.Port != Port)
				return false;

			return base.Equals(obj);
		}

		/// <summary>
		/// Sends Command once to ServerAddress:Port, opening and closing a socket on each press.
		/// Host names are not resolved, and the socket is IPv4. Errors are logged and never thrown
		/// to the caller.
		/// </summary>
		public override void Execute(SystemMgr sys, FunctionKeyArgs args)
		{
			IPAddress ip;

			if (Command == null || Command.Length == 0 || ServerAddress == null || !IPAddress.TryParse(ServerAddress, out ip))
			{
				TraceQueue.Info(this, "NetworkCommand key will not be processed because one or more parameters are null or invalid.");
				return;
			}

			Socket socket = null;

			try
			{
				// The two-character texts \r and \n become real CR and LF characters.
				string data = Command.Replace("\\r", "\r");
				data = data.Replace("\\n", "\n");

				// Create a list of \x.. strings that are hex data
				int index = 0;
				// Each \xHH is replaced by one placeholder space, and its byte is recorded at that
				// index. Each 4-character escape shrinks to 1 character, so later indexes match
				// the shortened string. For example, "A\x41\x0D" becomes "A  " with {1: 0x41, 2:
				// 0x0D}.
				var strings = new SortedList<int, byte>();
				while (index >= 0 && index != -1)
				{
					index = data.IndexOf("\\x", index);
					if (index >= 0)
					{
						// A \x with fewer than two characters after it, or with non-hex digits,
						// throws here. The whole command is then dropped and logged.
						string hexString = data.Substring(index, 4);
						byte value = byte.Parse(hexString.Substring(2, 2), NumberStyles.HexNumber);
						data = data.Remove(index, 4);
						data = data.Insert(index, " ");
						strings.Add(index, value);
					}
				}

				// ASCII maps each character to one byte, so string indexes equal byte indexes for
				// the substitution. Non-ASCII characters become '?'.
				ASCIIEncoding enc = new ASCIIEncoding();
				byte[] byteData = enc.GetBytes(data);

				// Now replace the values in the message with the hex characters
				foreach (int i in strings.Keys)
					byteData[i] = strings[i];

				// For UDP, Connect only fixes the peer and Send emits one datagram. For TCP, a
				// connection is made first.
				var st = CommandType == NetworkCommandType.UDP ? SocketType.Dgram : SocketType.Stream;
				var pt = CommandType == NetworkCommandType.UDP ? ProtocolType.Udp : ProtocolType.Tcp;

				socket = new Socket(AddressFamily.InterNetwork, st, pt);
				socket.Connect(ip, Port);
				socket.Send(byteData);
			}
			catch (Exception e)
			{
				TraceQueue.Error(this, e, "Exception sending NetworkCommandKey data: " + e.Message);
			}
			finally
			{
				// Runs on every path, including parse errors, so no socket is left open.
				if (socket != null)
				{
					socket.Close();
				}
			}
		}



		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion //Public Methods
	}
}
