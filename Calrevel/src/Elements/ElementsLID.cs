namespace Calrevel.Elements
{
	/// <summary>
	/// Script IDs with a special meaning: None marks no script (stored scripts count up from
	/// None + 1) and Scratchpad is the scratchpad script. Scripts merged from a command key use
	/// -1000 - key ID, below Scratchpad.
	/// </summary>
	public enum ElementsLID
	{
		Scratchpad		= -2,
		None			= -1
	}
}
