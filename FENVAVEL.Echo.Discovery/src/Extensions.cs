/*
 * Classifies LogicalType values as physical inputs, outputs or test pattern generators. IsInput
 * and IsOutput list the same 21 members explicitly and throw NotImplementedException for anything
 * else, so a new LogicalType member must be added to both switches. IsTpg instead falls back to
 * false.
 */
using System;

namespace FENVAVEL.Echo.Discovery
{
    public static class Extensions
    {
        /// <summary>
        /// True only for the SDI, HDMI and DP inputs; InputTPG counts as not an input.
        /// </summary>
        public static bool IsInput(this LogicalType self)
        {
            switch (self)
            {
                case LogicalType.InputSDI:
                case LogicalType.InputHDMI:
                case LogicalType.InputDP:
                    return true;
                case LogicalType.Unknown:
                case LogicalType.Node:
                case LogicalType.OutputSDI:
                case LogicalType.OutputHDMI:
                case LogicalType.OutputDP:
                case LogicalType.Layer:
                case LogicalType.InputTPG:
                case LogicalType.OutputTPG:
                case LogicalType.OpMon:
                case LogicalType.Interface100G:
                case LogicalType.Interface1G:
                case LogicalType.TiledOutputSDI:
                case LogicalType.TiledOutputHDMI:
                case LogicalType.TiledOutputDP:
                case LogicalType.OpMonOutputSDI:
                case LogicalType.OpMonOutputHDMI:
                case LogicalType.OpMonOutputDP:
                case LogicalType.StillLoad:
                    return false;
            }
            throw new NotImplementedException($"{self} not implemented");
        }
        /// <summary>
        /// True for the nine SDI, HDMI and DP outputs, including the tiled and OpMon variants;
        /// OutputTPG counts as not an output.
        /// </summary>
        public static bool IsOutput(this LogicalType self)
        {
            switch (self)
            {
                case LogicalType.OutputSDI:
                case LogicalType.OutputHDMI:
                case LogicalType.OutputDP:
                case LogicalType.TiledOutputSDI:
                case LogicalType.TiledOutputHDMI:
                case LogicalType.TiledOutputDP:
                case LogicalType.OpMonOutputSDI:
                case LogicalType.OpMonOutputHDMI:
                case LogicalType.OpMonOutputDP:
                    return true;
                case LogicalType.Unknown:
                case LogicalType.Node:
                case LogicalType.InputSDI:
                case LogicalType.InputHDMI:
                case LogicalType.InputDP:
                case LogicalType.Layer:
                case LogicalType.InputTPG:
                case LogicalType.OutputTPG:
                case LogicalType.OpMon:
                case LogicalType.Interface100G:
                case LogicalType.Interface1G:
                case LogicalType.StillLoad:
                    return false;
            }
            throw new NotImplementedException($"{self} not implemented");
        }

        /// <summary>
        /// Never throws: every member other than InputTPG and OutputTPG gives false, whether listed
        /// or not.
        /// </summary>
        public static bool IsTpg(this LogicalType self)
        {

            switch (self)
            {
                case LogicalType.InputTPG:
                case LogicalType.OutputTPG:
                    return true;
                default:
                    return false;
            }
        }
    }
}
