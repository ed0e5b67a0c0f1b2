using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;

namespace Calrevel.IO
{
    /// <summary>
    /// Handles file operations relating to local windows file system (Remote/Internet file system libraries not here)
    /// </summary>
    public static class FileSystemHelper
    {
        /// <summary>
        /// Generates a temporary file and returns this file path
        /// </summary>
        /// <returns>temporary file path</returns>
        public static string GetTempFileName()
        {
            // Path.GetTempFileName creates an empty file; it is deleted so callers receive a
            // unique, unused path.
            string file = Path.GetTempFileName();
            DeleteFile(file);
            return file;
        }

        /// <summary>
        /// Delete a file
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool DeleteFile(string path)
        {
            if (path.IsNotNullOrEmpty() && File.Exists(path))
            {
                try
                {
                    FileAttributes attr = File.GetAttributes(path);
                    // A read-only file cannot be deleted until that attribute is cleared.
                    if ((attr & FileAttributes.ReadOnly) > 0)
                    {
                        attr &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(path, attr);
                    }
                    File.Delete(path);
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(typeof(FileSystemHelper), ex.GetType().Name + " deleting file: " + path);
                    return false;
                }
            }
            // A missing path or file counts as success; false only means the delete threw.
            return true;
        }

        /// <summary>
        /// Modifies a given filename so that all non ascii chatacters are replaced by underscores.
        /// </summary>
        /// <param name="fullFilePath">full file path</param>
        /// <returns></returns>      
        public static string GetAsciiFileWithPath(string fullFilePath)
        {
            return Path.Combine(Path.GetDirectoryName(fullFilePath) ?? "", GetAsciiFileName(Path.GetFileName(fullFilePath)));
        }

        /// <summary>
        /// Modifies a given filename so that all non ascii chatacters are replaced by underscores.
        /// </summary>
        /// <param name="fileName">File Name Only (including its file extension if any).</param>
        /// <returns></returns>
        /// Method taken from: http://stackoverflow.com/questions/2026200/how-can-a-filename-be-modified-to-replace-ascii-characters-with-one-character on 05-03-2014
        public static string GetAsciiFileName(string fileName)
        {
            // Encoding.ASCII turns each non-ASCII character into '?', which is in the invalid set
            // on Windows and then becomes '_'.
            char[] invalidChars = Path.GetInvalidFileNameChars();

            // convert file name to ascii byte array
            byte[] fileNameAsciiBytes = Encoding.ASCII.GetBytes(fileName);

            // replace the invalid characters with underscores.
            for (int i = 0; i < fileNameAsciiBytes.Length; i++)
                if (invalidChars.Contains((char) fileNameAsciiBytes[i]))
                    fileNameAsciiBytes[i] = (byte) '_';

            // convert ascii byte array back to the string
            return Encoding.ASCII.GetString(fileNameAsciiBytes);
        }

        /// <param name="fileName">File Name Only (including its file extension if any).</param>
        /// <returns>true is it's ascii-compatible, false otherwise.</returns>
        public static bool IsFileNameAscii(string fileName)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();

            // convert file name to ascii byte array
            return !Encoding.ASCII.GetBytes(fileName).Any(t => invalidChars.Contains((char) t));
        }

        /// <summary>
        /// Delete a directory
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool DeleteDirectory(string path)
        {
            if (path.IsNotNullOrEmpty() && Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Delete all files in a directory
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool DeleteFilesInDirectory(string path)
        {
			bool success = true;
            if (path.IsNotNullOrEmpty() && Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path))
					success &= DeleteFile(file);
            }
			return success;
        }

		/// <summary>
		/// Deletes all files in the windows temp folder (with .tmp extension)
		/// </summary>
		public static void ClearWindowsTempFilesAsync() => Task.Run(() => ClearWindowsTempFiles());
		public static void ClearWindowsTempFiles()
		{
			var items = Directory.GetFiles(Path.GetTempPath(), "*.tmp");
			// Files are deleted in parallel and individual failures are only logged by DeleteFile.
			Parallel.ForEach(items, (file) => DeleteFile(file));
		}

        /// <summary>
        /// Create a randomly named temp directory
        /// </summary>
        /// <returns></returns>
        public static string CreateTempDirectory()
        {
            string path;
            do
            {
                // Names keep the first 10 hex digits of a new GUID, for example temp_3f2a9c01b7;
                // the loop retries on collision.
                path = Path.Combine(Path.GetTempPath(), "temp_" + Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 10));
            }
            while (Directory.Exists(path));

            Directory.CreateDirectory(path);

            return path;
        }

		/// <summary>
		/// Copy a file
		/// </summary>
		public static void CopyFile(string sourceFileName, string destFileName, bool overwrite = true)
		{
			// The names are compared ignoring case, so names differing only in case count as the
			// same file and the call does nothing.
			if (string.Equals(sourceFileName, destFileName, StringComparison.InvariantCultureIgnoreCase)) return;

			// If for some reason the directories don't exist, create them since CopyFile wont do that part.
			string parentFolder = Path.GetDirectoryName(destFileName);
			if (parentFolder.IsNotNullOrEmpty() && !Directory.Exists(parentFolder)) Directory.CreateDirectory(parentFolder);

			File.Copy(sourceFileName, destFileName, overwrite);
		}

		/// <summary>
		/// Move a file
		/// </summary>
		public static void MoveFile(string sourceFileName, string destFileName)
		{
			if (string.Equals(sourceFileName, destFileName, StringComparison.InvariantCultureIgnoreCase)) return;

			// If for some reason the directories don't exist, create them since CopyFile wont do that part.
			string parentFolder = Path.GetDirectoryName(destFileName);
			if (parentFolder.IsNotNullOrEmpty() && !Directory.Exists(parentFolder)) Directory.CreateDirectory(parentFolder);

			// The target is removed first because File.Move fails when the destination exists.
			DeleteFile(destFileName);
			File.Move(sourceFileName, destFileName);
		}

		/// <summary>
		/// Calculates the hash of a file
		/// </summary>
		/// <param name="file">The file whose hash will be calculated</param>
		/// <returns>A byte array containing the comparison data</returns>
		/// <remarks>You should cache this responsibly if calculating it multiple times</remarks>
		public static byte[] GetMD5Hash(string file)
		{
			// An empty array means missing, unreadable or failed; callers cannot tell these apart.
			if (file.IsNullOrEmpty() || !File.Exists(file)) return new byte[0];
			try
			{
				using (var md5 = MD5.Create())
				{
					using (var stream = File.OpenRead(file))
					{
						return md5.ComputeHash(stream);
					}
				}
			}
			catch { /*Don't care*/ }
			return new byte[0];
		}

		/// <summary>
		/// Tests whether we can open a file successfully
		/// </summary>
		/// <param name="file">The filename to test</param>
		/// <returns></returns>
		public static bool IsFileReadable(string file)
		{
			if (file.IsNullOrEmpty() || !File.Exists(file)) return false;
			try
			{
				using (var stream = File.OpenRead(file))
				{
					// Reading one byte proves read access, not only that the open succeeded.
					stream.ReadByte();
					return true;
				}
			}
			catch { /*Don't care*/ }
			return false;
		}
    }
}
