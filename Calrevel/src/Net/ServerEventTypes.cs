namespace Calrevel.Net
{
    /// <summary>
    /// Server events broadcast on the UDP event port as a 16-bit code and a 16-bit value. Unknown is zero; the UDP
    /// interface test triggers every other type.
    /// </summary>
    public enum ServerEventTypes
    {
        Unknown,
        DSCPing,
        EffectComplete,
        InputConfigLoaded,
        InputSourceChanged,
        OutputConfigLoaded,
        StillLoaded,
        PixelSpacesChanged,
        SourceSelected,
        ScriptModified,
        UserDiagnosticsRefreshed,
        FrameConfigsChanged,
        RoutersChanged,
        MultiviewerConfigAdded,
        MultiviewerConfigsChanged,
        FrontPanelCommandKeysChanged,
        FrontPanelFunctionKeysChanged,
        FrontPanelTestPatternsChanged,
        FrontPanelLockUpdated,
        InputStatusUpdated,
        AlertLevelChanged,
        InputEdidsChanged,
        UserEdidsChanged,
    }
}
