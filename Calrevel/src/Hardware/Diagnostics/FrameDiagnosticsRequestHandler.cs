/*
 * Callback signature returning the diagnostics for the frame with the given ID.
 */
namespace Calrevel.Hardware.Diagnostics {
	public delegate FrameDiagnostics FrameDiagnosticsRequestHandler(int frameID);
}
