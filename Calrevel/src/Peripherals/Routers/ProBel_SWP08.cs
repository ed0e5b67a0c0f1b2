/*
 * Drives ProBel SWP08 routers, either over the serial transport of SerialRouterBase or, in the IP
 * subclass, over a raw TCP socket. Both paths build the same frames: a command byte, the
 * ControlLevel byte and address bytes, wrapped by CreateMessage in DLE STX, then a count and a
 * checksum, then DLE ETX. The serial class sends a frame and reads a fixed 13-byte reply within
 * the same call. The IP class instead runs a background receive loop that appends to a memory
 * stream and parses complete frames and DLE ACK/NAK pairs. Each parsed reply updates the route
 * cache and completes whichever awaiter a waiting SetOutput or QueryOutput created.
 */
using System;
using System.Net.Sockets;
using FENVAVEL.Concurrency;
using SysThread = System.Threading.Thread;
using SysTask = System.Threading.Tasks.Task;
using FENVAVEL.Logging;
using FENVAVEL.Reflection;
using FENVAVEL.Serialization;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Router driver for all ProBel SWP08-series switchers.
    /// </summary>
    [RouterDescription(Manufacturer = "ProBel")]
    [RouterSerialSettings]
    public class ProBel_SWP08 : SerialRouterBase, ILevelControlledRouter
    {
        #region Constants

        /// <summary>
        /// Every frame starts with DLE STX and ends with DLE ETX; CreateMessage writes this framing
        /// and ProcessStream searches for it.
        /// </summary>
        protected const byte STX = 0x02;
        protected const byte ETX = 0x03;
        protected const byte DLE = 0x10;

        /// <summary>
        /// The device confirms or rejects a command with DLE followed by one of these bytes;
        /// ProcessStream turns the pair into true or false on the ack awaiter.
        /// </summary>
        protected const Byte ACK = 0x06;
        protected const Byte NAK = 0x15;

        #endregion

        #region Properties

        /// <summary>
        /// The level byte placed second in every outgoing message; the IP receive path also drops
        /// replies whose level byte differs from it. It is cast to byte, so values above 255 wrap.
        /// </summary>
        public int ControlLevel
        {
            get;
            set;
        }
        public int LevelCount
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of this type.
        /// </summary>
        public ProBel_SWP08()
            : base()
        {
            // The serial driver waits up to 1000 ms for each 13-byte reply.
            RxTimeout = 1000;
            baudRate = 38400;
        }

        #endregion

        #region Methods

        #region Client Control

        /// <summary>
        /// Performs routing to specified output,input pair.
        /// </summary>
        /// <param name="output">The one-based output index value to change.</param>
        /// <param name="input">The one-based input index value to link to the specified output.</param>
        public override void SetOutput(int output, int input)
        {
            // The previous route is read before the cache update, so the change event fires only
            // when the input really changes.
            int old_input = GetOutput(output);
            base.SetOutput(output, input);

            if (isVirtual) return;
            // ProcessMessage in the IP subclass calls base.SetOutput for routes the device
            // reports, and those calls land here; this branch keeps them from sending a serial
            // frame.
            if (this is ProBel_SWP08_IP)
            {
                // The IP driver sends the route itself; here only the change event is raised.
                if (old_input != GetOutput(output))
                    fireOutputChanged(output, input);
                return;
            }

            // For output 300 and input 5 on level 0 this is the 11-byte frame DLE STX 02 00 20 2C
            // 05, count 05, checksum A8, DLE ETX.
            byte[] message = CreateSetOutputMessage(output, input);

            // We don't actually care about the response
            byte[] response = new byte[13];
            // Reads 13 bytes or stops at RxTimeout; the content is discarded, and a short or late
            // reply only raises the failure event after the cache has already changed.
            bool comm_success = Retrieve(message, TerminationType.Length, response.Length, RxTimeout, ref response);

            if (old_input != GetOutput(output))
                fireOutputChanged(output, input);

            if (!comm_success)
                fireCommunicationFailure();
        }
        /// <summary>
        /// Queries for current routing of specified output.
        /// </summary>
        /// <param name="output">The one-based output index value to check.</param>
        /// <returns>False on communication failure.</returns>
        public override bool QueryOutput(int output)
        {
            // Outputs outside 0 to 2048 are rejected without sending anything.
            if (output < 0 || output > 2048) return false;

            // Give some time for the connection to settle
            SysThread.Sleep(10);

            // The frame carries only the destination number and its multiplier bits, because the
            // input passed in is 0.
            byte[] message = CreateQueryOutputMessage(output);

            byte[] resp = new byte[13];

            if (!Retrieve(message, TerminationType.Length, resp.Length, RxTimeout, ref resp))
            {
                fireCommunicationFailure();
                return false;
            }

            try
            {
                // Find the first two bytes in a message
                int startIndex = 0;
                // Scans for the three-byte header DLE, STX, 0x03 that opens the reply, so stray
                // bytes before it are skipped.
                while (startIndex <= resp.Length - 2 &&
                       !(resp[startIndex] == DLE &&
                          resp[startIndex + 1] == STX &&
                          resp[startIndex + 2] == 0x03))
                    startIndex++;

                // No header found in the buffer: the reply counts as unparseable.
                if (startIndex >= (resp.Length - 2)) return false;

                startIndex += 3;
                // The byte right after the header is read into byteCount and skipped; the next
                // three bytes are taken as multiplier, destination and source.
                byte byteCount = resp[startIndex++];
                // Processing a "Matrix Connect" message

                int input, responseOutput;
                // For example, bytes 0x20, 0x2C, 0x05 give output 300 and input 5.
                CalcInputOutput(resp[startIndex], resp[startIndex + 1], resp[startIndex + 2],
                                 out input, out responseOutput);

                // A reply about a different output is ignored and the method returns false.
                if (output == responseOutput)
                {
                    int old_input = GetOutput(output);
                    base.SetOutput(output, input);

                    if (old_input != input)
                        fireOutputChanged(output, input);

                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception parsing QueryOutput response: " + ex.Message);
            }

            return false;
        }

        #endregion

        #region Protocol Support

        /// <summary>
        /// Command 0x02 followed by level, multiplier, destination and source; used by the serial
        /// SetOutput and by the IP override.
        /// </summary>
        protected byte[] CreateSetOutputMessage(int output, int input)
        {
            byte multiplier, destination, source;
            calcMultiplierDestSrcBytes(output, input, out multiplier, out destination, out source);
            byte[] message = CreateMessage(new byte[] { 0x02, (byte)ControlLevel, multiplier, destination, source });
            return message;
        }
        /// <summary>
        /// Command 0x21 with only the level byte.
        /// </summary>
        protected byte[] CreateQueryDeviceMessage()
        {
            byte[] message = CreateMessage(new byte[] { 0x21, (byte)ControlLevel });
            return message;
        }
        protected byte[] CreateQueryOutputMessage(int output)
        {
            byte multiplier, destination, source;
            // The out arguments are given as source then destination, so the variable named source
            // receives output % 128 and destination receives 0 from the input; the message then
            // sends the multiplier and that source byte.
            calcMultiplierDestSrcBytes(output, 0, out multiplier, out source, out destination);
            byte[] message = CreateMessage(new byte[] { 0x01, (byte)ControlLevel, multiplier, source });
            return message;
        }
        /// <summary>
        /// Creates a messages with specified data using ProBel formatting rules.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected byte[] CreateMessage(byte[] data)
        {
            // DLE + STX + data + DataLength + ChkSum + DLE + ETX
            byte[] message = new byte[data.Length + 6];
            // For a 4-byte payload the frame is 10 bytes: DLE, STX, data at indexes 2 to 5, count
            // 4 at index 6, checksum at 7, DLE at 8 and ETX at 9.
            int index = 0;
            message[index++] = DLE;
            message[index++] = STX;
            Array.Copy(data, 0, message, 2, data.Length);
            // index is advanced by hand past the data, because Array.Copy does not move it.
            index += data.Length;
            message[index++] = (byte)data.Length;
            // The checksum covers the data and the count byte just written: data.Length + 1 bytes
            // starting at index 2.
            message[index++] = CalcChecksum(message, 2, data.Length + 1);
            message[index++] = DLE;
            message[index++] = ETX;

            return message;
        }
        /// <summary>
        /// Each number from 0 to 1023 is split into a 7-bit low part and a 3-bit high part: output
        /// 300 and input 5 give destination 44, source 5 and multiplier 0x20, with the output's
        /// high bits in bits 4 to 6 and the input's in bits 0 to 2. Values of 1024 or more lose
        /// everything above 1023, so 1024 encodes as 0.
        /// </summary>
        protected void calcMultiplierDestSrcBytes(int output, int input,
                                                  out byte multiplier,
                                                  out byte destination,
                                                  out byte source)
        {
            destination = (byte)(output % 128);
            source = (byte)(input % 128);
            multiplier = 0;
            multiplier |= (byte)((output / 128 & 0x07) << 4);
            multiplier |= (byte)(input / 128 & 0x07);
        }
        /// <summary>
        /// Reconstructs original output and input values from the specified input data.
        /// </summary>
        /// <param name="multiplier"></param>
        /// <param name="dest"></param>
        /// <param name="src"></param>
        /// <param name="input"></param>
        /// <param name="output"></param>
        protected void CalcInputOutput(byte multiplier, byte dest, byte src,
                                      out int input, out int output)
        {
            // For example, multiplier 0x31, dest 2 and src 7 give input 128 + 7 = 135 and output 3
            // * 128 + 2 = 386.
            input = (128 * (multiplier & 0x07)) + (src);
            output = (128 * ((multiplier >> 4) & 0x07)) + (dest);
        }
        /// <summary>
        /// Two's-complement negation of the byte sum. For payload 02 00 00 05 plus count 03 the sum
        /// is 0x0A, the XOR gives 0xF5 and the increment gives 0xF6, so payload and checksum
        /// together add to zero modulo 256.
        /// </summary>
        private byte CalcChecksum(byte[] array, int startIndex, int length)
        {
            byte checksum = 0x00;

            for (int i = 0; i < length; i++) checksum += array[startIndex + i];

            checksum ^= 0xFF;
            checksum++;

            return checksum;
        }
        /// <summary>
        /// Calculates the checksum as specified in Guidebus Control Protocol for multiple
        /// ProBel Routers.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="messages"></param>
        /// <returns></returns>
        protected byte CalcChecksum(byte command, params byte[] messages)
        {
            byte temp = command;

            for (int i = 0; i < messages.Length; i++) temp += messages[i];

            temp ^= 0xFF;
            temp++;

            return temp;
        }

        #endregion Protocol Support

        #endregion Methods
    }

    /// <summary>
    /// Router driver for all ProBel SWP08-series switchers.  
    /// This driver is for newer devices that communicate over IP.
    /// </summary>
    public class ProBel_SWP08_IP : ProBel_SWP08, IPRouter
    {
        #region Fields

        /// <summary>
        /// Created in initializeTransport and closed in Shutdown; isRunning gates both the receive
        /// loop and Transmit.
        /// </summary>
        private Socket socket;
        private bool isRunning;

        /// <summary>
        /// Holds received bytes not yet consumed as a complete frame. Position marks the end of
        /// valid data, and ProcessStream compacts the stream after each parse.
        /// </summary>
        private System.IO.MemoryStream rxStream;

        /// <summary>
        /// Each Transmit replaces this with a new source; ProcessStream completes it with true on
        /// DLE ACK and false on DLE NAK.
        /// </summary>
        private System.Threading.Tasks.TaskCompletionSource<bool> ackAwaiter;
        /// <summary>
        /// Created by QueryOutput with the queried output as its AsyncState, so ProcessMessage
        /// completes it only for a reply about that output.
        /// </summary>
        private System.Threading.Tasks.TaskCompletionSource<int> queryOutputAwaiter;

        #endregion

        #region Properties

        public int RemotePort { get; set; } = 8910;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of this type.
        /// </summary>
        public ProBel_SWP08_IP() : base()
        {
            // Each ACK or query reply is awaited for up to 2000 ms.
            RxTimeout = 2000;
            msDelayAfterCommand = 200;
        }

        #endregion

        #region Methods

        protected override bool initializeTransport()
        {
            // Only a literal IP address is accepted; host names fail TryParse.
            if (string.IsNullOrWhiteSpace(RemoteIP) ||
                !System.Net.IPAddress.TryParse(RemoteIP, out System.Net.IPAddress ip))
            {
                TraceQueue.Warn(this, "Remote IP address is invalid.  Unable to initialize.");
                return false;
            }

            try
            {
                rxStream = new System.IO.MemoryStream();
                // isRunning must be set before BeginReceive, which returns at once while it is
                // false.
                isRunning = true;

                socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(new System.Net.IPEndPoint(ip, RemotePort));
                // Starts the asynchronous receive loop; from here on, incoming bytes are handled
                // on the callback thread.
                BeginReceive();

                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, ex.GetType().Name + " occurred while initializing transport: " + ex.Message);
                return false;
            }
        }

        public override void Shutdown()
        {
            // Cleared first, so a pending receive callback returns without touching the socket or
            // stream being disposed.
            isRunning = false;

            if (socket != null)
            {
                socket.Close();
                socket.Dispose();
                socket = null;
            }
            if (rxStream != null)
            {
                rxStream.Dispose();
                rxStream = null;
            }

            base.Shutdown();
        }

        private void BeginReceive(byte[] rxBuffer = null)
        {
            if (!isRunning || (socket == null)) return;
            // The same buffer returns through the async state on each re-arm, so only the first
            // call allocates one.
            if (rxBuffer == null) rxBuffer = new byte[RX_BUFF_SIZE];

            socket.BeginReceive(rxBuffer, 0, rxBuffer.Length, SocketFlags.None, OnDataReceived, rxBuffer);
        }
        private void OnDataReceived(IAsyncResult ar)
        {
            if (!isRunning) return;

            byte[] rxBuffer = (byte[])ar.AsyncState;

            try
            {
                int rxLength = socket.EndReceive(ar);

                if (rxLength > 0)
                {
                    // Appends at the stream's current position, which ProcessStream leaves just
                    // after any unconsumed tail.
                    rxStream.Write(rxBuffer, 0, rxLength);
                    ProcessStream();
                }
                else
                {
                    // The remote end closed the connection; the receive is not re-armed.
                    socket.Close();
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, ex.GetType().Name + " occurred while processing received data: " + ex.Message);
            }
            finally
            {
                // The receive loop is re-armed in the finally block so that one bad packet does
                // not stop further receives; it ends when Shutdown clears isRunning or the
                // connection is closed.
                if (isRunning && socket != null && socket.Connected) BeginReceive(rxBuffer);
            }
        }

        /// <summary>
        /// Walks the received bytes backwards from the last one written. It recognises three
        /// shapes: a frame ending in DLE ETX, a DLE ACK pair and a DLE NAK pair, and steps back one
        /// byte past anything else. The last-byte index of the newest item recognised is kept, so
        /// the bytes after it survive the cleanup.
        /// </summary>
        private void ProcessStream()
        {
            var buffer = rxStream.GetBuffer();
            int currPos = (int)rxStream.Position - 1;
            int? firstProcessedIndex = null;

            while (currPos >= 1)
            {
                var prevIndex = currPos;

                // A frame ends in [data][count][checksum][DLE][ETX]; with currPos on ETX, the
                // count sits at currPos - 3 and the data begins count bytes before that.
                if (currPos >= 3 && buffer[currPos - 1] == DLE && buffer[currPos] == ETX)
                {
                    // Find the length of the message
                    byte chksum = buffer[currPos - 2];
                    byte length = buffer[currPos - 3];

                    // For example, ETX at index 12 with count 5 gives start 4: data at 4 to 8,
                    // count at 9, checksum at 10 and DLE at 11.
                    var start = currPos - 3 - length;

                    // Length runs past the start of the received data
                    if (start < 0)
                    {
                        currPos = prevIndex - 1;
                        continue;
                    }

                    var dataBytes = new byte[length];

                    Array.Copy(buffer, start, dataBytes, 0, length);

                    var calculatdChkSum = CalcChecksum(length, dataBytes);

                    // INVALID CHECKSUM
                    if (calculatdChkSum != chksum)
                    {
                        // A bad checksum only steps back one byte and keeps scanning; nothing is
                        // consumed.
                        currPos = prevIndex - 1;
                        continue;
                    }

                    ProcessMessage(dataBytes);

                    // Jumps back past the DLE STX before the data to the byte ahead of them (index
                    // 1 in the example above).
                    currPos = start - 3;

                }
                else if (buffer[currPos - 1] == DLE && buffer[currPos] == ACK)
                {
                    ackAwaiter?.TrySetResult(true);
                    // Skips both bytes of the pair.
                    currPos -= 2;
                }
                else if (buffer[currPos - 1] == DLE && buffer[currPos] == NAK)
                {
                    ackAwaiter?.TrySetResult(false);
                    currPos -= 2;
                }
                else
                {
                    currPos--;
                    continue;
                }

                // Because the scan runs backwards, the first item recognised is the newest in the
                // stream.
                if (!firstProcessedIndex.HasValue)
                    firstProcessedIndex = prevIndex;
            }

            if (firstProcessedIndex.HasValue)
            {
                // Clean up our buffer
                var remaining = new byte[rxStream.Position - firstProcessedIndex.Value - 1];
                Array.Copy(buffer, firstProcessedIndex.Value + 1, remaining, 0, remaining.Length);

                rxStream.Seek(0, System.IO.SeekOrigin.Begin);
                rxStream.Write(remaining, 0, remaining.Length);
            }
        }

        /// <summary>
        /// Receives the payload without the count and checksum; data[0] is the command byte.
        /// </summary>
        private void ProcessMessage(byte[] data)
        {
            if (data == null || data.Length == 0) return;

            switch (data[0])
            {
                // Protocol Reply
                case 0x03:
                case 0x04:
                    {
                        // These replies carry level, multiplier, destination and source in the
                        // same layout as the connect command; replies for other levels are
                        // dropped.
                        if (data.Length >= 5 && data[1] == ControlLevel)
                        {
                            CalcInputOutput(data[2], data[3], data[4], out int input, out int output);

                            // base here is ProBel_SWP08.SetOutput, which updates the cache and
                            // raises OutputChanged without sending a frame.
                            base.SetOutput(output, input);

                            // The cache is written before the awaiter completes, so QueryOutput's
                            // caller already sees the new route.
                            if (queryOutputAwaiter != null && (int)queryOutputAwaiter.Task.AsyncState == output)
                                queryOutputAwaiter.TrySetResult(input);
                        }
                    }
                    break;
                // Connections Reply
                case 0x16:
                    {
                        // data[2] counts the inputs that follow and data[3] is the first output.
                        // For example, payload 16 00 02 0A 04 06 sets outputs 10 and 11 to inputs
                        // 4 and 6. No multiplier is applied here.
                        if (data.Length >= 4 && data[1] == ControlLevel)
                        {
                            int length = data[2];
                            int output = data[3];

                            // Stops at the stated count or at the end of the payload, whichever
                            // comes first.
                            for (int i = 0; i < length && 4 + i < data.Length; i++)
                            {
                                int input = data[4 + i];
                                base.SetOutput(output + i, input);
                            }
                        }
                    }
                    break;
                default:
                    TraceQueue.Info(this, $"Received unknown message with type of {data[0]}");
                    break;
            }
        }

        #region Protocol Support

        /// <summary>
        /// Performs routing to specified output,input pair.
        /// </summary>
        /// <param name="output">The one-based output index value to change.</param>
        /// <param name="input">The one-based input index value to link to the specified output.</param>
        public override void SetOutput(int output, int input)
        {
            // The cache is updated before sending, so it keeps the new route even when the device
            // NAKs or times out.
            base.SetOutput(output, input);

            // Transmit returns true only when DLE ACK arrives within RxTimeout.
            if(!Transmit(CreateSetOutputMessage(output, input)))
                TraceQueue.Warn(this, "Failed to receive confirmation of routing switch");
        }
        /// <summary>
        /// Queries for current routing of specified output.
        /// </summary>
        /// <param name="output">The one-based output index value to check.</param>
        /// <returns>False on communication failure.</returns>
        public override bool QueryOutput(int output)
        {
            // The new awaiter replaces any earlier one; since it is matched by output in
            // ProcessMessage, a late reply about another output does not complete it.
            queryOutputAwaiter = new System.Threading.Tasks.TaskCompletionSource<int>(output);

            // The query frame must be ACKed first, and only then is the reply awaited for
            // RxTimeout, so the worst case is about twice RxTimeout.
            if (Transmit(CreateQueryOutputMessage(output)))
            {
                System.Threading.Tasks.Task.WaitAny(
                    queryOutputAwaiter.Task,
                    System.Threading.Tasks.Task.Delay(RxTimeout));

                // True means the reply arrived; ProcessMessage has already written the route into
                // the cache.
                return queryOutputAwaiter.Task.IsCompleted;
            }

            return false;
        }

        protected override bool Transmit(byte[] TxData)
        {
            // Returns false without sending after Shutdown or before initializeTransport has run.
            if (!isRunning) return false;

            if ((socket == null) || !socket.Connected)
                if (!initializeTelnetTransport(10)) return false;

            try
            {
                // Created before the send, so an ACK that arrives on the receive thread right
                // after Send has a source to complete.
                ackAwaiter = new System.Threading.Tasks.TaskCompletionSource<bool>();

                socket.Send(TxData);

                System.Threading.Tasks.Task.WaitAny(
                    ackAwaiter.Task,
                    System.Threading.Tasks.Task.Delay(RxTimeout));

                // Both a timeout and a NAK return false.
                return (ackAwaiter.Task.IsCompleted && ackAwaiter.Task.Result);
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, ex.GetType().Name + " occurred while sending data: " + ex.Message);
                return false;
            }
        }

        #endregion Protocol Support

        #region IPRouter Implementation

        /// <summary>
        /// This driver performs no login, so it reports credentials as not required.
        /// </summary>
        public bool UsernamePasswordRequired
        {
            get { return false; }
        }
        public string Username { get; set; }
        public string Password { get; set; }
        public string RemoteIP { get; set; }
        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }
        public bool RemotePortUserDefinable
        {
            get { return true; }
        }

        #endregion

        #endregion

    }
}
