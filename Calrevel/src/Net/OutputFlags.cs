/*
 * Byte flags in which Interlaced is 1 and IsFrameLocked is 2, so both together give 3.
 */
using System;

namespace Calrevel.Net
{
	[Flags]
	public enum OutputFlags : byte { None = 0, Interlaced = 1, IsFrameLocked = 2 }
}
