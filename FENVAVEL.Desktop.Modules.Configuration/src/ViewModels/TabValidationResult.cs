/*
 * Ranks tab validation outcomes, from Error lowest to Good highest.
 */
namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public enum TabValidationResult { Error = 0, Warning = 1, Good = 2 }
}
