/*
 * Publishes the mix effects that can act as unscaled aux sources through an observable that always
 * holds the latest list. Startup subscribes to local and remote data change events on the system
 * manager client and publishes a first list. Each later change that includes mix effect data
 * rebuilds the list, but only when the event's access type matches the one in use. Shutdown
 * removes the same handlers before the base class shuts down.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;

using Prism.Events;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;

using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Services
{
    public class SyrovioUnscaledAuxSourcesService : SyrovioServiceBase, IUnscaledAuxSourcesService
    {
        /// <summary>
        /// The subject starts with an empty sequence, so a subscriber gets a value at once, even
        /// before Startup publishes.
        /// </summary>
        private readonly BehaviorSubject<IEnumerable<IUnscaledAuxSourceModel>> _unscaledAuxSourcesUpdated = new(Enumerable.Empty<IUnscaledAuxSourceModel>());

        /// <summary>
        /// Constructs a new <see cref="SyrovioUnscaledAuxSourcesService"/>.
        /// </summary>
        /// <param name="messageRouter">The <see cref="IMessageRouter"/>.</param>
        /// <param name="eventAggregator">The <see cref="IEventAggregator"/>.</param>
        public SyrovioUnscaledAuxSourcesService(IMessageRouter messageRouter, IEventAggregator eventAggregator)
            : base(messageRouter, eventAggregator)
        {
            // AsObservable hides the subject, so consumers can subscribe but cannot push values.
            UnscaledAuxSourcesUpdated = _unscaledAuxSourcesUpdated.AsObservable();
        }

        /// <inheritdoc/>
        public IObservable<IEnumerable<IUnscaledAuxSourceModel>> UnscaledAuxSourcesUpdated { get; }

        /// <inheritdoc/>
        public override void Startup(SystemManagerClient smc)
        {
            // The base startup runs first, even when smc is null.
            base.Startup(smc);

            if (smc is null)
            {
                return;
            }

            // Local and remote changes each get their own handler, tied to its own access type.
            smc.LocalDataObjectChanged += LocalDataObjectChanged;
            smc.RemoteDataObjectChanged += RemoteDataObjectChanged;

            // Publishes once right away, so subscribers do not have to wait for the first change
            // event.
            OnUnscaledAuxSourcesChanged();
        }

        private void RemoteDataObjectChanged(object sender, DataObjectChangedEventArgs e)
        {
            // Change events without mix effect data are ignored.
            if (e.ChangeTypes.HasFlag(DataTypes.MixEffectData))
            {
                // A remote change rebuilds the list only when the remote access type is the one in
                // use.
                ExecuteIfAccessTypeMatches(AccessType.Remote, OnUnscaledAuxSourcesChanged);
            }
        }

        private void LocalDataObjectChanged(object sender, DataObjectChangedEventArgs e)
        {
            if (e.ChangeTypes.HasFlag(DataTypes.MixEffectData))
            {
                // A local change rebuilds the list only when the local access type is the one in
                // use.
                ExecuteIfAccessTypeMatches(AccessType.Local, OnUnscaledAuxSourcesChanged);
            }
        }

        /// <inheritdoc/>
        public override void Shutdown()
        {
            // Detaches the same handler methods that Startup attached, before the base class shuts
            // down.
            CallSystemManager((SystemManagerClient s, AccessType t) =>
            {
                s.LocalDataObjectChanged -= LocalDataObjectChanged;
                s.RemoteDataObjectChanged -= RemoteDataObjectChanged;
            });

            base.Shutdown();
        }

        /// <summary>
        /// Executed when unscaled aux sources have changed,
        /// allowing any control listening to <see cref="UnscaledAuxSourcesUpdated"/>
        /// to receive a new object reference.
        /// </summary>
        private void OnUnscaledAuxSourcesChanged()
        {
            // The Where and Select below are lazy, so this collection is filtered and models are
            // built each time a subscriber enumerates the published sequence.
            SortedCollection<MixEffectBase> collection = CallSystemManager((SystemManagerClient s, AccessType t) => s.GetMixEffects(t));
            // Only Normal and Aux mix effects qualify. Resolution is fixed by mode: UHD gives
            // 3840 by 2160, anything else 1920 by 1080.
            IEnumerable<UnscaledAuxSourceModel> updated = collection?.Where(me => me is not null && (me.Type == MixEffectType.Normal || me.Type == MixEffectType.Aux)).Select(me => new UnscaledAuxSourceModel
            {
                Name = me.Name,
                SourceType = UnscaledAuxSourceType.MixEffect,
                SourceId = me.Id,
                SourceResolution = me.Resolution == MixEffectResolution.UHD ? new SizeI(3840, 2160) : new SizeI(1920, 1080),
            });
            // OnNext gives every subscriber a new sequence reference, so bound controls notice the
            // change.
            _unscaledAuxSourcesUpdated.OnNext(updated.ReferenceOrEmpty());
        }

        /// <summary>
        /// This service caches nothing, so there is nothing to clear.
        /// </summary>
        protected override void ClearData()
        {
        }
    }
}
