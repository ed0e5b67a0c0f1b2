/*
 * Sends and receives length-prefixed messages over a serial port at 115200 baud, 8N1. Each message
 * is a 4-byte length in the machine's byte order, followed by that many payload bytes. Incoming
 * bytes are handled on the port's DataReceived callback: the header is read first, then the
 * payload is collected across calls into a growing buffer. When the payload is complete,
 * UartMsgReceived is raised. Init must run before SendData.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace FENVAVEL.Messages.UartMsgIo;

public class UartMsgReceivedEventArgs(byte[] msgData) : EventArgs
{
    public byte[] MessageData { get; set; } = msgData;
}

public class UartMsgIo
{
    private SerialPort? _port;

    private byte[]? _packetReadBuffer;
    private bool _receivingMessage = false;
    private int _messageSize;
    private int _messageBytesRead;
    private int _messageBytesRemaining => _messageSize - _messageBytesRead;
    private AutoResetEvent _readWaitEvent = new AutoResetEvent(false);

    public event EventHandler<UartMsgReceivedEventArgs>? UartMsgReceived;

    public UartMsgIo(string comNum) { Init(comNum); }

    ~UartMsgIo() { Deinit(); }

    public void Init(string comNum)
    {
        // For example, comNum "0" gives /dev/ttyPS0, or COM0 on Windows.
        string portName = "/dev/ttyPS" + comNum;
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            portName = "COM" + comNum;
        }

        _port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
        _port.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
        _port.Open();
    }

    public void Deinit()
    {
        if (_port == null) { return; }
        _port.Close();
        _port = null;
    }

    public void SendData(byte[] data)
    {
        // The 4-byte prefix matches the BitConverter.ToInt32 read in BeginReceivingMessage, so
        // both ends need the same byte order.
        byte[] len = BitConverter.GetBytes(data.Length);
        _port!.Write(len, 0, len.Length);
        _port!.Write(data, 0, data.Length);
    }

    private void DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        // restart collection of message size
        if (!_receivingMessage)
        {
            BeginReceivingMessage();
        }
        // Reached when fewer than 4 header bytes are queued, or when the length was negative and
        // its header bytes were discarded.
        if (!_receivingMessage) { return; }

        int bytesAccessible = _port!.BytesToRead;
        if (bytesAccessible == 0 && _messageBytesRemaining > 0)
        {
            Console.WriteLine("DataReceive triggered with # bytes available: " + bytesAccessible);
            return;
        }

        // The read is clamped so bytes belonging to the next message stay in the port.
        if (bytesAccessible > _messageBytesRemaining)
        {
            bytesAccessible = _messageBytesRemaining;
        }

        EnsureBufferCapacity(_messageBytesRead + bytesAccessible);
        int bytesRead = _port!.Read(_packetReadBuffer!, _messageBytesRead, bytesAccessible);
        if (bytesRead < 0) { return; }
        _messageBytesRead += bytesRead;

        if (_messageBytesRemaining <= 0)
        {
            _receivingMessage = false;
            // Each message gets a new array from BeginReceivingMessage, so a handler may keep this
            // one.
            UartMsgReceived?.Invoke(this, new UartMsgReceivedEventArgs(_packetReadBuffer!));
            if (_port != null && _port.BytesToRead > 0)
            {
                // Bytes already queued for the next message are handled now instead of waiting for
                // another callback.
                DataReceived(sender, e);
            }
        }
    }

    private void BeginReceivingMessage()
    {
        int bufferSize = 4;
        if (_port!.BytesToRead < bufferSize) { return; }

        byte[] buffer = new byte[bufferSize];
        _port.Read(buffer, 0, buffer.Length);

        int messageSize = BitConverter.ToInt32(buffer);
        // A zero length still starts a message, which then completes with an empty array.
        if (messageSize < 0) { return; }

        _messageSize = messageSize;
        _packetReadBuffer = new byte[Math.Min(_messageSize, _port.ReadBufferSize)];
        _receivingMessage = true;
        _messageBytesRead = 0;
    }

    private void EnsureBufferCapacity(int required)
    {
        if (_packetReadBuffer!.Length >= required) { return; }
        // The long cast stops the doubling from overflowing. For example, a length of 4096 with
        // 10000 expected and 5000 required grows to 8192.
        int grown = (int)Math.Min((long)_packetReadBuffer.Length * 2, _messageSize);
        Array.Resize(ref _packetReadBuffer, Math.Max(required, grown));
    }
}
