using System.Windows.Input;

namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// Routed commands of the visual editors; a pane binds each to its view model's command
    /// through ViewModelRoutedCommandBinding.
    /// </summary>
    public static class VisualEditorCommands
    {
        public static readonly RoutedUICommand SelectAllCommand = new RoutedUICommand("Select All", nameof(SelectAllCommand), typeof(VisualEditorCommands));

        public static readonly RoutedUICommand RemoveSelectedCommand = new RoutedUICommand("Remove Selected", nameof(RemoveSelectedCommand), typeof(VisualEditorCommands));

        public static readonly RoutedUICommand RemoveAllCommand = new RoutedUICommand("Remove All", nameof(RemoveAllCommand), typeof(VisualEditorCommands));

        public static readonly RoutedUICommand SetBackgroundColorCommand = new RoutedUICommand("Set Background Color", nameof(SetBackgroundColorCommand), typeof(VisualEditorCommands));
    }
}
