// Stand-in for Telerik UI for WPF (not served): DragDropPayloadManager's readers used by the configuration module (FENVAVEL.Desktop.Modules.Configuration).
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public static partial class DragDropPayloadManager
    {
        public static bool GetDataPresent(object dataObject, string format) => dataObject is IDataObject data && data.GetDataPresent(format);

        public static object GetDataFromObject(object draggedObject, string format) => draggedObject is IDataObject data ? data.GetData(format) : null;

        public static bool GetDataPresent(object dataObject, System.Type format) => dataObject is IDataObject data && data.GetDataPresent(format);

        public static object GetDataFromObject(object draggedObject, System.Type format) => draggedObject is IDataObject data ? data.GetData(format) : null;
    }
}
