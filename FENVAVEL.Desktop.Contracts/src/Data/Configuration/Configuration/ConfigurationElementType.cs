/*
 * Lists the kinds of element a configuration holds, from inputs and outputs through presets,
 * scripts, commands and routers.
 */
namespace FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration
{
    public enum ConfigurationElementType
    {
        Inputs,
        Outputs,
        PixelSpaces,
        Layers,
        Sources,
        Stills,
        Treatments,
        Keyframes,
        Presets,
        Scripts,
        Commands,
        Routers
    }
}
