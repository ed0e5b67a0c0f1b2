/*
 * Packs the system's configuration files, and optionally the still images in use, into a zip
 * archive, and restores such an archive into the data root. Backup cancels scripts, saves the
 * SystemMgr, collects the existing root files and used images, zips them into a cache or temp
 * file, then copies or moves that file to the destination. Restore checks the extension, system
 * and firmware state, then extracts only the entries IsSupportedFile accepts. Progress goes out as
 * UDP broadcasts of one percent byte followed by one byte per message character. ProgressReceived
 * opens a shared static listener on the first subscription and closes it when the last handler is
 * removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Network;
using Calrevel.IO;
using Calrevel.SystemManager;

namespace Calrevel.Common
{
    public class BackupRestore
    {
        private static TraceQueue Log = new TraceQueue(typeof(BackupRestore));
        /// <summary>
        /// Created once at type initialisation. Backups that include stills are written here and
        /// copied out rather than moved, so the file stays behind after each backup.
        /// </summary>
        public static string BackupCacheFile = Path.GetTempFileName();
        private static readonly string[] RootFiles = { "FrameConfiguration.xml", "SystemConfiguration.xml", "Scripts.xml" };
        public const string DefaultFileName = "RestoreOnStartup.sprojx";

        /// <summary>
        /// When false, writeUdpStatus sends nothing and still reports success.
        /// </summary>
        public static bool EnableStatusBroadcasts { get; set; } = true;
        protected const int LocalPort = 11129;
        /// <summary>
        /// Broadcast destination port for status packets, and also the port the receiver binds, so
        /// a listener on this machine hears broadcasts from the sender.
        /// </summary>
        protected const int TxPort = 11130;
        protected static UdpClient txClient;
        /// <summary>
        /// Serves both as the throttle interval in milliseconds and as a percent threshold: a
        /// percent of 100 or more bypasses the throttle and marks completion.
        /// </summary>
        const int minMsDelayBetweenUdpUpdates = 100;
        private static DateTime lastUdpUpdate;
        private static UdpClient rxClient;
        private IAsyncResult rxIAResult;

        /// <summary>
        /// A missing file counts as success; false only when the delete throws.
        /// </summary>
        public static bool ResetCacheFile()
        {
            try
            {
                if (File.Exists(BackupCacheFile))
                    File.Delete(BackupCacheFile);
            }
            catch (Exception ex)
            {
                Log.Error("Exception deleting cache file: " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false with an empty file name when sys is null. With stills the archive goes to
        /// the cache file; otherwise a fresh temp file name is returned.
        /// </summary>
        public static bool Backup(SystemMgr sys, bool saveStills, out string fileName)
        {
            if (sys == null)
            {
                fileName = string.Empty;
                return false;
            }
            fileName = saveStills ? BackupCacheFile : Path.GetTempFileName();
            return Backup(fileName, sys, saveStills);
        }

        public static bool Backup(string fileName, SystemMgr sys, bool saveStills)
        {
            if (sys == null)
                return false;

            var dataFolder = Constants.DataRoot;
            var imagesFolder = Constants.ImageFolder;

            var fileFolder = System.IO.Path.GetDirectoryName(fileName);
            // Refuses a destination whose folder equals the data root (case-insensitive), since
            // the archive is built from files in that folder.
            if (fileFolder.EqualsIgnoreCase(dataFolder))
            {
                var warning = $"Backup files cannot be saved to the main data directory ({dataFolder}).";
                Log.Warn(warning);
                return false;
            }

            // Scripts are stopped and the system saved before files are gathered, so the archive
            // holds the current state; a failed save aborts the backup.
            sys.CancelTrigger();
            sys.DisconnectLayersFromScripts();

            if (!sys.Save())
            {
                Log.Warn("Failed to Save SystemMgr.  Backup failed.");
                return false;
            }

            List<string> dataFiles = new List<string>();
            dataFiles.AddRange(RootFiles.Select(f => System.IO.Path.Combine(Constants.DataRoot, f)));
            // Root files that do not exist are dropped silently.
            dataFiles.RemoveAll(f => !File.Exists(f));

            if (saveStills && Directory.Exists(imagesFolder))
            {
                foreach (var usedImage in sys.GetUsedImages())
                {
                    // Each used image is looked up by file name alone in the images folder;
                    // missing files and repeats are skipped.
                    string testFile = Path.Combine(imagesFolder, Path.GetFileName(usedImage));
                    if (File.Exists(testFile) && !dataFiles.Contains(testFile))
                        dataFiles.Add(testFile);
                }
            }

            return zip(fileName, saveStills, dataFiles);
        }

        public static bool Restore(string fileName, SystemMgr sys)
        {
            // check for invalid file type
            if (!fileName.EndsWith(".sprojx"))
            {
                Log.Warn("Invalid backup project file extension, expected .sprojx");
                return false;
            }

            // check for sys not available
            if (sys == null)
            {
                Log.Warn("SystemMgr was null, unable to restore.");
                return false;
            }

            if (sys.HAL.FirmwareOperationInProgress)
            {
                Log.Warn($"Restore operation is not valid while a firmware update operation is in progress.");
                return false;
            }

            if (!File.Exists(fileName))
            {
                Log.Warn("Specified file did not exist, unable to restore.");
                return false;
            }

            // cancel any scripts
            sys.CancelTrigger();
            sys.DisconnectLayersFromScripts();

            // Returns only the extraction result; nothing in this method reloads the SystemMgr.
            return unzip(fileName);
        }

        protected static bool zip(string zipFileName, bool useCacheFile, List<string> dataFiles)
        {
            var processStartTS = DateTime.Now;

            // With the cache flag the archive is built in the cache file; otherwise in a new temp
            // file that the finally block removes.
            string backupFile = (useCacheFile ? BackupCacheFile : Path.GetTempFileName());

            try
            {
                ZipPackager.Archive(
                    backupFile,
                    dataFiles,
                    Constants.DataRoot,
                    p => writeUdpStatus(p, "Processing backup files..."));

                // if destination file does not equal cache / temp file, move it
                if (!backupFile.Equals(zipFileName, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (File.Exists(zipFileName))
                    {
                        Log.Info($"Deleting preexisting destination file.");
                        File.Delete(zipFileName);
                    }
                    if (useCacheFile)
                    {
                        Log.Info($"Copying cache file.");
                        File.Copy(backupFile, zipFileName);
                    }
                    else
                    {
                        Log.Info($"Moving temp file.");
                        File.Move(backupFile, zipFileName);
                    }
                }

                // Passing 100 as the percent skips the throttle, so the completion message is
                // always sent.
                writeUdpStatus(minMsDelayBetweenUdpUpdates, "File Backup Completed...");
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Exception processing backup: " + ex.Message);
                // A failed cache archive is deleted so that a partial file is not left behind as
                // the cache.
                if (useCacheFile)
                    ResetCacheFile();
                return false;
            }
            finally
            {
                // After a successful Move the temp file is gone, so the existence check stops a
                // second delete.
                if (!useCacheFile && File.Exists(backupFile))
                    File.Delete(backupFile);

                var processTime = DateTime.Now.Subtract(processStartTS);
                Log.Info($"Backup process completed in {processTime}");
            }
        }

        protected static bool unzip(string zipFile)
        {
            var processStartTS = DateTime.Now;
            try
            {
                ZipPackager.Extract(
                    zipFile,
                    Constants.DataRoot,
                    p => writeUdpStatus(p, (p < minMsDelayBetweenUdpUpdates ? "Processing restore files..." : "File Restore Completed...")),
                    IsSupportedFile);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Exception processing restore: " + ex.Message);
                return false;
            }
            finally
            {
                var processTime = DateTime.Now.Subtract(processStartTS);
                Log.Info($"Restore unzip process completed in {processTime}");
            }
        }

        /// <summary>
        /// Checks run in this order: any entry in an "Edids" folder is accepted, even with no
        /// extension; anything else needs a dot; a root file must match its whole name, so the same
        /// file in a subfolder fails; anything in "Images" is accepted. Example: "Edids/panel" is
        /// true and "Other/a.xml" is false.
        /// </summary>
        private static bool IsSupportedFile(string fileName)
        {

            string folder = System.IO.Path.GetDirectoryName(fileName);
            if (folder.EqualsIgnoreCase("Edids"))
                return true;

            if (fileName.IsNullOrEmpty() || !fileName.Contains("."))
            {
                return false;
            }

            if (RootFiles.Any(f => f.EqualsIgnoreCase(fileName)))
                return true;

            if (folder.EqualsIgnoreCase("Images"))
                return true;

            return false;
        }

        /// <summary>
        /// The sender is created on first use, bound to the first local address (or any address) on
        /// LocalPort, and connected to the broadcast address on TxPort.
        /// </summary>
        protected static bool writeUdpStatus(int percent, string message, params object[] args)
        {
            if (!EnableStatusBroadcasts)
                return true;

            try
            {
                if (txClient == null)
                {
                    IPEndPoint ep = new IPEndPoint(NetworkStatusMgr.GetFirstLocalIPAddress() ?? IPAddress.Any, LocalPort);
                    txClient = new UdpClient(ep);
                    txClient.Connect(new IPEndPoint(IPAddress.Broadcast, TxPort));
                }

                // Below 100 percent, a packet that comes within 100 ms of the previous one is
                // dropped but still reported as success.
                if (percent < minMsDelayBetweenUdpUpdates)
                {
                    // rate limit so we don't overwhelm the client progress bar with updates
                    if (DateTime.Now.Subtract(lastUdpUpdate).TotalMilliseconds < minMsDelayBetweenUdpUpdates)
                        return true;
                }

                var strMsg = string.Format(message, args); 
                var strLen = strMsg.Length;
                byte[] packet = new byte[strLen + 1];
                // The percent keeps only its low byte, and each character keeps only its low byte,
                // so 'é' (0xE9) survives while '€' (0x20AC) arrives as 0xAC.
                packet[0] = (byte)percent;
                for (int i = 0; i < strLen; i++)
                    packet[i + 1] = (byte)strMsg[i];
                txClient.Send(packet, packet.Length);

                lastUdpUpdate = DateTime.Now;
                return true;
            }
            catch (Exception ex)
            {
                Log.Warn($"Exception updating UDP status: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// The first subscription binds the static receiver to the first local address on TxPort
        /// and starts an asynchronous receive. With no local address, the handler is still added
        /// but nothing listens. A setup failure closes any half-built socket.
        /// </summary>
        public event BackupRestoreEventHandler ProgressReceived
        {
            add
            {
                if (rxClient == null)
                {
                    try
                    {
                        var localIP = NetworkStatusMgr.GetFirstLocalIPAddress();
                        if (localIP != null)
                        {
                            var localEP = new IPEndPoint(localIP, TxPort);
                            rxClient = new UdpClient(localEP);
                            rxIAResult = rxClient.BeginReceive(onReceive, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceQueue.Warn(this, $"Exception initializing RX Client: {ex.Message}");
                        if (rxClient != null)
                        {
                            rxClient.Close();
                            rxClient = null;
                        }
                    }
                }
                progressReceived += value;
            }
            remove
            {
                progressReceived -= value;
                // The socket is closed only when the last handler leaves, because every instance
                // shares the same static event and socket.
                if (progressReceived == null)
                {
                    if (rxClient != null)
                    {
                        try
                        {
                            rxClient.Close();
                        }
                        catch (Exception ex)
                        {
                            TraceQueue.Warn(this, $"Exception shutting down RX Client: {ex.Message}");
                        }
                        finally
                        {
                            rxClient = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Static backing event, so handlers added through any instance all receive every packet.
        /// </summary>
        private static event BackupRestoreEventHandler progressReceived;
        /// <summary>
        /// Decodes the packet format that writeUdpStatus produces (first byte is the percent, each
        /// later byte is one character) and passes the sender's address to the handlers.
        /// </summary>
        protected void onReceive(IAsyncResult ar)
        {
            // Returns without re-arming once the receiver has been closed, which ends the receive
            // loop.
            if (rxClient == null || rxClient.Client == null)
                return;

            try
            {
                var ep = new IPEndPoint(IPAddress.Any, TxPort);
                var bytes = rxClient.EndReceive(ar, ref ep);

                // An empty datagram is ignored, and the finally block still re-arms the receive.
                if (bytes == null || bytes.Length == 0)
                    return;

                var percent = bytes[0];
                var strLen = bytes.Length - 1;
                var sb = new StringBuilder(strLen);
                for (int i = 0; i < strLen; i++)
                    sb.Append((char)bytes[i + 1]);

                if (progressReceived != null)
                    progressReceived(ep.Address, percent, sb.ToString());
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, $"Exception receiving response from backup / restore process: {ex.Message}");
            }
            finally
            {
                // Re-arms the receive while the socket is open, so one bad packet does not end listening.
                var client = rxClient;
                if (client != null && client.Client != null)
                {
                    try
                    {
                        // The socket can be closed between the check and this call; the resulting
                        // ObjectDisposedException ends listening quietly.
                        client.BeginReceive(onReceive, null);
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }
        }
    }
}
