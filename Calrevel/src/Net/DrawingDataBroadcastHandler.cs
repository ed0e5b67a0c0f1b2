/*
 * Callback signature passing drawing data together with the server IP as a string.
 */
namespace Calrevel.Net {
	public delegate void DrawingDataBroadcastHandler(object sender, string serverIP, DrawingData data);
}
