/*
 * Carries a sequence of visualized rectangles. A null passed to the constructor becomes an empty
 * list, so Layers starts out non-null.
 */
using FENVAVEL.Desktop.Controls.Objects;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public class LayersChangedEventArgs : EventArgs {
    public IEnumerable<IVisualizedRectangle> Layers { get; set; }

    public LayersChangedEventArgs(IEnumerable<IVisualizedRectangle>? layers) {
        Layers = layers ?? new List<IVisualizedRectangle>();
    }
}
