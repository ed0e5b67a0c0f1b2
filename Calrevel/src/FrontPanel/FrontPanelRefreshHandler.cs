/*
 * Callback signature delivering a front panel presentation along with its sender.
 */
namespace Calrevel.FrontPanel {
	public delegate void FrontPanelRefreshHandler(object sender, FrontPanelPresentation display);
}
