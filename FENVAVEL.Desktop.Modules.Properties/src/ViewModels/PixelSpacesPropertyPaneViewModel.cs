/*
 * Holds a single aggregate of pixel space models and refills it whenever a Prism selection event
 * or a direct call supplies new ids. Each refill sets multi-selection flags and exposes the
 * aggregate, or null when it is empty, as SelectedPixelSpaces. Collection changes are exposed
 * unthrottled through PixelSpacesSelected. Empty or duplicate name edits reported by the aggregate
 * produce an alert popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.Modules.Properties.Models;
using FENVAVEL.Desktop.Modules.Properties.Resources;
using FENVAVEL.Desktop.Resources.Images;
using FENVAVEL.Desktop.ViewModels;
using Prism.Events;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Properties.ViewModels;

/// <summary>
///     ViewModel object for the pixel spaces properties control.
/// </summary>
public class PixelSpacesPropertyPaneViewModel : BindableBase, IPixelSpacesPropertyPaneViewModel
{
    private readonly IBasicPopupService _basicPopupService;
    private readonly PixelSpaceModelsAggregate _pixelSpaces;
    /// <summary>
    /// True while UpdateSelectedPixelSpaces is repopulating the aggregate.
    /// </summary>
    private bool _updatingPixelSpaces;

    /// <summary>
    ///     Observable that updates when pixel spaces are selected
    /// </summary>
    public IObservable<PixelSpaceModelsAggregate> PixelSpacesSelected { get; }

    /// <summary>
    ///     Default ctor.
    /// </summary>
    /// <param name="basicPopupService"></param>
    /// <param name="eventAggregator"></param>
    /// <param name="scheduler"></param>
    public PixelSpacesPropertyPaneViewModel(IBasicPopupService basicPopupService, IEventAggregator eventAggregator, ISchedulers scheduler)
    {
        _basicPopupService = basicPopupService;
        // Starts empty. Contents appear only after the first selection update.
        _pixelSpaces = new PixelSpaceModelsAggregate([]);
        _pixelSpaces.PixelSpacePropertyChanged += PixelSpaces_PixelSpaceChanged;

        _pixelSpaces.InvalidNameValue += NameEditSendNotice;

        // Assigned after _pixelSpaces exists, because the event lambdas capture that field.
        PixelSpacesSelected = GetObservableFromPixelSpacesCollectionChanged();

        eventAggregator.GetEvent<PixelSpacesSelectedEvent>().Subscribe(HandlePixelSpacesSelectedEvent);
    }

    private void HandlePixelSpacesSelectedEvent(PixelSpacesSelectedPayload payload)
    {
        UpdateSelectedPixelSpaces(payload.Ids);
    }

    private IObservable<PixelSpaceModelsAggregate> GetObservableFromPixelSpacesCollectionChanged()
    {
        IObservable<PixelSpaceModelsAggregate> observable = Observable
            .FromEvent<NotifyCollectionChangedEventHandler, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(
                dataSelector => (sender, args) => dataSelector(args),
                h => _pixelSpaces.CollectionChanged += h,
                h => _pixelSpaces.CollectionChanged -= h)
            .Select(x => _pixelSpaces.Count > 0 ? _pixelSpaces : null!);
        return observable;
    }

    /// <summary>
    ///     Currently selected pixel spaces
    /// </summary>
    public PixelSpaceModelsAggregate? SelectedPixelSpaces { get; private set; }

    /// <summary>
    ///     Updates the selected pixel spaces based on selected IDs.
    /// </summary>
    /// <param name="selectedIds">IDs of selected pixel spaces</param>
    public PixelSpaceModelsAggregate? UpdateSelectedPixelSpaces(IEnumerable<int> selectedIds)
    {
        _updatingPixelSpaces = true;
        _pixelSpaces.Update(selectedIds);

        // CountOfItemsSelected is only written for more than one item. For example, selecting 3
        // items sets it to 3. A later selection of 1 clears IsMoreThanOneItemSelected but leaves
        // the count at 3.
        _pixelSpaces.IsMoreThanOneItemSelected = _pixelSpaces.Count > 1;
        if (_pixelSpaces.IsMoreThanOneItemSelected)
            _pixelSpaces.CountOfItemsSelected = _pixelSpaces.Count;

        // Null when no ids matched, so bindings see no selection instead of an empty aggregate.
        SelectedPixelSpaces = _pixelSpaces.Count > 0 ? _pixelSpaces : null;

        _updatingPixelSpaces = false;
        // The result depends on the ids passed in, not on the match count. Non-empty ids that
        // matched nothing still return null, through SelectedPixelSpaces.
        return selectedIds.Any() ? SelectedPixelSpaces : null!;
    }

    //Fires when any aspect of the panel changes
    private async void PixelSpaces_PixelSpaceChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (!_updatingPixelSpaces)
        {
            _updatingPixelSpaces = true;
            _updatingPixelSpaces = false;
        }
    }

    //Is just a notice sender that contacts the user when input is invalid
    private void NameEditSendNotice(object? sender, InvalidNameValueArgs e)
    {
        // Reasons other than Empty and Duplicate produce no popup.
        if (e.InvalidReason is NameValidationEnum.Empty)
        {
            string ptitle = StringResources.EmptyNamePropertyNotification;
            string pMessage = StringResources.NamePropertyIsEmptyNotification;
            _basicPopupService.RequestAlertPopup(ptitle, pMessage);
        }
        else if (e.InvalidReason is NameValidationEnum.Duplicate)
        {
            string ptitle = StringResources.DuplicateNamePropertyNotification;
            string pMessage = StringResources.NamePropertyIsInvalidNotification;
            _basicPopupService.RequestAlertPopup(ptitle, pMessage);
        }
    }
}
