/*
 * Implements the client side of a TCP file-service protocol: it connects to a server, sends short
 * ASCII commands of the form "?CRE" plus a letter, an optional path and a carriage return, and
 * reads fixed-size binary replies. ReceiveBytes is the single path to the socket; every query,
 * transfer and sync method builds a command and calls it, and on any socket error it closes the
 * connection. One reentrant lock serializes all socket use, including the background keep-alive
 * timer's pings. Connect must succeed before other calls; each query can try one reconnect to the
 * remembered address and port when asked. SyncFolder and SyncFile combine these queries with
 * uploads and downloads to make local and remote trees match by modification time.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO.Compression;

using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Network
{
	/// <summary>
	/// Holds one connection at a time; calling Connect again closes the previous one first.
	/// </summary>
	public class QFTClient
	{
		#region Properties

		/// <summary>
		/// Filled from the 16-byte reply to ?CREJ during Connect and reset to Guid.Empty by Close;
		/// it stays Empty if the reply was short.
		/// </summary>
		public Guid ServerId { get; private set; } = Guid.Empty;

		/// <summary>
		/// Remembered by Connect so ReceiveBytes can reconnect to the same endpoint when recovery
		/// is requested.
		/// </summary>
		public IPAddress ServerIPAddress { get; private set; }

		public ushort ServerPort { get; private set; }

		/// <summary>
		/// True only when Connect asked for compression and the server answered 1; SendFile then
		/// deflates the payload before sending. Close resets it to false.
		/// </summary>
		public bool FileCompressionEnabled { get; private set; }

		/// <summary>
		/// Static, so every instance writes to the same trace queue.
		/// </summary>
		private static TraceQueue Log = new TraceQueue("QFTClient");

		#region Constructor

		public QFTClient()
		{
		}

		#endregion

		#endregion

		#region Methods

		#region Client-Server Session Management

		/// <summary>
		/// Created by Connect and set to null by Close; IsConnected treats null as disconnected.
		/// </summary>
		private TcpClient _client;

		private NetworkStream _stream;

		/// <summary>
		/// Cleared by Close so a timer callback that is already running returns early and does not
		/// log errors caused by the shutdown.
		/// </summary>
		private bool _isPinging;

		/// <summary>
		/// One-shot timer; each successful ping re-arms it, so pings never overlap.
		/// </summary>
		private Timer _pingTimer;

		/// <summary>
		/// Guards all socket access. C# lock is reentrant on the same thread, so public methods
		/// that take it and then call ReceiveBytes, which takes it again, do not deadlock.
		/// </summary>
		private object _lock = new object();

		/// <summary>
		/// Checks only local state (objects exist and the stream is not closed); it does not
		/// contact the server, which is why callers still Ping before relying on the link.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				if (_client == null || _stream == null) return false;

				return _stream.CanRead && _stream.CanWrite;
			}
		}

		/// <summary>
		/// Returns false if the TCP connect, the verifying ping or any later step throws or fails,
		/// and in that case leaves the client closed.
		/// </summary>
		public bool Connect(IPAddress serverIPAddress, ushort port, bool enableCompression = false)
		{
			lock(_lock)
			{
				try
				{
					// Closing first sends a disconnect to any previous server and stops its timer,
					// so only one connection and one timer ever exist.
					Close();

					ServerIPAddress = serverIPAddress;
					ServerPort = port;

					_client = new TcpClient(serverIPAddress.ToString(), port);
					_client.ReceiveTimeout = ReceiveTimeout;

					_stream = _client.GetStream();

					// A ping with no recovery confirms the server speaks the protocol before the
					// ID and compression requests are sent.
					if (!Ping())
					{
						Log.Warn("Failed to ping server to verify connectivity during startup. Closing Connection...");
						Close();
						return false;
					}

					SetServerId();

					if (enableCompression)
					{
						FileCompressionEnabled = EnableCompressionForCurrentSession();
					}

					_isPinging = true;
					// First ping fires after PingInterval; OnPingTimerElapsed re-arms the timer
					// itself instead of using a period.
					_pingTimer = new Timer(OnPingTimerElapsed, null, PingInterval, Timeout.Infinite);
				}
				catch (Exception ex)
				{
					Log.Warn("Failed to startup QFT Client socket: "+ex.Message);
					// The socket may already be broken here, so no disconnect command is
					// attempted.
					Close(sendDisconnectToServer: false);
					return false;
				}

				return true;
			}
		}

		public void Close()
		{
			Close(sendDisconnectToServer: true);
		}

		/// <summary>
		/// Runs under the lock so it cannot interleave with a transfer. Errors are logged, not
		/// thrown, and fields after the failing step keep their old values.
		/// </summary>
		private void Close(bool sendDisconnectToServer)
		{
			lock (_lock)
			{
				try
				{
					// Sent before the stream is closed, because RequestServerDisconnect needs a
					// working stream.
					if (sendDisconnectToServer && IsConnected) RequestServerDisconnect();

					_isPinging = false;
					_pingTimer?.Dispose();
					_pingTimer = null;

					_stream?.Close();
					_stream = null;

					_client?.Close();
					_client = null;

					FileCompressionEnabled = false;
					ServerId = Guid.Empty;
				}
				catch (Exception ex)
				{
					Log.Warn("Error shutting down QFTClient instance: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Milliseconds; the default read timeout for each exchange.
		/// </summary>
		private const int ReceiveTimeout = 5000;
		private const int PingInterval = 5000;

		/// <summary>
		/// Runs on a thread-pool thread. It pings with recovery, so a dropped link triggers
		/// Connect, which creates a fresh timer. If the ping fails the timer is not re-armed here,
		/// and keep-alive stops until a reconnect happens.
		/// </summary>
		private void OnPingTimerElapsed(object state)
		{
			if (!_isPinging) return;

			try
			{
				if (!Ping(true))
				{
					Log.Debug("Ping to server failed(1).");
					return;
				}

				// Re-arms the one-shot timer. If Close ran meanwhile, _pingTimer is null; the
				// resulting exception is caught and logged only while _isPinging is still true.
				_pingTimer.Change(PingInterval, Timeout.Infinite);
			}
			catch(Exception ex)
			{
                if (_isPinging)
                {
                    Log.Warn("Ping to server failed(2)." + ex.Message);
                }
			}
		}

		private void SetServerId()
		{
			byte[] idBytes = new byte[16];

			try
			{
				// Only a full 16-byte reply is accepted; a short one leaves ServerId unchanged.
				if (ReceiveBytes("?CREJ\r", ref idBytes, false) == idBytes.Length)
				{
					ServerId = new Guid(idBytes);
				}
			}
			catch(Exception ex)
			{
				Log.Warn("QFTClient encountered an error getting Server ID: " + ex.Message);
			}
		}

		#endregion

		#region Client-Server Interaction

		#region DataSend/Receive

		/// <summary>
		/// Encodes the command as ASCII, so characters outside ASCII in paths become '?' before
		/// they reach the server.
		/// </summary>
		protected int ReceiveBytes(string SendCommand, ref byte[] ReceiveBuffer, bool autoAttemptRecoverConnection, int receiveTimeout = ReceiveTimeout)
		{
			return ReceiveBytes(Encoding.ASCII.GetBytes(SendCommand), ref ReceiveBuffer, autoAttemptRecoverConnection, receiveTimeout);
		}

		/// <summary>
		/// Sends SendCommand (if any) and then fills ReceiveBuffer completely, returning the number
		/// of bytes read. It returns -1 when not connected, when recovery fails or after any
		/// exception, and an exception also closes the connection. An empty buffer means send only,
		/// returning 0. A null buffer falls through to the close path and returns -1.
		/// </summary>
		protected int ReceiveBytes(byte[] SendCommand, ref byte[] ReceiveBuffer, bool autoAttemptRecoverConnection, int receiveTimeout = ReceiveTimeout)
		{
			int cnt = 0;
			int totalReceived = 0;

			lock (_lock)
			{
				// Short-circuit order: with recovery on, ping first, reconnect only if the ping
				// fails, and give up only if the reconnect also fails.
				if (autoAttemptRecoverConnection && !Ping() && !Connect(ServerIPAddress, ServerPort, false)) return -1;

				if (!IsConnected)
				{
					Log.Warn("QFT call failed because socket is not currently connected.");
					return -1;
				}

				try
				{
					if (SendCommand != null && SendCommand.Length > 0)
					{
						// Drains unread bytes, such as a late reply to an earlier timed-out
						// command, so they are not taken as the reply to this one.
						while (_stream.DataAvailable)
						{
							byte[] discardBuffer = new byte[1024];
							_stream.Read(discardBuffer, 0, discardBuffer.Length);
						}

						_stream.Write(SendCommand, 0, SendCommand.Length);
					}

					// Callers pass a zero-length buffer for commands and data chunks that get no
					// reply.
					if (ReceiveBuffer?.Length == 0) return 0;

					if (ReceiveBuffer?.Length > 0)
					{
						// Set on every read so a long timeout from one call, such as SendFile's
						// 300000 ms, does not carry over to the next.
						_client.ReceiveTimeout = receiveTimeout;

						do
						{
							// Read may return fewer bytes than asked, so the loop continues until
							// the buffer is full or Read returns 0 (peer closed), in which case a
							// partial count is returned.
							cnt = _stream.Read(ReceiveBuffer, totalReceived, ReceiveBuffer.Length - totalReceived);
							totalReceived += cnt;
						} while (cnt > 0 && totalReceived < ReceiveBuffer.Length);

						return totalReceived;
					}
				}
				catch (IOException ex) when (ex.InnerException is SocketException innerException)
				{
					if (innerException.SocketErrorCode == SocketError.TimedOut)
						Log.Warn("Timeout " + "in ReceiveBytes (QFT): " + ex.Message);
					else
						Log.Warn($"{innerException.SocketErrorCode} occurred in ReceiveBytes: {ex.Message}");
				}
				catch (Exception ex)
				{
					Log.Warn("Exception in ReceiveBytes: " + ex.Message);
				}

				// Reached after an exception or a null buffer; a broken exchange leaves the stream
				// state unknown, so the connection is dropped without a disconnect command.
				Close(sendDisconnectToServer: false);

				return -1;
			}
		}

		#endregion

		#region Client Command Requests

		/// <summary>
		/// Sent with recovery off because Connect calls it while it already owns a fresh
		/// connection; a reply of 1 means the server accepted.
		/// </summary>
		public bool EnableCompressionForCurrentSession()
		{
			byte[] receiveBuffer = new byte[1];

			try
			{
				if (ReceiveBytes("?CREG\r", ref receiveBuffer, false) == -1)
					return false;

				if (receiveBuffer[0] == 1)
				{
					Log.Debug("Compression for current session has been enabled");

					return true;
				}
				else
				{
					Log.Warn("Unable to enable file compression for current session");

					return false;
				}
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error in compression request: " + ex.Message);

				return false;
			}
		}

		/// <summary>
		/// A one-byte reply of 1 counts as success; any other byte, a failed exchange or an
		/// exception gives false. With attemptRecoverConnection, ReceiveBytes may reconnect first.
		/// </summary>
		public bool Ping(bool attemptRecoverConnection = false)
		{
			byte[] receiveBuffer = new byte[1];

			try
			{
				if (ReceiveBytes("?CREA\r", ref receiveBuffer, attemptRecoverConnection) == -1)
					return false;

				if (receiveBuffer[0] == 1)
					return true;

				return false;
			}
			catch (Exception ex)
			{
				if (_isPinging)
                {
                    Log.Warn("QFTClient encountered an error in ping request: " + ex.Message);
                }

				return false;
			}
		}

		/// <summary>
		/// The server replies with an 8-byte double in OLE Automation date form, read with
		/// BitConverter in this machine's byte order. FromOADate yields an unspecified-kind time
		/// that ToUniversalTime treats as local, and ToLocalTime converts it back. The result is
		/// local now minus remote time, so a positive value means the local clock is ahead.
		/// TimeSpan.MinValue signals failure.
		/// </summary>
		public TimeSpan GetRemoteTimeOffset()
		{
			byte[] dataBytes = new byte[8];

			try
			{
				if (ReceiveBytes("?CRE5\r", ref dataBytes, true) <= 0)
				{
					return TimeSpan.MinValue;
				}

				double remoteDate = BitConverter.ToDouble(dataBytes, 0);

				DateTime remoteTime = DateTime.FromOADate(remoteDate).ToUniversalTime();
				remoteTime = remoteTime.ToLocalTime();

				return DateTime.Now.Subtract(remoteTime);
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error getting remote time offset: " + ex.Message);
				return TimeSpan.MinValue;
			}
		}

		/// <summary>
		/// Maps reply byte 1, 2 or 3 to Windows, Linux or OSX; any other byte, a failed exchange or
		/// an exception returns null.
		/// </summary>
		public OSPlatform? GetRemoteOSPlatform()
		{
			byte[] receiveBuffer = new byte[1];

			try
			{
				if (ReceiveBytes("?CRES\r", ref receiveBuffer, true) <= 0) return null;

				switch (receiveBuffer[0])
				{
					case 1:
						return OSPlatform.Windows;

					case 2:
						return OSPlatform.Linux;

					case 3:
						return OSPlatform.OSX;

					default:
						TraceQueue.Warn(this, "Failed to obtain remote operating system type");
						return null;
				}
			}
			catch(Exception ex)
			{
				TraceQueue.Warn(this, ex, "QFTClient encountered an error getting remote operating system type");
				return null;
			}
		}

		/// <summary>
		/// The reply is a 64-bit Windows file time (100-ns ticks since 1601 UTC), converted to
		/// local time. DateTime.MinValue signals failure.
		/// </summary>
		public DateTime GetCreationTime(string remoteFile)
		{
			string sendCommand = string.Format("?CRE8{0}\r", remoteFile);

			byte[] timeBytes = new byte[8];

			try
			{
				if (ReceiveBytes(sendCommand, ref timeBytes, true) <= 0) return DateTime.MinValue;

				DateTime remoteTime = DateTime.FromFileTimeUtc(BitConverter.ToInt64(timeBytes, 0));
				remoteTime = remoteTime.ToLocalTime();

				return remoteTime;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error getting file creation time: " + ex.Message);
				return DateTime.MinValue;
			}
		}

		public bool SetModifiedTime(string remoteFile, DateTime newTime)
		{
			// The new time goes as a decimal UTC file time after a colon that follows the path.
			// The caller's DateTime is converted according to its Kind, so a local time is shifted
			// to UTC here.
			string sendCommand = $"?CREE{remoteFile}:{newTime.ToFileTimeUtc().ToString()}\r";

			byte[] resultBytes = new byte[1];

			try
			{
				if (ReceiveBytes(sendCommand, ref resultBytes, true) <= 0) return false;

				return resultBytes[0] == 1;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error SettingModifiedTime: " + ex.Message);
				return false;
			}

		}

		public DateTime GetModifiedTime(string remoteFile)
		{
			string sendCommand = string.Format("?CRE9{0}\r", remoteFile);

			byte[] timeBytes = new byte[8];

			try
			{
				if (ReceiveBytes(sendCommand, ref timeBytes, true) <= 0) return DateTime.MinValue;

				DateTime remoteTime = DateTime.FromFileTimeUtc(BitConverter.ToInt64(timeBytes, 0));
				remoteTime = remoteTime.ToLocalTime();

				return remoteTime;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error getting file modified time: " + ex.Message);
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Returns null if the size request fails, and an empty array on a zero size or an
		/// exception.
		/// </summary>
		public string[] GetFiles(string Directory)
		{
			string sendCommand = $"?CRE7{Directory}\r";

			int byteCnt = 0;
			byte[] byteBuffer = new byte[8192];

			lock (_lock)
			try
			{
				byte[] sizeBytes = new byte[8];

				if (ReceiveBytes(sendCommand, ref sizeBytes, true) <= 0) return null;

				// Only the low 4 of the 8 size bytes are used, little-endian: bytes 10 27 00 00
				// give 0x2710 = 10000.
				for (int x = 0; x < 4; x++) byteCnt |= sizeBytes[x] << x * 8;

				if (byteCnt <= 0) return new string[0];

				var sb = new StringBuilder(byteCnt);

				int cnt;

				do
				{
					// Shrinks the buffer to the remaining count so ReceiveBytes, which fills the
					// whole buffer, does not wait for bytes that will never come. With 10000
					// bytes, the first read takes 8192 and the second uses a new 1808-byte buffer.
					if (byteCnt < byteBuffer.Length) byteBuffer = new byte[byteCnt];

					// No command is sent here, only the rest of the listing is read, and recovery
					// is off so a reconnect cannot start mid-reply.
					cnt = ReceiveBytes(string.Empty, ref byteBuffer, false);

					for (int x = 0; x < cnt; x++)
						sb.Append((char)byteBuffer[x]);

					byteCnt -= cnt;
				} while (cnt > 0 && byteCnt > 0);

				// Entries are separated by backslashes in the reply.
				return sb.ToString().Split('\\');
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error getting remote file list: " + ex.Message);
				return new string[0];
			}
		}

		/// <summary>
		/// Same exchange and decoding as GetFiles, with the ?CRE6 command.
		/// </summary>
		public string[] GetDirectories(string Directory)
		{
			string sendCommand = $"?CRE6{Directory}\r";

			int byteCnt = 0;
			byte[] byteBuffer = new byte[8192];

			lock (_lock)
			try
			{
				byte[] sizeBytes = new byte[8];

				if (ReceiveBytes(sendCommand, ref sizeBytes, true) <= 0) return null;

				for (int x = 0; x < 4; x++) byteCnt |= sizeBytes[x] << x * 8;

				if (byteCnt <= 0) return new string[0];

				var sb = new StringBuilder(byteCnt);

				int cnt;

				do
				{
					if (byteCnt < byteBuffer.Length) byteBuffer = new byte[byteCnt];

					cnt = ReceiveBytes(string.Empty, ref byteBuffer, false);

					for (int x = 0; x < cnt; x++)
						sb.Append((char)byteBuffer[x]);

					byteCnt -= cnt;
				} while (cnt > 0 && byteCnt > 0);

				return sb.ToString().Split('\\');
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error getting remote directory list: " + ex.Message);
				return new string[0];
			}
		}

		/// <summary>
		/// This and the similar single-byte commands below use recovery and treat only a reply of 1
		/// as success.
		/// </summary>
		public bool DeleteFile(string remoteFile)
		{
			string sendCommand = $"?CRE3{remoteFile}\r";

			byte[] resultBytes = new byte[1];

			try
			{
				if (ReceiveBytes(sendCommand, ref resultBytes, true) <= 0) return false;

				return resultBytes[0] == 1;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error deleting file: " + ex.Message);
				return false;
			}
		}

		public bool DeleteDirectory(string remoteDirectory)
		{
			string sendCommand = $"?CRED{remoteDirectory}\r";

			byte[] resultBytes = new byte[1];

			try
			{
				if (ReceiveBytes(sendCommand, ref resultBytes, true) <= 0) return false;

				return resultBytes[0] == 1;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error deleting directory: " + ex.Message);
				return false;
			}
		}

		public bool CreateDirectory(string remoteDirectory)
		{
			string sendCommand = $"?CREC{remoteDirectory}\r";

			byte[] resultBytes = new byte[1];

			try
			{
				if (ReceiveBytes(sendCommand, ref resultBytes, true) <= 0) return false;

				return resultBytes[0] == 1;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error creating directory: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Uploads the stream's current contents, optionally deflated into a temporary file first.
		/// It sends the header command, then 8192-byte chunks without waiting for replies, then the
		/// last chunk, after which it waits for a 4-byte confirmation. The caller keeps ownership
		/// of sourceStream.
		/// </summary>
		public bool SendFile(FileStream sourceStream, string remoteFile, FileProgressDelegate progress)
		{
			if (sourceStream == null || !sourceStream.CanRead)
			{
				Log.Warn("Cannot process QFT Command SendFile, becuase supplied stream was null or not readable.");
				return false;
			}

			// Ping(true) may reconnect, so a dropped link can be restored before the transfer.
			if (!IsConnected && !Ping(true))
			{
				Log.Warn("Cannot process QFT Command SendFile, because socket is not currently connected.");
				return false;
			}

			Stream stream = sourceStream;

			bool tempFileUsed = false;
			string tempFile = string.Empty;

			try
			{
				if (FileCompressionEnabled)
				{
					tempFile = System.IO.Path.GetTempFileName();
					stream = File.Create(tempFile);
					tempFileUsed = true;

					// leaveOpen is true so the temp-file stream stays usable for measuring its
					// length and sending it; the finally block disposes it and deletes the file.
					using (var outputStream = new DeflateStream(stream, CompressionMode.Compress, true))
					{
						sourceStream.CopyTo(outputStream);
						outputStream.Close();
					}
				}

				long fileSize = stream.Length;

				byte[] sendCommand;

				// Sizes with up to 8 decimal digits go as zero-padded ASCII after ?CRE1 (12345
				// becomes "00012345"). Larger sizes use ?CREI, and the loop overwrites the eight
				// '0' placeholders with the size in binary, most significant byte first, since i =
				// 0 writes the lowest byte into the last position.
				if (fileSize.ToString().Length <= 8)
				{
					string sendSize = fileSize.ToString().PadLeft(8, '0');
					sendCommand = Encoding.ASCII.GetBytes("?CRE1" + remoteFile + "\r" + sendSize);
				}
				else
				{
					sendCommand = Encoding.ASCII.GetBytes($"?CREI{remoteFile}\r00000000");

					for (int i = 0; i < 8; i++)
					{
						byte tSendSize = (byte)(fileSize >> (i * 8));
						int tCnt = sendCommand.Length - i - 1;

						sendCommand[tCnt] = tSendSize;
					}
				}

				// Zero length tells ReceiveBytes to send without reading a reply; used for the
				// header and every chunk but the last.
				byte[] receiveBuffer = new byte[0];
				byte[] byteBuffer = new byte[8192];
				byte[] resultBytes = new byte[4];

				long fileLength = stream.Length;
				// The first chunk size is 8192 or the whole payload if smaller.
				int byteCnt = fileSize > 8192 ? 8192 : (int)fileSize;

				bool haveReceivedFirstBytes = false;

				lock(_lock)
                {
					string displayFileName = Path.GetFileName(sourceStream.Name);

					// Rewinds because compression, or the caller's earlier use, leaves the
					// position at the end.
					stream.Seek(0, SeekOrigin.Begin);
					fileSize = stream.Length;

					do
					{
						// The first pass only sends the header; continue in a do-while jumps to
						// the condition, so fileSize is not reduced for this pass.
						if (!haveReceivedFirstBytes)
						{
							ReceiveBytes(sendCommand, ref receiveBuffer, true);
							haveReceivedFirstBytes = true;
							continue;
						}
						else if (fileSize > 8192)
						{
							stream.Read(byteBuffer, 0, byteCnt);

							if (ReceiveBytes(byteBuffer, ref receiveBuffer, false) == -1)
							{
								Log.Warn("Send failed to remote server");
								return false;
							}
						}
						else
						{
							// The last chunk gets a 4-byte reply, and the long timeout allows the
							// server to finish its work before answering.
							int FileReceiveTimeout = 300000; // Wait up to 5 minutes for this to complete.
							byteBuffer = new byte[byteCnt];

							stream.Read(byteBuffer, 0, byteCnt);
							ReceiveBytes(byteBuffer, ref resultBytes, false, FileReceiveTimeout);
						}

						fileSize -= byteCnt;

						// Reaching 0 ends the loop after the last chunk; with 3616 left, byteCnt
						// drops from 8192 to 3616.
						if (fileSize < byteCnt) byteCnt = (int)fileSize;

						if (progress != null)
							progress(Math.Min(fileLength - fileSize, (long)(fileLength * 0.99)), fileLength, displayFileName);

					} while (byteCnt > 0);

					if (resultBytes[0] == 100 && resultBytes[1] == 111 && resultBytes[2] == 110 && resultBytes[3] == 101) // done
					{
						if (progress != null)
							progress(fileLength, fileLength, displayFileName);

						return true;
					}
					else
					{
						Log.Warn("Failed to get confirmation of file transfer from remote server.");
						return false;
					}
				}
			}
			catch(Exception ex)
			{
				Log.Warn("QFTClient encountered an error sending file: " + ex.Message);
				return false;
			}
			finally
			{
				// Only the temp stream is disposed here; a caller-supplied stream is left open.
				if (tempFileUsed) stream.Dispose();

				if (!string.IsNullOrEmpty(tempFile) && File.Exists(tempFile)) File.Delete(tempFile);
			}
		}

		/// <summary>
		/// After a successful upload, stamps the remote file with the local file's last write time;
		/// the result is false if either step fails.
		/// </summary>
		public bool SendFile(string sourceFile, string remoteFile, bool setModifiedTime, FileProgressDelegate progress = null)
		{
			bool status = SendFile(sourceFile, remoteFile, progress);

			if (status && setModifiedTime)
			{
				status = SetModifiedTime(remoteFile, File.GetLastWriteTime(sourceFile));
			}

			return status;
		}

		/// <summary>
		/// Opens the file read-only with FileShare.Read so other readers are not blocked during the
		/// upload.
		/// </summary>
		public bool SendFile(string sourceFile, string remoteFile, FileProgressDelegate progress = null)
		{
			try
			{
				using (FileStream stream = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					return SendFile(stream, remoteFile, progress);
				}
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error sending file: " + ex.Message);
				return false;
			}
		}

		public bool FileExists(string remoteFile)
		{
			string sendCommand = $"?CRE4{remoteFile}\r";

			byte[] resultBytes = new byte[1];

			try
			{
				if (ReceiveBytes(sendCommand, ref resultBytes, true) <= 0) return false;

				return resultBytes[0] == 1;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error checking for file existance: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Uses a 30-second timeout. The read count is not checked: the 32-byte buffer is returned
		/// as filled, with untouched positions left at zero.
		/// </summary>
		public byte[] GetSHA256Hash(string remoteFile)
		{
			string sendCommand = $"?CREH{remoteFile}\r";

			byte[] resultBytes = new byte[32];

			try
			{
				ReceiveBytes(sendCommand, ref resultBytes, true, 30000);
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error checking for file MD5 hash: " + ex.Message);
			}

			return resultBytes;
		}

		/// <summary>
		/// Called from Close while the lock is held; a reconnect here would run Connect, which
		/// itself calls Close.
		/// </summary>
		protected bool RequestServerDisconnect()
		{
			string sendCommand = $"?CREF\r"; // Disconnect

			byte[] receiveBuffer = new byte[1];

			try
			{
				if (ReceiveBytes(sendCommand, ref receiveBuffer, false) <= 0) return false; // Never attempt to reconnect here.

				return receiveBuffer[0] == 1;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error requesting a remote server disconnect: " + ex.Message);
				return false;
			}
		}

		public bool DirectoryExists(string remoteDirectory)
		{
			string sendCommand = $"?CREB{remoteDirectory}\r";

			byte[] resultBytes = new byte[1];

			try
			{
				if (ReceiveBytes(sendCommand, ref resultBytes, true) <= 0) return false;

				return resultBytes[0] == 1;
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error checking for directory existance: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Checks the link, the destination, that the remote file exists and that its size is
		/// nonzero, then sends ?CRE2 once and reads the raw bytes into destination in 8192-byte
		/// reads. Returns true only if exactly the reported size arrived.
		/// </summary>
		public bool ReceiveFile(string remoteFile, FileStream destination, FileProgressDelegate progress)
		{
			string sendCommand = "?CRE2" + remoteFile + "\r";
			byte[] byteBuffer = new byte[8192];
			int byteCnt = 0;
			int sendCount = 0;

			#region Null checks
			if (!IsConnected && !Ping(true))
			{
				Log.Warn("Cannot process QFT Command ReceiveFile, because socket is not currently connected.");
				return false;
			}
			if (destination == null || !destination.CanWrite)
			{
				Log.Warn("Cannot process QFT Command ReceiveFile, because source supplied is either null or not readable.");
				return false;
			}
			if (!FileExists(remoteFile))
			{
				Log.Warn("Cannot process QFT Command ReceiveFile, because remote file does not exist.");
				return false;
			}

			long fileSize, bytesRemaining;

			// GetFileSize returns 0 both for an empty file and for a failed request, so both are
			// rejected below.
			fileSize = bytesRemaining = GetFileSize(remoteFile);

			if (fileSize == 0)
			{
				Log.Warn("Cannot process QFT Command ReceiveFile, because remote file size was reported to be 0.");
				return false;
			}

			Log.Debug($"Receiving file {Path.GetFileName(remoteFile)} ({fileSize} bytes).");

			#endregion

			lock(_lock)
			{
				try
				{
					string displayFileName = Path.GetFileName(destination.Name);
					destination.Seek(0, SeekOrigin.Begin);

					do
					{
						// Only the first read sends the command and allows recovery; later reads
						// just take the next bytes of the stream.
						bool isFirst = (sendCount++ == 0);

						if (bytesRemaining > byteBuffer.Length)
						{
							// A -1 from ReceiveBytes makes Write throw, which lands in the catch
							// and returns false.
							byteCnt = ReceiveBytes(isFirst ? sendCommand : string.Empty, ref byteBuffer, isFirst);
							destination.Write(byteBuffer, 0, byteCnt);
							bytesRemaining -= byteCnt;
						}
						else
						{
							// The final read is sized to exactly what remains. With 20000 bytes:
							// 8192, 8192, then a 3616-byte buffer, and the loop breaks.
							byteBuffer = new byte[bytesRemaining];

							byteCnt = ReceiveBytes(isFirst ? sendCommand : string.Empty, ref byteBuffer, false);
							destination.Write(byteBuffer, 0, byteCnt);
							bytesRemaining -= byteCnt;

							break;
						}

						if (progress != null)
						{
                            try
                            {
                                // Exceptions thrown by the progress callback are swallowed so a
                                // faulty listener cannot abort the download.
                                progress(fileSize - bytesRemaining, fileSize, string.Intern("Getting ") + displayFileName);
                            }
                            catch
                            {
                            }
						}

					} while (byteCnt > 0 && bytesRemaining > 0);

					return bytesRemaining == 0;
				}
				catch(Exception ex)
				{
					Log.Warn("QFTClient encountered an error receiving file: "+ex.Message);
					destination.Flush();
					return false;
				}
			}
		}

		public bool ReceiveFile(string remoteFile, string LocalFile, bool setModifiedTime)
		{
			return ReceiveFile(remoteFile, LocalFile, setModifiedTime, null);
		}

		/// <summary>
		/// After a successful download, copies the remote modified time onto the local file. A
		/// failed lookup returns DateTime.MinValue, which the file system setter rejects, so the
		/// result is false.
		/// </summary>
		public bool ReceiveFile(string remoteFile, string LocalFile, bool SetModifiedTime, FileProgressDelegate progress)
		{
			if (ReceiveFile(remoteFile, LocalFile, progress))
			{
				if (SetModifiedTime)
				{
					try
					{
						DateTime mdt = GetModifiedTime(remoteFile);
						File.SetLastWriteTime(LocalFile, mdt);
						return true;
					}
					catch (Exception ex)
					{
						Log.Debug("Exception setting local modified time: " + ex.Message);
						return false;
					}
				}
				return true;
			}

			return false;
		}

		public bool ReceiveFile(string remoteFile, string LocalFile)
		{
			return ReceiveFile(remoteFile, LocalFile, null);
		}

		/// <summary>
		/// Creates the parent folder and replaces any existing file. A failed transfer deletes the
		/// partial file, so only a complete download is left on disk.
		/// </summary>
		public bool ReceiveFile(string remoteFile, string LocalFile, FileProgressDelegate progress)
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(LocalFile));

				if (File.Exists(LocalFile)) File.Delete(LocalFile);

				bool success;

				using (FileStream stream = new FileStream(LocalFile, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					success = ReceiveFile(remoteFile, stream, progress);
				}

				if (!success && File.Exists(LocalFile)) File.Delete(LocalFile);

				return success;
			}
			catch(Exception ex)
			{
				Log.Warn("QFTClient encountered an error receiving file: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// The reply is 8 bytes, little-endian: bytes 00 10 00 00 00 00 00 00 give 4096. It returns
		/// 0 on failure.
		/// </summary>
		public long GetFileSize(string remoteFile)
		{
			string sendCommand = $"?CRE0{remoteFile}\r";

			byte[] sizeBytes = new byte[8];

			lock(_lock)
			{
				try
				{
					if (ReceiveBytes(sendCommand, ref sizeBytes, true) <= 0) return 0;

					long fileSize = 0;

					for (int x = 0; x < 8; x++) fileSize |= ((long)sizeBytes[x]) << (x * 8);

					return fileSize;
				}
				catch (Exception ex)
				{
					Log.Warn("QFTClient encountered an error checking for file existance: " + ex.Message);
					return 0;
				}
			}
		}

		#endregion

		#region Methods

		public bool SyncFolder(string localFolder, string remoteFolder, ReplicationDirection direction)
		{
			return SyncFolder(localFolder, remoteFolder, direction, null);
		}

		/// <summary>
		/// Lists both sides once, then pushes (ClientToServer or Both) and pulls (ServerToClient or
		/// Both), recursing into subfolders before files. A file is copied when it is missing on
		/// the target or older there. Failed file copies are logged and skipped.
		/// </summary>
		public bool SyncFolder(string localFolder, string remoteFolder, ReplicationDirection direction, FileProgressDelegate progress)
		{
			if (!Directory.Exists(localFolder)) Directory.CreateDirectory(localFolder);

			string[] remoteDirectories = GetDirectories(remoteFolder);
			string[] localDirectories = Directory.GetDirectories(localFolder);

			string[] remoteFiles = GetFiles(remoteFolder);
			string[] localFiles = Directory.GetFiles(localFolder);

			GetRemoteTimeOffset();

			if (direction == ReplicationDirection.ClientToServer || direction == ReplicationDirection.Both)
			{
				if (localDirectories != null && localDirectories.Length > 0)
				{
					foreach (string clientDirectory in localDirectories)
					{
						// Remote subfolder names are built by stripping the local root: with
						// localFolder C:\a and clientDirectory C:\a\sub, the result is
						// remoteFolder + "\sub".
						string rDirName = remoteFolder + clientDirectory.Replace(localFolder, string.Empty);

						if (!DirectoryExists(rDirName)) CreateDirectory(rDirName);

						if (!SyncFolder(clientDirectory, rDirName, direction, progress))
							return false;
					}
				}

				if (localFiles != null && localFiles.Length > 0)
				{
					foreach (string localFile in localFiles)
					{
						// Any path containing thumbs.db, in any case, is excluded from sync in
						// both directions.
						if (localFile.IndexOf("thumbs.db", StringComparison.InvariantCultureIgnoreCase) < 0)
						{
							bool sendFile = false;

							string remoteFile = remoteFolder + "\\" + Path.GetFileName(localFile);

							if (!FileExists(remoteFile))
							{
								Log.Debug("Upload Info: " + Path.GetFileName(localFile) + " did not exist on remote server.");
								sendFile = true;
							}
							else
							{
								DateTime remoteModifiedTime = GetModifiedTime(remoteFile);
								DateTime localModifiedTime = File.GetLastWriteTime(localFile);

								// A newer local time causes an upload; SendFile then stamps the
								// remote file with that time, so the next sync sees them as equal.
								if (remoteModifiedTime < localModifiedTime)
								{
									Log.Debug("Upload Info: " + Path.GetFileName(localFile) + " time offet is " + localModifiedTime.Subtract(remoteModifiedTime));
									sendFile = true;
								}
							}

							if (sendFile && !SendFile(localFile, remoteFile, true, progress))
								Log.Warn("Sync failed on " + localFile + ".  Continuing...");
						}
					}
				}
			}

			if (direction == ReplicationDirection.ServerToClient || direction == ReplicationDirection.Both)
			{
				if (remoteDirectories != null && remoteDirectories.Length > 0)
				{
					foreach (string remoteDirectory in remoteDirectories)
					{
						string localDir = Path.Combine(localFolder, remoteDirectory);

						// Remote names can contain ".." or rooted paths; any entry that does not
						// resolve strictly below localFolder is skipped.
						if (!IsWithinFolder(localFolder, localDir))
						{
							Log.Warn("Skipping remote directory " + remoteDirectory + " because it does not resolve inside " + localFolder + ".");
							continue;
						}

						if (!Directory.Exists(localDir)) Directory.CreateDirectory(localDir);

						if (!SyncFolder(localDir, Path.Combine(remoteFolder, remoteDirectory.Replace(remoteFolder, string.Empty)), direction, progress))
							return false;
					}
				}

				if (remoteFiles != null && remoteFiles.Length > 0)
				{
					foreach (string remoteFile in remoteFiles)
					{
						if (remoteFile.IndexOf("thumbs.db", StringComparison.InvariantCultureIgnoreCase) < 0)
						{
							bool LoadFile = false;

							string localFile = localFolder + "\\" + Path.GetFileName(remoteFile);
							string rmtFile = remoteFolder + "\\" + Path.GetFileName(remoteFile);

							if (!IsWithinFolder(localFolder, localFile))
							{
								Log.Warn("Skipping remote file " + remoteFile + " because it does not resolve inside " + localFolder + ".");
								continue;
							}

							if (!File.Exists(localFile))
							{
								Log.Debug("Download Info: " + Path.GetFileName(localFile) + " did not exist on local machine.");
								LoadFile = true;
							}
							else
							{
								DateTime remoteModifiedTime = GetModifiedTime(rmtFile);
								DateTime localModifiedTime = new FileInfo(localFile).LastWriteTime;

								if (remoteModifiedTime > localModifiedTime)
								{
									Log.Debug("Download Info: " + Path.GetFileName(localFile) + " time offet is " + localModifiedTime.Subtract(remoteModifiedTime));
									LoadFile = true;
								}
							}

							if (LoadFile && !ReceiveFile(rmtFile, localFile, true, progress))
								Log.Warn("Failed to receive file " + localFile + ".  Continuing...");
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Resolves both paths and requires the target to start with the base plus a separator and
		/// be longer. With base C:\data, C:\data\x passes, while C:\data, C:\database and
		/// C:\data\..\x fail. The comparison is ordinal, so it is case-sensitive.
		/// </summary>
		private static bool IsWithinFolder(string baseFolder, string path)
		{
			string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path);

			return fullPath.StartsWith(basePath, StringComparison.Ordinal) && fullPath.Length > basePath.Length;
		}

		/// <summary>
		/// Runs the upload check and then the download check for one file. fileName is read as a
		/// local path for timestamps, and only its name part is joined to the remote and local
		/// folders.
		/// </summary>
		public void SyncFile(string localFolder, string remoteFolder, string fileName)
		{
			bool sendFile = false;

			string remoteFile = remoteFolder + "\\" + Path.GetFileName(fileName);

			if (!FileExists(remoteFile))
			{
				Log.Debug("Upload Info: " + Path.GetFileName(fileName) + " did not exist on remote server.");
				sendFile = true;
			}
			else
			{
				DateTime remoteModifiedTime = GetModifiedTime(remoteFile);
				DateTime localModifiedTime = new FileInfo(fileName).LastWriteTime;

				if (remoteModifiedTime < localModifiedTime)
				{
					Log.Debug("Upload Info: " + Path.GetFileName(fileName) + " time offet is " + localModifiedTime.Subtract(remoteModifiedTime));
					sendFile = true;
				}
			}

			if (sendFile && !SendFile(fileName, remoteFile, true))
				Log.Warn("Sync failed on " + fileName + ".  Continuing...");

			bool LoadFile = false;

			string localFile = localFolder + "\\" + Path.GetFileName(fileName);
			string rmtFile = remoteFolder + "\\" + Path.GetFileName(fileName);

			if (!File.Exists(localFile))
			{
				Log.Debug("Download Info: " + Path.GetFileName(localFile) + " did not exist on local machine.");
				LoadFile = true;
			}
			else
			{
				DateTime remoteModifiedTime = GetModifiedTime(rmtFile);
				DateTime localModifiedTime = new FileInfo(localFile).LastWriteTime;

				if (remoteModifiedTime > localModifiedTime)
				{
					Log.Debug("Download Info: " + Path.GetFileName(localFile) + " time offet is " + localModifiedTime.Subtract(remoteModifiedTime));
					LoadFile = true;
				}
			}

			if (LoadFile && !ReceiveFile(rmtFile, localFile, true))
				Log.Warn("Failed to receive file " + localFile + ".  Continuing...");
		}

		/// <summary>
		/// A reply of 1 means the server accepted the request; anything else, or an exception,
		/// gives false.
		/// </summary>
		public bool RebootSystem()
		{
			byte[] receiveBuffer = new byte[1];

			try
			{
				if (ReceiveBytes("?CRER\r", ref receiveBuffer, false) == -1) // Never attempt to recconect here.
					return false;

				if (receiveBuffer[0] == 1)
				{
					Log.Debug("Reboot System is successful.");
					return true;
				}

				Log.Warn("Failed to reboot system.");
			}
			catch (Exception ex)
			{
				Log.Warn("QFTClient encountered an error in reboot system request: " + ex.Message);				
			}

			return false;
		}

		#endregion
		#endregion
		#endregion
	}
}
