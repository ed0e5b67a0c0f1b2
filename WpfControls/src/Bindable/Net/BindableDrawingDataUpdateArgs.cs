/*
 * Carries a DrawingData payload for update events; the parameterless constructor leaves Data null
 * until assigned.
 */
using FENVAVEL.Drawing;
using System;

namespace WpfControls.Bindable.Net;

public class BindableDrawingDataUpdateArgs : EventArgs
{
    public DrawingData Data { get; set; }

    public BindableDrawingDataUpdateArgs()
    {
    }

    public BindableDrawingDataUpdateArgs(DrawingData data)
    {
        Data = data;
    }
}
