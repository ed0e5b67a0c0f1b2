/*
 * Provides a Folder for the directory that holds the executing assembly, with one shared default
 * instance built when the type initializes.
 */
using System.IO;
using System.Reflection;

namespace FENVAVEL.Sys.FileIo
{
    public class ExecutingFolder : Folder
    {
        public static ExecutingFolder Default { get; } =
            new ExecutingFolder(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

        public ExecutingFolder(string folder) : base(folder)
        {}
    }
}
