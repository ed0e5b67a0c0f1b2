/*
 * Declares a control that publishes the current source models through an observable stream.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Desktop.Contracts.Data;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface ISourcesService : IControl
    {
        IObservable<IEnumerable<ISourceModel>> SourcesUpdated { get; }
    }
}
