/*
 * Wraps a bare file name as a value: instances with equal text are equal (ordinal,
 * case-sensitive), and the implicit conversion turns a null File into a null string.
 */
namespace FENVAVEL.Sys
{
    /// <summary>
    /// A file name without its folder.
    /// </summary>
    public class File
    {
        public string Value { get; }

        public File(string value)
        {
            Value = value;
        }

        public static implicit operator string(File file) => file?.Value;

        public override string ToString() => Value;

        public override bool Equals(object obj) => obj is File other && other.Value == Value;

        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
    }
}
