/*
 * Callback signature passing the sender and the updated drawing data.
 */
namespace Calrevel.Net {
	public delegate void DrawingDataUpdateHandler(object sender, DrawingData e);
}
