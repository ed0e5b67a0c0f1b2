/*
 * Publishes the current drawing key frames as an observable and republishes them whenever the
 * connected system manager reports a layer change. Startup hooks the local and/or remote change
 * event according to the access type. Each event reads the active layers through the system
 * manager and pushes them into a behavior subject. Shutdown detaches both handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.Layers;
using Prism.Events;
using Calrevel.Net;
using System.Reactive.Linq;

namespace FENVAVEL.Desktop.Services.Layers
{
    public class LayerService : SyrovioServiceBase, ILayerService
    {
        private readonly BehaviorSubject<IEnumerable<DrawingKeyFrame>> _layersUpdatedObservable;
        public IObservable<IEnumerable<DrawingKeyFrame>> LayersUpdated { get; }

        public LayerService(IMessageRouter messageRouter, IEventAggregator eventAggregator) : base(messageRouter, eventAggregator)
        {
            // Seeded with an empty sequence so a new subscriber gets a value at once;
            // DistinctUntilChanged compares by reference, and GetActiveLayers builds a new list on
            // each call, so every broadcast passes through.
            _layersUpdatedObservable = new BehaviorSubject<IEnumerable<DrawingKeyFrame>>(Enumerable.Empty<DrawingKeyFrame>());
            LayersUpdated = _layersUpdatedObservable.AsObservable().DistinctUntilChanged();
        }

        public void BroadcastActiveLayersOnChange()
        {
            _layersUpdatedObservable.OnNext(GetActiveLayers());
        }

        public IList<DrawingKeyFrame> GetActiveLayers()
        {
            return CallSystemManager((s, t) =>
            {
                var dkfs = new List<DrawingKeyFrame>();

                var dd = s.DrawingData;
                // Without drawing data the empty list is returned; otherwise main key frames come
                // first, followed by preview ones.
                if (dd is not null)
                {
                    dkfs = dd.DrawingKeyFrames.Values.Concat(dd.PreviewDrawingKeyFrames.Values).ToList();
                }

                return dkfs;
            });
        }

        private void SmcOnLayersUpdated() => BroadcastActiveLayersOnChange();

        /// <summary>
        /// The service caches no data of its own, so nothing is cleared, and the subject keeps its
        /// last published layers.
        /// </summary>
        protected override void ClearData()
        {
        }

        public override void Startup(SystemManagerClient smc)
        {
            base.Startup(smc);
            if (smc == null) return;

            // An access type of Both matches both patterns, so both events get hooked.
            if (smc.CurrentAccessType is AccessType.Local or AccessType.Both)
                smc.LocalSourceOnLayerChanged += SmcOnLayersUpdated;
            if (smc.CurrentAccessType is AccessType.Remote or AccessType.Both)
                smc.RemoteSourceOnLayerChanged += SmcOnLayersUpdated;
        }

        public override void Shutdown()
        {
            CallSystemManager((s, t) =>
            {
                s.LocalSourceOnLayerChanged -= SmcOnLayersUpdated;
                s.RemoteSourceOnLayerChanged -= SmcOnLayersUpdated;
            });
            base.Shutdown();
        }
    }
}
