/*
 * Holds per-connection data for TCP command handling: a timestamped reply message, and a client
 * entry that pairs a socket with its processor and receive buffer.
 */
using System;
using System.Net.Sockets;
using System.Collections.Concurrent;

using FENVAVEL;
using FENVAVEL.Logging;

using Calrevel.SystemManager;

namespace Calrevel.CommandProcessor
{
    /// <summary>
    /// Class ResponseMessageContinuation.
    /// </summary>
    public class ResponseMessageContinuation
    {
        /// <summary>
        /// Set once from the local clock in the constructor.
        /// </summary>
        public DateTime CreatedTime { get; private set; }
        public String Message { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseMessageContinuation"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ResponseMessageContinuation(string message)
        {
            CreatedTime = DateTime.Now;
            Message = message;
        }
    }

    [Serializable]
    public class TcpClientEntry
    {
        public Socket Client { get; set; }
        public ICommandProcessor Processor { get; set; }

        public byte[] ReceiveBuffer { get; private set; }

        public TcpClientEntry()
        {
            // Each entry gets its own 2048-byte buffer, which stays the same object since the
            // setter is private.
            ReceiveBuffer = new byte[2048];
        }
    }
}
