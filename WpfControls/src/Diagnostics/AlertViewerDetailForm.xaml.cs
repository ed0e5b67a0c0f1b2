/*
 * Shows the log items of one LogProvider in a window and lets the user step through them and copy
 * one. Setting the LogProvider property rebinds mainTab's DataContext to the default collection
 * view of that provider's LogItems, and clearing it clears the DataContext. currentView fetches
 * that same view again. Because WPF keeps one default view per collection, the navigation buttons
 * and the copy button all act on the item mainTab currently shows.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Data;

using FENVAVEL.Logging;
using Telerik.Windows.Controls;

namespace WpfControls.Diagnostics
{
	/// <summary>
	/// Interaction logic for AlertViewerDetailForm.xaml
	/// </summary>
	public partial class AlertViewerDetailForm : RadWindow
	{
		public static readonly DependencyProperty LogProviderProperty = DependencyProperty.Register(
			"LogProvider", typeof(LogProvider), typeof(AlertViewerDetailForm), 
			new FrameworkPropertyMetadata(onLogProviderChanged));

		/// <summary>
		/// Rebinds on every change, so the form always shows the newly assigned provider's items.
		/// </summary>
		private static void onLogProviderChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			var form = sender as AlertViewerDetailForm;
			if (form != null) {
				var logProvider = e.NewValue as LogProvider;
				if (logProvider != null) {
					var view = System.Windows.Data.CollectionViewSource.GetDefaultView(logProvider.LogItems);
					form.mainTab.SetBinding(FrameworkElement.DataContextProperty, 
						new Binding { Source = view, Mode = BindingMode.OneWay });
				} else 
					form.mainTab.ClearValue(FrameworkElement.DataContextProperty);
			}
		}


		public LogProvider LogProvider { 
			get { return GetValue(LogProviderProperty) as LogProvider; } 
			set { SetValue(LogProviderProperty, value); } 
		}

		protected ICollectionView currentView
		{
			get { return LogProvider == null ? null : System.Windows.Data.CollectionViewSource.GetDefaultView(LogProvider.LogItems); }
		}

        public bool HideOnlyOnClose { get; set; }

		public AlertViewerDetailForm()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Copies the current alert event to the system clipboard
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An System.Windows.RoutedEventArgs that contains the event data.</param>
		private void btnCopy_Click(object sender, RoutedEventArgs e)
		{
			var view = currentView;
            if (view == null) return;
			// Reads the view's current item; a current item that is not a LogEvent does nothing.
			var evt = currentView.CurrentItem as LogEvent;
			if (evt == null) return;
			
			try {
				var sb = new StringBuilder();	

				sb.AppendFormat("Event Type: {0}\r\n", evt.Level);
				sb.AppendFormat("Event Source: {0}\r\n", evt.Sender);
				sb.AppendFormat("Date: {0}\r\n", evt.Time.ToShortDateString());
				sb.AppendFormat("Time: {0}\r\n", evt.Time.ToShortTimeString());
				sb.AppendFormat("Description:\r\n{0}\r\n\r\n", evt.FullMessage);
				
				// Passing true keeps the text on the clipboard after the application exits.
				// Clipboard failures are logged instead of thrown.
				Clipboard.SetDataObject(sb.ToString(), true);
			} 
			catch (Exception error) {
				TraceQueue.Error(error, "Error copying alert event to the System Clipboard: " + error.Message);
			}
		}

        private void btnClose_Click(object sender, RoutedEventArgs e) {
            Close();                
        }

        private void btnUp_Click(object sender, RoutedEventArgs e) {
            if (currentView != null) {
                // Moving back from the first item leaves the view before the first item, so the
                // position is clamped back onto it.
                currentView.MoveCurrentToPrevious();
                if (currentView.IsCurrentBeforeFirst) currentView.MoveCurrentToFirst();
            }
        }

        private void btnDown_Click(object sender, RoutedEventArgs e) {
            if (currentView != null) {
                currentView.MoveCurrentToNext();
                // The same clamping applies at the end of the list, so the last item stays
                // current.
                if (currentView.IsCurrentAfterLast) currentView.MoveCurrentToLast();
            }
        }
	}
}
