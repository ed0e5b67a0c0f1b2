namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	/// interface for levels, or similar
	/// </summary>
	public interface ILevelControlledRouter
	{
		/// <summary>
		/// Both properties are read-write, so the level settings can change after creation.
		/// </summary>
		int ControlLevel { get; set; }
		int LevelCount { get; set; }
	}
}
