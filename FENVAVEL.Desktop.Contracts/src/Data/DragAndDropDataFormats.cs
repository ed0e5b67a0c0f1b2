/*
 * String keys naming the kinds of data a drag-and-drop operation can carry; each constant's value
 * equals its own name.
 */
namespace FENVAVEL.Desktop.Contracts.Data
{
	public static class DragAndDropDataFormats
	{
		public const string MultiviewerView = "MultiviewerView";
		public const string MultipleOutputs = "MultipleOutputs";
		public const string FrontPanelCommandKey = "FrontPanelCommandKey";
		public const string FrontPanelFunctionKey = "FrontPanelFunctionKey";
		public const string FrontPanelTestPattern = "FrontPanelTestPattern";
	}
}
