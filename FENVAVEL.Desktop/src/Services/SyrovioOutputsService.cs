/*
 * Keeps two streams for desktop views: the pending output configurations and the frame-lock status
 * of each output. Startup wires the system-manager client: config-loaded and outputs-changed
 * events re-read the outputs data into _cachedPendingOutputs and publish models through
 * _outputsUpdated. Drawing updates from either the remote or the local event become (frame, id,
 * port, locked) tuples, are throttled and deduplicated against the stored list, then stored under
 * _lock and published as statuses. Edits, saves, reverts and format queries go to the client
 * through CallSystemManager, which does nothing or returns default when no client is attached.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Edid;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Extensions;
using Calrevel.Net;
using DrawingData = Calrevel.Net.DrawingData;

namespace FENVAVEL.Desktop.Services
{
    public class SyrovioOutputsService : SyrovioServiceBase, IOutputsService
    {
        #region Fields

        /// <summary>
        /// Static, so it is shared by every instance of the service and is filled lazily, once per
        /// connector, by GetFactoryFormats.
        /// </summary>
        private static readonly Dictionary<ConnectorType, IEnumerable<IVideoFormatModel>> _cachedFormats = new Dictionary<ConnectorType, IEnumerable<IVideoFormatModel>>();

        private IObservable<DrawingData> _drawingDataObservable;

        private IDisposable _drawingDataSubscription;

        /// <summary>
        /// Holds the last outputs data read from the client and stays null until the first read,
        /// when GetPendingOutputs yields an empty sequence instead. ClearData leaves it alone, so
        /// it survives Stop.
        /// </summary>
        private IEnumerable<OutputData> _cachedPendingOutputs;

        /// <summary>
        /// Starts with an empty list, so a subscriber always receives the latest published list at
        /// once, even before the first read.
        /// </summary>
        private readonly BehaviorSubject<IEnumerable<IOutputModel>> _outputsUpdated = new BehaviorSubject<IEnumerable<IOutputModel>>(Enumerable.Empty<IOutputModel>());

        private readonly BehaviorSubject<IEnumerable<IOutputStatus>> _outputStatusUpdated = new BehaviorSubject<IEnumerable<IOutputStatus>>(Enumerable.Empty<IOutputStatus>());

        /// <summary>
        /// Tuple order is (FrameID, ID, PortId, IsFrameLocked), matching the projection in Startup.
        /// It is replaced whole rather than mutated, and it is read and written under _lock because
        /// the throttled pipeline can deliver on a timer thread.
        /// </summary>
        private IList<(int, int, int, bool)> _outputFrameLockStatuses = new List<(int, int, int, bool)>();

        private readonly object _lock = new object();
        #endregion Fields

        public SyrovioOutputsService(IMessageRouter messageRouter, IEventAggregator eventAggregator) : base(messageRouter, eventAggregator)
        {
            OutputsUpdated = _outputsUpdated.AsObservable();
            OutputStatusUpdated = _outputStatusUpdated.AsObservable();
        }

        public IObservable<IEnumerable<IOutputModel>> OutputsUpdated { get; }
        
        public IObservable<IEnumerable<IOutputStatus>> OutputStatusUpdated { get; }

        public override async Task Start()
        {
            await base.Start();
            // Reads the outputs once after the base start, so subscribers get data without waiting
            // for a change event.
            GetPendingOutputsUpdate();
        }

        public override void Startup(SystemManagerClient smc)
        {
            // Removes handlers and disposes any subscription tied to a previous client, which is
            // still in _smc at this point, before base.Startup stores the new one. This keeps
            // handlers from being attached twice.
            Shutdown();
            base.Startup(smc);
            if (smc == null)
                return;
            smc.OutputConfigLoaded += Smc_OutputConfigLoaded;
            smc.DataObjectChanged += Smc_DataObjectChanged;
            // The event source, remote or local, is chosen from the access type at the moment
            // Startup runs.
            _drawingDataObservable = smc.CurrentAccessType == AccessType.Remote
                ? Observable.FromEvent<DrawingDataUpdateHandler, DrawingData>(
                               dataSelector => (sender, args) => dataSelector(args),
                               h => smc.RemoteDrawingUpdate += h,
                               h => smc.RemoteDrawingUpdate -= h)
                : Observable.FromEvent<DrawingDataUpdateHandler, DrawingData>(
                               dataSelector => (sender, args) => dataSelector(args),
                               h => smc.LocalDrawingUpdate += h,
                               h => smc.LocalDrawingUpdate -= h);
            // Captured so that TakeWhile can end the stream once the client switches access type,
            // for example from local to remote, until Startup runs again.
            var currentAccessType = smc.CurrentAccessType;
            _drawingDataSubscription = _drawingDataObservable
            .Select(x => (IList<(int, int, int, bool)>)x.Outputs.Select(o => (o.FrameID, o.ID, o.PortId, o.IsFrameLocked)).ToList())
            .Throttle(TimeSpan.FromMilliseconds(500))
            .Where(x =>
            {
                lock (_lock)
                {
                    // Value tuples compare field by field in order, so a change in the order of
                    // outputs also counts as a change.
                    return !_outputFrameLockStatuses.SequenceEqual(x);
                }
            })
            .TakeWhile(x => smc?.CurrentAccessType == currentAccessType)
            .Subscribe(OnOutputFrameLocksUpdate);
        }

        public override void Shutdown()
        {
            CallSystemManager((s, t) =>
            {
                s.OutputConfigLoaded -= Smc_OutputConfigLoaded;
                s.DataObjectChanged -= Smc_DataObjectChanged;
            });
            _drawingDataSubscription?.Dispose();
            _drawingDataSubscription = null;
            _drawingDataObservable = null;
            // Resetting the list means the first update after a restart cannot be dropped as a
            // duplicate of stale data, and GetOutputStatuses returns empty meanwhile.
            _outputFrameLockStatuses = new List<(int, int, int, bool)>();
            base.Shutdown();
        }
        protected override void ClearData()
        {
            //no local data to clear to not delete the cached config for nothing
        }

        public IEnumerable<IOutputModel> GetPendingOutputs() => _cachedPendingOutputs?.ToOutputModels() ?? Enumerable.Empty<IOutputModel>();

        public IEnumerable<IOutputStatus> GetOutputStatuses()
        {
            lock (_lock)
            {
                // Builds a new list inside the lock, so callers get a snapshot. OutputStatus takes
                // the fields as (id, frame, port, locked).
                return _outputFrameLockStatuses.Select(status => new OutputStatus(status.Item2, status.Item1, status.Item3, status.Item4)).ToList();
            }
        }

        /// <summary>
        /// True when the stored config differs from the one read back from the live output. With no
        /// client, CallSystemManager returns false.
        /// </summary>
        public bool IsOutputNeedSaveChanged(int outputId) =>
            CallSystemManager((s, t) => !Equals(s.GetOutputConfig(t, outputId), s.GetOutputConfigFromOutput(t, outputId)));

        public Task EditOutput(IEnumerable<IOutputModel> editedOutputs) => Task.Run(() =>
            {
                CallSystemManager((s, t) =>
                {
                    foreach (var editedOutput in editedOutputs)
                    {
                        // Reads the live config, overlays the model's values with CopyTo, then
                        // applies the result, so any field CopyTo does not set keeps its live
                        // value.
                        var output = s.GetOutputConfigFromOutput(t, editedOutput.Id);
                        editedOutput.CopyTo(output);
                        s.ApplyOutputConfig(t, editedOutput.Id, output);
                    }
                });
            });

        public IEnumerable<IVideoFormatModel> GetFactoryFormats(ConnectorType connector)
        {
            // The first call for a connector builds the list, and later calls return that same
            // cached instance.
            if (!_cachedFormats.TryGetValue(connector, out IEnumerable<IVideoFormatModel> recognizedFormats))
            {
                recognizedFormats = OutputFormatFactorySortedList.GetFactoryFormats(connector).ToVideoFormatModels();
                _cachedFormats[connector] = recognizedFormats;
            }
            return recognizedFormats;
        }

        public Task<IEnumerable<IVideoFormatModel>> GetSmpteFormats() => Task.Run(() => OutputFormatExtensions.GetSmpteFormats().ToVideoFormatModels());

        public Task<IEnumerable<IVideoFormatModel>> GetEdidFormats(int outputId) =>
            Task.Run(() =>
            {
                var outputEdid = CallSystemManager((s, t) => s.GetOutputEdid(t, outputId));

                // A null EDID (no client) or invalid EDID data gives an empty list rather than an
                // error.
                return outputEdid?.IsValidEdidData == true ? OutputFormatExtensions.ParseMonitorEdid(outputEdid.ToByteArray()).ToVideoFormatModels() : Enumerable.Empty<IVideoFormatModel>();
            });

        public Task SaveOutputConfigs(IEnumerable<int> ids) => Task.Run(() =>
            {
                CallSystemManager((s, t) =>
                {
                    foreach (var id in ids)
                    {
                        // Passes the same id both as the output and as the target of the save.
                        s.SaveOutputAsConfig(t, id, id);
                    }
                });
            });

        public Task RevertOutputConfigs(IEnumerable<int> ids) => Task.Run(() =>
        {
            CallSystemManager((s, t) =>
            {
                foreach (var id in ids)
                {
                    // Reapplies the stored config, discarding unsaved edits; afterwards
                    // IsOutputNeedSaveChanged should report false for these ids.
                    var outputConfig = s.GetOutputConfig(t, id);
                    s.ApplyOutputConfig(t, id, outputConfig);
                }
            });
        });

        private void Smc_OutputConfigLoaded() => GetPendingOutputsUpdate();

        private void Smc_DataObjectChanged(object sender, DataObjectChangedEventArgs e)
        {
            // Change events without the Outputs flag are ignored.
            if (e.ChangeTypes.HasFlag(DataTypes.Outputs))
                GetPendingOutputsUpdate();
        }

        private void GetPendingOutputsUpdate()
        {
            // With no client the cache is left unchanged, but the current value is still
            // published.
            CallSystemManager((s, t) => _cachedPendingOutputs = s.GetOutputsData());
            OnPendingOutputsUpdated();
        }
        private void OnPendingOutputsUpdated() => _outputsUpdated.OnNext(GetPendingOutputs());

        private void OnOutputFrameLocksUpdate(IList<(int, int, int, bool)> updatedFrameLockStatuses)
        {
            lock (_lock)
            {
                _outputFrameLockStatuses = updatedFrameLockStatuses;
            }
            OnOutputStatusUpdated();
        }
        private void OnOutputStatusUpdated() => _outputStatusUpdated.OnNext(GetOutputStatuses());

        public bool IsConfiguringSource(int outputId) => CallSystemManager((s, t) => s.IsOutputConfiguringSource(t, outputId));

        public void ExitSourceConfiguration() => CallSystemManager((s, t) => s.ExitSourceConfiguration(t));

        public SizeI GetHardwareVISize(int frameId) => CallSystemManager((s, t) => s.GetHardwareVISize(t, frameId));
    }
}
