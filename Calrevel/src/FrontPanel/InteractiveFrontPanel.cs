namespace Calrevel.FrontPanel
{
    /// <summary>
    /// A front panel the system manager drives: it is started and shut down with the system, gets
    /// the hardware's button events, and raises Refresh with the presentation to draw.
    /// </summary>
    public abstract class InteractiveFrontPanel
    {
        public event FrontPanelRefreshHandler Refresh;

        public abstract void Startup();

        public abstract void Shutdown();

        public abstract void LockFrontPanel();

        public abstract void UnlockFrontPanel();

        public abstract void ButtonAction(int port, int buttonIndex, bool pressed);

        /// <summary>
        /// Redraws the presentation for the current mode and state.
        /// </summary>
        protected abstract void RefreshPanels();

        protected void OnRefresh(FrontPanelPresentation display)
        {
            Refresh?.Invoke(this, display);
        }
    }
}
