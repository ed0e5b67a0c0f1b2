/*
 * Maps key positions on controller segments to functions, and lists palette colours and segment
 * kinds. In both layer and mixer key maps, top-row keys use values 0 to 7 and bottom-row keys use
 * 8 to 15.
 */
namespace Calrevel.Controller
{
	/// <summary>
	/// Values 2, 3, 10 and 11 are unassigned here. Each bottom key is its top key plus 8, for
	/// example PropTop is 4 and PropBot is 12.
	/// </summary>
	public enum DualLayerKeyMap
	{
		ShiftTop		= 0,
		FreezeTop		= 1,
		PropTop			= 4,
		OFFTop			= 5,
		PVWTop			= 6,
		PGMTop			= 7,
		ShiftBot		= 8,
		FreezeBot		= 9,
		PropBot			= 12,
		OFFBot			= 13,
		PVWBot			= 14,
		PGMBot			= 15
	}
	public enum MixerKeyMap
	{
		ShiftTop		= 0,
		FreezeTop		= 1,
		DSKTop			= 2,
		Colocate		= 3,
		PropTop			= 4,
		OFFTop			= 5,
		PVWTop			= 6,
		PGMTop			= 7,
		ShiftBot		= 8,
		FreezeBot		= 9,
		DSKBot			= 10,
		Morph			= 11,
		PropBot			= 12,
		Cut				= 14,
		Auto			= 15
	}
	public enum PaletteColors
	{
		Off				= 0,
		On,
		Program,
		Preview,
		PropertyLayer,
		Config,
		CmdKeys,
		Layout,
		Effect,
		DDR,
		Treat,
		Source,
		FuncKey,
		LayerSC,
		PropertyUnselected,
		LayerOff,
		Still
	}
	public enum SegmentType
	{
		Other			= 0,
		Segment2x8,
		Segment4x4,
		Encoder
	}
	public enum TransKeyMap
	{
		Device0			= 0,
		Device1,
		Device2,
		Device3,
		Freeze,			// Trans 1
		OFF,			// Trans 2
		PVW,			// Trans 3
		PGM,			// Trans 4
		Device4,
		Device5,
		Device6,
		Device7,
		Shift,			// Trans 5
		Next,			// Trans 6
		Cut,			// Trans 7
		Auto			// Trans 8
	}
}
