using Calrevel.Peripherals.MachineControl;
using Calrevel.Common;

namespace Calrevel.Net
{
    /// <summary>
    /// Sends transport commands to the machines (one bit per port in the flags) of the local or the remote system.
    /// </summary>
    public class SystemMachineMgr
    {
        private SystemManagerClient _smc;

        public void Startup(SystemManagerClient smc)
        {
            _smc = smc;
        }

        /// <param name="arg">The cue time for CueTo, the speed multiplier for Shuttle, the clip name for Eject's reload; otherwise unused.</param>
        public void MachineCommand(AccessType t, MachineCommand command, ushort flags, object arg)
        {
            IMachineHAL hal = _smc?.GetMachineHal(t);
            if (hal == null)
                return;
            switch (command)
            {
                case Peripherals.MachineControl.MachineCommand.Play: hal.Play(flags); break;
                case Peripherals.MachineControl.MachineCommand.Stop: hal.Stop(flags); break;
                case Peripherals.MachineControl.MachineCommand.Still: hal.Still(flags); break;
                case Peripherals.MachineControl.MachineCommand.Rewind: hal.Rewind(flags); break;
                case Peripherals.MachineControl.MachineCommand.FastForward: hal.FastForward(flags); break;
                case Peripherals.MachineControl.MachineCommand.CueTo: hal.Cue(flags, arg as TimeCode); break;
                case Peripherals.MachineControl.MachineCommand.Shuttle: hal.Shuttle(arg is int m ? m : 1, flags); break;
            }
        }
    }
}
