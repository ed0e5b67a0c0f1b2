/*
 * Selects between two ID search modes, with FirstAvailable as zero and default.
 */
namespace Calrevel.Extensions {
	public enum FindFreeIDMode{
		FirstAvailable, MaxPlusOne
	}
}
