/*
 * Serves a line-based TCP file protocol: a client sends "?" and a four-character command,
 * optionally followed by a path, and ends it with a carriage return. It gets back binary replies
 * such as sizes, times, listings, hashes or file contents. Start opens a listener whose accept
 * callback re-arms itself and hands each connection to ProcessClientSession on a pool task, so
 * sessions run side by side and share only the IsRunning flag, the client counter and its lock.
 * Each session reads commands until the client ends it, a read fails or the server stops, and it
 * checks every path against the root folder before use. Uploads go through ReceiveFile, which may
 * stage data in a temporary file and inflate it when the session enabled compression; downloads
 * stream the file through SendFile.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FENVAVEL.Echo.Common;
using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Network
{
    /// <summary>
    /// Implements a server for storage connections.
    /// 
    /// Each command starts with '?', is terminated by '\r' and may be followed by a path.
    /// Supported Commands:
    /// CRE0  Get File Size; returns the length of the file as an 8-byte word, or 0 if the file cannot be found.
    /// CRE1  Store File; followed by 8 bytes of File Length (in ASCII).
    /// CRE2  Retrieve File
    /// CRE3  Delete File; returns 1 if file existed and was deleted, 0 otherwise.
    /// CRE4  File Exists
    /// CRE5  Get current DateTime
    /// CRE6  Get Subdirectory Listing
    /// CRE7  Get File Listing
    /// CRE8  Get File Creation Time
    /// CRE9  Get File Write Time
    /// CREA  Returns 1
    /// CREB  Directory Exists
    /// CREC  Create Directory
    /// CRED  Delete Directory
    /// CREE  Set Last Write Time (Use ':' followed by File Time)
    /// CREF  Acknowledge and end the session
    /// CREG  Enable Compression
    /// CREH  Verify File Checksum
    /// CREI  Store File; followed by an 8-byte big-endian File Length.
    /// CREJ  Get the server id
    /// CRER  Reboot System
    /// CRES  Get operating system
    /// </summary>
    public class QFTServer
    {

        #region - Private Variables -

        /// <summary>
        /// The size of the file transfer buffer.
        /// </summary>
        public const int BufferSize = 8192;

        /// <summary>
        /// The default qft port.
        /// </summary>
        public const ushort DefaultPort = 11125;

        /// <summary>
        /// Global logger object.
        /// </summary>
        private static TraceQueue Log = new TraceQueue("QFTServer");

        /// <summary>
        /// The root path to use for all included files
        /// </summary>
        private string _rootPath;

        /// <summary> Object that listens for connections </summary>
        private TcpListener _listener = null;

        /// <summary>
        /// The ip address to use
        /// </summary>
        private IPAddress _ipAddress = null;

        /// <summary> Port number to use </summary>
        private ushort _port;

        /// <summary> Current number of clients connected to the server. </summary>
        private int _clients;

        /// <summary> ID Of the device.  </summary>
        private Guid _id;

        #endregion

        #region - Public Properties -

        /// <summary>
        /// Determines if the particular interface is running.
        /// </summary>
        public bool IsRunning { get; private set; }

        #endregion

        #region - Constructors - 

        /// <summary>
        /// Instantiates a new Server with specified ip address and port number
        /// </summary>
        /// <param name="id">The id to use for this QFT Session.</param>
        /// <param name="port">The port number for the server</param>
        public QFTServer(Guid id, ushort port, string rootPath = null) : this(id, IPAddress.Any, port, rootPath) { }

        /// <summary>
        /// Instantiates a new Server with specified ip address and port number
        /// </summary>
        /// <param name="id">The id to use for this QFT Session.</param>
        /// <param name="ipAddress">The IP address for the server</param>
        /// <param name="port">The port number for the server</param>
        /// <param name="rootPath">The folder that all client paths stay inside; the current folder when none is given.</param>
        public QFTServer(Guid id, IPAddress ipAddress, ushort port, string rootPath = null)
        {
            _id = id;
            _ipAddress = ipAddress;
            _port = port;
            // A null or empty root becomes ".", so every client path is later joined to a root and
            // checked against that root's full path, which then resolves against the process's
            // current folder.
            _rootPath = string.IsNullOrEmpty(rootPath) ? "." : rootPath;
        }

        #endregion

        #region - Public Methods - 

        /// <summary>
        /// Starts the server listening for incoming connections.
        /// </summary>
        public void Start()
        {
            // Stopping any earlier listener first lets Start act as a restart without two
            // listeners on the same port.
            Close();

            // The flag is raised before the listener exists so that the Close call in the catch
            // can lower it again when binding fails, for example when the port is already in use.
            IsRunning = true;

            try
            {
                _listener = new TcpListener(_ipAddress, _port);

                _listener.Start();
                // Only one accept is pending at a time; OnClientConnect queues the next one after
                // it has handled this connection.
                _listener.BeginAcceptTcpClient(OnClientConnect, null);
            }
            catch (Exception ex)
            {
                // The failure is only logged; Close then lowers IsRunning, so callers see the
                // server as not running rather than getting an exception.
                Log.Warn("Failed to start local QFT listener: " + ex.Message);
                                
                Close();
            }
        }

        /// <summary>
        /// Stops the server from listening for incoming connections.
        /// </summary>
        public void Close()
        {
            // When the server is not running, Close does nothing, so repeated calls or a call
            // before Start change nothing.
            if (IsRunning)
            {
                IsRunning = false;
                
                // Stopping the listener completes the pending accept; its callback then sees
                // IsRunning false and returns without re-arming. Running sessions notice the
                // lowered flag at their next loop check.
                _listener?.Stop();
            }
        }

        /// <summary>
        /// Guards the _clients counter, which sessions on different pool threads increment and
        /// decrement.
        /// </summary>
        private object _lock = new object();

        #endregion

        #region - Private Functions - 

        /// <summary>
        /// Message received from clients
        /// </summary>
        /// <param name="ar"></param>
        private void OnClientConnect(IAsyncResult ar)
        {
            // After Close the callback still fires for the cancelled accept, and returning here
            // avoids calling EndAcceptTcpClient on a stopped listener.
            if (!IsRunning || _listener == null)
            {
                return;
            }

            try
            {
                var client = _listener.EndAcceptTcpClient(ar);

                if (client != null)
                {
                    // Only connections whose socket reports an IP remote end point get a session.
                    if (client.Client is Socket remoteSocket && remoteSocket.RemoteEndPoint is IPEndPoint remoteIpEndPoint && remoteIpEndPoint.Address != null)
                    {
                        // The session runs on the thread pool so this callback can return and
                        // accept the next client at once; the task is not awaited, and the session
                        // handles its own exceptions.
                        Task.Run(() => ProcessClientSession(client));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn("Exception processing QFT connection request: " + ex.Message);
            }
            finally
            {
                // Re-arming in finally keeps the server accepting even when this connection
                // failed; the InvalidOperationException a stopped listener throws is ignored
                // without logging.
                if (IsRunning)
                {
                    try
                    {
                        _listener.BeginAcceptTcpClient(OnClientConnect, null);
                    }
                    catch (InvalidOperationException) { }
                    catch (Exception ex)
                    {
                        Log.Warn("Exception starting listener for QFT Client: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Processes a client session
        /// </summary>
        private async Task ProcessClientSession(TcpClient client)
        {
            lock (_lock)
            {
                _clients++;
            }

            // Disposing the stream closes the connection's network stream whichever way the
            // session leaves this block.
            using (var networkStream = client.GetStream())
            {
                var command = null as string;

                try
                {
                    var enableCompression = false;

                    while (IsRunning) // Process Commands
                    {
                        // A fresh buffer for each command means bytes from an earlier command
                        // never carry over; unused bytes stay zero.
                        bool expectedMessage = false;
                        var socketDataBufferSize = 0;
                        var socketData = string.Empty;
                        var socketDataBuffer = new byte[2048];

                        // With this timeout, a client that sends nothing for a minute makes
                        // ReadByte throw an IOException wrapping a SocketException, which ends the
                        // session in the handlers below. Uploads lower it to one second, and this
                        // line sets it back for the next command.
                        client.ReceiveTimeout = 60000; // One minute

                        while (IsRunning)
                        {
                            if (networkStream == null || !networkStream.CanRead)
                            {
                                break;
                            }

                            // Reading one byte at a time lets the parser stop exactly at the
                            // carriage return, leaving any payload that follows, such as a CRE1
                            // length or file data, unread in the stream.
                            var dataByte = networkStream.ReadByte();

                            if (dataByte == -1)
                            {
                                Log.Debug("QFT client disconnected.");

                                return;
                            }

                            if (dataByte == (byte)'\r')   // End of command; process stuff and exit the data loop.
                            {
                                break;
                            }

                            // At most 2047 bytes of a command are kept; one more byte before the
                            // carriage return counts as an overflow and ends the session without
                            // an answer.
                            if (socketDataBufferSize < socketDataBuffer.Length - 1)
                            {
                                // A '?' starts a new command and discards anything gathered since
                                // an earlier '?', and bytes before the first '?' are ignored; for
                                // "xx?CRE0a.txt\r" the buffer ends up holding "CRE0a.txt".
                                if (dataByte == (byte)'?')
                                {
                                    expectedMessage = true;

                                    socketDataBufferSize = 0;
                                }
                                else if (expectedMessage)
                                {
                                    socketDataBuffer[socketDataBufferSize] = (byte)dataByte;

                                    ++socketDataBufferSize;
                                }
                            }
                            else
                            {
                                Log.Warn("command buffer overflow.  Disconnecting...");

                                return;
                            }
                        }

                        // If the server stopped while a command was being read, the session
                        // returns without answering.
                        if (!IsRunning)
                        {
                            return;
                        }

                        // The first four buffered bytes form the command; with fewer than four,
                        // the zero bytes after them are read too, so "?CRE\r" gives "CRE" plus a
                        // NUL character, which passes the prefix check below.
                        command = Encoding.ASCII.GetString(socketDataBuffer, 0, 4).ToUpper();

                        if (!command.StartsWith("CRE"))
                        {
                            Log.Warn("Invalid command received: " + command);

                            return;
                        }

                        // Grab the rest
                        {
                            // Everything after the four command bytes is the argument. A negative
                            // size means fewer than four bytes arrived; the break then leaves the
                            // command loop, and the session closes after a short pause.
                            var socketDataStringSize = socketDataBufferSize - 4;

                            if (socketDataStringSize < 0)
                            {
                                Thread.Sleep(100);

                                break;
                            }

                            socketData = Encoding.ASCII.GetString(socketDataBuffer, 4, socketDataStringSize);

                            if (!string.IsNullOrEmpty(socketData))
                            {
                                // For CREE the argument is "path:filetime", so only the text
                                // before the last colon is checked as a path; for
                                // "logs/a.txt:1330" the checked path is "logs/a.txt".
                                var pathPart = command == "CREE" && socketData.LastIndexOf(':') > 0 ? socketData.Substring(0, socketData.LastIndexOf(':')) : socketData;

                                // A rejected path gets a single zero byte and the session ends.
                                if (!IsValidPath(pathPart))
                                {
                                    Log.Warn("Invalid characters in path: " + socketData);
                                    networkStream.WriteByte(0);
                                    return;
                                }
                                else if (!string.IsNullOrEmpty(_rootPath))
                                {
                                    // The argument, including any CREE time suffix, is joined to
                                    // the root. Path.Combine returns the client's path unchanged
                                    // when it is absolute, and a relative path may contain "..",
                                    // so the resolved result is compared with the root next.
                                    socketData = Path.Combine(_rootPath, socketData);

                                    if (!IsWithinRoot(Path.Combine(_rootPath, pathPart)))
                                    {
                                        Log.Warn("Path outside of root folder: " + socketData);
                                        networkStream.WriteByte(0);
                                        return;
                                    }
                                }
                            }
                        }

                        switch (command)
                        {
                            case "CRE0":
                                {
                                    // The size goes out as 8 bytes, least significant first: 300
                                    // bytes gives 2C 01 00 00 00 00 00 00. A missing file or an
                                    // empty argument gives eight zero bytes.
                                    var fileSize = File.Exists(socketData) ? new FileInfo(socketData).Length : 0;

                                    var fileSizeString = new byte[8];

                                    for (var i = 0; i < fileSizeString.Length; i++)
                                    {
                                        fileSizeString[i] = (byte)(fileSize >> (i * 8));
                                    }

                                    await networkStream.WriteAsync(fileSizeString, 0, fileSizeString.Length);
                                }
                                break;
                            case "CRE1":
                                {
                                    Log.Debug($"Processing storage request from {RemoteIPFromSocket(client)} requesting {socketData}");

                                    var fileLengthBytes = new byte[8];

                                    for (var i = 0; i < fileLengthBytes.Length; i++)
                                    {
                                        // The CRE1 length is eight ASCII characters sent right
                                        // after the command's carriage return, such as "00001024"
                                        // for 1024 bytes; text that long.Parse rejects reaches the
                                        // session's general handler, which ends the session.
                                        fileLengthBytes[i] = (byte)networkStream.ReadByte();
                                    }

                                    // Marshal.SizeOf of long is 8, so all eight received
                                    // characters are parsed.
                                    var fileSize = long.Parse(Encoding.ASCII.GetString(fileLengthBytes, 0, Marshal.SizeOf(typeof(long))));

                                    await ReceiveFile(client, networkStream, socketData, fileSize, enableCompression);
                                }
                                break;
                            case "CRE2":
                                {
                                    Log.Debug($"Processing retrieve request from {RemoteIPFromSocket(client)}");

                                    // The file's bytes are written raw, with no length prefix and
                                    // no compression, so the client needs the size from elsewhere,
                                    // for example CRE0; for a missing file nothing is written and
                                    // the result of SendFile is not used.
                                    await SendFile(networkStream, socketData);
                                }
                                break;
                            case "CRE3":    // Delete file
                                {
                                    var fileRemoved = false;
                                    
                                    try
                                    {
                                        if (File.Exists(socketData))
                                        {
                                            File.Delete(socketData);

                                            fileRemoved = true;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Warn("Error deleting file: " + ex.Message);

                                        fileRemoved = false;
                                    }

                                    // One byte: 1 only when the file existed and its deletion
                                    // succeeded, 0 when it was missing or deletion threw.
                                    networkStream.WriteByte((byte)(fileRemoved ? 1 : 0));
                                }
                                break;
                            case "CRE4":    // Return TRUE if file exists, FALSE otherwise.
                                {
                                    networkStream.WriteByte((byte)(File.Exists(socketData) ? 1 : 0));
                                }
                                break;
                            case "CRE5":    // Return current datetime
                                {
                                    var modifiedDateTime = DateTime.Now;
                                    // The local time is sent as an OLE Automation date, a double
                                    // counting days from 30 December 1899, in BitConverter's byte
                                    // order for this machine.
                                    var returnData = BitConverter.GetBytes(modifiedDateTime.ToOADate());

                                    await networkStream.WriteAsync(returnData, 0, returnData.Length);
                                }
                                break;
                            case "CRE6":    // Get Subdirectory Listing.
                                {
                                    // Subfolder names are joined with backslashes on every
                                    // platform, with no separator after the last one.
                                    var builder = new StringBuilder();

                                    if (Directory.Exists(socketData))
                                    {
                                        var subDirectories = Directory.GetDirectories(socketData);

                                        for (var i = 0; i < subDirectories.Length; i++)
                                        {
                                            builder.Append(new DirectoryInfo(subDirectories[i]).Name);

                                            if (i < subDirectories.Length - 1)
                                            {
                                                builder.Append('\\');
                                            }
                                        }
                                    }

                                    // Reply layout: the joined text's length in bytes 0 to 3,
                                    // least significant first, bytes 4 to 7 left zero, then one
                                    // byte per character holding its low 8 bits. For subfolders
                                    // "a" and "bc" that is 04 00 00 00 00 00 00 00 61 5C 62 63; a
                                    // missing folder gives eight zero bytes.
                                    var returnBytes = new byte[8 + builder.Length];

                                    for (var i = 0; i < 4; i++)
                                    {
                                        returnBytes[i] = (byte)(builder.Length >> (i * 8));
                                    }

                                    for (var i = 0; i < builder.Length; i++)
                                    {
                                        returnBytes[i + 8] = (byte)builder[i];
                                    }

                                    await networkStream.WriteAsync(returnBytes, 0, returnBytes.Length);
                                }
                                break;
                            case "CRE7":    // Get File Listing
                                {
                                    // Same layout and separator as the subfolder listing, but with
                                    // the names of files directly inside the folder; subfolders'
                                    // files are not included.
                                    var builder = new StringBuilder();

                                    if (Directory.Exists(socketData))
                                    {
                                        var files = Directory.GetFiles(socketData);

                                        for (var i = 0; i < files.Length; i++)
                                        {
                                            builder.Append(new FileInfo(files[i]).Name);

                                            if (i < files.Length - 1)
                                            {
                                                builder.Append('\\');
                                            }
                                        }
                                    }

                                    var returnBytes = new byte[8 + builder.Length];

                                    for (var i = 0; i < 4; i++)
                                    {
                                        returnBytes[i] = (byte)(builder.Length >> (i * 8));
                                    }

                                    for (var i = 0; i < builder.Length; i++)
                                    {
                                        returnBytes[i + 8] = (byte)builder[i];
                                    }

                                    await networkStream.WriteAsync(returnBytes, 0, returnBytes.Length);
                                }
                                break;
                            case "CRE8":    // Get File Creation time
                                {
                                    var fileTime = File.GetCreationTime(socketData);
                                    // The local time is converted to a UTC Windows file time,
                                    // counting 100-nanosecond ticks from 1601, and sent as 8 bytes
                                    // in BitConverter's byte order.
                                    var returnData = BitConverter.GetBytes(fileTime.ToFileTimeUtc());

                                    await networkStream.WriteAsync(returnData, 0, returnData.Length);
                                }
                                break;
                            case "CRE9":    // Get File Write time
                                {
                                    var fileTime = File.GetLastWriteTime(socketData);
                                    // Same encoding as the creation time in CRE8.
                                    var returnData = BitConverter.GetBytes(fileTime.ToFileTimeUtc());

                                    await networkStream.WriteAsync(returnData, 0, returnData.Length);
                                }
                                break;
                            case "CREA":    // Return True
                                {
                                    // CREA always answers 1 and is the one command left out of the
                                    // per-command debug log below.
                                    networkStream.WriteByte(1);
                                }
                                break;
                            case "CREB":    // Return a byte indicating whether the directory exists
                                {
                                    networkStream.WriteByte((byte)(Directory.Exists(socketData) ? 1 : 0));
                                }
                                break;
                            case "CREC":    // Create Directory
                                {
                                    bool dirCreated = false;

                                    try
                                    {
                                        // Answers 1 both when the folder already existed and when
                                        // it was created; a creation error answers 0.
                                        if (!Directory.Exists(socketData)) Directory.CreateDirectory(socketData);
                                        dirCreated = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Warn("Error creating directory: " + ex.Message);
                                        dirCreated = false;
                                    }
                                    networkStream.WriteByte((byte)(dirCreated ? 1 : 0));
                                }
                                break;
                            case "CRED":    // Delete Directory
                                {
                                    bool dirDeleted = false;
                                    // The folder is removed with all its content, and a folder
                                    // that is already missing also answers 1.
                                    bool recursive = true;

                                    try
                                    {
                                        if (Directory.Exists(socketData))
                                        {
                                            Directory.Delete(socketData, recursive);
                                        }
                                        dirDeleted = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Warn("Error deleting directory: " + ex.Message);
                                        dirDeleted = false;
                                    }
                                    networkStream.WriteByte((byte)(dirDeleted ? 1 : 0));
                                }
                                break;
                            case "CREE":    // Set Last Write Time
                                {
                                    bool timeSet = false;

                                    try
                                    {
                                        // Splitting at the last colon keeps colons earlier in the
                                        // path, such as a Windows drive letter, part of the file
                                        // name.
                                        var i = socketData.LastIndexOf(':');

                                        if (i > 0)
                                        {
                                            var fileName = socketData.Substring(0, i);

                                            if (File.Exists(fileName))
                                            {
                                                // The text after the colon must be a decimal UTC
                                                // file time; text that does not parse throws and
                                                // answers 0.
                                                var time = DateTime.FromFileTimeUtc(long.Parse(socketData.Substring(i + 1, socketData.Length - (i + 1)).Replace("\r", string.Empty)));

                                                File.SetLastWriteTime(fileName, time);

                                                timeSet = true;
                                            }
                                            else
                                            {
                                                timeSet = false;
                                            }
                                        }
                                        else
                                        {
                                            timeSet = false;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Warn("Exception in CREE: " + ex.Message);

                                        timeSet = false;
                                    }
                                    networkStream.WriteByte((byte)(timeSet ? 1 : 0));
                                }
                                break;
                            case "CREF":    // Acknowledge and end the session
                                {
                                    // CREF answers 1 and returns, which disposes the stream
                                    // through the using block.
                                    networkStream.WriteByte(1);

                                    return;
                                }
                            case "CREG":    // Enable Compression
                                {
                                    // Compression stays on for the rest of this session and
                                    // applies to later CRE1 and CREI uploads, not to CRE2
                                    // downloads.
                                    enableCompression = true;

                                    networkStream.WriteByte(1);

                                    break;
                                }
                            case "CREH":    // Verify file checksum
                                {

                                    if (!string.IsNullOrEmpty(socketData) && File.Exists(socketData))
                                    {
                                        using (var sha256 = SHA256.Create())
                                        {
                                            using (var readStream = File.OpenRead(socketData))
                                            {
                                                // The reply is the 32-byte SHA-256 of the file
                                                // content, which the client can compare with its own
                                                // hash; a missing file or empty argument gets 32
                                                // zero bytes instead.
                                                var hashBytes = sha256.ComputeHash(readStream);

                                                Log.Debug("CREH: " + socketData + ": " + BitConverter.ToString(hashBytes).Replace("-", string.Empty).ToLower());

                                                await networkStream.WriteAsync(hashBytes, 0, hashBytes.Length);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Log.Warn("CREH: File not found: " + socketData);

                                        await networkStream.WriteAsync(new byte[32], 0, 32);
                                    }
                                }
                                break;
                            case "CREI": // Receive a file with a binary length
                            {
                                    Log.Debug($"Processing storage request from {RemoteIPFromSocket(client)} requesting {socketData}");

                                    var fileLengthBytes = 0L;

                                    for (var i = 0; i < 8; i++)
                                    {
                                        // The CREI length is 8 bytes, most significant first: 00
                                        // 00 00 00 00 00 04 00 gives 1024.
                                        var val = ((long)((byte)networkStream.ReadByte())) << (7 - i) * 8;

                                        fileLengthBytes |= val;
                                    }

                                    await ReceiveFile(client, networkStream, socketData, fileLengthBytes, enableCompression);
                                }

                                break;
                            case "CREJ":    // Return GUID
                                {
                                    // Guid.ToByteArray gives 16 bytes whose first three groups are
                                    // little-endian, so their order differs from the Guid's text
                                    // form.
                                    var guidBytes = _id.ToByteArray();

                                    await networkStream.WriteAsync(guidBytes, 0, guidBytes.Length);

                                    break;
                                }
                            case "CRER":    // Reboot System if we support it;
                            {
                                    Log.Debug("Received Reboot System request.");

                                    if (Constants.IsEmbeddedPlatform)
                                    {
                                        // The answer byte is written before the reboot command
                                        // runs, so the client gets 1 before the connection drops;
                                        // other platforms answer 0 and keep the session.
                                        networkStream.WriteByte(1);

                                        Utils.Execute("freboot", false);
                                    }
                                    else
                                    {
                                        networkStream.WriteByte(0);
                                    }

                                    break;
                                }
                            case "CRES": // Get host operating system
                            {
                                    // Answer byte: 1 for Windows, 2 for Linux, 0 for any other
                                    // platform.
                                    var os = (byte)0;

                                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                                    {
                                        os = 1;
                                    }
                                    else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                                    {
                                        os = 2;
                                    }
                                    else
                                    {
                                        TraceQueue.Warn(this, "Unsupported operating system platform encountered");
                                    }

                                    networkStream.WriteByte(os);

                                    break;
                                }
                            default:
                                {
                                    // Commands that start with "CRE" but are not listed end the
                                    // session without an answer.
                                    Log.Warn($"Invalid command '{command}' received. Breaking client connection.");

                                    return;
                                }
                        }

                        if (command != "CREA")
                        {
                            Log.Debug($"{RemoteIPFromSocket(client)}:" 
                            + (string.IsNullOrEmpty(socketData) ? string.Empty : $" File \"{socketData}\",") + $" Command {command} processed.");
                        }

                        socketData = null;
                    }
                } 
                catch (SocketException ex)
                {
                    // Error code 10054 is the Windows code for a connection reset by the peer and
                    // is treated as a normal disconnect; other socket errors are logged, and after
                    // a short pause the session closes below.
                    if (ex.ErrorCode == 10054)
                    {
                        Log.Debug($"{RemoteIPFromSocket(client)} : QFT Client Disconnected");

                        return;
                    }

                    Log.Warn("Socket exception in QFT Server: " + ex.ErrorCode);
                        
                    Thread.Sleep(100);
                }
                catch (IOException exgen)
                {
                    // Read timeouts and resets on the stream arrive as an IOException wrapping a
                    // SocketException and end the session with only a debug message.
                    if (exgen.InnerException is SocketException innerEx)
                    {
                        Log.Debug($"{innerEx.SocketErrorCode} - Disconnecting client");
                        
                        return;
                    }
                    var cmd = command != null ? $" (Command: {command})" : string.Empty;

                    Log.Warn($"IO Exception occurred communicating with client{cmd}: {exgen.Message}");

                    return;
                }
                catch (ThreadAbortException ) // Don't report thread aborts.
                {
                    return;
                }
                catch (Exception ex)
                {
                    // Any other failure, such as an unparsable CRE1 length or a file system error
                    // outside the per-command handlers, is logged, and the session closes after a
                    // short pause.
                    Log.Warn(ex, $"Exception processing {RemoteIPFromSocket(client)}: " + ex.Message);
                        
                    Thread.Sleep(100);
                }
            }

            // Reached when the command loop ends because the server stopped or a command was too
            // short, or after a socket or general exception; the connection is closed and the
            // client count lowered.
            Log.Debug($"{RemoteIPFromSocket(client)}: QFT client disconnected.");

            client?.Close();

            lock (_lock)
            {
                _clients--;
            }

        }

        /// <summary>
        /// Sends<paramref name="fileToSend"/> to the sever.
        /// </summary>
        private async Task<bool> SendFile(Stream stream, string fileToSend)
        {
            // Opens file and gets file size.
            if (!File.Exists(fileToSend))
            {
                Log.Warn("Failed to send non-existent file: " + fileToSend);

                return false;
            }

            // FileShare.Read lets other readers open the file during the send but keeps writers
            // out.
            using (var fs = new FileStream(fileToSend, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                try
                {
                    // An error part way through the copy returns false after some bytes may have
                    // reached the client; the session then goes on to its next command.
                    await fs.CopyToAsync(stream);

                    Log.Debug(string.Format("File \"{0}\" sent.", fileToSend));

                    return true;
                }
                catch (Exception ex)
                {
                    Log.Warn("Exception in sendfile: " + ex.Message);

                    return false;
                }
            }
        }

        /// <summary>
        /// Receives a file from the client
        /// </summary>
        private async Task ReceiveFile(TcpClient client, Stream networkStream, string fileName, long fileSize, bool enableCompression)
        {
            // Data goes to a temporary file when it must be inflated first or when the target
            // already exists, so an existing file is replaced only after the whole upload arrives;
            // otherwise it is written straight to the target.
            var tempFile = enableCompression || File.Exists(fileName) ? Path.GetTempFileName() : fileName;

            var buffer = new byte[BufferSize];
            
            try
            {
                // Ensure that the directory exists
                var directory = Path.GetDirectoryName(fileName);

                // Missing parent folders are created, so an upload can go into a new subfolder.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                Log.Debug($"Receiving File {fileName} with size {fileSize} bytes.");

                using (var writeStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    var read = 0;

                    try
                    {
                        // The one-second timeout applies to each read while the file arrives; a
                        // longer stall throws an IOException that is logged below and leaves
                        // fileSize above zero.
                        client.ReceiveTimeout = 1000;

                        while (fileSize > 0 && networkStream.CanRead)
                        {
                            // Reads never ask for more than the bytes still owed, so the next
                            // command's bytes are not consumed: for 10000 bytes the reads ask for
                            // 8192 and then 1808.
                            if (fileSize < buffer.Length)
                            {
                                read = await networkStream.ReadAsync(buffer, 0, (int)fileSize);
                            }
                            else
                            {
                                read = await networkStream.ReadAsync(buffer, 0, buffer.Length);
                            }

                            if (read > 0)
                            {
                                await writeStream.WriteAsync(buffer, 0, read);

                                fileSize -= read;
                            }
                            else
                            {
                                // A zero-byte read means the client closed the connection; the
                                // remaining count stays positive and the upload counts as
                                // incomplete.
                                break;
                            }
                        }
                    }
                    catch (IOException e)
                    {
                        Log.Warn("Failed to read File " + fileName + ": " + e.Message);

                        if (e.InnerException is SocketException se)
                        {
                            Log.Warn($"Socket exception Error code {se.SocketErrorCode}");
                        }
                    }
                }

                // Inflating runs only when every declared byte arrived. fileSize counts the
                // compressed bytes on the wire, and DeflateStream expects raw deflate data with no
                // zlib or gzip header; the output goes to a second temporary file that then
                // replaces the target.
                if (enableCompression && fileSize <= 0)
                {
                    Log.Debug("Extracting compressed file " + fileName);

                    var tempUncompressed = Path.GetTempFileName();

                    using (var writeStream = File.Open(tempFile, FileMode.Open))
                    {
                        using (var decompressor = new DeflateStream(writeStream, CompressionMode.Decompress))
                        {
                            using (var targetStream = File.Create(tempUncompressed))
                            {
                                await decompressor.CopyToAsync(targetStream);
                            }
                        }
                    }

                    Log.Debug("Moving temporary file to " + fileName);

                    // File.Move is called without overwrite, so an existing target is deleted
                    // first.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    File.Move(tempUncompressed, fileName);
                }
                else if (tempFile != fileName && fileSize <= 0)
                {
                    // Uncompressed data staged because the target existed replaces it only now
                    // that the transfer is complete.
                    Log.Debug("Moving temporary file to " + fileName);

                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    File.Move(tempFile, fileName);
                }

                // On a short upload only the count of missing bytes is logged, and the client gets
                // no "done" reply.
                if (fileSize > 0)
                {
                    Log.Warn("Failed to receive entire file: " + fileSize + " bytes failed to receive.");
                }
                else
                {
                    var fi = new FileInfo(fileName);

                    // An empty result, which includes an upload declared as 0 bytes, is deleted
                    // and gets no reply.
                    if (fi.Length == 0)
                    {
                        Log.Warn($"{RemoteIPFromSocket(client)}: File \"{fileName}\" failed to create");

                        File.Delete(fileName);
                    }
                    else
                    {
                        // Resetting the attributes clears flags such as read-only that the file
                        // may carry.
                        File.SetAttributes(fileName, FileAttributes.Normal);

                        Log.Debug($"{RemoteIPFromSocket(client)}: File \"{fileName}\" created.");

                        if (Constants.IsEmbeddedPlatform)                        
                        {
                            // On embedded platforms the "sync" command runs before the reply, so
                            // the data is flushed to storage before the client hears the upload is
                            // done.
                            Utils.Execute("sync", true);
                        }

                        // The transfer buffer is reused to send the four ASCII bytes "done", the
                        // only success reply of an upload.
                        buffer[0] = (byte) 'd';
                        buffer[1] = (byte) 'o';
                        buffer[2] = (byte) 'n';
                        buffer[3] = (byte) 'e';

                        await networkStream.WriteAsync(buffer, 0, 4);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn($"{RemoteIPFromSocket(client)}: {ex.Message}.");
            }
            finally
            {
                // Temp files are removed in every case; after a successful move the temp path no
                // longer exists, and File.Delete on a missing file does nothing. For compressed
                // uploads the inflated copy was moved, and the compressed one is removed here.
                if (tempFile != fileName)
                {
                    try
                    {
                        File.Delete(tempFile);
                    }
                    catch
                    {
                        // Unable to clean up the temp file; this is expected on SAMBA shares.
                    }
                }
            }
        }

        public string RemoteIPFromSocket(TcpClient remoteSocket)
        {
            try
            {
                // Yields the remote IP as text, or "<Unknown>" when the client, its socket or its
                // end point is missing or the lookup throws, for example after the socket was
                // disposed.
                var address = ((remoteSocket?.Client?.RemoteEndPoint) as IPEndPoint)?.Address?.ToString();

                if (!string.IsNullOrEmpty(address))
                {
                    return address;
                }
            }
            catch
            {
            }

            return "<Unknown>";
        }

        /// <summary>
        /// Rejects an empty path, characters the OS forbids in paths, and characters forbidden in
        /// file names within the last segment only; ".." segments pass here and are handled by
        /// IsWithinRoot.
        /// </summary>
        private bool IsValidPath(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (Path.GetInvalidPathChars().Any(c => path.Contains(c)))
            {
                return false;
            }

            var name = Path.GetFileName(path);

            return !Path.GetInvalidFileNameChars().Any(c => name.Contains(c));                        
        }

        private bool IsWithinRoot(string path)
        {
            try
            {
                // Names are compared case-insensitively on Windows and exactly elsewhere.
                var comparison = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                var root = Path.GetFullPath(_rootPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

                // Both paths are resolved with GetFullPath, which folds ".." segments, and
                // stripped of trailing separators. A path passes when it equals the root or starts
                // with the root plus a separator: with root "/srv/qft", "/srv/qft/a" passes but
                // "/srv/qft2/a" and "/srv/a" fail.
                return string.Equals(full, root, comparison) || full.StartsWith(root + Path.DirectorySeparatorChar, comparison);
            }
            catch (Exception)
            {
                // A path that cannot be resolved counts as outside the root.
                return false;
            }
        }

        #endregion
    }
}
