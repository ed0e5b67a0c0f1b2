using System;
using System.Collections.Generic;
using System.Text;
using FENVAVEL.Echo.Common;
using FENVAVEL.Logging;
using Calrevel.Licensing;
using Calrevel.SystemManager;

#if SYROVIO_X40
#else
using Newtonsoft.Json;
using Calrevel.Common;
#endif

namespace Calrevel.CommandProcessor
{
    public abstract class StringCommandProcessorBase : ICommandProcessor
    {
        private const int reservedResponseHeaderLength = 3;
        protected const int MAX_VALUES_IN_COMMAND_STRING = 100;
        private const char serialCommandTerminator = '\r';

        protected delegate StringCommandError CmdDelegate(string cmd, ref string response);
        protected IApplicationExit restartProvider = null;

        protected class StringCommand
        {
            public string HelpText = String.Empty;
            public string Description = String.Empty;
            public CmdDelegate CmdHandler = null;

            public StringCommand()
            { }

            public StringCommand(CmdDelegate cmdHandler, string description)
            {
                this.CmdHandler = cmdHandler;
                this.Description = description;
            }

            public StringCommand(CmdDelegate cmdHandler, string description, string helpText)
            {
                this.CmdHandler = cmdHandler;
                this.HelpText = helpText;
                this.Description = description;
            }
        }

        protected SortedList<string, StringCommand> cmdHandlers = new SortedList<string, StringCommand>();
        protected char[] cmdDelimiter = new char[] { ' ' };
		protected string cmdDelimiterString =" ";

		protected object _lock = new object();

        private int maxResponseLength = Int32.MaxValue;
        public int MaxResponseLength
        {
            get { return maxResponseLength; }
            set { maxResponseLength = value; }
        }

        private SortedList<int, ResponseMessageContinuation> responseContinuations = new SortedList<int, ResponseMessageContinuation>();

        public StringCommandProcessorBase()
        {
            setCommandHandlers(this.cmdHandlers);
        }

        public virtual bool Startup(IApplicationExit restartProvider)
        {
            this.restartProvider = restartProvider;
            return true;
        }

        public virtual void Shutdown()
        {
            this.restartProvider = null;
        }

        protected virtual void setCommandHandlers(SortedList<string, StringCommand> handlers)
        {
            handlers.Add("SDN", new StringCommand(sdn_Handler, "Restart Syrovio Server"));
            handlers.Add("RHI", new StringCommand(rhi_Handler, "Request Hardware Information"));
            handlers.Add("RCM", new StringCommand(rcm_Handler, "Request Continuation Message"));
        }

        /// <summary>
        /// Processes a string command to control this server. 
        /// </summary>
        ///
        ///
        /// <param name="cmd">Command string that we want to process.</param>
        /// <param name="response">Response string meant to be sent back to the client. This will be an empty
        /// string if there is no response to be sent.</param>
        ///
        /// <returns>An error code from the server itself, not just this particular processor.</returns>
        public virtual StringCommandError ProcessCommand(string cmd, out string response)
        {
            // Default the out to empty string because the compiler can't pick it up on early returns
            response = String.Empty;

            TraceQueue.Info(this, "String Processor Command RX: " + cmd);

			string cmdHeader = "<Unknown>";
            try
            {
                if (String.IsNullOrEmpty(cmd))
                {
                    return StringCommandError.Empty;
                }

                // The command has its arguments delimited by spaces, so break out the first token for the command header (i.e. LIU)
                // and the rest as the args
                string[] cmdTokens = cmd.Split(cmdDelimiter, 2);
                cmdHeader = cmdTokens[0];
                cmdHeader = cmdHeader.ToUpper();

                // Determine what to do with that command header, no useful command header given
                if (!cmdHandlers.ContainsKey(cmdHeader))
                {
                    TraceQueue.Error(this, "String Processor Unrecognized Command: " + cmd);
                    response = String.Format("{0}", (int)StringCommandError.Header);
                    return StringCommandError.Header;
                }

                StringCommand command = cmdHandlers[cmdHeader];
                if (command == null || command.CmdHandler == null)
                    return StringCommandError.Header;

                StringCommandError error = command.CmdHandler(cmd, ref response);
                if (error == StringCommandError.Success && !String.IsNullOrEmpty(response))
                {
                    if (response.Length >= MaxResponseLength - reservedResponseHeaderLength)
                    {
                        int bytesInFirstResponse = this.MaxResponseLength - (this.MaxResponseLength.ToString().Length + reservedResponseHeaderLength + 2);
                        int continuationId = RegisterContinuationMessage(response.Substring(bytesInFirstResponse));
                        response = response.Substring(0, bytesInFirstResponse);
                        response = String.Format("{0} {1} {2}", (int)StringCommandError.SuccessWithContinuation, continuationId, response);
                        return StringCommandError.SuccessWithContinuation;
                    }
                    response = String.Format("{0} {1}", (int)StringCommandError.Success, response);
                }
                else
                {
                    response = String.Format("{0}", (int)error);
                }
                return error;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, String.Format("{0} occurred while processing command '{1}': {2}", e.GetType().Name, cmdHeader, e.Message));
                return StringCommandError.Execution;
            }
        }

