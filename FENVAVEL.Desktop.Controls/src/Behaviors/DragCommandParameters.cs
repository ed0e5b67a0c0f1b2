using System.Windows;

namespace FENVAVEL.Desktop.Controls.Behaviors
{
    /// <summary>
    /// What a drop target's drag command receives: the dragged data, the data context under the mouse, the drop
    /// location, and the effect the target reports back.
    /// </summary>
    public class DragCommandParameter
    {
        public object Data { get; set; }

        public object TargetDataContext { get; set; }

        public Point Location { get; set; }

        public DragDropEffects Effects { get; set; }
    }

    /// <summary>
    /// What a drag source's command receives when a drag starts: the dragged item's data context; the command fills
    /// in the data, its format and the allowed effects.
    /// </summary>
    public class DragInitializedCommandParameter
    {
        public object SourceDataContext { get; set; }

        public object Data { get; set; }

        public string DataFormat { get; set; }

        public DragDropEffects AllowedEffects { get; set; }
    }
}
