/*
 * Contract for a view model that raises change notifications, exposes an observable of selected
 * multiviewer view models, and copies values from another instance.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using FENVAVEL.Desktop.ViewModels;

namespace FENVAVEL.Desktop.Modules.Properties.Interfaces;

public interface IMultiviewerPropertiesViewModel : INotifyPropertyChanged
{
    IObservable<IMultiviewerPropertiesViewModel> MultiviewerSelected { get; }
    void CopyFrom(IMultiviewerPropertiesViewModel otherModel);
}
