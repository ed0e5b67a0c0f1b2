/*
 * Three backup source actions: switch to backup, switch to primary, or toggle.
 */
namespace Calrevel.FunctionKeys
{
    public enum BackupSourcePresetAction
    {
        SwitchToBackup, 
        SwitchToPrimary,
        Toggle,
    }

}
