using System;
using System.Linq;
using FENVAVEL.Extensions;

namespace FENVAVEL.Desktop.Extensions
{
    public static class EnumHelper
    {
        /// <summary>
        /// The value whose description (or name, where it has none) is the given text; any other text throws.
        /// </summary>
        public static T GetValueFromDescription<T>(string description) where T : struct, Enum =>
            Enum.GetValues(typeof(T)).Cast<T>().FirstOrDefault(v => v.GetDescription() == description) is var value && value.GetDescription() == description
                ? value
                : throw new ArgumentException($"No {typeof(T).Name} has the description '{description}'.", nameof(description));
    }
}
