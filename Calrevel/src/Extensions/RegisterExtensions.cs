/*
 * Translates a register type into the data type category that holds its items.
 */
using Calrevel.Common;

namespace Calrevel.Extensions
{
    public static class RegisterExtensions
    {
        /// <summary>
        /// Tests each register type in turn. DDR maps to PlayItems, Layout maps to ConsoleLayouts,
        /// and the other listed types map to the like-named category. Any register type not listed,
        /// including one with no category, yields DataTypes.None.
        /// </summary>
        public static DataTypes GetDataType(this RegTypes regType)
        {
            if (regType == RegTypes.CmdKey)
            {
                return DataTypes.CommandKeys;
            }
            else if (regType == RegTypes.DDR)
            {
                return DataTypes.PlayItems;
            }
            else if (regType == RegTypes.Effect)
            {
                return DataTypes.Effects;
            }
            else if (regType == RegTypes.FuncKey)
            {
                return DataTypes.FunctionKeys;
            }
            else if (regType == RegTypes.Layout)
            {
                return DataTypes.ConsoleLayouts;
            }
            else if (regType == RegTypes.Source)
            {
                return DataTypes.Sources;
            }
            else if (regType == RegTypes.Still)
            {
                return DataTypes.Stills;
            }
            else if (regType == RegTypes.Treat)
            {
                return DataTypes.Treatments;
            }
            else if (regType == RegTypes.Device)
            {
                return DataTypes.Devices;
            }
            else if (regType == RegTypes.BGContent)
            {
                return DataTypes.BackgroundContent;
            }
            else
            {
                return DataTypes.None;
            }
        }
    }
}