        private int RegisterContinuationMessage(string continuationMessage)
        {
            lock (this.responseContinuations)
            {
                int id = 0;
                while (this.responseContinuations.ContainsKey(id))
                {
                    id++;
                }

                this.responseContinuations.Add(id, new ResponseMessageContinuation(continuationMessage));

                return id;
            }
        }

        private StringCommandError sdn_Handler(string cmd, ref string responseData)
        {
            // This command has one required param: "SDN <shutdownModeValue>", int shutDownmodeValue
            string[] args = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

            if (args == null || args.Length < 2)
            {
                return StringCommandError.ArgCount;
            }
            try
            {
                ShutdownMode mode = (ShutdownMode)int.Parse(args[1]);
                return processRestart(mode);
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception in restart command: " + e.Message);
                return StringCommandError.ArgValue;
            }
        }

        private StringCommandError rhi_Handler(string cmd, ref string responseData)
        {
            try
            {
                var hw = GetHardwareInformation();
                
                if (hw == null)
                    return StringCommandError.Execution;

                responseData = hw.Serialize();
                return StringCommandError.Success;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, "Exception generating hardware information: " + e.Message);
                return StringCommandError.Execution;
            }
        }

        protected virtual LicenseHardwareInformation GetHardwareInformation()
        {
            return LicensedOptions.GenerateHardwareSignature(null);
        }

        private StringCommandError rcm_Handler(string cmd, ref string responseData)
        {
            // This command has one required param: "RCM <continuationId>"
            string[] args = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

            if (args == null || args.Length < 2)
            {
                return StringCommandError.ArgCount;
            }

            int continuationID;
            if (!int.TryParse(args[1], out continuationID))
            {
                return StringCommandError.ArgValue;
            }

            try
            {
                string message = null;
                lock (this.responseContinuations)
                {
                    if (this.responseContinuations.ContainsKey(continuationID))
                    {
                        ResponseMessageContinuation continuation = this.responseContinuations[continuationID];
                        message = continuation.Message;
                        this.responseContinuations.Remove(continuationID);
                    }
                }

                if (message == null)
                {
                    return StringCommandError.ArgValue;
                }

                responseData = message;
                return StringCommandError.Success;
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, String.Format("{0} occurred while processing continuation message request: {1}", e.GetType().Name, e.Message));
                return StringCommandError.Execution;
            }
        }

        protected string stringEncode(string text, int maxChars = int.MaxValue)
        {
            string retVal = text ?? string.Empty;

            retVal = retVal.Replace(" ", "%20");

            if (retVal.Length > maxChars)
            {
                // default to straight truncation
                int pos = maxChars;

                // move to a break in words if possible
                if (maxChars > 2)
                {
                    // first look for a break near what we assume is a "subject field" length
                    int start = (maxChars > 3) ? (maxChars - 3) : 0;

                    int breakPoint = retVal.IndexOf("%20", start);
                    if (breakPoint >= 0 && breakPoint < maxChars)
                    {
                        pos = breakPoint;
                    }
                }

                retVal = retVal.Substring(0, pos);
            }

            return retVal;
        }

        protected string stringDecode(string text)
        {
            return text.Replace("%20", " ");
        }

        protected byte[] toByteArray(string text)
        {
            int len = text.Length;
            byte[] responseBytes = new byte[len];
            for (int i = 0; i < len; i++)
            {
                responseBytes[i] = (byte)text[i];
            }

            return responseBytes;
        }

        protected bool isNumeric(string command)
        {
            if (command is null || command.Length == 0)
                return false;

            for (int i = 0; i < command.Length; i++)
            {
                if (!char.IsNumber(command, i) && command[i] != '.' && command[i] != ',' && command[i] != '-') // numbers can contain include '.' cast as double and ',' for location (ie X,Y)
                    return false;
            }

            return true;
        }
        protected virtual StringCommandError processRestart(ShutdownMode mode)
        {
            try
            {
                if (this.restartProvider == null)
                {
                    return StringCommandError.Execution;
                }

                if (mode == ShutdownMode.RestartServer)
                {
                    System.Threading.Tasks.Task.Run(async () =>
                    {
                        await System.Threading.Tasks.Task.Delay(2000);
                        this.restartProvider.ExitApplication();
                    });

                    return StringCommandError.Success;
                }
                else if (mode == ShutdownMode.Reboot && Constants.IsEmbeddedPlatform == true)
                {
                    System.Threading.Tasks.Task.Run(async () =>
                    {
                        await System.Threading.Tasks.Task.Delay(2000);
                        Utils.Execute("freboot", false);     // this call never returns because system goes for shutdown
                    });
                    return StringCommandError.Success;
                }
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, "Exception processing restart: " + e.Message);
                return StringCommandError.Execution;
            }

            return StringCommandError.ArgValue;
        }

        #region ICommandProcessor elements
        // Technically we only have strings, but we want to be able to migrate and accept byte[]s in the future.
        public byte[] ProcessCommand(byte[] cmd, SystemMgr sys, out StringCommandError result)
        {
            int maxLength = cmd.Length;
            StringBuilder commandBuilder = new StringBuilder(maxLength);
            for (int i = 0; i < maxLength; i++)
            {
                commandBuilder.Append((char)cmd[i]);
            }

            string response;
            result = ProcessCommand(commandBuilder.ToString(), out response);

            return toByteArray(response);
        }

        private StringBuilder serialCommandBuilder = new StringBuilder();
        public byte[] ProcessChars(byte[] buffer, int startIndex, int length, SystemMgr sys, out StringCommandError result, out int bytesProcessed)
        {
            byte[] returnBytes = new byte[0];
            bytesProcessed = 0;

            if (buffer == null)
            {
                result = StringCommandError.Success;
                return returnBytes;
            }

            for (int i = startIndex; i < startIndex + length; i++)
            {
                if (i < 0 || i >= buffer.Length)
                {
                    continue;
                }

                bytesProcessed = i - startIndex + 1;
                byte nextByte = buffer[i];

                // Enforce HTTP terminator of CR-LF on incoming serial commands
                if (nextByte == (byte)'\n')
                {
                    continue;
                }

                // ASCII backspace
                if (nextByte == 0x08)
                {
                    if (serialCommandBuilder.Length > 0)
                        serialCommandBuilder.Remove(serialCommandBuilder.Length - 1, 1);

                    continue;
                }

                // If the first enter of the command sequence is encountered, the client is probably spamming enters to get a "fresh" response
                if (nextByte == 0x1B || (nextByte == (byte)'\r' && serialCommandBuilder.Length == 0))
                {
                    serialCommandBuilder = new StringBuilder();
                    returnBytes = new byte[] { (byte)'\r', (byte)'\n', (byte)'0', (byte)'>' };
                    result = StringCommandError.Success;
                    return returnBytes;
                }

                // Enforce HTTP terminator of CR-LF on incoming serial commands
                if (nextByte == (byte)'\r')
                {
                    string response;
                    result = ProcessCommand(serialCommandBuilder.ToString(), out response);
                    serialCommandBuilder = new StringBuilder();

                    string responseText = string.Format("\r\n{0}>", response.TrimEnd(new char[] { ' ' }));
                    return toByteArray(responseText);
                }

                serialCommandBuilder.Append((char)nextByte);
            }

            result = StringCommandError.Success;
            return returnBytes;
        }
        #endregion
    }
}
