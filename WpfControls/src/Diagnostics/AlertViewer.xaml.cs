/*
 * Hosts one tab per alert source in a WPF user control and decides when those tabs, or the whole
 * control, signal new alerts. Each IAlertViewerProvider added to AlertProviders is wrapped in a
 * LogProvider, started and put into LogProviders. LogProviders feeds the tab control through a
 * CollectionViewSource that shows only Visible wrappers. While the control is loaded, a 500 ms
 * DispatcherTimer asks every wrapper to post its pending events. A one-shot thread-pool timer,
 * toolbar menus and a save-to-disk routine let the user adjust or export each tab's filter level,
 * alert limit and items, all on the UI thread except the timer callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;


using FENVAVEL.Logging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows.Threading;
using Microsoft.Win32;

namespace WpfControls.Diagnostics {
	public partial class AlertViewer : UserControl {
		public static readonly DependencyProperty IsWarningProperty = DependencyProperty.Register(
			"IsWarning", typeof(bool), typeof(AlertViewer));

		public static readonly DependencyProperty IsToolbarVisibleProperty = DependencyProperty.Register(
			"IsToolbarVisible", typeof(bool), typeof(AlertViewer));

		public static readonly DependencyProperty TabStripPlacementProperty = DependencyProperty.Register(
			"TabStripPlacement", typeof(Dock), typeof(AlertViewer));

		public static readonly DependencyProperty PriorityLevelsProperty = DependencyProperty.Register(
			"PriorityLevels", typeof(FENVAVEL.Logging.LogLevel[]), typeof(AlertViewer));

		/// <summary>
		/// Starting filter level for each new tab, the level restored by the reset callback, and
		/// the default flash threshold.
		/// </summary>
		internal const FENVAVEL.Logging.LogLevel DefaultFilterLevel = FENVAVEL.Logging.LogLevel.Warning;
		internal const int DefaultMaxAlerts = 500;

		#region private fields
		/// <summary>
		/// Created on the first double-click and reused afterwards, so only one detail window
		/// exists per viewer.
		/// </summary>
		private AlertViewerDetailForm detailsForm;
		private DispatcherTimer eventPostingTimer;
		/// <summary>
		/// One-shot timer. It is set to null once it has been stopped and disposed, either by its
		/// own callback or by a manual level choice.
		/// </summary>
		private System.Threading.Timer filterResetTimer;
		/// <summary>
		/// Wraps LogProviders so the tab control shows only the wrappers that
		/// logProviderView_Filter accepts.
		/// </summary>
		private CollectionViewSource logProviderView;
		#endregion
		#region public properties
		/// <summary>
		/// Alerts whose level compares at or below this value make their tab, or the whole control,
		/// show a warning.
		/// </summary>
		public FENVAVEL.Logging.LogLevel FlashAlertsTabOnEventLevel { get; set; } = DefaultFilterLevel;
		public ObservableCollection<IAlertViewerProvider> AlertProviders { get; private set; }
		/// <summary>
		/// Holds one LogProvider per entry in AlertProviders and is kept in step by
		/// AlertProviders_CollectionChanged.
		/// </summary>
		private ObservableCollection<LogProvider> LogProviders { get; set; }

		public bool IsWarning { get => (bool)GetValue(IsWarningProperty); set => SetValue(IsWarningProperty, value); }

		public bool IsToolbarVisible {
			get => (bool)GetValue(IsToolbarVisibleProperty); set { SetValue(IsToolbarVisibleProperty, value); }
		}

		public Dock TabStripPlacement {
			get => (Dock)GetValue(TabStripPlacementProperty);
			set { SetValue(TabStripPlacementProperty, value); }
		}
		/// <summary>
		/// Has no CLR setter, so a value reaches it only through the dependency property itself.
		/// </summary>
		public FENVAVEL.Logging.LogLevel[] PriorityLevels { get => (FENVAVEL.Logging.LogLevel[])GetValue(PriorityLevelsProperty); }

		#endregion

		public AlertViewer() {
			// Both collections and the change handler are in place before InitializeComponent, so
			// every provider added later gets wrapped.
			LogProviders = new ObservableCollection<LogProvider>();
			AlertProviders = new ObservableCollection<IAlertViewerProvider>();
			AlertProviders.CollectionChanged += AlertProviders_CollectionChanged;

			InitializeComponent();

			// Comes after InitializeComponent because tabControl exists only once the markup has
			// loaded.
			logProviderView = new CollectionViewSource { Source = LogProviders };
			logProviderView.Filter += logProviderView_Filter;
			tabControl.ItemsSource = logProviderView.View;

			Loaded += AlertViewer_Loaded;
			Unloaded += AlertViewer_Unloaded;
			tabControl.SelectionChanged += SelectionChanged;

			// Due after 60000 ms with an infinite period, so the callback is scheduled once. The
			// UI Dispatcher is passed as state so the callback can get back to the UI thread.
			filterResetTimer = new System.Threading.Timer(onResetTraceLevel, Dispatcher, 60000, Timeout.Infinite);

			// Created but not started here; AlertViewer_Loaded starts it and AlertViewer_Unloaded
			// stops it.
			eventPostingTimer = new DispatcherTimer();
			eventPostingTimer.Interval = TimeSpan.FromMilliseconds(500);
			eventPostingTimer.Tick += EventPostingTimer_Tick;
		}

		private void EventPostingTimer_Tick(object sender, EventArgs e) {
			foreach (var item in LogProviders)
				item.PostEvents();
		}

		/// <summary>
		/// The wrapper is captured before the 3-second delay, so the warning is cleared on the tab
		/// that was selected, even if the user has moved on by then.
		/// </summary>
		private async void SelectionChanged(object sender, RadSelectionChangedEventArgs e) {
			LogProvider provider = GetSelectedProvider();
			if (provider?.IsWarning == true) {
				await Task.Delay(3000);
				provider.IsWarning = false;
			}
		}
		private async void AlertViewer_Loaded(object sender, RoutedEventArgs e) {
			eventPostingTimer.Start();
			// Gives the user three seconds to see the flashing state before both the selected
			// tab's flag and the control-level flag are cleared.
			await Task.Delay(3000);
			var provider = GetSelectedProvider();
			if (provider?.IsWarning == true)
				provider.IsWarning = false;
			IsWarning = false;
		}

		private void AlertViewer_Unloaded(object sender, RoutedEventArgs e) {
			eventPostingTimer.Stop();
			// Raises a Reset on AlertProviders, which AlertProviders_CollectionChanged handles.
			AlertProviders.Clear();
		}
		private void logProviderView_Filter(object sender, FilterEventArgs e) {
			LogProvider logProvider = e.Item as LogProvider;
			// Any item that is not a LogProvider, or a wrapper whose Visible is false, is hidden
			// from the tabs.
			e.Accepted = logProvider != null && logProvider.Visible;
		}

		/// <summary>
		/// Runs on a thread-pool thread. If filterResetTimer is still set, it stops and disposes it
		/// and clears the field. Otherwise it queues a reset of every wrapper's FilterLevel and
		/// MaxAlerts onto the dispatcher passed as state, because LogProviders belongs to the UI
		/// thread.
		/// </summary>
		private void onResetTraceLevel(object state) {
			if (filterResetTimer != null) {
				filterResetTimer.Change(Timeout.Infinite, Timeout.Infinite);
				filterResetTimer.Dispose();
				filterResetTimer = null;
			} else if (state is Dispatcher dispatcher) {
				dispatcher.BeginInvoke(new ThreadStart(delegate {
					foreach (LogProvider logProvider in LogProviders) {
						logProvider.FilterLevel = DefaultFilterLevel;
						logProvider.MaxAlerts = DefaultMaxAlerts;
					}
				}));
			}
		}

		private void AlertProviders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			// Removal runs before addition, so a Reset that carries both old and new items first
			// shuts down the old wrappers. Each loop acts only when the event actually carries
			// items.
			if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset) {
				if (e.OldItems != null && e.OldItems.Count > 0) {
					foreach (IAlertViewerProvider oldProvider in e.OldItems) {
						// Matches by reference to the wrapped provider, so only the first wrapper
						// for that provider is removed.
						LogProvider logProv = LogProviders.FirstOrDefault(log => log.Provider == oldProvider);
						if (logProv != null) {
							// Unhooks before Shutdown, so a late Visible change from the removed
							// wrapper cannot refresh the view.
							logProv.PropertyChanged -= logProvider_PropertyChanged;
							logProv.Shutdown();
							LogProviders.Remove(logProv);
						}
					}
				}
			}
			if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Reset) {
				if (e.NewItems != null && e.NewItems.Count > 0) {
					foreach (IAlertViewerProvider newAlert in e.NewItems) {
						// The wrapper is started and fully configured before it is added. Adding
						// it triggers the view filter, so it shows up as a tab with its handlers
						// already attached.
						var lp = new LogProvider(newAlert);
						lp.Startup();
						lp.FilterLevel = DefaultFilterLevel;
						lp.MaxAlerts = DefaultMaxAlerts;
						lp.PropertyChanged += logProvider_PropertyChanged;
						lp.AlertAdded += LogProvider_AlertAdded;
						LogProviders.Add(lp);
					}
				}
			}
		}

		private void LogProvider_AlertAdded(LogProvider provider, LogLevel level) {
			if (level <= FlashAlertsTabOnEventLevel) {
				// The selected tab is matched by provider Name. If the control is loaded and this
				// tab is selected, nothing changes. If the control is loaded and another tab is
				// selected, only this tab flashes. If the control is not loaded, the tab and the
				// control both flash.
				if (!IsLoaded || GetSelectedProvider()?.Provider.Name != provider.Provider.Name) {
					provider.IsWarning = true;
					IsWarning = !IsLoaded;
				}
			}
		}

		private void logProvider_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			// The view's filter is not re-evaluated on its own when a wrapper's Visible changes,
			// so it is refreshed here.
			if (e.PropertyName == "Visible")
				logProviderView.View.Refresh();
		}

		private LogProvider GetSelectedProvider() {
			// Returns null when there is no selection or the selected content is not a
			// LogProvider.
			return tabControl.SelectedContent as LogProvider;
		}
		private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
			if (detailsForm == null) {
				detailsForm = new AlertViewerDetailForm();
				// The OneWay binding to SelectedItem makes the detail form follow whichever tab
				// the user selects later.
				var bind = new Binding() {
					Source = tabControl,
					Path = new PropertyPath("SelectedItem"),
					Mode = BindingMode.OneWay
				};
				detailsForm.SetBinding(AlertViewerDetailForm.LogProviderProperty, bind);
			}
			detailsForm.Show();
		}

		private void btnSaveToDisk_Click(object sender, RoutedEventArgs e) {
			saveAlertsToDisk();
		}
		private void btnClear_Click(object sender, RoutedEventArgs e) {
			var logProvider = GetSelectedProvider();
			if (logProvider != null)
				logProvider.LogItems.Clear();
		}
		private void menuMessageCount_Click(object sender, RoutedEventArgs e) {
			RadMenuItem menu = sender as RadMenuItem;
			int limit;
			// The submenu header text is the limit itself. For example, a header of "1000" sets
			// MaxAlerts to 1000, and headers that do not parse are ignored.
			if (menu != null && Int32.TryParse(menu.Header.ToString(), out limit))
				GetSelectedProvider().MaxAlerts = limit;
		}

		private void saveAlertsToDisk() {
			var dlg = new SaveFileDialog();
			dlg.Filter = "TXT Files (*.txt)|*.txt|All Files (*.*)|*.*";
			dlg.FileName = "Alert Log.txt";
			dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			dlg.AddExtension = true;

			var res = dlg.ShowDialog();
			if (res == true) {
				try {
					using (var tw = File.CreateText(dlg.FileName)) {
						tw.WriteLine("===================================================");
						tw.WriteLine("Alert Viewer: {0}\r\n", DateTime.Now);
						tw.WriteLine("===================================================");
						foreach (var log in LogProviders) {
							// Filters on the wrapped provider's Visible, not on the wrapper's
							// Visible that the tab filter uses.
							if (log.Provider.Visible) {
								tw.WriteLine("\r\n{0} Alerts:", log.Provider.Name);
								tw.WriteLine("==================");

								foreach (var evt in log.LogItems) 
									tw.WriteLine("{0}\t {1} \t {2} \t {3}", evt.Level, evt.Time, evt.Sender, evt.FullMessage);

								tw.WriteLine();
								tw.WriteLine();
							}
						}
					}
				} catch (Exception error) {
					// Any failure to create or write the file is logged and reported in a dialog
					// rather than thrown to the caller.
					TraceQueue.Error(this, error, "Exception saving alert log to disk: " + error.Message);
					var args = new DialogParameters {
						Content = "Failed to save alert log to disk.",
						Header = "Error Saving"
					};

					RadWindow.Alert(args);
				}
			}
		}
		private void contextMessageCount_SubmenuOpened(object sender, RoutedEventArgs e) {
			var menu = sender as RadMenuItem;
			var log = menu?.DataContext as LogProvider;
			if (menu != null && log != null) {
				// Checks only the item whose numeric header equals the tab's current MaxAlerts.
				// Every other item, including any with a header that does not parse, is unchecked.
				foreach (RadMenuItem item in menu.Items) {
					int value;
					if (Int32.TryParse(item.Header.ToString(), out value) && value == log.MaxAlerts)
						item.IsChecked = true;
					else
						item.IsChecked = false;
				}
			}
		}

		private void menuTracingLevel_Click(object sender, RoutedEventArgs e) {
			// Picking a level by hand stops and disposes the one-shot timer, so no further timer
			// callback is scheduled.
			if (filterResetTimer != null) {
				filterResetTimer.Change(Timeout.Infinite, Timeout.Infinite);
				filterResetTimer.Dispose();
				filterResetTimer = null;
			}

			RadMenuItem menu = sender as RadMenuItem;
			LogProvider log = GetSelectedProvider();
			if (menu != null && log != null) {
				// The clicked item's DataContext must hold a LogLevel value, because the unboxing
				// cast throws otherwise.
				LogLevel level = (LogLevel)menu.DataContext;
				log.FilterLevel = level;
			}
		}
		private void ListView_SelectionChanged(object sender, SelectionChangeEventArgs e) {
			RadGridView listView = sender as RadGridView;
			// Keeps the newly selected row visible in the grid.
			if (listView != null && listView.SelectedItem != null) listView.ScrollIntoView(listView.SelectedItem);
		}

		/// <summary>
		/// Each Add raises CollectionChanged, so this creates two tabs in this order. The client is
		/// handed to the remote provider.
		/// </summary>
		public void AfterInitializationStartUp(Calrevel.Net.SystemManagerClient smc) {
			AlertProviders.Add(new TraceQueueAlertProvider());
			AlertProviders.Add(new RemoteSystemMgrAlertProvider(smc));
		}
	}
}
