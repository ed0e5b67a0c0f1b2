/*
 * Callback signature delivering a server's diagnostics data along with the sender.
 */
namespace Calrevel.Net
{
	public delegate void UserDiagnosticUpdateHandler(object sender, Hardware.Diagnostics.ServerDiagnosticsData serverData);
}
