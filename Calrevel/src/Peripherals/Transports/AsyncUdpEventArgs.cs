/*
 * Copies the first len bytes into a new array, so handlers keep data after the receive buffer is
 * reused.
 */
using System;

namespace Calrevel.Peripherals.Transports
{
    public class AsyncUdpEventArgs : EventArgs
    {
        public byte[] Data;

        public AsyncUdpEventArgs(byte[] data, int len)
        {
            Data = new byte[len];
            for (int i = 0; i < len; i++)
                Data[i] = data[i];
        }
    }
}
