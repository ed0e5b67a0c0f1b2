/*
 * Flags enum in which Both is Manual ORed with RealTime, giving the value 3.
 */
using System;

namespace Calrevel.Hardware.Diagnostics
{
    [Flags]
	public enum RunMode { Manual = 1, RealTime = 2, Both = Manual | RealTime }
}
