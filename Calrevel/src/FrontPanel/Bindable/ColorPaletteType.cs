/*
 * Two palette choices, with CricketFrontPanel as zero and so the default.
 */
namespace Calrevel.FrontPanel.Bindable
{
    public enum ColorPaletteType { CricketFrontPanel, SyrovioConsole}
}
