/*
 * Collects log events from an IAlertViewerProvider and exposes them as a bindable, newest-first
 * collection for WPF views. The provider's handlers may run on any thread. Accepted events go into
 * a locked queue, and PostEvents later moves them into LogItems on the thread that built the
 * object. Level and visibility changes move in both directions between this object and the
 * provider. Startup must run before events arrive, and Shutdown detaches the same handlers.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Threading;

namespace WpfControls.Diagnostics
{
    public class LogProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised on the dispatcher thread with each accepted event's level, so handlers may touch
        /// UI state.
        /// </summary>
        public event Action<LogProvider, LogLevel> AlertAdded;

        private LogLevel filterLevel = LogLevel.Warning;
        private bool visible;
        private int maxAlerts = 500;
        private ObservableCollection<LogEvent> logItems;
        /// <summary>
        /// Holds events that arrived off the UI thread and are not yet in LogItems; only touched
        /// under unpublishedEventsLock.
        /// </summary>
        private Queue<LogEvent> unpublishedEvents = new Queue<LogEvent>();
        private IAlertViewerProvider provider;
        /// <summary>
        /// Captured in the constructor, so the object must be created on the UI thread that owns
        /// LogItems.
        /// </summary>
        readonly Dispatcher dispatcher;
        private object unpublishedEventsLock = new object();
        private bool _isWarning;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    OnPropertyChanged("Visible");
                }
            }
        }

        public LogLevel FilterLevel
        {
            get { return filterLevel; }
            set
            {
                // Also fires when the provider differs, so setting FilterLevel always pushes the
                // value to the provider. When the provider itself raised the change,
                // provider.Level already equals value, so only a differing local field causes an
                // update.
                if ((provider.Level != value) || (filterLevel != value))
                {
                    filterLevel = value;
                    provider.Level = value;
                    OnPropertyChanged("FilterLevel");
                }
            }
        }

        public IAlertViewerProvider Provider
        {
            get { return provider; }
            set
            {
                if (provider != value)
                {
                    provider = value;
                    OnPropertyChanged("Provider");
                }
            }
        }

        public bool IsWarning { get => _isWarning; set { if (_isWarning != value) { _isWarning = value; this.OnPropertyChanged("IsWarning"); } } }
        public ICollectionView LogItemsCollectionView { get; set; }

        public ObservableCollection<LogEvent> LogItems
        {
            get { return logItems; }
            protected set
            {
                if (logItems != value)
                {
                    logItems = value;
                    OnPropertyChanged("LogItems");
                }
            }
        }

        public int MaxAlerts
        {
            get { return maxAlerts; }
            set
            {
                if (maxAlerts != value)
                {
                    maxAlerts = value;
                    OnPropertyChanged("MaxAlerts");
                }
            }
        }

        public LogProvider(IAlertViewerProvider provider)
        {
            this.dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            this.LogItems = new ObservableCollection<LogEvent>();
            // The default view is shared with any binding to the same collection, so sorting or
            // filtering set here applies there too.
            this.LogItemsCollectionView = CollectionViewSource.GetDefaultView(this.LogItems);

            this.Provider = provider;
            this.Visible = provider.Visible;
        }

        public void Startup()
        {
            this.Provider.AlertAdded += Provider_AlertAdded;
            this.Provider.VisibleChanged += Provider_VisibleChanged;
            this.Provider.LevelChanged += Provider_LevelChanged;
            this.Provider.Reset += Provider_Reset;
            this.Provider.Startup();
            // Assigned to the field directly, so no FilterLevel notification is raised and the
            // provider's level is not written back.
            this.filterLevel = provider.Level;
        }

        /// <summary>
        /// Clearing is marshalled because the provider may reset from another thread.
        /// </summary>
        private void Provider_Reset() => dispatcher.BeginInvoke(new MethodInvoker(() => LogItems.Clear()));

        public void Shutdown()
        {
            this.Provider.AlertAdded -= Provider_AlertAdded;
            this.Provider.VisibleChanged -= Provider_VisibleChanged;
            this.Provider.LevelChanged -= Provider_LevelChanged;
            this.Provider.Reset -= Provider_Reset;
            this.Provider.Shutdown();
        }

        /// <summary>
        /// Must run on the dispatcher thread. Each event is inserted at index 0 so the newest is
        /// first, and the oldest at the end is dropped once the count exceeds MaxAlerts.
        /// </summary>
        public void PostEvents()
        {
            LogEvent evt;
            while (unpublishedEvents.Count > 0)
            {
                lock (unpublishedEventsLock)
                    evt = unpublishedEvents.Dequeue();

                if (evt != null)
                    LogItems.Insert(0, evt);

                if (LogItems.Count > MaxAlerts)
                    LogItems.RemoveAt(LogItems.Count - 1);
            }

            // Also trims when MaxAlerts was lowered and no new events arrived.
            while (LogItems.Count > MaxAlerts)
                LogItems.RemoveAt(LogItems.Count - 1);
        }

        private void Provider_LevelChanged()
        {
            dispatcher.BeginInvoke(new MethodInvoker(() => FilterLevel = provider.Level));
        }

        private void Provider_VisibleChanged()
        {
            if (dispatcher != System.Windows.Threading.Dispatcher.CurrentDispatcher)
                dispatcher.Invoke(new MethodInvoker(() => Visible = provider.Visible));
            else
                this.Visible = provider.Visible;
        }

        private void Provider_AlertAdded(LogEvent evt)
        {
            // Only events whose level is at or below FilterLevel are kept. A null event is
            // ignored.
            if ((evt != null) && (evt.Level <= FilterLevel))
            {
                lock (unpublishedEventsLock)
                {
                    unpublishedEvents.Enqueue(evt);
                    // With MaxAlerts 500 and 500 queued, a new event makes 501, and the oldest is
                    // dropped, leaving 500.
                    while (unpublishedEvents.Count > maxAlerts)
                        unpublishedEvents.Dequeue();
                }
                
                if (this.AlertAdded != null)
                    dispatcher.BeginInvoke(new MethodInvoker(() =>
                    {
                        // Reads AlertAdded again because subscribers may have changed before the
                        // dispatcher runs this.
                        AlertAdded?.Invoke(this, evt.Level);
                    }));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        private delegate void MethodInvoker();
    }
}
