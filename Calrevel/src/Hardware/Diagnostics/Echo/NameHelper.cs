/*
 * Turns identifiers into spaced display names. A space goes before a capital or digit that follows
 * a lowercase letter, or before a digit that follows a capital, so "StatusType2" becomes "Status
 * Type 2".
 */
using FENVAVEL.Echo.Discovery;
using System;
using System.Text.RegularExpressions;

namespace Calrevel.Hardware.Diagnostics.Echo
{
    static class NameHelper
    {
        static readonly Regex FriendlyNameRegex = new Regex(@"(?<=[a-z])(?=[A-Z0-9])|(?<=[A-Z])(?=[0-9])", RegexOptions.Compiled);

        internal static string ToFriendlyName(this string input)
        {
            // Null, empty or blank input comes back unchanged.
            if (string.IsNullOrWhiteSpace(input)) return input;
            return FriendlyNameRegex.Replace(input, " ");
        }

        internal static string ToFriendlyName(this Enum value)
        {
            return value.ToString().ToFriendlyName();
        }
    }
}
