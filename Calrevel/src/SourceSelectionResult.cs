/*
 * Reports the outcome of a source selection. Execution is pinned at 4, and MixEffectNotAvailable
 * follows as 5.
 */
namespace Calrevel
{
	public enum SourceSelectionResult
	{
		Success					= 0,
		LayerWasNull,
		InvalidSource,
		RouterPatchFailed,
		Execution				= 4,
		MixEffectNotAvailable
	}
}
