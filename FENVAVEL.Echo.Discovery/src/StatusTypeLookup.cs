/*
 * Builds, once on first use, a map from each StatusType to the names and ushort values of the
 * public static fields of the matching class in the Offsets.Status namespace, found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Echo.Discovery
{
    public static class StatusTypeLookup
    {
        private static readonly Dictionary<StatusType, IReadOnlyDictionary<string, ushort>>
            _lookup;

        static StatusTypeLookup()
        {
            _lookup = new Dictionary<StatusType, IReadOnlyDictionary<string, ushort>>();

            var classes =
                System.Reflection.Assembly.GetExecutingAssembly().GetTypes()
                    .Where(t => t.Namespace == "FENVAVEL.Echo.Discovery.Offsets.Status");

            foreach (var type in classes)
            {
                // Reads each class's public static Type field; a null value counts as Unknown and
                // the class is skipped.
                var statusType = (StatusType) (type.GetField("Type",
                                                             System.Reflection.BindingFlags.Public |
                                                             System.Reflection.BindingFlags.Static)
                                                   .GetValue(null) ?? StatusType.Unknown);

                if (statusType == StatusType.Unknown)
                    //Skipping adding unknowns to the lookup
                    continue;

                // Keeps only ushort fields other than COUNT and Type; two classes with the same
                // StatusType make Add throw, which fails the static constructor.
                _lookup.Add(statusType,
                            type.GetFields(System.Reflection.BindingFlags.Public |
                                           System.Reflection.BindingFlags.Static)
                                .Where(fi => fi.Name != "COUNT" &&
                                             fi.Name != "Type" &&
                                             fi.FieldType == typeof(ushort))
                                .ToDictionary(fi => fi.Name, fi => (ushort) (fi.GetValue(null))));
            }
        }


        /// <summary>
        /// Returns false for Unknown and for types with no offsets class.
        /// </summary>
        public static bool TryGetValue(StatusType type, out IReadOnlyDictionary<string, ushort> result) =>
            _lookup.TryGetValue(type, out result);
    }
}
