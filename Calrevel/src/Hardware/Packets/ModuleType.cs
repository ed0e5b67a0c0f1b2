
/*
 * Module type codes spaced by hundreds, with variants in the tens or units; Control8x is 0 and so
 * the default.
 */
namespace Calrevel.Hardware.Packets
{
	public enum ModuleType
	{
		Control8x = 0,
		Output = 100,
		OutputDX4 = 101,
		Input = 200,
		Control24x = 300,
		CricketCP = 400,
		CricketVIC = 410,
		CricketOutput = 420,
		CricketXP = 500,
		CricketInput = 510,
		CricketFRC = 520,
  }
}
