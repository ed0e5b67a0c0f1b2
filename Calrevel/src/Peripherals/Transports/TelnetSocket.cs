using System.Net;

namespace Calrevel.Peripherals.Transports
{
    /// <summary>
    /// A TCP connection to a device's Telnet port. Telnet commands (IAC sequences) in the reply
    /// are taken out of the data; option requests are refused (DO gets WONT, WILL gets DONT), so
    /// the session stays a plain byte stream. An escaped IAC IAC is one data byte 255.
    /// </summary>
    public class TelnetSocket : TCPSocket
    {
        private const int IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, SB = 250, SE = 240;

        public TelnetSocket(IPEndPoint remoteEndPoint)
            : base(remoteEndPoint)
        {
        }

        protected override int readByte()
        {
            int value = stream.ReadByte();
            if (value != IAC)
                return value;

            int command = stream.ReadByte();
            switch (command)
            {
                case -1:
                    return -1;
                case IAC:
                    return IAC;
                case DO:
                case DONT:
                case WILL:
                case WONT:
                    int option = stream.ReadByte();
                    if (option == -1)
                        return -1;
                    if (command == DO || command == WILL)
                        stream.Write(new byte[] { IAC, (byte)(command == DO ? WONT : DONT), (byte)option }, 0, 3);
                    return -2;
                case SB:
                    // Subnegotiation runs to IAC SE.
                    for (int previous = 0, b; (b = stream.ReadByte()) != -1; previous = b)
                        if (previous == IAC && b == SE)
                            return -2;
                    return -1;
                default:
                    return -2;
            }
        }
    }
}
