namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	/// BNC is zero, so an unset patch reads as BNC.
	/// </summary>
	public enum RouterX20AnalogPatch
	{
		/// <summary>
		/// Route as BNC
		/// </summary>
		BNC,

		/// <summary>
		/// Use DVI timing
		/// </summary>
		DVI,

		/// <summary>
		/// Commit the route to both BNC and DVI
		/// </summary>
		Both
	}
}
