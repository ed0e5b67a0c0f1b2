/*
 * Builds three tables keyed by ConfigType, once at type initialization, from the types in the
 * Offsets.Config namespace of this assembly. The tables map field names to word offsets, give the
 * word count per entry and hold an optional SetDefaults initializer. Each such type supplies its
 * ConfigType through a public static Type field. The public methods only read these tables
 * afterwards.
 */
using FENVAVEL.Echo.Hardware;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FENVAVEL.Echo.Discovery
{
    public static class ConfigTypeLookup
    {
        private static readonly Dictionary<ConfigType, IReadOnlyDictionary<string, ushort>> _lookup;
        private static readonly Dictionary<ConfigType, Action<IPacketAccess, int>> _defaultsLookup;
        private static readonly Dictionary<ConfigType, int> _countLookup = new Dictionary<ConfigType, int>();

        static ConfigTypeLookup()
        {
            _lookup = new Dictionary<ConfigType, IReadOnlyDictionary<string, ushort>>();
            _defaultsLookup = new Dictionary<ConfigType, Action<IPacketAccess, int>>();

            var lookupTypes = Assembly.GetExecutingAssembly().GetTypes()
                .Where(t => t.Namespace == "FENVAVEL.Echo.Discovery.Offsets.Config")
                ;

            foreach (var lookupType in lookupTypes)
            {
                var configType = (ConfigType)(lookupType.GetField("Type", BindingFlags.Public | BindingFlags.Static).GetValue(null) ?? ConfigType.Unknown);
                var rawConfigType = (ushort)configType;
                var setDefaultsDeclaration = lookupType.GetMethod("SetDefaults", BindingFlags.Public | BindingFlags.Static);

                // A type whose Type resolves to 0 is skipped entirely, so no table holds it.
                if (rawConfigType == 0) { continue; }
                // Only public static ushort fields other than COUNT and Type become named offsets;
                // Dictionary.Add throws if two types declare the same ConfigType, which fails the
                // whole type initializer.
                _lookup.Add(configType,
                    lookupType.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(fi => fi.Name != "COUNT" && fi.Name != "Type" && fi.FieldType == typeof(ushort)) //ignore constants
                    .ToDictionary(fi => fi.Name, fi => (ushort)fi.GetValue(null))
                    );
                // COUNT is the words one entry of the type takes in the config buffer (ConfigFactory's dim).
                _countLookup.Add(configType, (int)lookupType.GetField("COUNT").GetValue(null));

                // SetDefaults is optional, but if present it must take (IPacketAccess, int) and
                // return nothing, since CreateDelegate throws on any other signature.
                if ((setDefaultsDeclaration?.CreateDelegate(typeof(Action<IPacketAccess, int>)) is Action<IPacketAccess, int> action))
                {
                    _defaultsLookup.Add(configType, action);
                }
            }
        }

        public static bool TryGetValue(ConfigType type, out IReadOnlyDictionary<string, ushort> result)
        {
            return _lookup.TryGetValue(type, out result);
        }
        /// <summary>
        /// Throws KeyNotFoundException for a type not registered above, unlike the Try methods.
        /// </summary>
        public static int WordCount(ConfigType type) => _countLookup[type];
        public static bool TryGetDefaultsInitializer(ConfigType type, out Action<IPacketAccess, int> action)
        {
            return _defaultsLookup.TryGetValue(type, out action);
        }
    }
}
