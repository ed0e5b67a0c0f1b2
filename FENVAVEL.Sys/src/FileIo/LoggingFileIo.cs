/*
 * Decorates another IFileIo: every member forwards to the wrapped instance and, while logging is
 * enabled, traces one line per call. Each line holds the member name, the quoted arguments and,
 * for value-returning members, the result. Each member calls Log0, Log1 or Log2 by argument count.
 * Those helpers read the calling member's name through CallerMemberName and hand everything to
 * LogBase. The line is written only after the wrapped call returns, so a call that throws leaves
 * no trace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FENVAVEL.Logging;

namespace FENVAVEL.Sys.FileIo
{
    /// <summary>
    /// The debugger steps over these members, so stepping into a file call lands in the wrapped
    /// implementation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public class LoggingFileIo : IFileIo
    {
        /// <summary>
        /// Set to true by the constructor. When false, LogBase calls straight through without
        /// building any strings.
        /// </summary>
        public bool IsLoggingEnabled { get; set; }
        /// <summary>
        /// Static, so all instances share one trace queue.
        /// </summary>
        public static readonly TraceQueue Log = new TraceQueue(typeof(LoggingFileIo));

        private readonly IFileIo _actualFileIo;

        public LoggingFileIo(IFileIo actualFileIo)
        {
            _actualFileIo = actualFileIo;
            IsLoggingEnabled = true;
        }

        /// <summary>
        /// Callers never pass name. The compiler fills in the calling member, for example
        /// "GetTempFile".
        /// </summary>
        private T Log0<T>(Func<IFileIo, T> work, [CallerMemberName] string name = null)
        {
            return LogBase(work, true, name);
        }

        private T Log1<T>(Func<IFileIo, T> work, string arg, [CallerMemberName] string name = null)
        {
            return LogBase(work, true, name, arg);
        }

        private void Log1(Action<IFileIo> work, string arg, [CallerMemberName] string name = null)
        {
            // Adapts a void call by returning a dummy 0 and passing hasReturn false, so the 0 is
            // never logged.
            LogBase(f => { work(f); return 0; }, false, name, arg);
        }

        private T Log2<T>(Func<IFileIo, T> work, string arg1, string arg2, [CallerMemberName] string name = null)
        {
            return LogBase(work, true, name, arg1, arg2);
        }

        private void Log2(Action<IFileIo> work, string arg1, string arg2, [CallerMemberName] string name = null)
        {
            LogBase(f => { work(f); return 0; }, false, name, arg1, arg2);
        }

        private T LogBase<T>(Func<IFileIo, T> work, bool hasReturn, string name, params string[] args)
        {
            if (!IsLoggingEnabled)
                return work(_actualFileIo);

            // Null arguments become empty, and each argument is cut to its first 260 characters
            // before joining. For example, arguments "a" and "b" join to a', 'b.
            var argsString = string.Join("', '", args.Select(a => (a??"").Substring(0, Math.Min(260, (a??"").Length))));
            // Adds the outer quotes only when there are arguments. So Copy gives "Copy('a', 'b')",
            // while GetTempFile gives "GetTempFile()".
            var arg = $"{name}({(args.Length == 0 ? "" : "'")}{argsString}{(args.Length == 0 ? "" : "'")})";
            // Runs before logging. An exception propagates from here and skips the trace.
            var result = work(_actualFileIo);
            var resultString = result == null ? "null" : result.ToString();
            // For example, DoesFileExist returning true adds " = True". Void calls add nothing.
            var returnString = hasReturn ? $" = {resultString.Substring(0, Math.Min(260, resultString.Length))}" : "";
            Log.Trace($"{arg}{returnString}");

            return result;
        }

        public bool DoesFileExist(FullFile filename) => Log1(f => f.DoesFileExist(filename), filename);
        public void Create(FullFile fullPath) => Log1(f => f.Create(fullPath), fullPath);
        public bool CanRead(FullFile fullFile) => Log1(f => f.CanRead(fullFile), fullFile);

        public string Read(FullFile filename) => Log1(f => f.Read(filename), filename);
        public void ReadStream(FullFile fullFile, Action<Stream> work) => Log1(f => f.ReadStream(fullFile, work), fullFile);
        public T ReadStream<T>(FullFile fullFile, Func<Stream, T> work) => Log1(f => f.ReadStream(fullFile, work), fullFile);
        public byte[] ReadBytes(FullFile filename) => Log1(f => f.ReadBytes(filename), filename);
        public Task<byte[]> ReadBytesAsync(FullFile filename) => Log1(f => f.ReadBytesAsync(filename), filename);

        public void Write(FullFile filename, string content) => Log2(f => f.Write(filename, content), filename, content);
        /// <summary>
        /// The array's ToString gives its type name, so the byte content itself is not logged.
        /// </summary>
        public void Write(FullFile filename, byte[] content) => Log2(f => f.Write(filename, content), filename, content.ToString());
        public void WriteStream(FullFile fullFile, Action<Stream> work) => Log1(f => f.WriteStream(fullFile, work), fullFile);
        public T WriteStream<T>(FullFile fullFile, Func<Stream, T> work) => Log1(f => f.WriteStream(fullFile, work), fullFile);
        public void Append(FullFile filename, string content) => Log2(f => f.Append(filename, content), filename, content);
        public void Copy(FullFile sourceFilename, FullFile destinationFilename) => Log2(f => f.Copy(sourceFilename, destinationFilename), sourceFilename, destinationFilename);

        public DateTime GetCreationTime(FullFile file) => Log1(f => f.GetCreationTime(file), file);

        public void Delete(FullFile filename) => Log1(f => f.Delete(filename), filename);
        public bool DoesFolderExist(Folder folder) => Log1(f => f.DoesFolderExist(folder), folder);
        public void Create(Folder path) => Log1(f => f.Create(path), path);
        public void Delete(Folder folder) => Log1(f => f.Delete(folder), folder);
        public void Move(Folder fromFolder, Folder toFolder) => Log2(f => f.Move(fromFolder, toFolder), fromFolder, toFolder);
        public void Copy(Folder fromFolder, Folder toFolder) => Log2(f => f.Copy(fromFolder, toFolder), fromFolder, toFolder);
        public void MoveAllFiles(Folder fromFolder, Folder toFolder) => Log2(f => f.MoveAllFiles(fromFolder, toFolder), fromFolder, toFolder);
        public Folder GetUnusedSubFolder(Folder withinThisFolder) => Log1(f => f.GetUnusedSubFolder(withinThisFolder), withinThisFolder);
        public FullFile GetUnusedFile(Folder withinThisFolder) => Log1(f => f.GetUnusedFile(withinThisFolder), withinThisFolder);
        public Folder GetSubFolder(Folder folder, string name) => Log2(f => f.GetSubFolder(folder, name), folder, name);
        /// <summary>
        /// A returned sequence is logged through its ToString and is not enumerated here. Lazy
        /// results are evaluated later by the caller.
        /// </summary>
        public IEnumerable<Folder> GetRemovableDrives() => Log0(f => f.GetRemovableDrives());
        public IEnumerable<FullFile> GetAllFilesInFolder(Folder fullFolderName) => Log1(f => f.GetAllFilesInFolder(fullFolderName), fullFolderName);
        public IEnumerable<Folder> GetAllSubfolders(Folder folder) => Log1(f => f.GetAllSubfolders(folder), folder);
        public void Move(FullFile source, FullFile target) => Log2(f => f.Move(source, target), source, target);
        public FullFile GetTempFile() => Log0(f => f.GetTempFile());
    }
}
