/*
 * Implements a VDCP serial device on top of SystemMgr script playback: ProcessChars frames raw
 * bytes, ProcessCommand checks each frame and dispatches it through the commandHandlers table, and
 * each handler returns reply bytes built by GenerateResponse. Command keys from the system are
 * offered as clip IDs. PlayCue or CueData selects one and records its script and cue, Play runs
 * it, and Stop clears it. Handlers share the cached key list, the list cursor used by IDList and
 * Next, and three error-flag bytes that build up until a port status request reports and clears
 * them. Startup must run before commands arrive, since the key cache and the system calls depend
 * on sys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using System.Linq;

using FENVAVEL.Logging;

using Calrevel.Common;
using Calrevel.CommandKeys;
using Calrevel.Elements;
using Calrevel.SystemManager;

namespace Calrevel.CommandProcessor
{
	public class VdcpCommandProcessor : ICommandProcessor
	{
		#region Commands and Errors
		/// <summary>
		/// Each value packs the two command bytes of a frame, high byte first (cmd[2], cmd[3]);
		/// GetCommandType maps unlisted pairs to Unknown.
		/// </summary>
		public enum VdcpCommand : ushort
		{
			Unknown = 0x0000,
			AckNakOnly = 0x0004,
			Play = 0x1001,
			Stop = 0x1000,
			Still = 0x1004,
			Record = 0x1002,
			Continue = 0x1006,
			RecordInit = 0x2023,
			PlayCue = 0x2024,
			CueData = 0x2025,
			PostionRequest = 0x3006,
			Next = 0x3002,
			PortStatus = 0x3005,
			OpenPort = 0x3001,
			ClosePort = 0x2021,
			SelectPort = 0x2022,
			DeviceType = 0x3008,
			SystemStatus = 0x3010,
			IDList = 0x3011,
			DeleteID = 0x2026,
			IDRequest = 0x3016,
			IDsAdded = 0x3018,
			IDsDeleted = 0x3019,
			ActiveIDRequest = 0x3007
		}
		/// <summary>
		/// Code sent as the second byte of a negative short-form reply; Acknowledgement instead
		/// yields the single-byte short acknowledgement.
		/// </summary>
		public enum VdcpResponse : byte
		{
			Acknowledgement = 0x00,
			UndefinedCommand = 0x01,
			ChecksumError = 0x04,
			ParityError = 0x10,
			OverrunError = 0x20,
			FramingError = 0x40,
			Timeout = 0x80
		}
		public enum VdcpError : byte
		{
			Undefined = 0x00,
			Checksum = 0x02,
			Parity = 0x10,
			Overrun = 0x20,
			Framing = 0x40,
			Timeout = 0x80
		}
		/// <summary>
		/// The three PortErrorStatus flag sets are OR'd into portStatus1..3 by handlers, then sent
		/// and cleared when a PortStatus request has bit 0x04 set.
		/// </summary>
		[Flags]
		public enum PortErrorStatus1 : byte
		{
			System = 0x01,
			IllegalValue = 0x02,
			InvalidPort = 0x04,
			WrongPortType = 0x08,
			QueueFull = 0x10,
			DiskFull = 0x20,
			CmdWhileBusy = 0x40,
			NotSupported = 0x80
		}
		[Flags]
		public enum PortErrorStatus2 : byte
		{
			InvalidId = 0x01,
			IdNotFound = 0x02,
			IdExists = 0x04,
			IdRecording = 0x08,
			IdPlaying = 0x10,
			IdNotTransferredFrom = 0x20,
			IdNotTransferredTo = 0x40,
			IdDeleteProtect = 0x80
		}
		[Flags]
		public enum PortErrorStatus3 : byte
		{
			NotInCue = 0x01,
			CueNotDone = 0x02,
			PortNotIdle = 0x04,
			PortPlaying = 0x08,
			PortNotActive = 0x10,
			CueFailed = 0x20,
			Network = 0x40,
			SystemReboot = 0x80
		}
		#endregion

		#region Props, Fields, Ctors
		/// <summary>
		/// Handler signature: receives the whole validated frame and replaces response with the
		/// full reply bytes; the return value goes back to the caller as result.
		/// </summary>
		protected delegate StringCommandError CmdDelegate(byte[] cmd, ref byte[] response);

		protected Calrevel.Common.MachineStatus machineStatus = new MachineStatus();

		/// <summary>
		/// Setting this to null is tolerated, because UpdateMachineStatus creates a fresh status
		/// before using it.
		/// </summary>
		public MachineStatus CurrentStatus
		{
			get { return machineStatus; }
			set { machineStatus = value; }
		}

		/// <summary>
		/// -1 means nothing is cued; PlayCue and CueData set it, Stop clears it, and Play,
		/// PositionRequest, ActiveIDRequest and UpdateMachineStatus check it.
		/// </summary>
		protected int currentScriptID = -1;
		/// <summary>
		/// Cue within the cued script; PlayCue starts it at 1, CueData derives it from a timecode,
		/// and Sys_ScriptRun follows the running script's progress.
		/// </summary>
		protected int currentScriptCue = -1;

		/// <summary>
		/// Serialises ProcessChars so that one caller at a time builds the partial frame in
		/// currentCommand; ProcessCommand itself takes no lock.
		/// </summary>
		private object lockObj = new object();
		private List<byte> currentCommand = new List<byte>();

		private DateTime lastCommandTime = DateTime.Now;
		/// <summary>
		/// If more than this many milliseconds pass between ProcessChars calls, any partially
		/// received frame is discarded.
		/// </summary>
		private const int commandTimeoutMs = 33;
		/// <summary>
		/// Filled by GetCommandKeys; read by the ID list, key ID parsing and active ID handlers.
		/// </summary>
		private SortedCollection<CommandKey> cachedCommandKeyList = null;
		/// <summary>
		/// Cursor into cachedCommandKeyList; GetIDList resets it to 0 and CreateListData advances
		/// it, so Next continues where the previous reply stopped.
		/// </summary>
		private int listPosition = 0;

		/// <summary>
		/// Total frame length, known once the count byte arrives; 0 while it is still unknown.
		/// </summary>
		private int expectedBytes = 0;

		private PortErrorStatus1 portStatus1;
		private PortErrorStatus2 portStatus2;
		private PortErrorStatus3 portStatus3;

		protected SortedList<VdcpCommand, CmdDelegate> commandHandlers = new SortedList<VdcpCommand, CmdDelegate>();

		protected SystemMgr sys;

		/// <summary>
		/// Fills the dispatch table only, so callers of this constructor must call Startup before
		/// commands arrive. Continue shares Play, SelectPort gets a plain acknowledgement, and the
		/// remaining commands, plus Unknown, go to EmptyHandler.
		/// </summary>
		protected VdcpCommandProcessor()
		{
			commandHandlers.Add(VdcpCommand.Play, Play);
			commandHandlers.Add(VdcpCommand.Continue, Play);
			commandHandlers.Add(VdcpCommand.PlayCue, PlayCue);
			commandHandlers.Add(VdcpCommand.CueData, CueData);
			commandHandlers.Add(VdcpCommand.Stop, Stop);
			commandHandlers.Add(VdcpCommand.Still, Still);

			commandHandlers.Add(VdcpCommand.IDList, GetIDList);
			commandHandlers.Add(VdcpCommand.Next, Next);
			commandHandlers.Add(VdcpCommand.PostionRequest, PositionRequest);
			commandHandlers.Add(VdcpCommand.ActiveIDRequest, ActiveIDRequest);
			commandHandlers.Add(VdcpCommand.OpenPort, OpenPort);
			commandHandlers.Add(VdcpCommand.PortStatus, PortStatus);
			commandHandlers.Add(VdcpCommand.DeviceType, DeviceType);

			commandHandlers.Add(VdcpCommand.Record, EmptyHandler);
			commandHandlers.Add(VdcpCommand.RecordInit, EmptyHandler);
			commandHandlers.Add(VdcpCommand.SelectPort, AckOnly);
			commandHandlers.Add(VdcpCommand.ClosePort, EmptyHandler);
			commandHandlers.Add(VdcpCommand.DeleteID, EmptyHandler);
			commandHandlers.Add(VdcpCommand.IDsAdded, EmptyHandler);
			commandHandlers.Add(VdcpCommand.IDsDeleted, EmptyHandler);
			commandHandlers.Add(VdcpCommand.IDRequest, EmptyHandler);
			commandHandlers.Add(VdcpCommand.Unknown, EmptyHandler);
		}

		public VdcpCommandProcessor(SystemMgr sys)
			: this()
		{
			Startup(sys);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Subscribes to script progress and loads the key cache; GetCommandKeys reads from sys, so
		/// the cache only loads when a non-null system is given.
		/// </summary>
		public void Startup(SystemMgr sys)
		{
			this.sys = sys;
			if (sys != null)
				sys.ScriptRun += new ScriptExecutionHandler(Sys_ScriptRun);
			GetCommandKeys(true);
		}

		/// <summary>
		/// After this, sys is null, so handlers that call into the system, such as Stop and Still,
		/// need Startup to run again first.
		/// </summary>
		public void Shutdown()
		{
			if (sys != null)
			{
				sys.ScriptRun -= new ScriptExecutionHandler(Sys_ScriptRun);
				sys = null;
			}
		}

		/// <summary>
		/// Only progress of the script this processor cued updates the cue, so PositionRequest
		/// reports where that script has reached.
		/// </summary>
		private void Sys_ScriptRun(object sender, int scriptID, int cue, bool complete)
		{
			if (scriptID == currentScriptID && currentScriptID != -1)
				currentScriptCue = cue;
		}

		/// <summary>
		/// cmd must be one complete frame of at least four bytes, because the command type is read
		/// from cmd[2] and cmd[3] before the checksum is checked. A bad checksum yields a two-byte
		/// negative reply and no handler runs.
		/// </summary>
		public byte[] ProcessCommand(byte[] cmd, SystemMgr sys, out StringCommandError result)
		{
			byte[] resp = new byte[0];
			VdcpCommand vcmd = GetCommandType(cmd);

			// Validate Checksum
			if (!ValidateChecksum(cmd))
			{
				TraceQueue.Warn(this, "Checksum was invalid.");
				result = StringCommandError.Checksum;
				return GenerateResponse(VdcpCommand.AckNakOnly, VdcpResponse.ChecksumError);
			}

			resp = new byte[1];
			result = StringCommandError.Success;

			if (commandHandlers.ContainsKey(vcmd))
				result = commandHandlers[vcmd](cmd, ref resp);
			else
			{
				TraceQueue.Info(this, "Unsupported VDCP command received: {0:x2}.{1:x2}", cmd[2], cmd[3]);
				resp = GenerateResponse(VdcpCommand.AckNakOnly, VdcpResponse.UndefinedCommand);
				result = StringCommandError.Success;
			}

			return resp;
		}

		/// <summary>
		/// Feeds raw serial bytes into the frame being assembled and returns a reply only when a
		/// frame completes; otherwise it returns an empty array and keeps the partial frame for the
		/// next call. At most one frame is consumed per call, and bytesProcessed tells the caller
		/// where the next call should start.
		/// </summary>
		public byte[] ProcessChars(byte[] buffer, int startIndex, int length, SystemMgr sys, out StringCommandError result, out int bytesProcessed)
		{
			lock (lockObj)
			{
				bytesProcessed = 0;		// And default to nothing processed.

				// Default to an empty response
				byte[] resp = new byte[0];

				// Handle null / empty cases first
				if (buffer == null || buffer.Length == 0)
				{
					// Returning here skips the finally block, so an empty call does not refresh
					// lastCommandTime.
					result = StringCommandError.Success;
					return resp;
				}

				// Handle a long gap, and start fresh.
				if (DateTime.Now > lastCommandTime.AddMilliseconds(commandTimeoutMs))
					currentCommand.Clear();

				// The count byte is the second byte of a frame and the frame length is that count
				// plus 3; expectedBytes stays 0 until then, so Count cannot match it earlier.
				try
				{
					// Reset the expected size at the beginning of the command; the byte count sets it.
					if (currentCommand.Count == 0)
						expectedBytes = 0;

					// Now we need to move through the message character by character.
					for (int i = startIndex; i < startIndex + length; i++)
					{
						// Make sure we don't walk off the end of the buffer
						if (i < 0 || i >= buffer.Length)
							continue;

						// Example: the bytes 02 02 10 01 EF arrive; after the second byte
						// expectedBytes becomes 5, and the fifth byte triggers ProcessCommand with
						// bytesProcessed 5.
						byte b = buffer[i];     // just a little shortcut

						// We've processed another character/byte
						bytesProcessed = (i - startIndex) + 1;

						// We load the command one byte at a time.
						currentCommand.Add(b);

						// The byte count tells the command size.
						if (currentCommand.Count == 2)
							expectedBytes = b + 3;

						// If we have all the expected bytes, process the command.
						if (currentCommand.Count == expectedBytes)
						{
							// Process the command.
							resp = ProcessCommand(currentCommand.ToArray(), sys, out result);

							// Clear out the buffer for the next new command to come through
							currentCommand.Clear();

							// Short circuit the for/next loop and return right away
							return resp;
						}
					}
				}
				catch (Exception e)
				{
					TraceQueue.Error(this, e, "Exception processing characters: " + e.Message);

					// The buffer's borked at this point, so don't process any more bytes.
					currentCommand.Clear();
					// Reporting the whole requested range as consumed tells the caller to drop the
					// rest of this chunk along with the discarded partial frame.
					bytesProcessed = length;
					result = StringCommandError.Execution;
					return GenerateResponse(VdcpCommand.AckNakOnly, VdcpResponse.OverrunError);
				}
				finally
				{
					// Runs on every exit from the try, including the early return after a
					// completed frame, so the 33 ms gap is measured from the last call that
					// carried data.
					lastCommandTime = DateTime.Now;
				}

				// If we got this far, then return "nothing" since we didn't process a command.
				result = StringCommandError.Success;
				// The frame is still incomplete; its bytes stay in currentCommand for the next
				// call unless the gap timeout clears them first.
				return resp;
			}
		}

		#endregion
		
		#region Command Handlers
		/// <summary>
		/// Plain acknowledgement with no error flag, used for SelectPort.
		/// </summary>
		protected StringCommandError AckOnly(byte[] cmd, ref byte[] response)
		{
			response = GenerateResponse(VdcpCommand.AckNakOnly, VdcpResponse.Acknowledgement);
			return StringCommandError.Success;
		}


		/// <summary>
		/// Restarts the ID listing: refreshes the key cache, then sends up to 10 entries of 8 bytes
		/// after a 2-byte remaining count (10 × 8 + 2 = 82). Example: 13 keys give 82 data bytes
		/// with remaining 3, and a following Next sends the other 3 entries.
		/// </summary>
		protected StringCommandError GetIDList(byte[] cmd, ref byte[] response)
		{
			// Reset the list position.
			listPosition = 0;

			// Update the command key list.
			GetCommandKeys(true);

			// Generate the response data.
			if (cachedCommandKeyList.Count < 10)
				response = new byte[(cachedCommandKeyList.Count * 8) + 2];
			else
				response = new byte[82];

			response = CreateListData(response);

			response = GenerateResponse(VdcpCommand.IDList, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		protected StringCommandError DeviceType(byte[] cmd, ref byte[] response)
		{
			// Fixed identification bytes, sent as long-form data.
			response = Encoding.ASCII.GetBytes("Syrovio:");
			response = GenerateResponse(VdcpCommand.DeviceType, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Continues the listing from listPosition without refreshing the cache, so keys changed
		/// since GetIDList are not seen. With 3 left the data is 3 × 8 + 2 = 26 bytes; with none
		/// left and a non-empty cache it is just a zero count.
		/// </summary>
		protected StringCommandError Next(byte[] cmd, ref byte[] response)
		{
			// Compute the number of list items remaining.
			int numRemaining = cachedCommandKeyList.Count - listPosition;

			// Check for the max list size and build the data.
			if (numRemaining < 10)
				response = new byte[(numRemaining * 8) + 2];
			else
				response = new byte[82];

			response = CreateListData(response);

			response = GenerateResponse(VdcpCommand.Next, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Cues the script behind the requested key ID at cue 1 without starting it. An unknown ID
		/// is still acknowledged, but IdNotFound is flagged for the next port status report and
		/// ArgValue is returned.
		/// </summary>
		protected StringCommandError PlayCue(byte[] cmd, ref byte[] response)
		{
			StringCommandError res;
			int ckIndex = ParseCommandKeyID(cmd);

			if (ckIndex != -1)
			{
				currentScriptID = cachedCommandKeyList[ckIndex].ScriptID;
				currentScriptCue = 1;
				res = StringCommandError.Success;
			}
			else
			{
				portStatus2 |= PortErrorStatus2.IdNotFound;
				res = StringCommandError.ArgValue;
			}

			response = GenerateResponse(VdcpCommand.PlayCue, VdcpResponse.Acknowledgement);
			return res;
		}

		/// <summary>
		/// Works like PlayCue, but the cue comes from the timecode at offset 12, converted by
		/// ParseScriptAndClipID as seconds × 29 + frames.
		/// </summary>
		protected StringCommandError CueData(byte[] cmd, ref byte[] response)
		{
			int ckIndex = ParseCommandKeyID(cmd);

			if (ckIndex != -1)
			{
				currentScriptID = cachedCommandKeyList[ckIndex].ScriptID;

				TimeCode time = TimeCode.Parse(cmd, 12);
				int cueId;
				ParseScriptAndClipID(time, out cueId);
				currentScriptCue = cueId;

				response = response = GenerateResponse(VdcpCommand.CueData, VdcpResponse.Acknowledgement, response);
				return StringCommandError.Success;
			}
			else
			{
				portStatus2 |= PortErrorStatus2.IdNotFound;
				response = GenerateResponse(VdcpCommand.CueData, VdcpResponse.Acknowledgement);
				return StringCommandError.ArgValue;
			}
		}

		/// <summary>
		/// Also serves Continue. Runs the cued script from the current cue with triggers enabled;
		/// with nothing cued it only flags NotInCue and still acknowledges.
		/// </summary>
		protected StringCommandError Play(byte[] cmd, ref byte[] response)
		{
			if (currentScriptID >= 0)
				RunScript(currentScriptID, currentScriptCue, true);
			else
				portStatus3 |= PortErrorStatus3.NotInCue;

			response = GenerateResponse(VdcpCommand.Play, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Clearing currentScriptID makes the next UpdateMachineStatus report Stopped, and Play
		/// does nothing until something is cued again.
		/// </summary>
		protected StringCommandError Stop(byte[] cmd, ref byte[] response)
		{
			sys.CancelTrigger();
			currentScriptID = -1;

			response = GenerateResponse(VdcpCommand.Stop, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Unlike Stop, the script stays cued, so a later Play runs it again from currentScriptCue.
		/// </summary>
		protected StringCommandError Still(byte[] cmd, ref byte[] response)
		{
			sys.CancelTrigger();

			response = GenerateResponse(VdcpCommand.Still, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Reply data echoes cmd[4] and then the current cue as a BCD timecode; with nothing cued
		/// those bytes stay zero and PortNotActive is flagged.
		/// </summary>
		protected StringCommandError PositionRequest(byte[] cmd, ref byte[] response)
		{
			response = new byte[5];
			response[0] = cmd[4];
			if (currentScriptID != -1 && currentScriptCue != -1)
			{
				TimeCode t = GenerateTimeCode(currentScriptID, currentScriptCue);
				t.ToBCDTime(response, 1);
			}
			else
				portStatus3 |= PortErrorStatus3.PortNotActive;

			response = GenerateResponse(VdcpCommand.PostionRequest, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Echoes the requested port byte back; every port number is accepted.
		/// </summary>
		protected StringCommandError OpenPort(byte[] cmd, ref byte[] response)
		{
			byte port = cmd[4];

			response = new byte[] { port };

			response = GenerateResponse(VdcpCommand.OpenPort, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Echoes the request byte cmd[4], then appends one section per set bit in the order 0x01,
		/// 0x02, 0x04, 0x08, 0x10. Example: request 0x05 gives data 05, state, 01, then the three
		/// error bytes.
		/// </summary>
		protected StringCommandError PortStatus(byte[] cmd, ref byte[] response)
		{
			// First, update the machine status.
			UpdateMachineStatus();

			byte reqType = cmd[4];
			response = new byte[1];
			response[0] = reqType;

			if ((reqType & 0x01) == 1)
			{
				// State bits: Stopped 1, Standby 2, Playing 4, Still 8, Cued 128; more than one
				// can be set, such as Playing with Still after a script ends.
				byte state = 0;

				if (CurrentStatus.Playing)
					state |= 4;
				if (CurrentStatus.Standby)
					state |= 2;
				if (CurrentStatus.Cued)
					state |= 128;
				if (CurrentStatus.Stopped)
					state |= 1;
				if (CurrentStatus.Still)
					state |= 8;

				int currLength = response.Length;
				byte[] newResponse = new byte[2 + currLength];
				response.CopyTo(newResponse, 0);
				newResponse[currLength] = state;
				newResponse[currLength + 1] = 0x01;
				response = newResponse;
			}
			if ((reqType & 0x02) == 0x02)
			{
				int currLength = response.Length;
				byte[] newResponse = new byte[currLength + 1];
				response.CopyTo(newResponse, 0);
				newResponse[currLength] = 0x00;
				response = newResponse;
			}
			// Reporting the error flags also clears them, so each is reported only once until a
			// handler sets it again.
			if ((reqType & 0x04) == 0x04)
			{
				int currLength = response.Length;
				byte[] newResponse = new byte[currLength + 3];
				response.CopyTo(newResponse, 0);
				newResponse[currLength] = (byte)portStatus1;
				newResponse[currLength + 1] = (byte)portStatus2;
				newResponse[currLength + 2] = (byte)portStatus3;
				portStatus1 = 0;
				portStatus2 = 0;
				portStatus3 = 0;
				response = newResponse;
			}
			if ((reqType & 0x08) == 0x08)
			{
				int currLength = response.Length;
				byte[] newResponse = new byte[currLength + 1];
				response.CopyTo(newResponse, 0);
				newResponse[currLength] = 0x01;
				response = newResponse;
			}

			if ((reqType & 0x10) == 0x10)
			{
				int currLength = response.Length;
				byte[] newResponse = new byte[currLength + 1];
				response.CopyTo(newResponse, 0);
				newResponse[currLength] = 0x00;
				response = newResponse;
			}

			response = GenerateResponse(VdcpCommand.PortStatus, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// With nothing cued the data is two zero bytes; otherwise it is a status byte plus 8 ID
		/// text bytes built as in CreateListData. The status byte reads CurrentStatus without
		/// refreshing it, so it reflects the last PortStatus poll. If no cached key matches the
		/// script, all 9 bytes stay zero.
		/// </summary>
		protected StringCommandError ActiveIDRequest(byte[] cmd, ref byte[] response)
		{
			response = new byte[2];
			if (currentScriptID != -1)
			{
				response = new byte[9];
				CommandKey key = null;
				int id = 0;
				foreach (CommandKey ck in cachedCommandKeyList)
				{
					if (ck.ScriptID == currentScriptID)
					{
						// When several keys share the script, the first cached one wins.
						id = ((ck.Page + 1) * 1000) + (ck.KeyID + 1);
						key = ck;
						break;
					}
				}

				if (key != null)
				{
					char[] displayText = string.Format("{0}{1}", id, key.DisplayText).ToCharArray();
					byte[] chars = Encoding.ASCII.GetBytes(displayText, 0, displayText.Length < 8 ? displayText.Length : 8);
					chars.CopyTo(response, 1);
					for (int i = 1; i < response.Length; i++)
						if (response[i] == 0)
							response[i] = 0x20;
					if (CurrentStatus.Cued || CurrentStatus.Playing) response[0] = 0x01;
					else response[0] = 0x00;
				}
			}

			response = GenerateResponse(VdcpCommand.ActiveIDRequest, VdcpResponse.Acknowledgement, response);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Acknowledges commands that are not implemented but flags NotSupported for the next port
		/// status report. Command values with high byte 0x30 get an empty long-form reply; all
		/// others get a short acknowledgement.
		/// </summary>
		protected StringCommandError EmptyHandler(byte[] cmd, ref byte[] response)
		{
			VdcpCommand vcmd = GetCommandType(cmd);
			portStatus1 |= PortErrorStatus1.NotSupported;
			response = GenerateResponse(vcmd, VdcpResponse.Acknowledgement);
			return StringCommandError.Success;
		}

		/// <summary>
		/// Fills response in place with as many 8-byte entries as its length allows, starting at
		/// listPosition, and writes the remaining count big-endian into bytes 0 and 1. Each entry
		/// is the numeric key ID followed by the display text, cut to 8 ASCII characters: page 0,
		/// key 4 and text "Intro" give "1005Intr". An empty cache returns an empty array.
		/// </summary>
		private byte[] CreateListData(byte[] response)
		{
			if (cachedCommandKeyList.Count > 0)
			{
				// Create the response data.
				for (int i = 0; i < (response.Length - 2) / 8; i++)
				{
					CommandKey ck = cachedCommandKeyList.GetByIndex(listPosition);

					// This mess converts the book/page numbers to the nonsense that
					// is the command key ID that the VDCP protocol uses.
					ushort key = (ushort)(((ck.Page + 1) * 1000) + (ck.KeyID + 1));

					char[] displayText = string.Format("{0}{1}", key, ck.DisplayText).ToCharArray();
					byte[] chars = Encoding.ASCII.GetBytes(displayText, 0, displayText.Length < 8 ? displayText.Length : 8);
					chars.CopyTo(response, (i * 8) + 2);

					listPosition++;		// Tee up the next item in the list.
				}

				// Zero bytes become spaces here, so short entries are space-padded; the count
				// bytes are written afterwards and are unaffected.
				for (int i = 2; i < response.Length; i++)
					if (response[i] == 0)
						response[i] = 0x20;

				// Calculate the remaining number of list items and insert it in the response.
				ushort remaining = (ushort)(cachedCommandKeyList.Count - listPosition);
				response[0] = (byte)(remaining >> 8);
				response[1] = (byte)(remaining & 0xff);
			}
			else
				response = new byte[0];
			return response;
		}
		#endregion

		#region Utility methods
		/// <summary>
		/// Only commands whose high byte is 0x30 get a long-form reply: 0x02, count (data length +
		/// 2), command high byte, command low byte with bit 7 set, data, checksum. Example: IDList
		/// with no data gives 02 02 30 91 3F. All other commands get 0x04 for an acknowledgement or
		/// 0x15 followed by the response code, and their data is ignored.
		/// </summary>
		protected byte[] GenerateResponse(VdcpCommand command, VdcpResponse responseType, byte[] data = null)
		{
			// Read the MSB and LSB from the command.
			byte msb = (byte)((ushort)command >> 8);
			byte lsb = (byte)((ushort)command & 0xFF);

			// Generate the response for long form commands.
			if (msb == (0x30))
			{
				if (data == null)
					data = new byte[0];
				byte[] response = new byte[5 + data.Length];
				lsb |= (1 << 7);

				response[0] = 0x02;
				response[1] = (byte)(data.Length + 2);
				response[2] = msb;
				response[3] = lsb;
				data.CopyTo(response, 4);
				// The last byte is still zero here and is excluded from the sum anyway.
				response[response.Length - 1] = GenerateChecksum(response);
				return response;
			}

			// Generate the response for short form commands.
			if (responseType == VdcpResponse.Acknowledgement)
			{
				byte[] response = new byte[1];
				response[0] = 0x04;
				return response;
			}
			else
			{
				byte[] response = new byte[2];
				response[0] = 0x15;
				response[1] = (byte)responseType;
				return response;
			}
		}

		/// <summary>
		/// Reads the 8 ID bytes at offset 4, drops spaces, and keeps the leading digits up to the
		/// first non-digit, so "1005Intr" yields 1005. Text with no leading digits fails to parse
		/// and gives -1, as does a frame shorter than 12 bytes. The parsed number is looked up
		/// through cachedCommandKeyList's indexer and returned so that PlayCue and CueData can use
		/// that same indexer.
		/// </summary>
		protected int ParseCommandKeyID(byte[] cmd)
		{
			if (cmd == null || cmd.Length < 12)
				return -1;

			StringBuilder sb = new StringBuilder(8);
			for (int i = 0; i < 8; i++)
			{
				char c = (char)cmd[i + 4];
				if (c == ' ')
					continue;
				sb.Append(c);
			}
			string str = sb.ToString();
			for (int i = 0; i < str.Length; i++)
				if (!char.IsNumber(str, i))
				{
					str = str.Remove(i);
					break;
				}
			int result;
			if (int.TryParse(str, out result) && cachedCommandKeyList[result] != null)
				return result;
			return -1;
		}

		/// <summary>
		/// Reverses ParseScriptAndClipID: cue 60 gives 2 seconds and 2 frames, which parse back to
		/// 2 × 29 + 2 = 60.
		/// </summary>
		protected TimeCode GenerateTimeCode(int scriptID, int cueID)
		{
			TimeCode t = new TimeCode();
			t.Seconds = cueID / 29;
			t.Frames = cueID % 29;
			return t;
		}

		/// <summary>
		/// Combines cmd[2] and cmd[3] big-endian, so 0x10, 0x01 gives Play; values that are not
		/// enum members become Unknown.
		/// </summary>
		protected VdcpCommand GetCommandType(byte[] command)
		{
			ushort value = (ushort)((command[2] << 8) + command[3]);
			Array commandValues = Enum.GetValues(typeof(VdcpCommand));
			foreach (object o in commandValues)
				if ((ushort)o == value)
					return (VdcpCommand)value;
			return VdcpCommand.Unknown;
		}

		protected void RunScript(int scriptID, int cueID, bool enableTriggers)
		{
			sys.RunScript(scriptID, cueID, enableTriggers);
		}

		/// <summary>
		/// The last byte of cmd is the checksum and is left out of the recomputation, so the frame
		/// passes when that byte equals GenerateChecksum's result.
		/// </summary>
		protected bool ValidateChecksum(byte[] cmd)
		{
			byte checksum = GenerateChecksum(cmd);
			if (checksum == cmd[cmd.Length - 1])
				return true;
			return false;
		}

		/// <summary>
		/// Sums the bytes from index 2 up to but not including the last byte, keeps the low byte,
		/// and returns its two's complement, so sum plus checksum is 0 modulo 256. Example: bytes
		/// summing to 0x0C give 0xF4; a zero sum gives 0.
		/// </summary>
		protected byte GenerateChecksum(byte[] cmd)
		{
			short chk = 0;
			for (int i = 2; i < cmd.Length - 1; i++)
			{
				chk += cmd[i];
			}
			// BitConverter puts the low byte first on little-endian hosts; sums beyond a byte
			// wrap, and only this byte counts.
			byte sumByte = BitConverter.GetBytes(chk)[0];
			BitArray ba = new BitArray(new[] { sumByte });
			BitArray twosComp = new BitArray(8);
			bool additionComplete = false;
			// Two's complement bit by bit from the least significant bit: bits up to and including
			// the first 1 are copied, and all higher bits are inverted.
			for (int i = 0; i < ba.Count; i++)
			{
				bool val = ba[i];
				if (additionComplete)
				{
					val = !val;
				}
				else
				{
					if (val == true)
						additionComplete = true;
				}
				twosComp[i] = val;
			}
			byte[] checksumBytes = new byte[1];
			twosComp.CopyTo(checksumBytes, 0);
			return checksumBytes[0];
		}

		/// <summary>
		/// With updateList false and a cache present, returns the cache. Otherwise rebuilds it from
		/// the system, keeping only non-null keys whose ScriptID has a script and giving each kept
		/// clone the Id (Page + 1) × 1000 + KeyID + 1. If the system returns null, the cache
		/// becomes empty.
		/// </summary>
		protected SortedCollection<CommandKey> GetCommandKeys(bool updateList)
		{
			SortedCollection<CommandKey> list = new SortedCollection<CommandKey>();
			if (cachedCommandKeyList != null && !updateList)
			{
				list = cachedCommandKeyList;
			}
			else
			{
				SortedCollection<CommandKey> keys = sys.GetCommandKeys();
				if (keys != null)
				{
					// Cull out all those bogus CommandKeys
					ScriptManager sm = sys.ScriptManager;

					foreach (CommandKey ckey in keys)
					{
						if (ckey != null)
						{
							if (sm.GetScript(ckey.ScriptID) != null)
							{
								CommandKey ck = ckey.Clone();
								ck.Id = (ck.Page + 1) * (1000) + (ck.KeyID + 1);
								list.Add(ck);
							}
						}
					}
				}
			}
			cachedCommandKeyList = list;
			return list;
		}

		/// <summary>
		/// Converts a timecode to a cue number as seconds × 29 + frames; GenerateTimeCode reverses
		/// it.
		/// </summary>
		public static void ParseScriptAndClipID(TimeCode time, out int cueID)
		{
			cueID = time.Seconds * 29;
			cueID = cueID + time.Frames;
		}

		/// <summary>
		/// Advances the reported state one step per call, checking in this order: nothing cued is
		/// Stopped; Standby becomes Cued; a running script is Playing; a script that was playing
		/// and has stopped is Playing plus Still; anything not yet Cued becomes Standby; an already
		/// Cued state stays as it is. So after PlayCue, the first poll reports Standby and the
		/// second reports Cued.
		/// </summary>
		protected void UpdateMachineStatus()
		{
			if (machineStatus == null)
				machineStatus = new MachineStatus();

			// The short-circuit skips the ScriptManager query when nothing is cued.
			bool isRunning = currentScriptID != -1 && sys.ScriptManager.IsScriptRunning(currentScriptID);
			if (currentScriptID < 0)
			{
				machineStatus.Cued = false;
				machineStatus.Still = false;
				machineStatus.Playing = false;
				machineStatus.Standby = false;
				machineStatus.Stopped = true;
			}
			else
			{
				if (machineStatus.Standby)
				{
					machineStatus.Cued = true;
					machineStatus.Still = false;
					machineStatus.Playing = false;
					machineStatus.Standby = false;
					machineStatus.Stopped = false;
				}
				else if (isRunning)
				{
					machineStatus.Cued = false;
					machineStatus.Still = false;
					machineStatus.Playing = true;
					machineStatus.Standby = false;
					machineStatus.Stopped = false;
				}
				else if (machineStatus.Playing && !isRunning)
				{
					machineStatus.Cued = false;
					machineStatus.Still = true;
					machineStatus.Playing = true;
					machineStatus.Standby = false;
					machineStatus.Stopped = false;
				}
				else if (!machineStatus.Cued)
				{
					machineStatus.Cued = false;
					machineStatus.Still = false;
					machineStatus.Playing = false;
					machineStatus.Standby = true;
					machineStatus.Stopped = false;
				}
			}
		}
		#endregion
	}
}
