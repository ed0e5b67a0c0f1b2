/*
 * SDI link rates and mapping levels; the two levels carry Description labels.
 */
using System.ComponentModel;

namespace FENVAVEL.Data
{
	public enum SDIStandard
	{
		Unspecified,
		Gbps_1_5,
		Gbps_3,
		Gbps_6,
		Gbps_12,
	}

	public enum SDIMode
	{
		[Description("Level A")]
		LevelA,
		[Description("Level B")]
		LevelB,
	}
}
