namespace FENVAVEL.Data
{
    /// <summary>
    /// DisplayPort receiver link rate, valued as the DPCD link bandwidth code (units of 0.27 Gbit/s
    /// per lane).
    /// </summary>
    public enum DisplayPortRxLinkRate
    {
        RBR = 0x06,
        HBR = 0x0A,
        HBR2 = 0x14,
        HBR3 = 0x1E,
    }
}
