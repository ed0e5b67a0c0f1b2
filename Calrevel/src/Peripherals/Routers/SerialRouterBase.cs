/*
 * Adds serial-port setup and port checks to RouterBase for the routers below. initializeTransport
 * picks a serial transport by the TransportType name, copies the port, parity, baud rate and stop
 * bits into it, and starts it; any other name goes to the base class. Retrieve and Transmit
 * re-apply Port before every exchange and refuse to talk while it is -1. Commands can be collected
 * in cmdStack through SendCommand while stacking, then flushed by one of the SendStack overloads,
 * either without waiting or waiting for a reply.
 */
using System;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    public abstract class SerialRouterBase : RouterBase
    {
        protected SerialRouterBase()
        {
        }

        protected const int RX_BUFF_SIZE = 2048;
    
        protected const int TX_BUFF_SIZE = 32;
    
        [XmlSerializer(false)]
        protected int baudRate = 9600;
    
        [XmlSerializer(false)]
        protected Parity parity = Parity.None;
    
        [XmlSerializer(false)]
        protected int stopBits = 1;
    
        /// <summary>
        /// -1 means no port assigned; while it stays -1, Retrieve and Transmit return false for
        /// serial transports.
        /// </summary>
        protected int port = -1;
    
        /// <summary>
        /// Default reply timeout passed to Retrieve; subclasses overwrite it in their constructors.
        /// </summary>
        protected int RxTimeout = 30;
    
        protected override Boolean initializeTransport()
        {
            // A null or empty transport name stops startup with a warning instead of falling
            // through to the base class.
            if (TransportType == null || TransportType.Length==0)
            {
                TraceQueue.Warn(this, "No transport for router was defined.  Unable to start.");
                return false;
            }
            else if (TransportType == "SR208" || TransportType == "SerialPort")
            {
                // Both names must yield an ISerialTransport, because the cast below throws
                // InvalidCastException otherwise.
                if(TransportType == "SR208")
                    transport = SR208.Create();
                else
                    transport = new SerialPort(); 
                
                ISerialTransport serial = ((ISerialTransport)transport);
                serial.Port = port;
                serial.Parity = parity;
                serial.BaudRate = baudRate;
                serial.StopBits = stopBits;
                
                return serial.Startup();				
            }
            else
            {
                // Names other than the two serial ones are left for the base class to resolve.
                return base.initializeTransport();
            }
        }

        /// <summary>
        /// Lists the same two names that initializeTransport handles itself.
        /// </summary>
        public static string[] GetValidTransports()
        {
            string[] retVal = {"SerialPort", "SR208"};
            return retVal;
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }


        /// <summary>
        /// Sends the stacked text without waiting for a reply, then always calls the base
        /// SendStack, even when nothing was stacked.
        /// </summary>
        public override void SendStack()
        {
            if (Stackable)
            {
                if (cmdStack != null && cmdStack.Length > 0)
                    Transmit(GetByteArray(cmdStack.ToString()));
            }
            base.SendStack();
        }
    
        /// <summary>
        /// When not stacking, it returns true and does nothing. When stacking with an empty stack,
        /// it returns false and skips the base SendStack; otherwise success depends on the reply.
        /// </summary>
        public  virtual Boolean SendStack(Byte termValue, TerminationType termType, Byte timeout)
        {
            Boolean retVal = false;
            if (Stackable)
            {
                if (cmdStack != null && cmdStack.Length > 0) 
                {
                    Byte[] retData = new Byte[RX_BUFF_SIZE];
                    retVal = Retrieve(GetByteArray(cmdStack.ToString()), termType, termValue, timeout, ref retData);
                    base.SendStack();
                }
                return retVal;
            }
            return true;
        }
    
        protected bool SendCommand(string Command)
        {
            // While stacking, the command is only appended and reported as sent; no I/O happens
            // until a SendStack call.
            if (isStacking)
            {
                cmdStack.Append(Command);
                return true;
            }
            else 
                return Transmit(GetByteArray(Command));
        }
         /// <summary>
        /// Attempts to retrieve a response from the router using the transport object for IO
        /// </summary>
        protected override Boolean Retrieve(Byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData)
        {
            // In virtual mode Retrieve reports false, while Transmit reports true.
            if (isVirtual)
            {
                return false;
            }

            //Handle Serial transports;
            if (transport is ISerialTransport)
            {
                // The port is written onto the transport on every call, so a changed Port takes
                // effect without restarting the transport.
                if (Port == -1)
                {
                    return false;
                }
                ((ISerialTransport)transport).Port = Port;
            }
            
            //Pass base attempt to retrieve
            return base.Retrieve(TxData, RxTermType, RxTermVal, RxTimeout, ref RxData);
        }

        /// <summary>
        /// Attempts to transmit bytes to the device using the transport object
        /// </summary>
        protected override Boolean Transmit(Byte[] TxData)
        {
            if (isVirtual)
                return true;

            //Handle Serial Transports
            if (transport is ISerialTransport)
            {
                if (Port == -1)
                    return false;
                ((ISerialTransport)transport).Port = Port;
            }

            //Pass base attempt to transmit
            return base.Transmit(TxData);
        }
    }
}
