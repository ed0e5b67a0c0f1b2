namespace Calrevel.Peripherals.Transports
{
	/// <summary>
	/// Parity, a way to check for errors in serial communication
	/// </summary>
	public enum Parity
	{
		/// <summary>
		/// None is pinned to zero; Odd and Even follow as 1 and 2.
		/// </summary>
		None = 0,
		Odd,
		Even
	}
}
