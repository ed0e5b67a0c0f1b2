namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers
    {
        /// <summary>
        /// Retrieves the max size of the type.
        /// </summary>
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.InterfaceStatus100G value)
        {
            // Constant bound fixed at generation time; the value argument is ignored, so every
            // instance reports 913.
            return 913;
        }
    }
}
