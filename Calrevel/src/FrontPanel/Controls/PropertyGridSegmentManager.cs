using System.ComponentModel;

namespace Calrevel.FrontPanel.Controls
{
    /// <summary>
    /// Shows an object's properties on a 2x8 segment; asks for keyboard entry when a text property
    /// is edited and reports changes made to the selected object.
    /// </summary>
    public class PropertyGridSegmentManager
    {
        public event KeyboardStartEventHandler KeyboardEntryRequested;

        public event PropertyChangedEventHandler SelectedObjectPropertyChanged;
    }
}
