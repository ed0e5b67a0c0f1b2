/*
 * Connects the desktop UI to the global user settings and to the system manager client. It
 * re-raises changes to the user settings as a snapshot event, toggles the packets-processed
 * option, starts remoting, and launches an external tool found next to the executable. It also
 * opens diagnostic WinForms dialogs owned by the WPF main window, and each dialog closes itself
 * when the client's current server changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;

using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;

using Calrevel.Controls;
using Calrevel.Net;
using Calrevel.Testing;

using Application = System.Windows.Application;
using Form = System.Windows.Forms.Form;

namespace FENVAVEL.Desktop.Services;

public class GlobalSettingsAggregateService : IGlobalSettingsAggregateService
{
	private readonly SystemManagerClient _smc;

	public GlobalSettingsAggregateService(SystemManagerClient smc)
	{
		_smc = smc;
		// Any property change on the user settings raises GlobalUserOptionsChanged with a fresh
		// snapshot, not only a change to one of the two properties read by QueryGlobalUserOption.
		GlobalSettings.User.PropertyChanged += OnGlobalUserOptionsChanged;
	}

	public event EventHandler<LocalUserOptionsToEvaluate> GlobalUserOptionsChanged;

	public LocalUserOptionsToEvaluate QueryGlobalUserOption()
	{
		return new LocalUserOptionsToEvaluate
		{
			ShowDebugMenu = GlobalSettings.User.ShowDebugMenuItem,
			ShowPacketsProcessedSubMenuItem = GlobalSettings.User.ShowPacketsProcessed
		};
	}

	public void TriggerSmcToStartUpRemotingClient()
	{
		_smc.StartupLocalSystemAsRemote();
	}

	public void TriggerServiceToChangePacketsProcessed()
	{
		GlobalSettings.User.ShowPacketsProcessed = !(GlobalSettings.User.ShowPacketsProcessed);
	}

	protected virtual void OnGlobalUserOptionsChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
	{
		GlobalUserOptionsChanged?.FireEvent(this, QueryGlobalUserOption());
	}

	public void TriggerLogicalFiddler()
	{
		string assemblyLocation = Assembly.GetExecutingAssembly().Location;
		// The tool is looked up in its own subfolder beside this assembly; if the file is missing,
		// the error is logged and nothing is started.
		string path = Path.Combine(Path.GetDirectoryName(assemblyLocation), "FENVAVEL.Echo.LogicalFiddler.GUI", "FENVAVEL.Echo.LogicalFiddler.GUI.exe");
		if (!File.Exists(path))
		{
			TraceQueue.Error(this, $"Unable to find \"{path}\"");
			return;
		}

		// When the client is connected and knows its server, the server's string form is passed as
		// the tool's command-line argument; otherwise the tool starts with no arguments.
		if (_smc.IsConnected && _smc.CurrentServer != null) Process.Start(path, _smc.CurrentServer.ToString());
		else Process.Start(path);
	}

	/// <summary>
	/// Opens a <see cref="TestRunnerForm"/>.
	/// </summary>
	public void OpenTestRunnerForm()
	{
		var form = new TestRunnerForm();
		form.TestMgr = _smc.DIAG_GetSystemMgr();
		form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

		// Removing the handler from inside itself works because delegates created from the same
		// local function compare equal, so the form is closed on the first server change only.
		void onConformCurrentServerChanged()
		{
			_smc.CurrentServerChanged -= onConformCurrentServerChanged;
			var closeFormDelegate = new Action(() => form.Close());
			// The server-change event can be raised off the form's thread, so the close is
			// marshalled through Invoke when InvokeRequired says so.
			if (form.InvokeRequired)
			{
				form.Invoke(closeFormDelegate);
			}
			else
			{
				closeFormDelegate();
			}
		}

		_smc.CurrentServerChanged += onConformCurrentServerChanged;
		// The wrapper makes the WPF main window the owner of the WinForms dialog, and CenterParent
		// needs that owner to centre the dialog on it.
		form.Show(new WindowWrapper(Application.Current.MainWindow));
	}

	/// <summary>
	/// Opens a <see cref="LoopbackTestsForm"/>.
	/// </summary>
	public void OpenLoopbackTestForm()
	{
		var form = new LoopbackTestsForm();
		form.TestMgr = _smc.DIAG_GetSystemMgr();
		form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

		void onConformCurrentServerChanged()
		{
			_smc.CurrentServerChanged -= onConformCurrentServerChanged;
			var closeFormDelegate = new Action(() => form.Close());
			if (form.InvokeRequired)
			{
				form.Invoke(closeFormDelegate);
			}
			else
			{
				closeFormDelegate();
			}
		}

		_smc.CurrentServerChanged += onConformCurrentServerChanged;
		form.Show(new WindowWrapper(Application.Current.MainWindow));
	}

	/// <summary>Implements IWin32Window for wrapping a <see cref="Window"/> object.</summary>
	private class WindowWrapper : System.Windows.Forms.IWin32Window
	{
		public WindowWrapper(Window window)
		{
			// The handle is read once here, and it is IntPtr.Zero if the window has no native
			// handle yet.
			Handle = new WindowInteropHelper(window).Handle;
		}

		public IntPtr Handle { get; private set; }
	}
}
