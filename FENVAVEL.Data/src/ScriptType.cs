namespace FENVAVEL.Data
{
    /// <summary>
    /// The values follow listing order. RelativeMultiple is 2 and RelativeSingle is 3, the reverse
    /// of the Absolute pair's order.
    /// </summary>
    public enum ScriptType
    {
        /// <summary>
        /// Absolute value type script (Single File)
        /// </summary>
        AbsoluteSingle,
        /// <summary>
        /// Absolute value type script (Multiple Files) 
        /// </summary>
        AbsoluteMultiple,
        /// <summary>
        /// Relative value type script (Multiple File Pairs)
        /// </summary>
        RelativeMultiple,
        /// <summary>
        /// Relative value type script (Single File)
        /// </summary>
        RelativeSingle
    }
}
