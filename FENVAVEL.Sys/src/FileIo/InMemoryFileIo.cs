/*
 * Implements IFileIo wholly in memory. File contents live in a dictionary keyed by FullFile. A
 * folder exists either implicitly, because some stored file's folder path starts with it, or
 * explicitly, through Create(Folder). Text reads and writes go through UTF-8 bytes, and the stream
 * methods copy into or out of a MemoryStream, so every file write ends in Write(FullFile, byte[]).
 * Registered predicates make chosen files throw IOException wherever a method checks them. Folder
 * copy and move are built from the file-level Read, Write, Move and Delete, plus the subfolder
 * discovery that works on path prefixes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace FENVAVEL.Sys.FileIo
{
    public class InMemoryFileIo : IFileIo
    {
        /// <summary>
        /// Lookups depend on FullFile's equality and hash code, so two FullFile values for one path
        /// must compare equal to reach the same entry.
        /// </summary>
        private readonly Dictionary<FullFile, byte[]> _files;
        /// <summary>
        /// Holds only folders registered through Create(Folder), including empty ones. Folders that
        /// merely contain files are found by prefix matching in DoesFolderExist instead.
        /// </summary>
        private readonly List<Folder> _additionalFolders;
        /// <summary>
        /// Filled only by SetCreationTime. Entries are not removed when a file is deleted or moved.
        /// </summary>
        private readonly Dictionary<FullFile, DateTime> _creationTimes;
        private readonly List<Folder> _removableDrives;
        /// <summary>
        /// Checked by ThrowIfOnBlackList. A file matching any predicate throws IOException.
        /// </summary>
        private readonly List<Func<FullFile, bool>> _ioExceptionPredicates;

        public InMemoryFileIo()
        {
            _files = new Dictionary<FullFile, byte[]>();
            _additionalFolders = new List<Folder>();
            _creationTimes = new Dictionary<FullFile, DateTime>();
            _removableDrives = new List<Folder>();
            _ioExceptionPredicates = new List<Func<FullFile, bool>>();
        }

        public bool DoesFileExist(FullFile filename)
        {
            // Checking the predicates here means every method that routes through DoesFileExist
            // also throws for a blacklisted file. That includes CanRead, Create, Append, Move,
            // VerifyFileExists and GetCreationTime.
            ThrowIfOnBlackList(filename);
            return _files.ContainsKey(filename);
        }

        public void Create(FullFile fullPath)
        {
            // An existing file keeps its content. Only a missing file gets written.
            if (DoesFileExist(fullPath))
                return;

            Write(fullPath, String.Empty);
        }

        public bool CanRead(FullFile fullFile) => DoesFileExist(fullFile);

        public string Read(FullFile filename)
        {
            return Encoding.UTF8.GetString(ReadBytes(filename));
        }

        public void ReadStream(FullFile fullFile, Action<Stream> work)
        {
            // Wraps the action as a function returning null, so the copy-to-memory logic exists
            // only in the generic overload.
            ReadStream(fullFile, stream =>
            {
                work(stream);
                return (object) null;
            });
        }
        public T ReadStream<T>(FullFile fullFile, Func<Stream, T> work)
        {
            var bytes = ReadBytes(fullFile);

            // The stream is filled with the stored bytes and rewound, so work reads from the
            // start. Anything work writes to this stream is not saved back. The stream is disposed
            // when work returns, so work must not keep it.
            using (var memoryStream = new MemoryStream(bytes.Length))
            {
                memoryStream.Write(bytes, 0, bytes.Length);
                memoryStream.Seek(0, SeekOrigin.Begin);

                return work(memoryStream);
            }
        }

        public void Write(FullFile filename, string content)
        {
            Write(filename, Encoding.UTF8.GetBytes(content));
        }

        /// <summary>
        /// Stores the caller's array itself, not a copy. ReadBytes also returns that same array, so
        /// changing its elements afterwards changes the stored file.
        /// </summary>
        public void Write(FullFile filename, byte[] content)
        {
            ThrowIfOnBlackList(filename);

            // Either branch leaves exactly one entry for the path. DoesFileExist runs the
            // predicate check a second time.
            if (DoesFileExist(filename))
                _files[filename] = content;
            else
                _files.Add(filename, content);
        }

        public void WriteStream(FullFile fullFile, Action<Stream> work)
        {
            WriteStream(fullFile, stream =>
            {
                work(stream);
                return (object) null;
            });
        }
        public T WriteStream<T>(FullFile fullFile, Func<Stream, T> work)
        {
            // The content is taken with ToArray after work returns, so everything work wrote is
            // stored whatever the final stream position is. If work throws, nothing is written.
            using (var memoryStream = new MemoryStream())
            {
                var result = work(memoryStream);
                Write(fullFile, memoryStream.ToArray());

                return result;
            }
        }

        public void Append(FullFile filename, string content)
        {
            // Appends by text: the existing bytes are decoded as UTF-8, concatenated, and
            // re-encoded. For example, a file holding "ab" plus "c" becomes "abc".
            if (DoesFileExist(filename))
                Write(filename, Read(filename) + content);
            else
                Write(filename, content);
        }

        public byte[] ReadBytes(FullFile filename)
        {
            ThrowIfOnBlackList(filename);
            VerifyFileExists(filename);

            // Returns the stored array itself, so callers share it with the dictionary.
            return _files[filename];
        }

        public Task<byte[]> ReadBytesAsync(FullFile filename)
        {
            // The result is set synchronously. An exception from ReadBytes is therefore thrown by
            // this call itself rather than stored in the returned task.
            var completionSource = new TaskCompletionSource<byte[]>();
            completionSource.SetResult(ReadBytes(filename));
            return completionSource.Task;
        }

        public DateTime GetCreationTime(FullFile file)
        {
            VerifyFileExists(file);

            // A file that exists but never got a time through SetCreationTime reports the default
            // DateTime value.
            if (_creationTimes.TryGetValue(file, out var time))
                return time;

            return new DateTime();
        }

        public void Copy(FullFile sourceFilename, FullFile destinationFilename)
        {
            // Copies through Read and Write as UTF-8 text and overwrites any existing destination.
            // A missing source throws FileNotFoundException from VerifyFileExists.
            Write(destinationFilename, Read(sourceFilename));
        }

        public void Move(FullFile source, FullFile target)
        {
            // Unlike Copy, Move refuses to overwrite. The source must exist and the target must
            // not, before any data changes.
            if (!DoesFileExist(source))
                throw new IOException("Source file does not exist");
            
            if (DoesFileExist(target))
                throw new IOException("File already exists");
            
            Copy(source, target);
            Delete(source);
        }

        public FullFile GetTempFile()
        {
            // Names are a per-instance counter under the system temp path, so one instance yields
            // "0", then "1", and so on. The file is created empty so that it exists.
            var tempFile = FullFile.FromFullFilename(Path.Combine(Path.GetTempPath(), _randomId++.ToString()));
            Write(tempFile, "");
            return tempFile;
        }

        private int _randomId = 0;

        public void Delete(FullFile filename)
        {
            ThrowIfOnBlackList(filename);
            // Deleting a missing file is a no-op, but only after the predicate check, which can
            // still throw.
            if (!DoesFileExist(filename))
                return;

            _files.Remove(filename);
        }

        private void VerifyFileExists(FullFile filename)
        {
            if (!DoesFileExist(filename))
                throw new FileNotFoundException(filename);
        }

        public void Create(Folder path)
        {
            // Only the folder itself is registered. Parent folders count as existing only through
            // DoesFolderExist's prefix test.
            if (DoesFolderExist(path))
                return;
            
            _additionalFolders.Add(path);
        }

        public void Delete(Folder folder)
        {
            // Deletes depth-first, subfolders before files. ToList snapshots each sequence because
            // deleting changes the collections the lazy queries read. GetAllSubfolders throws
            // DirectoryNotFoundException for a missing folder, so deleting one throws.
            foreach (var subfolder in GetAllSubfolders(folder).ToList())
                Delete(subfolder);

            foreach (var file in GetAllFilesInFolder(folder).ToList())
                Delete(file);

            _additionalFolders.Remove(folder);
        }

        public void Move(Folder fromFolder, Folder toFolder)
        {
            // Copy moves only the files directly inside fromFolder and throws if toFolder already
            // exists. Files in nested folders are moved next by MoveAllFiles into the matching
            // subfolders of toFolder.
            Copy(fromFolder, toFolder);

            foreach (var subfolder in GetAllSubfolders(fromFolder).ToList())
                MoveAllFiles(subfolder, GetSubFolder(toFolder, subfolder.Name));

            Delete(fromFolder);
        }

        public void Copy(Folder fromFolder, Folder toFolder)
        {
            // Checked before any write, because writing the first file would itself make toFolder
            // exist and defeat the check.
            ThrowIfFolderAlreadyExists(toFolder);

            foreach (var f in GetAllFilesInFolder(fromFolder).ToList())
                Write(new FullFile(toFolder, f.File), Read(f));

            // Registered after the files are written, so toFolder exists even when fromFolder has
            // no direct files.
            Create(toFolder);
        }

        public void MoveAllFiles(Folder fromFolder, Folder toFolder)
        {
            // Creates the target first, so it exists even when fromFolder holds no files. Move
            // then refuses any target file that already exists.
            Create(toFolder);

            foreach (var f in GetAllFilesInFolder(fromFolder).ToList())
                Move(f, new FullFile(toFolder, f.File));

            // Re-registers fromFolder after its direct files leave. Without this, a folder known
            // only through those files would stop existing, and the GetAllSubfolders call below
            // would throw DirectoryNotFoundException.
            Create(fromFolder);

            foreach (var folder in GetAllSubfolders(fromFolder).ToList())
                MoveAllFiles(folder, GetSubFolder(toFolder, folder.Name));
        }

        public Folder GetUnusedSubFolder(Folder withinThisFolder)
        {
            // A fresh GUID name is not checked against existing folders.
            return GetSubFolder(withinThisFolder, Guid.NewGuid().ToString());
        }

        public FullFile GetUnusedFile(Folder withinThisFolder)
        {
            return new FullFile(withinThisFolder, new File(Guid.NewGuid().ToString()));
        }

        public Folder GetSubFolder(Folder folder, string name)
        {
            return folder.GetSubFolder(name);
        }

        public IEnumerable<Folder> GetAllSubfolders(Folder folder)
        {
            ThrowIfFolderDoesNotExist(folder);

            // A registered folder counts as direct when rebuilding it from folder plus its own
            // Name gives the same path string.
            Func<Folder, bool> isDirectSubfolder = f => GetSubFolder(folder, f.Name).Value == f.Value;

            // Combines the first level below folder on each stored file's path with the matching
            // registered folders, and removes duplicates through Folder equality. The query is
            // lazy, so callers that change state while iterating snapshot it with ToList.
            return _files.Keys.Select(f => GetDirectSubfolderOnPath(folder, f.Folder)).Where(f => f != null).Concat(_additionalFolders.Where(isDirectSubfolder)).Distinct();
        }

        private Folder GetDirectSubfolderOnPath(Folder folder, Folder descendant)
        {
            // Matches on the raw path string.
            if (!descendant.Value.StartsWith(folder.Value))
                return null;

            // Takes the first non-empty segment of the remainder. For example, folder "C:\a" and
            // descendant "C:\a\b\c" leave "\b\c", which splits to "b" and "c", so the segment is
            // "b".
            var segment = descendant.Value.Substring(folder.Value.Length)
                .Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries)
                .FirstOrDefault();
            // A descendant equal to folder leaves no segment, so a folder is never reported as its
            // own subfolder.
            if (segment == null)
                return null;

            var candidate = GetSubFolder(folder, segment);
            // The candidate from GetSubFolder is kept only if the descendant path actually starts
            // with it.
            return descendant.Value.StartsWith(candidate.Value) ? candidate : null;
        }

        public bool DoesFolderExist(Folder folder)
        {
            // A folder also exists when any stored file's folder path starts with its path string,
            // so every ancestor of a stored file exists without being registered.
            return _additionalFolders.Contains(folder) || _files.Keys.Any(f => f.Folder.Value.StartsWith(folder.Value));
        }

        public IEnumerable<Folder> GetRemovableDrives()
        {
            return _removableDrives;
        }

        public IEnumerable<FullFile> GetAllFilesInFolder(Folder fullFolderName)
        {
            // Returns only files directly inside the folder, using exact Folder equality. The
            // result is a lazy view of the keys.
            return _files.Keys.Where(k => k.Folder.Equals(fullFolderName));
        }

        private void ThrowIfFolderDoesNotExist(Folder folder)
        {
            if (!DoesFolderExist(folder))
                throw new DirectoryNotFoundException(folder);
        }

        private void ThrowIfFolderAlreadyExists(Folder path)
        {
            if (DoesFolderExist(path))
                throw new IOException("Folder already exists");
        }

        private void ThrowIfOnBlackList(FullFile filename)
        {
            // Predicates run in the order they were added, and the first that returns true stops
            // the check.
            if (_ioExceptionPredicates.Any(p => p(filename)))
            {
                throw new IOException(filename);
            }
        }

        public IEnumerable<FullFile> GetFilenames()
        {
            // Returns the live key collection, so it reflects later writes and deletes.
            return _files.Keys;
        }

        public void AddThrowIoExceptionPredicate(Func<FullFile, bool> predicate)
        {
            _ioExceptionPredicates.Add(predicate);
        }

        public void SetCreationTime(FullFile file, DateTime time)
        {
            // Does not require the file to exist. A time set for a missing file is reported only
            // once the file is written.
            if (_creationTimes.ContainsKey(file))
                _creationTimes[file] = time;
            else
                _creationTimes.Add(file, time);
        }

        public void AddRemovableDrive(Folder drive)
        {
            // Duplicates are allowed. Remove takes out only the first matching entry.
            _removableDrives.Add(drive);
        }

        public void RemoveRemovableDrive(Folder drive)
        {
            _removableDrives.Remove(drive);
        }
    }
}
