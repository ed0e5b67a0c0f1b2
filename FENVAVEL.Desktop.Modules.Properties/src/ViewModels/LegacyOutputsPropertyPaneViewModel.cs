/*
 * Backs the outputs property pane by sending each edit straight to the outputs service and
 * refreshing from the service's OutputsUpdated stream. Edits arrive through
 * _outputs.OutputPropertyChanged, and the handler clones the changed models and passes them to
 * EditOutput. Service updates are applied on the foreground scheduler with _updatingOutputs set,
 * so the property changes they cause are not sent back. The Save and Cancel commands pass the ids
 * of every output currently in _outputs to the service to commit or revert its configurations.
 */
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.Modules.Properties.Models;
using FENVAVEL.Desktop.ViewModels;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;

namespace FENVAVEL.Desktop.Modules.Properties.ViewModels
{
    public class LegacyOutputsPropertyPaneViewModel : OutputsPropertyPaneViewModel, IOutputsPropertyPaneViewModel
    {
        #region Constructors

        public LegacyOutputsPropertyPaneViewModel(IOutputsService outputsService, ISourcesService sourcesService, IUnscaledAuxSourcesService unscaledAuxSourcesService, ITestPatternService testPatternService, IBasicPopupService basicPopupService,
            IEventAggregator eventAggregator, ISchedulers schedulers) : base(outputsService, sourcesService, unscaledAuxSourcesService, basicPopupService, testPatternService, eventAggregator)
        {
            _updatingOutputs = true;

            // Updates can come from another thread, and HandleOutputsUpdated writes to bound
            // models, so delivery is moved to the foreground scheduler.
            _outputsService.OutputsUpdated.ObserveOn(schedulers.Foreground).Subscribe(HandleOutputsUpdated);

            eventAggregator.GetEvent<LegacyOutputsSelectedEvent>().Subscribe(HandleOutputsSelectedEvent);
            eventAggregator.GetEvent<PreferredVideoFormatChangedEvent>().Subscribe(HandlePreferredVideoFormatChangedEvent);

            // Both commands act on all outputs in _outputs, not only the ones that were edited.
            _outputs.SaveCommand = new DelegateCommand(SaveOutputConfigs);
            _outputs.CancelCommand = new DelegateCommand(RevertOutputConfigs);
            _outputs.CanChangesBePending = true;
            // The handler is attached only after the commands and flags are set up.
            _outputs.OutputPropertyChanged += Outputs_OutputChanged;

            _updatingOutputs = false;
        }

        /// <summary>
        /// The flag blocks re-entry while an edit is in progress and blocks echoes of service
        /// updates. Outputs are cloned before sending so the service never holds the live bound
        /// models. If EditOutput throws, that edit is dropped and the flag is still cleared.
        /// </summary>
        private async void Outputs_OutputChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_updatingOutputs)
            {
                _updatingOutputs = true;
                try
                {
                    // A single model becomes a one-item list, while an aggregate or any other
                    // sequence of models sends a clone of each. Any other sender sends nothing,
                    // and a change arriving while an earlier EditOutput is still awaited is
                    // dropped rather than queued.
                    if (sender is IOutputModel output)
                        await _outputsService.EditOutput(new List<IOutputModel> { output.Clone() });
                    else if(sender is OutputModelsAggregate outputs)
                        await _outputsService.EditOutput(outputs.Select<IOutputModel, IOutputModel>(x => x.Clone()).ToList());
                    else if(sender is IEnumerable<IOutputModel> outputList)
                        await _outputsService.EditOutput(outputList.Select<IOutputModel, IOutputModel>(x => x.Clone()).ToList());
                }
                catch (Exception)
                {
                }
                finally
                {
                    _updatingOutputs = false;
                }
            }
        }

        #endregion Constructors

        #region Methods

        private void HandleOutputsUpdated(IEnumerable<IOutputModel> updatedOutputs)
        {
            // UpdateOutputs raises OutputPropertyChanged as it copies the service's data, and with
            // the flag set those events return early instead of going back to the service as
            // edits.
            _updatingOutputs = true;

            _outputs.StereoMode = _outputsService.StereoMode;
            _outputs.UpdateOutputs(updatedOutputs);

            _updatingOutputs = false;
        }

        private async void RevertOutputConfigs()
        {
            // The ids are read from _outputs at the moment the command runs.
            await _outputsService.RevertOutputConfigs(_outputs.Select(x => x.Id));
        }

        private async void SaveOutputConfigs()
        {
            await _outputsService.SaveOutputConfigs(_outputs.Select(x => x.Id));
        }

        #endregion Methods
    }
}
