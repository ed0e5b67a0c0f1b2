/*
 * Carries out every IFileIo call with System.IO, mostly as one-line forwards that rely on FullFile
 * and Folder converting implicitly to path strings. The few methods with logic build on the
 * others. Copy and MoveAllFiles first list a folder with GetAllFilesInFolder and then copy or move
 * each file, and MoveAllFiles also recurses into subfolders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FENVAVEL.Sys.FileIo
{
    /// <summary>
    /// IFileIo over the real file system. Text is read and written as UTF-8.
    /// </summary>
    public class SystemFileIo : IFileIo
    {
        public bool DoesFileExist(FullFile filename) => System.IO.File.Exists(filename);

        /// <summary>
        /// The parent folder must already exist; the empty byte array gives a zero-length file.
        /// </summary>
        public void Create(FullFile fullPath)
        {
            // An existing file is left untouched.
            if (!DoesFileExist(fullPath))
                System.IO.File.WriteAllBytes(fullPath, Array.Empty<byte>());
        }

        /// <summary>
        /// Opens the file for reading and closes it at once. A missing file, a locked file or
        /// denied access yields false, while exception types other than these two still propagate.
        /// </summary>
        public bool CanRead(FullFile fullFile)
        {
            try
            {
                using (System.IO.File.OpenRead(fullFile))
                    return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public string Read(FullFile filename) => System.IO.File.ReadAllText(filename);

        public void ReadStream(FullFile fullFile, Action<Stream> work)
        {
            // using disposes the stream even when work throws.
            using (var stream = System.IO.File.OpenRead(fullFile))
                work(stream);
        }

        public T ReadStream<T>(FullFile fullFile, Func<Stream, T> work)
        {
            using (var stream = System.IO.File.OpenRead(fullFile))
                return work(stream);
        }

        public byte[] ReadBytes(FullFile filename) => System.IO.File.ReadAllBytes(filename);

        public Task<byte[]> ReadBytesAsync(FullFile filename) => System.IO.File.ReadAllBytesAsync(filename);

        /// <summary>
        /// Overwrites an existing file entirely.
        /// </summary>
        public void Write(FullFile filename, string content) => System.IO.File.WriteAllText(filename, content);

        public void Write(FullFile filename, byte[] content) => System.IO.File.WriteAllBytes(filename, content);

        public void WriteStream(FullFile fullFile, Action<Stream> work)
        {
            // File.Create truncates an existing file, so work always starts from an empty stream.
            using (var stream = System.IO.File.Create(fullFile))
                work(stream);
        }

        public T WriteStream<T>(FullFile fullFile, Func<Stream, T> work)
        {
            using (var stream = System.IO.File.Create(fullFile))
                return work(stream);
        }

        /// <summary>
        /// Creates the file when it is absent, otherwise adds to its end.
        /// </summary>
        public void Append(FullFile filename, string content) => System.IO.File.AppendAllText(filename, content);

        /// <summary>
        /// true lets the copy overwrite an existing destination.
        /// </summary>
        public void Copy(FullFile sourceFilename, FullFile destinationFilename) => System.IO.File.Copy(sourceFilename, destinationFilename, true);

        public DateTime GetCreationTime(FullFile file) => System.IO.File.GetCreationTime(file);

        public void Delete(FullFile filename) => System.IO.File.Delete(filename);

        public bool DoesFolderExist(Folder folder) => Directory.Exists(folder);

        public void Create(Folder path) => Directory.CreateDirectory(path);

        /// <summary>
        /// true deletes the folder with everything inside; a missing folder throws.
        /// </summary>
        public void Delete(Folder folder) => Directory.Delete(folder, true);

        public void Move(Folder fromFolder, Folder toFolder) => Directory.Move(fromFolder, toFolder);

        public void Copy(Folder fromFolder, Folder toFolder)
        {
            // As with the in-memory version, the target must not exist and only direct files are
            // copied.
            if (DoesFolderExist(toFolder))
                throw new IOException("Folder already exists");

            Create(toFolder);
            foreach (var f in GetAllFilesInFolder(fromFolder).ToList())
                Copy(f, new FullFile(toFolder, f.File));
        }

        /// <summary>
        /// Moves every file in the tree and rebuilds the subfolder layout under toFolder. For
        /// example, a/x.txt and a/b/y.txt moved to c end up as c/x.txt and c/b/y.txt, while a and
        /// a/b stay behind empty. A name already taken in the target makes the move throw, and
        /// files moved before that stay where they went.
        /// </summary>
        public void MoveAllFiles(Folder fromFolder, Folder toFolder)
        {
            // CreateDirectory does nothing when the folder exists, so moving into an existing
            // target merges into it.
            Create(toFolder);

            foreach (var f in GetAllFilesInFolder(fromFolder).ToList())
                Move(f, new FullFile(toFolder, f.File));

            foreach (var folder in GetAllSubfolders(fromFolder).ToList())
                MoveAllFiles(folder, GetSubFolder(toFolder, folder.Name));
        }

        /// <summary>
        /// A fresh GUID as the name makes a clash practically impossible; the folder itself is not
        /// created.
        /// </summary>
        public Folder GetUnusedSubFolder(Folder withinThisFolder) => GetSubFolder(withinThisFolder, Guid.NewGuid().ToString());

        public FullFile GetUnusedFile(Folder withinThisFolder) => new FullFile(withinThisFolder, new File(Guid.NewGuid().ToString()));

        public Folder GetSubFolder(Folder folder, string name) => folder.GetSubFolder(name);

        /// <summary>
        /// IsReady drops removable drives with no medium, whose root could not be read.
        /// </summary>
        public IEnumerable<Folder> GetRemovableDrives()
        {
            return DriveInfo.GetDrives()
                .Where(d => d.DriveType == DriveType.Removable && d.IsReady)
                .Select(d => new Folder(d.RootDirectory.FullName));
        }

        public IEnumerable<FullFile> GetAllFilesInFolder(Folder fullFolderName)
        {
            // Direct files only, each named within the given folder.
            return Directory.GetFiles(fullFolderName).Select(f => new FullFile(fullFolderName, new File(Path.GetFileName(f))));
        }

        public IEnumerable<Folder> GetAllSubfolders(Folder folder)
        {
            return Directory.GetDirectories(folder).Select(d => folder.GetSubFolder(Path.GetFileName(d)));
        }

        public void Move(FullFile source, FullFile target) => System.IO.File.Move(source, target);

        /// <summary>
        /// Path.GetTempFileName creates an empty file with a unique name in the temp folder, so the
        /// returned file already exists.
        /// </summary>
        public FullFile GetTempFile() => FullFile.FromFullFilename(Path.GetTempFileName());
    }
}
