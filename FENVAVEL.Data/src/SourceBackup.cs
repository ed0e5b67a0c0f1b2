/*
 * Unscaled aux source kinds and source backup choices, each defaulting to its first member.
 */
namespace FENVAVEL.Data
{
	public enum UnscaledAuxSourceType
	{
		MixEffect,
		LocalInput,
		PC
	}

	public enum SourceBackup
	{
		None,
		Source,
		Still
	}
}
