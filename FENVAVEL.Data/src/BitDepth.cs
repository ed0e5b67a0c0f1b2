namespace FENVAVEL.Data
{
    /// <summary>
    /// Bits per colour component. Undefined is 0, the value of a port with no signal.
    /// </summary>
    public enum BitDepth
    {
        Undefined,
        Bits8,
        Bits10,
        Bits12,
    }
}
