using Avalonia;
using Avalonia.Input;
using Avalonia.VisualTree;
using System;
using System.ComponentModel;
using System.Linq;

namespace FENVAVEL.Echo.View;

public static class ViewExtensions
{
	/// <summary>
	/// True when the visual itself or any of its visual descendants holds keyboard focus; false
	/// when there is no focus manager or nothing is focused.
	/// </summary>
	public static bool ContainsFocus(this IVisual visual)
	{
		if (visual == null || FocusManager.Instance?.Current == null)
            return false;

		if (FocusManager.Instance.Current == visual)
            return true;

        return visual.GetVisualDescendants().Contains((IVisual)FocusManager.Instance.Current);
    }

    public static Rect GetBoundsToClip(this Visual visual)
    {
        if (visual.TransformedBounds.HasValue)
        {
            // Offsets the bounds by the clip origin but keeps the untransformed size.
            return new Rect(visual.TransformedBounds.Value.Clip.X + visual.TransformedBounds.Value.Bounds.X,
                visual.TransformedBounds.Value.Clip.Y + visual.TransformedBounds.Value.Bounds.Y,
                visual.TransformedBounds.Value.Bounds.Width,
                visual.TransformedBounds.Value.Bounds.Height);
        }

        // Falls back to layout bounds when no transformed bounds are available yet.
        return visual.Bounds;
    }

    /// <summary>
    /// Returns null when the attribute is absent; the cast throws if the stored entry is of a
    /// different type.
    /// </summary>
    public static T Get<T>(this AttributeCollection self) where T : Attribute => (T)self[typeof(T)];
}
