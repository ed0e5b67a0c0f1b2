/*
 * Names a file by its Folder and bare File and uses the combined path for its text, its equality
 * and its hash.
 */
using System.IO;

namespace FENVAVEL.Sys
{
    /// <summary>
    /// A file within a folder. Equal full names make equal keys.
    /// </summary>
    public class FullFile
    {
        public Folder Folder { get; }

        public File File { get; }

        public FullFile(Folder folder, File file)
        {
            Folder = folder;
            File = file;
        }

        public static FullFile FromFullFilename(string fullFilename)
        {
            return new FullFile(new Folder(Path.GetDirectoryName(fullFilename)), new File(Path.GetFileName(fullFilename)));
        }

        public static implicit operator string(FullFile fullFile) => fullFile?.ToString();

        public override string ToString() => Path.Combine(Folder.Value, File.Value);

        /// <summary>
        /// Compares the combined text ordinally, so paths that differ only in letter case are
        /// different keys.
        /// </summary>
        public override bool Equals(object obj) => obj is FullFile other && other.ToString() == ToString();

        public override int GetHashCode() => ToString().GetHashCode();
    }
}
