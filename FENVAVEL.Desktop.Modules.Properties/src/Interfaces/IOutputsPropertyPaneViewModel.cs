/*
 * Contract for an outputs property pane that publishes each selection as an observable
 * OutputModelsAggregate.
 */
using System;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.Modules.Properties.Models;
using FENVAVEL.Desktop.ViewModels;

namespace FENVAVEL.Desktop.Modules.Properties.Interfaces;

public interface IOutputsPropertyPaneViewModel
{
    IObservable<OutputModelsAggregate> OutputsSelected { get; }
}
