/*
 * Holds a set of routed commands for presets, pages and script cues as static properties. Each is
 * created once in the static constructor with its name and this class as owner type. The commands
 * carry no logic of their own; the elements that bind them decide what runs and whether each one
 * can execute.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public static class PresetCommands {
    /// <summary>
    /// Every command is created here before the class is first used, so each property is non-null
    /// until code assigns a replacement through its public setter. Bindings match by instance, so
    /// any replacement has to happen before a binding reads the property.
    /// </summary>
    static PresetCommands() {
        SetPresetColorCodeCommand = new RoutedCommand("SetPresetColorCodeCommand", typeof(PresetCommands));
        LoadPresetToPreviewCommand = new RoutedCommand("LoadPresetToPreviewCommand", typeof(PresetCommands));
        LoadPresetToProgramCommand = new RoutedCommand("LoadPresetToProgramCommand", typeof(PresetCommands));
        DuplicatePresetCommand = new RoutedCommand("DuplicatePresetCommand", typeof(PresetCommands));
        SetRightClickedPresetCommand = new RoutedCommand("SetRightClickedPresetCommand", typeof(PresetCommands));
        MakePresetAbsoluteCommand = new RoutedCommand("MakePresetAbsoluteCommand", typeof(PresetCommands));
        MakePresetRelativeCommand = new RoutedCommand("MakePresetRelativeCommand", typeof(PresetCommands));
        StartInlineEditCommand = new RoutedCommand("StartInlineEditCommand", typeof(PresetCommands));
        RemovePresetCommand = new RoutedCommand("RemovePresetCommand", typeof(PresetCommands));
        EditColorsCommand = new RoutedCommand("EditColorsCommand", typeof(PresetCommands));

        // The page commands are separate instances from the preset ones, so a handler for
        // StartInlineEditCommand never receives StartInlineEditPageCommand.
        StartInlineEditPageCommand = new RoutedCommand("StartInlineEditPageCommand", typeof(PresetCommands));
        RemovePageCommand = new RoutedCommand("RemovePageCommand", typeof(PresetCommands));
        ClearPageCommand = new RoutedCommand("ClearPageCommand", typeof(PresetCommands));

        LoadPresetCueToPreviewCommand = new RoutedCommand("LoadPresetCueToPreviewCommand", typeof(PresetCommands));
        LoadPresetCueToProgramCommand = new RoutedCommand("LoadPresetCueToProgramCommand", typeof(PresetCommands));
        // The only command here with an input gesture: Space with no modifiers. WPF maps the key
        // to this command wherever an element on the route has a command binding for it, with no
        // separate key binding needed.
        StepScriptCommand = new RoutedCommand("StepScriptCommand", typeof(PresetCommands), [new KeyGesture(Key.Space)]);
        EditScriptLayerCueCommand = new RoutedCommand("EditScriptLayerCueCommand", typeof(PresetCommands));
        EditScriptCueHeaderCommand = new RoutedCommand("EditScriptCueHeaderCommand", typeof(PresetCommands));
        SelectPageCommand = new RoutedCommand("SelectPageCommand", typeof(PresetCommands));
    }

    #region Commands
    public static RoutedCommand SetPresetColorCodeCommand { get; set; }

    public static RoutedCommand LoadPresetToPreviewCommand { get; set; }
    public static RoutedCommand LoadPresetToProgramCommand { get; set; }
    public static RoutedCommand DuplicatePresetCommand { get; set; }
    public static RoutedCommand SetRightClickedPresetCommand { get; set; }

    public static RoutedCommand MakePresetAbsoluteCommand { get; set; }
    public static RoutedCommand MakePresetRelativeCommand { get; set; }

    public static RoutedCommand StartInlineEditCommand { get; set; }

    public static RoutedCommand RemovePresetCommand { get; set; }

    public static RoutedCommand EditColorsCommand { get; set; }

    public static RoutedCommand StartInlineEditPageCommand { get; set; }
    public static RoutedCommand RemovePageCommand { get; set; }
    public static RoutedCommand ClearPageCommand { get; set; }

    public static RoutedCommand LoadPresetCueToPreviewCommand { get; set; }
    public static RoutedCommand LoadPresetCueToProgramCommand { get; set; }
    public static RoutedCommand StepScriptCommand { get; set; }
    public static RoutedCommand EditScriptLayerCueCommand { get; set; }
    public static RoutedCommand EditScriptCueHeaderCommand { get; set; }
    public static RoutedCommand SelectPageCommand { get; set; }
    #endregion
}
