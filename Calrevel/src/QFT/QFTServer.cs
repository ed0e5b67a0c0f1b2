/*
 * Serves files under a root directory to TCP clients through a byte-level command protocol, and
 * reports changes in one watched folder through the FileChanged event. Startup first calls
 * Shutdown, then opens the listener, whose accept callback starts one task per connection and
 * re-arms itself while IsRunning is true; the watcher starts only if its folder exists. Each
 * session reads commands of the form '?CREx<path>\r', checks that the path stays under the root,
 * answers with a binary reply, and loops until the client leaves, stays idle for 60 seconds, or
 * IsRunning turns false. Uploads pass through a temporary file and are treated as Deflate data
 * once the session has sent CREG. Shutdown clears every FileChanged handler and waits up to 10
 * seconds for the shared clientCount to reach zero.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FENVAVEL.Echo.Common;
using FENVAVEL.Logging;
using Calrevel.IO;
using static FENVAVEL.Logging.TraceQueue;
using IOFile = System.IO.File;

namespace Calrevel.QFT
{
    /// <summary>
    /// Holds one listener and one watcher at a time; Startup replaces both and Shutdown nulls them,
    /// while sessions run on their own tasks and share only IsRunning, rootPath and the client
    /// counter.
    /// </summary>
    public class QFTServer
    {
        /// <summary>
        /// Size in bytes of each network read in receiveFile. It is static, so a change applies to
        /// every server instance.
        /// </summary>
        public static int BufferLength = 8 * 1024;
        private FileSystemWatcher fileSystemWatcher;
        private TcpListener listener = null;

        protected IPAddress addrin;
        protected int portin;
        protected string rootPath;
        protected string watcherPath;

        /// <summary>
        /// Number of session tasks currently inside processClientSession; it is changed only under
        /// clientCountLock and polled by Shutdown.
        /// </summary>
        private int clientCount;
        private object clientCountLock = new object();
        /// <summary>
        /// Port used by the single-argument and parameterless constructors, which also listen on
        /// every local address.
        /// </summary>
        private const int defaultPort = 7280;
        /// <summary>
        /// Extension, without the dot, that the watcher handlers treat as a file still in transfer:
        /// events for '.qft' names are dropped, and a rename away from '.qft' is reported as
        /// Created.
        /// </summary>
        private const string tempExt = "qft";
        /// <summary>
        /// Idle limit for a session, applied as the socket receive timeout before each command is
        /// read, so 60 seconds without a byte ends the session through the IOException handler.
        /// </summary>
        private const int disconnectClientAfterInactivitySeconds = 60;

        public string WatcherPath { get { return watcherPath; } }
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Raised on watcher threads, not on the caller's thread. Shutdown, which Startup also
        /// calls first, sets this to null, so handlers added before Startup are dropped and must be
        /// attached afterwards.
        /// </summary>
        public event FileChangedHandler FileChanged;
        protected void OnFileChanged(FileChangedArgs args)
        {
            if (FileChanged != null)
                FileChanged(this, args);
        }

        /// <summary>
        /// Only stores settings; nothing is opened until Startup. WatcherPath is joined to the
        /// root, so 'images' under root '/data' watches '/data/images', while a rooted WatcherPath
        /// replaces the root under Path.Combine rules.
        /// </summary>
        public QFTServer(string RootPath, IPAddress RetrievalAddress, int RetrievalPort, string WatcherPath)
        {
            rootPath = RootPath;
            addrin = RetrievalAddress;
            portin = RetrievalPort;
            watcherPath = Path.Combine(rootPath, WatcherPath);
        }

        public QFTServer(string RootPath)
            : this(RootPath, IPAddress.Any, defaultPort, Calrevel.Constants.ImageFolder)
        { }

        public QFTServer()
            : this(Calrevel.Constants.GetRootPath())
        { }

        /// <summary>
        /// Restarts the server: any earlier listener and watcher are torn down first. IsRunning is
        /// set before the first BeginAcceptTcpClient so that the accept callback does not discard
        /// the first connection.
        /// </summary>
        public void Startup()
        {
            Shutdown();

            IsRunning = true;

            try
            {
                listener = new TcpListener(addrin, portin);
                listener.Start();
                // Only one accept is pending at a time; onClientConnect queues the next one.
                listener.BeginAcceptTcpClient(onClientConnect, null);
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Failed to start local QFT listener: " + ex.Message);
                // A listener that fails to start leaves the server stopped with IsRunning false,
                // and no watcher is created.
                Shutdown();
                return;
            }

            try
            {
                // The watcher is optional: a missing folder or a watcher error is only logged, and
                // the listener keeps serving.
                if ((watcherPath != null) && Directory.Exists(watcherPath))
                {
                    fileSystemWatcher = new FileSystemWatcher(watcherPath);
                    fileSystemWatcher.Renamed += fileSystemWatcher_Renamed;
                    fileSystemWatcher.Created += fileSystemWatcher_Created;
                    fileSystemWatcher.Changed += fileSystemWatcher_Changed;
                    fileSystemWatcher.Deleted += fileSystemWatcher_Deleted;
                    // Only the folder itself is watched, so changes inside its subfolders raise no
                    // FileChanged.
                    fileSystemWatcher.IncludeSubdirectories = false;
                    fileSystemWatcher.NotifyFilter = NotifyFilters.CreationTime
                                                    | NotifyFilters.FileName
                                                    | NotifyFilters.LastWrite
                                                    | NotifyFilters.Size;
                    fileSystemWatcher.EnableRaisingEvents = true;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception starting QFT File Watcher: " + ex.Message);
            }
        }

        ///<summary>
        /// Terminates listener and drops all client connections
        ///</summary>
        public void Shutdown()
        {
            FileChanged = null;

            // Sessions check IsRunning before each byte read and between commands, and
            // onClientConnect checks it before accepting, so clearing it tells running sessions
            // and the accept loop to stop.
            IsRunning = false;

            if (listener != null)
            {
                // Stopping the listener completes the pending accept. onClientConnect then sees
                // IsRunning false and returns.
                listener.Stop();
                listener = null;
            }

            if (fileSystemWatcher != null)
            {
                fileSystemWatcher.EnableRaisingEvents = false;
                fileSystemWatcher.Renamed -= fileSystemWatcher_Renamed;
                fileSystemWatcher.Created -= fileSystemWatcher_Created;
                fileSystemWatcher.Changed -= fileSystemWatcher_Changed;
                fileSystemWatcher.Deleted -= fileSystemWatcher_Deleted;
                fileSystemWatcher.Dispose();
                fileSystemWatcher = null;
            }

            // Pause for a while to allow client threads to die
            var timeout = DateTime.Now.AddSeconds(10);
            // Waits at most 10 seconds, checking every 100 ms, for sessions to leave. If they do
            // not, Shutdown returns anyway and those sessions go on until their own reads end.
            while (DateTime.Now < timeout)
            {
                lock (clientCountLock)
                {
                    if (clientCount > 0)
                        Thread.Sleep(100);
                    else
                        break;
                }
            }
        }

        /// <summary>
        /// Accept callback. It hands each connection to processClientSession on the thread pool and
        /// then queues the next accept, so a slow client does not hold up later connections.
        /// </summary>
        private void onClientConnect(IAsyncResult ar)
        {
            // Once Shutdown has run, the completed accept is ignored and no new one is queued.
            if (!IsRunning || (listener == null))
                return;

            try
            {
                TcpClient client = listener.EndAcceptTcpClient(ar);

                if (client != null)
                {
                    var socket = client.Client;

                    if (socket != null)
                    {
                        var remoteEP = socket.RemoteEndPoint as IPEndPoint;
                        // A session is started only when the remote end is an IP endpoint with an
                        // address.
                        if ((remoteEP != null) && (remoteEP.Address != null))
                        {
                            var remoteIP = remoteEP.Address.ToString();

                            // The task is not awaited; its lifetime is tracked only through
                            // clientCount.
                            Task.Run(() => processClientSession(client));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Warn(this, "Exception processing QFT connection request: " + ex.Message);
            }
            finally
            {
                // The accept is re-armed in finally, so one failed accept does not stop the
                // listener. Re-arming is skipped once Shutdown has cleared IsRunning.
                if (IsRunning)
                {
                    try
                    {
                        listener.BeginAcceptTcpClient(onClientConnect, null);
                    }
                    catch (InvalidOperationException)
                    {
                        // listener.... not bound
                    }
                    catch (Exception ex)
                    {
                        Warn(this, "Exception starting listener for QFT Client: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs one client's session: it reads commands one after another on the same connection
        /// and answers each on the same stream. The counter is raised first and lowered in finally,
        /// so every exit path, returns and exceptions included, is seen by Shutdown.
        /// </summary>
        private async Task processClientSession(TcpClient client)
        {
            lock (clientCountLock)
            {
                clientCount++;
            }
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    string command = null;
                    try
                    {
                        // Per-session flag. It stays false until the client sends CREG; after
                        // that, every CRE1 or CREI upload in this session is decompressed as
                        // Deflate data.
                        bool fileCompressionEnabled = false;
                        while (IsRunning) //Allows us to get all transfers happening without waiting for a new connection
                        {
                            bool startOfCommandEncountered = false;
                            // Counts the bytes stored after the last '?' seen; this becomes the
                            // command length.
                            int pos = 0;
                            string newpath = string.Empty;
                            string path = string.Empty;
                            //256 bytes might not be sufficient for command and path
                            byte[] cmdBuffer = new byte[2048];
                            // Set again before every command because receiveFile lowers the
                            // timeout to one second during uploads.
                            client.ReceiveTimeout = 1000 * disconnectClientAfterInactivitySeconds;

                            // Reads one command byte by byte. Bytes before the first '?' are
                            // discarded and every later '?' restarts the command, so
                            // 'xx?CRE2images/a.jpg\r' leaves 'CRE2images/a.jpg' with pos 16. The
                            // '\r' itself is not stored.
                            while (IsRunning)
                            {
                                if (stream == null || !stream.CanRead)
                                {
                                    break;
                                }

                                int b = stream.ReadByte();
                                // ReadByte returns -1 when the client has closed its side; the
                                // session then ends without a reply.
                                if (b == -1)
                                {
                                    Info(this, "QFT client disconnected.");
                                    return;
                                }
                                else if (b == '\r')//End command on newline character
                                {
                                    break;
                                }
                                else if (pos < cmdBuffer.Length - 1)
                                {
                                    if (b == '?')
                                    {
                                        startOfCommandEncountered = true;
                                        pos = 0; //Clear leading data, start of command
                                    }
                                    else if (startOfCommandEncountered)
                                    {
                                        cmdBuffer[pos++] = (byte)b;
                                    }
                                }
                                else
                                {
                                    // Reached when 2047 bytes are already stored and another byte
                                    // arrives before '\r'; the last slot of the buffer is never
                                    // filled.
                                    Warn(this, "command buffer overflow.  Disconnecting...");
                                    return;
                                }
                            }

                            // If Shutdown happens while a command is being read, the session ends
                            // without running that command.
                            if (!IsRunning)
                                return;

                            // The first four stored bytes name the command, upper-cased, so
                            // '?cre2...' is accepted as CRE2. The buffer is fresh for each
                            // command, so if fewer than four bytes arrived, the rest are zero
                            // bytes.
                            command = Encoding.ASCII.GetString(cmdBuffer, 0, 4).ToUpper(); //Cre? = Command.....

                            if (!command.StartsWith("CRE"))
                            {
                                Warn(this, "Invalid command received: " + command);
                                return;
                            }

                            // Everything after the four command bytes is the path. For pos 16 in
                            // the example above, that is the 12 bytes 'images/a.jpg'.
                            int pathLength = pos - 4;

                            // A bare '?CRE\r' gives pos 3 and pathLength -1. The command loop is
                            // then left, and the connection is closed after the short pause.
                            if (pathLength < 0)
                            {
                                // Client probably hung up
                                // Client is known to send "CRE\r" as a hand-shake
                                Thread.Sleep(100);
                                break;
                            }

                            // An empty path, as with a bare 'CREA', skips the checks below and
                            // leaves newpath empty.
                            path = Encoding.ASCII.GetString(cmdBuffer, 4, pathLength);

                            //QA queries don't specify path info
                            if (!string.IsNullOrEmpty(path))
                            {
                                // CREE appends the time after ':'.  Only check the file part.
                                string testPath = path;
                                // For CREE only the part before the last ':' has to pass the
                                // checks, since the part after it is a timestamp. The full text,
                                // timestamp included, still goes into newpath.
                                if (command == "CREE" && path.LastIndexOf(':') > 0)
                                    testPath = path.Substring(0, path.LastIndexOf(':'));

                                // Rejects characters that are invalid in paths or file names, and
                                // any path whose full form leaves the root, such as '../x' or a
                                // rooted path elsewhere. One rejected path ends the whole session.
                                if (IsValidPath(testPath) && IsWithinRoot(testPath))
                                    newpath = Path.Combine(rootPath, path);
                                else
                                {
                                    Warn(this, "Invalid path: " + path);
                                    return;
                                }
                            }

                            switch (command)
                            {
                                // CRE0 replies with the file size as 8 bytes, least significant
                                // byte first, and with 0 for a missing file. For 1000 bytes
                                // (0x3E8) the reply is E8 03 00 00 00 00 00 00.
                                case "CRE0":
                                    {
                                        long length = 0;
                                        if (IOFile.Exists(newpath))
                                            length = new FileInfo(newpath).Length;

                                        byte[] fileSize = new byte[sizeof(long)];

                                        for (int i = 0; i < 8; i++)
                                            fileSize[i] = (byte)((length) >> (i * 8));

                                        await stream.WriteAsync(fileSize, 0, fileSize.Length);
                                    }
                                    break;
                                // CRE1 upload: eight size bytes follow the command, then the file
                                // bytes. The size is ASCII decimal text, so '00001234' means 1234
                                // bytes and at most 99999999 bytes can be announced.
                                case "CRE1":
                                    Info(this, $"Processing storage request from {RemoteIPFromSocket(client)} requesting {newpath}");
                                    byte[] sizeBuf = new byte[8];
                                    for (int i = 0; i < 8; i++)
                                        sizeBuf[i] = (byte)stream.ReadByte();

                                    // Marshal.SizeOf(typeof(long)) is 8, so all eight bytes are
                                    // parsed. A closed stream makes ReadByte return -1, which the
                                    // cast stores as 0xFF. Text that long.Parse rejects throws
                                    // into the general handler, which ends the session.
                                    long fileLength = long.Parse(Encoding.ASCII.GetString(sizeBuf, 0, Marshal.SizeOf(typeof(long))));

                                    await receiveFile(client, stream, newpath, fileLength, fileCompressionEnabled);
                                    break;
                                // CRE2 streams the raw bytes of the file, with no length before or
                                // after them. For a missing file nothing at all is written back.
                                case "CRE2": //2 = get
                                    Info(this, $"Processing retrieve request from {RemoteIPFromSocket(client)}");
                                    await sendFile(stream, newpath);
                                    break;
                                // CRE3 answers 1 only when an existing file was deleted; a missing
                                // file or a failed delete answers 0.
                                case "CRE3": //3 = delete
                                    {
                                        bool success = false;

                                        try
                                        {
                                            if (IOFile.Exists(newpath))
                                            {
                                                IOFile.Delete(newpath);
                                                success = true;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Warn(this, "Error deleting file: " + ex.Message);
                                            success = false;
                                        }

                                        stream.WriteByte((byte)(success ? 1 : 0));
                                    }
                                    break;
                                case "CRE4": //4 = Queries whether file exists
                                    stream.WriteByte((byte)(IOFile.Exists(newpath) ? 1 : 0));
                                    break;
                                // CRE5 sends the server's current local time, not a file's time,
                                // as an OLE Automation date: an 8-byte double in BitConverter's
                                // byte order, which follows the server's endianness.
                                case "CRE5": //5 = Returns the current date in OADate format
                                    {
                                        double fileDate = DateTime.Now.ToOADate();

                                        byte[] buffer = BitConverter.GetBytes(fileDate);

                                        await stream.WriteAsync(buffer, 0, buffer.Length);
                                    }
                                    break;
                                // CRE6 lists the names of the subfolders of the path, joined by
                                // '\'. The reply is an 8-byte header, whose first 4 bytes hold the
                                // text length least significant byte first and whose last 4 bytes
                                // stay zero, followed by one byte per character (the low byte of
                                // each char). Folders 'a' and 'bc' give 04 00 00 00 00 00 00 00
                                // and then 'a\bc'. A missing folder gives just the 8 zero bytes.
                                case "CRE6": //6 = Returns directory query
                                    {
                                        StringBuilder builder = new StringBuilder();
                                        if (Directory.Exists(newpath))
                                        {
                                            string[] directories = Directory.GetDirectories(newpath);
                                            for (int i = 0; i < directories.Length; i++)
                                            {
                                                builder.Append(new DirectoryInfo(directories[i]).Name);
                                                if (i < directories.Length - 1)
                                                    builder.Append(@"\");
                                            }
                                        }

                                        byte[] buffer = new byte[8 + builder.Length];
                                        for (int i = 0; i < 4; i++)
                                            buffer[i] = (byte)(builder.Length >> (i * 8));
                                        for (int i = 0; i < builder.Length; i++)
                                            buffer[i + 8] = (byte)(builder[i]);

                                        await stream.WriteAsync(buffer, 0, buffer.Length);
                                    }
                                    break;
                                // CRE7 uses the same reply layout as CRE6 but lists the names of
                                // the files directly inside the folder.
                                case "CRE7": //7 = Returns file query
                                    {
                                        StringBuilder builder = new StringBuilder();
                                        if (Directory.Exists(newpath))
                                        {
                                            string[] files = Directory.GetFiles(newpath);
                                            for (int i = 0; i < files.Length; i++)
                                            {
                                                builder.Append(new FileInfo(files[i]).Name);
                                                if (i < files.Length - 1)
                                                    builder.Append(@"\");
                                            }
                                        }

                                        byte[] buffer = new byte[8 + builder.Length];
                                        for (int i = 0; i < 4; i++)
                                            buffer[i] = (byte)(builder.Length >> (i * 8));
                                        for (int i = 0; i < builder.Length; i++)
                                            buffer[i + 8] = (byte)(builder[i]);

                                        await stream.WriteAsync(buffer, 0, buffer.Length);
                                    }
                                    break;
                                // CRE8 and CRE9 each reply with an 8-byte Windows FILETIME in UTC,
                                // counted in 100-nanosecond ticks, in BitConverter's byte order.
                                case "CRE8": //8 = Returns file creation timestamp
                                    {
                                        long fileCreatedDate = IOFile.GetCreationTime(newpath).ToFileTimeUtc();

                                        byte[] buffer = BitConverter.GetBytes(fileCreatedDate);

                                        await stream.WriteAsync(buffer, 0, buffer.Length);
                                    }
                                    break;
                                case "CRE9": //Returns file last saved timestamp
                                    {
                                        DateTime tempTime = IOFile.GetLastWriteTime(newpath);
                                        long fileModified = tempTime.ToFileTimeUtc();

                                        byte[] buffer = BitConverter.GetBytes(fileModified);

                                        await stream.WriteAsync(buffer, 0, buffer.Length);
                                    }
                                    break;
                                // CREA is an availability probe. It always answers 1, needs no
                                // path, and is the one command left out of the per-command log
                                // line after the switch.
                                case "CREA": //Queries whether the server is available
                                    stream.WriteByte(1);
                                    break;
                                case "CREB": //Queries whether a given directory exists
                                    stream.WriteByte((byte)(Directory.Exists(newpath) ? 1 : 0));
                                    break;
                                // CREC answers 1 whenever the folder exists afterwards, including
                                // when it already existed; CreateDirectory also creates any
                                // missing parent folders.
                                case "CREC": //Creates a given directory
                                    {
                                        bool success = false;

                                        try
                                        {
                                            if (!Directory.Exists(newpath))
                                                Directory.CreateDirectory(newpath);
                                            success = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            Warn(this, "Error creating directory: " + ex.Message);
                                            success = false;
                                        }

                                        stream.WriteByte((byte)(success ? 1 : 0));
                                    }
                                    break;
                                // CRED removes the folder together with everything in it. A folder
                                // that is already absent still answers 1.
                                case "CRED": //Deletes a given directory
                                    {
                                        bool success = false;
                                        bool recursive = true;

                                        try
                                        {
                                            if (Directory.Exists(newpath))
                                            {
                                                Directory.Delete(newpath, recursive);
                                            }
                                            success = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            Warn(this, "Error deleting directory: " + ex.Message);
                                            success = false;
                                        }

                                        stream.WriteByte((byte)(success ? 1 : 0));
                                    }
                                    break;
                                // CREE sets the last write time of a file. The path has the form
                                // 'file:ticks', with the ticks as a decimal FILETIME in UTC, for
                                // example 'logs/a.txt:133000000000000000'. The split is at the
                                // last ':', so a drive-letter colon before it stays in the file
                                // part. It answers 1 on success and 0 for a missing file, for no
                                // ':' after the first character, or for a number that does not
                                // parse.
                                case "CREE": //Sets the file last write attribute for a file
                                    {
                                        bool success = false;
                                        try
                                        {
                                            int seperatorIndex = newpath.LastIndexOf(':');
                                            if (seperatorIndex > 0)
                                            {
                                                string file = newpath.Substring(0, seperatorIndex);
                                                if (IOFile.Exists(file))
                                                {
                                                    var timeString = newpath.Substring(seperatorIndex + 1, newpath.Length - (seperatorIndex + 1)).Replace("\r", string.Empty);
                                                    long time = long.Parse(timeString);
                                                    DateTime modifiedTime = DateTime.FromFileTimeUtc(time);
                                                    IOFile.SetLastWriteTime(file, modifiedTime);
                                                    success = true;
                                                }
                                                else
                                                    success = false;
                                            }
                                            else
                                                success = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            Warn(this, "Exception in CREE: " + ex.Message);
                                            success = false;
                                        }

                                        stream.WriteByte((byte)(success ? 1 : 0));
                                    }
                                    break;
                                // CREF answers 1 and then ends the session instead of waiting for
                                // another command.
                                case "CREF": //Queries whether shared file system is available
                                    stream.WriteByte(1);
                                    return;
                                // CREG switches this session to compressed uploads and answers 1;
                                // a client that never sends it keeps uploading plain bytes.
                                case "CREG":
                                    {
                                        // Normal QFT clients will send this command, enabling compression
                                        // Legacy clients will not send the compression command.
                                        fileCompressionEnabled = true;
                                        stream.WriteByte(1);
                                    }
                                    break;
                                // CREH replies with the SHA-256 of the whole file, which is first
                                // read fully into memory. A missing file gives 32 zero bytes, so a
                                // reply, when one is sent, is always 32 bytes long.
                                case "CREH":
                                    {
                                        // SHA-256, the 32 bytes QFTClient.GetSHA256Hash reads
                                        byte[] hash = File.Exists(newpath) ? System.Security.Cryptography.SHA256.HashData(File.ReadAllBytes(newpath)) : null;
                                        if (hash?.Length > 0)
                                        {
                                            await stream.WriteAsync(hash, 0, hash.Length);
                                        }
                                        else
                                        {
                                            var emptyhash = new byte[32];
                                            await stream.WriteAsync(emptyhash, 0, emptyhash.Length);
                                        }
                                    }
                                    break;
                                // CREI is the binary form of CRE1: the size is 8 bytes, most
                                // significant byte first, so 00 00 00 00 00 00 04 00 gives 1024.
                                case "CREI":
                                    Info(this, $"Processing storage request from {RemoteIPFromSocket(client)} requesting {newpath}");
                                    long filesize = 0;
                                    for (int i = 0; i < 8; i++)
                                    {
                                        byte current = (byte)stream.ReadByte();
                                        // Shifting by (7 - i) * 8 puts the first byte received
                                        // into the top bits.
                                        long shiftedValue = ((long)current) << ((7 - i) * 8);
                                        filesize |= shiftedValue;
                                    }

                                    await receiveFile(client, stream, newpath, filesize, fileCompressionEnabled);
                                    break;
                                case "CREJ": // QFTClient reads a 16-byte server id on connect; this server has none (Guid.Empty)
                                    await stream.WriteAsync(new byte[16], 0, 16);
                                    break;
                                case "CRES": //Server should return a byte representing current OS
                                             //0 = unknown
                                             //1 = Windows
                                             //2 = Linux
                                             //3 = OSX
                                    {
                                        // Maps the platform reported by Calrevel.Constants to the
                                        // byte codes listed above; any other platform is logged
                                        // and answered with 0.
                                        var localOS = Calrevel.Constants.GetOSPlatform();

                                        byte response;
                                        if (localOS == OSPlatform.Windows)
                                            response = 1;
                                        else if (localOS == OSPlatform.Linux)
                                            response = 2;
                                        else if (localOS == OSPlatform.OSX)
                                            response = 3;
                                        else
                                        {
                                            TraceQueue.Warn(this, "Unsupported operating system platform encountered: {0}", localOS);
                                            response = 0;
                                        }

                                        stream.WriteByte(response);
                                    }
                                    break;
                                // CRER reboots only on an embedded platform. The 1 is flushed
                                // before 'freboot' runs, so it is written out first. Other
                                // platforms answer 0 and nothing is run.
                                case "CRER": //Requests reboot of the system
                                    Debug(this, "Received Reboot System request.");
                                    if (FENVAVEL.Echo.Common.Constants.IsEmbeddedPlatform)
                                    {
                                        stream.WriteByte(1);
                                        stream.Flush();

                                        Utils.Execute("freboot", false);
                                    }
                                    else
                                    {
                                        stream.WriteByte(0);
                                    }
                                    break;
                                default: //Invalid command, client break so that we don't get into an infinite loop
                                    Warn(this, "Invalid command '" + command + "' received.  Breaking client connection.");
                                    return;
                            }

                            // Every other command handled here is logged with the client address
                            // and the raw path; for CREE that path still includes the timestamp.
                            if (command != "CREA")
                                Info(this, $"{RemoteIPFromSocket(client)}:  File \"{path}\" command {command} processed.");
                        }
                    }
                    catch (SocketException sEx)
                    {
                        // 10054 is the Windows socket code for a connection reset by the peer, and
                        // it ends the session quietly. Any other socket error is logged. Leaving
                        // this catch also leaves the using block, so the connection is closed
                        // afterwards either way.
                        switch (sEx.ErrorCode)
                        {
                            case 10054:
                                Info(this, $"{RemoteIPFromSocket(client)} : QFT Client Disconnected");
                                return;
                            default:
                                TraceQueue.Warn(this, "Socket exception in QFT Server: " + sEx.ErrorCode);
                                Thread.Sleep(100); //Allow the data to come in before trying again
                                break;
                        }
                    }
                    catch (IOException ioEx)
                    {
                        // Stream reads and writes wrap socket failures in IOException. An inner
                        // SocketException, such as TimedOut after 60 idle seconds, is treated as a
                        // normal disconnect and logged only as Info.
                        var innerException = ioEx.InnerException;
                        var socketEx = innerException as SocketException;
                        if (socketEx != null)
                        {
                            Info(this, $"{socketEx.SocketErrorCode} - Disconnecting client");
                            return;
                        }
                        var forCommand = command != null ? " (Command: " + command + ")" : string.Empty;
                        TraceQueue.Warn(this, "IO Exception occurred communicating with client" + forCommand + ": " + ioEx.Message);
                        return;
                    }
                    catch (ThreadAbortException)
                    {
                        return;
                    }
                    catch (Exception ex)
                    {
                        TraceQueue.Warn(this, ex, "Exception processing " + RemoteIPFromSocket(client) + ": " + ex.Message);
                        Thread.Sleep(100); //Allow the data to come in before trying again
                    }
                }
                // Reached when the command loop ends without returning: IsRunning turned false
                // after a command, a bare 'CRE' handshake arrived, or a caught exception did not
                // return. The stream is already disposed at this point, and the client is closed
                // next.
                Info(this, RemoteIPFromSocket(client) + ": QFT client disconnected.");

                if (client != null)
                    client.Close();
            }
            finally
            {
                lock (clientCountLock)
                {
                    clientCount--;
                }
            }
        }

        /// <summary>
        /// Copies the whole file to the client stream. The stream is neither flushed nor closed
        /// here, so the session carries on with the next command. It returns false for a missing
        /// file or for a copy error.
        /// </summary>
        private async Task<bool> sendFile(Stream stream, string FileToSend)
        {
            if (!IOFile.Exists(FileToSend))
            {
                TraceQueue.Warn(this, "Failed to send non-existent file: " + FileToSend);
                return false;
            }

            // FileShare.Read lets other readers open the file while it is being sent, but not
            // writers.
            using (FileStream fs = new FileStream(FileToSend, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                try
                {
                    await fs.CopyToAsync(stream);

                    Debug(this, string.Format("{0}:  File \"{1}\" sent.", RemoteIPFromSocket(null), FileToSend));
                    return true;
                }
                catch (Exception ex)
                {
                    Warn(this, "Exception in sendfile: " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Receives exactly fileSize bytes from the session stream into a temporary file, then
        /// places the result at fileName, decompressing it first when enableCompression is set;
        /// fileSize is then the compressed size. The target is written only after the whole
        /// announced length has arrived, and the 4-byte reply 'done' is sent only when the final
        /// file is non-empty. After a short upload or an error the client gets no reply.
        /// </summary>
        private async Task receiveFile(TcpClient client, Stream networkStream, string fileName, long fileSize, bool enableCompression)
        {
            long totalFileSize = fileSize;
            var tempFile = FileSystemHelper.GetTempFileName();

            byte[] buffer = new byte[BufferLength];
            try
            {

                // An existing file whose name ends in 'systemsettings.xml', in any case, is first
                // copied to the same name plus '.bak', overwriting any older backup. A failed copy
                // does not stop the upload.
                if (fileName.ToLower().EndsWith("systemsettings.xml") && IOFile.Exists(fileName))
                {
                    try
                    {
                        // make a local backup of the systemsettings file - for debug
                        IOFile.Copy(fileName, fileName + ".bak", true);
                    }
                    catch
                    {
                    }
                }

                // Missing parent folders of the target are created before any data is read.
                string dir = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                Info(this, "Read File {0} with size {1}", fileName, fileSize);
                using (FileStream writeStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    int read = 0;

                    try
                    {
                        // Lowered from the 60-second idle limit, so a stalled upload ends after
                        // one second without data. processClientSession restores the limit before
                        // the next command.
                        client.ReceiveTimeout = 1000;

                        while (fileSize > 0 && networkStream.CanRead)
                        {
                            // Never asks for more than the bytes still owed, so the bytes of the
                            // next command stay in the stream. With 20000 bytes owed, the reads
                            // ask for 8192, 8192 and then 3616.
                            if (fileSize < buffer.Length)
                                read = await networkStream.ReadAsync(buffer, 0, (int)fileSize);
                            else
                                read = await networkStream.ReadAsync(buffer, 0, buffer.Length);
                            // A read of 0 means the client closed; fileSize then stays above 0,
                            // and the upload counts as failed.
                            if (read > 0)
                            {
                                await writeStream.WriteAsync(buffer, 0, read);
                                fileSize -= read;
                            }
                            else
                                break;
                        }
                    }
                    catch (IOException ex)
                    {
                        // A read timeout or socket error only ends the copy; the remaining
                        // fileSize decides the outcome below.
                        Info(this, "Failed to read File " + fileName + ": " + ex.Message); //Eat socket read exceptions.
                        var inner = ex.InnerException;
                        var se = inner as SocketException;
                        if (se != null)
                            Info(this, $"Socket exception Error code {se.SocketErrorCode}");
                    }
                }

                // Deflate data is expanded into a second temporary file, which is then moved over
                // the target. A plain upload is copied over the target, overwriting it.
                if (enableCompression && fileSize <= 0)
                {
                    var tempUncompressed = FileSystemHelper.GetTempFileName();
                    using (var zippedStream = IOFile.Open(tempFile, FileMode.Open))
                    {
                        using (var decompressor = new System.IO.Compression.DeflateStream(zippedStream, System.IO.Compression.CompressionMode.Decompress))
                        {
                            using (var targetStream = IOFile.Create(tempUncompressed))
                            {
                                await decompressor.CopyToAsync(targetStream);
                            }
                        }
                    }

                    FileSystemHelper.MoveFile(tempUncompressed, fileName);
                }
                else if (fileSize <= 0)
                {
                    IOFile.Copy(tempFile, fileName, true);
                }

                // Bytes still owed mean a short upload: the target is left as it was and no 'done'
                // is sent.
                if (fileSize > 0)
                {
                    Warn(this, "Failed to receive entire file: " + fileSize.ToString() + " bytes failed to receive.");
                }
                else
                {
                    // A zero-length result, such as from a 0-byte upload, is deleted and counts as
                    // a failure, so no 'done' is sent.
                    if (new FileInfo(fileName).Length == 0)
                    {
                        Warn(this, string.Format("{0}: File \"{1}\" failed to create", RemoteIPFromSocket(null), fileName));
                        FileSystemHelper.DeleteFile(fileName);
                    }
                    else
                    {
                        // Clears attributes such as read-only on the new file.
                        IOFile.SetAttributes(fileName, FileAttributes.Normal);
                        Info(this, string.Format("{0}: File \"{1}\" created.", RemoteIPFromSocket(null), fileName));

                        // Reuses the receive buffer for the 4-byte ASCII reply 'done'.
                        buffer[0] = (byte)'d';
                        buffer[1] = (byte)'o';
                        buffer[2] = (byte)'n';
                        buffer[3] = (byte)'e';

                        await networkStream.WriteAsync(buffer, 0, 4);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as a failed decompression or a failed file copy are only logged, and
                // the session goes on to the next command.
                Warn(this, string.Format("{0}: {1}.", RemoteIPFromSocket(null), ex.Message));
            }
            finally
            {
                // Runs on every path, exceptions included, to remove the temporary upload file.
                FileSystemHelper.DeleteFile(tempFile);
            }
        }

        /// <summary>
        /// Handles null at every step: a null client, a closed socket or a non-IP endpoint all give
        /// '&lt;Unknown&gt;', and any exception while reading the endpoint gives the same result.
        /// </summary>
        public string RemoteIPFromSocket(TcpClient remoteSocket)
        {
            try
            {
                var socket = remoteSocket?.Client;
                var remoteEP = socket?.RemoteEndPoint as IPEndPoint;
                var address = remoteEP?.Address?.ToString();
                if (!string.IsNullOrEmpty(address))
                    return address;
            }
            catch { }
            return "<Unknown>";
        }

        #region File Watcher
        /// <summary>
        /// Rejects an empty path, characters that are invalid anywhere in a path, and characters
        /// that are invalid in the last segment. It does not look at '..'; IsWithinRoot handles
        /// that.
        /// </summary>
        private bool IsValidPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            //Check if there are any characters in the path that are invalid within the file system
            if (Path.GetInvalidPathChars().Any(c => path.Contains(c)))
                return false;

            //Check if there are any characters in the file name that are invalid within the file system
            var fileName = Path.GetFileName(path);
            if (Path.GetInvalidFileNameChars().Any(c => fileName.Contains(c)))
                return false;

            return true;
        }

        /// <summary>
        /// Resolves the path against the root and accepts it only if it is the root itself or lies
        /// below it. A separator is appended to the root so that a sibling such as '/data2/x' does
        /// not pass as being under '/data'. '..' segments are collapsed first, so 'a/../../etc'
        /// under '/data' resolves to '/etc' and fails. The comparison ignores case only on Windows,
        /// and any exception during resolution counts as outside.
        /// </summary>
        private bool IsWithinRoot(string path)
        {
            try
            {
                // A null or empty root stands for the process's current directory.
                string root = Path.GetFullPath(string.IsNullOrEmpty(rootPath) ? "." : rootPath);
                string full = Path.GetFullPath(Path.Combine(root, path));
                string rootWithSeparator = (root.EndsWith(Path.DirectorySeparatorChar.ToString()) || root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                    ? root
                    : root + Path.DirectorySeparatorChar;
                var comparison = RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                    ? StringComparison.OrdinalIgnoreCase
                    : StringComparison.Ordinal;

                return string.Equals(full, root, comparison)
                    || full.StartsWith(rootWithSeparator, comparison);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Events for 'thumbs.db' and for new names ending in '.qft' are dropped. A rename from a
        /// '.qft' name is reported as Created with the new path, so a finished transfer looks like
        /// a new file; other renames carry both the new and the old path.
        /// </summary>
        private void fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // These two comparisons are case-sensitive; only the old-name check below ignores
            // case.
            if (string.Compare(e.Name, "thumbs.db") == 0) //Thumbnail Database
                return;
            if (string.Compare(Path.GetExtension(e.Name), "." + tempExt) == 0) //Is a file that was process received, ignore (will come as a created file)
                return;

            if (string.Compare(Path.GetExtension(e.OldName), "." + tempExt, true) == 0) //This was a temporary file, process as if the file was created
            {
                OnFileChanged(new FileChangedArgs(FileChangeType.Created, e.FullPath));
            }
            else
            {
                OnFileChanged(new FileChangedArgs(FileChangeType.Renamed, e.FullPath, e.OldFullPath));
            }
        }

        /// <summary>
        /// Applies the same two filters as the Renamed handler and reports the new file.
        /// </summary>
        private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if (string.Compare(e.Name, "thumbs.db") == 0) //Thumbnail Database
                return;
            if (string.Compare(Path.GetExtension(e.Name), "." + tempExt) == 0) //Is a file that was process received, ignore (will come as a created file)
                return;

            OnFileChanged(new FileChangedArgs(FileChangeType.Created, e.FullPath));
        }

        /// <summary>
        /// Reports Changed for ordinary writes; arguments that carry WatcherChangeTypes.Deleted are
        /// passed on as Deleted.
        /// </summary>
        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (string.Compare(e.Name, "thumbs.db") == 0) //Thumbnail Database
                return;
            if (string.Compare(Path.GetExtension(e.Name), "." + tempExt) == 0) //Is a file that was process received, ignore (will come as a created file)
                return;

            if (e.ChangeType == WatcherChangeTypes.Deleted)
                OnFileChanged(new FileChangedArgs(FileChangeType.Deleted, e.FullPath));
            else
                OnFileChanged(new FileChangedArgs(FileChangeType.Changed, e.FullPath));
        }

        /// <summary>
        /// Filters out only 'thumbs.db'; deletions of '.qft' names are still reported.
        /// </summary>
        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if (string.Compare(e.Name, "thumbs.db") != 0) //Ignore Thumbnail Database)
                OnFileChanged(new FileChangedArgs(FileChangeType.Deleted, e.FullPath));
        }
        #endregion
    }

    /// <summary>
    /// Payload of FileChanged. Type and FileName are set for every event raised by the server;
    /// OrigonalName is set only by the three-argument constructor, which the Renamed handler uses
    /// for plain renames.
    /// </summary>
    public class FileChangedArgs
    {
        public FileChangedArgs() { }

        public FileChangedArgs(FileChangeType type, string fileName, string origonalName)
        {
            Type = type;
            FileName = fileName;
            OrigonalName = origonalName;
        }

        public FileChangedArgs(FileChangeType type, string fileName)
        {
            Type = type;
            FileName = fileName;
        }

        public FileChangeType Type;
        public string FileName;
        public string OrigonalName;
    }
}
