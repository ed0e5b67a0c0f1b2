/*
 * Serves external control commands over a serial port and a TCP listener, handing incoming bytes
 * to protocol-specific command processors and sending their byte responses back over the same
 * connection. Startup builds the serial port and its processor from the system's frame
 * configuration, then starts an asynchronous accept chain. Each accepted socket gets a
 * TcpClientEntry with its own processor and its own receive chain. The serial and TCP paths use
 * the same loop over ProcessChars to consume bytes. All callbacks share the Running flag and the
 * system reference, and Shutdown clears both first so pending callbacks stop re-arming themselves.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

using System.Net;
using System.Net.Sockets;

using Calrevel.SystemManager;

using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using FENVAVEL.Sys.Network;

namespace Calrevel.CommandProcessor
{
    /// <summary>
    /// Connects one serial control port and any number of TCP control clients to ICommandProcessor
    /// instances. Nothing runs until Startup, and Shutdown releases everything Startup created.
    /// </summary>
    [Serializable]
    public class SerialCommandProcessor
    {
        protected TcpListener tcpListener;
        /// <summary>
        /// Processor for the serial port only; each TCP client holds its own processor in its
        /// TcpClientEntry.
        /// </summary>
        protected ICommandProcessor commandProcessor;
        protected SerialPort serialPort;
        /// <summary>
        /// The system passed to Startup, handed to every ProcessChars call and set to null by
        /// Shutdown.
        /// </summary>
        protected SystemMgr sys;
        
        /// <summary>
        /// Checked at the top of every asynchronous callback; once false, the accept and receive
        /// chains stop re-arming.
        /// </summary>
        public bool Running { get; private set; }

        public ICommandProcessor CommandProcessor { get { return commandProcessor; } set { commandProcessor = value; } }
        
        /// <summary>
        /// Connected TCP clients. Every add and remove takes tcpClientListLock because the accept
        /// and receive callbacks run on pool threads.
        /// </summary>
        protected List<TcpClientEntry> tcpClients = new List<TcpClientEntry>();
        protected object tcpClientListLock = new object();

        /// <summary>
        /// Held while the serial port is created, read, written and closed, so Shutdown cannot
        /// close it in the middle of a read.
        /// </summary>
        protected object serialLock = new object();

        /// <summary>
        /// Construct a new SerialCommandProcessor instance.
        /// </summary>
        public SerialCommandProcessor()
        {
        }

        /// <summary>
        /// Start serving the system's command control port as the configured protocol type.
        /// </summary>
        /// <param name="sys">The system for which to start serving command control requests.</param>
        /// <returns>True for successful startup; false if error occurred or processor is not configured.</returns>
        public virtual bool Startup(SystemMgr sys)
        {
            // Clears any earlier port, listener and clients, so a second Startup replaces them
            // instead of duplicating them.
            Shutdown();
            
            // No control port is served for a null system, missing settings or a virtual server.
            if ((sys == null) || (sys.SystemSettings == null) || sys.IsVirtualServer) return false;

            try
            {
                // Set before the listener starts so the first accept callback does not return
                // early.
                Running = true;
                this.sys = sys;

                FrameConfiguration c = sys.FrameConfiguration;

                lock (serialLock)
                {
                    // The serial side is optional; when no port is configured, only the TCP
                    // listener starts.
                    if (c.SerialControlPort != ExternalControlPort.None)
                    {
                        // The port name is the enum value's text and data bits are fixed at 8;
                        // baud rate, parity and stop bits come from the frame configuration.
                        serialPort = new SerialPort(c.SerialControlPort.ToString(), c.SerialControlBaudRate, c.SerialControlParity,
                            8, c.SerialControlStopBits);
                        serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                        serialPort.Open();

                        // ConnectionType.IsSerial is set true here and false when a TCP client
                        // connects, so it reflects whichever connection was set up most recently.
                        ConnectionType.IsSerial = true;
                        commandProcessor = createAndInitCommandProcessor(sys, c);

                        // An unrecognised protocol yields null, and startup is abandoned before
                        // the listener opens.
                        if (commandProcessor == null)
                        {
                            Shutdown();
                            return false;
                        }
                    }
                }

                // Binds to the first local address, or to all interfaces if none is found.
                IPAddress addr = NetworkStatusMgr.GetFirstLocalIPAddress() ?? IPAddress.Any;
                tcpListener = new TcpListener(addr, sys.FrameConfiguration.TcpControlPort);
                tcpListener.Start();
                // Starts the accept chain. onTcpClientConnect posts each following accept itself,
                // so this is the only call needed.
                tcpListener.BeginAcceptSocket(new AsyncCallback(onTcpClientConnect), null);

                return true;

            }
            catch (Exception ex)
            {
                // Any failure while opening the port or starting the listener is logged, and
                // Shutdown releases whatever was already created.
                TraceQueue.Error(ex, "Exception starting Serial Command Processor: " + ex.Message);
                Shutdown();
                return false;
            }
        }

        /// <summary>
        /// Stop the serial command processor.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                // Cleared first so callbacks that fire while resources are being released return
                // at once instead of re-arming.
                Running = false;
                sys = null;

                if (tcpListener != null)
                {
                    tcpListener.Stop();
                    tcpListener = null;
                }

                if (tcpClients != null)
                {
                    // Removes index 0 until the list is empty. removeTcpClientEntry takes the same
                    // lock again, which the reentrant Monitor allows.
                    lock (tcpClientListLock)
                    {
                        while (tcpClients.Count > 0) removeTcpClientEntry(tcpClients[0]);
                    }
                }

                if (serialPort != null)
                {
                    // Unsubscribing before closing stops further DataReceived events from reaching
                    // a port that is being disposed.
                    serialPort.DataReceived -= new SerialDataReceivedEventHandler(serialPort_DataReceived);

                    lock (serialLock)
                    {
                        if (serialPort.IsOpen) serialPort.Close();
                        serialPort.Dispose();
                        serialPort = null;
                    }
                }

                if (commandProcessor != null)
                {
                    // The serial processor is shut down last, after the port feeding it is gone.
                    commandProcessor.Shutdown();
                    commandProcessor = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, because Startup's error path also calls Shutdown.
                TraceQueue.Error(this, ex, "Exception shutting down Serial Command Processor: " + ex.Message);
            }
        }

        /// <summary>
        /// Picks a processor from the configured serial protocol and returns null for any other
        /// protocol; it is used both for the serial port and for each TCP client, and is virtual so
        /// a subclass can supply other processors. For string commands and Odetics it also sets the
        /// serial port's flow control whenever a port is configured, so serialPort must exist by
        /// then.
        /// </summary>
        protected virtual ICommandProcessor createAndInitCommandProcessor(SystemMgr sys, FrameConfiguration config)
        {
            ICommandProcessor tmpCommandProcessor = null;

            if (config.SerialControlProtocol == ExternalControlProtocol.StringCommands)
            {
                // Only the string processor needs an explicit Startup call here; the other two
                // take the system in their constructors.
                tmpCommandProcessor = new StringCommandProcessor();
                ((StringCommandProcessor)tmpCommandProcessor).Startup(sys);
                if (config.SerialControlPort != ExternalControlPort.None)
                {
                    // String commands run without handshaking and with DTR off.
                    serialPort.Handshake = Handshake.None;
                    serialPort.DtrEnable = false;
                }
            }
            else if (config.SerialControlProtocol == ExternalControlProtocol.Odetics)
            {
                tmpCommandProcessor = new OdeticsCommandProcessor(sys);
                if (config.SerialControlPort != ExternalControlPort.None)
                {
                    // Odetics runs with DTR on and RTS handshaking.
                    serialPort.DtrEnable = true;
                    serialPort.Handshake = Handshake.RequestToSend;
                }
            }
            else if (config.SerialControlProtocol == ExternalControlProtocol.VDCP)
            {
                tmpCommandProcessor = new VdcpCommandProcessor(sys);
            }

            return tmpCommandProcessor;
        }

        /// <summary>
        /// Runs on a pool thread for each accepted connection; a null result or a stopped processor
        /// ends the accept chain.
        /// </summary>
        private void onTcpClientConnect(IAsyncResult ar)
        {
            if ((ar == null) || !Running) return;
            try
            {
                Socket newClient = tcpListener.EndAcceptSocket(ar);
                if (newClient != null)
                {
                    ConnectionType.IsSerial = false;

                    // Each client gets its own processor instance, so state kept by one client's
                    // processor is never shared with another client.
                    TcpClientEntry newTcpClientEntry = new TcpClientEntry()
                    {
                        Client = newClient,
                        Processor = createAndInitCommandProcessor(sys, sys.FrameConfiguration)
                    };

                    lock (tcpClientListLock)
                    {
                        tcpClients.Add(newTcpClientEntry);
                    }
                    startListening(newTcpClientEntry);
                }
            }
            catch (Exception ex)
            {
                // This return still runs the finally block, so a failed accept does not stop later
                // connections.
                TraceQueue.Warn(this, "Exception accepting TCP client: " + ex.Message);
                return;
            }
            finally
            {
                // Re-arms the accept whether this connection succeeded or failed, as long as the
                // processor is still running.
                if (Running)
                {
                    try
                    {
                        tcpListener.BeginAcceptSocket(new AsyncCallback(onTcpClientConnect), null);
                    }
                    catch (Exception ex)
                    {
                        TraceQueue.Warn(this, "Exception starting to accept next client: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Posts one asynchronous receive into the entry's buffer, passing the entry as state.
        /// onTcpReceive calls this again after each batch, which forms a receive chain for each
        /// client.
        /// </summary>
        private void startListening(TcpClientEntry entry)
        {
            if ((entry == null) || (entry.Client == null) || !Running) return;
            try
            {
                entry.Client.BeginReceive(entry.ReceiveBuffer, 0, entry.ReceiveBuffer.Length,
                    SocketFlags.None, new AsyncCallback(onTcpReceive), entry);
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception starting to listen to client, disconnecting.\r\n\r\n" + ex.Message);
                // A socket that cannot start a receive is closed and dropped from the list.
                removeTcpClientEntry(entry);
            }
        }

        private void onTcpReceive(IAsyncResult ar)
        {
            if ((ar == null) || !Running) return;

            TcpClientEntry callingEntry = null;
            try
            {
                callingEntry = ar.AsyncState as TcpClientEntry;
                if (callingEntry == null) return;

                int bytesReceived = callingEntry.Client.EndReceive(ar);

                // A receive of zero bytes means the peer closed the connection.
                if (bytesReceived <= 0)
                {
                    removeTcpClientEntry(callingEntry);
                    // Nulling the entry stops the finally block from posting another receive on a
                    // closed socket.
                    callingEntry = null;
                    return;
                }

                StringCommandError result;
                int count;
                int offset = 0;

                // ProcessChars reports in count how many bytes it consumed from offset. The loop
                // feeds it the rest until every byte is used or a call consumes nothing, which
                // keeps it from spinning. For 10 bytes consumed as 6 and then 4, offset goes 0, 6,
                // 10 and the loop ends.
                do
                {
                    byte[] response = callingEntry.Processor.ProcessChars(callingEntry.ReceiveBuffer, offset, bytesReceived - offset, sys, out result, out count);
                    if ((response != null) && (response.Length > 0))
                    {
                        // Responses are sent synchronously on the same socket before the next
                        // chunk is processed.
                        callingEntry.Client.Send(response);
                    }
                    if (result != StringCommandError.None)
                    {
                        TraceQueue.Warn(this, "Received " + result.ToString() + " failure code from current command processor");
                    }
                    offset += count;
                }
                while ((offset < bytesReceived) && (count > 0));
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, "Exception encountered in TCP client receive: " + ex.Message);
            }
            finally
            {
                // Posts the next receive even after an exception, so one bad batch does not end
                // the client's session.
                if (callingEntry != null) startListening(callingEntry);
            }
        }

        /// <summary>
        /// Closes the socket and shuts down the client's processor, then removes the entry under
        /// the list lock.
        /// </summary>
        private void removeTcpClientEntry(TcpClientEntry entry)
        {
            if (entry != null)
            {
                entry.Client.Close();
                entry.Processor.Shutdown();

                lock (tcpClientListLock)
                {
                    if (tcpClients.Contains(entry)) tcpClients.Remove(entry);
                }
            }
        }

        /// <summary>
        /// SerialPort raises this on its own thread when bytes arrive. The outer loop re-reads
        /// BytesToRead after each chunk, so bytes that arrive during processing are handled in the
        /// same event.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (commandProcessor != null)
                {
                    while ((serialPort != null) && (serialPort.BytesToRead > 0))
                    {
                        lock (serialLock)
                        {
                            // Snapshot of the bytes available right now; later arrivals are picked
                            // up by the outer loop.
                            int bytesReceived = serialPort.BytesToRead;
                            byte[] bytes = new byte[bytesReceived];
                            int nRead = serialPort.Read(bytes, 0, bytesReceived);
                            
                            int count;
                            int offset = 0;
                            // The same consume loop as onTcpReceive; responses go back to the
                            // serial port while serialLock is still held.
                            do
                            {
                                int length = bytes.Length - offset;
                                StringCommandError result;
                                byte[] response = commandProcessor.ProcessChars(bytes, offset, length, sys, out result, out count);
                                if ((response != null) && (response.Length > 0))
                                {
                                    serialPort.Write(response, 0, response.Length);
                                }
                                if (result != StringCommandError.None)
                                {
                                    TraceQueue.Warn(this, "Received " + result.ToString() + " failure code from current command processor");
                                }
                                offset += count;
                            }
                            while ((offset < bytesReceived) && (count > 0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so they do not escape the SerialPort event
                // thread.
                TraceQueue.Error(this, "Exception encountered in serial receive: " + ex.Message);
            }
        }
    }
}
