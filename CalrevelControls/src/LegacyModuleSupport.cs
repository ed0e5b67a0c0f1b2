// Parts of the Calrevel.Controls library the legacy module (FENVAVEL.Desktop.Modules.Legacy) uses (the library is absent): the message
// router base, the message boxes, backup/restore, and shells of its forms, declared from the callers.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Calrevel.Common;
using Calrevel.Net;

namespace Calrevel.Controls
{

    public static class PropertyInfoHandlerExtensions
    {
        public static void FireEvent(this PropertyInfoHandler handler, object sender, InfoBase info) => handler?.Invoke(sender, info);
    }

    /// <summary>
    /// The SystemManagerClient the desktop client shares between its modules.
    /// </summary>
    public class CachingSystemManagerClient : SystemManagerClient { }

    /// <summary>
    /// Hands the SystemManagerClient's messages to the collected controls on the UI thread: Startup and
    /// Shutdown, drawing updates, input and output configs applied and scripts run on the current access
    /// type, data object changes, user option changes, and each provider's property info clicks.
    /// </summary>
    public class UIMessageRouter
    {
        private readonly SystemManagerClient _smc;
        private readonly System.Windows.Threading.Dispatcher _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
        private readonly List<IControl> _controls = new List<IControl>();
        private bool _started;

        public UIMessageRouter(SystemManagerClient smc)
        {
            _smc = smc;
        }

        protected virtual List<IControl> collectControls() => new List<IControl>();

        protected void addControls(List<IControl> controls)
        {
            foreach (IControl control in controls.Where(c => !_controls.Contains(c)))
            {
                _controls.Add(control);
                if (control is IControlPropertyInfoProvider provider) provider.PropertyInfoClicked += Provider_PropertyInfoClicked;
                if (_started) control.Startup(_smc);
            }
        }

        public void Startup()
        {
            addControls(collectControls());
            _started = true;
            foreach (IControl control in _controls.ToList()) control.Startup(_smc);
            _smc.LocalDrawingUpdate += Smc_LocalDrawingUpdate;
            _smc.RemoteDrawingUpdate += Smc_RemoteDrawingUpdate;
            _smc.DataObjectChanged += Smc_DataObjectChanged;
            _smc.InputConfigLoaded += Smc_LocalInputConfigLoaded;
            _smc.RemoteInputConfigLoaded += Smc_RemoteInputConfigLoaded;
            _smc.OutputConfigLoaded += Smc_OutputConfigLoaded;
            _smc.LocalScriptRun += Smc_LocalScriptRun;
            _smc.RemoteScriptRun += Smc_RemoteScriptRun;
            GlobalSettings.User.PropertyChanged += User_PropertyChanged;
        }

        public void Shutdown()
        {
            _smc.LocalDrawingUpdate -= Smc_LocalDrawingUpdate;
            _smc.RemoteDrawingUpdate -= Smc_RemoteDrawingUpdate;
            _smc.DataObjectChanged -= Smc_DataObjectChanged;
            _smc.InputConfigLoaded -= Smc_LocalInputConfigLoaded;
            _smc.RemoteInputConfigLoaded -= Smc_RemoteInputConfigLoaded;
            _smc.OutputConfigLoaded -= Smc_OutputConfigLoaded;
            _smc.LocalScriptRun -= Smc_LocalScriptRun;
            _smc.RemoteScriptRun -= Smc_RemoteScriptRun;
            GlobalSettings.User.PropertyChanged -= User_PropertyChanged;
            foreach (IControl control in _controls) control.Shutdown();
            _started = false;
        }

        private void Smc_LocalDrawingUpdate(object sender, DrawingData e)
        {
            if (_smc.CurrentAccessType == AccessType.Local) Dispatch<IControlDrawingDataUpdateConsumer>(c => c.OnDrawingDataUpdate(e));
        }

        private void Smc_RemoteDrawingUpdate(object sender, DrawingData e)
        {
            if (_smc.CurrentAccessType == AccessType.Remote) Dispatch<IControlDrawingDataUpdateConsumer>(c => c.OnDrawingDataUpdate(e));
        }

        private void Smc_DataObjectChanged(object sender, DataObjectChangedEventArgs e) =>
            Dispatch<IControlClientDataObjectChangedConsumer>(c => c.OnDataObjectChanged(e));

        private void Smc_LocalInputConfigLoaded(int layerId)
        {
            if (_smc.CurrentAccessType == AccessType.Local) Dispatch<IControlInputConfigEventConsumer>(c => c.OnInputConfigApplied(layerId));
        }

        private void Smc_RemoteInputConfigLoaded(int layerId)
        {
            if (_smc.CurrentAccessType == AccessType.Remote) Dispatch<IControlInputConfigEventConsumer>(c => c.OnInputConfigApplied(layerId));
        }

        // The client raises this for the current access type only and names no output: each output's config is handed on.
        private void Smc_OutputConfigLoaded()
        {
            AccessType t = _smc.CurrentAccessType;
            List<OutputConfig> configs = Enumerable.Range(0, _smc.GetOutputCount(t)).Select(id => _smc.GetOutputConfigFromOutput(t, id)).ToList();
            Dispatch<IControlOutputConfigConsumer>(c => { for (int id = 0; id < configs.Count; id++) c.OnOutputConfigApplied(id, configs[id]); });
        }

