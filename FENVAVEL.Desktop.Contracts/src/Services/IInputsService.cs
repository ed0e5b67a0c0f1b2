/*
 * Publishes the input models as an observable stream of collections, in addition to IControl.
 */
using System;
using System.Collections.Generic;
using Calrevel.Controls;
using FENVAVEL.Desktop.Contracts.Data;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IInputsService : IControl
    {
        IObservable<IEnumerable<IInputModel>> InputsUpdated
        {
            get;
        }
    }
}
