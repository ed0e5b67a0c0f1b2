// Stand-in for Telerik UI for WPF (not served): the drag-and-drop types the desktop controls use, over WPF's DataObject.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.DragDrop
{
    /// <summary>Data carried by a drag; a WPF DataObject, so drop targets read it by format.</summary>
    public interface IDragPayload : IDataObject { }

    public static partial class DragDropPayloadManager
    {
        public static IDragPayload GeneratePayload(object dataConverter) => new DragPayload();

        /// <summary>Keeps its formats in a WPF DataObject, which a drop target receives.</summary>
        private sealed class DragPayload : IDragPayload
        {
            private readonly DataObject _data = new DataObject();

            public object GetData(string format) => _data.GetData(format);
            public object GetData(System.Type format) => _data.GetData(format);
            public object GetData(string format, bool autoConvert) => _data.GetData(format, autoConvert);
            public bool GetDataPresent(string format) => _data.GetDataPresent(format);
            public bool GetDataPresent(System.Type format) => _data.GetDataPresent(format);
            public bool GetDataPresent(string format, bool autoConvert) => _data.GetDataPresent(format, autoConvert);
            public string[] GetFormats() => _data.GetFormats();
            public string[] GetFormats(bool autoConvert) => _data.GetFormats(autoConvert);
            public void SetData(object data) => _data.SetData(data);
            public void SetData(string format, object data) => _data.SetData(format, data);
            public void SetData(System.Type format, object data) => _data.SetData(format, data);
            public void SetData(string format, object data, bool autoConvert) => _data.SetData(format, data, autoConvert);
        }
    }

    /// <summary>The visual that follows the pointer during a drag.</summary>
    public class DragVisual : ContentControl { }

    public class DragInitializeEventArgs : Telerik.Windows.Controls.RadRoutedEventArgs
    {
        public DragDropEffects AllowedEffects { get; set; }

        public object Data { get; set; }

        public object DragVisual { get; set; }
    }

    public class DragEventArgs : Telerik.Windows.Controls.RadRoutedEventArgs
    {
        public object Data { get; set; }
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>Font settings of the Visual Studio 2013 theme.</summary>
    public class VisualStudio2013Palette
    {
        public static VisualStudio2013Palette Palette { get; } = new VisualStudio2013Palette();

        public double FontSize { get; set; } = 12;

        public System.Windows.Media.FontFamily FontFamily { get; set; } = new System.Windows.Media.FontFamily("Segoe UI");
    }
}
