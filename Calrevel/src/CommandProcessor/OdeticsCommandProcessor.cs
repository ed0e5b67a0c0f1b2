/*
 * Turns Odetics-style serial commands into script actions on the system manager and builds the
 * byte replies. Raw bytes go into ProcessChars, which gathers one framed command across calls and
 * hands it to ProcessCommand. ProcessCommand checks the checksum, classifies the two command bytes
 * with getCommandType and dispatches through the handler table built in the constructor. Handlers
 * share the loaded script ID and cue. The load, cue, play, rewind and fast-forward handlers change
 * them and run scripts through runScript, and the ScriptRun event keeps the cue in step. Startup
 * must be given a SystemMgr before any handler that touches sys runs, and Shutdown detaches from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

using FENVAVEL;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;

using Calrevel.Common;
using Calrevel.Peripherals.MachineControl;
using Calrevel.SystemManager;
using Calrevel.CommandKeys;

namespace Calrevel.CommandProcessor
{
    /// <summary>
    /// An instance holds the partial command being assembled and the loaded script state, so every
    /// caller that feeds it bytes shares that state.
    /// </summary>
    public class OdeticsCommandProcessor : ICommandProcessor
    {
        /// <summary>
        /// Gap in milliseconds after which bytes already gathered are dropped before new bytes are
        /// added; ProcessChars compares it against lastCommandTime.
        /// </summary>
        private const int commandTimeoutMs = 33;

        /// <summary>
        /// Status flags reported by getStatus and CurrentStatus; updateMachineStatus rewrites the
        /// play flags from the script state before each of those uses.
        /// </summary>
        protected MachineStatus machineStatus = new MachineStatus();
        protected Calrevel.SystemManager.SystemMgr sys;
        /// <summary>
        /// Position in the command-key list walked by the get-first-clip and get-next-clip
        /// requests: reset to 0 by the first and incremented by each next.
        /// </summary>
        protected int lastScriptIndexRequested = 0;

        /// <summary>
        /// -1 means no script is loaded; play, rewind, fast-forward and reCue then run nothing, and
        /// the status reports not cued.
        /// </summary>
        protected int currentScriptID = -1;
        /// <summary>
        /// Cue within the loaded script: stepped by play, fast-forward and rewind, set by the load
        /// and cue commands, and updated from ScriptRun events for the loaded script.
        /// </summary>
        protected int currentScriptCue = -1;

        /// <summary>
        /// Bytes of the command being assembled, kept across ProcessChars calls until the length
        /// announced by its first byte is reached.
        /// </summary>
        private List<byte> currentCommand = new List<byte>();
        /// <summary>
        /// Time of the last ProcessChars call that got non-empty input; it is set in a finally
        /// block, so it moves even when a command completes or throws.
        /// </summary>
        private DateTime lastCommandTime = DateTime.Now;

        /// <summary>
        /// Result of the last getCommandKeys call; next-clip requests reuse it, so the walk keeps
        /// the same list until a first-clip request rebuilds it.
        /// </summary>
        SortedCollection<CommandKey> cachedCommandKeyList = null;

        /// <summary>
        /// Handler shape: reads the framed command, may replace response with the bytes to send,
        /// and returns the result code for the caller.
        /// </summary>
        protected delegate StringCommandError CmdDelegate(byte[] cmd, ref byte[] response);

        /// <summary>
        /// Maps each command type to its handler; AckOnly and Unknown have no entry, and
        /// ProcessCommand answers them itself.
        /// </summary>
        protected SortedList<OdeticsCommand, CmdDelegate> commandHandlers = new SortedList<OdeticsCommand, CmdDelegate>();

        /// <summary>
        /// Reading refreshes the play, stop, still and cued flags from the current script first, so
        /// the returned object reflects the script state at the time of the read.
        /// </summary>
        public MachineStatus CurrentStatus
        {
            get { updateMachineStatus(); return machineStatus; }
            set { machineStatus = value; }
        }
        public int CurrentScriptID
        {
            get { return currentScriptID; }
            set { currentScriptID = value; }
        }
        public int CurrentScriptCue
        {
            get { return currentScriptCue; }
            set { currentScriptCue = value; }
        }

        /// <summary>
        /// Command kinds getCommandType can return; several byte pairs can map to one kind.
        /// </summary>
        public enum OdeticsCommand
        {
            Unknown,
            ReCue,
            AckOnly,
            GetFirstClip,
            GetNextClip,
            FastForward,
            Rewind,
            Play,
            Stop,
            CueTo,
            LoadClip,
            GetStatus,
            GetTime,
            SetAutoMode,
            GetClipStatus,
            SetOutPreset
        }
        /// <summary>
        /// Acknowledgement gets its own fixed reply in GenerateResponse; any other value is placed
        /// as the third byte of a four-byte error reply. UndefinedCommand evaluates to 1 and
        /// ChecksumError to 4.
        /// </summary>
        public enum OdeticsResponse : byte
        {
            Acknowledgement = 0,
            UndefinedCommand = 0x10 >> 4,
            ChecksumError = 0x40 >> 4,
            ParityError = 0x10,
            OverrunError = 0x20,
            FramingError = 0x40,
            Timeout = 0x80,
        }

        /// <summary>
        /// Builds the handler table through the protected constructor, then attaches to sys.
        /// </summary>
        public OdeticsCommandProcessor(SystemMgr sys)
            : this()
        {
            Startup(sys);
        }

        /// <summary>
        /// Fills the handler table without attaching to a system manager, so a derived class using
        /// it must call Startup before any handler that uses sys runs. GetFirstClip and GetNextClip
        /// share getClip, which tells them apart by the second command byte.
        /// </summary>
        protected OdeticsCommandProcessor()
        {
            commandHandlers.Add(OdeticsCommand.GetFirstClip, getClip);
            commandHandlers.Add(OdeticsCommand.GetNextClip, getClip);
            commandHandlers.Add(OdeticsCommand.Play, play);
            commandHandlers.Add(OdeticsCommand.Rewind, rewind);
            commandHandlers.Add(OdeticsCommand.FastForward, fastForward);
            commandHandlers.Add(OdeticsCommand.CueTo, cueTo);
            commandHandlers.Add(OdeticsCommand.Stop, stop);
            commandHandlers.Add(OdeticsCommand.LoadClip, loadClip);
            commandHandlers.Add(OdeticsCommand.GetTime, getTime);
            commandHandlers.Add(OdeticsCommand.GetStatus, getStatus);
            commandHandlers.Add(OdeticsCommand.SetAutoMode, setAutoMode);
            commandHandlers.Add(OdeticsCommand.GetClipStatus, getClipStatus);
            // Set-out-preset is accepted and acknowledged with no other effect.
            commandHandlers.Add(OdeticsCommand.SetOutPreset, emptyHandler);
            commandHandlers.Add(OdeticsCommand.ReCue, reCue);
        }

        #region "ICommandProcessor"

        /// <summary>
        /// Stores sys and subscribes to its ScriptRun event; a null sys is stored without
        /// subscribing.
        /// </summary>
        public void Startup(SystemMgr sys)
        {
            this.sys = sys;
            if (sys != null)
            {
                sys.ScriptRun += new Calrevel.Elements.ScriptExecutionHandler(sys_ScriptRun);
            }
        }

        /// <summary>
        /// Unsubscribing with a new delegate works because delegate removal matches on target and
        /// method. sys is then null until Startup runs again.
        /// </summary>
        public void Shutdown()
        {
            if (sys != null)
            {
                sys.ScriptRun -= new Calrevel.Elements.ScriptExecutionHandler(sys_ScriptRun);
                sys = null;
            }
        }

        /// <summary>
        /// Follows cue changes the system reports, but only for the loaded script; events for other
        /// scripts, and any event while no script is loaded, are ignored. The complete flag is not
        /// used.
        /// </summary>
        private void sys_ScriptRun(object sender, int scriptID, int cue, bool complete)
        {
            if (scriptID == currentScriptID && scriptID != -1)
                currentScriptCue = cue;
        }

        /// <summary>
        /// Handles one complete framed command and returns the reply bytes. A bad checksum is
        /// answered with a checksum-error reply before the command is looked at. An unrecognised
        /// command gets an undefined-command reply while result still reports Success, so the
        /// caller sees no error code for it.
        /// </summary>
        public byte[] ProcessCommand(byte[] cmd, SystemMgr sys, out StringCommandError result)
        {
            byte[] response = new byte[] { };

            if (!validateChecksum(cmd))
            {
                TraceQueue.Warn(this, "Checksum was invalid.");
                result = StringCommandError.Checksum;
                return GenerateResponse(OdeticsResponse.ChecksumError);
            }

            OdeticsCommand command = getCommandType(cmd);

            if (command == OdeticsCommand.AckOnly)
            {
                TraceQueue.Info(this, "Returning generic ACK message for command {0:x2}.{1:x2}", cmd[0], cmd[1]);
                result = StringCommandError.Success;
                response = GenerateResponse(OdeticsResponse.Acknowledgement);
            }
            else if (commandHandlers.ContainsKey(command))
            {
                // Time and status requests are left out of the info log; every other handled
                // command is logged before it runs.
                if (command != OdeticsCommand.GetTime && command != OdeticsCommand.GetStatus)
                    TraceQueue.Info(this, $"Processing Odetics {command} command");

                // The handler may leave response as the empty array set above if it returns
                // without assigning one.
                result = commandHandlers[command](cmd, ref response);
            }
            else
            {
                TraceQueue.Info(this, "Unsupported Odetics command received: {0:x2}.{1:x2}", cmd[0], cmd[1]);
                response = GenerateResponse(OdeticsResponse.UndefinedCommand);
                result = StringCommandError.Success;
            }
            return response;
        }

        /// <summary>
        /// Feeds raw bytes into the command being assembled and returns the reply as soon as one
        /// command is complete, so at most one command is handled per call. bytesProcessed counts
        /// the bytes taken from startIndex up to and including the last one used, so a caller
        /// holding more bytes passes the rest in a later call. Positions outside buffer are
        /// skipped. With no complete command the reply is empty and result is Success.
        /// </summary>
        public byte[] ProcessChars(byte[] buffer, int startIndex, int length, SystemMgr sys, out StringCommandError result, out int bytesProcessed)
        {
            bytesProcessed = 0;
            byte[] response = new byte[] { };

            // Empty input returns before the timeout check and leaves lastCommandTime untouched.
            if (buffer == null || buffer.Length == 0)
            {
                result = StringCommandError.Success;
                return response;
            }

            // A pause longer than the timeout starts a new command.
            if (DateTime.Now > lastCommandTime.AddMilliseconds(commandTimeoutMs))
                currentCommand.Clear();

            try
            {
                for (int pos = startIndex; pos < startIndex + length; pos++)
                {
                    if (pos < 0 || pos >= buffer.Length)
                        continue;

                    bytesProcessed = pos - startIndex + 1;
                    currentCommand.Add(buffer[pos]);

                    // Low nibble of the first byte holds the data count; add the two command bytes and the checksum.
                    int expectedLength = (currentCommand[0] & 0x0f) + 3;
                    // Example: a first byte of 0x61 has low nibble 1, so the command is complete
                    // at 4 bytes, and 0xa8 has 8, so it completes at 11 bytes. The count is read
                    // from currentCommand[0], which may be a byte kept from an earlier call.
                    if (currentCommand.Count == expectedLength)
                    {
                        response = ProcessCommand(currentCommand.ToArray(), sys, out result);
                        // Cleared so the next byte starts a new command.
                        currentCommand.Clear();
                        return response;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception drops the partial command and answers with an overrun-error reply
                // and an Execution result.
                TraceQueue.Error(this, "Exception processing characters: " + ex.Message);
                currentCommand.Clear();
                result = StringCommandError.Execution;
                return GenerateResponse(OdeticsResponse.OverrunError);
            }
            finally
            {
                lastCommandTime = DateTime.Now;
            }

            result = StringCommandError.Success;
            return response;
        }

        #endregion

        /// <summary>
        /// Runs the loaded script from cue 0 without triggers; currentScriptCue is not reset here
        /// and follows later ScriptRun events. Acknowledged even when no script is loaded.
        /// </summary>
        protected StringCommandError reCue(byte[] cmd, ref byte[] response)
        {
            if (currentScriptID != -1)
            {
                runScript(currentScriptID, 0, false);
            }
            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Answers get-first-clip (second byte 0x14) and get-next-clip by walking the filtered
        /// command-key list one entry per request. First rebuilds the list and starts at index 0,
        /// and next advances the index over the cached list. Past the end, the reply is a
        /// three-byte message with no data; otherwise it carries eight name bytes.
        /// </summary>
        protected StringCommandError getClip(byte[] cmd, ref byte[] response)
        {
            // Start over from scratch, beginning of array.
            SortedCollection<CommandKey> cmdKeyList;
            if (cmd[1] == 0x14)
            {
                lastScriptIndexRequested = 0;
                cmdKeyList = getCommandKeys(true);
            }
            else
            {
                lastScriptIndexRequested++;
                cmdKeyList = getCommandKeys(false);
            }

            // Also covers an empty list: index 0 against a Count of 0 gives the no-more-clips
            // reply.
            if (cmdKeyList.Count <= lastScriptIndexRequested)
            {
                response = new byte[3];
                response[0] = 0x80;
                response[1] = 0x14;
                response[2] = Bvw75.CalculateCheckSum(response);
            }
            else
            {
                CommandKey key = cmdKeyList.GetByIndex(lastScriptIndexRequested);

                // The clip names are of the form "scriptid:description."
                string str = String.Format("{0}:{1}", key.ScriptID, key.DisplayText);

                // 0x88 announces eight data bytes in its low nibble, matching the name field.
                // Example: script 12 titled "Intro Show" gives "12:Intro Show", which is sent as
                // "12:Intro". Shorter names are padded with zero bytes, which parseClipScriptID
                // drops when the name comes back.
                response = new byte[11];
                response[0] = 0x88;
                response[1] = 0x14;
                for (int pos = 0; pos < 8; pos++)
                {
                    // Each char is cut to its low byte.
                    if (str.Length > pos)
                        response[pos + 2] = (byte)(str[pos]);
                    else
                        response[pos + 2] = 0;
                }
                response[response.Length - 1] = Bvw75.CalculateCheckSum(response);
            }
            return StringCommandError.Success;
        }

        /// <summary>
        /// Second byte 0x40 clears auto mode and 0x41 sets it; any other value leaves it unchanged,
        /// though getCommandType routes only those two here. Always acknowledged.
        /// </summary>
        protected StringCommandError setAutoMode(byte[] cmd, ref byte[] response)
        {
            if (cmd[1] == 0x40)
                machineStatus.AutoMode = false;
            else if (cmd[1] == 0x41)
                machineStatus.AutoMode = true;

            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// The reply holds one status byte. Bit 0 is set when sys has a script file for the ID in
        /// the clip name, and bit 1 as well when that ID is the loaded script. A name without a
        /// parsable ID gives -1, which is looked up like any other ID.
        /// </summary>
        protected StringCommandError getClipStatus(byte[] cmd, ref byte[] response)
        {
            response = new byte[4];
            response[0] = 0x81;
            response[1] = 0x18;

            int scriptId = parseClipScriptID(cmd);

            Calrevel.Elements.ScriptFile file = sys.GetScriptFile(scriptId);
            if (file != null)
            {
                // Set ready bit
                response[2] |= (1 << 0);

                if (scriptId == currentScriptID)
                {
                    // Set primed bit
                    response[2] |= (1 << 1);
                }
            }

            response[3] = Bvw75.CalculateCheckSum(response);

            return StringCommandError.Success;
        }

        /// <summary>
        /// Loads the script whose ID leads the clip name, makes it current at cue 0 and runs that
        /// cue without triggers. With no parsable ID nothing changes, response stays as passed in
        /// (empty from ProcessCommand) and ArgValue is returned.
        /// </summary>
        protected StringCommandError loadClip(byte[] cmd, ref byte[] response)
        {
            int scriptID = parseClipScriptID(cmd);

            if (scriptID != -1)
            {
                currentScriptID = scriptID;
                currentScriptCue = 0;
                runScript(currentScriptID, currentScriptCue, false);

                response = GenerateResponse(OdeticsResponse.Acknowledgement);
                return StringCommandError.Success;
            }

            return StringCommandError.ArgValue;
        }

        /// <summary>
        /// Advances to the next cue and runs it with triggers enabled; the cue is incremented
        /// before the call, so play from cue 0 runs cue 1.
        /// </summary>
        protected StringCommandError play(byte[] cmd, ref byte[] response)
        {
            if (currentScriptID != -1)
            {
                runScript(currentScriptID, ++currentScriptCue, true);
            }

            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Cancels pending triggers on sys; the script and cue fields are left as they are.
        /// </summary>
        protected StringCommandError stop(byte[] cmd, ref byte[] response)
        {
            sys.CancelTrigger();

            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Reads a timecode from byte 2 on and turns it into a script and cue through
        /// ParseScriptAndClipID, writing straight into the current fields, then runs that cue
        /// without triggers.
        /// </summary>
        protected StringCommandError cueTo(byte[] cmd, ref byte[] response)
        {
            var tc = TimeCode.Parse(cmd, 2);
            ParseScriptAndClipID(tc, out currentScriptID, out currentScriptCue);

            runScript(currentScriptID, currentScriptCue, false);

            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Steps back one cue and runs it without triggers. At cue 0, or with no script loaded,
        /// nothing runs, so rewind itself never moves the cue below 0.
        /// </summary>
        protected StringCommandError rewind(byte[] cmd, ref byte[] response)
        {
            if (currentScriptID != -1 && currentScriptCue > 0)
            {
                runScript(currentScriptID, --currentScriptCue, false);
            }

            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Like play, but runs the next cue with triggers disabled.
        /// </summary>
        protected StringCommandError fastForward(byte[] cmd, ref byte[] response)
        {
            if (currentScriptID != -1)
            {
                runScript(currentScriptID, ++currentScriptCue, false);
            }
            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// The third command byte selects a slice of the status bytes: its high nibble is the first
        /// byte and its low nibble the count. Example: 0x23 asks for 3 bytes from offset 2, giving
        /// a 6-byte reply of 0x73, 0x20, the three status bytes and the checksum.
        /// </summary>
        protected StringCommandError getStatus(byte[] cmd, ref byte[] response)
        {
            updateMachineStatus();

            var statusBytes = machineStatus.ToBvw75Bytes();

            int startByte = ((cmd[2] >> 4) & 0x0f);
            int bytesToSend = (cmd[2] & 0x0f);

            int rspIdx = 0;
            response = new byte[bytesToSend + 3];
            response[rspIdx++] = (byte)(0x70 | bytesToSend & 0x0f);
            response[rspIdx++] = 0x20;

            for (var i = 0; i < bytesToSend; i++)
            {
                if (startByte + i < statusBytes.Length)
                    response[rspIdx++] = statusBytes[startByte + i];
            }

            response[rspIdx] = Bvw75.CalculateCheckSum(response);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Reports the loaded script and cue as a timecode, the reverse of the mapping cueTo uses.
        /// The four BCD bytes start at offset 2 and are announced by the low nibble 4 of 0x74.
        /// </summary>
        protected StringCommandError getTime(byte[] cmd, ref byte[] response)
        {
            response = new byte[7];
            response[0] = 0x74;
            response[1] = 0x04;

            var tc = generateTimeCode(currentScriptID, currentScriptCue);

            tc.ToBCDTime(response, 2);

            response[6] = Bvw75.CalculateCheckSum(response);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Acknowledges without doing anything; used for set-out-preset.
        /// </summary>
        protected StringCommandError emptyHandler(byte[] cmd, ref byte[] response)
        {
            response = GenerateResponse(OdeticsResponse.Acknowledgement);
            return StringCommandError.Success;
        }

        /// <summary>
        /// Acknowledgement is a fixed three-byte reply. Every other code gives four bytes: 0x11,
        /// 0x12, the code, and the checksum in the last byte.
        /// </summary>
        public static byte[] GenerateResponse(OdeticsResponse type)
        {
            if (type == OdeticsResponse.Acknowledgement)
            {
                return new byte[] { 0x10, 0x01, 0x11 };

            }

            var message = new byte[]
                { 0x11, 0x12, (byte) (type) , 0};
            message[3] = Bvw75.CalculateCheckSum(message);
            return message;
        }

        /// <summary>
        /// Reads the eight-byte clip name from byte 2 on, dropping zero bytes, and returns the
        /// integer before the first ':'. Example: "12:Intro" gives 12; a name with no ':' or a
        /// non-numeric prefix gives -1. cmd must hold at least ten bytes.
        /// </summary>
        protected int parseClipScriptID(byte[] cmd)
        {
            var sb = new StringBuilder(8);
            for (int i = 0; i < 8; i++)
            {
                char ch = (char)cmd[2 + i];
                if (ch != '\0')
                {
                    sb.Append(ch);
                }
            }
            var str = sb.ToString();

            int loc = str.IndexOf(':', 0);
            if (loc < 0)
            {
                return -1;
            }
            var scriptIdPart = str.Substring(0, loc);
            int scriptId;
            if (int.TryParse(scriptIdPart, out scriptId)) return scriptId;
            return -1;
        }

        /// <summary>
        /// Classifies a command by its first two bytes, testing in order so the first match wins.
        /// Several tests mask the first byte with 0x20 and also look at the third byte, so one
        /// second byte can mean different commands: 0x13 with a zero third byte is Stop, and with a
        /// nonzero one is FastForward. Byte pairs near the end are recognised only to be
        /// acknowledged; anything else is Unknown.
        /// </summary>
        protected OdeticsCommand getCommandType(byte[] command)
        {
            if (command == null || command.Length < 2)
                return OdeticsCommand.Unknown;
            if (command[0] == 0xa0 && command[1] == 0x14)
                return OdeticsCommand.GetFirstClip;
            if (command[0] == 0xa0 && command[1] == 0x15)
                return OdeticsCommand.GetNextClip;
            if ((command[0] == 0x48 && command[1] == 0x14) ||
                command[0] == 0x28 && command[1] == 0x31)
                return OdeticsCommand.LoadClip;

            if (command[0] == 0x20 && command[1] == 0x31)
                return OdeticsCommand.ReCue;

            if (command[0] == 0x20 && command[1] == 0x01)
                return OdeticsCommand.Play;

            if ((command[0] == 0x20 && command[1] == 0x20) ||
                ((command[0] & 0x20) == 0x20 && command[1] == 0x23 && command[2] != 0) ||
                ((command[0] & 0x20) == 0x20 && command[1] == 0x21 && command[2] != 0))
                return OdeticsCommand.Rewind;
            if ((command[0] == 0x20 && command[1] == 0x00) ||
                (command[0] == 0x21 && command[1] == 0x11 && command[2] == 0) ||
                ((command[0] & 0x20) == 0x20 && command[1] == 0x13 && command[2] == 0))
                return OdeticsCommand.Stop;
            if ((command[0] == 0x20 && command[1] == 0x10) ||
                ((command[0] & 0x20) == 0x20 && command[1] == 0x13 && command[2] != 0) ||
                ((command[0] & 0x20) == 0x20 && command[1] == 0x11 && command[2] != 0))
                return OdeticsCommand.FastForward;

            if (command[0] == 0x61 && command[1] == 0x0c)
                return OdeticsCommand.GetTime;

            if (command[0] == 0x61 && command[1] == 0x20)
                return OdeticsCommand.GetStatus;

            if (command[0] == 0x40 && (command[1] == 0x40 || command[1] == 0x41))
                return OdeticsCommand.SetAutoMode;

            if (command[0] == 0xa8 && command[1] == 0x18)
                return OdeticsCommand.GetClipStatus;

            if ((command[0] == 0x24 && command[1] == 0x31) ||
                (command[0] == 0x44 && command[1] == 0x14) ||
                (command[0] == 0x2c && command[1] == 0x31))
                return OdeticsCommand.CueTo;

            if (command[0] == 0x44 && command[1] == 0x15)
                return OdeticsCommand.SetOutPreset;

            if (command[0] == 0x20 && command[1] == 0x02 || // retrieve LTC timecode
                command[0] == 0x20 && command[1] == 0x04 || // set LTC timecode
                command[0] == 0x20 && command[1] == 0x05 || // cue to last frame in edit
                command[0] == 0x20 && command[1] == 0x0F || // stop
                command[0] == 0x40 && command[1] == 0x20 || // key off to RS-422
                command[0] == 0x40 && command[1] == 0x21 ||
                command[0] == 0xa0 && command[1] == 0x06 || // geneva calibration
                command[0] == 0xa0 && command[1] == 0x07 || // geneva calibration
                command[0] == 0x41 && command[1] == 0x36 || // active channel status request
                (command[0] & 0x20) == 0x20 && command[1] == 0x12 ||
                (command[0] & 0x20) == 0x20 && command[1] == 0x22) //return machine status
                return OdeticsCommand.AckOnly;

            return OdeticsCommand.Unknown;
        }

        /// <summary>
        /// Every script start in this class goes through here to sys.RunScript, so sys must be set.
        /// </summary>
        protected void runScript(int scriptID, int cueID, bool enableTriggers)
        {
            sys.RunScript(scriptID, cueID, enableTriggers);
        }

        /// <summary>
        /// Only the pass or fail result of the shared checksum check is used; the computed string
        /// is discarded.
        /// </summary>
        protected bool validateChecksum(byte[] cmd)
        {
            string calcString;
            return Bvw75.ValidateChecksum(cmd, out calcString);
        }

        /// <summary>
        /// Copies each char's low byte, so characters above 255 lose their high bits.
        /// </summary>
        protected byte[] toByteArray(string text)
        {
            int textLength = text.Length;
            var textBytes = new byte[textLength];
            for (int i = 0; i < textLength; i++)
                textBytes[i] = (byte)text[i];
            return textBytes;
        }

        /// <summary>
        /// Builds or returns the command keys offered as clips. With updateList false and a cached
        /// list, it returns the cache. Otherwise it keeps the keys on the configured page (or on
        /// all pages when the page is -1) whose script the script manager finds. Either way the
        /// result becomes the new cache.
        /// </summary>
        protected SortedCollection<CommandKey> getCommandKeys(bool updateList)
        {
            var commandKeys = new SortedCollection<CommandKey>();

            // This is nasty -- it starts off as a cache every time the page changes (or
            // every time the command keys are respinned.)
            if (cachedCommandKeyList != null && !updateList)
            {
                commandKeys = cachedCommandKeyList;
            }
            else
            {
                int cmdKeyPage = -1;

                // The page stays -1, meaning no page filter, when SystemSettings is null.
                if (sys.SystemSettings != null)
                    cmdKeyPage = sys.FrameConfiguration.SerialOdeticsCommandKeyPage;

                var keys = sys.GetCommandKeys();
                if (keys != null)
                {
                    var scriptManager = sys.ScriptManager;
                    foreach (var key in keys)
                    {
                        if (cmdKeyPage == key.Page || cmdKeyPage == -1)
                        {
                            if (scriptManager.GetScript(key.ScriptID) != null)
                            {
                                commandKeys.Add(key);
                            }
                        }
                    }
                }
            }
            cachedCommandKeyList = commandKeys;
            return commandKeys;
        }

        /// <summary>
        /// Maps a timecode to a script and cue as hours*59+minutes and seconds*29+frames. Example:
        /// 02:07:01:01 gives script 125 and cue 30.
        /// </summary>
        public static void ParseScriptAndClipID(TimeCode time, out int scriptID, out int cueID)
        {
            scriptID = time.Hours * 59;
            scriptID += time.Minutes;

            cueID = time.Seconds * 29;
            cueID += time.Frames;
        }

        /// <summary>
        /// Inverse of ParseScriptAndClipID for non-negative values: script 125 gives hours 2 and
        /// minutes 7, and cue 30 gives seconds 1 and frames 1. Minutes stay below 59 and frames
        /// below 29.
        /// </summary>
        protected TimeCode generateTimeCode(int scriptID, int cueID)
        {
            var time = new TimeCode();
            time.Hours = scriptID / 59;
            time.Minutes = scriptID % 59;
            time.Seconds = cueID / 29;
            time.Frames = cueID % 29;
            return time;
        }


        /// <summary>
        /// Recreates the status object if it was set to null, then derives the flags. Playing is
        /// set while the loaded script is running, and stopped and still otherwise; cued is set
        /// only when a script is loaded but not running. The IsScriptRunning lookup is skipped when
        /// no script is loaded.
        /// </summary>
        protected void updateMachineStatus()
        {
            if (machineStatus == null)
                machineStatus = new MachineStatus();

            bool isScriptRunning = currentScriptID != -1 && sys.ScriptManager.IsScriptRunning(currentScriptID);
            machineStatus.Playing = isScriptRunning;
            machineStatus.Stopped = !isScriptRunning;
            machineStatus.Still = !isScriptRunning;

            if (currentScriptID == -1 || isScriptRunning)
                machineStatus.Cued = false;
            else
                machineStatus.Cued = true;
        }
    }
}
