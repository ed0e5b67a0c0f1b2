/*
 * Shows a modal Telerik window that runs a BackgroundWorker and mirrors its progress. The
 * constructor copies the worker's progress and cancellation abilities into dependency properties
 * and subscribes to its progress and completion events. The worker starts only once the window has
 * loaded. Completion sets DialogResult to false on error or cancellation and true otherwise, then
 * closes the window. OnClosing returns whether the worker is idle.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace WpfControls.Dialogs
{
	public partial class BusyWindow : Telerik.Windows.Controls.RadWindow
	{
		#region Static methods
		/// <summary>
		/// Blocks until the worker completes and the window closes; the dialog result is not
		/// returned to the caller.
		/// </summary>
		public static void ShowDialog(Window owner, System.ComponentModel.BackgroundWorker worker, object workerState, string displayMessage)
		{
			var win = new BusyWindow(worker, workerState, displayMessage);
			win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			win.Owner = owner;

			win.ShowDialog();
		}
		#endregion

		public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register("IsIndeterminate", typeof(bool), typeof(BusyWindow));
		public bool IsIndeterminate
		{
			get { return (bool)GetValue(IsIndeterminateProperty); }
			set { SetValue(IsIndeterminateProperty, value); }
		}

		public static readonly DependencyProperty DisplayMessageProperty = DependencyProperty.Register("DisplayMessage", typeof(string), typeof(BusyWindow));
		public string DisplayMessage
		{
			get { return (string)GetValue(DisplayMessageProperty); }
			set { SetValue(DisplayMessageProperty, value); }
		}

		public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double), typeof(BusyWindow));
		public double Progress
		{
			get { return (double)GetValue(ProgressProperty); }
			set { SetValue(ProgressProperty, value); }
		}

		public static readonly DependencyProperty SupportsCancellationProperty = DependencyProperty.Register("SupportsCancellation", typeof(bool), typeof(BusyWindow));
		public bool SupportsCancellation
		{
			get { return (bool)GetValue(SupportsCancellationProperty); }
			set { SetValue(SupportsCancellationProperty, value); }
		}

		System.ComponentModel.BackgroundWorker worker;
		object workerState;

		public BusyWindow(System.ComponentModel.BackgroundWorker worker, object workerState, string displayMessage)
		{
			InitializeComponent();

			this.worker = worker;
			this.workerState = workerState;

			// A worker that never reports progress gets an indeterminate bar, since Progress would
			// otherwise sit at 0.
			this.IsIndeterminate = !worker.WorkerReportsProgress;
			this.DisplayMessage = displayMessage;
			this.SupportsCancellation = worker.WorkerSupportsCancellation;

			worker.ProgressChanged += worker_ProgressChanged;
			worker.RunWorkerCompleted += worker_RunWorkerCompleted;

			this.Loaded += BusyWindow_Loaded;
		}

		void BusyWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Starting here rather than in the constructor means progress and completion events
			// arrive after the window is on screen.
			worker.RunWorkerAsync(workerState);
		}

		protected override bool OnClosing()
		{
			return !worker.IsBusy;
		}

		void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// ProgressPercentage is an int, so 40 becomes 40.0, and no range is enforced here.
			this.Progress = e.ProgressPercentage;
			if (e.UserState is string) this.DisplayMessage = (string)e.UserState;
		}

		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null || e.Cancelled)
				this.DialogResult = false;
			else
				this.DialogResult = true;
			
			this.Close();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			// This only requests cancellation; the window stays open until the worker finishes and
			// the completed handler closes it.
			worker.CancelAsync();
		}

	}
}
