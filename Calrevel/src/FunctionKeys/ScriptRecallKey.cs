using System;
using System.Net;
using FENVAVEL.Extensions;
using FENVAVEL.Serialization;
using Newtonsoft.Json;
using Calrevel.Net;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
	/// <summary>
	/// <para>
	/// Used to issue a script cue recall message to the UdpServer running
	/// on a ViSION device.
	/// </para>
	/// <para>See also: <see cref="FunctionKey">FunctionKey</see>, <see cref="FunctionKeyArgs">FunctionKeyArgs</see></para>
	/// </summary>
	[Serializable]
	public class ScriptRecallKey : FunctionKey
	{
		#region XMLElement: ScriptID (int)

		/// <summary>
		/// <para>Gets or sets an integer representing the ID of the script to be loaded.</para>
		/// </summary>
		public int ScriptID = 0;

		#endregion

		#region XMLElement: CueID (int)

		/// <summary>
		/// <para>Gets or sets an integer representing the ID of the cue to be recalled.</para>
		/// </summary>
		public int CueID = 0;

		#endregion

		#region XMLElement: ServerIP (string)

		/// <summary>
		/// <para>Gets or sets a string representing the IPAddress of the UdpSever to issue the UDP message to.</para>
		/// </summary>
		[XmlSerializer(false), JsonIgnore]
		public IPAddress ServerIP
		{
			// An unparsable ServerIPString returns null and also resets the string to empty, so
			// reading this property can change the stored value.
			get
			{
				IPAddress ip;
				if (!IPAddress.TryParse(ServerIPString, out ip))
					ServerIPString = string.Empty;

				return ip;
			}
			set
			{
				// Null is stored as an empty string; otherwise the address text is stored.
				if(value == null)
					ServerIPString = string.Empty;
				else
					ServerIPString = value.ToString();
			}
		}

		/// <summary>
		/// Serialized form of the server address; ServerIP itself is excluded from XML and JSON.
		/// </summary>
		public string ServerIPString = string.Empty;

		#endregion

		/// <summary>
		/// <para>Initializes a new instance of the ScriptRecallKey class.</para>
		/// </summary>
		public ScriptRecallKey()
			: base("Script Recall", false)
		{
		}

		/// <summary>
		/// <para>Executes an immediate change to the SystemMgr upon execution.</para>
		/// <para>See also: <see cref="FunctionKey">FunctionKey</see></para>
		/// </summary>
		/// <param name="sys"><para>The SystemMgr against which to execute the key's command.</para></param>
		/// <param name="args"><para>Function key execution parameters, such as selected destination.</para></param>
		public override void Execute(SystemMgr sys, FunctionKeyArgs args)
		{
			// Skipped without a valid address, and always skipped on a virtual server.
			if (sys == null || args == null || ServerIP == null)
				return;
			if (sys.IsVirtualServer)
				return;

			ClientUdpInterface udp = null;

			// Creates a new UDP client per press. Shutdown runs even if the recall throws, and
			// that exception still reaches the caller.
			try
			{
				udp = new ClientUdpInterface();
				udp.Startup(ServerIP);
				udp.ScriptRecallCue(ScriptID, CueID);
			}
			finally
			{
				if (udp != null)
				{
					udp.Shutdown();
				}
			}
		}

		public override void CopyFrom(FunctionKey copyFrom)
		{
			base.CopyFrom(copyFrom);

			ScriptRecallKey key = copyFrom as ScriptRecallKey;

			if (key != null)
			{
				ScriptID = key.ScriptID;
				CueID = key.CueID;
				// Copied through ServerIP, so an invalid address string copies as empty.
				ServerIP = key.ServerIP;
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			var key = obj as ScriptRecallKey;
			if (key == null)
				return false;

			if (key.ScriptID != ScriptID)
				return false;

			if (key.CueID != CueID)
				return false;

			// The static Equals treats two nulls as equal; otherwise it defers to
			// IPAddress.Equals.
			if (!Equals(key.ServerIP, ServerIP))
				return false;

			return base.Equals(obj);
		}

	}
}
