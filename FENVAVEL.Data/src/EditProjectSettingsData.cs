/*
 * Carries a project's editable settings, which here is only its Name.
 */
namespace FENVAVEL.Data
{
    public struct EditProjectSettingsData
    {
        public string Name;        
    }
}
