/*
 * Contract for a pixel-space property pane that publishes each selection as an observable
 * PixelSpaceModelsAggregate.
 */
using System;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.Modules.Properties.Models;
using FENVAVEL.Desktop.ViewModels;

namespace FENVAVEL.Desktop.Modules.Properties.Interfaces;

public interface IPixelSpacesPropertyPaneViewModel
{
    IObservable<PixelSpaceModelsAggregate> PixelSpacesSelected { get; }
}
