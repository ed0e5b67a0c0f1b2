/*
 * Read flags in which ReadData is 1 and OpComplete is 0, so OpComplete is also the default.
 */
namespace Calrevel.Hardware.Packets
{
	public enum DataIOReadFlag { ReadData = 0x0001, OpComplete = 0x0000 }
}
