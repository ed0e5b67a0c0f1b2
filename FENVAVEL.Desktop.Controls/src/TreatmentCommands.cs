/*
 * Holds three routed commands, created once in the static constructor with this class as owner
 * type; their behaviour comes from whatever command bindings use them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public static class TreatmentCommands {
    static TreatmentCommands() {
        DeleteTreatmentCommand = new RoutedCommand("DeleteTreatmentCommand", typeof(TreatmentCommands));
        // Shares its name with PresetCommands.StartInlineEditCommand but is a separate instance,
        // so a binding for one does not handle the other.
        StartInlineEditCommand = new RoutedCommand("StartInlineEditCommand", typeof(TreatmentCommands));
        DuplicateTreatmentCommand = new RoutedCommand("DuplicateTreatmentCommand", typeof(TreatmentCommands));
    }

    #region Commands
    public static RoutedCommand DeleteTreatmentCommand { get; set; }
    public static RoutedCommand StartInlineEditCommand { get; set; }
    public static RoutedCommand DuplicateTreatmentCommand { get; set; }
    #endregion
}
