namespace Calrevel.FrontPanel.Controls
{
    /// <summary>
    /// The outcome of an on-panel keyboard entry, handed to the KeyboardCallback. The callback may
    /// clear AutoSetToLastMode to keep the panel from returning to the mode it was in before.
    /// </summary>
    public class KeyboardState
    {
        public string Text { get; set; }

        public bool Cancelled { get; set; }

        /// <summary>
        /// The state object given when the entry was started.
        /// </summary>
        public object State { get; set; }

        public bool AutoSetToLastMode { get; set; } = true;
    }
}
