/*
 * Declares a segment press handler and an enum of preset button label sets.
 */
namespace WpfControls.Console
{
	public delegate void ButtonPressHandler(
		object sender,
		SegmentPressEventArgs e);

	public enum Segment4x4ButtonLabels
	{
		Custom,
		CricketFrontPanel,
		X20ConsoleKeyFrameTop,
		X20ConsoleKeyFrameBottom,
		X20ConsoleSelectorTop,
		X20ConsoleSelectorBottom,
	}
}
