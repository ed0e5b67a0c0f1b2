/*
 * Flag tests for DataTypes. Includes needs every bit of typeToCheck to be set, while
 * IsRegisterListType needs only one bit shared with the register-list group.
 */
namespace Calrevel.Common
{
    public static class DataTypesExtensions
    {
        public static bool Includes(this DataTypes types, DataTypes typeToCheck)
        {
            return (types & typeToCheck) == typeToCheck;
        }

        public static bool IsRegisterListType(this DataTypes types)
        {
            DataTypes registerListTypes = DataTypes.Sources
                | DataTypes.Treatments
                | DataTypes.Stills
                | DataTypes.PlayItems
                | DataTypes.CommandKeys
                | DataTypes.FunctionKeys
                | DataTypes.ConsoleLayouts
                | DataTypes.Devices
                | DataTypes.BackgroundSources
                | DataTypes.BackgroundStills;
            // A value that also carries bits outside the group still counts as long as one group
            // bit is set; for example, Sources combined with any other flag gives true.
            return ((int)types & (int)registerListTypes) > 0;
        }
    }
}
