using System;
using FENVAVEL.Desktop.Common;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Domain;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.Modules.Properties.Models;
using FENVAVEL.Desktop.ViewModels;
using OutputModel = FENVAVEL.Desktop.Domain.OutputModel;

namespace FENVAVEL.Desktop.Modules.Properties.Interfaces;

/// <summary>
/// Pane contract that exposes output selections as an observable stream of aggregates.
/// </summary>
public interface IOutputsPropertyPaneViewModel
{
    IObservable<OutputModelsAggregate> OutputsSelected { get; }
}
