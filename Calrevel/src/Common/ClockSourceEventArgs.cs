/*
 * Event data pairing a clock source port with a TimeCode. Both can be given to the constructor or
 * set later, and the parameterless constructor leaves the port at 0.
 */
using System;

namespace Calrevel.Common
{
    public class ClockSourceEventArgs: EventArgs
    {
        protected int clockSourcePort;
        protected TimeCode time;

        public ClockSourceEventArgs(int sourcePort, TimeCode time)
        {
            this.clockSourcePort = sourcePort;
            this.time = time;
        }

        public ClockSourceEventArgs()
        {
        }

        public int ClockSourcePort
        {
            get { return clockSourcePort; }
            set { clockSourcePort = value; }
        }

        public TimeCode TimeCode
        {
            get { return time; }
            set { time = value; }
        }
    }
}
