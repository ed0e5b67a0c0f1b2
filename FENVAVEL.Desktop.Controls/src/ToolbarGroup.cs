using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

 // ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Controls
{
	///------------------------------------------------------------------------------------------------
	/// <summary>
	/// Defines a group of buttons or other controls logically grouped together in a toolbar.
	/// </summary>
	///------------------------------------------------------------------------------------------------
	[ExcludeFromCodeCoverage]
	public class ToolbarGroup : HeaderedContentControl
	{
		/// <summary>
		/// Overriding in static constructor to make sure that the style can be applied.
		/// </summary>
		static ToolbarGroup()
		{
			// Without this, WPF keeps the base type as the default style key, so the style
			// registered for ToolbarGroup is never found and the HeaderedContentControl look
			// applies.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolbarGroup), new FrameworkPropertyMetadata(typeof(ToolbarGroup)));
		}
	}
}
