/*
 * Abstracts the file and folder calls the program makes, addressing files as FullFile and folders
 * as Folder so callers never join paths themselves. Reads and writes come as whole text, whole
 * bytes, or a callback given an open stream. The folder helpers move, copy and list contents and
 * hand out fresh names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace FENVAVEL.Sys.FileIo
{
    /// <summary>
    /// File and folder operations, so the file system can be swapped for a test double.
    /// </summary>
    public interface IFileIo
    {
        bool DoesFileExist(FullFile filename);
        void Create(FullFile fullPath);
        bool CanRead(FullFile fullFile);

        string Read(FullFile filename);
        /// <summary>
        /// The stream is only lent to work: SystemFileIo closes it as soon as work returns, so work
        /// must be done with it by then.
        /// </summary>
        void ReadStream(FullFile fullFile, Action<Stream> work);
        T ReadStream<T>(FullFile fullFile, Func<Stream, T> work);
        byte[] ReadBytes(FullFile filename);
        Task<byte[]> ReadBytesAsync(FullFile filename);

        void Write(FullFile filename, string content);
        void Write(FullFile filename, byte[] content);
        void WriteStream(FullFile fullFile, Action<Stream> work);
        T WriteStream<T>(FullFile fullFile, Func<Stream, T> work);
        void Append(FullFile filename, string content);
        void Copy(FullFile sourceFilename, FullFile destinationFilename);

        DateTime GetCreationTime(FullFile file);

        void Delete(FullFile filename);
        bool DoesFolderExist(Folder folder);
        void Create(Folder path);
        void Delete(Folder folder);
        void Move(Folder fromFolder, Folder toFolder);
        void Copy(Folder fromFolder, Folder toFolder);
        void MoveAllFiles(Folder fromFolder, Folder toFolder);
        /// <summary>
        /// Only a name is produced; SystemFileIo creates nothing on disk here.
        /// </summary>
        Folder GetUnusedSubFolder(Folder withinThisFolder);
        FullFile GetUnusedFile(Folder withinThisFolder);
        Folder GetSubFolder(Folder folder, string name);
        IEnumerable<Folder> GetRemovableDrives();
        IEnumerable<FullFile> GetAllFilesInFolder(Folder fullFolderName);
        IEnumerable<Folder> GetAllSubfolders(Folder folder);
        void Move(FullFile source, FullFile target);
        FullFile GetTempFile();
    }
}
