/*
 * Wraps another serializer with a backup file beside each target. Before each save, the current
 * file is copied to a ".bak" name. If the save fails, the backup is copied back over the target.
 * If a load fails, the backup is restored and the load retried once. Backup and restore errors are
 * only logged, and copying and deleting go through the separate IFileIo.
 */
using System;
using FENVAVEL.Logging;
using FENVAVEL.Sys.FileIo;
using FENVAVEL.Sys.FileSerializer;

namespace FENVAVEL.Sys.FileSerializer
{
    public class BackupCreatingFileSerializer : IFileSerializer
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(BackupCreatingFileSerializer));

        private readonly IFileSerializer _wrappedFileSerializer;
        private readonly IFileIo _fileIo;

        public BackupCreatingFileSerializer(IFileSerializer wrappedFileSerializer, IFileIo fileIo)
        {
            _wrappedFileSerializer = wrappedFileSerializer;
            _fileIo = fileIo;
        }

        public bool DoesFileExist(FullFile filename)
        {
            return _wrappedFileSerializer.DoesFileExist(filename);
        }

        /// <summary>
        /// A failing wrapped save is caught and logged, so callers are not told that the save
        /// failed.
        /// </summary>
        public void Save<T>(FullFile filename, T item)
        {
            // When the target does not exist yet, the copy fails. That is only logged, and the
            // save goes ahead without a backup.
            CreateBackupFile(filename);
            try
            {
                _wrappedFileSerializer.Save(filename, item);
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error trying to save to '{0}'", filename);
                RestoreBackupFile(filename);
            }
        }

        private void RestoreBackupFile(FullFile filename)
        {
            try
            {
                var backupFilename = GetBackupFilename(filename);
                // The target is deleted before copying. If the copy then throws, the error is only
                // logged, and a successful delete stays in effect.
                _fileIo.Delete(filename);
                _fileIo.Copy(backupFilename, filename);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error trying to restore backup file from '{0}'", filename);
            }
        }

        private void CreateBackupFile(FullFile filename)
        {
            try
            {
                var backupFilename = GetBackupFilename(filename);
                // The old backup is removed first, so the copy starts from a fresh destination.
                _fileIo.Delete(backupFilename);
                _fileIo.Copy(filename, backupFilename);
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error trying to create backup file '{0}'", filename);
            }
        }

        public T Load<T>(FullFile filename)
        {
            try
            {
                return _wrappedFileSerializer.Load<T>(filename);
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error trying to load file '{0}'", filename);
                RestoreBackupFile(filename);
                // The retry is not caught, so a second failure reaches the caller.
                return _wrappedFileSerializer.Load<T>(filename);
            }
        }

        private static FullFile GetBackupFilename(FullFile filename)
        {
            // Appends ".bak" to the file's string form. A file shown as ".../settings.xml" backs
            // up to ".../settings.xml.bak".
            return FullFile.FromFullFilename($"{filename}.bak");
        }
    }
}
