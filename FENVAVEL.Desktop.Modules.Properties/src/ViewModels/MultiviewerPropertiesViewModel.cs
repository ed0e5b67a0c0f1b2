/*
 * Holds the properties of one selected multiviewer view and keeps them in step with the
 * multiviewer service in both directions. A MultiviewerViewSelectedEvent picks a multiviewer and
 * view from the last list received, copies that view into CurrentView and publishes this instance
 * on MultiviewerSelected. Edits to CurrentView go back through UpdateView, while service updates
 * copy the matching view's data into CurrentView under _updating so they are not echoed. Wherever
 * CurrentView is replaced here, it receives a copy rather than the service's model, and its
 * PropertyChanged handler moves to the new object.
 */
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Logging;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace FENVAVEL.Desktop.Modules.Properties.ViewModels
{
    public class MultiviewerPropertiesViewModel : BindableBase, IMultiviewerPropertiesViewModel
    {
        #region Fields

        private readonly IMultiviewerService _multiviewerService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds a snapshot of the latest service update.
        /// </summary>
        private IEnumerable<IMultiviewerModel> _multiviewers;
        /// <summary>
        /// True while this class writes into CurrentView, so CurrentView_PropertyChanged does not
        /// send those writes to the service.
        /// </summary>
        private bool _updating;
        private IMultiviewerViewDataModel _currentView;

        #endregion Fields

        #region Constructors

        public MultiviewerPropertiesViewModel(IMultiviewerService multiviewerService, ISchedulers schedulers, IEventAggregator eventAggregator)
        {
            _multiviewerService = multiviewerService;
            _eventAggregator = eventAggregator;

            // _multiviewers stays null until the first update arrives, so a view selection before
            // then is ignored.
            _multiviewerService.MultiviewersUpdated.ObserveOn(schedulers.Foreground).Subscribe(HandleMultiviewersUpdated);

            MultiviewerSelected = _multiviewerSelected.AsObservable();
            _eventAggregator.GetEvent<Contracts.Services.MultiviewerViewSelectedEvent>().Subscribe(OnMultiviewerViewSelected);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Stays 0 until a selection or CopyFrom sets it.
        /// </summary>
        public int MultiviewerId { get; private set; }

        public IObservable<IMultiviewerPropertiesViewModel> MultiviewerSelected { get; }

        public IMultiviewerViewDataModel CurrentView
        {
            get => _currentView;
            set => SetProperty(ref _currentView, value);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the subject exists when the
        /// constructor wraps it with AsObservable, which keeps subscribers from pushing values.
        /// </summary>
        private readonly Subject<IMultiviewerPropertiesViewModel> _multiviewerSelected = new();

        #endregion Properties

        #region Methods

        /// <summary>
        /// Does nothing when otherModel is null or another implementation. Otherwise the handler is
        /// taken off the old view and put on the new copy, so later edits go to UpdateView under
        /// the copied MultiviewerId.
        /// </summary>
        public void CopyFrom(IMultiviewerPropertiesViewModel otherModel)
        {
            var multiviewerPropertiesViewModel = otherModel as MultiviewerPropertiesViewModel;
            if (multiviewerPropertiesViewModel != null)
            {
                if (CurrentView != null)
                    CurrentView.PropertyChanged -= CurrentView_PropertyChanged;

                MultiviewerId = multiviewerPropertiesViewModel.MultiviewerId;
                CurrentView = multiviewerPropertiesViewModel.CurrentView?.Copy();

                if (CurrentView != null)
                    CurrentView.PropertyChanged += CurrentView_PropertyChanged;
            }
        }

        /// <summary>
        /// Any property change on the view sends the whole view along with the current
        /// MultiviewerId.
        /// </summary>
        private void CurrentView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_updating)
            {
                _multiviewerService.UpdateView(MultiviewerId, CurrentView);
            }
        }

        private void HandleMultiviewersUpdated(IEnumerable<IMultiviewerModel> multiviewers)
        {
            // A list snapshot lets later lookups reuse it without enumerating the service's
            // sequence again.
            _multiviewers = multiviewers.ToList();

            // With no view selected the id is -1, so nothing matches unless a view has id -1.
            UpdateSelectedMultiviewerView(MultiviewerId, CurrentView?.Id ?? -1);
        }

        private void UpdateSelectedMultiviewerView(int multiviewerId, int viewId)
        {
            var multiviewer = _multiviewers.FirstOrDefault(x => x.Id == multiviewerId);
            if (multiviewer is not null)
            {
                var multiviewerView = multiviewer.MultiviewerViews.FirstOrDefault(x => x.Id == viewId);
                if (multiviewerView is not null)
                {
                    // Data is copied into the existing CurrentView object instead of replacing it,
                    // so its PropertyChanged subscription and bindings stay attached.
                    Update(() => CurrentView.CopyFrom(multiviewerView));
                }
            }
        }

        private void OnMultiviewerViewSelected(Contracts.Services.MultiviewerViewSelectedEventPayload payload)
        {
            // The null-conditional makes a selection that arrives before the first update a no-op.
            var multiviewer = _multiviewers?.FirstOrDefault(x => x.Id == payload.MultiviewerId);
            if (multiviewer is not null)
            {
                var multiviewerView = multiviewer.MultiviewerViews.FirstOrDefault(x => x.Id == payload.ViewId);
                if (multiviewerView is not null)
                {
                    Update(() =>
                    {
                        MultiviewerId = payload.MultiviewerId;
                        // Subscribers are notified before CurrentView is replaced, so they see the
                        // new MultiviewerId with the previous view, and they run while _updating
                        // is true.
                        _multiviewerSelected.OnNext(this);

                        if (CurrentView != null)
                            CurrentView.PropertyChanged -= CurrentView_PropertyChanged;

                        CurrentView = multiviewerView.Copy();

                        if (CurrentView != null)
                            CurrentView.PropertyChanged += CurrentView_PropertyChanged;
                    });
                }
            }
        }

        /// <summary>
        /// Runs the work with _updating set, so the view changes it causes are not sent to the
        /// service.
        /// </summary>
        private void Update(Action work)
        {
            _updating = true;
            work();
            _updating = false;
        }

        #endregion Methods
    }
}
