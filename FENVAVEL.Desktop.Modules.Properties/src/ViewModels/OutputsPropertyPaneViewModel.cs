/*
 * Keeps a shared aggregate of output models in step with output selection and configuration, and
 * writes user edits back to the services. Prism selection events and direct calls replace the
 * selected set through UpdateSelectedOutputs, and configuration pushes refresh stereo mode and
 * output values. Property changes on the aggregate go back out through Outputs_OutputChanged. The
 * _updatingOutputs flag is shared state: it is raised around every inbound update so that the
 * resulting PropertyChanged traffic is not echoed back to the services. OutputsSelected reports
 * collection changes in throttled form.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.Modules.Properties.Models;
using FENVAVEL.Desktop.Modules.Properties.Resources;
using FENVAVEL.Desktop.Resources.Images;
using FENVAVEL.Desktop.ViewModels;
using Prism.Events;

namespace FENVAVEL.Desktop.Modules.Properties.ViewModels;

/// <summary>
///     ViewModel object for the Outputs properties control
/// </summary>
public class OutputsPropertyPaneViewModel : IOutputsPropertyPaneViewModel
{
    protected readonly IBasicPopupService _basicPopupService;
    protected readonly OutputModelsAggregate _outputs;
    protected readonly IOutputsService _outputsService;
    protected readonly ITestPatternService _testPatternService;
    private readonly IConfigurationService? _configurationService;
    /// <summary>
    /// Reentrancy guard, true while the aggregate is being changed from the service side or while
    /// an edit is being pushed out. Outputs_OutputChanged returns early while it is set.
    /// </summary>
    protected bool _updatingOutputs;

    public OutputsPropertyPaneViewModel(
        IConfigurationService configurationService,
        IOutputsService outputsService,
        ISourcesService sourcesService,
        IUnscaledAuxSourcesService unscaledAuxSourcesService,
        IBasicPopupService basicPopupService,
        IEventAggregator eventAggregator,
        ISchedulers schedulers
    )
        : this(outputsService, sourcesService, unscaledAuxSourcesService, basicPopupService, null!, eventAggregator)
    {
        // Held true across the subscriptions so nothing raised during construction is treated as a
        // user edit.
        _updatingOutputs = true;
        _configurationService = configurationService;
        // ObserveOn moves configuration pushes onto the foreground scheduler, so the bound
        // aggregate is only changed there. The null-conditional covers a null service.
        _configurationService?.ConfigurationUpdated.ObserveOn(schedulers.Foreground).Subscribe(HandlePendingConfigurationUpdated);
        eventAggregator.GetEvent<OutputsSelectedEvent>().Subscribe(HandleOutputsSelectedEvent);
        eventAggregator.GetEvent<PreferredVideoFormatChangedEvent>().Subscribe(HandlePreferredVideoFormatChangedEvent);
        // Only this constructor hooks write-back. An instance built through the protected
        // constructor alone also leaves _configurationService null, so Outputs_OutputChanged would
        // return at once anyway.
        _outputs.OutputPropertyChanged += Outputs_OutputChanged;
        _updatingOutputs = false;
    }

    /// <summary>
    ///     ViewModel constructor
    /// </summary>
    /// <param name="outputsService"></param>
    /// <param name="sourcesService"></param>
    /// <param name="unscaledAuxSourcesService"></param>
    /// <param name="eventAggregator"></param>
    /// <param name="basicPopupService"></param>
    /// <param name="testPatternService"></param>
    protected OutputsPropertyPaneViewModel(
        IOutputsService outputsService,
        ISourcesService sourcesService,
        IUnscaledAuxSourcesService unscaledAuxSourcesService,
        IBasicPopupService basicPopupService,
        ITestPatternService testPatternService,
        IEventAggregator eventAggregator
    )
    {
        _updatingOutputs = true;

        _outputsService = outputsService;
        _basicPopupService = basicPopupService;
        _testPatternService = testPatternService;
        // The aggregate is created once and reused for every selection. OutputsSelected and the
        // handlers all refer to this same instance.
        _outputs = new OutputModelsAggregate(
            _outputsService,
            sourcesService,
            unscaledAuxSourcesService,
            _testPatternService,
            eventAggregator
        );
        _outputs.InvalidNameValue += Outputs_InvalidNameValue;
        // Must run after _outputs is assigned, because the event add/remove lambdas capture the
        // field.
        OutputsSelected = GetObservableFromOutputsCollectionChanged();
        _updatingOutputs = false;
    }

    /// <summary>
    ///     Observable that updates when outputs are selected
    /// </summary>
    public IObservable<OutputModelsAggregate> OutputsSelected { get; }

    /// <summary>
    ///     Updates the outputs based on selected source models.
    /// </summary>
    /// <param name="selectedIds">IDs of selected outputs</param>
    public OutputModelsAggregate? UpdateSelectedOutputs(IEnumerable<int> selectedIds)
    {
        _updatingOutputs = true;
        // The flag stops property changes raised by repopulating the aggregate from being written
        // back as edits.
        _outputs.Update(selectedIds);
        _updatingOutputs = false;
        // An empty id list returns null rather than the now-empty aggregate. selectedIds is
        // enumerated twice, once by Update and once here.
        return selectedIds.Any() ? _outputs : null;
    }

    /// <summary>
    ///     Outputs_InvalidNameValue displays a notification that the property name entered is invalid
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">full notification arg</param>
    protected void Outputs_InvalidNameValue(object? sender, InvalidNameValueArgs e)
    {
        
        // Only the Empty and Duplicate reasons produce a popup. Any other reason is ignored
        // silently.
        if (e.InvalidReason == NameValidationEnum.Empty)
        {
            string ptitle = StringResources.EmptyNamePropertyNotification;
            string pMessage = StringResources.NamePropertyIsEmptyNotification;
            _basicPopupService.RequestAlertPopup(ptitle, pMessage);
        }
        else if (e.InvalidReason == NameValidationEnum.Duplicate)
        {
            string ptitle = StringResources.DuplicateNamePropertyNotification;
            string pMessage = StringResources.NamePropertyIsInvalidNotification;
            _basicPopupService.RequestAlertPopup(ptitle, pMessage);
        }
    }

    /// <summary>
    ///     Returns an observable for OutputsCollection changed.
    /// </summary>
    /// <returns>Observable for OutputsCollection changed</returns>
    protected IObservable<OutputModelsAggregate> GetObservableFromOutputsCollectionChanged()
    {
        // Each CollectionChanged becomes an emission of the aggregate, or null when it holds no
        // models.
        return Observable
            .FromEvent< NotifyCollectionChangedEventHandler ,  System.Collections.Specialized.NotifyCollectionChangedEventArgs>(
                dataSelector => (sender, args) => dataSelector(args),
                h => _outputs.CollectionChanged += h,
                h => _outputs.CollectionChanged -= h)
            .Select(x => _outputs.Count > 0 ? _outputs : null!)
            .Throttle(TimeSpan.FromMilliseconds(100));
    }

    protected void HandlePreferredVideoFormatChangedEvent(PreferredVideoFormatChangedPayload payload)
    {
        _outputs.PreferredVideoFormat = payload.PreferredVideoFormat;
    }

    private void HandlePendingConfigurationUpdated(IConfigurationModel? configurationModel)
    {
        // A null configuration is ignored and the aggregate keeps its current values.
        if (configurationModel is null) return;
        _updatingOutputs = true;
        _outputs.StereoMode = configurationModel.StereoMode;
        // Guarded like a selection update, so the values coming from configuration are not sent
        // straight back to it.
        _outputs.UpdateOutputs(configurationModel.Outputs);
        _updatingOutputs = false;
    }

    /// <summary>
    ///     Handles outputs selected event.
    /// </summary>
    /// <param name="payload"></param>
    protected void HandleOutputsSelectedEvent(OutputsSelectedPayload payload)
    {
        UpdateSelectedOutputs(payload.Ids);
    }

    /// <summary>
    ///     Anything in the OutputModelsAggregate that raises a PropertyChanged will reach us here.  This method should only handle
    ///     updating requests in response to Prism events.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Outputs_OutputChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Should not update SourcesService because the changed property came from the service
        if (_updatingOutputs || _configurationService is null) return;
        // Set before the service calls so that any PropertyChanged they cause synchronously is not
        // handled again.
        _updatingOutputs = true;
        if (sender is IOutputModel model)
        {
            // A single changed model goes to configuration as a one-element collection holding its
            // Clone result, not the bound instance.
            _configurationService.UpdateOutputs([model.Clone()]);
        }
        else
        { 
            // When the aggregate itself is the sender, every model in it is cloned and sent to
            // configuration. Any other sequence of models goes to the outputs service through
            // EditOutput instead.
            if (sender is OutputModelsAggregate models) _configurationService.UpdateOutputs(models.Select(x => x.Clone()).ToList());
            else if (sender is IEnumerable<IOutputModel> enumerableModels) _outputsService.EditOutput(enumerableModels.Select(x => x.Clone()));
        }
        _updatingOutputs = false;
    }
}
