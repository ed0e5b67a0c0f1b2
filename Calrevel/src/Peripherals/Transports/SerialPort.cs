/*
 * Drives a System.IO.Ports serial port opened as COM(Port+1) with 8 data bits, the configured baud
 * rate, parity and stop bits, and DTR and RTS raised. Transmit and Retrieve open the port on
 * demand when it is closed. Retrieve discards pending input, writes the command and then reads one
 * byte at a time until a byte count or terminator value is reached or a read times out. The
 * settings fields are read only when Startup builds a new connection. Errors are logged through
 * TraceQueue and returned as false instead of being thrown.
 */
using System;
using Calrevel.Peripherals.MachineControl;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Transports
{
    using System.IO.Ports;

    public class SerialPort : ISerialTransport, IDisposable
    {
        private System.IO.Ports.SerialPort connection = null;
        private object syncRoot = new object();
        /// <summary>
        /// Zero-based: Startup adds one, so 1 opens "COM2".
        /// </summary>
        private int port = 1;
        /// <summary>
        /// These settings take effect only at the next Startup, because an already open connection
        /// is not changed.
        /// </summary>
        private Parity parity = Parity.Odd;
        private int baudRate = 9600;
        /// <summary>
        /// A value of 1 maps to one stop bit, and any other value maps to two.
        /// </summary>
        private int stopBits = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        public SerialPort()
        {
        }

        /// <summary>
        /// Reads false and ignores writes while no connection exists; Startup sets DTR back to true
        /// on each new connection.
        /// </summary>
        public bool DtrEnable
        {
            get { return connection != null && connection.DtrEnable; }
            set { if (connection != null) connection.DtrEnable = value; }
        }

        /// <summary>
        /// Reports None while closed, and writes are ignored until a connection exists.
        /// </summary>
        public System.IO.Ports.Handshake Handshake
        {
            get { return connection == null ? System.IO.Ports.Handshake.None : connection.Handshake; }
            set { if (connection != null)  connection.Handshake = value; }
        }

        /// <summary>
        /// Configures serial port properties required for transmitting to 422 device
        /// </summary>
        /// <returns>True if 422 adapter has been configured, false otherwise</returns>
        public bool ConfigureFor422Adapter()
        {
            // Changes only the current connection. A later Startup builds a fresh port without
            // this handshake, so this must be called again after each Startup.
            if(connection != null)
            {
                connection.DtrEnable = true;
                connection.Handshake = System.IO.Ports.Handshake.RequestToSend;
                return true;
            }
            return false;
        }

        private System.IO.Ports.StopBits getStopBits()
        {
            // For example, 0 or 2 both give StopBits.Two.
            if (stopBits == 1)
                return System.IO.Ports.StopBits.One;
            else
                return System.IO.Ports.StopBits.Two;
            
        }

        private System.IO.Ports.Parity getParity()
        {
            // Even and Odd are mapped directly; any other value gives no parity.
            if (parity == global::Calrevel.Peripherals.Transports.Parity.Even) return System.IO.Ports.Parity.Even;
            else if (parity == global::Calrevel.Peripherals.Transports.Parity.Odd) return System.IO.Ports.Parity.Odd;
            else return System.IO.Ports.Parity.None;
        }

        #region ISerialTransport Members

        public object SyncRoot
        {
            get { return syncRoot; }
            set { syncRoot = value; }
        }

        /// <summary>
        /// Transmite the specified byte array
        /// </summary>
        /// <param name="TransmitBuffer">bytes to transmit</param>
        /// <returns>success</returns>
        public bool Transmit(byte[] TransmitBuffer, params string[] Options)
        {
            try
            {
                // The result of Startup is not checked here. If opening fails, the Write below
                // throws, and the catch turns that into false.
                if (connection == null || !connection.IsOpen)
                {
                    TraceQueue.Warn(this, "Serial port was not already open.");
                    Startup();
                }

                connection.Write(TransmitBuffer, 0, TransmitBuffer.Length);
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in serial port Transmit: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Receives data from the serial port
        /// </summary>
        /// <param name="txData">Command to be transmitted to the serial device</param>
        /// <param name="rxData">Response the serial device sends back</param>
        /// <param name="rxTermType">How to determine whether the device has finished responding to a command</param>
        /// <param name="rxTermValue">Either the number of bytes to retrieve or the response termination code</param>
        /// <param name="timeout">Timeout in milliseconds; each byte read waits up to twice this value</param>
        public bool Retrieve(byte[] txData, byte[] rxData, TerminationType rxTermType, int rxTermValue, int timeout, params string[] Options)
        {
            // index counts the bytes stored in rxData. rxData must hold rxTermValue bytes, or
            // every byte up to the terminator; a write past its end is caught below and returns
            // false.
            int index = 0;
            int byteValue;

            try
            {
                if (connection == null || !connection.IsOpen)
                {
                    TraceQueue.Warn(this, "Serial port was not already open.");

                    // Unlike Transmit, stops at once if the port cannot be opened.
                    if (!Startup())
                        return false;
                }

                // Drains stale input before sending, so leftover bytes are not taken as the reply.
                // The 10 ms sleep repeats the check, so the loop ends only after a quiet pause.
                while (connection.BytesToRead > 0)
                {
                    do
                    {
                        byte[] buf = new byte[connection.BytesToRead];
                        connection.Read(buf, 0, buf.Length);
                    }
                    while (connection.BytesToRead > 0);

                    System.Threading.Thread.Sleep(10);
                }

                connection.Write(txData, 0, txData.Length);

                try
                {
                    for (; ; )
                    {
                        // Each byte may wait twice the timeout, so a timeout of 500 allows 1000 ms
                        // per byte; the total time for the reply has no limit.
                        int timeoutToUse = timeout * 2;

                        try
                        {
                            connection.ReadTimeout = timeoutToUse;

                            int bytesWaiting = connection.BytesToRead;
                            // ReadByte blocks until a byte arrives or ReadTimeout passes, which
                            // raises TimeoutException rather than returning.
                            byteValue = connection.ReadByte();

                            if (byteValue == -1 && bytesWaiting == 0)
                                return false;

                            // The terminator byte is stored too; for a Length reply of 4, the loop
                            // returns true once index reaches 4.
                            rxData[index++] = (byte)byteValue;

                            // If the value type returns a certain code that signifies its end
                            if(rxTermType == TerminationType.Value && byteValue == rxTermValue)
                                return true;

                            // If we have received as many bytes as defined in response, break
                            if(rxTermType == TerminationType.Length && index >= rxTermValue)
                                return true;
                        }
                        catch (System.TimeoutException)
                        {
                            // Bytes already read stay in rxData, but the call reports failure.
                            TraceQueue.Warn(this, "Serial receive timeout after " + timeoutToUse.ToString() + "ms");
                            return false;
                        }
                        catch (Exception ex)
                        {
                            TraceQueue.Warn(this, "Exception: " + ex.Message);
                            return false;
                        }
                    }
                }
                finally
                {
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in serial port retrieve: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Maps each byte to the char with the same code and stops at the first zero, so {0x41,
        /// 0x42, 0x00, 0x43} gives "AB".
        /// </summary>
        protected string getString(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return String.Empty;

            int length = bytes.Length;

            System.Text.StringBuilder sb = new System.Text.StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                char c = (char)bytes[i];
                if (c == 0)
                {
                    break;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Starts the serial port and begins receiving data
        /// </summary>
        public bool Startup()
        {
            // Close, if open
            Shutdown();
            
            // Port 0 opens "COM1".
            string portName = String.Format("COM{0}", (port + 1));
            try
            {
                connection = new System.IO.Ports.SerialPort(portName, baudRate, getParity(), 8, getStopBits());

                // power needs to be driven off of dtr to the converter board
                connection.DtrEnable = true;
                // RTS is connected to the receive enabled on the converter board
                connection.RtsEnable = true;
                // Throws if the port is missing or in use; the catch reports that as false.
                connection.Open();

                TraceQueue.Info(this, "Serial port " + portName + " opened successfully.");
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception opening serial port " + portName + " ( " + ex.ToString() + "): " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Repeats Close with a 250 ms pause until the port reports closed, then disposes it and
        /// clears the field, so the next Startup builds a new port. Exceptions are logged rather
        /// than thrown.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                if (connection != null)
                {
                    while (connection.IsOpen)
                    {
                        TraceQueue.Info(this, "Shutting down serial port " + connection.PortName);
                        connection.Close();
                        System.Threading.Thread.Sleep(250);
                    }
                    connection.Dispose();
                    connection = null;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception shutting down serial port: " + ex.Message);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Changes made while the port is open apply only at the next Startup.
        /// </summary>
        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public Parity Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public int StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }

        public virtual void Dispose()
        {
            try
            {
                Shutdown();
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception disposing serial port: " + ex.Message);
            }
        }

        #endregion
    }

    /// <summary>
    /// Serial port configuration options
    /// </summary>
    public class SerialPortConfiguration
    {
        private int baudRate;
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        private int stopBits;
        public int StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }

        private Parity parity;
        public Parity PortParity
        {
            get { return parity; }
            set { parity = value; }
        }
    }
}
