namespace Calrevel.QFT
{
	/// <summary>
	/// ClientToServer is zero, so an unset direction reads as ClientToServer.
	/// </summary>
	public enum ReplicationDirection
	{
		/// <summary>
		/// Send changes from Client to Server
		/// </summary>
		ClientToServer,

		/// <summary>
		/// Get changes from Server to Client
		/// </summary>
		ServerToClient,

		/// <summary>
		/// Client/Server are in sync, no other communication is required.
		/// </summary>
		Both
	}
}
