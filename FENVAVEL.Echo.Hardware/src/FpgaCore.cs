namespace FENVAVEL.Echo.Hardware
{
    using static ExtractFromXSA;

    /// <summary>
    /// Register view over one block of IP: register n sits at byte offset n * 4 of the accessor, so
    /// register 3 is bytes 12..15.
    /// </summary>
    public class FpgaCore
    {
        private readonly IPrimitiveAccessor _accessor;
        private readonly Module _info;

        public FpgaCore(IPrimitiveAccessor accessor, Module moduleInfo)
        {
            _accessor = accessor;
            _info = moduleInfo;
        }

        public Module Info => _info;

        /// <summary>
        /// Direvt access to individual 32 bit registers. Index is 0..x
        /// where x is the # of 32 bit registers in this block of IP.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public uint this[int index]
        {
            // No bounds check here; an index past the block reaches the accessor and fails or
            // reads whatever it maps there.
            get { return _accessor.ReadUInt32(index * 4); }
            set { _accessor.Write(index * 4, value); }
        }
    }
}
