/*
 * Extension helpers for Avalonia visuals and attribute collections; each one works alone, with no
 * shared state.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.VisualTree;
using System;
using System.ComponentModel;
using System.Linq;

namespace FENVAVEL.Echo.View;

public static class ViewExtensions
{
	public static bool ContainsFocus(this Visual visual)
	{
		var focused = TopLevel.GetTopLevel(visual)?.FocusManager?.GetFocusedElement() as Visual;
		// Counts focus on the visual itself or on any of its visual descendants.
		if (visual == null || focused == null)
            return false;

		if (focused == visual)
            return true;

        return visual.GetVisualDescendants().Contains(focused);
    }

    public static Rect GetBoundsToClip(this Visual visual)
    {
        if (visual.GetTransformedBounds() is { } transformedBounds)
        {
            // Adds the clip origin to the bounds position and keeps the bounds size, so bounds
            // (10,20,100,50) with a clip at (5,5) give (15,25,100,50).
            return new Rect(transformedBounds.Clip.X + transformedBounds.Bounds.X,
                transformedBounds.Clip.Y + transformedBounds.Bounds.Y,
                transformedBounds.Bounds.Width,
                transformedBounds.Bounds.Height);
        }

        return visual.Bounds;
    }

    public static T Get<T>(this AttributeCollection self) where T : Attribute => (T)self[typeof(T)];
}
