/*
 * Callback signature reporting a router ID and a crosspoint as its output and input numbers.
 */
namespace Calrevel.Peripherals.Routers {
	public delegate void CrosspointChangedHandler(object sender, int routerID, int output, int input);
}
