/*
 * Pushes a firmware file to one or more nodes through QFTClient and asks each node to reboot,
 * reporting through two events. Update checks its inputs. VerifyOrGenerateHashSum then checks a
 * sidecar .sha256sum file or writes a temporary one. Parallel.For next runs UpdateNode per
 * address, which connects, uploads through SendFirmwareFile, compares the remote SHA-256 with the
 * local one and reboots. All workers share _progress, _updateCount and _serverIds, so every
 * transfer reports through UpdateProgress, which ignores values lower than the last one reported.
 */
using FENVAVEL.Echo.Network;
using FENVAVEL.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace FENVAVEL.Echo
{
    public class EchoUpdater
    {
        /// <summary>
        /// Number of nodes currently inside UpdateNode; UpdateProgress reads it to hold progress at
        /// 99 while more than one transfer is running.
        /// </summary>
        private int _updateCount;
        /// <summary>
        /// Server ids of nodes already handled in this run, guarded by a lock so two addresses
        /// reaching the same node don't upload twice.
        /// </summary>
        private List<Guid> _serverIds = new List<Guid>();
        /// <summary>
        /// Last percentage sent through StatusProgress; UpdateProgress refuses to report anything
        /// lower, so callers reset it to 0 directly before a new phase.
        /// </summary>
        private byte _progress;
        private string _firmwareFile;
        /// <summary>
        /// Path of the sidecar hash file or of a generated temp file holding the lowercase hex
        /// digest; it is uploaded beside the firmware.
        /// </summary>
        private string _hashFile;

        public event Action<string> StatusMessage;
        public event Action<byte> StatusProgress;
        
        public bool IsUpdating { get; private set; }

        public EchoUpdater()
        {
        }

        public void Update(string firmwareFile, params string[] ipAddresses)
        {
            if (string.IsNullOrEmpty(firmwareFile))
            {
                UpdateStatus("Error: Firmware file path is missing.");
                return;
            }

            if (!File.Exists(firmwareFile))
            {
                UpdateStatus("Error: Firmware file does not exist.");
                return;
            }

            if (ipAddresses == null || ipAddresses.Length == 0)
            {
                UpdateStatus("Error: No IP address is defined.");
                return;
            }

            // Per-run state is reset here so one instance can serve successive calls.
            IsUpdating = true;
            _firmwareFile = firmwareFile;
            _updateCount = 0;
            _progress = 0;
            _serverIds.Clear();
            UpdateProgress(0, 100);

            // A null result means the sidecar did not match or hashing threw; the error was
            // already reported, so the run just stops.
            _hashFile = VerifyOrGenerateHashSum(firmwareFile);
            if (string.IsNullOrEmpty(_hashFile) || !File.Exists(_hashFile))
            {
                IsUpdating = false;
                return;
            }

            // Hashing drove the bar to 100, so it is reset here; without this the check in
            // UpdateProgress would suppress all transfer progress.
            _progress = 0;
            UpdateProgress(0, 100);
            // Each address runs on its own worker and Parallel.For returns only when all have
            // finished; exceptions are caught per address so one failing node doesn't stop the
            // others.
            Parallel.For(0, ipAddresses.Length, (i) =>
            {
                try
                {
                    if (IPAddress.TryParse(ipAddresses[i], out IPAddress ipAddress))
                    {
                        // update node
                        Interlocked.Increment(ref _updateCount);
                        UpdateNode(ipAddress);
                        Interlocked.Decrement(ref _updateCount);
                    }
                    else UpdateStatus($"Error: Invalid IP Address: {ipAddresses[i]}");
                }
                catch (Exception ex)
                {
                    UpdateStatus($"Error {ex.GetType().Name} while updating the node: {ex.Message}");
                }
            });

            // A generated hash lives in the temp directory and is removed, while a sidecar next to
            // the firmware shares its directory and is kept.
            if (Path.GetDirectoryName(_firmwareFile) != Path.GetDirectoryName(_hashFile))
                File.Delete(_hashFile);
            UpdateProgress(100, 100);
            IsUpdating = false;
        }

        private string VerifyOrGenerateHashSum(string firmwareFile)
        {
            try
            {
                string hashFile = firmwareFile + ".sha256sum";
                var fi = new FileInfo(firmwareFile);
                var fileSize = fi.Length;

                // determine hash calculation time
                int hashCalcTime = (int)((decimal)fileSize / 1024 / 86);

                bool verified = false;

                // When a sidecar exists it must match; a mismatch returns null rather than falling
                // back to generating a new hash.
                if (File.Exists(hashFile))
                {
                    // verify the firmware using the provided .sha256sum file
                    Task.Run(() => RunProgress(hashCalcTime));
                    verified = VerifyFirmware(firmwareFile, hashFile);
                    StopProgress();
                    if(!verified) return null;
                }

                // Reached only when no sidecar exists, because a failed verification has already
                // returned.
                if (!verified)
                {
                    // Generate the SHA-256 hash sum of the firmware file
                    UpdateStatus("Generating SHA-256 hash sum for the firmware file...");
                    Task.Run(() => RunProgress(hashCalcTime));
                    hashFile = CreateHashSum(firmwareFile);
                    StopProgress();
                }
                return hashFile;
            }
            catch (Exception ex) 
            {
                UpdateStatus($"Error {ex.GetType().Name} while verifying hash sum: {ex.Message}"); 
            }
            return null;
        }

        private bool UpdateNode(IPAddress ipAddress)
        {
            var qftClient = new QFTClient();
            try
            {
                // The port is fixed; a failed connection is reported and counts as a failed node.
                if (!qftClient.Connect(ipAddress, 11125, false))
                {
                    UpdateStatus($"Could not connect to node {ipAddress}");
                    return false;
                }

                // ServerId identifies the node independently of the address used; an empty id
                // cannot be deduplicated and is let through.
                lock (_serverIds)
                {
                    if (!qftClient.ServerId.IsEmpty())
                    {
                        if (_serverIds.Contains(qftClient.ServerId))
                        {
                            UpdateStatus($"Node {ipAddress} is already updating.");
                            return false;
                        }
                        _serverIds.Add(qftClient.ServerId);
                    }
                }

                // send firmware file to node
                if (!SendFirmwareFile(qftClient)) return false;

                //reboot the node
                UpdateStatus($"Rebooting node {ipAddress}.");
                Thread.Sleep(3000);

                // A failed reboot command still returns true because the firmware is already on
                // the node; the message tells the user to power cycle instead.
                if (qftClient.RebootSystem()) UpdateStatus($"Update is processing on node {ipAddress}.");
                else UpdateStatus($"Failed to send reboot command to node {ipAddress}. Wait 2 minutes, then power cycle to start the update process.");
                return true;
            }
            catch (Exception ex)
            {
                UpdateStatus($"Error {ex.GetType().Name} while updating node {ipAddress}: {ex.Message}"); 
            }
            finally
            {
                qftClient.Close();
            }
            return false;
        }

        private bool SendFirmwareFile(QFTClient qftClient)
        {
            try
            {
                UpdateStatus($"Transferring firmware file to node {qftClient.ServerIPAddress}. Please wait...");
                // Remote names come from the local name with its extension replaced, so
                // "image.bin" is stored as "image.efw" and its hash as "image.efw.sha256sum",
                // whatever the local hash file is called.
                var name = Path.GetFileNameWithoutExtension(_firmwareFile);
                var efw = name + ".efw";
                var sha = efw + ".sha256sum";

                // UpdateProgress receives the byte counts of this transfer; the hash file is sent
                // without progress.
                bool sucess = qftClient.SendFile(_firmwareFile, efw, UpdateProgress);
                if (!sucess) UpdateStatus($"Failed to send {efw} to node {qftClient.ServerIPAddress}. Please try again.");
                else
                {
                    Thread.Sleep(1000);
                    sucess = qftClient.SendFile(_hashFile, sha, null);
                }
                if (!sucess) UpdateStatus($"Failed to send {sha} to node {qftClient.ServerIPAddress}. Please try again.");
                else
                {
                    // Node waits a second before calculating the hash sum
                    UpdateStatus($"Verifying the remote firmware file sent to node {qftClient.ServerIPAddress}.");
                    Thread.Sleep(1000);

                    // verify remote firmware file
                    var hashVerify = File.ReadAllText(_hashFile).Trim().ToLower();
                    var hash = qftClient.GetSHA256Hash(efw);
                    string hashSum = BitConverter.ToString(hash, 0, hash.Length).Replace("-", string.Empty).ToLower();
                    if (hashVerify != hashSum)
                    {
                        sucess = false;
                        UpdateStatus($"Could not verify the remote firmware file sent to node {qftClient.ServerIPAddress}. Please try again.");
                        qftClient.DeleteFile(efw);
                        qftClient.DeleteFile(sha);
                    }
                }
                if(sucess) UpdateStatus($"Firmware uploaded to node {qftClient.ServerIPAddress}.");
                return sucess;
            }
            catch (Exception ex) 
            {
                UpdateStatus($"Error {ex.GetType().Name} while sending firmware to node {qftClient.ServerIPAddress}: {ex.Message}"); 
            }
            return false;
        }

        private string CreateHashSum(string firmwareFile)
        {
            // The digest goes to a fresh temp file so the firmware directory is left unchanged;
            // Update deletes it afterwards.
            string hashFile = Path.GetTempFileName();
            using SHA256 mySHA256 = SHA256.Create();
            using FileStream fileStream = File.OpenRead(firmwareFile);
            byte[] hashValue = mySHA256.ComputeHash(fileStream);
            // Lowercase hex without dashes, the same format VerifyFirmware and SendFirmwareFile
            // compare against after trimming and lowercasing the file text.
            string hashSum = BitConverter.ToString(hashValue, 0, hashValue.Length).Replace("-", string.Empty).ToLower();
            File.WriteAllText(hashFile, hashSum);
            return hashFile;
        }
        private bool VerifyFirmware(string firmwareFile, string hashFile)
        {
            // Trimming and lowercasing accepts uppercase digests and trailing newlines, but a
            // sidecar that also holds a file name after the hash will not match.
            string hashVerify = File.ReadAllText(hashFile).Trim().ToLower();
            using SHA256 mySHA256 = SHA256.Create();
            using FileStream fileStream = File.OpenRead(firmwareFile);
            UpdateStatus($"Verifying firmware file...");
            var  hash = mySHA256.ComputeHash(fileStream);
            string hashSum = BitConverter.ToString(hash, 0, hash.Length).Replace("-", string.Empty).ToLower();
            if (hashVerify == hashSum) return true;
            UpdateStatus($"Could not verify firmware file using {Path.GetFileName(hashFile)}.");
            return false;
        }

        private void UpdateStatus(string message)
        {
            StatusMessage?.Invoke(message);
        }

        private void UpdateProgress(long bytes, long totalBytes, string fileName = null)
        {
            // Floor of the percentage, e.g. 1,536 of 2,048 bytes gives 75; while several nodes are
            // in flight it stops at 99.
            var progress = (byte)Math.Floor(bytes / (decimal)totalBytes * 100);
            if (_updateCount > 1 && progress > 99) progress = 99;
            // Lower values are dropped, so interleaved transfers of several nodes show the
            // furthest one rather than jumping back.
            if (progress < _progress) return;
            _progress = progress;
            StatusProgress?.Invoke(_progress);
        }

        private void RunProgress(int timeMs)
        {
            Thread.Sleep(100);
            UpdateProgress(0, timeMs);
            // Steps are 16 ms apart and start at index 16, so for timeMs 1600 the loop runs i from
            // 16 to 99 and reports 16 % up to 99 %; it quits once _progress reaches 99 or
            // StopProgress has set 100.
            int count = timeMs / 16;
            for (int i = 16; i < count; i++)
            {
                Thread.Sleep(16);
                if(_progress < 99) UpdateProgress(i * 16, timeMs);
                else return;
            }
        }
        private void StopProgress()
        {
            // Forcing 100 makes the animation loop see _progress at 99 or more and exit.
            UpdateProgress(100, 100);
            Thread.Sleep(50);
        }
    }
}
