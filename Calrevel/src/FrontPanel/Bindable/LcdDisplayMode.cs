/*
 * Two LCD display modes, with Buttons as zero and so the default.
 */
namespace Calrevel.FrontPanel.Bindable
{
    public enum LcdDisplayMode { Buttons, Segment}
}
