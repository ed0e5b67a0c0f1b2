/*
 * Declares a control that publishes unscaled aux source models through one observable stream.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Desktop.Contracts.Data;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IUnscaledAuxSourcesService : IControl
    {
        IObservable<IEnumerable<IUnscaledAuxSourceModel>> UnscaledAuxSourcesUpdated { get; }
    }
}
