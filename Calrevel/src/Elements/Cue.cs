/*
 * Declares cue trigger kinds and cue types, each numbered from zero.
 */
namespace Calrevel.Elements
{
	public enum CueTrigger
	{
		None			= 0,
		Wait,
		WaitX,
		Time,
		TimeOfDay
	}

	public enum CueType
	{
		InCue			= 0,
		OutCue,
		InterimCue
	}
}
