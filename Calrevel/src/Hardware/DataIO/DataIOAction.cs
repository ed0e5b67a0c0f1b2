/*
 * Two enums: frame buffer test patterns, and the image, PROM and EDID transfer actions.
 */
namespace Calrevel.Hardware.DataIO
{
    public enum FBTestType { RampUp, OnOff, RampDown }
	public enum DataIOAction { WriteImage, ReadImage, WriteProm, VerifyProm, ReadEdid, WriteEdid }
}
