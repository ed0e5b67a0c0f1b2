namespace FENVAVEL.Data
{
    /// <summary>
    /// Physical video connector of a port. Unknown is 0 and is the default.
    /// </summary>
    public enum ConnectorType
    {
        Unknown,
        DVI,
        HDMI,
        DisplayPort,
        SDI,
        Sensor,
        SDI12G,
        External,
        All,
    }
}
