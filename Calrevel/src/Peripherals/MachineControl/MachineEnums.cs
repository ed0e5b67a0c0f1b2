/*
 * Three enums: machine commands, machine states and play item statuses, the last two ending in an
 * Unknown fallback.
 */
namespace Calrevel.Peripherals.MachineControl
{
    public enum MachineCommand { Play, Stop, CueTo, Still, Rewind, FastForward, Eject, Shuttle }
    public enum MachineState { Stopped, Paused, Playing, Cueing, Unknown }
    public enum PlayItemStatus { Cued, Playing, Stopped, PreRoll, RollOut, Unknown }
}
