/*
 * Opens an existing file for reading and writing and deletes it from disk when the stream is
 * disposed, so a temporary file lasts as long as its stream.
 */
using System;
using System.IO;
using FENVAVEL.Logging;

namespace Calrevel.IO
{
    /// <summary>
    /// A filestream that deletes its own file reference when the stream is disposed.
    /// </summary>
    public class SelfDeletingFileStream : FileStream
    {
        private string fileName;

        public SelfDeletingFileStream(string tempFile) : base(tempFile, FileMode.Open, FileAccess.ReadWrite)
        {
            fileName = tempFile;
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first so the file handle is released before the delete; a failed
            // delete is only logged, never thrown.
            base.Dispose(disposing);
            try
            {
                if (File.Exists(fileName)) File.Delete(fileName);
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception deleting temporary file: " + ex.Message);
            }
        }
    }
}
