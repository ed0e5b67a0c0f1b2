using System;

namespace FENVAVEL.Echo.Compositor.Network
{
	/// <summary>
	/// Data a network server received from a client. A request-only message carries no data and asks
	/// for the current data of its type.
	/// </summary>
	public class NetworkDataEventArgs : EventArgs
	{
		public NetworkDataEventArgs(DataType dataType, byte[] data)
		{
			DataType = dataType;
			Data = data;
		}

		public DataType DataType { get; }
		public byte[] Data { get; }
		public bool RequestOnly => Data == null || Data.Length == 0;
	}
}
