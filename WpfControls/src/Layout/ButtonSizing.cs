/*
 * Lists the three sizing modes: stretch, fixed count, fixed size.
 */
namespace WpfControls.Layout
{
	public enum ButtonSizing
	{
		Stretch,
		FixedCount,
		FixedSize,
	}
}
