/*
 * Write flag codes; OpComplete is 0, so a zeroed flag reads as completion.
 */
namespace Calrevel.Hardware.Packets
{
	public enum DataIOWriteFlag { WriteData = 0x0001, WriteDataCricket = 0xCA01, WriteBlack = 0x2, OpComplete = 0x0000, VerifyProm = 0x0005, ReConfigure = 0x0006, WriteEdid = 0xBAD1, Erase = 0xCA0E }
}
