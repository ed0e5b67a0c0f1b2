/*
 * Declares a control that publishes frame models through an observable, plus a settable IsStarted
 * flag.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Contracts.Services.VideoProcessing
{
    public interface IFramesService : IControl
    {
        IObservable<IEnumerable<IFrameModel>> FramesUpdated { get; }

        bool IsStarted { get; set; }
    }
}
