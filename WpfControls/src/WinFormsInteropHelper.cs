/*
 * Wraps a WPF window's handle in a WinForms IWin32Window, so the window can act as owner of
 * WinForms dialogs. The handle is IntPtr.Zero until the window has a native window.
 */
using System;
using System.Windows;
using System.Windows.Interop; 
namespace WpfControls
{
    public static class WinFormsInteropHelper
    {
        public static System.Windows.Forms.IWin32Window GetIWin32Window(System.Windows.Window wpfWindow)
        {
            return new Wpf32Window(new WindowInteropHelper(wpfWindow).Handle);
        }

        private class Wpf32Window : System.Windows.Forms.IWin32Window
        {
            private readonly System.IntPtr _handle;
            public Wpf32Window(IntPtr handle) => _handle = handle;
            public System.IntPtr Handle { get => _handle; }
        }
    }
}
