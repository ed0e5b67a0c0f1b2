/*
 * Holds a serializable snapshot of one machine port: its port number, time code, status and last
 * played item ID. CopyFrom(port, sys) fills it from the system manager's machine HAL. The copy
 * constructor and CopyFrom(DrawingDataMachine) copy another snapshot into this instance's existing
 * Time and Status objects through their own CopyFrom.
 */
using System;
using Calrevel.Common;
using Calrevel.Peripherals.MachineControl;
using Calrevel.SystemManager;

namespace Calrevel.Net
{
    [Serializable]
    public class DrawingDataMachine
    {
        public int Port;
        public TimeCode Time = new TimeCode();
        public MachineStatus Status = new MachineStatus();
        public int LastPlayItemID;

        public DrawingDataMachine()
        {

        }

        public DrawingDataMachine(DrawingDataMachine copyFrom)
        {
            CopyFrom(copyFrom);
        }

        /// <summary>
        /// Returns early with every field unchanged when GetMachineHAL or GetMachineData yields
        /// null, so a missing HAL or port leaves the previous snapshot in place.
        /// </summary>
        public void CopyFrom(int port, SystemMgr sys)
        {
            var hal = sys.GetMachineHAL();
            if (hal == null)
                return;

            var mdata = hal.GetMachineData(port);
            if (mdata == null)
                return;

            Port = mdata.Port;
            LastPlayItemID = mdata.LastPlayItem;
            Time.CopyFrom(hal.GetMachineTime(port));
            Status.CopyFrom(hal.GetMachineStatus(port));
        }

        /// <summary>
        /// Equality covers Port, Time and Status only; LastPlayItemID is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var machine = obj as DrawingDataMachine;
            if (machine == null)
                return false;

            if (Port != machine.Port)
                return false;

            // Returns false when exactly one side has a null Time; the next check does the same
            // for Status.
            if ((Time == null && machine.Time != null) || (Time != null && machine.Time == null))
                return false;

            if ((Status == null && machine.Status != null) || (Status != null && machine.Status == null))
                return false;

            if (!Time.Equals(machine.Time))
                return false;

            if (!Status.Equals(machine.Status))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void CopyFrom(DrawingDataMachine machine)
        {
            // A null source leaves this instance unchanged.
            if (machine == null)
                return;

            Port = machine.Port;
            LastPlayItemID = machine.LastPlayItemID;

            // A null Time or Status on the source keeps this instance's current values for that
            // part.
            if (machine.Time != null)
                Time.CopyFrom(machine.Time);

            if (machine.Status != null)
                Status.CopyFrom(machine.Status);
        }
    }
}
