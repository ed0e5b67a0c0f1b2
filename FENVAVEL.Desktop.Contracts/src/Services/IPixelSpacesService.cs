/*
 * Declares a control that publishes program and preview pixel-space collections as two separate
 * observables, with a settable IsStarted flag.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Desktop.Contracts.Data;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IPixelSpacesService : IControl
    {
        IObservable<IEnumerable<IPixelSpaceModel>> ProgramPixelSpacesUpdated { get; }

        IObservable<IEnumerable<IPixelSpaceModel>> PreviewPixelSpacesUpdated { get; }

        bool IsStarted { get; set; }
    }
}
