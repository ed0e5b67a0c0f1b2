/*
 * Reports the outcome of an EDID write. Success is 0, and ExecutionError is pinned at 5.
 */
namespace Calrevel.Edids
{
	public enum SetEdidResult
	{
		Success = 0,
		MissingId,
		InvalidEdidData,
		MaxUserEdidsReached,
		UnableToWriteFactoryEdid,
		ExecutionError = 5
	}
}
