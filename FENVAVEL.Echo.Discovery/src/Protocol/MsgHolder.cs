/*
 * Pairs a byte array with a message object that reads and writes through it, and keeps the two in
 * step: assigning Buffer hands the new array to the message via ISetBuffer. Two holders compare
 * equal when their buffers contain the same bytes.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public class MsgHolder<T> where T : FENVAVEL.Echo.Hardware.ISetBuffer
    {
        private byte[] _buffer;

        public T Message;
        public byte[] Buffer
        {
            get 
            {
                return _buffer; 
            }

            set
            {
                // object.Equals compares arrays by reference, so assigning a different array with
                // identical contents still repoints the message.
                if (!object.Equals(_buffer, value))
                {
                    _buffer = value;
                        ((FENVAVEL.Echo.Hardware.ISetBuffer)Message)?.SetBuffer(_buffer);
                }
            }
        }
        public int SkipCount;

        public MsgHolder(int bufferSize)
        {
            // Buffer is assigned while Message is still default, so factories such as CreateHolder
            // build the message over Buffer afterward.
            Buffer = new byte[bufferSize];
            Message = default(T);
            SkipCount = 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is MsgHolder<T> cast))
            {
                return false;
            }

            return _buffer.SequenceEqual(cast._buffer);

        }

        public override int GetHashCode()
        {
            return 253414584 + EqualityComparer<byte[]>.Default.GetHashCode(_buffer);
        }
    }
}
