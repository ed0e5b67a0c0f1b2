/*
 * Declares two diagnostic forms that each expose a system manager, a one-line text prompt, and a
 * helper that turns the current WPF window into a Windows Forms owner. The prompt builds its whole
 * layout in code: a text box docked at the top and a bottom panel holding OK and Cancel buttons.
 * The helper lets a Windows Forms dialog such as the prompt be parented to a WPF window by
 * wrapping that window's native handle.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WindowInteropHelper = System.Windows.Interop.WindowInteropHelper;
using Calrevel.SystemManager;

namespace Calrevel.Testing
{
    // shells of the diagnostic forms the desktop client (FENVAVEL.Desktop) opens
    public class TestRunnerForm : Form
    {
        /// <summary>
        /// Hidden keeps the designer from writing this reference, which is set at run time, into
        /// generated form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISystemManager TestMgr { get; set; }
    }

    public class LoopbackTestsForm : Form
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISystemManager TestMgr { get; set; }
    }
}

namespace Calrevel.Controls.Generic
{
    /// <summary>
    /// A modal prompt for one line of text; UserInput seeds the box and holds what was typed.
    /// </summary>
    public class DialogInput : Form
    {
        private readonly TextBox _input = new TextBox { Dock = DockStyle.Top };

        public DialogInput()
        {
            // Giving each button a DialogResult means a click ends a modal ShowDialog call with
            // that result, without a click handler.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(buttons);
            Controls.Add(_input);
            // With these set, Enter acts as OK and Esc acts as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(320, 60);
        }

        /// <summary>
        /// The text box is the only storage, so setting this before showing the dialog pre-fills
        /// the box, and reading it afterwards returns what was typed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserInput
        {
            get => _input.Text;
            set => _input.Text = value;
        }
    }
}

namespace Calrevel.Controls
{
    public static class WindowsHelper
    {
        /// <summary>
        /// The active WPF window as a WinForms owner, else the main window, else null.
        /// </summary>
        public static IWin32Window GetActiveWindowOrDefault()
        {
            var app = System.Windows.Application.Current;
            // When no window reports IsActive, for example while the application is in the
            // background, MainWindow is used; a null Application.Current yields null.
            var window = app?.Windows.OfType<System.Windows.Window>().FirstOrDefault(w => w.IsActive) ?? app?.MainWindow;
            // If the window has no native handle yet, WindowInteropHelper gives IntPtr.Zero, and
            // that zero handle is still wrapped.
            return window == null ? null : new NativeWindowOwner(new WindowInteropHelper(window).Handle);
        }

        /// <summary>
        /// A minimal IWin32Window that only carries a handle, which is all a Windows Forms owner
        /// parameter reads.
        /// </summary>
        private class NativeWindowOwner : IWin32Window
        {
            public NativeWindowOwner(System.IntPtr handle) => Handle = handle;

            public System.IntPtr Handle { get; }
        }
    }
}
