/*
 * Publishes pixel spaces split by mixer bus into a program stream and a preview stream. Startup
 * subscribes to the client's local and remote data-object-changed events. Each handler acts only
 * when the change flags include pixel spaces or are all set, and only when the client's current
 * access type matches that event's source, so one source at a time drives refreshes. Each refresh
 * reads the pixel spaces once and builds both lists from that single read.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Net;
using DrawingData = Calrevel.Net.DrawingData;

namespace FENVAVEL.Desktop.Services
{
    public class SyrovioPixelSpacesService : SyrovioServiceBase, IPixelSpacesService
    {
        /// <summary>
        /// Both subjects start empty, so subscribers see an empty list until the first refresh.
        /// </summary>
        private readonly BehaviorSubject<IEnumerable<IPixelSpaceModel>> _programPixelSpacesUpdated = new BehaviorSubject<IEnumerable<IPixelSpaceModel>>(Enumerable.Empty<IPixelSpaceModel>());
        private readonly BehaviorSubject<IEnumerable<IPixelSpaceModel>> _previewPixelSpacesUpdated = new BehaviorSubject<IEnumerable<IPixelSpaceModel>>(Enumerable.Empty<IPixelSpaceModel>());

        public SyrovioPixelSpacesService(IMessageRouter messageRouter, IEventAggregator eventAggregator) : base(messageRouter, eventAggregator)
        {
            ProgramPixelSpacesUpdated = _programPixelSpacesUpdated.AsObservable();
            PreviewPixelSpacesUpdated = _previewPixelSpacesUpdated.AsObservable();
        }

        public IObservable<IEnumerable<IPixelSpaceModel>> ProgramPixelSpacesUpdated { get; }
        public IObservable<IEnumerable<IPixelSpaceModel>> PreviewPixelSpacesUpdated { get; }

        /// <summary>
        /// Hides the base property with a public setter; code holding a SyrovioServiceBase reference
        /// reads the base value, not this one.
        /// </summary>
        public new bool IsStarted { get; set; }

        public override void Startup(SystemManagerClient smc)
        {
            base.Startup(smc);
            if (smc == null)
                return;
            smc.LocalDataObjectChanged += Smc_DataObjectChanged;
            smc.RemoteDataObjectChanged += Smc_RemoteDataObjectChanged;
            // Sets this class's own IsStarted, not the base one that Start and Stop toggle.
            IsStarted = true;
            // Publishes the current pixel spaces immediately, so views fill without waiting for a
            // change event.
            OnPixelSpacesChanged();
        }

        public override void Shutdown()
        {
            CallSystemManager((s, t) =>
            {
                s.LocalDataObjectChanged -= Smc_DataObjectChanged;
                s.RemoteDataObjectChanged -= Smc_RemoteDataObjectChanged;
            });
            IsStarted = false;
            base.Shutdown();
        }

        private void Smc_RemoteDataObjectChanged(object sender, DataObjectChangedEventArgs args) =>
            ExecuteIfPixelSpacesOrAllChanged(args,
                () => ExecuteIfAccessTypeMatches(AccessType.Remote, OnPixelSpacesChanged));

        private void Smc_DataObjectChanged(object sender, DataObjectChangedEventArgs args) =>
            ExecuteIfPixelSpacesOrAllChanged(args,
                () => ExecuteIfAccessTypeMatches(AccessType.Local, OnPixelSpacesChanged));

        private void OnPixelSpacesChanged()
        {
            // Null when no client is attached; both streams then receive empty lists.
            SortedCollection<PixelSpace> pixelSpacesData =
                CallSystemManager((s, t) => s.GetPixelSpaces(t));

            _programPixelSpacesUpdated.OnNext(CreatePixelSpaceModels(pixelSpacesData, MixerBus.Program));
            _previewPixelSpacesUpdated.OnNext(CreatePixelSpaceModels(pixelSpacesData, MixerBus.Preview));
        }

        private IEnumerable<IPixelSpaceModel> CreatePixelSpaceModels(IEnumerable<PixelSpace> pixelSpacesData, MixerBus Bus)
        {
            var pixelSpaceModels = new List<IPixelSpaceModel>();

            if (pixelSpacesData is not null)
            {
                // Only program pixel spaces can be flagged. Preview ones get an empty id set, so
                // their flag is always false.
                var previewIds = Bus == MixerBus.Program
                    ? DrawingData.PreviewPixelSpaceIDs.Keys
                    : System.Array.Empty<int>();

                foreach (var psData in pixelSpacesData.Where(x => x.Bus == Bus).ToList())
                {
                    // A program pixel space with id 3 is flagged true when 3 is a key of the
                    // drawing data's preview pixel space ids.
                    pixelSpaceModels.Add(psData.ConvertToPixelSpaceModel(previewIds.Contains(psData.Id)));
                }
            }

            return pixelSpaceModels;
        }

        protected override void ClearData()
        {
            //no local data to clear to not delete the cached config for nothing
        }

        private void ExecuteIfPixelSpacesOrAllChanged(DataObjectChangedEventArgs args, System.Action work)
        {
            // An int.MaxValue change mask is treated as "everything changed"; otherwise only the
            // PixelSpace bit is tested.
            if ((int)args.ChangeTypes == int.MaxValue || ((int)args.ChangeTypes & (int)DataTypes.PixelSpace) > 0)
                work();
        }
    }
}
