/*
 * Publishes layer updates as collections of DrawingKeyFrame values through an observable.
 */
using System;
using System.Collections.Generic;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Contracts.Services.Layers
{
    public interface ILayerService
    {
        IObservable<IEnumerable<DrawingKeyFrame>> LayersUpdated { get; }
    }
}
