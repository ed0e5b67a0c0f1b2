/*
 * Four data classes for front-panel command keys, function keys, test patterns and a lock pin;
 * none has members.
 */
namespace FENVAVEL.Data.FrontPanel
{
    public class FrontPanelCommandKeyData
    {
    }

    public class FrontPanelFunctionKeyData
    {
    }

    public class FrontPanelTestPatternData
    {
    }

    public class FrontPanelLockPinData
    {
    }
}
