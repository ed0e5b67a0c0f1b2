/*
 * A new project's name together with its hardware settings, nested by value.
 */
namespace FENVAVEL.Data
{
    public struct NewProjectData
    {
        public string Name;
        public HardwareSettingsData HardwareSettings;
    }
}
