/*
 * Makes the module's string resources available through a subclass that adds no members of its
 * own.
 */
namespace FENVAVEL.Desktop.Modules.Legacy.Resources;

public class LegacyModuleStringResourcesProxy : LegacyModuleStringResources
{
}
