namespace Calrevel.Net
{
	/// <summary>
	/// Defines how the multiple mix effects can be used in the system
	/// </summary>
	public enum DrawingMixEffectUsageType
	{
		/// <summary>
		/// Background
		/// </summary>
		Background,

		/// <summary>
		/// This mix effect is used to create a program layer in a standard program / preview script
		/// </summary>
		ProgramLayer,

		/// <summary>
		/// This mix effect is used to create a preview layer in a standard program / preview script
		/// </summary>
		PreviewLayer,

		/// <summary>
		/// The framegroup output will be created from the output
		/// </summary>
		Output,
		/// <summary>
		/// These follow Output, so inserting members above them would shift their values.
		/// </summary>
		ProgramPixelSpace,
		PreviewPixelSpace
	}
}
