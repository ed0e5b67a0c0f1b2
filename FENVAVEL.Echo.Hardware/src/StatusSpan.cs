namespace FENVAVEL.Echo.Hardware
{
    using System;

    public readonly ref struct StatusSpan
    {
        private readonly PrimitiveToStatusAdapter _whole;
        private readonly ushort _baseOffset;
        private readonly ushort _maxOffset;

        public StatusSpan(PrimitiveToStatusAdapter whole, ushort offsetInBytes, ushort lengthInBytes)
        {
            _whole = whole;
            _baseOffset = (ushort)(offsetInBytes / 4);
            _maxOffset = (ushort)(lengthInBytes / 4);
        }

        public uint this[ushort index]
        {
            get
            {
                if (index >= _maxOffset)
                {
                    throw new ArgumentOutOfRangeException("index", string.Format("{0} >= {1}", index, _maxOffset));
                }
                return _whole[_baseOffset + index];
            }
        }

        public void CopyTo(Span<uint> dest)
        {
            for (ushort i = 0; i < Math.Min(_maxOffset, dest.Length); ++i)
            {
                dest[i] = this[i];
            }
        }
    }
}