        private void Smc_LocalScriptRun(object sender, int scriptId, int cue, bool complete)
        {
            if (_smc.CurrentAccessType == AccessType.Local) Dispatch<IControlScriptConsumer>(c => c.ScriptRun(scriptId, cue, complete));
        }

        private void Smc_RemoteScriptRun(object sender, int scriptId, int cue, bool complete)
        {
            if (_smc.CurrentAccessType == AccessType.Remote) Dispatch<IControlScriptConsumer>(c => c.ScriptRun(scriptId, cue, complete));
        }

        private void User_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) =>
            Dispatch<IControlUserOptionsChangedConsumer>(c => c.OnUserOptionsChanged());

        private void Provider_PropertyInfoClicked(object sender, InfoBase info) =>
            Dispatch<IControlPropertyInfoConsumer>(c => c.UserPropertyInfoClicked(info));

        private void Dispatch<T>(System.Action<T> action) =>
            _dispatcher.BeginInvoke(new System.Action(() => { foreach (T c in _controls.OfType<T>().ToList()) action(c); }));
    }

    public static class ThumbnailManager
    {
        public static SystemManagerClient SystemManagerClient { get; private set; }

        public static void SetSystemManagerClient(SystemManagerClient smc) => SystemManagerClient = smc;
    }

    /// <summary>
    /// Backup and restore of the server's data to a file the user picks.
    /// </summary>
    public class BackupRestoreHelper
    {
        private readonly SystemManagerClient _smc;

        public BackupRestoreHelper(SystemManagerClient smc)
        {
            _smc = smc;
        }

        public bool PerformGUIBackup(IWin32Window owner, ref string fileName)
        {
            using (var dialog = new SaveFileDialog { FileName = fileName })
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK) return false;
                fileName = dialog.FileName;
            }
            return _smc.Backup(_smc.CurrentAccessType, fileName, true);
        }

        public bool PerformGUIRestore(IWin32Window owner, ref string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                using (var dialog = new OpenFileDialog())
                {
                    if (dialog.ShowDialog(owner) != DialogResult.OK) return false;
                    fileName = dialog.FileName;
                }
            }
            return _smc.Restore(_smc.CurrentAccessType, fileName);
        }

        public void SaveLastBackupRestore(bool isBackup, string fileName)
        {
            GlobalSettings.User.BackupRestoreFileInformationModel = new Settings.BackupRestoreFileInformationModel
            {
                IsBackup = isBackup, FileName = System.IO.Path.GetFileName(fileName), LastBackupRestoreDateTime = System.DateTime.Now
            };
        }
    }

    /// <summary>
    /// Tools window of the console simulator for a server; raises Closed with Telerik's arguments.
    /// </summary>
    public class ConsoleSimulatorWindow : Telerik.Windows.Controls.RadWindow
    {
        public ConsoleSimulatorWindow(System.Net.IPAddress server)
        {
            Header = $"Console Simulator {server}";
        }
    }
}

namespace Calrevel.Controls.Generic
{
    public enum RememberQuestion
    {
        Never,
        Always,
        UserChoice
    }

    public static class DefaultMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) =>
            MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }

    /// <summary>
    /// A message box that can remember the answer under a key: Always remembers it, Never does not,
    /// UserChoice asks the user whether to.
    /// </summary>
    public static class SmartMessageBox
    {
        private static readonly Dictionary<string, DialogResult> _responses = new Dictionary<string, DialogResult>();

        public static DialogResult Show(string text, string caption, RememberQuestion remember, MessageBoxIcon icon, MessageBoxButtons buttons, string key)
        {
            if (_responses.TryGetValue(key, out DialogResult remembered)) return remembered;
            DialogResult result = MessageBox.Show(text, caption, buttons, icon);
            if (remember == RememberQuestion.Always ||
                (remember == RememberQuestion.UserChoice && MessageBox.Show("Remember this answer?", caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                _responses[key] = result;
            return result;
        }

        public static bool ResetUserResponses()
        {
            _responses.Clear();
            return true;
        }
    }
}

namespace Calrevel.Controls.Diagnostics
{
    // shell: the user diagnostics and real-time protection forms it opens are absent
    public class RealTimeMonitor : IControl
    {
        public void Startup(SystemManagerClient smc) { }

        public void Shutdown() { }

        public void ShowUserDiagnosticsForm() { }

        public void ShowRealTimeConfigurationForm() { }
    }
}

namespace Calrevel.Controls.Forms
{
    // shells of the server dialogs (their contents are absent), but for the router the user enters
    public class HotSyncDialog : Form
    {
        public HotSyncDialog(SystemManagerClient smc) { }
    }

    /// <summary>
    /// The new router's settings in a property grid; OK closes with DialogResult.OK and GetRouterData returns them.
    /// </summary>
    public class NewRouterForm : Form
    {
        private readonly RouterData _routerData = new RouterData();

        public NewRouterForm(SystemManagerClient smc)
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Text = "New Router";
            Controls.Add(new PropertyGrid { SelectedObject = _routerData, Dock = DockStyle.Fill });
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public RouterData GetRouterData() => _routerData;
    }

    public class SourceMasterInfoForm : Form { }
}

namespace Calrevel.Controls.LicenseManager
{
    // shell: the licence request form is absent
    public class LicenseRequestManager : Form
    {
        public LicenseRequestManager(SystemManagerClient smc) { }
    }
}
