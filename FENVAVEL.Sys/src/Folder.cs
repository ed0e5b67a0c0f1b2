using System.IO;

namespace FENVAVEL.Sys
{
    /// <summary>
    /// A folder path. Two folders are equal when their paths are equal.
    /// </summary>
    public class Folder
    {
        public string Value { get; }

        /// <summary>
        /// The last part of the path, e.g. "c" for "/a/b/c".
        /// </summary>
        public string Name => Path.GetFileName(Path.TrimEndingDirectorySeparator(Value));

        public Folder(string value)
        {
            Value = value;
        }

        public Folder GetSubFolder(string name) => new Folder(Path.Combine(Value, name));

        public static implicit operator string(Folder folder) => folder?.Value;

        public override string ToString() => Value;

        public override bool Equals(object obj) => obj is Folder other && other.Value == Value;

        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
    }
}
