/*
 * Compares two scripts by Id and Revision; two null scripts count as the same.
 */
using Calrevel.Elements;

namespace Calrevel.Extensions
{
    public static class ScriptExtensions
    {
        public static bool HasTheSameIDAndRevision(this ScriptFile script, ScriptFile scriptCopy)
            => script?.Id == scriptCopy?.Id && script?.Revision == scriptCopy?.Revision;
    }
}
