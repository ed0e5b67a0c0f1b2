/*
 * Builds the four built-in EDIDs from embedded resources, each tagged with a fixed display name,
 * and answers whether a given name belongs to one of them. Every property read creates a new
 * EdidData, so a caller can change what it gets without affecting later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Edid;
using Properties = Calrevel.Properties;

namespace Calrevel.Hardware
{
    public static class DefaultEdids
    {
        private const string DefaultEdidName1080P = "1080p";
        private const string DefaultEdidNameUhd = "UHD";
        private const string DefaultEdidName4KHdmi = "4K - HDMI";
        private const string DefaultEdidName4KDp = "4K - DP";

        public static EdidData DefaultEdid1080P => new EdidData(Properties.Resources.DefaultEdid1080p) { Name = DefaultEdidName1080P };
        public static EdidData DefaultEdidUhd => new EdidData(Properties.Resources.DefaultEdidUHD) { Name = DefaultEdidNameUhd };
        public static EdidData DefaultEdid4KHdmi => new EdidData(Properties.Resources.DefaultEdid4k_Hdmi) { Name = DefaultEdidName4KHdmi };
        public static EdidData DefaultEdid4KDp => new EdidData(Properties.Resources.DefaultEdid4K_DP) { Name = DefaultEdidName4KDp };

        public static List<EdidData> GetDefaultEdids()
        {
            return new List<EdidData>() { DefaultEdid1080P, DefaultEdidUhd, DefaultEdid4KHdmi, DefaultEdid4KDp };
        }

        public static bool ContainsEdidName(string edidName)
        {
            // Names are compared ignoring case under the invariant culture, so "uhd" matches
            // "UHD"; a null edidName matches nothing and yields false.
            return GetDefaultEdids().Any(x => x.Name.Equals(edidName, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
