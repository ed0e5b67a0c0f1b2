/*
 * Signatures for starting keyboard entry with a label and callback, and receiving its state.
 */
namespace Calrevel.FrontPanel.Controls
{
    public delegate void KeyboardCallback(KeyboardState state);
    public delegate void KeyboardStartEventHandler(string entryLabel, KeyboardCallback callback, object state);
}
